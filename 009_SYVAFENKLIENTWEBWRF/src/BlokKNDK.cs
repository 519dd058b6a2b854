using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji ogólnych dla kwoty nale¿noœci do zap³aty.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000388")]
	[ComDefaultInterface(typeof(IBlokKNDK))]
	[ComVisible(true)]
	public class BlokKNDK: DaneBloku, IBlokKNDK
	{
        #region Pola
        /// <summary>
        /// The three component amounts are 10 wide, and the P4 amount after them is 11 wide, one
        /// wider.
        /// </summary>
        private AmountField m_P1_KwDoplNaUbSpol = new AmountField(10, 1, 0, 0, "");
        private AmountField m_P2_KwDoplNaUbZdr = new AmountField(10, 2, 0, 0, "");
        private AmountField m_P3_KwDopFPiFGSP = new AmountField(10, 3, 0, 0, "");
        /// <summary>
        /// Eleven characters, one more than the amounts in P1 to P3.
        /// </summary>
        private AmountField m_P4_LKwDoplat = new AmountField(11, 4, 0, 0, "");
        #endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji ogólnych dla kwoty nale¿noœci do zap³aty pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokKNDK(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbKNDK;
		}
		#endregion
		
		#region IBlokKNDK Members

        /// <summary>
        /// Pole P1_KwDoplNaUbSpol
        /// </summary>
        public IPole_Kwota P1_KwDoplNaUbSpol
        {
            get { return m_P1_KwDoplNaUbSpol; }
        }

        /// <summary>
        /// Pole P2_KwDoplNaUbZdr
        /// </summary>
        public IPole_Kwota P2_KwDoplNaUbZdr
        {
            get { return m_P2_KwDoplNaUbZdr; }
        }

        /// <summary>
        /// Pole P3_KwDopFPiFGSP
        /// </summary>
        public IPole_Kwota P3_KwDopFPiFGSP
        {
            get { return m_P3_KwDopFPiFGSP; }
        }

        /// <summary>
        /// Pole P4_LKwDoplat
        /// </summary>
        public IPole_Kwota P4_LKwDoplat
        {
            get { return m_P4_LKwDoplat; }
        }

		#endregion

	}
}
