/*
 * Holds a logical field, a dictionary field, a DDMMRRRR date and an unverified text field at
 * positions 1 to 4, exposed through IBlokD_DOZPF and tagged tbD_DOZPF.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOZPF))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000230")]
	public class BlokD_DOZPF: DaneBloku, IBlokD_DOZPF
	{		private T_LOGICZNE		     m_P1_ZglPlSklade		= new T_LOGICZNE		(1,1,0,0,"");
		/// <summary>
		/// Field for field, the types and constructor arguments here match those of BlokD_DOZUA,
		/// which differs only in its interface, block type and field names.
		/// </summary>
		private T_SLOWNIK	         m_P2_ZglZmDaPlatnik	= new T_SLOWNIK 	    (1,2,0,0,"");
		private T_DATA_DDMMRRRR      m_P3_DataNadania		= new T_DATA_DDMMRRRR	(8,3,0,0,"");
		private UnverifiedTextField    m_P4_NalepkaR			= new UnverifiedTextField	(20,4,0,0,"");

		public BlokD_DOZPF(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOZPF;
		}

		public IPole_WartLogiczna	P1_ZglPlSklade			{get{return m_P1_ZglPlSklade;}}
		public IPole_Tekst			P2_ZglZmDaPlatnik	{get{return m_P2_ZglZmDaPlatnik;}}
		public IPole_DataDDMMRRRR	P3_DataNadania		{get{return m_P3_DataNadania;}}
		public IPole_Tekst			P4_NalepkaR			{get{return m_P4_NalepkaR;}}
	}
}
