/*
 * Defines a COM-visible block with a single text field. The constructor stores the caller's symbol
 * and fixes the block type. The field is exposed through a getter-only IPole_Tekst property.
 */
namespace SYVAFEN.KLIENT.WEBWRF7
{

	using System;
	using System.Runtime.InteropServices;
	using SYVAFEN.KLIENT.WEBWRF;

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000361")]
	[ComDefaultInterface(typeof(IBlokRIA_E_I))]
	public class BlokRIA_E_I : DaneBloku, IBlokRIA_E_I
	{

		private T_LANCUCH_OGOLNY m_PI_RODZAJ_DOKUMENTU = new T_LANCUCH_OGOLNY(1, 1, 0, 0, "");

		public BlokRIA_E_I(string i_symbol)
			: base(false)
		{

			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRIA_E_I;
		}

		public IPole_Tekst PI_RODZAJ_DOKUMENTU
		{
			get
			{
				return m_PI_RODZAJ_DOKUMENTU;
			}
		}
	}
}
