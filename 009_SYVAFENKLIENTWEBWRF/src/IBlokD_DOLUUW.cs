using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DOLUUW.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000207")]
	public interface IBlokD_DOLUUW
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// A block holding one count.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Liczba P1_Lubezp { get; }
	}
}
