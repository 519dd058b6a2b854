using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DAIP.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000177")]
	public interface IBlokD_DAIP
	{ // Blok danych identyfikacyjnych płatnika
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// The short payer identification: NIP, Regon and short name only.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_NIP { get; }
		IPole_Tekst P2_Regon { get; }
		IPole_Tekst P3_NazwaSkr { get; }
	}
}
