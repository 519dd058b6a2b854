/*
 * Holds a single number field at position 1, built with 6 as its first argument, exposed through
 * IBlokD_DOLUUW and tagged tbD_DOLUUW by the constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOLUUW))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000206")]
	public class BlokD_DOLUUW: DaneBloku, IBlokD_DOLUUW
	{		private NumberField			 m_P1_Lubezp			= new NumberField			(6,1,0,0,"");

		public BlokD_DOLUUW(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOLUUW;
		}

		public IPole_Liczba			P1_Lubezp		{get{return m_P1_Lubezp;}}
	}
}
