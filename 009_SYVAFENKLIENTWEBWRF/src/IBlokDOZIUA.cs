using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok DOZIUA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000359")]
	public interface IBlokDOZIUA
	{ // formularz DOZIUA
		// właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// ParentDocument is settable, so a block can be created on its own and attached to its
		/// document afterwards.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
		// pola
		IPole_Tekst P1_ZglZmDaIdOsUb { get; }
		/// <summary>
		/// The fields are get-only: callers change the value held by the returned field object,
		/// never replace the field itself.
		/// </summary>
		IPole_DataDDMMRRRR P2_DataNadania { get; }
		/// <summary>
		/// Members of a COM-visible interface are bound by position, so adding or reordering
		/// members here changes the layout seen by clients holding this GUID.
		/// </summary>
		IPole_Tekst P3_NalepkaR { get; }
	}
}
