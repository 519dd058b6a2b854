using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DODU.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000203")]
	public interface IBlokD_DODU
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// A date and a text code; IBlokD_DOOU has the same two fields.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_DataDDMMRRRR P1_DataPowsObUb { get; }
		IPole_Tekst P2_KodNFZ { get; }
	}
}
