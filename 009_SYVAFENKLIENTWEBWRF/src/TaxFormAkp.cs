using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComDefaultInterface(typeof(ITaxFormAkp))]
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000470")]
    public class TaxFormAkp : Dokument, ITaxFormAkp
    {
        private BlokDIAKP m_I_DIAKP;
        private BlokDRWD m_II_DRWD;
        private BlokASSPA m_III_ASSPA;
        private BlokASKPA m_IV_ASKPA;
        private BlokRBKPA m_V_RBKPA;
        private BlokDNDAKP m_VI_DNDAKP;
        private BlokNRS m_VII_NRS;
        public IBlokDIAKP I_DIAKP => m_I_DIAKP;
        public IBlokDRWD SectionTwo => m_II_DRWD;
        public IBlokASSPA III_ASSPA => m_III_ASSPA;
        public IBlokASKPA IV_ASKPA => m_IV_ASKPA;
        public IBlokRBKPA SectionFive => m_V_RBKPA;
        public IBlokDNDAKP SectionSix => m_VI_DNDAKP;
        public IBlokNRS SectionSeven => m_VII_NRS;
        public TaxFormAkp()
        {
            Typ = enTypDokumentu.tdAKP;
            m_I_DIAKP = new BlokDIAKP("I");
            m_I_DIAKP.ParentDocument = this;
            m_II_DRWD = new BlokDRWD("II");
            m_II_DRWD.ParentDocument = this;
            m_III_ASSPA = new BlokASSPA("III");
            m_III_ASSPA.ParentDocument = this;
            m_IV_ASKPA = new BlokASKPA("IV");
            m_IV_ASKPA.ParentDocument = this;
            m_V_RBKPA = new BlokRBKPA("V");
            m_V_RBKPA.ParentDocument = this;
            m_VI_DNDAKP = new BlokDNDAKP("VI");
            m_VI_DNDAKP.ParentDocument = this;
            m_VII_NRS = new BlokNRS("VII");
            m_VII_NRS.ParentDocument = this;
            // This must stay the last step, because a block created after this call would not
            // exist yet when the call runs.
            ZbierzPolaDokumentu(this);
        }
    }
}
