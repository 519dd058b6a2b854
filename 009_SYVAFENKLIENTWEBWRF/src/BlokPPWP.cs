using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o p³atnoœciach dokonywanych przez p³atnika.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000404")]
	[ComDefaultInterface(typeof(IBlokPPWP))]
	[ComVisible(true)]
	public class BlokPPWP: DaneBloku, IBlokPPWP
	{
		#region Pola
        /// <summary>
        /// All three fields are unverified text; P2 holds an amount as 12 characters of text rather
        /// than using AmountField.
        /// </summary>
        private UnverifiedTextField m_P1_TypDok = new UnverifiedTextField(20, 1, 0, 0, "");
        private UnverifiedTextField m_P2_Kwota = new UnverifiedTextField(12, 2, 0, 0, "");
        private UnverifiedTextField m_P3_TypWplaty = new UnverifiedTextField(32, 3, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o p³atnoœciach dokonywanych przez p³atnika pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokPPWP(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbPPWP;
		}
		#endregion
		
        #region IBlokPPWP Members

        /// <summary>
        /// Pole P1_TypDok
        /// </summary>
        public IPole_Tekst P1_TypDok
        {
            get { return m_P1_TypDok; }
        }

        /// <summary>
        /// Pole P2_Kwota
        /// </summary>
        public IPole_Tekst P2_Kwota
        {
            get { return m_P2_Kwota; }
        }

        /// <summary>
        /// Pole P3_TypWplaty
        /// </summary>
        public IPole_Tekst P3_TypWplaty
        {
            get { return m_P3_TypWplaty; }
        }

        #endregion

	}
}
