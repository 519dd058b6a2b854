using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_ADKB.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000163")]
	public interface IBlokD_ADKB
	{ // blok danych kontaktowych płatnika, miejsce zamieszkania / siedziba
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Seat or residence address together with contact data.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Liczba P1_KodPocztowy { get; }
		IPole_Tekst P2_Miejscowosc { get; }
		IPole_Tekst P3_Ulica { get; }
		/// <summary>
		/// House and flat numbers are text, so values with letters or slashes fit.
		/// </summary>
		IPole_Tekst P4_NumerDomu { get; }
		IPole_Tekst P5_NumerLokalu { get; }
		IPole_Tekst P6_SkrPocztowa { get; }
		IPole_Tekst P7_Telefon { get; }
		IPole_Tekst P8_Faks { get; }
		/// <summary>
		/// The e-mail address is the last field in this block.
		/// </summary>
		IPole_Tekst P9_AdrPocztyEl { get; }
	}
}
