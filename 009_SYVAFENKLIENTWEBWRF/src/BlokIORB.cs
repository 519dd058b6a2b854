using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o rodzaju zg³oszenia i numerze rachunku bankowego.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000386")]
	[ComDefaultInterface(typeof(IBlokIORB))]
	[ComVisible(true)]
	public class BlokIORB: DaneBloku, IBlokIORB
	{
		#region Pola
        /// <summary>
        /// A one-character dictionary code that sits first in the block as field 1.
        /// </summary>
        private T_SLOWNIK m_P1_KodRodzZgl = new T_SLOWNIK(1, 1, 0, 0, "");
        /// <summary>
        /// 36 characters for the account number; the same width is used for every account field in
        /// these blocks.
        /// </summary>
        private T_NR_RACH_BANKOWEGO m_P2_NrRachunku = new T_NR_RACH_BANKOWEGO(36, 2, 0, 0, "");
        /// <summary>
        /// The status fields use numbers 101 and 102, set well apart from the numbered data fields
        /// 1 and 2; the same pair appears in BlokSTS.
        /// </summary>
        private UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        private UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o rodzaju zg³oszenia i numerze rachunku bankowego pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokIORB(string i_symbol) : base(true)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbIORB;
		}
		#endregion

        #region IBlokIORB Members

        /// <summary>
        /// Pole P1_KodRodzZgl
        /// </summary>
        public IPole_Tekst P1_KodRodzZgl
        {
            get { return m_P1_KodRodzZgl; }
        }

        /// <summary>
        /// Pole P2_NrRachunku (Nr rachunku bankowego)
        /// </summary>
        public IPole_Tekst P2_NrRachunku
        {
            get { return m_P2_NrRachunku; }
        }

        /// <summary>
        /// Pole P101PStatusWr (Status weryfikacji)
        /// </summary>
        public IPole_Tekst PStatusWr
        {
            get { return m_PStatusWr; }
        }

        /// <summary>
        /// Pole P102PStatusPt (Status podmiotu tworz¹cego)
        /// </summary>
        public IPole_Tekst PStatusPt
        {
            get { return m_PStatusPt; }
        }

		#endregion
	}
	
	
}
