using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o przes³ankach uprawniaj¹cych payników do ulg.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000416")]
	[ComDefaultInterface(typeof(IBlokTYUB))]
	[ComVisible(true)]
	public class BlokTYUB: DaneBloku, IBlokTYUB
	{
		#region Pola
        /// <summary>
        /// Three dictionary codes share field 1 with sub-numbers 1 to 3; BlokTYUBZ and BlokWNOU
        /// declare them with identical arguments.
        /// </summary>
        private T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
        /// <summary>
        /// One character, sub-number 2 of field 1.
        /// </summary>
        private T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
        private T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
        /// <summary>
        /// The start and end of a period, as sub-numbers 1 and 2 of field 2.
        /// </summary>
        private T_DATA_DDMMRRRR m_P2_1OkresNiepOd = new T_DATA_DDMMRRRR(8, 2, 1, 0, "");
        private T_DATA_DDMMRRRR m_P2_2OkresNiepDo = new T_DATA_DDMMRRRR(8, 2, 2, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o przes³ankach uprawniaj¹cych payników do ulg pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokTYUB(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbTYUB;
		}
		#endregion
		
        #region IBlokTYUB Members

        /// <summary>
        /// Pole P1_1KodTytUb
        /// </summary>
        public IPole_Tekst P1_1KodTytUb
        {
            get { return m_P1_1KodTytUb; }
        }

        /// <summary>
        /// Pole P1_2PrDoEm
        /// </summary>
        public IPole_Tekst P1_2PrDoEm
        {
            get { return m_P1_2PrDoEm; }
        }

        /// <summary>
        /// Pole P1_3StNiep
        /// </summary>
        public IPole_Tekst P1_3StNiep
        {
            get { return m_P1_3StNiep; }
        }

        /// <summary>
        /// Pole P2_1OkresNiepOd
        /// </summary>
        public IPole_DataDDMMRRRR P2_1OkresNiepOd
        {
            get { return m_P2_1OkresNiepOd; }
        }

        /// <summary>
        /// Pole P2_2OkresNiepDo
        /// </summary>
        public IPole_DataDDMMRRRR P2_2OkresNiepDo
        {
            get { return m_P2_2OkresNiepDo; }
        }

        #endregion

	}
}
