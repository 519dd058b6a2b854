/*
 * Declares a non-repeating data block, visible to COM through IBlokE_RIXDRA, that holds two
 * AmountField fields. Callers read them through read-only IPole_Kwota properties, which return the
 * field objects themselves.
 */
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF7
{
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000256")]
	[ComDefaultInterface(typeof(IBlokE_RIXDRA))]
	public class BlokE_RIXDRA : DaneBloku, IBlokE_RIXDRA
	{
		private AmountField m_P1_KwDoZwrotu = new AmountField(13, 1, 0, 0, "");

		private AmountField m_P2_KwDoZapP = new AmountField(13, 2, 0, 0, "");

		public IPole_Kwota Field1AmountToRefund => m_P1_KwDoZwrotu;

		public IPole_Kwota Field2AmountToPay => m_P2_KwDoZapP;

		/// <summary>
		/// Only the symbol and block type vary per instance; both amount fields are fixed at
		/// declaration.
		/// </summary>
		public BlokE_RIXDRA(string i_symbol)
			: base(i_powtarzalny: false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbE_RIXDRA;
		}
	}
}
