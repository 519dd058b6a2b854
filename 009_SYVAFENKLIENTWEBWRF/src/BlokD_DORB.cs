/*
 * Holds a bank-account-number field, built with 36 as its first argument, and a logical field at
 * position 2, exposed through IBlokD_DORB and tagged tbD_DORB.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DORB))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000212")]
	public class BlokD_DORB: DaneBloku, IBlokD_DORB
	{		private T_NR_RACH_BANKOWEGO	 m_P1_NrRachunku		= new T_NR_RACH_BANKOWEGO (36,1,0,0,"");
		private T_LOGICZNE			 m_P2_CzyInneRach		= new T_LOGICZNE			(1,2,0,0,"");

		public BlokD_DORB(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DORB;
		}

		public IPole_Tekst				P1_NrRachunku	{get{return m_P1_NrRachunku;}}
		public IPole_WartLogiczna	P2_CzyInneRach	{get{return m_P2_CzyInneRach;}}
	}
}
