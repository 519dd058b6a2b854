using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_ADKRAP.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000167")]
	public interface IBlokD_ADKRAP
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Address block that has a commune field but no e-mail field.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Liczba P1_KodPocztowy { get; }
		IPole_Tekst P2_Miejscowosc { get; }
		/// <summary>
		/// The commune comes right after the town, moving street and numbers one place later than
		/// in the payer address blocks.
		/// </summary>
		IPole_Tekst P3_Gmina { get; }
		IPole_Tekst P4_Ulica { get; }
		IPole_Tekst P5_NumerDomu { get; }
		IPole_Tekst P6_NumerLokalu { get; }
		IPole_Tekst P7_Telefon { get; }
		/// <summary>
		/// The block ends at fax with no e-mail field.
		/// </summary>
		IPole_Tekst P8_Faks { get; }
	}
}
