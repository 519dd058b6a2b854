/*
 * Holds a four-field block. A number and a year share position 1 and are told apart by third
 * arguments 1 and 2, followed by a DDMMRRRR date at position 2 and an unverified text field at
 * position 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DORG))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000216")]
	public class BlokD_DORG: DaneBloku, IBlokD_DORG
	{		private NumberField             m_P1_1IDZGLOSZ		= new NumberField           (3,1,1,0,"");
		/// <summary>
		/// The number field before this one takes 3 as its first argument, where the position-1
		/// number fields of the other blocks take 2.
		/// </summary>
		private T_DATA_RRRR           m_P1_2OKRESZGL		= new T_DATA_RRRR	    (4,1,2,0,"");
		private T_DATA_DDMMRRRR      m_P2_DataNadania		= new T_DATA_DDMMRRRR	(8,2,0,0,"");
		private UnverifiedTextField    m_P3_NalepkaR			= new UnverifiedTextField	(20,3,0,0,"");

		public BlokD_DORG(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DORG;
		}

		public IPole_Liczba			P1_1IDZGLOSZ		{get{return m_P1_1IDZGLOSZ;}}
		public IPole_DataRRRR		P1_2OKRESZGL		{get{return m_P1_2OKRESZGL;}}
		public IPole_DataDDMMRRRR	P2_DataNadania		{get{return m_P2_DataNadania;}}
		public IPole_Tekst			P3_NalepkaR			{get{return m_P3_NalepkaR;}}
	}
}
