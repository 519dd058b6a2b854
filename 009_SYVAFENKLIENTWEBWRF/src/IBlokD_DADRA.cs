using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DADRA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000175")]
	public interface IBlokD_DADRA
	{ // Blok danych o dokumencie rozliczeniowym
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Block identifying the settlement document.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_TerminDekiRap { get; }
		/// <summary>
		/// P2_1 and P2_2 together make up field 2: a numeric identifier and a month-year period.
		/// </summary>
		IPole_Liczba P2_1IdDeklS { get; }
		IPole_DataMMRRRR P2_2OkresDeklar { get; }
		/// <summary>
		/// The submission date stores the day, unlike the P2_2 period.
		/// </summary>
		IPole_DataDDMMRRRR P3_DataNadania { get; }
		IPole_Tekst P4_NalepkaR { get; }
		/// <summary>
		/// A decision's mark and number are held together in one text field.
		/// </summary>
		IPole_Tekst P5_ZnakINrDecPok { get; }
	}
}
