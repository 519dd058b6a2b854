using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DEOZ.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000191")]
	public interface IBlokD_DEOZ
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Further personal data about the insured person.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_ImieDrugie { get; }
		IPole_Tekst P2_NazwiskoRod { get; }
		IPole_Tekst P3_Obywatelstwo { get; }
		/// <summary>
		/// Sex is a text field, not a flag.
		/// </summary>
		IPole_Tekst P4_Plec { get; }
	}
}
