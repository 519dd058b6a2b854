using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients bind to this fixed Guid and default interface.
    /// </summary>
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000450"), ComDefaultInterface(typeof(IDrameroDocumentZwpa))]
    public class DrameroDocumentZwpa : Dokument, IDrameroDocumentZwpa
    {
        public DrameroDocumentZwpa()
            : base()
        {
            Typ = enTypDokumentu.tdZUSZWPA;

            m_I_DOZWPA = new BlokDOZWPA("I");
            m_I_DOZWPA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_DOWL = new BlokDOWL("III");
            m_III_DOWL.ParentDocument = this;

            m_IV_OPL1 = new BlokOPL1("IV");
            m_IV_OPL1.ParentDocument = this;

            m_V_STS = new BlokSTS("V");
            m_V_STS.ParentDocument = this;

            // Called once every section is linked, so it receives the complete document.
            ZbierzPolaDokumentu(this);
        }

        private BlokDOZWPA m_I_DOZWPA;
        private BlokDIPL m_II_DIPL;
        private BlokDOWL m_III_DOWL;
        private BlokOPL1 m_IV_OPL1;
        private BlokSTS m_V_STS;



        /// <summary>
        /// COM-visible section accessors. Each name is used by clients exactly as written.
        /// </summary>
        public IBlokDOZWPA SectionI { get { return (IBlokDOZWPA)m_I_DOZWPA; } }
        public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
        public IBlokDOWL III_DOWL { get { return (IBlokDOWL)m_III_DOWL; } }
        public IBlokOPL1 SectionIV { get { return (IBlokOPL1)m_IV_OPL1; } }
        public IBlokSTS SectionV { get { return (IBlokSTS)m_V_STS; } }

    }
}
