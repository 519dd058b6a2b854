namespace SYVAFEN.KLIENT.WEBWRF7
{

	using System;
	using System.Runtime.InteropServices;
	using SYVAFEN.KLIENT.WEBWRF;

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000365")]
	[ComDefaultInterface(typeof(IBlokRIA_E_III))]
	public class BlokRIA_E_III : DaneBloku, IBlokRIA_E_III
	{

		private T_LANCUCH_OGOLNY m_PIII_NAZWISKO = new T_LANCUCH_OGOLNY(31, 1, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PIII_IMIEPIERWSZE = new T_LANCUCH_OGOLNY(22, 2, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PIII_TYPIDENTYFIKAT = new T_LANCUCH_OGOLNY(1, 3, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PIII_IDENTYFIKATOR = new T_LANCUCH_OGOLNY(11, 4, 0, 0, "");

		public BlokRIA_E_III(string i_symbol)
			: base(false)
		{

			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRIA_E_III;
		}

		/// <summary>
		/// This property's name does not follow the PIII_ pattern of its backing field and of the
		/// other three properties.
		/// </summary>
		public IPole_Tekst PartIIISurname
		{
			get
			{
				return m_PIII_NAZWISKO;
			}
		}

		public IPole_Tekst PIII_IMIEPIERWSZE
		{
			get
			{
				return m_PIII_IMIEPIERWSZE;
			}
		}

		public IPole_Tekst PIII_TYPIDENTYFIKAT
		{
			get
			{
				return m_PIII_TYPIDENTYFIKAT;
			}
		}

		public IPole_Tekst PIII_IDENTYFIKATOR
		{
			get
			{
				return m_PIII_IDENTYFIKATOR;
			}
		}
	}
}
