/*
 * Holds the fields of one DDORZA block for COM clients. Field initializers build parts A and B
 * plus three status fields, the constructor stores the symbol and sets TypBloku to tbC_DDORZA, and
 * getters expose the fields through IPole_Tekst and IPole_Kwota.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000070")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DDORZA))]
	public class BlokC_DDORZA : DaneBloku, IBlokC_DDORZA
	{
		private T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31, 001, 0, 1, "A");
		private T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22, 002, 0, 2, "A");
		private T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1, 003, 0, 3, "A");
		private T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11, 004, 0, 4, "A");
		/// <summary>
		/// The three PB_1 fields share second argument 005 and fourth argument 1, and differ only
		/// in the third (001, 002, 003).
		/// </summary>
		private T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4, 005, 001, 1, "B");
		private T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1, 005, 002, 1, "B");
		private T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1, 005, 003, 1, "B");
		/// <summary>
		/// Part B continues with two AmountField fields numbered 2 and 3 in the fourth argument,
		/// after the PB_1 group.
		/// </summary>
		private AmountField m_PB_2_PodstWymSk = new AmountField(8, 006, 0, 2, "B");
		private AmountField m_PB_3_KwSkladki = new AmountField(7, 007, 0, 3, "B");
		/// <summary>
		/// The status fields take 101 to 103 with an empty part letter. The 103 field is exposed as
		/// ExtractNumber.
		/// </summary>
		private UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
		private UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
		private UnverifiedTextField m_PNrSciezWyl = new UnverifiedTextField(2, 103, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DDORZA(string i_symbol) : base(true)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DDORZA;
		}
        public IPole_Tekst Surname { get { return m_PA_1_Nazwisko; } }
        public IPole_Tekst PA_2_ImiePierw { get { return m_PA_2_ImiePierw; } }
        public IPole_Tekst IdType { get { return m_PA_3_TypId; } }
        public IPole_Tekst PA_4_Identyfik { get { return m_PA_4_Identyfik; } }
        public IPole_Tekst InsuranceTitleCode { get { return m_PB_1_1KodTytUb; } }
        public IPole_Tekst PensionEntitlement { get { return m_PB_1_2PrDoEm; } }
        public IPole_Tekst PB_1_3StNiep { get { return m_PB_1_3StNiep; } }
        public IPole_Kwota PB_2_PodstWymSk { get { return m_PB_2_PodstWymSk; } }
        public IPole_Kwota ContribPremiumAmount { get { return m_PB_3_KwSkladki; } }
        public IPole_Tekst PStatusWr { get { return m_PStatusWr; } }
        public IPole_Tekst PStatusPt { get { return m_PStatusPt; } }
        public IPole_Tekst ExtractNumber { get { return m_PNrSciezWyl; } }
	}
}
