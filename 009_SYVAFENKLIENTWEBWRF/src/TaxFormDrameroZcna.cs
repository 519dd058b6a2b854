using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComDefaultInterface(typeof(ITaxFormDrameroZcna))]
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000468")]
    public class TaxFormDrameroZcna : Dokument, ITaxFormDrameroZcna
    {
        private BlokDOZCBA m_I_DOZCBA;
        private BlokDIPL m_II_DIPL;
        private BlokDAU m_III_DAU;
        private BlokDOCRA m_IV_DOCRA;
        private BlokOPL1 m_VI_OPL1;
        private BlokSTS m_VII_STS;
        public IBlokDOZCBA SectionOne => m_I_DOZCBA;
        public IBlokDIPL II_DIPL => m_II_DIPL;
        public IBlokDAU SectionThree => m_III_DAU;
        public IBlokDOCRA IV_DOCRA => m_IV_DOCRA;
        public IBlokOPL1 SectionSix => m_VI_OPL1;
        public IBlokSTS SectionSeven => m_VII_STS;
        public TaxFormDrameroZcna()
        {
            Typ = enTypDokumentu.tdZUSZCNA;
            m_I_DOZCBA = new BlokDOZCBA("I");
            m_I_DOZCBA.ParentDocument = this;
            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;
            m_III_DAU = new BlokDAU("III");
            m_III_DAU.ParentDocument = this;
            m_IV_DOCRA = new BlokDOCRA("IV");
            m_IV_DOCRA.ParentDocument = this;
            // No section V is created, so the OPL1 block carries label VI. The same BlokOPL1 type
            // is labelled IX in TaxFormDrameroZaaA, so a block's number depends on the form that
            // builds it.
            m_VI_OPL1 = new BlokOPL1("VI");
            m_VI_OPL1.ParentDocument = this;
            m_VII_STS = new BlokSTS("VII");
            m_VII_STS.ParentDocument = this;
            ZbierzPolaDokumentu(this);
        }
    }
}
