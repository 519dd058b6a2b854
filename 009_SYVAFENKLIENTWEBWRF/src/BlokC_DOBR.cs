/*
 * Holds three fields of a DOBR block for COM clients. The constructor stores the symbol, passes
 * false to DaneBloku and sets TypBloku to tbC_DOBR.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000080")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DOBR))]
	public class BlokC_DOBR : DaneBloku, IBlokC_DOBR
	{
		/// <summary>
		/// The three fields use the same classes as the first, second and sixth fields of
		/// BlokC_DIPL.
		/// </summary>
		private NipField m_P1_NIP = new NipField(10, 1, 0, 0, "");
		private T_REGON m_P2_Regon = new T_REGON(14, 2, 0, 0, "");
		private T_LANCUCH_NAZWASKROCONA m_P3_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 3, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DOBR(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DOBR;
		}
        public IPole_Tekst TaxNumber { get { return m_P1_NIP; } }
        public IPole_Tekst P2_Regon { get { return m_P2_Regon; } }
        public IPole_Tekst ShortName { get { return m_P3_NazwaSkr; } }
	}
}
