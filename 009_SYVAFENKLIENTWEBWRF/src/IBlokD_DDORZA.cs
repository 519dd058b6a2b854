/*
 * Exposes to COM a document record of four PA_ text fields, then PB_ text codes, a base amount and
 * four further amounts, then status and path text fields.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DDORZA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000189")]
	public interface IBlokD_DDORZA
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Only Id and ParentDocument can be reassigned. The get-only fields are used through their
		/// objects, and member order here sets the layout COM clients rely on.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst PA_1_Nazwisko { get; }
		IPole_Tekst PA_2_ImiePierw { get; }
		IPole_Tekst PA_3_TypId { get; }
		IPole_Tekst PA_4_Identyfik { get; }
		IPole_Tekst PB_1_1KodTytUb { get; }
		IPole_Tekst PB_1_2PrDoEm { get; }
		IPole_Tekst PB_1_3StNiep { get; }
		IPole_Kwota PB_2_PodstWymSk { get; }
		IPole_Kwota PB_3_KwSklZP_r { get; }
		IPole_Kwota PB_4_KwSklZBP_r { get; }
		IPole_Kwota PB_5_KwSklZU_r { get; }
		IPole_Kwota PB_6_KwSklZFK_r { get; }
		IPole_Tekst P101_StatusWr { get; }
		IPole_Tekst P102_StatusPt { get; }
		IPole_Tekst P103_NrSciezWyl { get; }
	}
}
