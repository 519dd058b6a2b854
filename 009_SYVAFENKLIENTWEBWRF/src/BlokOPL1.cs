using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa ta opisuje blok informacji o oœwiadczeniu p³atnika sk³adek w przypadku, gdy p³atnikiem jest podmiot niezatrudniaj¹cy.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000394")]
	[ComDefaultInterface(typeof(IBlokOPL1))]
	[ComVisible(true)]
	public class BlokOPL1: DaneBloku, IBlokOPL1
	{
		#region Pola
        /// <summary>
        /// The only field in the block is the 8-character DDMMRRRR date, field 1; BlokOPLR has the
        /// same layout.
        /// </summary>
        private T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o oœwiadczeniu p³atnika sk³adek w przypadku, gdy p³atnikiem jest podmiot niezatrudniaj¹cy pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokOPL1(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbOPL1;
		}
		#endregion
		
		#region IBlokOPL1 Members

        /// <summary>
        /// Pole P1_DataWypel
        /// </summary>
        public IPole_DataDDMMRRRR P1_DataWypel
        {
            get { return m_P1_DataWypel; }
        }

		#endregion

	}
}
