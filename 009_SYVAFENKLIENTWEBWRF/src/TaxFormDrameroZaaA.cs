/*
 * Defines the COM-visible tdZUSZAA_A document with five section blocks. Each is created with its
 * Roman label, linked back through ParentDocument and collected by ZbierzPolaDokumentu at the end.
 */
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000480")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(ITaxFormDrameroZaaA))]
    public class TaxFormDrameroZaaA : Dokument, ITaxFormDrameroZaaA
    {
        private BlokDOZCBA m_I_DOZCBA;
        private BlokDIPL m_II_DIPL;
        private BlokADPGAP m_III_ADPGAP;
        private BlokOPL1 m_IX_OPL1;
        private BlokSTS m_X_STS;
        public IBlokDOZCBA SectionOne => m_I_DOZCBA;
        public IBlokDIPL II_DIPL => m_II_DIPL;
        public IBlokADPGAP SectionThree => m_III_ADPGAP;
        public IBlokOPL1 SectionNine => m_IX_OPL1;
        public IBlokSTS SectionTen => m_X_STS;
        public TaxFormDrameroZaaA()
        {
            Typ = enTypDokumentu.tdZUSZAA_A;
            m_I_DOZCBA = new BlokDOZCBA("I");
            m_I_DOZCBA.ParentDocument = this;
            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;
            m_III_ADPGAP = new BlokADPGAP("III");
            m_III_ADPGAP.ParentDocument = this;
            // The labels jump from III to IX here. The section label is the string passed in, not
            // the field's position in the class, and the field and getter names follow the same
            // numbering.
            m_IX_OPL1 = new BlokOPL1("IX");
            m_IX_OPL1.ParentDocument = this;
            m_X_STS = new BlokSTS("X");
            m_X_STS.ParentDocument = this;
            ZbierzPolaDokumentu(this);
        }
    }
}
