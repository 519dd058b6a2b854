/*
 * Declares a non-repeating block, visible to COM through IBlokRPA_E_I, with one number field and
 * one MMRRRR date field.
 */
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF7
{
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000261")]
	[ComDefaultInterface(typeof(IBlokRPA_E_I))]
	public class BlokRPA_E_I : DaneBloku, IBlokRPA_E_I
	{
		/// <summary>
		/// Unlike the other blocks, both fields here share 1 as their second argument and differ
		/// only in the third one, 1 versus 2.
		/// </summary>
		private NumberField m_PI_NRRAPORTU = new NumberField(2, 1, 1, 0, "");

		private T_DATA_MMRRRR m_PI_OKRESRAPORTU = new T_DATA_MMRRRR(6, 1, 2, 0, "");

		public IPole_Liczba PI_NRRAPORTU => m_PI_NRRAPORTU;

		public IPole_DataMMRRRR PI_OKRESRAPORTU => m_PI_OKRESRAPORTU;

		public BlokRPA_E_I(string i_symbol)
			: base(i_powtarzalny: false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRPA_E_I;
		}
	}
}
