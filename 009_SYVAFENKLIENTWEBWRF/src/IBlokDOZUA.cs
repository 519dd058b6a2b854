using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok DOZUA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000363")]
	public interface IBlokDOZUA
	{ // formularz DOZUA
		// właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// The parent link is what ties this block to a single document; one block instance belongs
		/// to one parent.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
		// pola
		IPole_WartLogiczna P1_ZglDoUbSpolZdr { get; }
		/// <summary>
		/// Two separate flags rather than one choice, so nothing here stops both from being set
		/// together.
		/// </summary>
		IPole_WartLogiczna P2_ZglDoUbSpol { get; }
		/// <summary>
		/// Only this field of the block is text; the ones before it are yes/no values.
		/// </summary>
		IPole_Tekst P3_ZgZmKorOsUb { get; }
		IPole_DataDDMMRRRR P4_DataNadania { get; }
		/// <summary>
		/// The submission date and label close the block, as in the other forms of this family.
		/// </summary>
		IPole_Tekst P5_NalepkaR { get; }
	}
}
