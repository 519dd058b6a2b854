using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients find the class by this Guid, which differs from every other document class
    /// shown, and bind to IDrameroDocumentDra by default, so that interface's members are what they
    /// can call.
    /// </summary>
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000456"), ComDefaultInterface(typeof(IDrameroDocumentDra))]
    public class DrameroDocumentDra : Dokument, IDrameroDocumentDra
    {
        public DrameroDocumentDra()
            : base()
        {
            Typ = enTypDokumentu.tdZUSDRA;


            m_I_DADRA = new BlokDADRA("I");
            m_I_DADRA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_INN7 = new BlokINN7("III");
            m_III_INN7.ParentDocument = this;

            m_IV_ZSDRAI = new BlokZSDRAI("IV");
            m_IV_ZSDRAI.ParentDocument = this;

            m_V_ZWDRA = new BlokZWDRA("V");
            m_V_ZWDRA.ParentDocument = this;

            m_VI_RIVDRA = new BlokRIVDRA("VI");
            m_VI_RIVDRA.ParentDocument = this;

            m_VII_ZSDRA = new BlokZSDRA("VII");
            m_VII_ZSDRA.ParentDocument = this;

            m_VIII_ZDRAV = new BlokZDRAV("VIII");
            m_VIII_ZDRAV.ParentDocument = this;

            m_IX_LSKD = new BlokLSKD("IX");
            m_IX_LSKD.ParentDocument = this;

            m_X_KNDK = new BlokKNDK("X");
            m_X_KNDK.ParentDocument = this;

            m_XI_DDDU = new BlokDDDU("XI");
            m_XI_DDDU.ParentDocument = this;

            m_XII_OPLS = new BlokOPLS("XII");
            m_XII_OPLS.ParentDocument = this;

            m_XIII_STS = new BlokSTS("XIII");
            m_XIII_STS.ParentDocument = this;

            m_XIV_NSW = new BlokNSW("XIV");
            m_XIV_NSW.ParentDocument = this;


            // Runs last, after all fourteen block fields are assigned; called earlier, it would be
            // handed a document whose later block fields are still null.
            ZbierzPolaDokumentu(this);
        }

        private BlokDADRA m_I_DADRA;
        private BlokDIPL m_II_DIPL;
        private BlokINN7 m_III_INN7;
        private BlokZSDRAI m_IV_ZSDRAI;
        private BlokZWDRA m_V_ZWDRA;
        private BlokRIVDRA m_VI_RIVDRA;
        private BlokZSDRA m_VII_ZSDRA;
        private BlokZDRAV m_VIII_ZDRAV;
        private BlokLSKD m_IX_LSKD;
        private BlokKNDK m_X_KNDK;
        private BlokDDDU m_XI_DDDU;
        private BlokOPLS m_XII_OPLS;
        private BlokSTS m_XIII_STS;
        private BlokNSW m_XIV_NSW;

        public IBlokDADRA I_DADRA { get { return (IBlokDADRA)m_I_DADRA; } }
        public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
        /// <summary>
        /// Property names mix the numeral-and-code form and the SectionN form; each must match its
        /// member of IDrameroDocumentDra, so renaming one changes what COM clients call.
        /// </summary>
        public IBlokINN7 SectionIII { get { return (IBlokINN7)m_III_INN7; } }
        public ISectionZsdrai SectionIV { get { return (ISectionZsdrai)m_IV_ZSDRAI; } }
        public IBlokZWDRA SectionV { get { return (IBlokZWDRA)m_V_ZWDRA; } }
        public IBlokRIVDRA VI_RIVDRA { get { return (IBlokRIVDRA)m_VI_RIVDRA; } }
        public IBlokZSDRA SectionVII { get { return (IBlokZSDRA)m_VII_ZSDRA; } }
        public IBlokZDRAV SectionVIII { get { return (IBlokZDRAV)m_VIII_ZDRAV; } }
        public IBlokLSKD SectionIX { get { return (IBlokLSKD)m_IX_LSKD; } }
        public IBlokKNDK SectionX { get { return (IBlokKNDK)m_X_KNDK; } }
        public IBlokDDDU SectionXI { get { return (IBlokDDDU)m_XI_DDDU; } }
        public IBlokOPLS XII_OPLS { get { return (IBlokOPLS)m_XII_OPLS; } }
        public IBlokSTS SectionXIII { get { return (IBlokSTS)m_XIII_STS; } }
        public IBlokNSW SectionXIV { get { return (IBlokNSW)m_XIV_NSW; } }
    }
}
