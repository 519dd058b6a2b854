/*
 * Holds the nine fields of a DIPL block for COM clients. The constructor stores the symbol, passes
 * false to DaneBloku and sets TypBloku to tbC_DIPL. Getters expose the fields as IPole_Tekst,
 * apart from the last, which is exposed as IPole_DataDDMMRRRR.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000078")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DIPL))]
	public class BlokC_DIPL : DaneBloku, IBlokC_DIPL
	{
		/// <summary>
		/// NipField, T_REGON and T_PESEL each get a class of their own. Any checks they make live
		/// in those classes, since this block only creates them.
		/// </summary>
		private NipField m_P1_NIP = new NipField(10, 1, 0, 0, "");
		private T_REGON m_P2_Regon = new T_REGON(14, 2, 0, 0, "");
		private T_PESEL m_P3_Pesel = new T_PESEL(11, 3, 0, 0, "");
		/// <summary>
		/// T_SLOWNIK is exposed as DocumentType, and the T_LANCUCH_LICZBYZNAKI field that follows
		/// as P5_SeriaNrDok.
		/// </summary>
		private T_SLOWNIK m_P4_RodzDok = new T_SLOWNIK(1, 4, 0, 0, "");
		private T_LANCUCH_LICZBYZNAKI m_P5_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 5, 0, 0, "");
		private T_LANCUCH_NAZWASKROCONA m_P6_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 6, 0, 0, "");
		private T_LANCUCH_NAZWISKO m_P7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 0, "");
		private T_LANCUCH_IMIE m_P8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 0, "");
		private T_DATA_DDMMRRRR m_P9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DIPL(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DIPL;
		}
        public IPole_Tekst TaxNumber { get { return m_P1_NIP; } }
        public IPole_Tekst P2_Regon { get { return m_P2_Regon; } }
        public IPole_Tekst P3_Pesel { get { return m_P3_Pesel; } }
        public IPole_Tekst DocumentType { get { return m_P4_RodzDok; } }
        public IPole_Tekst P5_SeriaNrDok { get { return m_P5_SeriaNrDok; } }
        public IPole_Tekst ShortName { get { return m_P6_NazwaSkr; } }
        public IPole_Tekst LastName { get { return m_P7_Nazwisko; } }
        public IPole_Tekst P8_ImiePierw { get { return m_P8_ImiePierw; } }
        public IPole_DataDDMMRRRR P9_DataUrodz { get { return m_P9_DataUrodz; } }
	}
}
