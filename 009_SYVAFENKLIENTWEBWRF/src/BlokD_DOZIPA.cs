/*
 * Holds a dictionary field at position 1 followed by a DDMMRRRR date at 2 and an unverified text
 * field at 3, exposed through IBlokD_DOZIPA and tagged tbD_DOZIPA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOZIPA))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000228")]
	public class BlokD_DOZIPA: DaneBloku, IBlokD_DOZIPA
	{		private T_SLOWNIK            m_P1_ZglZmDaOsPrawn	= new T_SLOWNIK		(1,1,0,0,"");
		private T_DATA_DDMMRRRR      m_P2_DataNadania		= new T_DATA_DDMMRRRR	(8,2,0,0,"");
		private UnverifiedTextField    m_P3_NalepkaR			= new UnverifiedTextField	(20,3,0,0,"");

		public BlokD_DOZIPA(string i_symbol) : base(false)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOZIPA;
		}

		/// <summary>
		/// The dictionary field is a T_SLOWNIK built with 1 as its first argument, yet callers see
		/// it only as IPole_Tekst.
		/// </summary>
		public IPole_Tekst			P1_ZglZmDaOsPrawn	{get{return m_P1_ZglZmDaOsPrawn;}}
		public IPole_DataDDMMRRRR	P2_DataNadania		{get{return m_P2_DataNadania;}}
		public IPole_Tekst			P3_NalepkaR			{get{return m_P3_NalepkaR;}}
	}
}
