/*
 * Declares three COM-visible interfaces: a block of fields and two document interfaces that group
 * blocks, one of which returns that block as SectionIIIRca. Each interface carries a fixed Guid,
 * so COM clients bind to it by that identity and by the order of its members. Field properties are
 * get-only and return IPole_* objects, so callers read or change a value through the returned
 * object rather than replacing it. Only ParentDocument, Id and WeryfikujWielokrotny have setters,
 * and a document reaches its blocks through get-only section properties.
 */
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.DrameroDeclarations
{
/// IBlokRCA_G_III
[Guid("AC202210-5732-4A28-9CB8-AAC62A000185")]
[ComVisible(true)]
public interface IBlokRCA_G_III
{

	/// <summary>
	/// ParentDocument and Id lead the block and are its only settable members. Every member after
	/// them is a get-only field, so new fields belong at the end, where they leave the slots of
	/// existing members unchanged.
	/// </summary>
	IDokument  ParentDocument {get; set;}
	long  Id {get; set;}
	IPole_Tekst  PartASurname {get;}
	IPole_Tekst  PA_2_ImiePierw {get;}
	IPole_Tekst  PartAIdType {get;}
	IPole_Tekst  PA_4_Identyfik {get;}
	IPole_Tekst  PartBTitleCode {get;}
	IPole_Tekst  PartBEmploymentRight {get;}
	IPole_Tekst  PB_1_3StNiep {get;}
	IPole_Tekst  PartBInsuranceInfo {get;}
	/// <summary>
	/// PartBRequiredTimeL and PartBRequiredTimeM are the only IPole_Liczba members in the block.
	/// The same L and M pairing reappears as PartIXWorkTimeL and PartIXWorkTimeM in IBlokRIA_E_IX.
	/// </summary>
	IPole_Liczba  PartBRequiredTimeL {get;}
	IPole_Liczba  PartBRequiredTimeM {get;}
	IPole_Kwota  PartBBaseEmployeePension {get;}
	IPole_Kwota  PartBBaseSickness {get;}
	IPole_Kwota  PartBBaseAccident {get;}
	IPole_Kwota  PartBContribEmployeePension {get;}
	IPole_Kwota  PartBContribEmployeeDisability {get;}
	IPole_Kwota  PartBContribEmployeeSickness {get;}
	IPole_Kwota  PartBContribEmployeeAccident {get;}
	IPole_Kwota  PartBContribEmployerPension {get;}
	IPole_Kwota  PartBContribEmployerDisability {get;}
	IPole_Kwota  PartBContribEmployerSickness {get;}
	IPole_Kwota  PartBContribEmployerAccident {get;}
	IPole_Kwota  PartBContribPensionBasic {get;}
	IPole_Kwota  PartBContribDisabilityBasic {get;}
	IPole_Kwota  PartBContribSicknessBasic {get;}
	IPole_Kwota  PartBContribAccidentBasic {get;}
	IPole_Kwota  PB_19_KwSklEPFRON_r {get;}
	IPole_Kwota  PB_20_KwSklRPFRON_r {get;}
	IPole_Kwota  PB_21_KwSklCHPFRON_r {get;}
	IPole_Kwota  PB_22_KwSklWYPFRON_r {get;}
	IPole_Kwota  PartBContribPensionFund {get;}
	IPole_Kwota  PartBContribDisabilityFund {get;}
	IPole_Kwota  PartBContribSicknessFund {get;}
	IPole_Kwota  PartBContribAccidentFund {get;}
	IPole_Kwota  PB_27_KwObProgE {get;}
	IPole_Kwota  PartIIIEmployeeCapitalPlan {get;}
	IPole_Kwota  PIII_LACZKWOTASKLAD {get;}
	IPole_Kwota  PartCBaseHealth {get;}
	IPole_Kwota  PartCContribHealthEmployer {get;}
	IPole_Kwota  PartCContribHealthBasic {get;}
	IPole_Kwota  PartCContribHealthEmployee {get;}
	IPole_Kwota  PartCContribHealthFund {get;}
	IPole_Kwota  PartDPaidParental {get;}
	IPole_Kwota  PartDPaidChildcare {get;}
	IPole_Kwota  PartDPaidCare {get;}
	IPole_Kwota  PartDTotalPaid {get;}
	/// <summary>
	/// From here the Part III members mostly come in groups opened by an IPole_WartLogiczna flag.
	/// For example, PIII_CZYOPODATK_SKALA is followed by three IPole_Kwota members ending in
	/// _SKALA, and the _LINIOWY and _KARTA groups have the same shape.
	/// </summary>
	IPole_WartLogiczna  PIII_CZYOPODATK_SKALA {get;}
	IPole_Kwota  PIII_KWOTADOCHODUMP_SKALA {get;}
	IPole_Kwota  PIII_PODSTWYMSKLZDR_SKALA {get;}
	IPole_Kwota  PIII_KWOTASKLADKI_SKALA {get;}
	IPole_WartLogiczna  PIII_CZYOPODATK_LINIOWY {get;}
	IPole_Kwota  PIII_KWOTADOCHODUMP_LINIOWY {get;}
	IPole_Kwota  PIII_PODSTWYMSKLZDR_LINIOWY {get;}
	IPole_Kwota  PIII_KWOTASKLADKI_LINIOWY {get;}
	IPole_WartLogiczna  PIII_CZYOPODATK_KARTA {get;}
	IPole_Kwota  PIII_PODSTWYMSKLZDR_KARTA {get;}
	IPole_Kwota  PIII_KWOTASKLADKI_KARTA {get;}
	IPole_WartLogiczna  PIII_CZYOPODATK_RYCZALT {get;}
	IPole_Kwota  PIII_SUMAPRZYCHODOWBRK {get;}
	IPole_WartLogiczna  PIII_CZYOPLACANIESKLPRK {get;}
	IPole_Kwota  PIII_KWOTAPRZYCHODOWURK {get;}
	IPole_Kwota  PIII_PODSTWYMSKLZDR_RYCZALT {get;}
	IPole_Kwota  PIII_KWOTASKLADKI_RYCZALT {get;}
	IPole_WartLogiczna  PIII_CZY_BEZ_OPODATK {get;}
	IPole_Kwota  PIII_PODSTWYMSKLZDR_BEZOP {get;}
	IPole_Kwota  PIII_KWOTASKLADKI_BEZOP {get;}
	/// <summary>
	/// PartIIIYear is the block's only date member and uses IPole_DataRRRR.
	/// </summary>
	IPole_DataRRRR  PartIIIYear {get;}
	IPole_WartLogiczna  PartIIIChangeJan2022 {get;}
	IPole_WartLogiczna  PartIIIChangeJul2022 {get;}
	/// <summary>
	/// PIII_SKALA_JEST heads the seven IPole_Kwota members with the PIII_SKALA_ prefix.
	/// PIII_LIN_JEST and PIII_RYCZ_JEST below open their own groups, each of which ends with an
	/// English-named refund member.
	/// </summary>
	IPole_WartLogiczna  PIII_SKALA_JEST {get;}
	IPole_Kwota  PIII_SKALA_DOCHOD {get;}
	IPole_Kwota  PIII_SKALA_PODATEK {get;}
	IPole_Kwota  PIII_SKALA_PODSTAWA {get;}
	IPole_Kwota  PIII_SKALA_SKLADKA {get;}
	IPole_Kwota  PIII_SKALA_SUMA_Z_DOK {get;}
	IPole_Kwota  PIII_SKALA_DOPLATA {get;}
	IPole_Kwota  PIII_SKALA_ZWROT {get;}
	IPole_WartLogiczna  PIII_LIN_JEST {get;}
	IPole_Kwota  PIII_LIN_DOCHOD {get;}
	IPole_Kwota  PIII_LIN_PODSTAWA {get;}
	IPole_Kwota  PIII_LIN_SKLADKA {get;}
	IPole_Kwota  PIII_LIN_SUMA_Z_DOK {get;}
	IPole_Kwota  PIII_LIN_DOPLATA {get;}
	IPole_Kwota  PartIIIFlatRefund {get;}
	IPole_WartLogiczna  PIII_RYCZ_JEST {get;}
	IPole_Kwota  PIII_RYCZ_PRZYCHOD {get;}
	IPole_Kwota  PIII_RYCZ_PODSTAWA {get;}
	IPole_Kwota  PIII_RYCZ_SKLADKA {get;}
	IPole_Kwota  PIII_RYCZ_SUMA_Z_DOK {get;}
	IPole_Kwota  PIII_RYCZ_DOPLATA {get;}
	IPole_Kwota  PartIIILumpSumRefund {get;}
	IPole_Kwota  PIII_LACZ_DOPLATA {get;}
	IPole_Kwota  PIII_LACZ_ZWROT {get;}
	/// <summary>
	/// The block ends with three IPole_Tekst members, and Field103CalcPathNumber is the final slot
	/// of the interface.
	/// </summary>
	IPole_Tekst  P101_StatusWr {get;}
	IPole_Tekst  P102_StatusPt {get;}
	IPole_Tekst  Field103CalcPathNumber {get;}

}
/// IDrameroDraDocument
[Guid("AC202210-5732-4A28-9CB8-AAC62A000557")]
[ComVisible(true)]
public interface IDrameroDraDocument
{

	/// <summary>
	/// The same Id and WeryfikujWielokrotny pair opens IDrameroRcaDocument. Keep them first in both
	/// documents so that their slots line up.
	/// </summary>
	long  Id {get; set;}
	bool  WeryfikujWielokrotny {get; set;}
	IBlokD_DADRA  I_D_DADRA {get;}
	IBlokD_DIPL  II_D_DIPL {get;}
	IBlokD_INNI  III_D_INNI {get;}
	IBlokD_ZSDRAI  SectionIVZsdrai {get;}
	IBlokD_ZWDRA  SectionVZwdra {get;}
	IBlokD_ZSDRA  SectionVIZsdra {get;}
	IBlokD_ZDRAV  SectionVIIZdrav {get;}
	IBlokD_ZESKLFPOM  SectionVIIIZeskfpom {get;}
	SYVAFEN.KLIENT.WEBWRF7.IBlokE_RIXDRA  IX_E_RIXDRA {get;}
	IBlokD_DDDU  SectionXDddu {get;}
	SYVAFEN.KLIENT.WEBWRF11.IBlok_ZDR  SectionXIHealth {get;}
	IBlokG_ZDRR  SectionXIIHealthG {get;}
	IBlokD_OPLS  XIII_D_OPLS {get;}
	IBlokD_STS  SectionXIVSts {get;}
	IBlokD_NSW  SectionXVNsw {get;}

}
/// IDrameroRcaDocument
[Guid("AC202210-5732-4A28-9CB8-AAC62A000537")]
[ComVisible(true)]
public interface IDrameroRcaDocument
{

	long  Id {get; set;}
	bool  WeryfikujWielokrotny {get; set;}
	/// <summary>
	/// Five blocks follow the shared header here. II_D_DIPL and the IBlokD_STS section use the same
	/// types as in IDrameroDraDocument, while SectionIIIRca returns IBlokRCA_G_III declared above.
	/// </summary>
	IBlokD_DORCA  I_D_DORCA {get;}
	IBlokD_DIPL  II_D_DIPL {get;}
	IBlokRCA_G_III  SectionIIIRca {get;}
	IBlokD_OPLR  SectionIVOplr {get;}
	IBlokD_STS  SectionVIIISts {get;}

}
}
