/*
 * Holds the fields of one DDORSA block for COM clients, built like BlokC_DDORCA. Field
 * initializers create all fields, the constructor stores the symbol and sets TypBloku to
 * tbC_DDORSA, and getters expose each field through an IPole_ interface.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000068")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DDORSA))]
	public class BlokC_DDORSA : DaneBloku, IBlokC_DDORSA
	{
		private T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31, 001, 0, 1, "A");
		private T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22, 002, 0, 2, "A");
		private T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1, 003, 0, 3, "A");
		private T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11, 004, 0, 4, "A");
		/// <summary>
		/// As in the other DDOR blocks, the three PB_1 fields share second argument 005 and are
		/// told apart by the third, 001 to 003.
		/// </summary>
		private T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4, 005, 001, 1, "B");
		private T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1, 005, 002, 1, "B");
		private T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1, 005, 003, 1, "B");
		private T_SLOWNIK m_PB_2_KodSwPrzer = new T_SLOWNIK(3, 006, 0, 2, "B");
		/// <summary>
		/// The two T_DATA_DDMMRRRR fields are exposed as PeriodFrom and PeriodTo. No code here
		/// compares them to each other.
		/// </summary>
		private T_DATA_DDMMRRRR m_PB_3_OkrOd = new T_DATA_DDMMRRRR(8, 007, 0, 3, "B");
		private T_DATA_DDMMRRRR m_PB_4_OkrDo = new T_DATA_DDMMRRRR(8, 008, 0, 4, "B");
		private NumberField m_PB_5_LDniZasilk = new NumberField(3, 009, 0, 5, "B");
		private AmountField m_PB_6_KwotaSw = new AmountField(7, 010, 0, 6, "B");
		/// <summary>
		/// This block has only the two status fields 101 and 102. It has no 103 field and no
		/// ExtractNumber property, unlike DDORCA and DDORZA.
		/// </summary>
		private UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
		private UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DDORSA(string i_symbol) : base(true)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DDORSA;
		}
        public IPole_Tekst Surname { get { return m_PA_1_Nazwisko; } }
        public IPole_Tekst PA_2_ImiePierw { get { return m_PA_2_ImiePierw; } }
        public IPole_Tekst IdType { get { return m_PA_3_TypId; } }
        public IPole_Tekst PA_4_Identyfik { get { return m_PA_4_Identyfik; } }
        public IPole_Tekst InsuranceTitleCode { get { return m_PB_1_1KodTytUb; } }
        public IPole_Tekst PensionEntitlement { get { return m_PB_1_2PrDoEm; } }
        public IPole_Tekst PB_1_3StNiep { get { return m_PB_1_3StNiep; } }
        public IPole_Tekst PB_2_KodSwPrzer { get { return m_PB_2_KodSwPrzer; } }
        public IPole_DataDDMMRRRR PeriodFrom { get { return m_PB_3_OkrOd; } }
        public IPole_DataDDMMRRRR PeriodTo { get { return m_PB_4_OkrDo; } }
        public IPole_Liczba PB_5_LDniZasilk { get { return m_PB_5_LDniZasilk; } }
        public IPole_Kwota TransferAmount { get { return m_PB_6_KwotaSw; } }
        public IPole_Tekst PStatusWr { get { return m_PStatusWr; } }
        public IPole_Tekst PStatusPt { get { return m_PStatusPt; } }
	}
}
