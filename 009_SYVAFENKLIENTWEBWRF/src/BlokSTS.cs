using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o statusie dokumentu
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000414")]
	[ComDefaultInterface(typeof(IBlokSTS))]
	[ComVisible(true)]
	public class BlokSTS: DaneBloku, IBlokSTS
	{
		#region Pola
        /// <summary>
        /// The same numbers, 101 and 102, and the same widths as the status fields in BlokIORB.
        /// </summary>
        private UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        private UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
		#endregion

		#region Metody
        /// <summary>
        /// Tworzy blok informacji o statusie dokumentu pod zadanym symbolem.
        /// </summary>
        /// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
        public BlokSTS(string i_symbol)
            : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbSTS;
		}
		#endregion
		
        #region IBlokSTS Members

        /// <summary>
        /// Pole PStatusWr
        /// </summary>
        public IPole_Tekst PStatusWr
        {
            get { return m_PStatusWr; }
        }

        /// <summary>
        /// Pole PStatusPt
        /// </summary>
        public IPole_Tekst PStatusPt
        {
            get { return m_PStatusPt; }
        }

        #endregion

	}
}
