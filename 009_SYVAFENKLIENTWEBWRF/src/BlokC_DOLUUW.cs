/*
 * Holds the single NumberField of a DOLUUW block for COM clients. The constructor stores the
 * symbol, passes false to DaneBloku and sets TypBloku to tbC_DOLUUW.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000088")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DOLUUW))]
	public class BlokC_DOLUUW : DaneBloku, IBlokC_DOLUUW
	{
		/// <summary>
		/// NumberField is exposed as ExemptionIndicator, typed IPole_Liczba.
		/// </summary>
		private NumberField m_P1_Lubezp = new NumberField(6, 1, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DOLUUW(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DOLUUW;
		}
        public IPole_Liczba ExemptionIndicator { get { return m_P1_Lubezp; } }
	}
}
