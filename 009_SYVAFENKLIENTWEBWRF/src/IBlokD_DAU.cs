using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DAU.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000179")]
	public interface IBlokD_DAU
	{ // Blok danych identyfikacyjnych ubezpieczonego
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Identifies the insured person by PESEL, NIP, or a document when those are lacking.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_Pesel { get; }
		IPole_Tekst P2_NIP { get; }
		/// <summary>
		/// P3 gives the document type and P4 its series and number.
		/// </summary>
		IPole_Tekst P3_RodzDok { get; }
		IPole_Tekst P4_SeriaNrDok { get; }
		IPole_Tekst P5_Nazwisko { get; }
		IPole_Tekst P6_ImiePierw { get; }
		/// <summary>
		/// Birth date with day, month and year.
		/// </summary>
		IPole_DataDDMMRRRR P7_DataUrodz { get; }
	}
}
