using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DOOU.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000209")]
	public interface IBlokD_DOOU
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Same fields as IBlokD_DODU under a separate COM identity.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_DataDDMMRRRR P1_DataPowsObUb { get; }
		/// <summary>
		/// The code is text.
		/// </summary>
		IPole_Tekst P2_KodNFZ { get; }
	}
}
