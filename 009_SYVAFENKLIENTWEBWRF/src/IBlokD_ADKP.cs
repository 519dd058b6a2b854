using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_ADKP.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000165")]
	public interface IBlokD_ADKP
	{ // Blok danych kontaktowych płatnika, korespondencja
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// The correspondence address block has one field more than the seat block.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Liczba P1_KodPocztowy { get; }
		IPole_Tekst P2_Miejscowosc { get; }
		IPole_Tekst P3_Ulica { get; }
		IPole_Tekst P4_NumerDomu { get; }
		IPole_Tekst P5_NumerLokalu { get; }
		/// <summary>
		/// The telex-style phone sits between flat number and PO box, so fields after it are
		/// shifted by one compared with IBlokD_ADKB.
		/// </summary>
		IPole_Tekst P6_TelDoTeletr { get; }
		IPole_Tekst P7_SkrPocztowa { get; }
		IPole_Tekst P8_Telefon { get; }
		IPole_Tekst P9_Faks { get; }
		/// <summary>
		/// With the extra field, e-mail is P10 here rather than P9.
		/// </summary>
		IPole_Tekst P10_AdrPocztyEl { get; }
	}
}
