/*
 * Holds the fields of one DDORCA block and exposes them to COM clients. Field initializers create
 * every field object before the constructor body runs, so a new block already has all its fields.
 * The constructor only records the caller's symbol and sets TypBloku to tbC_DDORCA. Read-only
 * properties hand each field out as IPole_Tekst, IPole_Liczba or IPole_Kwota. Nothing in the class
 * reassigns a field after construction.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The fixed Guid is the COM class identity. ComDefaultInterface makes IBlokC_DDORCA the
    /// interface COM clients get by default, so changing either breaks clients bound to the old
    /// values.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000066")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DDORCA))]
	public class BlokC_DDORCA : DaneBloku, IBlokC_DDORCA
	{
		/// <summary>
		/// The last constructor argument repeats the part letter from each field name (A, B, C).
		/// The fourth argument numbers fields within their part and restarts at 1 for B and C.
		/// </summary>
		private T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31, 001, 0, 1, "A");
		private T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22, 002, 0, 2, "A");
		private T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1, 003, 0, 3, "A");
		private T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11, 004, 0, 4, "A");
		/// <summary>
		/// The three PB_1 fields share second argument 005 and fourth argument 1, and differ only
		/// in the third (001, 002, 003). Single fields pass 0 there.
		/// </summary>
		private T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4, 005, 001, 1, "B");
		private T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1, 005, 002, 1, "B");
		private T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1, 005, 003, 1, "B");
		private T_SLOWNIK m_PB_2_InfOPrRPod = new T_SLOWNIK(1, 006, 0, 2, "B");
		/// <summary>
		/// The two T_ULAMEK33 fields repeat the PB_1 pattern with 007 and third arguments 001 and
		/// 002, and are exposed below as IPole_Liczba.
		/// </summary>
		private T_ULAMEK33 m_PB_3_1WymCZPrL = new T_ULAMEK33(3, 007, 001, 3, "B");
		private T_ULAMEK33 m_PB_3_2WymCZPrM = new T_ULAMEK33(3, 007, 002, 3, "B");
		/// <summary>
		/// From here the second argument rises by one per field with no gaps, 008 through 023 at
		/// the end of part C.
		/// </summary>
		private AmountField m_PB_4_PodWymER = new AmountField(8, 008, 0, 4, "B");
		private AmountField m_PB_5_PodWymCIW = new AmountField(8, 009, 0, 5, "B");
		private AmountField m_PB_6_PodWymZdr = new AmountField(8, 010, 0, 6, "B");
		private AmountField m_PB_7_KwSklEU_r = new AmountField(7, 011, 0, 7, "B");
		private AmountField m_PB_8_KwSklRU_r = new AmountField(7, 012, 0, 8, "B");
		private AmountField m_PB_9_KwSklCh_r = new AmountField(7, 013, 0, 9, "B");
		private AmountField m_PB_10_KwSklZdr = new AmountField(7, 014, 0, 10, "B");
		private AmountField m_PB_11_KwSklEP_r = new AmountField(7, 015, 0, 11, "B");
		private AmountField m_PB_12_KwSklRP_r = new AmountField(7, 016, 0, 12, "B");
		private AmountField m_PB_13_KwSklWyp = new AmountField(7, 017, 0, 13, "B");
		private AmountField m_PB_14_KwObProgE = new AmountField(7, 018, 0, 14, "B");
		private AmountField m_PB_15_LKwSkl = new AmountField(8, 019, 0, 15, "B");
		private AmountField m_PC_1_KwWypZRodO = new AmountField(7, 020, 0, 1, "C");
		private AmountField m_PC_2_KwWypZWych = new AmountField(7, 021, 0, 2, "C");
		private AmountField m_PC_3_KwWypZPieO = new AmountField(7, 022, 0, 3, "C");
		private AmountField m_PC_4_LKwWypZ = new AmountField(8, 023, 0, 4, "C");
		/// <summary>
		/// These three status fields have no part letter. They take 101, 102 and 103 as second
		/// argument and 0 as third and fourth.
		/// </summary>
		private UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
		private UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
		private UnverifiedTextField m_PNrSciezWyl = new UnverifiedTextField(2, 103, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DDORCA(string i_symbol) : base(true)
		{
			// Symbol is stored as given, with no check for null or empty. The DDORSA and DDORZA
			// blocks also pass true to DaneBloku, while the other blocks in this set pass false.
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DDORCA;
		}
        /// <summary>
        /// Properties mix English names with field-style names such as PA_2_ImiePierw or
        /// PB_14_KwObProgE. None has a setter.
        /// </summary>
        public IPole_Tekst Surname { get { return m_PA_1_Nazwisko; } }
        public IPole_Tekst PA_2_ImiePierw { get { return m_PA_2_ImiePierw; } }
        public IPole_Tekst IdType { get { return m_PA_3_TypId; } }
        public IPole_Tekst PA_4_Identyfik { get { return m_PA_4_Identyfik; } }
        public IPole_Tekst InsuranceTitleCode { get { return m_PB_1_1KodTytUb; } }
        public IPole_Tekst PensionEntitlement { get { return m_PB_1_2PrDoEm; } }
        public IPole_Tekst PB_1_3StNiep { get { return m_PB_1_3StNiep; } }
        public IPole_Tekst OtherRightInfo { get { return m_PB_2_InfOPrRPod; } }
        public IPole_Liczba RequiredMonthsPartL { get { return m_PB_3_1WymCZPrL; } }
        public IPole_Liczba RequiredMonthsPartM { get { return m_PB_3_2WymCZPrM; } }
        public IPole_Kwota ContribBaseEr { get { return m_PB_4_PodWymER; } }
        public IPole_Kwota ContribBaseSick { get { return m_PB_5_PodWymCIW; } }
        public IPole_Kwota ContribBaseHealth { get { return m_PB_6_PodWymZdr; } }
        public IPole_Kwota ContribAmountEu { get { return m_PB_7_KwSklEU_r; } }
        public IPole_Kwota ContribAmountRu { get { return m_PB_8_KwSklRU_r; } }
        public IPole_Kwota ContribAmountCh { get { return m_PB_9_KwSklCh_r; } }
        public IPole_Kwota ContribAmountHealth { get { return m_PB_10_KwSklZdr; } }
        public IPole_Kwota ContribAmountEp { get { return m_PB_11_KwSklEP_r; } }
        public IPole_Kwota ContribAmountRp { get { return m_PB_12_KwSklRP_r; } }
        public IPole_Kwota ContribAmountWyp { get { return m_PB_13_KwSklWyp; } }
        public IPole_Kwota PB_14_KwObProgE { get { return m_PB_14_KwObProgE; } }
        public IPole_Kwota ContribAmountTotal { get { return m_PB_15_LKwSkl; } }
        public IPole_Kwota PayoutAmountParental { get { return m_PC_1_KwWypZRodO; } }
        public IPole_Kwota PayoutAmountRaising { get { return m_PC_2_KwWypZWych; } }
        public IPole_Kwota PayoutAmountCare { get { return m_PC_3_KwWypZPieO; } }
        public IPole_Kwota PayoutAmountTotal { get { return m_PC_4_LKwWypZ; } }
        public IPole_Tekst PStatusWr { get { return m_PStatusWr; } }
        public IPole_Tekst PStatusPt { get { return m_PStatusPt; } }
        public IPole_Tekst ExtractNumber { get { return m_PNrSciezWyl; } }
	}
}
