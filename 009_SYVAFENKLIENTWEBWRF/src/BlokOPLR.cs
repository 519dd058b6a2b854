using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o oœwiadczeniu p³atnika sk³adek w przypadku, gdy p³atnikiem jest podmiot rozlicz¹cy.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000398")]
	[ComDefaultInterface(typeof(IBlokOPLR))]
	[ComVisible(true)]
	public class BlokOPLR: DaneBloku, IBlokOPLR
	{
		#region Pola
        /// <summary>
        /// This has the same layout as BlokOPL1; the two are told apart only by their type, GUID
        /// and block type.
        /// </summary>
        private T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o oœwiadczeniu p³atnika sk³adek w przypadku, gdy p³atnikiem jest podmiot rozlicz¹cy pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokOPLR(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbOPLR;
		}
		#endregion
		
        #region IBlokOPLR Members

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
