/*
 * Holds the nine fields of a DEWPLP block for COM clients. The constructor stores the symbol,
 * passes false to DaneBloku and sets TypBloku to tbC_DEWPLP. Getters expose text, logical and date
 * fields through the matching IPole_ interface.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000076")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DEWPLP))]
	public class BlokC_DEWPLP : DaneBloku, IBlokC_DEWPLP
	{
		private T_LANCUCH_NAZWA m_P1_NazwaFirma = new T_LANCUCH_NAZWA(62, 1, 0, 0, "");
		/// <summary>
		/// T_LOGICZNE fields are exposed as IPole_WartLogiczna. Nothing here ties them to the text
		/// or date fields that follow.
		/// </summary>
		private T_LOGICZNE m_P2_PlJestJedBud = new T_LOGICZNE(1, 2, 0, 0, "");
		private T_LOGICZNE m_P3_PlJedPozabu = new T_LOGICZNE(1, 3, 0, 0, "");
		private T_LANCUCH_NAZWA m_P4_NOrganuZaloz = new T_LANCUCH_NAZWA(31, 4, 0, 0, "");
		private T_LOGICZNE m_P5_PlPodlWpisEw = new T_LOGICZNE(1, 5, 0, 0, "");
		private T_DATA_DDMMRRRR m_P6_DataWpRejEw = new T_DATA_DDMMRRRR(8, 6, 0, 0, "");
		/// <summary>
		/// This is the only field in the block of type T_LANCUCH_LICZBYZNAKISEPARATORY. The second
		/// argument stays in field order, 1 to 9.
		/// </summary>
		private T_LANCUCH_LICZBYZNAKISEPARATORY m_P7_NrWpisRejEw = new T_LANCUCH_LICZBYZNAKISEPARATORY(15, 7, 0, 0, "");
		private T_LANCUCH_NAZWA m_P8_NOrganuRejEw = new T_LANCUCH_NAZWA(72, 8, 0, 0, "");
		private T_DATA_DDMMRRRR m_P9_DataPowObUb = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DEWPLP(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DEWPLP;
		}
        public IPole_Tekst P1_NazwaFirma { get { return m_P1_NazwaFirma; } }
        public IPole_WartLogiczna P2_PlJestJedBud { get { return m_P2_PlJestJedBud; } }
        public IPole_WartLogiczna P3_PlJedPozabu { get { return m_P3_PlJedPozabu; } }
        public IPole_Tekst P4_NOrganuZaloz { get { return m_P4_NOrganuZaloz; } }
        public IPole_WartLogiczna P5_PlPodlWpisEw { get { return m_P5_PlPodlWpisEw; } }
        public IPole_DataDDMMRRRR P6_DataWpRejEw { get { return m_P6_DataWpRejEw; } }
        public IPole_Tekst P7_NrWpisRejEw { get { return m_P7_NrWpisRejEw; } }
        public IPole_Tekst P8_NOrganuRejEw { get { return m_P8_NOrganuRejEw; } }
        public IPole_DataDDMMRRRR P9_DataPowObUb { get { return m_P9_DataPowObUb; } }
	}
}
