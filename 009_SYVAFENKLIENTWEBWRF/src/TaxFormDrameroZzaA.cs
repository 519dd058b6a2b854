using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Stable COM identity. Unlike its siblings, the default interface here is IDrameroZzaDocumentA.
    /// </summary>
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000478")]
    [ComDefaultInterface(typeof(IDrameroZzaDocumentA))]
    public class TaxFormDrameroZzaA : Dokument, IDrameroZzaDocumentA
    {
        /// <summary>
        /// Each field is assigned once in the constructor, and the getters only read it, so the set
        /// of sections stays fixed after construction.
        /// </summary>
        private BlokDOZZA m_I_DOZZA;
        private BlokDIPL m_II_DIPL;
        private BlokDAU m_III_DAU;
        private BlokDEOZ m_IV_DEOZ;
        private BlokTYUBZ m_V_TYUBZ;
        private BlokDOOU m_VI_DOOU;
        private BlokDODU m_VII_DODU;
        private BlokDOKC m_VIII_DOKC;
        private BlokADZMAP m_IX_ADZMAP;
        private BlokADKRAP m_X_ADKRAP;
        private BlokADKB m_XI_ADKB;
        private BlokOPL1 m_XII_OPL1;
        private BlokSTS m_XIII_STS;
        public IBlokDOZZA I_DOZZA => m_I_DOZZA;
        public IBlokDIPL II_DIPL => m_II_DIPL;
        public IBlokDAU SectionThree => m_III_DAU;
        public IBlokDEOZ SectionFour => m_IV_DEOZ;
        public IBlokTYUBZ SectionFive => m_V_TYUBZ;
        public IBlokDOOU VI_DOOU => m_VI_DOOU;
        public IBlokDODU VII_DODU => m_VII_DODU;
        public IBlokDOKC SectionEight => m_VIII_DOKC;
        public IBlokADZMAP SectionNine => m_IX_ADZMAP;
        public IBlokADKRAP SectionTen => m_X_ADKRAP;
        public IBlokADKB SectionEleven => m_XI_ADKB;
        public IBlokOPL1 SectionTwelve => m_XII_OPL1;
        public IBlokSTS SectionThirteen => m_XIII_STS;
        public TaxFormDrameroZzaA()
        {
            Typ = enTypDokumentu.tdZUSZZA_A;
            m_I_DOZZA = new BlokDOZZA("I");
            m_I_DOZZA.ParentDocument = this;
            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;
            m_III_DAU = new BlokDAU("III");
            m_III_DAU.ParentDocument = this;
            m_IV_DEOZ = new BlokDEOZ("IV");
            m_IV_DEOZ.ParentDocument = this;
            // Section V uses BlokTYUBZ, not the BlokTYUB used in DRAMERO ZUA.
            m_V_TYUBZ = new BlokTYUBZ("V");
            m_V_TYUBZ.ParentDocument = this;
            m_VI_DOOU = new BlokDOOU("VI");
            m_VI_DOOU.ParentDocument = this;
            m_VII_DODU = new BlokDODU("VII");
            m_VII_DODU.ParentDocument = this;
            m_VIII_DOKC = new BlokDOKC("VIII");
            m_VIII_DOKC.ParentDocument = this;
            m_IX_ADZMAP = new BlokADZMAP("IX");
            m_IX_ADZMAP.ParentDocument = this;
            m_X_ADKRAP = new BlokADKRAP("X");
            m_X_ADKRAP.ParentDocument = this;
            m_XI_ADKB = new BlokADKB("XI");
            m_XI_ADKB.ParentDocument = this;
            m_XII_OPL1 = new BlokOPL1("XII");
            m_XII_OPL1.ParentDocument = this;
            m_XIII_STS = new BlokSTS("XIII");
            m_XIII_STS.ParentDocument = this;
            // This is placed after the thirteenth block so that every field holds a linked block
            // when the instance is passed in.
            ZbierzPolaDokumentu(this);
        }
    }
}
