/*
 * Holds a DDMMRRRR date at position 1 followed by four logical fields at positions 2 to 5, all
 * exposed through IBlokD_DOWP with get-only properties.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOWP))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000224")]
	public class BlokD_DOWP: DaneBloku, IBlokD_DOWP
	{		private T_DATA_DDMMRRRR      m_P1_DataPowsObUb		= new T_DATA_DDMMRRRR	(8,1,0,0,"");
		/// <summary>
		/// The four logical fields share the same shape, with 1 as the first argument and zeros in
		/// the third and fourth, so they differ only in position.
		/// </summary>
		private T_LOGICZNE			 m_P2_OsZgPodlEm		= new T_LOGICZNE		(1,2,0,0,"");
		private T_LOGICZNE			 m_P3_OsZgPodRen		= new T_LOGICZNE		(1,3,0,0,"");
		private T_LOGICZNE			 m_P4_OsZgPodlCh		= new T_LOGICZNE		(1,4,0,0,"");
		private T_LOGICZNE			 m_P5_OsZgPodlWyp		= new T_LOGICZNE		(1,5,0,0,"");

		public BlokD_DOWP(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOWP;
		}

		public IPole_DataDDMMRRRR	P1_DataPowsObUb	{get{return m_P1_DataPowsObUb;}}
		public IPole_WartLogiczna	P2_OsZgPodlEm	{get{return m_P2_OsZgPodlEm;}}
		public IPole_WartLogiczna	P3_OsZgPodRen	{get{return m_P3_OsZgPodRen;}}
		public IPole_WartLogiczna	P4_OsZgPodlCh	{get{return m_P4_OsZgPodlCh;}}
		public IPole_WartLogiczna	P5_OsZgPodlWyp	{get{return m_P5_OsZgPodlWyp;}}
	}
}
