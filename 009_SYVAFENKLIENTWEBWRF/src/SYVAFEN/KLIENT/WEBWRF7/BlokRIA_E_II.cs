namespace SYVAFEN.KLIENT.WEBWRF7
{

	using System;
	using System.Runtime.InteropServices;
	using SYVAFEN.KLIENT.WEBWRF;

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000363")]
	[ComDefaultInterface(typeof(IBlokRIA_E_II))]
	public class BlokRIA_E_II : DaneBloku, IBlokRIA_E_II
	{

		/// <summary>
		/// The second constructor argument runs from 1 to 9 in declaration order, one value per
		/// field. The last three arguments are 0, 0 and an empty string for every field in this
		/// block.
		/// </summary>
		private T_LANCUCH_OGOLNY m_PII_NIP = new T_LANCUCH_OGOLNY(10, 1, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PII_REGON = new T_LANCUCH_OGOLNY(14, 2, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PII_PESEL = new T_LANCUCH_OGOLNY(11, 3, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PII_RODZAJDOKUMENTU = new T_LANCUCH_OGOLNY(1, 4, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PII_SERIAINUMERDOKU = new T_LANCUCH_OGOLNY(9, 5, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PII_NAZWASKROCONA = new T_LANCUCH_OGOLNY(31, 6, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PII_NAZWISKO = new T_LANCUCH_OGOLNY(31, 7, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PII_IMIEPIERWSZE = new T_LANCUCH_OGOLNY(22, 8, 0, 0, "");
		private T_DATA_DDMMRRRR m_PII_DATAURODZENIA = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");

		public BlokRIA_E_II(string i_symbol)
			: base(false)
		{

			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRIA_E_II;
		}

		/// <summary>
		/// This property breaks the PII_ naming used by its neighbours. Any rename must stay in
		/// step with the IBlokRIA_E_II member it implements.
		/// </summary>
		public IPole_Tekst PartIITaxId
		{
			get
			{
				return m_PII_NIP;
			}
		}

		public IPole_Tekst PII_REGON
		{
			get
			{
				return m_PII_REGON;
			}
		}

		public IPole_Tekst PII_PESEL
		{
			get
			{
				return m_PII_PESEL;
			}
		}

		public IPole_Tekst PII_RODZAJDOKUMENTU
		{
			get
			{
				return m_PII_RODZAJDOKUMENTU;
			}
		}

		public IPole_Tekst PII_SERIAINUMERDOKU
		{
			get
			{
				return m_PII_SERIAINUMERDOKU;
			}
		}

		public IPole_Tekst PII_NAZWASKROCONA
		{
			get
			{
				return m_PII_NAZWASKROCONA;
			}
		}

		/// <summary>
		/// Like PartIITaxId, this property is named apart from its backing field m_PII_NAZWISKO.
		/// </summary>
		public IPole_Tekst PartIISurname
		{
			get
			{
				return m_PII_NAZWISKO;
			}
		}

		public IPole_Tekst PII_IMIEPIERWSZE
		{
			get
			{
				return m_PII_IMIEPIERWSZE;
			}
		}

		public IPole_DataDDMMRRRR PII_DATAURODZENIA
		{
			get
			{
				return m_PII_DATAURODZENIA;
			}
		}
	}
}
