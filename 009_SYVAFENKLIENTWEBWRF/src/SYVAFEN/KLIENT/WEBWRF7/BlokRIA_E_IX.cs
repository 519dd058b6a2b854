namespace SYVAFEN.KLIENT.WEBWRF7
{

	using System;
	using System.Runtime.InteropServices;
	using SYVAFEN.KLIENT.WEBWRF;

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000369")]
	[ComDefaultInterface(typeof(IBlokRIA_E_IX))]
	public class BlokRIA_E_IX : DaneBloku, IBlokRIA_E_IX
	{

		private T_DATA_DDMMRRRR m_PIX_OKRESOD = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
		private T_DATA_DDMMRRRR m_PIX_OKRESDO = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
		/// <summary>
		/// This field and the next are the only pair here that share a second argument (3). They
		/// are told apart by the third argument, 1 for the L field and 2 for the M field.
		/// </summary>
		private NumberField m_PIX_LWYMCZASUPR = new NumberField(3, 3, 1, 0, "");
		private NumberField m_PIX_MWYMCZASUPR = new NumberField(3, 3, 2, 0, "");
		/// <summary>
		/// The T_LOGICZNE field is exposed to callers as IPole_WartLogiczna.
		/// </summary>
		private T_LOGICZNE m_PIX_OBNIZWYMIA = new T_LOGICZNE(1, 4, 0, 0, "");

		public BlokRIA_E_IX(string i_symbol)
			: base(true)
		{

			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRIA_E_IX;
		}

		public IPole_DataDDMMRRRR PIX_OKRESOD
		{
			get
			{
				return m_PIX_OKRESOD;
			}
		}

		public IPole_DataDDMMRRRR PIX_OKRESDO
		{
			get
			{
				return m_PIX_OKRESDO;
			}
		}

		public IPole_Liczba PartIXWorkTimeL
		{
			get
			{
				return m_PIX_LWYMCZASUPR;
			}
		}

		public IPole_Liczba PartIXWorkTimeM
		{
			get
			{
				return m_PIX_MWYMCZASUPR;
			}
		}

		public IPole_WartLogiczna PartIXReducedWorkTime
		{
			get
			{
				return m_PIX_OBNIZWYMIA;
			}
		}
	}
}
