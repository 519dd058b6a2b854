/*
 * Holds the four fields of a DEOZ block for COM clients. The constructor stores the symbol, passes
 * false to DaneBloku and sets TypBloku to tbC_DEOZ.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000072")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DEOZ))]
	public class BlokC_DEOZ : DaneBloku, IBlokC_DEOZ
	{
		/// <summary>
		/// Unlike the DDOR blocks, every field passes 0 as third and fourth argument and an empty
		/// last argument. Only the second argument varies, 1 to 4.
		/// </summary>
		private T_LANCUCH_IMIE m_P1_ImieDrugie = new T_LANCUCH_IMIE(22, 1, 0, 0, "");
		private T_LANCUCH_NAZWISKO m_P2_NazwiskoRod = new T_LANCUCH_NAZWISKO(31, 2, 0, 0, "");
		private T_LANCUCH_OGOLNY m_P3_Obywatelstwo = new T_LANCUCH_OGOLNY(22, 3, 0, 0, "");
		private T_SLOWNIK m_P4_Plec = new T_SLOWNIK(1, 4, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DEOZ(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DEOZ;
		}
        public IPole_Tekst P1_ImieDrugie { get { return m_P1_ImieDrugie; } }
        public IPole_Tekst MaidenName { get { return m_P2_NazwiskoRod; } }
        public IPole_Tekst P3_Obywatelstwo { get { return m_P3_Obywatelstwo; } }
        public IPole_Tekst P4_Plec { get { return m_P4_Plec; } }
	}
}
