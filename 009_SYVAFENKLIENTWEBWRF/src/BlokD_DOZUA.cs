/*
 * Holds a logical field, a dictionary field, a DDMMRRRR date and an unverified text field at
 * positions 1 to 4, exposed through IBlokD_DOZUA and tagged tbD_DOZUA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOZUA))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000232")]
	public class BlokD_DOZUA: DaneBloku, IBlokD_DOZUA
	{		private T_LOGICZNE		     m_P1_ZglDoUbSpolZdr	= new T_LOGICZNE		(1,1,0,0,"");
		/// <summary>
		/// As in BlokD_DOZPF, position 2 is a T_SLOWNIK built with 1 as its first argument and
		/// reached by callers only through the IPole_Tekst interface.
		/// </summary>
		private T_SLOWNIK	         m_P2_ZgZmKorOsUb		= new T_SLOWNIK 	    (1,2,0,0,"");
		private T_DATA_DDMMRRRR      m_P3_DataNadania		= new T_DATA_DDMMRRRR	(8,3,0,0,"");
		private UnverifiedTextField    m_P4_NalepkaR			= new UnverifiedTextField	(20,4,0,0,"");

		public BlokD_DOZUA(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOZUA;
		}

		public IPole_WartLogiczna	P1_ZglDoUbSpolZdr	{get{return m_P1_ZglDoUbSpolZdr;}}
		public IPole_Tekst			P2_ZgZmKorOsUb		{get{return m_P2_ZgZmKorOsUb;}}
		public IPole_DataDDMMRRRR	P3_DataNadania		{get{return m_P3_DataNadania;}}
		public IPole_Tekst			P4_NalepkaR			{get{return m_P4_NalepkaR;}}
	}
}
