/*
 * Holds the three text fields of a DEPL block for COM clients. The constructor stores the symbol,
 * passes false to DaneBloku and sets TypBloku to tbC_DEPL.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000074")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DEPL))]
	public class BlokC_DEPL : DaneBloku, IBlokC_DEPL
	{
		/// <summary>
		/// Only the second argument differs between fields, running 1 to 3 with no part letters.
		/// </summary>
		private T_LANCUCH_IMIE m_P1_ImieDrugie = new T_LANCUCH_IMIE(22, 1, 0, 0, "");
		private T_LANCUCH_NAZWA m_P2_MiejsceUr = new T_LANCUCH_NAZWA(26, 2, 0, 0, "");
		private T_LANCUCH_OGOLNY m_P3_Obywatelstwo = new T_LANCUCH_OGOLNY(22, 3, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DEPL(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DEPL;
		}
        public IPole_Tekst P1_ImieDrugie { get { return m_P1_ImieDrugie; } }
        public IPole_Tekst P2_MiejsceUr { get { return m_P2_MiejsceUr; } }
        public IPole_Tekst P3_Obywatelstwo { get { return m_P3_Obywatelstwo; } }
	}
}
