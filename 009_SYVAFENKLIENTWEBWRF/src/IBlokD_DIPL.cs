using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DIPL.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000197")]
	public interface IBlokD_DIPL
	{ // Blok danych identyfikacyjnych płatnika
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Field list matches IBlokD_ADIP, each with its own GUID.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_NIP { get; }
		IPole_Tekst P2_Regon { get; }
		/// <summary>
		/// Holds person-style identifiers next to company ones.
		/// </summary>
		IPole_Tekst P3_Pesel { get; }
		IPole_Tekst P4_RodzDok { get; }
		IPole_Tekst P5_SeriaNrDok { get; }
		IPole_Tekst P6_NazwaSkr { get; }
		IPole_Tekst P7_Nazwisko { get; }
		IPole_Tekst P8_ImiePierw { get; }
		/// <summary>
		/// Birth date stores the day.
		/// </summary>
		IPole_DataDDMMRRRR P9_DataUrodz { get; }
	}
}
