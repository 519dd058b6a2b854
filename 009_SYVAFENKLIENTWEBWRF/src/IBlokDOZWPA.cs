using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok DOZWPA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000365")]
	public interface IBlokDOZWPA
	{ // formularz DOZWPA
		// właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// The parent is exposed to COM clients as well, so they can walk from a block back to its
		/// document.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
		// pola
		IPole_WartLogiczna P1_WyrPlOsPrawn { get; }
		/// <summary>
		/// Three independent flags; the interface does not make them exclusive of each other.
		/// </summary>
		IPole_WartLogiczna P2_WyrPlOsFiz { get; }
		IPole_WartLogiczna P3_KorDanychWyrPl { get; }
		/// <summary>
		/// The date field stores day, month and year, matching the other submission dates.
		/// </summary>
		IPole_DataDDMMRRRR P4_DataNadania { get; }
		IPole_Tekst P5_NalepkaR { get; }
	}
}
