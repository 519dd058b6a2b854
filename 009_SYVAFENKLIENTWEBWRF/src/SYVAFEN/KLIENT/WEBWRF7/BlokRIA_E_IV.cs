namespace SYVAFEN.KLIENT.WEBWRF7
{

	using System;
	using System.Runtime.InteropServices;
	using SYVAFEN.KLIENT.WEBWRF;

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000367")]
	[ComDefaultInterface(typeof(IBlokRIA_E_IV))]
	public class BlokRIA_E_IV : DaneBloku, IBlokRIA_E_IV
	{

		private T_DATA_DDMMRRRR m_PIV_DATAROZWYG = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
		private T_SLOWNIK m_PIV_KODROZWYG = new T_SLOWNIK(3, 2, 0, 0, "");
		private T_SLOWNIK m_PIV_KODPODPRAWROZWY = new T_SLOWNIK(3, 3, 0, 0, "");
		private T_LANCUCH_OGOLNY m_PIV_PODPRAWROZWYG = new T_LANCUCH_OGOLNY(72, 4, 0, 0, "");
		private NumberField m_PIV_STRONAROZWYG = new NumberField(1, 5, 0, 0, "");

		public BlokRIA_E_IV(string i_symbol)
			: base(false)
		{

			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRIA_E_IV;
		}

		public IPole_DataDDMMRRRR PartIVIssueDate
		{
			get
			{
				return m_PIV_DATAROZWYG;
			}
		}

		/// <summary>
		/// This property and PartIVLegalBasisCode expose T_SLOWNIK dictionary fields through the
		/// plain text interface IPole_Tekst.
		/// </summary>
		public IPole_Tekst PartIVIssueCode
		{
			get
			{
				return m_PIV_KODROZWYG;
			}
		}

		public IPole_Tekst PartIVLegalBasisCode
		{
			get
			{
				return m_PIV_KODPODPRAWROZWY;
			}
		}

		public IPole_Tekst PartIVLegalBasis
		{
			get
			{
				return m_PIV_PODPRAWROZWYG;
			}
		}

		/// <summary>
		/// The NumberField is exposed as IPole_Liczba. Unlike the Part-named properties before it,
		/// this one keeps its field's PIV_ name.
		/// </summary>
		public IPole_Liczba PIV_STRONAROZWYG
		{
			get
			{
				return m_PIV_STRONAROZWYG;
			}
		}
	}
}
