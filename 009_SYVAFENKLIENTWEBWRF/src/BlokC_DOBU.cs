/*
 * Holds six fields of a DOBU block for COM clients. The constructor stores the symbol, passes
 * false to DaneBloku and sets TypBloku to tbC_DOBU. Getters expose each field as
 * IPole_WartLogiczna or IPole_DataDDMMRRRR.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000082")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DOBU))]
	public class BlokC_DOBU : DaneBloku, IBlokC_DOBU
	{
		/// <summary>
		/// The fields come in three pairs, each a T_LOGICZNE followed by a T_DATA_DDMMRRRR, with
		/// second arguments 1 to 6. No code here links a flag to its date.
		/// </summary>
		private T_LOGICZNE m_P1_WnOObjEm = new T_LOGICZNE(1, 1, 0, 0, "");
		private T_DATA_DDMMRRRR m_P2_OdDniaUbEm = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
		private T_LOGICZNE m_P3_WnOObjR = new T_LOGICZNE(1, 3, 0, 0, "");
		private T_DATA_DDMMRRRR m_P4_OdDniaUbR = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");
		private T_LOGICZNE m_P5_WnOObjCh = new T_LOGICZNE(1, 5, 0, 0, "");
		private T_DATA_DDMMRRRR m_P6_OdDniaUbCh = new T_DATA_DDMMRRRR(8, 6, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DOBU(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DOBU;
		}
        public IPole_WartLogiczna P1_WnOObjEm { get { return m_P1_WnOObjEm; } }
        public IPole_DataDDMMRRRR EmploymentFromDate { get { return m_P2_OdDniaUbEm; } }
        public IPole_WartLogiczna P3_WnOObjR { get { return m_P3_WnOObjR; } }
        public IPole_DataDDMMRRRR FarmingFromDate { get { return m_P4_OdDniaUbR; } }
        public IPole_WartLogiczna P5_WnOObjCh { get { return m_P5_WnOObjCh; } }
        public IPole_DataDDMMRRRR SicknessFromDate { get { return m_P6_OdDniaUbCh; } }
	}
}
