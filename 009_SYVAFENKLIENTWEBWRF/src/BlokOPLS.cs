using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje zbiorczy blok informacji o oœwiadczeniu p³atnika sk³adek.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000400")]
	[ComDefaultInterface(typeof(IBlokOPLS))]
	[ComVisible(true)]
	public class BlokOPLS: DaneBloku, IBlokOPLS
	{
		#region Pola
        /// <summary>
        /// P1 to P6 are all five-character counts.
        /// </summary>
        private NumberField m_P1_LKartek_RCA = new NumberField(5, 1, 0, 0, "");
        private NumberField m_P2_LKartek_RNA = new NumberField(5, 2, 0, 0, "");
        private NumberField m_P3_LKartek_RZA = new NumberField(5, 3, 0, 0, "");
        private NumberField m_P4_LKartek_RSA = new NumberField(5, 4, 0, 0, "");
        private NumberField m_P5_LKartek_RGA = new NumberField(5, 5, 0, 0, "");
        private NumberField m_P6_LLiczKartRap = new NumberField(5, 6, 0, 0, "");
        /// <summary>
        /// P7_1 and P7_2 share field 7 with sub-numbers 1 and 2: a two-digit number, followed by a
        /// six-character MMRRRR period.
        /// </summary>
        private NumberField m_P7_1IdDeklS = new NumberField(2, 7, 1, 0, "");
        /// <summary>
        /// T_DATA_MMRRRR carries month and year only, so it is 6 characters, not 8.
        /// </summary>
        private T_DATA_MMRRRR m_P7_2OkresDeklar = new T_DATA_MMRRRR(6, 7, 2, 0, "");
        /// <summary>
        /// The date comes last, as field 8.
        /// </summary>
        private T_DATA_DDMMRRRR m_P8_DataWypel = new T_DATA_DDMMRRRR(8, 8, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
		/// Tworzy zbiorczy blok informacji o oœwiadczaniu p³atnika sk³adek pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokOPLS(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbOPLS;
		}
		#endregion
		
		#region IBlokOPLS Members

        /// <summary>
        /// Pole P1_LKartek_RCA
        /// </summary>
        public IPole_Liczba P1_LKartek_RCA
        {
            get { return m_P1_LKartek_RCA; }
        }

        /// <summary>
        /// Pole P2_LKartek_RNA
        /// </summary>
        public IPole_Liczba P2_LKartek_RNA
        {
            get { return m_P2_LKartek_RNA; }
        }

        /// <summary>
        /// Pole P3_LKartek_RZA
        /// </summary>
        public IPole_Liczba P3_LKartek_RZA
        {
            get { return m_P3_LKartek_RZA; }
        }

        /// <summary>
        /// Pole P4_LKartek_RSA
        /// </summary>
        public IPole_Liczba P4_LKartek_RSA
        {
            get { return m_P4_LKartek_RSA; }
        }

        /// <summary>
        /// Pole P5_LKartek_RGA
        /// </summary>
        public IPole_Liczba P5_LKartek_RGA
        {
            get { return m_P5_LKartek_RGA; }
        }

        /// <summary>
        /// Pole P6_LLiczKartRap
        /// </summary>
        public IPole_Liczba P6_LLiczKartRap
        {
            get { return m_P6_LLiczKartRap; }
        }

        /// <summary>
        /// Pole P7_1IdDeklS
        /// </summary>
        public IPole_Liczba P7_1IdDeklS
        {
            get { return m_P7_1IdDeklS; }
        }

        /// <summary>
        /// Pole P7_2OkresDeklar
        /// </summary>
        public IPole_DataMMRRRR P7_2OkresDeklar
        {
            get { return m_P7_2OkresDeklar; }
        }

        /// <summary>
        /// Pole P8_DataWypel
        /// </summary>
        public IPole_DataDDMMRRRR P8_DataWypel
        {
            get { return m_P8_DataWypel; }
        }

		#endregion
	}
}
