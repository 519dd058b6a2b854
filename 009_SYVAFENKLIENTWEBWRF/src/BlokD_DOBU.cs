/*
 * Holds a block of six fields in three pairs, each a logical field followed by a DDMMRRRR date
 * field, and exposes them to COM clients through IBlokD_DOBU. The second constructor argument of
 * each field counts from 1 to 6 in declaration order, which is the same number that follows P in
 * the field's name.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// ComDefaultInterface makes COM clients see the class through IBlokD_DOBU, and the fixed Guid
	/// keeps its COM class identity the same from one build to the next.
	/// </summary>
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOBU))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000200")]
	public class BlokD_DOBU: DaneBloku, IBlokD_DOBU
	{		private T_LOGICZNE			 m_P1_WnOObjEm			= new T_LOGICZNE			(1,1,0,0,"");
		private T_DATA_DDMMRRRR      m_P2_OdDniaUbEm		= new T_DATA_DDMMRRRR	(8,2,0,0,"");
		private T_LOGICZNE			 m_P3_WnOObjR			= new T_LOGICZNE			(1,3,0,0,"");
		private T_DATA_DDMMRRRR      m_P4_OdDniaUbR			= new T_DATA_DDMMRRRR	(8,4,0,0,"");
		private T_LOGICZNE			 m_P5_WnOObjCh			= new T_LOGICZNE			(1,5,0,0,"");
		private T_DATA_DDMMRRRR      m_P6_OdDniaUbCh		= new T_DATA_DDMMRRRR	(8,6,0,0,"");

		public BlokD_DOBU(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOBU;
		}

		public IPole_WartLogiczna	P1_WnOObjEm		{get{return m_P1_WnOObjEm;}}
		public IPole_DataDDMMRRRR	P2_OdDniaUbEm	{get{return m_P2_OdDniaUbEm;}}
		public IPole_WartLogiczna	P3_WnOObjR		{get{return m_P3_WnOObjR;}}
		public IPole_DataDDMMRRRR	P4_OdDniaUbR	{get{return m_P4_OdDniaUbR;}}
		public IPole_WartLogiczna	P5_WnOObjCh		{get{return m_P5_WnOObjCh;}}
		public IPole_DataDDMMRRRR	P6_OdDniaUbCh	{get{return m_P6_OdDniaUbCh;}}
	}
}
