using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000472")]
    [ComDefaultInterface(typeof(ITaxFormAku))]
    [ComVisible(true)]
    public class TaxFormAku : Dokument, ITaxFormAku
    {
        private BlokDIAKU m_I_DIAKU;
        private BlokDNFZAKU m_II_DNFZAKU;
        private BlokAZMAKU m_III_AZMAKU;
        private BlokAZKAKU m_IV_AZKAKU;
        private BlokAKRAKU m_V_AKRAKU;
        private BlokC_AKUBlw m_VI_C_AKUBlw;
        public IBlokDIAKU I_DIAKU => m_I_DIAKU;
        public IBlokDNFZAKU SectionTwo => m_II_DNFZAKU;
        public IBlokAZMAKU SectionThree => m_III_AZMAKU;
        public IBlokAZKAKU SectionFour => m_IV_AZKAKU;
        public IBlokAKRAKU SectionFive => m_V_AKRAKU;
        public IBlokC_AKUBlw SectionSix => m_VI_C_AKUBlw;
        public TaxFormAku()
        {
            Typ = enTypDokumentu.tdAKU;
            m_I_DIAKU = new BlokDIAKU("I");
            m_I_DIAKU.ParentDocument = this;
            m_II_DNFZAKU = new BlokDNFZAKU("II");
            m_II_DNFZAKU.ParentDocument = this;
            m_III_AZMAKU = new BlokAZMAKU("III");
            m_III_AZMAKU.ParentDocument = this;
            m_IV_AZKAKU = new BlokAZKAKU("IV");
            m_IV_AZKAKU.ParentDocument = this;
            m_V_AKRAKU = new BlokAKRAKU("V");
            m_V_AKRAKU.ParentDocument = this;
            m_VI_C_AKUBlw = new BlokC_AKUBlw("VI");
            m_VI_C_AKUBlw.ParentDocument = this;
            // This is called once, after all six blocks have their parent set.
            ZbierzPolaDokumentu(this);
        }
    }
}
