namespace SYVAFEN.KLIENT.WEBWRF7
{

	using System;
	using System.Runtime.InteropServices;
	using SYVAFEN.KLIENT.WEBWRF;

	/// <summary>
	/// The GUID differs from the section three class only in its last digits; keep every GUID in
	/// this set unique.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000267")]
	[ComDefaultInterface(typeof(IBlokRPA_E_IV))]
	public class BlokRPA_E_IV : DaneBloku, IBlokRPA_E_IV
	{

		/// <summary>
		/// A field outside any sub-block uses position 0 and an empty letter.
		/// </summary>
		private T_DATA_DDMMRRRR m_PIV_DATAWYPELN = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

		public BlokRPA_E_IV(string i_symbol)
			: base(false)
		{

			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRPA_E_IV;
		}

		public IPole_DataDDMMRRRR PIV_DATAWYPELN
		{
			get
			{
				return m_PIV_DATAWYPELN;
			}
		}
	}
}
