using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000446"), ComDefaultInterface(typeof(IDrameroDocumentZiua))]
    public class DrameroDocumentZiua : Dokument, IDrameroDocumentZiua
    {
        public DrameroDocumentZiua()
            : base()
        {
            Typ = enTypDokumentu.tdZUSZIUA;

            m_I_DOZIUA = new BlokDOZIUA("I");
            m_I_DOZIUA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_DIOP = new BlokDIOP("III");
            m_III_DIOP.ParentDocument = this;

            // Sections III and IV are BlokDIOP and BlokADIU, which no other document shown
            // creates; the other sections use types shared with other documents.
            m_IV_ADIU = new BlokADIU("IV");
            m_IV_ADIU.ParentDocument = this;

            m_V_OPL1 = new BlokOPL1("V");
            m_V_OPL1.ParentDocument = this;

            m_VI_STS = new BlokSTS("VI");
            m_VI_STS.ParentDocument = this;

            // Last step; every block field is set by now.
            ZbierzPolaDokumentu(this);
        }

        private BlokDOZIUA m_I_DOZIUA;
        private BlokDIPL m_II_DIPL;
        private BlokDIOP m_III_DIOP;
        private BlokADIU m_IV_ADIU;
        private BlokOPL1 m_V_OPL1;
        private BlokSTS m_VI_STS;

        public IBlokDOZIUA SectionI { get { return (IBlokDOZIUA)m_I_DOZIUA; } }
        public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
        public IBlokDIOP III_DIOP { get { return (IBlokDIOP)m_III_DIOP; } }
        public IBlokADIU SectionIV { get { return (IBlokADIU)m_IV_ADIU; } }
        public IBlokOPL1 SectionV { get { return (IBlokOPL1)m_V_OPL1; } }
        public IBlokSTS SectionVI { get { return (IBlokSTS)m_VI_STS; } }

    }
}
