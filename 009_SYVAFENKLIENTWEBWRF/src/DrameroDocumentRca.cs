/*
 * Builds the tdZUSRCA document from five section blocks, links each block back to this document
 * through ParentDocument, and calls ZbierzPolaDokumentu once all five exist. Interface-typed
 * read-only properties return the same blocks to COM clients.
 */
using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000458"), ComDefaultInterface(typeof(IDrameroDocumentRca))]
    public class DrameroDocumentRca : Dokument, IDrameroDocumentRca
    {
        public DrameroDocumentRca()
            : base()
        {
            Typ = enTypDokumentu.tdZUSRCA;

            m_I_DORCA = new BlokDORCA("I");
            m_I_DORCA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_DDORCA = new BlokDDORCA("III");
            m_III_DDORCA.ParentDocument = this;

            // Labels jump from III to VII: the string given to the constructor, not the block's
            // position, sets its section number, so the fourth block created is labelled VII and
            // the fifth VIII.
            m_VII_OPLR = new BlokOPLR("VII");
            m_VII_OPLR.ParentDocument = this;

            m_VIII_STS = new BlokSTS("VIII");
            m_VIII_STS.ParentDocument = this;

            // Called after the last block is parented, so no block field is still null when it
            // runs.
            ZbierzPolaDokumentu(this);
        }
        private BlokDORCA m_I_DORCA;    
        private BlokDIPL m_II_DIPL;    
        private BlokDDORCA m_III_DDORCA;    
        private BlokOPLR m_VII_OPLR;    
        private BlokSTS m_VIII_STS;    


      public IBlokDORCA I_DORCA { get { return (IBlokDORCA)m_I_DORCA; } }
      public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
      public IBlokDDORCA III_DDORCA { get { return (IBlokDDORCA)m_III_DDORCA; } }

      public IBlokOPLR VII_OPLR { get { return (IBlokOPLR)m_VII_OPLR; } }
      public IBlokSTS SectionVIII { get { return (IBlokSTS)m_VIII_STS; } }

    }
}
