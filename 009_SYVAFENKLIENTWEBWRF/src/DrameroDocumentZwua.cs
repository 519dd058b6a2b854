using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000452"), ComDefaultInterface(typeof(IDrameroDocumentZwua))]
    public class DrameroDocumentZwua : Dokument, IDrameroDocumentZwua
    {
        public DrameroDocumentZwua()
            : base()
        {
            Typ = enTypDokumentu.tdZUSZWUA;

            m_I_DOZWUA = new SectionDozwua("I");
            m_I_DOZWUA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            // BlokDAU also sits at label III in DrameroDocumentZza; each document makes its own
            // instance with its own parent.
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

            // Runs once all seven block fields are assigned.
            ZbierzPolaDokumentu(this);
        }

        private SectionDozwua m_I_DOZWUA;
        private BlokDIPL m_II_DIPL;
        private BlokDAU m_III_DAU;
        private BlokWUBD m_IV_WUBD;
        private BlokWNOU m_V_WNOU;
        private BlokOPL1 m_VI_OPL1;
        private BlokSTS m_VII_STS;


        public ISectionDozwua SectionI { get { return (ISectionDozwua)m_I_DOZWUA; } }
        public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
        public IBlokDAU SectionIII { get { return (IBlokDAU)m_III_DAU; } }
        public IBlokWUBD SectionIV { get { return (IBlokWUBD)m_IV_WUBD; } }
        public IBlokWNOU V_WNOU { get { return (IBlokWNOU)m_V_WNOU; } }
        public IBlokOPL1 SectionVI { get { return (IBlokOPL1)m_VI_OPL1; } }
        public IBlokSTS SectionVII { get { return (IBlokSTS)m_VII_STS; } }
    }
}
