/*
 * Declares the COM-visible interfaces for a document's blocks, so that COM clients and .NET code
 * reach blocks through the same contracts. Every interface starts with the same two settable
 * members: a reference to the owning IDokument and a 64-bit Id. Typed field objects follow, each
 * getter-only, covering text, logical values, numbers, amounts and dates of several formats.
 * Callers never replace a field object; they fetch it from the block and work with its value
 * through the field's own interface. The interfaces share no base type, so two blocks with
 * identical member lists are still unrelated types.
 */
using System;
using SYVAFEN.NARZEDZIA;
using System.Data.SqlClient;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// ComVisible exposes the interface to COM, and the Guid becomes its fixed interface identifier
    /// that COM clients bind to, so each interface here needs a Guid of its own. The default COM
    /// interface type is dual, so declaration order sets the vtable slot of every member.
    /// Reordering, inserting or removing members breaks early-bound clients built against the
    /// current layout unless the Guid changes as well.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000211")]
    public interface IBlokD_DOPWSWOSCH
    {
        /// <summary>
        /// ParentDocument has a setter, so a block can be attached to its document after it is
        /// created; the interface itself sets no rule about null or about re-attaching a block.
        /// </summary>
        IDokument ParentDocument { get; set; }
        /// <summary>
        /// Id is a long, which COM sees as a signed 8-byte integer; the interface says nothing
        /// about its uniqueness or how it is assigned.
        /// </summary>
        long Id { get; set; }
        IPole_WartLogiczna PA_1_ZGLDAPRSZW { get; }
        IPole_WartLogiczna PA_2_ZGLKORDAPRSZW { get; }
        IPole_Tekst PA_3_Pesel { get; }
        IPole_Tekst PA_4_NIP { get; }
        IPole_Tekst PA_5_RodzDok { get; }
        IPole_Tekst PA_6_SeriaNrDok { get; }
        IPole_Tekst PA_7_Nazwisko { get; }
        IPole_Tekst PA_8_ImiePierw { get; }
        IPole_DataDDMMRRRR PA_9_DataUrodz { get; }
        /// <summary>
        /// PB_1 is split into three text parts numbered _1 to _3. The same third part reappears as
        /// P1_3StNiep in IBlokD_TYUB, IBlokD_TYUBZ and IBlokD_WUBD.
        /// </summary>
        IPole_Tekst PB_1_1KodTytUb { get; }
        IPole_Tekst PB_1_2PrDoEm { get; }
        IPole_Tekst PB_1_3StNiep { get; }
        /// <summary>
        /// From here one group of five members repeats four times, starting at PB_2, PB_6, PB_10
        /// and PB_14: a text code, two DDMMRRRR dates, and two numbers split as _1 and _2. The
        /// group number steps by four, so the fourth group starts at 2 + 3 × 4 = 14 and ends at
        /// PB_17. A further group would need PB_18 to PB_21, added at the end of the interface to
        /// keep existing slots.
        /// </summary>
        IPole_Tekst PB_2_KODPRSZW { get; }
        IPole_DataDDMMRRRR PB_3_KODPRSZWOD { get; }
        IPole_DataDDMMRRRR PB_4_KODPRSZWDO { get; }
        IPole_Liczba PB_5_1WymCZPrL { get; }
        IPole_Liczba PB_5_2WymCZPrM { get; }
        IPole_Tekst PB_6_KODPRSZW { get; }
        IPole_DataDDMMRRRR PB_7_KODPRSZWOD { get; }
        IPole_DataDDMMRRRR PB_8_KODPRSZWDO { get; }
        IPole_Liczba PB_9_1WymCZPrL { get; }
        IPole_Liczba PB_9_2WymCZPrM { get; }
        IPole_Tekst PB_10_KODPRSZW { get; }
        IPole_DataDDMMRRRR PB_11_KODPRSZWOD { get; }
        IPole_DataDDMMRRRR PB_12_KODPRSZWDO { get; }
        IPole_Liczba PB_13_1WymCZPrL { get; }
        IPole_Liczba PB_13_2WymCZPrM { get; }
        IPole_Tekst PB_14_KODPRSZW { get; }
        IPole_DataDDMMRRRR PB_15_KODPRSZWOD { get; }
        IPole_DataDDMMRRRR PB_16_KODPRSZWDO { get; }
        IPole_Liczba PB_17_1WymCZPrL { get; }
        IPole_Liczba PB_17_2WymCZPrM { get; }
        /// <summary>
        /// This block declares PStatusPt before PStatusWr, while IBlokD_STS and IBlokIORB put
        /// PStatusWr first. Access by name is unaffected, but the two members occupy swapped slot
        /// positions in these interfaces.
        /// </summary>
        IPole_Tekst PStatusPt { get; }
        IPole_Tekst PStatusWr { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000213")]
    public interface IBlokD_DORB
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Tekst P1_NrRachunku { get; }
        IPole_WartLogiczna P2_CzyInneRach { get; }

    }

    /// <summary>
    /// IBlokD_DORCA, IBlokD_DORSA and IBlokD_DORZA declare the same members with the same types in
    /// the same order. They still have separate Guids and no common base, so code handling all
    /// three must test for each type separately.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000215")]
    public interface IBlokD_DORCA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Liczba P1_1IdRapS { get; }
        /// <summary>
        /// This date is an IPole_DataMMRRRR, not the IPole_DataDDMMRRRR used by most date fields in
        /// this file, so code writing dates must pick the field type per member.
        /// </summary>
        IPole_DataMMRRRR P1_2OkrRozl { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000217")]
    public interface IBlokD_DORG
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Liczba P1_1IDZGLOSZ { get; }
        /// <summary>
        /// P1_2OKRESZGL is an IPole_DataRRRR while P2_DataNadania is an IPole_DataDDMMRRRR, so this
        /// block mixes two date field types.
        /// </summary>
        IPole_DataRRRR P1_2OKRESZGL { get; }
        IPole_DataDDMMRRRR P2_DataNadania { get; }
        IPole_Tekst P3_NalepkaR { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000219")]
    public interface IBlokD_DORSA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Liczba P1_1IdRapS { get; }
        IPole_DataMMRRRR P1_2OkrRozl { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000221")]
    public interface IBlokD_DORZA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Liczba P1_1IdRapS { get; }
        IPole_DataMMRRRR P1_2OkrRozl { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000223")]
    public interface IBlokD_DOWL
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Tekst P1_KodTytWyrPl { get; }
        IPole_DataDDMMRRRR P2_DataWyrejest { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000225")]
    public interface IBlokD_DOWP
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_DataDDMMRRRR P1_DataPowsObUb { get; }
        IPole_WartLogiczna P2_OsZgPodlEm { get; }
        IPole_WartLogiczna P3_OsZgPodRen { get; }
        IPole_WartLogiczna P4_OsZgPodlCh { get; }
        IPole_WartLogiczna P5_OsZgPodlWyp { get; }

    }

    /// <summary>
    /// The IBlokD_DOZ blocks all end with a DDMMRRRR date named DataNadania and a text named
    /// NalepkaR, but at different positions: P1/P2 here, P2/P3 in IBlokD_DOZIPA, and P3/P4 in the
    /// other five. IBlokD_DORG also ends with this pair, as P2/P3. Generic code looking the pair up
    /// by name must allow for every one of these prefixes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000227")]
    public interface IBlokD_DOZCBA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_DataDDMMRRRR P1_DataNadania { get; }
        IPole_Tekst P2_NalepkaR { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000229")]
    public interface IBlokD_DOZIPA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Tekst P1_ZglZmDaOsPrawn { get; }
        IPole_DataDDMMRRRR P2_DataNadania { get; }
        IPole_Tekst P3_NalepkaR { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000231")]
    public interface IBlokD_DOZPF
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// The block holds one logical flag, one text, then the DataNadania and NalepkaR pair at P3
        /// and P4.
        /// </summary>
        IPole_WartLogiczna P1_ZglPlSklade { get; }
        IPole_Tekst P2_ZglZmDaPlatnik { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000233")]
    public interface IBlokD_DOZUA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_WartLogiczna P1_ZglDoUbSpolZdr { get; }
        IPole_Tekst P2_ZgZmKorOsUb { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000235")]
    public interface IBlokD_DOZWPA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_WartLogiczna P1_WyrPlOsPrawn { get; }
        IPole_WartLogiczna P2_KorDanychWyrPl { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000237")]
    public interface IBlokD_DOZWUA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// AgreementFlag and ReportCorrectionFlag fill the first two slots, ahead of
        /// P3_DataNadania, so they line up with P1 and P2 of the neighbouring blocks. Renaming them
        /// leaves vtable binding intact but changes the names that late-bound IDispatch clients
        /// resolve.
        /// </summary>
        IPole_WartLogiczna AgreementFlag { get; }
        IPole_WartLogiczna ReportCorrectionFlag { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000239")]
    public interface IBlokD_DOZZA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// As in IBlokD_DOZWUA, the first two members have no P-number prefix, while the date and
        /// text keep P3 and P4.
        /// </summary>
        IPole_WartLogiczna InsuranceReportFlag { get; }
        IPole_Tekst DataChangeReport { get; }
        IPole_DataDDMMRRRR P3_DataNadania { get; }
        IPole_Tekst P4_NalepkaR { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000241")]
    public interface IBlokD_INNI
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// IBlokD_INNI and IBlokINNI are different shapes. This one has a number, a text and an
        /// amount. IBlokINNI has a number, an amount, a text and an amount, so its amount
        /// P4_StopaSklWyp corresponds to P3_StopaSklWyp here.
        /// </summary>
        IPole_Liczba InsuranceNumber { get; }
        IPole_Tekst PaymentPlaceText { get; }
        IPole_Kwota P3_StopaSklWyp { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000243")]
    public interface IBlokD_IODZ
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Tekst ProfessionCode { get; }
        IPole_Tekst WorkCodeText { get; }
        /// <summary>
        /// The two dates have no P-number prefix, so their order in the form comes only from
        /// declaration order.
        /// </summary>
        IPole_DataDDMMRRRR PeriodOneFrom { get; }
        IPole_DataDDMMRRRR PeriodTwoTo { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000245")]
    public interface IBlokD_NSW
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Tekst PathNumberText { get; }

    }

    /// <summary>
    /// IBlokD_OPL1, IBlokD_OPL2, IBlokD_OPLR and IBlokD_OPLS each hold only P1_DataWypel as a
    /// DDMMRRRR date. They are four unrelated types, so code must test for each one.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000247")]
    public interface IBlokD_OPL1
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_DataDDMMRRRR P1_DataWypel { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000249")]
    public interface IBlokD_OPL2
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_DataDDMMRRRR P1_DataWypel { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000251")]
    public interface IBlokD_OPLR
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// IBlokOPL1 and IBlokOPLR declare this same single member, but IBlokOPL2 does not, because
        /// its date sits at P3.
        /// </summary>
        IPole_DataDDMMRRRR P1_DataWypel { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000253")]
    public interface IBlokD_OPLS
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_DataDDMMRRRR P1_DataWypel { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000255")]
    public interface IBlokD_PPDB
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// This block holds three texts followed by two DDMMRRRR dates, P4 and P5.
        /// </summary>
        IPole_Tekst P1_PodPozrolDzia { get; }
        IPole_Tekst P2_NrUprawnienia { get; }
        IPole_Tekst P3_NOrganuWydUpr { get; }
        IPole_DataDDMMRRRR P4_DataWydUpr { get; }
        IPole_DataDDMMRRRR P5_DataPowObUb { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000257")]
    public interface IBlokD_RIVDRA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// The two amounts are IPole_Kwota fields with no P-number prefix; nothing here links their
        /// values.
        /// </summary>
        IPole_Kwota RefundAmount { get; }
        IPole_Kwota PayableAmount { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000259")]
    public interface IBlokD_STS
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// PStatusWr comes first here, the reverse of IBlokD_DOPWSWOSCH, so the two blocks do not
        /// put these members in matching slots.
        /// </summary>
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000261")]
    public interface IBlokD_TYUB
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// IBlokD_TYUB and IBlokD_TYUBZ are identical in members and types. IBlokD_WUBD repeats the
        /// same three and adds a date and a text, but it does not inherit from either.
        /// </summary>
        IPole_Tekst TitleCode { get; }
        IPole_Tekst PensionEntitlementText { get; }
        IPole_Tekst P1_3StNiep { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000263")]
    public interface IBlokD_TYUBZ
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Tekst TitleCode { get; }
        IPole_Tekst PensionEntitlementText { get; }
        IPole_Tekst P1_3StNiep { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000265")]
    public interface IBlokD_WUBD
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Tekst TitleCode { get; }
        IPole_Tekst PensionEntitlementText { get; }
        IPole_Tekst P1_3StNiep { get; }
        /// <summary>
        /// These two members follow the three shared with IBlokD_TYUB, so they take the fourth and
        /// fifth field slots of IBlokD_WUBD.
        /// </summary>
        IPole_DataDDMMRRRR InsuranceStartDate { get; }
        IPole_Tekst IssuedTitleCode { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000267")]
    public interface IBlokD_ZDKRPS
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Tekst P1_RDzialPKD { get; }
        /// <summary>
        /// The two middle numbers have no prefix, while the first and last keep P1 and P4, so
        /// position is the only guide to their item numbers.
        /// </summary>
        IPole_Liczba ShortPayoutCount { get; }
        IPole_Liczba MonthlyPayoutCount { get; }
        IPole_Liczba P4_LZTrwaRzag { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000269")]
    public interface IBlokD_ZDRAV
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// The first two amounts have no prefix, and P3_KwZapl_viii keeps its number as the third
        /// amount.
        /// </summary>
        IPole_Kwota ContributionAmount { get; }
        IPole_Kwota ContributionFundAmount { get; }
        IPole_Kwota P3_KwZapl_viii { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000271")]
    public interface IBlokD_ZESKLFPOM
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Liczba P1_LPRSKLADFEP { get; }
        /// <summary>
        /// StatusCount holds the second slot between P1 and P3, so it is an IPole_Liczba at item 2.
        /// </summary>
        IPole_Liczba StatusCount { get; }
        IPole_Kwota P3_SSKLADFEP { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000273")]
    public interface IBlokD_ZSDRA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// This block holds seven amounts in slot order. Only P1, P2 and P6 keep numeric prefixes:
        /// P6_KwNalezWy is the sixth declared amount, and PaymentAmount fills the seventh.
        /// </summary>
        IPole_Kwota P1_KwSkladFPP { get; }
        IPole_Kwota P2_KwSkladFPUb { get; }
        IPole_Kwota ComponentAmountThree { get; }
        IPole_Kwota ComponentAmountFour { get; }
        IPole_Kwota ComponentAmountFive { get; }
        IPole_Kwota P6_KwNalezWy { get; }
        IPole_Kwota PaymentAmount { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000275")]
    public interface IBlokD_ZSDRAI
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// The 37 amounts follow a fixed grid. There are two sets, each of six rows (Total,
        /// Insured, Employer, Budget, Fund, Health) with three columns. Item n therefore sits at
        /// slot n, so inserting a member anywhere shifts every later number and every later COM
        /// slot.
        /// </summary>
        IPole_Kwota PensionContribTotal { get; }
        IPole_Kwota DisabilityContribTotal { get; }
        IPole_Kwota PensionDisabilityContribTotal { get; }
        IPole_Kwota PensionContribAmountInsured { get; }
        IPole_Kwota DisabilityContribAmountInsured { get; }
        /// <summary>
        /// P6 keeps its number as the third amount of the second row: 3 totals + 3 = 6.
        /// </summary>
        IPole_Kwota P6_SumaKwEmRFPUb { get; }
        IPole_Kwota PensionContribAmountEmployer { get; }
        IPole_Kwota DisabilityContribAmountEmployer { get; }
        IPole_Kwota PensionDisabilityAmountEmployer { get; }
        IPole_Kwota PensionContribAmountBudget { get; }
        IPole_Kwota DisabilityContribAmountBudget { get; }
        /// <summary>
        /// P12 is the third amount of the fourth row: 3 rows × 3 + 3 = 12.
        /// </summary>
        IPole_Kwota P12_SumaKwEmRPBP { get; }
        IPole_Kwota PensionContribAmountFund { get; }
        IPole_Kwota DisabilityContribAmountFund { get; }
        IPole_Kwota PensionDisabilityAmountFund { get; }
        IPole_Kwota PensionContribAmountHealth { get; }
        IPole_Kwota DisabilityContribAmountHealth { get; }
        IPole_Kwota PensionDisabilityAmountHealth { get; }
        /// <summary>
        /// The second set starts here at slot 19, which is 6 rows × 3 + 1.
        /// </summary>
        IPole_Kwota SicknessContribTotal { get; }
        IPole_Kwota AccidentContribTotal { get; }
        IPole_Kwota SicknessAccidentContribTotal { get; }
        IPole_Kwota SicknessContribAmountInsured { get; }
        IPole_Kwota AccidentContribAmountInsured { get; }
        IPole_Kwota SicknessAccidentAmountInsured { get; }
        IPole_Kwota SicknessContribAmountEmployer { get; }
        IPole_Kwota AccidentContribAmountEmployer { get; }
        IPole_Kwota SicknessAccidentAmountEmployer { get; }
        IPole_Kwota SicknessContribAmountBudget { get; }
        IPole_Kwota AccidentContribAmountBudget { get; }
        IPole_Kwota SicknessAccidentAmountBudget { get; }
        IPole_Kwota SicknessContribAmountFund { get; }
        IPole_Kwota AccidentContribAmountFund { get; }
        IPole_Kwota SicknessAccidentAmountFund { get; }
        IPole_Kwota SicknessContribAmountHealth { get; }
        IPole_Kwota AccidentContribAmountHealth { get; }
        IPole_Kwota SicknessAccidentAmountHealth { get; }
        /// <summary>
        /// P37 comes after both full sets: 6 × 3 + 6 × 3 = 36 amounts, so this is the 37th and last
        /// member.
        /// </summary>
        IPole_Kwota P37_KwSkSpol { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000277")]
    public interface IBlokD_ZWDRA
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Kwota WithdrawalAmountSicknessInsured { get; }
        IPole_Kwota AccruedResultSicknessAmount { get; }
        IPole_Kwota WithdrawalAmountAccidentInsured { get; }
        IPole_Kwota WithdrawalAmountFinalBudget { get; }
        /// <summary>
        /// P5 is the fifth amount, after four unprefixed ones declared in slot order.
        /// </summary>
        IPole_Kwota P5_LKwDoPotrDRA { get; }

    }

    /// <summary>
    /// IBlokIDO1 lacks the P4_DataPowObUb date that IBlokIDOP and IBlokINDNPL have, so its second
    /// logical flag is P4 here but P5 in those two. IBlokIDOP and IBlokINDNPL are themselves
    /// identical in members and types.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000375")]
    public interface IBlokIDO1
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_WartLogiczna P1_PlMaStPrChr { get; }
        IPole_DataDDMMRRRR P2_DataOtStPChr { get; }
        IPole_DataDDMMRRRR P3_DataUtrStPrCh { get; }
        IPole_WartLogiczna P4_AdrDzialnSied { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000377")]
    public interface IBlokIDOP
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_WartLogiczna P1_PlMaStPrChr { get; }
        IPole_DataDDMMRRRR P2_DataOtStPChr { get; }
        IPole_DataDDMMRRRR P3_DataUtrStPrCh { get; }
        IPole_DataDDMMRRRR P4_DataPowObUb { get; }
        IPole_WartLogiczna P5_AdrDzialnSied { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000379")]
    public interface IBlokINDNPL
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_WartLogiczna P1_PlMaStPrChr { get; }
        IPole_DataDDMMRRRR P2_DataOtStPChr { get; }
        IPole_DataDDMMRRRR P3_DataUtrStPrCh { get; }
        IPole_DataDDMMRRRR P4_DataPowObUb { get; }
        IPole_WartLogiczna P5_AdrDzialnSied { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000381")]
    public interface IBlokINN7
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Liczba P1_Lubezp { get; }
        IPole_Kwota P2_LPrNaPelnyW { get; }
        /// <summary>
        /// P3_PlMaStPrChr is an IPole_WartLogiczna here but an IPole_Tekst in IBlokINNI. Code that
        /// copies between the two blocks has to convert the value, not assign field to field.
        /// </summary>
        IPole_WartLogiczna P3_PlMaStPrChr { get; }
        IPole_Kwota P4_StopaSklWyp { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000383")]
    public interface IBlokINNI
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_Liczba P1_Lubezp { get; }
        IPole_Kwota P2_LPrNaPelnyW { get; }
        IPole_Tekst P3_PlMaStPrChr { get; }
        IPole_Kwota P4_StopaSklWyp { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000385")]
    public interface IBlokIODZ
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// Dates come in pairs numbered _1 and _2 under one item (P4, P7, P10). Each pair is
        /// declared right after a text code (P3, P6, P9), and P5 and P8 are single texts between
        /// them.
        /// </summary>
        IPole_Tekst P1_KodPokZPrac { get; }
        IPole_WartLogiczna P2_WspGospZPr { get; }
        IPole_Tekst P3_KodStNzdPra { get; }
        IPole_DataDDMMRRRR P4_1OkrNzdoPrOd { get; }
        IPole_DataDDMMRRRR P4_2OkrNzdoPrDo { get; }
        IPole_Tekst P5_KodZawodu { get; }
        IPole_Tekst P6_KodPrGorn { get; }
        IPole_DataDDMMRRRR P7_1OkrPrGorOd { get; }
        IPole_DataDDMMRRRR P7_2OkrPrGorDo { get; }
        IPole_Tekst P8_KodWyk { get; }
        IPole_Tekst P9_KodPrSzW { get; }
        IPole_DataDDMMRRRR P10_1OkrPrSzWOd { get; }
        IPole_DataDDMMRRRR P10_2OkrPrSzWDo { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000387")]
    public interface IBlokIORB
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// PStatusWr precedes PStatusPt, the same order as IBlokD_STS.
        /// </summary>
        IPole_Tekst P1_KodRodzZgl { get; }
        IPole_Tekst P2_NrRachunku { get; }
        IPole_Tekst PStatusWr { get; }
        IPole_Tekst PStatusPt { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000389")]
    public interface IBlokKNDK
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// The block holds four amounts, P1 to P4, in declaration order.
        /// </summary>
        IPole_Kwota P1_KwDoplNaUbSpol { get; }
        IPole_Kwota P2_KwDoplNaUbZdr { get; }
        IPole_Kwota P3_KwDopFPiFGSP { get; }
        IPole_Kwota P4_LKwDoplat { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000391")]
    public interface IBlokLSKD
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// This block has only one field: a single amount at P1.
        /// </summary>
        IPole_Kwota P1_LSumaKwDoZapl { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201806-5732-4A28-9CB8-AAC62A000407")]
    public interface IBlokNRS
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// The first text field is paired with an IPole_Liczba, where IBlokD_DORB pairs its first
        /// text with a logical field. The extra underscore in P1_1_ differs from the P1_1 form used
        /// elsewhere, so matching by name must use it as it stands.
        /// </summary>
        IPole_Tekst P1_1_Nr_Rach_Bank { get; }
        IPole_Liczba P2_Zakres { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000393")]
    public interface IBlokNSW
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// IBlokNSW and IBlokD_NSW both hold a single text field but name it differently
        /// (PNrSciezWyl and PathNumberText), so shared code must look it up per type.
        /// </summary>
        IPole_Tekst PNrSciezWyl { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000395")]
    public interface IBlokOPL1
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_DataDDMMRRRR P1_DataWypel { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000397")]
    public interface IBlokOPL2
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// Unlike IBlokD_OPL2 with a single P1 date, this block puts two numbers first, so its date
        /// is P3_DataWypel and no P1_DataWypel member exists here.
        /// </summary>
        IPole_Liczba P1_LZalZBA { get; }
        IPole_Liczba P2_LZalZAA { get; }
        IPole_DataDDMMRRRR P3_DataWypel { get; }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000399")]
    public interface IBlokOPLR
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        /// <summary>
        /// This shape matches IBlokOPL1 and IBlokD_OPLR: one DDMMRRRR date at P1, in a separate,
        /// unrelated interface.
        /// </summary>
        IPole_DataDDMMRRRR P1_DataWypel { get; }

    }


}
