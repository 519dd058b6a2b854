using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000484")]
    [ComDefaultInterface(typeof(ITaxFormDrameroZpaA))]
    public class TaxFormDrameroZpaA : Dokument, ITaxFormDrameroZpaA
    {
        private SectionDozpf m_I_DOZPF;
        private BlokDAIP m_II_DAIP;
        private BlokDEWPLP m_III_DEWPLP;
        /// <summary>
        /// BlokDORB, BlokADSAPAP, BlokADKP, BlokDOBR and BlokOPL2 also appear in TaxFormDrameroZfaA
        /// with higher labels. They are V, VII, IX, X and XI there, against IV, VI, VII, VIII and
        /// IX here.
        /// </summary>
        private BlokDORB m_IV_DORB;
        private BlokIDO1 m_V_IDO1;
        private BlokADSAPAP m_VI_ADSAPAP;
        private BlokADKP m_VII_ADKP;
        private BlokDOBR m_VIII_DOBR;
        private BlokOPL2 m_IX_OPL2;
        private BlokSTS m_X_STS;
        public ISectionDozpf SectionOne => m_I_DOZPF;
        public IBlokDAIP II_DAIP => m_II_DAIP;
        public IBlokDEWPLP III_DEWPLP => m_III_DEWPLP;
        public IBlokDORB IV_DORB => m_IV_DORB;
        public IBlokIDO1 SectionFive => m_V_IDO1;
        public IBlokADSAPAP VI_ADSAPAP => m_VI_ADSAPAP;
        public IBlokADKP SectionSeven => m_VII_ADKP;
        public IBlokDOBR VIII_DOBR => m_VIII_DOBR;
        public IBlokOPL2 SectionNine => m_IX_OPL2;
        public IBlokSTS SectionTen => m_X_STS;
        public TaxFormDrameroZpaA()
        {
            Typ = enTypDokumentu.tdZUSZPA_A;
            m_I_DOZPF = new SectionDozpf("I");
            m_I_DOZPF.ParentDocument = this;
            m_II_DAIP = new BlokDAIP("II");
            m_II_DAIP.ParentDocument = this;
            m_III_DEWPLP = new BlokDEWPLP("III");
            m_III_DEWPLP.ParentDocument = this;
            m_IV_DORB = new BlokDORB("IV");
            m_IV_DORB.ParentDocument = this;
            m_V_IDO1 = new BlokIDO1("V");
            m_V_IDO1.ParentDocument = this;
            m_VI_ADSAPAP = new BlokADSAPAP("VI");
            m_VI_ADSAPAP.ParentDocument = this;
            m_VII_ADKP = new BlokADKP("VII");
            m_VII_ADKP.ParentDocument = this;
            m_VIII_DOBR = new BlokDOBR("VIII");
            m_VIII_DOBR.ParentDocument = this;
            m_IX_OPL2 = new BlokOPL2("IX");
            m_IX_OPL2.ParentDocument = this;
            m_X_STS = new BlokSTS("X");
            m_X_STS.ParentDocument = this;
            ZbierzPolaDokumentu(this);
        }
    }
}
