using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa ta opisuje blok informacji o kwocie nale¿noœci do wyp³aty lub zap³aty w ramach rozliczeñ zwi¹zanych z niezamkniêciem dowodu wp³aty p³atnika.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000412")]
	[ComDefaultInterface(typeof(IBlokRIVDRA))]
	[ComVisible(true)]
	public class BlokRIVDRA: DaneBloku, IBlokRIVDRA
	{
		#region Pola
		/// <summary>
		/// Both amounts are 11 wide, as fields 1 and 2.
		/// </summary>
		private AmountField m_P1_KwDoZwrotu_vi = new AmountField(11, 1, 0, 0, "");
		private AmountField m_P2_KwDoZapP_vi = new AmountField(11, 2, 0, 0, "");
		#endregion

		#region Metody
		/// <summary>
		/// Tworzy blok informacji o kwocie nale¿noœci do wyp³aty lub zap³aty w ramach rozliczeñ zwi¹zanych z niezamkniêciem 
        /// dowodu wp³aty p³atnika pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokRIVDRA(string i_symbol):base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRIVDRA;
		}
		#endregion

		#region IBlokRIVDRA Members
		/// <summary>
		/// Pole P1_KwDoZwrotu_vi
		/// </summary>
		public IPole_Kwota P1_KwDoZwrotu_vi
		{
			get { return m_P1_KwDoZwrotu_vi; }
		}

		/// <summary>
		/// Pole P2_KwDoZapP_vi
		/// </summary>
		public IPole_Kwota P2_KwDoZapP_vi
		{
			get { return m_P2_KwDoZapP_vi; }
		}
		#endregion
	}
}
