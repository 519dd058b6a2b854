/*
 * Declares thirty-five COM-visible interfaces, each bundling typed field objects under read-only
 * properties with a writable IDokument link and a writable long Id. No behavior lives here:
 * implementing classes supply the field objects, and COM clients bind to each interface through
 * its fixed Guid. Every interface opens with the same ParentDocument/Id pair and then lists its
 * fields mostly in numbered order. The shapes differ only in which fields appear, which field
 * interface types they use and what they are named.
 */
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// The Guid is the identifier COM clients bind to. Its last group runs 000019, 000021 and so on
	/// up to 000087 in steps of two down this file, so a new interface needs a value not already
	/// used here. Changing an existing Guid breaks clients built against it.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000019"), ComVisibleAttribute(true)] 
    public interface IBlokADZMAP
	{
		/// <summary>
		/// Settable, so the link to the owning IDokument can be assigned or replaced after the
		/// block exists; nothing in these declarations ties it to the field objects below.
		/// </summary>
		IDokument ParentDocument { get; set; }
		/// <summary>
		/// Together with ParentDocument, this is the only writable member, so every implementation
		/// must accept assignment of both.
		/// </summary>
		long Id { set; get; }
		/// <summary>
		/// Field properties are get-only: callers read the field object and work through it, and
		/// cannot swap in another object through this interface. The postal code is typed
		/// IPole_Liczba, while the other address parts are IPole_Tekst.
		/// </summary>
		IPole_Liczba P1_KodPocztowy { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
	}


	/// <summary>
	/// Has the same eight fields as IBlokADZMAP in the same order, plus P9_AdrPocztyEl. As a COM
	/// dual interface by default, member order fixes the dispatch slots: appending keeps earlier
	/// slots, but inserting or reordering shifts them for early-bound clients.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000021"), ComVisibleAttribute(true)] 
    public interface IBlokADZMPAP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba P1_KodPocztowy { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
		IPole_Tekst P9_AdrPocztyEl { get;  }
	}
	/// <summary>
	/// Has no Gmina member and adds P6_SkrPocztowa and P9_AdrPocztyEl, so the same prefix number
	/// means a different field than in the two interfaces above. Match members by name, not by
	/// number.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000023"), ComVisibleAttribute(true)] 
    public interface IBlokAKRAKU
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba P1_KodPocztowy { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Ulica { get;  }
		IPole_Tekst P4_NumerDomu { get;  }
		IPole_Tekst P5_NumerLokalu { get;  }
		IPole_Tekst P6_SkrPocztowa { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
		IPole_Tekst P9_AdrPocztyEl { get;  }
	}
	/// <summary>
	/// P1_KodRodzZgl2 comes before the address, which moves every address member up one number. The
	/// unnumbered PStatusWr and PStatusPt pair at the end also appears in IBlokC_DCRAP and the
	/// three IBlokC_DDOR* interfaces.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000025"), ComVisibleAttribute(true)] 
    public interface IBlokAPDG
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst P1_KodRodzZgl2 { get;  }
		IPole_Liczba P2_KodPocztowy { get;  }
		IPole_Tekst P3_Miejscowosc { get;  }
		IPole_Tekst P4_Gmina { get;  }
		IPole_Tekst P5_Ulica { get;  }
		IPole_Tekst P6_NumerDomu { get;  }
		IPole_Tekst P7_NumerLokalu { get;  }
		IPole_Tekst P8_Telefon { get;  }
		IPole_Tekst P9_Faks { get;  }
		IPole_Tekst PStatusWr { get;  }
		IPole_Tekst PStatusPt { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000027"), ComVisibleAttribute(true)] 
    public interface IBlokASKPA
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		/// <summary>
		/// English-named members fill gaps in the numbering: PostalCode stands where P1 would be
		/// and PostalAbbreviation is seventh, while Email and Voivodeship follow P9_Faks as the
		/// tenth and eleventh members.
		/// </summary>
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Ulica { get;  }
		IPole_Tekst P4_NumerDomu { get;  }
		IPole_Tekst P5_NumerLokalu { get;  }
		IPole_Tekst P6_TelDoTeletr { get;  }
		IPole_Tekst PostalAbbreviation { get;  }
		IPole_Tekst P8_Telefon { get;  }
		IPole_Tekst P9_Faks { get;  }
		IPole_Tekst Email { get;  }
		IPole_Tekst Voivodeship { get;  }
	}
	/// <summary>
	/// Same members as IBlokASZP, and IBlokASSPA adds only Voivodeship at the end. They remain
	/// separate COM types with their own Guids, so an object exposing one is not usable as another
	/// unless it implements each.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000029"), ComVisibleAttribute(true)] 
    public interface IBlokASPL
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
		IPole_Tekst Email { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000031"), ComVisibleAttribute(true)] 
    public interface IBlokASSPA
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
		IPole_Tekst Email { get;  }
		IPole_Tekst Voivodeship { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000033"), ComVisibleAttribute(true)] 
    public interface IBlokASZP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
		IPole_Tekst Email { get;  }
	}
	/// <summary>
	/// This exact member list recurs in IBlokAZMAKU, IBlokAZMO, IBlokC_ADKRAP, IBlokC_ADZMAP and
	/// IBlokC_ADZMPAP. It also appears in IBlokADZMAP with P1_KodPocztowy in place of PostalCode. A
	/// change meant for all of them has to be made in each.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000035"), ComVisibleAttribute(true)] 
    public interface IBlokAZKAKU
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000037"), ComVisibleAttribute(true)] 
    public interface IBlokAZMAKU
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000039"), ComVisibleAttribute(true)] 
    public interface IBlokAZMO
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
	}
	/// <summary>
	/// Same field types and order as IBlokC_DIPL, but this one uses TaxId and Surname where that
	/// one uses TaxNumber and LastName, so code written against one set of names will not compile
	/// against the other.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000041"), ComVisibleAttribute(true)] 
    public interface IBlokC_ADIP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst TaxId { get;  }
		IPole_Tekst P2_Regon { get;  }
		IPole_Tekst P3_Pesel { get;  }
		IPole_Tekst DocumentType { get;  }
		IPole_Tekst P5_SeriaNrDok { get;  }
		IPole_Tekst ShortName { get;  }
		IPole_Tekst Surname { get;  }
		IPole_Tekst P8_ImiePierw { get;  }
		/// <summary>
		/// Date members in this file use three distinct field types: IPole_DataDDMMRRRR,
		/// IPole_DataMMRRRR and IPole_DataRRRR. Changing which one a member returns changes the
		/// interface contract.
		/// </summary>
		IPole_DataDDMMRRRR P9_DataUrodz { get;  }
	}
	/// <summary>
	/// Same order and types as IBlokAKRAKU, with PostalCode, PostalAbbreviation and Email in place
	/// of P1_KodPocztowy, P6_SkrPocztowa and P9_AdrPocztyEl.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000043"), ComVisibleAttribute(true)] 
    public interface IBlokC_ADKB
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Ulica { get;  }
		IPole_Tekst P4_NumerDomu { get;  }
		IPole_Tekst P5_NumerLokalu { get;  }
		IPole_Tekst PostalAbbreviation { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
		IPole_Tekst Email { get;  }
	}
	/// <summary>
	/// Matches IBlokASKPA member for member, except that it has no trailing Voivodeship.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000045"), ComVisibleAttribute(true)] 
    public interface IBlokC_ADKP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Ulica { get;  }
		IPole_Tekst P4_NumerDomu { get;  }
		IPole_Tekst P5_NumerLokalu { get;  }
		IPole_Tekst P6_TelDoTeletr { get;  }
		IPole_Tekst PostalAbbreviation { get;  }
		IPole_Tekst P8_Telefon { get;  }
		IPole_Tekst P9_Faks { get;  }
		IPole_Tekst Email { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000047"), ComVisibleAttribute(true)] 
    public interface IBlokC_ADKRAP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000049"), ComVisibleAttribute(true)] 
    public interface IBlokC_ADSAPAP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
		/// <summary>
		/// EmailAddress sits in the ninth place, where other blocks put Email. Apart from that
		/// rename, the trailing IPole_WartLogiczna member P10_AdrDzialnSied is all that separates
		/// this list from IBlokASZP.
		/// </summary>
		IPole_Tekst EmailAddress { get;  }
		IPole_WartLogiczna P10_AdrDzialnSied { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000051"), ComVisibleAttribute(true)] 
    public interface IBlokC_ADZMAP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000053"), ComVisibleAttribute(true)] 
    public interface IBlokC_ADZMPAP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Liczba PostalCode { get;  }
		IPole_Tekst P2_Miejscowosc { get;  }
		IPole_Tekst P3_Gmina { get;  }
		IPole_Tekst P4_Ulica { get;  }
		IPole_Tekst P5_NumerDomu { get;  }
		IPole_Tekst P6_NumerLokalu { get;  }
		IPole_Tekst P7_Telefon { get;  }
		IPole_Tekst P8_Faks { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000055"), ComVisibleAttribute(true)] 
    public interface IBlokC_AKUBlw
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		/// <summary>
		/// InsuranceTitleCode and P1_3StNiep also open IBlokC_DDDU. In the IBlokC_DDOR* interfaces
		/// they appear as InsuranceTitleCode and PB_1_3StNiep, and there the middle member is
		/// PensionEntitlement instead of EligibilityFlag.
		/// </summary>
		IPole_Tekst InsuranceTitleCode { get;  }
		IPole_Tekst EligibilityFlag { get;  }
		IPole_Tekst P1_3StNiep { get;  }
		IPole_Tekst SpecialRightCode { get;  }
		IPole_DataDDMMRRRR P3_DATAOD { get;  }
		IPole_DataDDMMRRRR P4_DATADO { get;  }
		/// <summary>
		/// Both contribution fractions are IPole_Liczba, not the IPole_Kwota type that the amount
		/// members of IBlokC_DDDU and the IBlokC_DDOR* interfaces use.
		/// </summary>
		IPole_Liczba ContributionFractionOne { get;  }
		IPole_Liczba ContributionFractionTwo { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000057"), ComVisibleAttribute(true)] 
    public interface IBlokC_DADRA
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst P1_TerminDekiRap { get;  }
		/// <summary>
		/// Position 2 is split into P2_1 and P2_2: a number, then the only IPole_DataMMRRRR member
		/// in the file.
		/// </summary>
		IPole_Liczba P2_1IdDeklS { get;  }
		IPole_DataMMRRRR P2_2OkresDeklar { get;  }
		IPole_DataDDMMRRRR P3_DataNadania { get;  }
		IPole_Tekst P4_NalepkaR { get;  }
		IPole_Tekst P5_ZnakINrDecPok { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000059"), ComVisibleAttribute(true)] 
    public interface IBlokC_DAIP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		/// <summary>
		/// Same three field types as IBlokC_DOBR, which names its first member TaxNumber instead of
		/// TaxId.
		/// </summary>
		IPole_Tekst TaxId { get;  }
		IPole_Tekst P2_Regon { get;  }
		IPole_Tekst ShortName { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000061"), ComVisibleAttribute(true)] 
    public interface IBlokC_DAU
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		/// <summary>
		/// Unlike IBlokC_ADIP, P1_Pesel comes first and TaxId second, and there is no Regon or
		/// ShortName member.
		/// </summary>
		IPole_Tekst P1_Pesel { get;  }
		IPole_Tekst TaxId { get;  }
		IPole_Tekst DocumentType { get;  }
		IPole_Tekst P4_SeriaNrDok { get;  }
		IPole_Tekst Surname { get;  }
		IPole_Tekst P6_ImiePierw { get;  }
		IPole_DataDDMMRRRR P7_DataUrodz { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000063"), ComVisibleAttribute(true)] 
    public interface IBlokC_DCRAP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		/// <summary>
		/// Two numbered groups share this interface. The PA_ members run 1 to 12, with
		/// ReportingMemberFlag, TaxId, DocumentType and Surname in places 1, 4, 5 and 7. The PB_
		/// members run 1 to 8, starting with AltPostalCode.
		/// </summary>
		IPole_Tekst ReportingMemberFlag { get;  }
		IPole_DataDDMMRRRR PA_2_DataUzUprZd { get;  }
		IPole_Tekst PA_3_Pesel { get;  }
		IPole_Tekst TaxId { get;  }
		IPole_Tekst DocumentType { get;  }
		IPole_Tekst PA_6_SeriaNrDok { get;  }
		IPole_Tekst Surname { get;  }
		IPole_Tekst PA_8_ImiePierw { get;  }
		IPole_DataDDMMRRRR PA_9_DataUrodz { get;  }
		IPole_Tekst PA_10_KodStPokr { get;  }
		IPole_WartLogiczna PA_11_PoGospZUb { get;  }
		IPole_Tekst PA_12_StNiep { get;  }
		IPole_Liczba AltPostalCode { get;  }
		IPole_Tekst PB_2_Miejscowosc { get;  }
		IPole_Tekst PB_3_Gmina { get;  }
		IPole_Tekst PB_4_Ulica { get;  }
		IPole_Tekst PB_5_NumerDomu { get;  }
		IPole_Tekst PB_6_NumerLokalu { get;  }
		IPole_Tekst PB_7_Telefon { get;  }
		IPole_Tekst PB_8_Faks { get;  }
		/// <summary>
		/// The status pair follows both numbered groups and carries no number of its own.
		/// </summary>
		IPole_Tekst PStatusWr { get;  }
		IPole_Tekst PStatusPt { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000065"), ComVisibleAttribute(true)] 
    public interface IBlokC_DDDU
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst InsuranceTitleCode { get;  }
		IPole_Tekst EligibilityFlag { get;  }
		IPole_Tekst P1_3StNiep { get;  }
		/// <summary>
		/// Three IPole_Kwota members follow the leading trio, and SupplementaryInfo is fifth in the
		/// numbering.
		/// </summary>
		IPole_Kwota P2_PodstWymEiR { get;  }
		IPole_Kwota P3_PodstWymChiW { get;  }
		IPole_Kwota P4_PodstWymZdr { get;  }
		IPole_Tekst SupplementaryInfo { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000067"), ComVisibleAttribute(true)] 
    public interface IBlokC_DDORCA
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		/// <summary>
		/// The four members before InsuranceTitleCode are identical in all three IBlokC_DDOR*
		/// interfaces, as are InsuranceTitleCode, PensionEntitlement and PB_1_3StNiep. Only the
		/// members after PB_1_3StNiep differ between them.
		/// </summary>
		IPole_Tekst Surname { get;  }
		IPole_Tekst PA_2_ImiePierw { get;  }
		IPole_Tekst IdType { get;  }
		IPole_Tekst PA_4_Identyfik { get;  }
		IPole_Tekst InsuranceTitleCode { get;  }
		IPole_Tekst PensionEntitlement { get;  }
		IPole_Tekst PB_1_3StNiep { get;  }
		IPole_Tekst OtherRightInfo { get;  }
		/// <summary>
		/// Every member between PB_1_3StNiep and PB_14_KwObProgE has an English name, so its PB_
		/// number is not visible here. Keep their declaration order, because it fixes their COM
		/// dispatch slots.
		/// </summary>
		IPole_Liczba RequiredMonthsPartL { get;  }
		IPole_Liczba RequiredMonthsPartM { get;  }
		IPole_Kwota ContribBaseEr { get;  }
		IPole_Kwota ContribBaseSick { get;  }
		IPole_Kwota ContribBaseHealth { get;  }
		IPole_Kwota ContribAmountEu { get;  }
		IPole_Kwota ContribAmountRu { get;  }
		IPole_Kwota ContribAmountCh { get;  }
		IPole_Kwota ContribAmountHealth { get;  }
		IPole_Kwota ContribAmountEp { get;  }
		IPole_Kwota ContribAmountRp { get;  }
		IPole_Kwota ContribAmountWyp { get;  }
		IPole_Kwota PB_14_KwObProgE { get;  }
		IPole_Kwota ContribAmountTotal { get;  }
		IPole_Kwota PayoutAmountParental { get;  }
		IPole_Kwota PayoutAmountRaising { get;  }
		IPole_Kwota PayoutAmountCare { get;  }
		IPole_Kwota PayoutAmountTotal { get;  }
		IPole_Tekst PStatusWr { get;  }
		IPole_Tekst PStatusPt { get;  }
		/// <summary>
		/// ExtractNumber follows the status pair here and in IBlokC_DDORZA; IBlokC_DDORSA ends at
		/// PStatusPt without it.
		/// </summary>
		IPole_Tekst ExtractNumber { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000069"), ComVisibleAttribute(true)] 
    public interface IBlokC_DDORSA
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst Surname { get;  }
		IPole_Tekst PA_2_ImiePierw { get;  }
		IPole_Tekst IdType { get;  }
		IPole_Tekst PA_4_Identyfik { get;  }
		IPole_Tekst InsuranceTitleCode { get;  }
		IPole_Tekst PensionEntitlement { get;  }
		IPole_Tekst PB_1_3StNiep { get;  }
		IPole_Tekst PB_2_KodSwPrzer { get;  }
		/// <summary>
		/// The two period dates sit between PB_2_KodSwPrzer and PB_5_LDniZasilk, so they take
		/// places 3 and 4, and TransferAmount follows as the sixth PB_ member.
		/// </summary>
		IPole_DataDDMMRRRR PeriodFrom { get;  }
		IPole_DataDDMMRRRR PeriodTo { get;  }
		IPole_Liczba PB_5_LDniZasilk { get;  }
		IPole_Kwota TransferAmount { get;  }
		IPole_Tekst PStatusWr { get;  }
		IPole_Tekst PStatusPt { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000071"), ComVisibleAttribute(true)] 
    public interface IBlokC_DDORZA
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst Surname { get;  }
		IPole_Tekst PA_2_ImiePierw { get;  }
		IPole_Tekst IdType { get;  }
		IPole_Tekst PA_4_Identyfik { get;  }
		IPole_Tekst InsuranceTitleCode { get;  }
		IPole_Tekst PensionEntitlement { get;  }
		IPole_Tekst PB_1_3StNiep { get;  }
		IPole_Kwota PB_2_PodstWymSk { get;  }
		/// <summary>
		/// ContribPremiumAmount follows PB_2_PodstWymSk, so it takes the third PB_ place.
		/// </summary>
		IPole_Kwota ContribPremiumAmount { get;  }
		IPole_Tekst PStatusWr { get;  }
		IPole_Tekst PStatusPt { get;  }
		IPole_Tekst ExtractNumber { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000073"), ComVisibleAttribute(true)] 
    public interface IBlokC_DEOZ
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst P1_ImieDrugie { get;  }
		/// <summary>
		/// MaidenName is second. IBlokC_DEPL shares P1_ImieDrugie and P3_Obywatelstwo but puts
		/// P2_MiejsceUr second, and it has no P4_Plec.
		/// </summary>
		IPole_Tekst MaidenName { get;  }
		IPole_Tekst P3_Obywatelstwo { get;  }
		IPole_Tekst P4_Plec { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000075"), ComVisibleAttribute(true)] 
    public interface IBlokC_DEPL
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst P1_ImieDrugie { get;  }
		IPole_Tekst P2_MiejsceUr { get;  }
		IPole_Tekst P3_Obywatelstwo { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000077"), ComVisibleAttribute(true)] 
    public interface IBlokC_DEWPLP
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst P1_NazwaFirma { get;  }
		/// <summary>
		/// Three IPole_WartLogiczna members (P2, P3 and P5) are mixed in among text and date
		/// members; nothing in the interface links a flag to the fields after it.
		/// </summary>
		IPole_WartLogiczna P2_PlJestJedBud { get;  }
		IPole_WartLogiczna P3_PlJedPozabu { get;  }
		IPole_Tekst P4_NOrganuZaloz { get;  }
		IPole_WartLogiczna P5_PlPodlWpisEw { get;  }
		IPole_DataDDMMRRRR P6_DataWpRejEw { get;  }
		IPole_Tekst P7_NrWpisRejEw { get;  }
		IPole_Tekst P8_NOrganuRejEw { get;  }
		IPole_DataDDMMRRRR P9_DataPowObUb { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000079"), ComVisibleAttribute(true)] 
    public interface IBlokC_DIPL
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst TaxNumber { get;  }
		IPole_Tekst P2_Regon { get;  }
		IPole_Tekst P3_Pesel { get;  }
		IPole_Tekst DocumentType { get;  }
		IPole_Tekst P5_SeriaNrDok { get;  }
		IPole_Tekst ShortName { get;  }
		IPole_Tekst LastName { get;  }
		IPole_Tekst P8_ImiePierw { get;  }
		IPole_DataDDMMRRRR P9_DataUrodz { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000081"), ComVisibleAttribute(true)] 
    public interface IBlokC_DOBR
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_Tekst TaxNumber { get;  }
		IPole_Tekst P2_Regon { get;  }
		IPole_Tekst ShortName { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000083"), ComVisibleAttribute(true)] 
    public interface IBlokC_DOBU
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		/// <summary>
		/// Members come in three pairs, each an IPole_WartLogiczna flag followed by an
		/// English-named IPole_DataDDMMRRRR date. The interface itself does not tie a date to its
		/// flag.
		/// </summary>
		IPole_WartLogiczna P1_WnOObjEm { get;  }
		IPole_DataDDMMRRRR EmploymentFromDate { get;  }
		IPole_WartLogiczna P3_WnOObjR { get;  }
		IPole_DataDDMMRRRR FarmingFromDate { get;  }
		IPole_WartLogiczna P5_WnOObjCh { get;  }
		IPole_DataDDMMRRRR SicknessFromDate { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000085"), ComVisibleAttribute(true)] 
    public interface IBlokC_DODU
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		IPole_DataDDMMRRRR P1_DataPowsObUb { get;  }
		/// <summary>
		/// HealthFundCode is the second member, after the single date.
		/// </summary>
		IPole_Tekst HealthFundCode { get;  }
	}
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000087"), ComVisibleAttribute(true)] 
    public interface IBlokC_DOIWA
	{
		IDokument ParentDocument { get; set; }
		long Id { set; get; }
		/// <summary>
		/// As in IBlokC_DADRA, position 1 is split into a number and a date, here an
		/// IPole_DataRRRR. P3_DataNadania and P4_NalepkaR reuse names from that interface, and
		/// ZnakINrDecPok is P6 here but P5 there.
		/// </summary>
		IPole_Liczba P1_1IdInfor { get;  }
		IPole_DataRRRR P1_2OkrInfor { get;  }
		IPole_Tekst P2_KodJednTer { get;  }
		IPole_DataDDMMRRRR P3_DataNadania { get;  }
		IPole_Tekst P4_NalepkaR { get;  }
		IPole_DataDDMMRRRR P5_DataWpl { get;  }
		IPole_Tekst P6_ZnakINrDecPok { get;  }
	}

}
