/*
 * Exposes to COM a document record with four PA_ text fields, then PB_ text codes, two numbers and
 * many amounts, then PC_ and PD_ amount groups, and finally three P1xx text fields. Only Id and
 * ParentDocument can be set.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DDORCA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000185")]
	public interface IBlokD_DDORCA
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Every field below is get-only, so a value is written through the field object that is
		/// returned and the object itself is never swapped.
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
		IPole_Tekst PB_2_InfOPrRPod { get; }
		/// <summary>
		/// PB_3_1 and PB_3_2 are the block's only IPole_Liczba fields; from PB_4 onward every PB_,
		/// PC_ and PD_ field is an IPole_Kwota.
		/// </summary>
		IPole_Liczba PB_3_1WymCZPrL { get; }
		IPole_Liczba PB_3_2WymCZPrM { get; }
		IPole_Kwota PB_4_PodWymER { get; }
		IPole_Kwota PB_5_PodWymCh { get; }
		IPole_Kwota PB_6_PodWymWy { get; }
		IPole_Kwota PB_7_KwSklEU_r_N { get; }
		IPole_Kwota PB_8_KwSklRU_r_N { get; }
		IPole_Kwota PB_9_KwSklCHU_r_N { get; }
		IPole_Kwota PB_10_KwSklWYU_r { get; }
		IPole_Kwota PB_11_KwSklEP_r_N { get; }
		IPole_Kwota PB_12_KwSklRP_r_N { get; }
		IPole_Kwota PB_13_KwSklCHP_r { get; }
		IPole_Kwota PB_14_KwSklWYP_r { get; }
		IPole_Kwota PB_15_KwSklEBP_r { get; }
		IPole_Kwota PB_16_KwSklRBP_r { get; }
		IPole_Kwota PB_17_KwSklCHBP_r { get; }
		IPole_Kwota PB_18_KwSklWYBP_r { get; }
		IPole_Kwota PB_19_KwSklEPFRON_r { get; }
		IPole_Kwota PB_20_KwSklRPFRON_r { get; }
		IPole_Kwota PB_21_KwSklCHPFRON_r { get; }
		IPole_Kwota PB_22_KwSklWYPFRON_r { get; }
		IPole_Kwota PB_23_KwSklEFK_r { get; }
		IPole_Kwota PB_24_KwSklRFK_r { get; }
		IPole_Kwota PB_25_KwSklCHFK_r { get; }
		IPole_Kwota PB_26_KwSklWYFK_r { get; }
		IPole_Kwota PB_27_KwObProgE { get; }
		IPole_Kwota PB_28_LKwSkl { get; }
		IPole_Kwota PC_1_PodWymZdr { get; }
		IPole_Kwota PC_2_KwSklZP_r { get; }
		IPole_Kwota PC_3_KwSklZBP_r { get; }
		IPole_Kwota PC_4_KwSklZU_r { get; }
		IPole_Kwota PC_5_KwSklZFK_r { get; }
		IPole_Kwota PD_1_KwWypZRodO { get; }
		IPole_Kwota PD_2_KwWypZWych { get; }
		IPole_Kwota PD_3_KwWypZPieO { get; }
		IPole_Kwota PD_4_LKwWypZ { get; }
		/// <summary>
		/// The three P1xx text fields come after all the amount fields. COM clients see members by
		/// position, so any new field goes after these.
		/// </summary>
		IPole_Tekst P101_StatusWr { get; }
		IPole_Tekst P102_StatusPt { get; }
		IPole_Tekst P103_NrSciezWyl { get; }
	}
}
