/*
 * Holds a DDMMRRRR date and an unverified text field built with 20 as its first argument, at
 * positions 1 and 2. This is the same pair of types and first arguments that ends BlokD_DORG,
 * BlokD_DOZIPA, BlokD_DOZPF and BlokD_DOZUA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOZCBA))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000226")]
	public class BlokD_DOZCBA: DaneBloku, IBlokD_DOZCBA
	{		private T_DATA_DDMMRRRR      m_P1_DataNadania		= new T_DATA_DDMMRRRR	(8,1,0,0,"");
		private UnverifiedTextField    m_P2_NalepkaR			= new UnverifiedTextField	(20,2,0,0,"");

		public BlokD_DOZCBA(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOZCBA;
		}

		public IPole_DataDDMMRRRR	P1_DataNadania		{get{return m_P1_DataNadania;}}
		public IPole_Tekst			P2_NalepkaR			{get{return m_P2_NalepkaR;}}
	}
}
