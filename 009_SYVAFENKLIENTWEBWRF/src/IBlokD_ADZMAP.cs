using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_ADZMAP.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000171")]
	public interface IBlokD_ADZMAP
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Same field list as IBlokD_ADKRAP but under its own GUID, so COM keeps the two types
		/// separate.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Liczba P1_KodPocztowy { get; }
		IPole_Tekst P2_Miejscowosc { get; }
		IPole_Tekst P3_Gmina { get; }
		IPole_Tekst P4_Ulica { get; }
		IPole_Tekst P5_NumerDomu { get; }
		IPole_Tekst P6_NumerLokalu { get; }
		IPole_Tekst P7_Telefon { get; }
		/// <summary>
		/// Ends at fax, with no e-mail field.
		/// </summary>
		IPole_Tekst P8_Faks { get; }
	}
}
