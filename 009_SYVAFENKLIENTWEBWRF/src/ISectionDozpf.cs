using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok DOZPF.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000361")]
	public interface ISectionDozpf
	{ // formularz DOZPF
		// właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Same shape as the other declaration blocks: program-assigned Id, a settable parent, then
		/// read-only fields numbered in form order.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
		// pola
		IPole_WartLogiczna P1_ZglPlSklade { get; }
		/// <summary>
		/// A text field, not a flag like P1, so it can hold more than a yes/no mark.
		/// </summary>
		IPole_Tekst P2_ZglZmDaPlatnik { get; }
		/// <summary>
		/// The submission date is held in day-month-year form, unlike the month-year period fields
		/// of the payment blocks.
		/// </summary>
		IPole_DataDDMMRRRR P3_DataNadania { get; }
		/// <summary>
		/// Field numbering follows the form, so a new field belongs at the end and is not slotted
		/// between existing ones.
		/// </summary>
		IPole_Tekst P4_NalepkaR { get; }
	}
}
