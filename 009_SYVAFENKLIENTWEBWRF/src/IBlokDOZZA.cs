using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok DOZZA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000369")]
	public interface IBlokDOZZA
	{ // formularz DOZZA
		// właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Same property pair as every block here, so shared code can handle blocks through Id and
		/// ParentDocument alone.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
		// pola
		IPole_WartLogiczna P1_ZglDoUbezpZdr { get; }
		/// <summary>
		/// Change of data is a text field, unlike the yes/no flag before it.
		/// </summary>
		IPole_Tekst P2_ZglZmDanych { get; }
		IPole_DataDDMMRRRR P3_DataNadania { get; }
		/// <summary>
		/// The label is held as text, like the matching field of the other forms.
		/// </summary>
		IPole_Tekst P4_NalepkaR { get; }
	}
}
