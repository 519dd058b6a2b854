/*
 * Declares COM-visible block interfaces in the WEBWRF7 namespace, each under its own fixed Guid.
 * Every block opens with a settable ParentDocument of type IDokument and a settable Id. These are
 * followed by get-only properties that return IPole_* field objects from the WEBWRF namespace. No
 * block exposes a setter for a field, so values change only through the returned field object.
 * Member order inside each interface fixes its COM slots, so additions belong at the end. The
 * blocks fall into DRR2, E, RIA and RPA families by name prefix.
 */
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.WEBWRF7
{
/// IBlokDRR2_E_I
[Guid("AC201807-5732-4A28-9CB8-AAC62A000401")]
[ComVisible(true)]
public interface IBlokDRR2_E_I
{

	/// <summary>
	/// PI_IDENTYFIKATOR is typed IPole_Liczba, while PIII_IDENTYFIKATOR in IBlokRIA_E_III is an
	/// IPole_Tekst. A value copied between the two passes across different field types.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_Liczba  PI_IDENTYFIKATOR {get;}
	IPole_DataRRRR  PartIYear {get;}
	IPole_DataDDMMRRRR  P3_DataNadania {get;}
	IPole_Tekst  P4_NalepkaR {get;}
	IPole_Tekst  P5_ZnakINrDecPok {get;}

}
/// IBlokDRR2_E_III
[Guid("AC201807-5732-4A28-9CB8-AAC62A000403")]
[ComVisible(true)]
public interface IBlokDRR2_E_III
{

	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_Kwota  PIII_PRZYCHOD {get;}
	IPole_Kwota  PIII_PODSTAWA {get;}

}
/// IBlokE_OPS
[Guid("AC201807-5732-4A28-9CB8-AAC62A000247")]
[ComVisible(true)]
public interface IBlokE_OPS
{

	/// <summary>
	/// P1_RaportyTak and P2_RaportyNie are two separate IPole_WartLogiczna fields, and the
	/// interface itself does not tie one to the other.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_WartLogiczna  P1_RaportyTak {get;}
	IPole_WartLogiczna  P2_RaportyNie {get;}

}
/// IBlokE_RIXDRA
[Guid("AC201807-5732-4A28-9CB8-AAC62A000257")]
[ComVisible(true)]
public interface IBlokE_RIXDRA
{

	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	/// <summary>
	/// This block is reached from IDrameroDraDocument as IX_E_RIXDRA. A change here changes that
	/// document's COM surface as well.
	/// </summary>
	IPole_Kwota  Field1AmountToRefund {get;}
	IPole_Kwota  Field2AmountToPay {get;}

}
/// IBlokE_WRSP
[Guid("AC201807-5732-4A28-9CB8-AAC62A000103")]
[ComVisible(true)]
public interface IBlokE_WRSP
{

	/// <summary>
	/// P1_DataOd is the block's only date member and P5_StronaIni its only IPole_Liczba.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_DataDDMMRRRR  P1_DataOd {get;}
	IPole_Tekst  Field2ExpiryCode {get;}
	IPole_Tekst  P3_KodPodstPrawnej {get;}
	IPole_Tekst  P4_PodstPrawna {get;}
	IPole_Liczba  P5_StronaIni {get;}

}
/// IBlokRIA_E_I
[Guid("AC201807-5732-4A28-9CB8-AAC62A000360")]
[ComVisible(true)]
public interface IBlokRIA_E_I
{

	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_Tekst  PI_RODZAJ_DOKUMENTU {get;}

}
/// IBlokRIA_E_II
[Guid("AC201807-5732-4A28-9CB8-AAC62A000362")]
[ComVisible(true)]
public interface IBlokRIA_E_II
{

	/// <summary>
	/// Part II has eight IPole_Tekst members, followed by PII_DATAURODZENIA, its only
	/// IPole_DataDDMMRRRR, as the last slot.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_Tekst  PartIITaxId {get;}
	IPole_Tekst  PII_REGON {get;}
	IPole_Tekst  PII_PESEL {get;}
	IPole_Tekst  PII_RODZAJDOKUMENTU {get;}
	IPole_Tekst  PII_SERIAINUMERDOKU {get;}
	IPole_Tekst  PII_NAZWASKROCONA {get;}
	IPole_Tekst  PartIISurname {get;}
	IPole_Tekst  PII_IMIEPIERWSZE {get;}
	IPole_DataDDMMRRRR  PII_DATAURODZENIA {get;}

}
/// IBlokRIA_E_III
[Guid("AC201807-5732-4A28-9CB8-AAC62A000364")]
[ComVisible(true)]
public interface IBlokRIA_E_III
{

	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	/// <summary>
	/// These four IPole_Tekst members follow the same order and types as PartASurname through
	/// PA_4_Identyfik in IBlokRCA_G_III.
	/// </summary>
	IPole_Tekst  PartIIISurname {get;}
	IPole_Tekst  PIII_IMIEPIERWSZE {get;}
	IPole_Tekst  PIII_TYPIDENTYFIKAT {get;}
	IPole_Tekst  PIII_IDENTYFIKATOR {get;}

}
/// IBlokRIA_E_IV
[Guid("AC201807-5732-4A28-9CB8-AAC62A000366")]
[ComVisible(true)]
public interface IBlokRIA_E_IV
{

	/// <summary>
	/// Part IV has the same type sequence as IBlokE_WRSP: one IPole_DataDDMMRRRR, three IPole_Tekst
	/// and one IPole_Liczba, which is PIV_STRONAROZWYG here.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_DataDDMMRRRR  PartIVIssueDate {get;}
	IPole_Tekst  PartIVIssueCode {get;}
	IPole_Tekst  PartIVLegalBasisCode {get;}
	IPole_Tekst  PartIVLegalBasis {get;}
	IPole_Liczba  PIV_STRONAROZWYG {get;}

}
/// IBlokRIA_E_IX
[Guid("AC201807-5732-4A28-9CB8-AAC62A000368")]
[ComVisible(true)]
public interface IBlokRIA_E_IX
{

	/// <summary>
	/// PIX_OKRESOD and PIX_OKRESDO are independent date fields, and nothing in the interface
	/// relates one to the other. PartIXReducedWorkTime is the block's only IPole_WartLogiczna.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_DataDDMMRRRR  PIX_OKRESOD {get;}
	IPole_DataDDMMRRRR  PIX_OKRESDO {get;}
	IPole_Liczba  PartIXWorkTimeL {get;}
	IPole_Liczba  PartIXWorkTimeM {get;}
	IPole_WartLogiczna  PartIXReducedWorkTime {get;}

}
/// IBlokRIA_E_V
[Guid("AC201807-5732-4A28-9CB8-AAC62A000370")]
[ComVisible(true)]
public interface IBlokRIA_E_V
{

	/// <summary>
	/// Parts V, VI and VII share one layout of two IPole_DataRRRR members and one IPole_Kwota,
	/// differing only in name prefixes and Guids.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_DataRRRR  PV_ROKWYPLAT {get;}
	IPole_DataRRRR  PV_PRZYZAROK {get;}
	IPole_Kwota  PartVGrantAmount {get;}

}
/// IBlokRIA_E_VI
[Guid("AC201807-5732-4A28-9CB8-AAC62A000372")]
[ComVisible(true)]
public interface IBlokRIA_E_VI
{

	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_DataRRRR  PVI_ROKWYPLAT {get;}
	IPole_DataRRRR  PVI_PRZYZAROK {get;}
	IPole_Kwota  PartVIGrantAmount {get;}

}
/// IBlokRIA_E_VII
[Guid("AC201807-5732-4A28-9CB8-AAC62A000374")]
[ComVisible(true)]
public interface IBlokRIA_E_VII
{

	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_DataRRRR  PVII_ROKWYPLAT {get;}
	IPole_DataRRRR  PVII_PRZYZAROK {get;}
	IPole_Kwota  PartVIIGrantAmount {get;}

}
/// IBlokRIA_E_VIII
[Guid("AC201807-5732-4A28-9CB8-AAC62A000376")]
[ComVisible(true)]
public interface IBlokRIA_E_VIII
{

	/// <summary>
	/// Part VIII has the same four member types, in the same order, as the start of Part IX, but
	/// without the trailing IPole_WartLogiczna.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_DataDDMMRRRR  PVIII_OKRESOD {get;}
	IPole_DataDDMMRRRR  PartVIIIPeriodTo {get;}
	IPole_Liczba  PartVIIIWorkTimeL {get;}
	IPole_Liczba  PartVIIIWorkTimeM {get;}

}
/// IBlokRIA_E_X
[Guid("AC201807-5732-4A28-9CB8-AAC62A000378")]
[ComVisible(true)]
public interface IBlokRIA_E_X
{

	/// <summary>
	/// Part X is the largest block here, with fifteen fields. PartXConditionCode1,
	/// PX_NAZWASTANSZWAR1 and PartXChangedConditionName1 are repeated with the suffix 2, so a third
	/// set would add three more slots.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_WartLogiczna  PX_STATUS_PODM {get;}
	IPole_DataDDMMRRRR  PX_OKRESOD {get;}
	IPole_DataDDMMRRRR  PX_OKRESDO {get;}
	IPole_WartLogiczna  PX_PRACAWPELWYM {get;}
	IPole_Liczba  PartXWorkTimeL {get;}
	IPole_Liczba  PartXWorkTimeM {get;}
	IPole_Tekst  PX_KODPRACYSZCHAR {get;}
	IPole_Tekst  PartXConditionCode1 {get;}
	IPole_Tekst  PX_NAZWASTANSZWAR1 {get;}
	IPole_Tekst  PartXChangedConditionName1 {get;}
	IPole_Tekst  PartXConditionCode2 {get;}
	IPole_Tekst  PX_NAZWASTANSZWAR2 {get;}
	IPole_Tekst  PartXChangedConditionName2 {get;}
	IPole_WartLogiczna  PX_DEPUTATWEGLOWY {get;}
	IPole_WartLogiczna  PX_ZATRUDNAKOLEI {get;}

}
/// IBlokRIA_E_XI
[Guid("AC201807-5732-4A28-9CB8-AAC62A000382")]
[ComVisible(true)]
public interface IBlokRIA_E_XI
{

	/// <summary>
	/// Part XI puts PXI_KODPRACY before the OD/DO date pair and the L/M IPole_Liczba pair used in
	/// Parts VIII and IX.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_Tekst  PXI_KODPRACY {get;}
	IPole_DataDDMMRRRR  PXI_OKRESOD {get;}
	IPole_DataDDMMRRRR  PXI_OKRESDO {get;}
	IPole_Liczba  PartXIWorkTimeL {get;}
	IPole_Liczba  PartXIWorkTimeM {get;}

}
/// IBlokRIA_E_XII
[Guid("AC201807-5732-4A28-9CB8-AAC62A000384")]
[ComVisible(true)]
public interface IBlokRIA_E_XII
{

	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_DataDDMMRRRR  PXII_DATAWYPELN {get;}

}
/// IBlokRPA_E_I
[Guid("AC201807-5732-4A28-9CB8-AAC62A000260")]
[ComVisible(true)]
public interface IBlokRPA_E_I
{

	/// <summary>
	/// PI_OKRESRAPORTU is the only IPole_DataMMRRRR member declared here, and it is paired with the
	/// IPole_Liczba PI_NRRAPORTU.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_Liczba  PI_NRRAPORTU {get;}
	IPole_DataMMRRRR  PI_OKRESRAPORTU {get;}

}
}
