using System;
using System.Runtime.InteropServices;


namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o przes³ankach wygaœniêcia ulg przys³uguj¹cych p³atnikowi.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000420")]
	[ComDefaultInterface(typeof(IBlokWNOU))]
	[ComVisible(true)]
	public class BlokWNOU: DaneBloku, IBlokWNOU
	{
		#region Pola
        /// <summary>
        /// Same three field-1 codes as BlokTYUB.
        /// </summary>
        private T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
        private T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
        private T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
        /// <summary>
        /// Here field 2 is a single date with sub-number 0, not the start-and-end pair used in
        /// BlokTYUB.
        /// </summary>
        private T_DATA_DDMMRRRR m_P2_DataKontUbEmR = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o przes³ankach wygaœniêcia ulg przys³uguj¹cych p³atnikowi pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokWNOU(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbWNOU;
		}
		#endregion
		
        #region IBlokWNOU Members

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
        /// Pole P2_DataKontUbEmR
        /// </summary>
        public IPole_DataDDMMRRRR P2_DataKontUbEmR
        {
            get { return m_P2_DataKontUbEmR; }
        }

        #endregion

	}
}
