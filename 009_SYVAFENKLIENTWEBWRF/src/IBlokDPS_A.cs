using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok DPS_A.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201806-5732-4A28-9CB8-AAC62A000371")]
	public interface IBlokDPS_A
	{ // blok danych płatności jako akapit rachunku
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// This interface has its own GUID, different from IBlokDPS, so COM treats the two as
		/// unrelated types.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_NazwaZleceniodawcy { get; }
		/// <summary>
		/// The account number also appears as the first field of IBlokDPS, but under a different
		/// member position.
		/// </summary>
		IPole_Tekst P2_NrRachZleceniodawcy { get; }
	}
}
