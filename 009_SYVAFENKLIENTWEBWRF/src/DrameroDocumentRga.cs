/*
 * Assembles the tdZUSRGA document from five section blocks, each created with its label and given
 * this document as ParentDocument. ZbierzPolaDokumentu is called once, after the last block. The
 * properties return those blocks through their interfaces for COM clients.
 */
using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000460"), ComDefaultInterface(typeof(IDrameroDocumentRga))]
    public class DrameroDocumentRga : Dokument, IDrameroDocumentRga
    {
        public DrameroDocumentRga()
            : base()
        {
            Typ = enTypDokumentu.tdZUSRGA;

            m_I_DORGA = new BlokDORGA("I");
            m_I_DORGA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_DDOURGA = new BlokDDOURGA("III");
            m_III_DDOURGA.ParentDocument = this;

            // Sections IV to VI have no block here; the label passed in, VII, is what names this
            // fourth block, and the BlokSTS after it gets VIII.
            m_VII_OPLR = new BlokOPLR("VII");
            m_VII_OPLR.ParentDocument = this;

            m_VIII_STS = new BlokSTS("VIII");
            m_VIII_STS.ParentDocument = this;

            ZbierzPolaDokumentu(this);
        }
  
        private BlokDORGA m_I_DORGA; 
        private BlokDIPL m_II_DIPL;
        private BlokDDOURGA m_III_DDOURGA;
        private BlokOPLR m_VII_OPLR;
        private BlokSTS m_VIII_STS;


        public IBlokDORGA I_DORGA { get { return (IBlokDORGA)m_I_DORGA; } }
        public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
        public IBlokDDOURGA III_DDOURGA { get { return (IBlokDDOURGA)m_III_DDOURGA; } }

        public IBlokOPLR VII_OPLR { get { return (IBlokOPLR)m_VII_OPLR; } }
        public IBlokSTS SectionVIII { get { return (IBlokSTS)m_VIII_STS; } }

    }
}
