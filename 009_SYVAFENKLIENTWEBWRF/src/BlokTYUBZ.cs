using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o przes³ankach uprawniaj¹cych zakonnika uprawnionego osobi¹cie do ulg.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000418")]
	[ComDefaultInterface(typeof(IBlokTYUBZ))]
	[ComVisible(true)]
	public class BlokTYUBZ: DaneBloku, IBlokTYUBZ
	{
		#region Pola
        /// <summary>
        /// Same three field-1 codes as BlokTYUB, without the period in field 2.
        /// </summary>
        private T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
        private T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
        private T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o przes³ankach uprawniaj¹cych zakonnika uprawnionego osobi¹cie do ulg.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokTYUBZ(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbTYUBZ;
		}
		#endregion
		
        #region IBlokTYUBZ Members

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

        #endregion

	}
}
