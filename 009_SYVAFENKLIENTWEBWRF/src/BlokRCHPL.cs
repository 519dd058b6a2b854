using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o rachunku bie¿¹cym p³atnika oraz informacji o tym czy istnieje rachunki bie¿¹ce.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000408")]
	[ComDefaultInterface(typeof(IBlokRCHPL))]
	[ComVisible(true)]
	public class BlokRCHPL: DaneBloku, IBlokRCHPL
	{
		#region Pola
        /// <summary>
        /// Here the fourth argument is 0 and the initial text is empty, unlike the account fields
        /// in BlokRBKPA and BlokNRS, and the base constructor gets false.
        /// </summary>
        private T_NR_RACH_BANKOWEGO m_P1_NrRachunku = new T_NR_RACH_BANKOWEGO(36, 1, 0, 0, "");
        /// <summary>
        /// A one-character logical field.
        /// </summary>
        private T_LOGICZNE m_P2_CzyInneRach = new T_LOGICZNE(1, 2, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
		/// Tworzy blok informacji o rachunek bie¿¹cy pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokRCHPL(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRCHPL;
		}
		#endregion
		
        #region IBlokRCHPL Members

        /// <summary>
        /// Pole P1_NrRachunku
        /// </summary>
        public IPole_Tekst P1_NrRachunku
        {
            get { return m_P1_NrRachunku; }
        }

        /// <summary>
        /// P2_CzyInneRach
        /// </summary>
        public IPole_WartLogiczna P2_CzyInneRach
        {
            get { return m_P2_CzyInneRach; }
        }

        #endregion
	}
}
