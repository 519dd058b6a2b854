using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000296")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokDDORZA))]

    public class BlokDDORZA : DaneBloku, IBlokDDORZA
    {
        /// <summary>
        /// These seven fields repeat the DDORSA declarations with identical arguments, second
        /// argument 1 to 5.
        /// </summary>
        T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31,1,0,1,"A");
        T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22,2,0,2,"A");
        T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1,3,0,3,"A");
        T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11,4,0,4,"A");
        T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4,5,1,1,"B");
        T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1,5,2,1,"B");
        T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1,5,3,1,"B");
        /// <summary>
        /// The two amounts continue the second-argument run at 6 and 7, and the section "B"
        /// numbering at 2 and 3; the first passes 8 where the second passes 7.
        /// </summary>
        AmountField m_PB_2_PodstWymSk = new AmountField(8,6,0,2,"B");
        AmountField m_PB_3_KwSkladki = new AmountField(7,7,0,3,"B");
        
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
        /// <summary>
        /// The third status field continues the 101, 102 run at 103 and, unlike the other two,
        /// passes 2 as its first argument.
        /// </summary>
        UnverifiedTextField m_PNrSciezWyl = new UnverifiedTextField(2, 103, 0, 0, "");
        /// <summary>
        /// base(true) matches the other blocks that have status fields; Symbol is stored as given,
        /// with no check in this class.
        /// </summary>
        public BlokDDORZA(string i_symbol)
            : base(true)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDDORZA;
        }
        #region IBlokDDORZA
        public IPole_Tekst PA_1_Nazwisko
        {
            get { return m_PA_1_Nazwisko; }
        }
        public IPole_Tekst PA_2_ImiePierw
        {
            get { return m_PA_2_ImiePierw; }
        }
        public IPole_Tekst PA_3_TypId
        {
            get { return m_PA_3_TypId; }
        }
        public IPole_Tekst PA_4_Identyfik
        {
            get { return m_PA_4_Identyfik; }
        }
        public IPole_Tekst PB_1_1KodTytUb
        {
            get { return m_PB_1_1KodTytUb; }
        }
        public IPole_Tekst PB_1_2PrDoEm
        {
            get { return m_PB_1_2PrDoEm; }
        }
        public IPole_Tekst PB_1_3StNiep
        {
            get { return m_PB_1_3StNiep; }
        }
        public IPole_Kwota PB_2_PodstWymSk
        {
            get { return m_PB_2_PodstWymSk; }
        }
        public IPole_Kwota PB_3_KwSkladki
        {
            get { return m_PB_3_KwSkladki; }
        }

        public IPole_Tekst PStatusWr
        {
            get { return m_PStatusWr; }
        }

        public IPole_Tekst PStatusPt
        {
            get { return m_PStatusPt; }
        }

        /// <summary>
        /// Like the other status getters, this returns the live field object, so callers can set it
        /// directly.
        /// </summary>
        public IPole_Tekst PNrSciezWyl
        {
            get { return m_PNrSciezWyl; }
        }
        #endregion

    }

}
