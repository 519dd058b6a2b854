using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o powo³aniu siê na numer œcie¿ki wyliczeniowej.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000392")]
	[ComDefaultInterface(typeof(IBlokNSW))]
	[ComVisible(true)]
    public class BlokNSW : DaneBloku, IBlokNSW
	{
		#region Pola
        /// <summary>
        /// Numbered 101 although it is the only field in the block; the numbering follows the
        /// status fields rather than starting at 1.
        /// </summary>
        private UnverifiedTextField m_PNrSciezWyl = new UnverifiedTextField(2, 101, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o powo³aniu siê na numer œcie¿ki wyliczeniowej pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokNSW(string i_symbol):base(false)
		{
			// The symbol comes from the caller unchanged; no check is made for null or an empty
			// string.
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbNSW;
		}
		#endregion
		
		#region IBlokNSW Members

        /// <summary>
        /// Pole PNrSciezWyl
        /// </summary>
        public IPole_Tekst PNrSciezWyl
        {
            get { return m_PNrSciezWyl; }
        }

		#endregion

	}
}
