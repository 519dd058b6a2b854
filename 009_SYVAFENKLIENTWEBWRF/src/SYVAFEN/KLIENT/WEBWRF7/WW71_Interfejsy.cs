/*
 * Declares COM-visible interfaces for several document forms and for three blocks of the RPA form.
 * Each document exposes an Id, a WeryfikujWielokrotny flag and get-only section properties. Those
 * properties return blocks typed either from the WEBWRF namespace or, unqualified, from this
 * namespace. Each block here carries a settable ParentDocument and Id plus get-only field objects,
 * so clients reach data by walking from a document to its section and then to a field. Every Guid
 * in this file shares the first group AC201807. Only the last group tells the interfaces apart,
 * and it must stay unique among them.
 */
namespace SYVAFEN.KLIENT.WEBWRF7
{
	using System;
	using SYVAFEN.KLIENT.WEBWRF;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Identification block: text fields for the identifiers and names, and one day-month-year
	/// date.
	/// </summary>
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000262")]
	[ComVisible(true)]
	public interface IBlokRPA_E_II
    {
      /// <summary>
      /// ParentDocument can be written so a block can be tied back to the document that exposes it.
      /// Field properties have no setter.
      /// </summary>
      SYVAFEN.KLIENT.WEBWRF.IDokument ParentDocument {get; set;}
	  Int64 Id {get; set;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PII_NIP {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PII_REGON {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PII_PESEL {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PII_RODZAJDOKUMENTU {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PII_SERIAINUMERDOKU {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PII_NAZWASKROCONA {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PII_NAZWISKO {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PII_IMIEPIERWSZE {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PII_DATAURODZENIA {get;}

	}
	#region IBlokRPA_E_III interface
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000264")]
	public interface IBlokRPA_E_III
	{
  		/// <summary>
  		/// Member order defines COM vtable slots, so the repeated groups below must keep their
  		/// sequence for early-bound clients.
  		/// </summary>
  		SYVAFEN.KLIENT.WEBWRF.IDokument ParentDocument {get; set;}
	 	Int64 Id {get; set;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAZWISKO {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_IMIEPIERWSZE {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_TYPIDENTYFIKAT {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_IDENTYFIKATOR {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_KODTYTUB {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_KODPREMRE {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_KODSTNIEP {get;}
		/// <summary>
		/// Year and amount pairs, three each for the E and W suffixes. Years use the year-only date
		/// type, and amounts use IPole_Kwota.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_E_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_E_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_E_2 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_E_2 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_E_3 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_E_3 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_W_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_W_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_W_2 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_W_2 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_W_3 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_W_3 {get;}
		/// <summary>
		/// A lone amount with no year comes before the three N year/amount pairs.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_N_B {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_N_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_N_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_N_2 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_N_2 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_N_3 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_N_3 {get;}
		/// <summary>
		/// Two repeated groups, suffixes _1 and _2, each hold a from-date, a to-date and two text
		/// fields.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PIII_NAU_OKRES_OD_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PIII_NAU_OKRES_DO_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAU_LICZ_W_C_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAU_MIAN_W_C_1 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PIII_NAU_OKRES_OD_2 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PIII_NAU_OKRES_DO_2 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAU_LICZ_W_C_2 {get;}
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAU_MIAN_W_C_2 {get;}

  	}
	#endregion
	#region IBlokRPA_E_IV interface
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000266")]
	public interface IBlokRPA_E_IV
    {
      SYVAFEN.KLIENT.WEBWRF.IDokument ParentDocument {get; set;}
	  Int64 Id {get; set;}
		/// <summary>
		/// The block holds a single day-month-year date field.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PIV_DATAWYPELN {get;}

	}
	#endregion
	#region IDrameroDraDocument interface
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000557")]
	public interface IDrameroDraDocument
    {
      /// <summary>
      /// This is the widest form here, with thirteen sections. Some use Roman-numeral-prefixed
      /// names and others SectionN names, and late-bound clients must use those names exactly.
      /// </summary>
      Int64 Id { get; set; }
      bool WeryfikujWielokrotny { get; set; }
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DADRA I_D_DADRA {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DIPL II_D_DIPL {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_INNI III_D_INNI {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_ZSDRAI SectionFour {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_ZWDRA SectionFive {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_ZSDRA SectionSix {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_ZDRAV SectionSeven {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_ZESKLFPOM SectionEight {get;}
      /// <summary>
      /// IBlokE_RIXDRA is written unqualified, unlike its neighbours, and resolves through this
      /// namespace or the WEBWRF import.
      /// </summary>
      IBlokE_RIXDRA IX_E_RIXDRA {get; }
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DDDU SectionTen {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_OPLS XI_D_OPLS {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_STS SectionThirteen {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_NSW SectionFourteen {get;}
  }
	#endregion
	
	#region IDrameroDraDocumentTwo interface
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000405")]
	public interface IDrameroDraDocumentTwo
    {
      /// <summary>
      /// Four sections. Its first and third block types are the ones IDrameroRcaDocumentTwo also
      /// uses.
      /// </summary>
      Int64 Id { get; set; }
      bool WeryfikujWielokrotny { get; set; }
      IBlokDRR2_E_I SectionOne {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DIPL SectionTwo {get;}
      IBlokDRR2_E_III SectionThree {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_OPLS SectionFour {get;}
  }
	#endregion

	#region IDrameroOswDocument interface
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000535")]
	public interface IDrameroOswDocument
    {
      /// <summary>
      /// I_DIPL holds the same block type that other documents expose as II_D_DIPL or SectionTwo,
      /// so clients must use the per-document name.
      /// </summary>
      Int64 Id { get; set; }
      bool WeryfikujWielokrotny { get; set; }
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DIPL I_DIPL {get;}
      IBlokE_OPS SectionTwo {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_OPL1 SectionThree {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_STS SectionFour {get;}
  }
	#endregion
	
	#region IDrameroRcaDocumentTwo interface
	/// <summary>
	/// Same block types and order as IDrameroDraDocumentTwo, but with Roman-numeral section names; the
	/// two are not interchangeable over COM because their Guids differ.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000407")]
	public interface IDrameroRcaDocumentTwo
    {
      Int64 Id { get; set; }
      bool WeryfikujWielokrotny { get; set; }
      IBlokDRR2_E_I SectionI {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DIPL SectionII {get;}
      IBlokDRR2_E_III SectionIII {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_OPLS SectionIV {get;}
  }
	#endregion
	#region IDrameroRiaDocument interface
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000346")]
	public interface IDrameroRiaDocument
    {
      Int64 Id { get; set; }
      bool WeryfikujWielokrotny { get; set; }
      /// <summary>
      /// SectionNine is declared between SectionFour and SectionFive, and COM vtable slots follow
      /// declaration order, not section number. Moving it breaks early-bound clients.
      /// </summary>
      IBlokRIA_E_I SectionOne {get;}
      IBlokRIA_E_II SectionTwo {get;}
      IBlokRIA_E_III SectionThree {get;}
      IBlokRIA_E_IV SectionFour {get;}
      IBlokRIA_E_IX SectionNine {get;}
      IBlokRIA_E_V SectionFive {get;}
      IBlokRIA_E_VI SectionSix {get;}
      IBlokRIA_E_VII SectionSeven {get;}
      IBlokRIA_E_VIII SectionEight {get;}
      IBlokRIA_E_X SectionTen {get;}
      IBlokRIA_E_XI SectionEleven {get;}
      IBlokRIA_E_XII SectionTwelve {get;}
  }
	#endregion
	#region IDrameroRpaDocument interface
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000259")]
	public interface IDrameroRpaDocument
    {
      /// <summary>
      /// Four sections, each typed by an RPA block: IBlokRPA_E_II to IV declared above and
      /// IBlokRPA_E_I referenced by name.
      /// </summary>
      Int64 Id { get; set; }
      bool WeryfikujWielokrotny { get; set; }
      IBlokRPA_E_I SectionOne {get;}
      IBlokRPA_E_II SectionTwo {get;}
      IBlokRPA_E_III SectionThree {get;}
      IBlokRPA_E_IV SectionFour {get;}
  }
	#endregion
	#region IDrameroZwuaDocument interface
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000543")]
	public interface IDrameroZwuaDocument
    {
      /// <summary>
      /// Seven sections mixing WEBWRF blocks with IBlokE_WRSP. The second keeps the II_D_DIPL name
      /// used by IDrameroDraDocument.
      /// </summary>
      Int64 Id { get; set; }
      bool WeryfikujWielokrotny { get; set; }
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DOZWUA SectionOne {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DIPL II_D_DIPL {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DAU SectionThree {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_WUBD SectionFour {get;}
      IBlokE_WRSP SectionFive {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_OPL1 SectionSix {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_STS SectionSeven {get;}
  }
	#endregion
}
