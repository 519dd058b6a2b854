using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000444"), ComDefaultInterface(typeof(IDrameroDocumentZipa))]
    public class DrameroDocumentZipa : Dokument, IDrameroDocumentZipa
    {
        public DrameroDocumentZipa()
            : base()
        {
            Typ = enTypDokumentu.tdZUSZIPA;

            m_I_DOZIPA = new BlokDOZIPA("I");
            m_I_DOZIPA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_ADIP = new BlokADIP("III");
            m_III_ADIP.ParentDocument = this;

            // Section IV is a BlokOPL1 and V a BlokSTS; the property names SectionIV and SectionV
            // follow these labels.
            m_IV_OPL1 = new BlokOPL1("IV");
            m_IV_OPL1.ParentDocument = this;

            m_V_STS = new BlokSTS("V");
            m_V_STS.ParentDocument = this;

            ZbierzPolaDokumentu(this);
        }

        private BlokDOZIPA m_I_DOZIPA;
        private BlokDIPL m_II_DIPL;
        private BlokADIP m_III_ADIP;
        private BlokOPL1 m_IV_OPL1;
        private BlokSTS m_V_STS;



        public IBlokDOZIPA I_DOZIPA { get { return (IBlokDOZIPA)m_I_DOZIPA; } }
        public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
        public IBlokADIP III_ADIP { get { return (IBlokADIP)m_III_ADIP; } }
        public IBlokOPL1 SectionIV { get { return (IBlokOPL1)m_IV_OPL1; } }
        public IBlokSTS SectionV { get { return (IBlokSTS)m_V_STS; } }

    }
}
