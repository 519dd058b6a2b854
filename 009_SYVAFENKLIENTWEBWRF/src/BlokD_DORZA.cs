/*
 * Builds the same two fields as BlokD_DORCA, a number and an MMRRRR date sharing position 1 with
 * third arguments 1 and 2, but tags itself tbD_DORZA and implements IBlokD_DORZA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DORZA))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000220")]
	public class BlokD_DORZA: DaneBloku, IBlokD_DORZA
	{		private NumberField			 m_P1_1IdRapS			= new NumberField			(2,1,1,0,"");
		private T_DATA_MMRRRR		 m_P1_2OkrRozl			= new T_DATA_MMRRRR		(6,1,2,0,"");

		public BlokD_DORZA(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DORZA;
		}

		public IPole_Liczba			P1_1IdRapS			{get{return m_P1_1IdRapS;}}
		public IPole_DataMMRRRR		P1_2OkrRozl			{get{return m_P1_2OkrRozl;}}
	}
}
