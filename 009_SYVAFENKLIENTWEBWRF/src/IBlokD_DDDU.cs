using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DDDU.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000183")]
	public interface IBlokD_DDDU
	{ // blok danych o deklarowanym/ych tytule/ach ubezpieczeń
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Title code, two fields paired with it, then the contribution bases.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst P1_1KodTytUb { get; }
		IPole_Tekst P1_2PrDoEm { get; }
		IPole_Tekst P1_3StNiep { get; }
		/// <summary>
		/// Bases are amount fields, set apart from the code fields above.
		/// </summary>
		IPole_Kwota P2_PodstWymEiR { get; }
		IPole_Kwota P3_PodstWymCh { get; }
		IPole_Kwota P4_PodstWymWyp { get; }
		IPole_Kwota P5_PodstWymZdr { get; }
		/// <summary>
		/// The text field follows the amounts and comes last in the block.
		/// </summary>
		IPole_Tekst P6_InfOPrRPod { get; }
	}
}
