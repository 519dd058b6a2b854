using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000486")]
    [ComDefaultInterface(typeof(ITaxFormDrameroZfaA))]
    public class TaxFormDrameroZfaA : Dokument, ITaxFormDrameroZfaA
    {
        private SectionDozpf m_I_DOZPF;
        private BlokDIPL m_II_DIPL;
        private BlokDEPL m_III_DEPL;
        private BlokPPDB m_IV_PPDB;
        private BlokDORB m_V_DORB;
        private BlokIDOP m_VI_IDOP;
        private BlokADSAPAP m_VII_ADSAPAP;
        private BlokADZMPAP m_VIII_ADZMPAP;
        private BlokADKP m_IX_ADKP;
        private BlokDOBR m_X_DOBR;
        private BlokOPL2 m_XI_OPL2;
        private BlokSTS m_XII_STS;
        /// <summary>
        /// Getter names mix a position word (SectionOne) with a label-and-code form (II_DIPL).
        /// Either way, each getter returns the block stored in the matching field, viewed through
        /// its interface.
        /// </summary>
        public ISectionDozpf SectionOne => m_I_DOZPF;
        public IBlokDIPL II_DIPL => m_II_DIPL;
        public IBlokDEPL III_DEPL => m_III_DEPL;
        public IBlokPPDB SectionFour => m_IV_PPDB;
        public IBlokDORB V_DORB => m_V_DORB;
        public IBlokIDOP VI_IDOP => m_VI_IDOP;
        public IBlokADSAPAP VII_ADSAPAP => m_VII_ADSAPAP;
        public IBlokADZMPAP SectionEight => m_VIII_ADZMPAP;
        public IBlokADKP SectionNine => m_IX_ADKP;
        public IBlokDOBR X_DOBR => m_X_DOBR;
        public IBlokOPL2 SectionEleven => m_XI_OPL2;
        public IBlokSTS SectionTwelve => m_XII_STS;
        public TaxFormDrameroZfaA()
        {
            Typ = enTypDokumentu.tdZUSZFA_A;
            m_I_DOZPF = new SectionDozpf("I");
            m_I_DOZPF.ParentDocument = this;
            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;
            m_III_DEPL = new BlokDEPL("III");
            m_III_DEPL.ParentDocument = this;
            m_IV_PPDB = new BlokPPDB("IV");
            m_IV_PPDB.ParentDocument = this;
            m_V_DORB = new BlokDORB("V");
            m_V_DORB.ParentDocument = this;
            m_VI_IDOP = new BlokIDOP("VI");
            m_VI_IDOP.ParentDocument = this;
            m_VII_ADSAPAP = new BlokADSAPAP("VII");
            m_VII_ADSAPAP.ParentDocument = this;
            m_VIII_ADZMPAP = new BlokADZMPAP("VIII");
            m_VIII_ADZMPAP.ParentDocument = this;
            m_IX_ADKP = new BlokADKP("IX");
            m_IX_ADKP.ParentDocument = this;
            m_X_DOBR = new BlokDOBR("X");
            m_X_DOBR.ParentDocument = this;
            m_XI_OPL2 = new BlokOPL2("XI");
            m_XI_OPL2.ParentDocument = this;
            // BlokSTS is again the final section, here labelled XII; the other TaxFormDramero
            // forms also place it last, labelled X, VII, XIII or XVI.
            m_XII_STS = new BlokSTS("XII");
            m_XII_STS.ParentDocument = this;
            ZbierzPolaDokumentu(this);
        }
    }
}
