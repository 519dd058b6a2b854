/*
 * Assembles the tdZUSRSA document from five labelled section blocks, sets this document as each
 * block's ParentDocument, and calls ZbierzPolaDokumentu after the last. Interface-typed properties
 * return the blocks to COM clients.
 */
using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000464"), ComDefaultInterface(typeof(IDrameroDocumentRsa))]
    public class DrameroDocumentRsa : Dokument, IDrameroDocumentRsa
    {
        public DrameroDocumentRsa()
            : base()
        {
            Typ = enTypDokumentu.tdZUSRSA;

            m_I_DORSA = new BlokDORSA("I");
            m_I_DORSA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_DDORSA = new BlokDDORSA("III");
            m_III_DDORSA.ParentDocument = this;
            // Labels IV to X are skipped here: after III comes a BlokOPLR labelled XI, then a
            // BlokSTS labelled XII, matching the field and property names.
            m_XI_OPLR = new BlokOPLR("XI");
            m_XI_OPLR.ParentDocument = this;

            m_XII_STS = new BlokSTS("XII");
            m_XII_STS.ParentDocument = this;

            // Called only once all five blocks are built and parented.
            ZbierzPolaDokumentu(this);
        }

        private BlokDORSA m_I_DORSA; 
        private BlokDIPL m_II_DIPL;
        private BlokDDORSA m_III_DDORSA;
        private BlokOPLR m_XI_OPLR;
        private BlokSTS m_XII_STS;


        public IBlokDORSA I_DORSA { get { return (IBlokDORSA)m_I_DORSA; } }
        public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
        public IBlokDDORSA III_DDORSA { get { return (IBlokDDORSA)m_III_DDORSA; } }

        public IBlokOPLR XI_OPLR { get { return (IBlokOPLR)m_XI_OPLR; } }
        public IBlokSTS SectionXII { get { return (IBlokSTS)m_XII_STS; } }

    }
}
