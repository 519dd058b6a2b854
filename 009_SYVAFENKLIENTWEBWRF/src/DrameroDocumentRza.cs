/*
 * Assembles the tdZUSRZA document from five labelled section blocks, sets this document as each
 * block's ParentDocument, then calls ZbierzPolaDokumentu on the finished set. COM clients reach
 * the blocks through the interface-typed properties.
 */
using System;
using System.Runtime.InteropServices;

 
namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000466"), ComDefaultInterface(typeof(IDrameroDocumentRza))]
    public class DrameroDocumentRza : Dokument, IDrameroDocumentRza
    {
        public DrameroDocumentRza()
            : base()
        {
            Typ = enTypDokumentu.tdZUSRZA;


            m_I_DORZA = new BlokDORZA("I");
            m_I_DORZA.ParentDocument = this;

            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;

            m_III_DDORZA = new BlokDDORZA("III");
            m_III_DDORZA.ParentDocument = this;
            // The labels leap from III to XIII: BlokOPLR gets XIII and BlokSTS gets XIV, so
            // section numbers come only from these strings, not from how many blocks precede them.
            m_XIII_OPLR = new BlokOPLR("XIII");
            m_XIII_OPLR.ParentDocument = this;

            m_XIV_STS = new BlokSTS("XIV");
            m_XIV_STS.ParentDocument = this;

            ZbierzPolaDokumentu(this);
        }
        private BlokDORZA m_I_DORZA;
        private BlokDIPL m_II_DIPL;
        private BlokDDORZA m_III_DDORZA;
        private BlokOPLR m_XIII_OPLR;
        private BlokSTS m_XIV_STS;


        public IBlokDORZA I_DORZA { get { return (IBlokDORZA)m_I_DORZA; } }
        public IBlokDIPL II_DIPL { get { return (IBlokDIPL)m_II_DIPL; } }
        public IBlokDDORZA SectionIII { get { return (IBlokDDORZA)m_III_DDORZA; } }

        /// <summary>
        /// SectionXIII and SectionXIV are named after the labels of the blocks they return.
        /// </summary>
        public IBlokOPLR SectionXIII { get { return (IBlokOPLR)m_XIII_OPLR; } }
        public IBlokSTS SectionXIV { get { return (IBlokSTS)m_XIV_STS; } }

    }
}
