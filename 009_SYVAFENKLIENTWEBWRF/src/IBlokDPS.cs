using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok DPS.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000371")]
	public interface IBlokDPS
	{ // blok danych płatności jako akapit rachunku
		// właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// This payment block is tied to a document through the same parent link as the form
		/// blocks.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
		// pola
		IPole_Tekst P1_NrRachZleceniodawcy { get; }
		/// <summary>
		/// The payer is identified here by short name, tax number, and a typed identifier.
		/// </summary>
		IPole_Tekst P2_NazwaSkr { get; }
		IPole_Tekst P3_NIP { get; }
		/// <summary>
		/// P4 names the kind of identifier held in P5; the two are read as a pair.
		/// </summary>
		IPole_Tekst P4_TypId { get; }
		IPole_Tekst P5_Identyfik { get; }
		/// <summary>
		/// The period holds month and year only, with no day.
		/// </summary>
		IPole_DataMMRRRR P6_OkresDeklar { get; }
		/// <summary>
		/// A numeric field, unlike the surrounding text fields.
		/// </summary>
		IPole_Liczba P7_IdDeklS { get; }
		IPole_Tekst P8_NrDecyzji { get; }
	}
}
