using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok  informacji o nadawanym przez DRAMERO numerze rachunku p³atnika sk³adek.
	/// </summary>
	[Guid("AC201806-5732-4A28-9CB8-AAC62A000406")]
	[ComDefaultInterface(typeof(IBlokNRS))]
	[ComVisible(true)]
	public class BlokNRS: DaneBloku, IBlokNRS
	{
		#region Pola
        /// <summary>
        /// Same arguments as the account field in BlokRBKPA, including the fourth argument 1 and
        /// "1".
        /// </summary>
        private T_NR_RACH_BANKOWEGO m_P1_1_Nr_Rach_Bank = new T_NR_RACH_BANKOWEGO(36, 1, 0, 1, "1");
        /// <summary>
        /// A two-character number following the account number.
        /// </summary>
        private NumberField m_P2_Zakres = new NumberField(2, 2, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
		/// Tworzy blok informacji o numerze rachunku p³atnika sk³adek pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokNRS(string i_symbol):base(true)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbNRS;
		}
		#endregion
		
		#region IBlokNRS Members

        /// <summary>
        /// Pole P1_1_Nr_Rach_Bank
        /// </summary>
        public IPole_Tekst P1_1_Nr_Rach_Bank
        {
            get { return m_P1_1_Nr_Rach_Bank; }
        }
                
        /// <summary>
        /// Pole P2_Zakres
        /// </summary>
        public IPole_Liczba P2_Zakres
        {
            get { return m_P2_Zakres; }
        }

		#endregion
	}
}
