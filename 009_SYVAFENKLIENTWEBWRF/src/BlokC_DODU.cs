/*
 * Holds two fields of a DODU block for COM clients. The constructor stores the symbol, passes
 * false to DaneBloku and sets TypBloku to tbC_DODU.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000084")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DODU))]
	public class BlokC_DODU : DaneBloku, IBlokC_DODU
	{
		private T_DATA_DDMMRRRR m_P1_DataPowsObUb = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
		/// <summary>
		/// T_SLOWNIK is exposed as HealthFundCode, typed IPole_Tekst.
		/// </summary>
		private T_SLOWNIK m_P2_KodNFZ = new T_SLOWNIK(3, 2, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DODU(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DODU;
		}
        public IPole_DataDDMMRRRR P1_DataPowsObUb { get { return m_P1_DataPowsObUb; } }
        public IPole_Tekst HealthFundCode { get { return m_P2_KodNFZ; } }
	}
}
