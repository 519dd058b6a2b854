using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DEPL.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000193")]
	public interface IBlokD_DEPL
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Further data about a payer who is a natural person.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_ImieDrugie { get; }
		IPole_Tekst P2_MiejsceUr { get; }
		/// <summary>
		/// Citizenship sits last here, while IBlokD_DEOZ places it third before sex.
		/// </summary>
		IPole_Tekst P3_Obywatelstwo { get; }
	}
}
