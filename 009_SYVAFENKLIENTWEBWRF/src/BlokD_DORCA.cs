/*
 * Holds a number and an MMRRRR date that share position 1 and are told apart by third arguments 1
 * and 2. The block is exposed through IBlokD_DORCA and tagged tbD_DORCA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DORCA))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000214")]
	public class BlokD_DORCA: DaneBloku, IBlokD_DORCA
	{		private NumberField			 m_P1_1IdRapS			= new NumberField			(2,1,1,0,"");
		private T_DATA_MMRRRR        m_P1_2OkrRozl			= new T_DATA_MMRRRR		(6,1,2,0,"");

		public BlokD_DORCA(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DORCA;
		}

		public IPole_Liczba			P1_1IdRapS			{get{return m_P1_1IdRapS;}}
		public IPole_DataMMRRRR		P1_2OkrRozl			{get{return m_P1_2OkrRozl;}}
	}
}
