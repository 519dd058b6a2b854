using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o oœwiadczeniu p³atnika sk³adek w przypadku, gdy p³atnikiem jest podmiot zatrudniaj¹cy.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000396")]
	[ComDefaultInterface(typeof(IBlokOPL2))]
	[ComVisible(true)]
	public class BlokOPL2: DaneBloku, IBlokOPL2
	{
		#region Pola
        /// <summary>
        /// Both counters are three characters wide, so they hold at most three digits each.
        /// </summary>
        private NumberField m_P1_LZalZBA = new NumberField(3, 1, 0, 0, "");
        private NumberField m_P2_LZalZAA = new NumberField(3, 2, 0, 0, "");
        /// <summary>
        /// The date here is field 3 because the two counters come before it; in BlokOPL1 and
        /// BlokOPLR the date is field 1.
        /// </summary>
        private T_DATA_DDMMRRRR m_P3_DataWypel = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o oœwiadczeniu p³atnika sk³adek w przypadku, gdy p³atnikiem jest podmiot zatrudniaj¹cy pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokOPL2(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbOPL2;
		}
		#endregion
		
		#region IBlokOPL2 Members

        /// <summary>
        /// Pole P1_LZalZBA
        /// </summary>
        public IPole_Liczba P1_LZalZBA
        {
            get { return m_P1_LZalZBA; }
        }

        /// <summary>
        /// Pole P2_LZalZAA
        /// </summary>
        public IPole_Liczba P2_LZalZAA
        {
            get { return m_P2_LZalZAA; }
        }

        /// <summary>
        /// Pole P3_DataWypel
        /// </summary>
        public IPole_DataDDMMRRRR P3_DataWypel
        {
            get { return m_P3_DataWypel; }
        }

		#endregion

	}
}
