/*
 * Exposes to COM a document block of postal address and contact fields. Id and ParentDocument can
 * be set, but every field is get-only, so callers change a field's content through the returned
 * object and never replace the object.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_ADSAPAP.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000169")]
	public interface IBlokD_ADSAPAP
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Liczba P1_KodPocztowy { get; }
		IPole_Tekst P2_Miejscowosc { get; }
		IPole_Tekst P3_Gmina { get; }
		IPole_Tekst P4_Ulica { get; }
		IPole_Tekst P5_NumerDomu { get; }
		IPole_Tekst P6_NumerLokalu { get; }
		IPole_Tekst P7_Telefon { get; }
		IPole_Tekst P8_Faks { get; }
		IPole_Tekst P9_AdrPocztyEl { get; }
		IPole_WartLogiczna P10_AdrDzialnSied { get; }
	}
}
