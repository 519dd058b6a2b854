/*
 * Exposes to COM a document record of PA_ identification texts and PB_ fields: text codes, two
 * full dates, one day count and one amount, followed by two status texts, each as a get-only
 * field.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DDORSA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000187")]
	public interface IBlokD_DDORSA
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst PA_1_Nazwisko { get; }
		IPole_Tekst PA_2_ImiePierw { get; }
		IPole_Tekst PA_3_TypId { get; }
		IPole_Tekst PA_4_Identyfik { get; }
		IPole_Tekst PB_1_1KodTytUb { get; }
		IPole_Tekst PB_1_2PrDoEm { get; }
		IPole_Tekst PB_1_3StNiep { get; }
		IPole_Tekst PB_2_KodSwPrzer { get; }
		/// <summary>
		/// This interface only declares the two date fields and enforces no order between them.
		/// </summary>
		IPole_DataDDMMRRRR PB_3_OkrOd { get; }
		IPole_DataDDMMRRRR PB_4_OkrDo { get; }
		IPole_Liczba PB_5_LDniZasilk { get; }
		IPole_Kwota PB_6_KwotaSw { get; }
		IPole_Tekst PStatusWr { get; }
		IPole_Tekst PStatusPt { get; }
	}
}
