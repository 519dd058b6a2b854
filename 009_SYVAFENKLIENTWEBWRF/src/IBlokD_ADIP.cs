using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_ADIP.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000161")]
	public interface IBlokD_ADIP
	{ // Blok danych identyfikacyjnych płatnika
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Holds both company-style and person-style identifiers, so only some fields may be filled
		/// for a given payer.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_NIP { get; }
		/// <summary>
		/// NIP and Regon are kept as text, which keeps any leading zeros.
		/// </summary>
		IPole_Tekst P2_Regon { get; }
		IPole_Tekst P3_Pesel { get; }
		/// <summary>
		/// P4 names the document type whose series and number are in P5.
		/// </summary>
		IPole_Tekst P4_RodzDok { get; }
		IPole_Tekst P5_SeriaNrDok { get; }
		IPole_Tekst P6_NazwaSkr { get; }
		IPole_Tekst P7_Nazwisko { get; }
		IPole_Tekst P8_ImiePierw { get; }
		/// <summary>
		/// Birth date stores day, month and year.
		/// </summary>
		IPole_DataDDMMRRRR P9_DataUrodz { get; }
	}
}
