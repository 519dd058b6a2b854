/*
 * Holds a two-field block, a DDMMRRRR date at position 1 and a dictionary field at position 2, and
 * tags itself tbD_DODU once the base constructor has run with false.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DODU))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000202")]
	public class BlokD_DODU: DaneBloku, IBlokD_DODU
	{		private T_DATA_DDMMRRRR		 m_P1_DataPowsObUb		= new T_DATA_DDMMRRRR	(8,1,0,0,"");
		private T_SLOWNIK	         m_P2_KodNFZ			= new T_SLOWNIK		    (3,2,0,0,"");

		public BlokD_DODU(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DODU;
		}

		public IPole_DataDDMMRRRR	P1_DataPowsObUb	{get{return m_P1_DataPowsObUb;}}
		/// <summary>
		/// The dictionary field is created as a T_SLOWNIK, but callers reach it only through
		/// IPole_Tekst.
		/// </summary>
		public IPole_Tekst			P2_KodNFZ		{get{return m_P2_KodNFZ;}}
	}
}
