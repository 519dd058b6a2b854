using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000448"), ComDefaultInterface(typeof(IDrameroDocumentZpa))]
    public class DrameroDocumentZpa : Dokument, IDrameroDocumentZpa
    {
        public DrameroDocumentZpa()
            : base()
        {
            Typ = enTypDokumentu.tdZUSZPA;

            m_I_DOZPF = new SectionDozpf("I");
            m_I_DOZPF.ParentDocument = this;

            // Section II is a BlokDAIP, where every other document shown puts a BlokDIPL at II.
            m_II_DAIP = new BlokDAIP("II");
            m_II_DAIP.ParentDocument = this;

            m_III_DAPL = new BlokDAPL("III");
            m_III_DAPL.ParentDocument = this;

            // BlokRCHPL is labelled IV here but V in DrameroDocumentZfa, and BlokASZP is VI here
            // against VIII there; the label string alone gives each instance its number.
            m_IV_RCHPL = new BlokRCHPL("IV");
            m_IV_RCHPL.ParentDocument = this;

            m_V_IDO1 = new BlokIDO1("V");
            m_V_IDO1.ParentDocument = this;

            m_VI_ASZP = new BlokASZP("VI");
            m_VI_ASZP.ParentDocument = this;

            m_VII_ADKP = new BlokADKP("VII");
            m_VII_ADKP.ParentDocument = this;

            m_VIII_DOBR = new BlokDOBR("VIII");
            m_VIII_DOBR.ParentDocument = this;

            m_IX_OPL2 = new BlokOPL2("IX");
            m_IX_OPL2.ParentDocument = this;

            m_X_STS = new BlokSTS("X");
            m_X_STS.ParentDocument = this;

            // Called once the tenth block is parented, so none of the block fields is null.
            ZbierzPolaDokumentu(this);
        }

        private SectionDozpf m_I_DOZPF;
        private BlokDAIP m_II_DAIP;
        private BlokDAPL m_III_DAPL;
        private BlokRCHPL m_IV_RCHPL;
        private BlokIDO1 m_V_IDO1;
        private BlokASZP m_VI_ASZP;
        private BlokADKP m_VII_ADKP;
        private BlokDOBR m_VIII_DOBR;
        private BlokOPL2 m_IX_OPL2;
        private BlokSTS m_X_STS;


        public ISectionDozpf SectionI { get { return (ISectionDozpf)m_I_DOZPF; } }
        public IBlokDAIP II_DAIP { get { return (IBlokDAIP)m_II_DAIP; } }
        public IBlokDAPL III_DAPL { get { return (IBlokDAPL)m_III_DAPL; } }
        public IBlokRCHPL SectionIV { get { return (IBlokRCHPL)m_IV_RCHPL; } }
        public IBlokIDO1 SectionV { get { return (IBlokIDO1)m_V_IDO1; } }
        public IBlokASZP SectionVI { get { return (IBlokASZP)m_VI_ASZP; } }
        public IBlokADKP SectionVII { get { return (IBlokADKP)m_VII_ADKP; } }
        public IBlokDOBR VIII_DOBR { get { return (IBlokDOBR)m_VIII_DOBR; } }
        public IBlokOPL2 SectionIX { get { return (IBlokOPL2)m_IX_OPL2; } }
        public IBlokSTS SectionX { get { return (IBlokSTS)m_X_STS; } }

    }
}
