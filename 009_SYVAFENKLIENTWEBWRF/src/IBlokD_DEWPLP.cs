/*
 * Exposes to COM a document block of text, logical and full-date fields, each get-only; only Id
 * and ParentDocument can be set.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DEWPLP.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000195")]
	public interface IBlokD_DEWPLP
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_NazwaFirma { get; }
		/// <summary>
		/// Three logical fields, P2, P3 and P5, sit among the text and date fields, and this
		/// interface links none of them.
		/// </summary>
		IPole_WartLogiczna P2_PlJestJedBud { get; }
		IPole_WartLogiczna P3_PlJedPozabu { get; }
		IPole_Tekst P4_NOrganuZaloz { get; }
		IPole_WartLogiczna P5_PlPodlWpisEw { get; }
		IPole_DataDDMMRRRR P6_DataWpRejEw { get; }
		IPole_Tekst P7_NrWpisRejEw { get; }
		IPole_Tekst P8_NOrganuRejEw { get; }
		IPole_DataDDMMRRRR P9_DataPowObUb { get; }
	}
}
