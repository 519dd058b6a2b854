/*
 * Declares a non-repeating block, visible to COM through IBlokRPA_E_II, that holds nine fields.
 * Eight are T_LANCUCH_OGOLNY strings exposed as IPole_Tekst, and the last is a DDMMRRRR date.
 * Every field is created at declaration, so the constructor only needs to record the symbol and
 * block type.
 */
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF7
{
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000263")]
	[ComDefaultInterface(typeof(IBlokRPA_E_II))]
	public class BlokRPA_E_II : DaneBloku, IBlokRPA_E_II
	{
		/// <summary>
		/// Across the nine fields the second constructor argument runs from 1 to 9 in declaration
		/// order, matching the field's position in the block.
		/// </summary>
		private T_LANCUCH_OGOLNY m_PII_NIP = new T_LANCUCH_OGOLNY(10, 1, 0, 0, "");

		private T_LANCUCH_OGOLNY m_PII_REGON = new T_LANCUCH_OGOLNY(14, 2, 0, 0, "");

		private T_LANCUCH_OGOLNY m_PII_PESEL = new T_LANCUCH_OGOLNY(11, 3, 0, 0, "");

		private T_LANCUCH_OGOLNY m_PII_RODZAJDOKUMENTU = new T_LANCUCH_OGOLNY(1, 4, 0, 0, "");

		private T_LANCUCH_OGOLNY m_PII_SERIAINUMERDOKU = new T_LANCUCH_OGOLNY(9, 5, 0, 0, "");

		private T_LANCUCH_OGOLNY m_PII_NAZWASKROCONA = new T_LANCUCH_OGOLNY(31, 6, 0, 0, "");

		private T_LANCUCH_OGOLNY m_PII_NAZWISKO = new T_LANCUCH_OGOLNY(31, 7, 0, 0, "");

		private T_LANCUCH_OGOLNY m_PII_IMIEPIERWSZE = new T_LANCUCH_OGOLNY(22, 8, 0, 0, "");

		/// <summary>
		/// This is the only field not exposed as IPole_Tekst; callers get it as IPole_DataDDMMRRRR.
		/// </summary>
		private T_DATA_DDMMRRRR m_PII_DATAURODZENIA = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");

		public IPole_Tekst PII_NIP => m_PII_NIP;

		public IPole_Tekst PII_REGON => m_PII_REGON;

		public IPole_Tekst PII_PESEL => m_PII_PESEL;

		public IPole_Tekst PII_RODZAJDOKUMENTU => m_PII_RODZAJDOKUMENTU;

		public IPole_Tekst PII_SERIAINUMERDOKU => m_PII_SERIAINUMERDOKU;

		public IPole_Tekst PII_NAZWASKROCONA => m_PII_NAZWASKROCONA;

		public IPole_Tekst PII_NAZWISKO => m_PII_NAZWISKO;

		public IPole_Tekst PII_IMIEPIERWSZE => m_PII_IMIEPIERWSZE;

		public IPole_DataDDMMRRRR PII_DATAURODZENIA => m_PII_DATAURODZENIA;

		public BlokRPA_E_II(string i_symbol)
			: base(i_powtarzalny: false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRPA_E_II;
		}
	}
}
