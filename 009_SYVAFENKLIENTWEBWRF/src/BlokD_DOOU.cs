/*
 * Holds a date at position 1 and a dictionary field at position 2, built with the same types and
 * arguments as BlokD_DODU but tagged tbD_DOOU and exposed through IBlokD_DOOU.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOOU))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000208")]
	public class BlokD_DOOU: DaneBloku, IBlokD_DOOU
	{		private T_DATA_DDMMRRRR      m_P1_DataPowsObUb		= new T_DATA_DDMMRRRR	(8,1,0,0,"");
		private T_SLOWNIK            m_P2_KodNFZ			= new T_SLOWNIK         (3,2,0,0,"");

		public BlokD_DOOU(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOOU;
		}

		public IPole_DataDDMMRRRR	P1_DataPowsObUb	{get{return m_P1_DataPowsObUb;}}
		public IPole_Tekst			P2_KodNFZ		{get{return m_P2_KodNFZ;}}
	}
}
