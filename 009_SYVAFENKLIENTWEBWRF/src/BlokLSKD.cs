using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje zbiorczy blok informacji o kwotach nale¿noœci do zap³aty.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000390")]
	[ComDefaultInterface(typeof(IBlokLSKD))]
	[ComVisible(true)]
	public class BlokLSKD: DaneBloku, IBlokLSKD
	{
		#region Pola
        /// <summary>
        /// Twelve characters, wider than the 10 and 11 used for the amounts in BlokKNDK.
        /// </summary>
        private AmountField m_P1_LSumaKwDoZapl = new AmountField(12, 1, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
		/// Tworzy blok informacji o sumie kwot nale¿noœci do zap³aty pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokLSKD(string i_symbol):base(false)
		{
			// The block type enum value has to match the class, since it is the only thing the
			// constructor sets apart from the symbol.
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbLSKD;
		}
		#endregion
		
		#region IBlokLSKD Members

        /// <summary>
        /// Pole P1_LSumaKwDoZapl
        /// </summary>
        public IPole_Kwota P1_LSumaKwDoZapl
        {
            get { return m_P1_LSumaKwDoZapl; }
        }

		#endregion

	}
}
