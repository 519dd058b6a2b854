/*
 * Declares a non-repeating data block, visible to COM through IBlokE_OPS, that holds two logical
 * fields. Both fields exist from construction, and callers reach them only through read-only
 * IPole_WartLogiczna properties.
 */
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF7
{
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000246")]
	[ComDefaultInterface(typeof(IBlokE_OPS))]
	public class BlokE_OPS : DaneBloku, IBlokE_OPS
	{
		private T_LOGICZNE m_P1_RaportyTak = new T_LOGICZNE(1, 1, 0, 0, "");

		private T_LOGICZNE m_P2_RaportyNie = new T_LOGICZNE(1, 2, 0, 0, "");

		public IPole_WartLogiczna P1_RaportyTak => m_P1_RaportyTak;

		public IPole_WartLogiczna P2_RaportyNie => m_P2_RaportyNie;

		/// <summary>
		/// i_symbol is stored as given, and DokZUSOSW_E passes "II" here.
		/// </summary>
		public BlokE_OPS(string i_symbol)
			: base(i_powtarzalny: false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbE_OPS;
		}
	}
}
