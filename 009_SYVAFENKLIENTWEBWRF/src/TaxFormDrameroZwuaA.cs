using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000482")]
    [ComDefaultInterface(typeof(ITaxFormDrameroZwuaA))]
    public class TaxFormDrameroZwuaA : Dokument, ITaxFormDrameroZwuaA
    {
        private SectionDozwua m_I_DOZWUA;
        private BlokDIPL m_II_DIPL;
        private BlokDAU m_III_DAU;
        private BlokWUBD m_IV_WUBD;
        private BlokWNOU m_V_WNOU;
        private BlokOPL1 m_VI_OPL1;
        private BlokSTS m_VII_STS;
        public ISectionDozwua SectionOne => m_I_DOZWUA;
        public IBlokDIPL II_DIPL => m_II_DIPL;
        public IBlokDAU SectionThree => m_III_DAU;
        public IBlokWUBD SectionFour => m_IV_WUBD;
        public IBlokWNOU V_WNOU => m_V_WNOU;
        public IBlokOPL1 SectionSix => m_VI_OPL1;
        public IBlokSTS SectionSeven => m_VII_STS;
        public TaxFormDrameroZwuaA()
        {
            Typ = enTypDokumentu.tdZUSZWUA_A;
            m_I_DOZWUA = new SectionDozwua("I");
            m_I_DOZWUA.ParentDocument = this;
            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;
            // BlokDIPL and BlokDAU hold labels II and III here, as they do in TaxFormDrameroZcna
            // and TaxFormDrameroZuaA.
            m_III_DAU = new BlokDAU("III");
            m_III_DAU.ParentDocument = this;
            m_IV_WUBD = new BlokWUBD("IV");
            m_IV_WUBD.ParentDocument = this;
            m_V_WNOU = new BlokWNOU("V");
            m_V_WNOU.ParentDocument = this;
            m_VI_OPL1 = new BlokOPL1("VI");
            m_VI_OPL1.ParentDocument = this;
            m_VII_STS = new BlokSTS("VII");
            m_VII_STS.ParentDocument = this;
            ZbierzPolaDokumentu(this);
        }
    }
}
