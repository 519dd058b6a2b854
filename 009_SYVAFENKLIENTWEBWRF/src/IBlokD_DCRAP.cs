/*
 * Exposes to COM a document record with two field groups, PA_ holding identification text, dates
 * and one logical field and PB_ holding address fields, then two status texts. Every field is a
 * get-only object supplied by the implementation.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DCRAP.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000181")]
	public interface IBlokD_DCRAP
	{ // Blok danych członka rodziny albo reprezentanta
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// COM clients reach these members by their position in this declaration, so a new field
		/// belongs at the end and must not go between existing ones.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Tekst PA_1_ZglCzlWerA { get; }
		IPole_DataDDMMRRRR PA_2_DataUzUprZd { get; }
		IPole_Tekst PA_3_Pesel { get; }
		IPole_Tekst PA_4_NIP { get; }
		IPole_Tekst PA_5_RodzDok { get; }
		IPole_Tekst PA_6_SeriaNrDok { get; }
		IPole_Tekst PA_7_Nazwisko { get; }
		IPole_Tekst PA_8_ImiePierw { get; }
		IPole_DataDDMMRRRR PA_9_DataUrodz { get; }
		IPole_Tekst PA_10_KodStPokr { get; }
		IPole_WartLogiczna PA_11_PoGospZUb { get; }
		IPole_Tekst PA_12_StNiep { get; }
		IPole_Liczba PB_1_KodPocztowy { get; }
		IPole_Tekst PB_2_Miejscowosc { get; }
		IPole_Tekst PB_3_Gmina { get; }
		IPole_Tekst PB_4_Ulica { get; }
		IPole_Tekst PB_5_NumerDomu { get; }
		IPole_Tekst PB_6_NumerLokalu { get; }
		IPole_Tekst PB_7_Telefon { get; }
		IPole_Tekst PB_8_Faks { get; }
		IPole_Tekst PStatusWr { get; }
		IPole_Tekst PStatusPt { get; }
	}
}
