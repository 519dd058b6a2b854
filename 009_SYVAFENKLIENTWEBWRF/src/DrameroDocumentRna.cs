/*
 * Assembles the tdZUSRNA document from five section blocks, each created with its label and given
 * this document as ParentDocument, then calls ZbierzPolaDokumentu once every block exists. The
 * properties expose the blocks to COM clients through their interfaces.
 */
using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000462"), ComDefaultInterface(typeof(IDrameroDocumentRna))]
    public class DrameroDocumentRna : Dokument, IDrameroDocumentRna
    {
        public DrameroDocumentRna()
            : base()
        {
            Typ = enTypDokumentu.tdZUSRNA;

            m_I_DORNA = new BlokDORNA("I");
            m_I_DORNA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_DDORNA = new BlokDDORNA("III");
            m_III_DDORNA.ParentDocument = this;

            // Label IV is skipped: the fourth block is labelled V and the fifth VI, so the label
            // strings, not the creation order, carry the section numbers.
            m_V_OPLR = new BlokOPLR("V");
            m_V_OPLR.ParentDocument = this;
            m_VI_STS = new BlokSTS("VI");
            m_VI_STS.ParentDocument = this;

            ZbierzPolaDokumentu(this);
        }

        private BlokDORNA m_I_DORNA;    
        private BlokDIPL m_II_DIPL;    
        private BlokDDORNA m_III_DDORNA;    
        private BlokOPLR m_V_OPLR;    
        private BlokSTS m_VI_STS;    

      public IBlokDORNA I_DORNA { get { return (IBlokDORNA)m_I_DORNA; } }
      public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
      public IBlokDDORNA III_DDORNA { get { return (IBlokDDORNA)m_III_DDORNA; } }
      public IBlokOPLR V_OPLR { get { return (IBlokOPLR)m_V_OPLR; } }
      public IBlokSTS SectionVI { get { return (IBlokSTS)m_VI_STS; } }
      
    }
}
