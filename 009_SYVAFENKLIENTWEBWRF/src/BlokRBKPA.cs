using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o rachunku bankowym do zwrotu.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000406")]
	[ComDefaultInterface(typeof(IBlokRBKPA))]
	[ComVisible(true)]
	public class BlokRBKPA: DaneBloku, IBlokRBKPA
	{
		#region Pola
        /// <summary>
        /// Unlike BlokRCHPL's account field, the fourth argument is 1 and the initial text is "1";
        /// BlokNRS uses the same values.
        /// </summary>
        private T_NR_RACH_BANKOWEGO m_P1_1_Nr_Rach_Bank = new T_NR_RACH_BANKOWEGO(36, 1, 0, 1, "1");
		#endregion

		#region Metody
		/// <summary>
		/// Tworzy blok informacji o rachunku bankowym do zwrotu pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokRBKPA(string i_symbol):base(true)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRBKPA;
		}
		#endregion
		
        #region IBlokRBKPA Members

        /// <summary>
        /// Pole P1_1_Nr_Rach_Bank
        /// </summary>
        public IPole_Tekst P1_1_Nr_Rach_Bank
        {
            get { return m_P1_1_Nr_Rach_Bank; }
        }

        #endregion

	}
}
