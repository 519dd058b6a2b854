using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComDefaultInterface(typeof(ITaxFormDrameroZuaA))]
    [ComVisible(true)]
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000476")]
    public class TaxFormDrameroZuaA : Dokument, ITaxFormDrameroZuaA
    {
        private BlokDOZUA m_I_DOZUA;
        private BlokDIPL m_II_DIPL;
        private BlokDAU m_III_DAU;
        private BlokDEOZ m_IV_DEOZ;
        private BlokTYUB m_V_TYUB;
        private BlokDOWP m_VI_DOWP;
        private BlokDOOU m_VII_DOOU;
        private BlokDOBU m_VIII_DOBU;
        private BlokDODU m_IX_DODU;
        private BlokIODZ m_X_IODZ;
        private BlokDOKC m_XI_DOKC;
        private BlokADZMAP m_XII_ADZMAP;
        private BlokADKRAP m_XIII_ADKRAP;
        private BlokADKB m_XIV_ADKB;
        private BlokOPL1 m_XV_OPL1;
        private BlokSTS m_XVI_STS;
        public IBlokDOZUA SectionOne => m_I_DOZUA;
        public IBlokDIPL II_DIPL => m_II_DIPL;
        public IBlokDAU SectionThree => m_III_DAU;
        public IBlokDEOZ SectionFour => m_IV_DEOZ;
        public IBlokTYUB V_TYUB => m_V_TYUB;
        public IBlokDOWP VI_DOWP => m_VI_DOWP;
        public IBlokDOOU VII_DOOU => m_VII_DOOU;
        public IBlokDOBU VIII_DOBU => m_VIII_DOBU;
        public IBlokDODU IX_DODU => m_IX_DODU;
        public IBlokIODZ SectionTen => m_X_IODZ;
        public IBlokDOKC XI_DOKC => m_XI_DOKC;
        public IBlokADZMAP SectionTwelve => m_XII_ADZMAP;
        public IBlokADKRAP SectionThirteen => m_XIII_ADKRAP;
        public IBlokADKB SectionFourteen => m_XIV_ADKB;
        public IBlokOPL1 SectionFifteen => m_XV_OPL1;
        public IBlokSTS SectionSixteen => m_XVI_STS;
        public TaxFormDrameroZuaA()
        {
            Typ = enTypDokumentu.tdZUSZUA_A;
            // Adding a section means adding a field, a getter, and a create-and-parent pair placed
            // before ZbierzPolaDokumentu. A block left without ParentDocument would reach that
            // call unlinked.
            m_I_DOZUA = new BlokDOZUA("I");
            m_I_DOZUA.ParentDocument = this;
            m_II_DIPL = new BlokDIPL("II");
            m_II_DIPL.ParentDocument = this;
            m_III_DAU = new BlokDAU("III");
            m_III_DAU.ParentDocument = this;
            m_IV_DEOZ = new BlokDEOZ("IV");
            m_IV_DEOZ.ParentDocument = this;
            m_V_TYUB = new BlokTYUB("V");
            m_V_TYUB.ParentDocument = this;
            m_VI_DOWP = new BlokDOWP("VI");
            m_VI_DOWP.ParentDocument = this;
            m_VII_DOOU = new BlokDOOU("VII");
            m_VII_DOOU.ParentDocument = this;
            m_VIII_DOBU = new BlokDOBU("VIII");
            m_VIII_DOBU.ParentDocument = this;
            m_IX_DODU = new BlokDODU("IX");
            m_IX_DODU.ParentDocument = this;
            m_X_IODZ = new BlokIODZ("X");
            m_X_IODZ.ParentDocument = this;
            m_XI_DOKC = new BlokDOKC("XI");
            m_XI_DOKC.ParentDocument = this;
            m_XII_ADZMAP = new BlokADZMAP("XII");
            m_XII_ADZMAP.ParentDocument = this;
            m_XIII_ADKRAP = new BlokADKRAP("XIII");
            m_XIII_ADKRAP.ParentDocument = this;
            m_XIV_ADKB = new BlokADKB("XIV");
            m_XIV_ADKB.ParentDocument = this;
            // From section VII on, this form runs DOOU, DOBU, DODU, IODZ, DOKC, ADZMAP, ADKRAP,
            // ADKB, OPL1 and STS. TaxFormDrameroZzaA keeps the same order but has no DOBU or IODZ
            // and no DOWP before them, so its OPL1 is XII rather than XV.
            m_XV_OPL1 = new BlokOPL1("XV");
            m_XV_OPL1.ParentDocument = this;
            m_XVI_STS = new BlokSTS("XVI");
            m_XVI_STS.ParentDocument = this;
            // This runs once all sixteen blocks exist and are linked.
            ZbierzPolaDokumentu(this);
        }
    }
}
