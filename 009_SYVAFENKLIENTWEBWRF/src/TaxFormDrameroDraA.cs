using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid is this class's fixed COM identity and differs from its siblings only in the last
    /// digits. Changing it breaks existing COM registrations, and reusing a sibling's value would
    /// clash with that class.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000488")]
    [ComDefaultInterface(typeof(ITaxFormDrameroDraA))]
    [ComVisible(true)]
    public class TaxFormDrameroDraA : Dokument, ITaxFormDrameroDraA
    {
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
        public IBlokDADRA I_DADRA => m_I_DADRA;
        public IBlokDIPL II_DIPL => m_II_DIPL;
        public IBlokINN7 SectionThree => m_III_INN7;
        /// <summary>
        /// Section IV is exposed as ISectionZsdrai rather than through an IBlok interface; this
        /// compiles only because BlokZSDRAI implements that interface.
        /// </summary>
        public ISectionZsdrai SectionFour => m_IV_ZSDRAI;
        public IBlokZWDRA SectionFive => m_V_ZWDRA;
        public IBlokRIVDRA VI_RIVDRA => m_VI_RIVDRA;
        public IBlokZSDRA SectionSeven => m_VII_ZSDRA;
        public IBlokZDRAV SectionEight => m_VIII_ZDRAV;
        public IBlokLSKD SectionNine => m_IX_LSKD;
        public IBlokKNDK SectionTen => m_X_KNDK;
        public IBlokDDDU SectionEleven => m_XI_DDDU;
        public IBlokOPLS XII_OPLS => m_XII_OPLS;
        public IBlokSTS SectionThirteen => m_XIII_STS;
        public IBlokNSW SectionFourteen => m_XIV_NSW;
        public TaxFormDrameroDraA()
        {
            // The type is set before any block is created, so it is already in place when
            // ZbierzPolaDokumentu receives the instance.
            Typ = enTypDokumentu.tdZUSDRA_A;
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
            ZbierzPolaDokumentu(this);
        }
    }
}
