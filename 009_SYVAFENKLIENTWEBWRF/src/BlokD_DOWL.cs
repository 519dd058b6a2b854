/*
 * Holds a dictionary code at position 1 and a DDMMRRRR date at position 2, exposed through
 * IBlokD_DOWL. The code field is a T_SLOWNIK that callers reach only as IPole_Tekst.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOWL))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000222")]
	public class BlokD_DOWL: DaneBloku, IBlokD_DOWL
	{		private T_SLOWNIK     	     m_P1_KodTytWyrPl		= new T_SLOWNIK		(3,1,0,0,"");
		private T_DATA_DDMMRRRR      m_P2_DataWyrejest		= new T_DATA_DDMMRRRR	(8,2,0,0,"");

		public BlokD_DOWL(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOWL;
		}

		public IPole_Tekst			P1_KodTytWyrPl		 {get{return m_P1_KodTytWyrPl;}}
		public IPole_DataDDMMRRRR	P2_DataWyrejest		{get{return m_P2_DataWyrejest;}}
	}
}
