/*
 * Defines COM-visible holders for form blocks and for four document types built from such blocks.
 * Each block class derives from DaneBloku, creates its typed field objects as field initializers,
 * exposes them through getter-only interface properties, and in its constructor stores the symbol
 * it is given and sets its own TypBloku value. Each document class derives from Dokument, sets its
 * Typ, builds its blocks with Roman-numeral symbols, points every block's ParentDocument back at
 * itself, and only then calls ZbierzPolaDokumentu(this). No property has a setter and no member
 * here reassigns a field after construction, so a block's field objects and a document's blocks
 * stay the same for the object's lifetime.
 */
using System;
using System.Runtime.InteropServices;



namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Exposed to COM with IBlokWUBD as its default interface and a fixed GUID as its class
    /// identifier. The GUIDs in this file share one prefix and step by two in the final digits from
    /// class to class, so a new class needs an unused value, and changing an existing one changes
    /// the identity that registered COM clients look up.
    /// </summary>
    [ComVisible(true),
     ComDefaultInterface(typeof(IBlokWUBD)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000422")]
    public class BlokWUBD : DaneBloku, IBlokWUBD
    {
        #region Zmienne Interface'a

        /// <summary>
        /// The second and third constructor arguments follow the P-number in each field name: P1_1
        /// passes 1, 1 and P1_2 passes 1, 2, while fields with no sub-number, such as P2, pass 0 as
        /// the third argument. Keep these arguments in step with the name when adding or
        /// renumbering a field.
        /// </summary>
        private T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
        private T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
        private T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
        /// <summary>
        /// From here the fields repeat as groups of three, one logical, one date and one T_SLOWNIK,
        /// at positions P2-P4, P5-P7, P8-P10, P11-P13 and P14-P16. Within every group the first
        /// argument is 1 for the logical field, 8 for the date field and 3 for the T_SLOWNIK field.
        /// </summary>
        private T_LOGICZNE m_P2_RodzajUbEm = new T_LOGICZNE(1, 2, 0, 0, "");
        private T_DATA_DDMMRRRR m_P3_OdDniaUbEm = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        private T_SLOWNIK m_P4_KodTytWyrUb = new T_SLOWNIK(3, 4, 0, 0, ""); 
        private T_LOGICZNE m_P5_RodzajUbR = new T_LOGICZNE(1, 5, 0, 0, "");
        private T_DATA_DDMMRRRR m_P6_OdDniaUbR = new T_DATA_DDMMRRRR(8, 6, 0, 0, "");
        private T_SLOWNIK m_P7_KodTytWyrUb = new T_SLOWNIK(3, 7, 0, 0, "");
        private T_LOGICZNE m_P8_RodzajUbCh = new T_LOGICZNE(1, 8, 0, 0, "");
        private T_DATA_DDMMRRRR m_P9_OdDniaUbCh = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");
        private T_SLOWNIK m_P10_KodTytWyrUb = new T_SLOWNIK(3, 10, 0, 0, "");
        private T_LOGICZNE m_P11_RodzajUbWyp = new T_LOGICZNE(1, 11, 0, 0, "");
        private T_DATA_DDMMRRRR m_P12_OdDniaWyp = new T_DATA_DDMMRRRR(8, 12, 0, 0, "");
        private T_SLOWNIK m_P13_KodTytWyrUb = new T_SLOWNIK(3, 13, 0, 0, "");
        private T_LOGICZNE m_P14_RodzajUbZdr = new T_LOGICZNE(1, 14, 0, 0, "");
        private T_DATA_DDMMRRRR m_P15_OdDniaZUbZdr = new T_DATA_DDMMRRRR(8, 15, 0, 0, ""); 
        private T_SLOWNIK m_P16_KodTytWyrUb = new T_SLOWNIK(3, 16, 0, 0, ""); 

        #endregion
        
        /// <summary>
        /// Each property returns the backing field typed as an interface. T_SLOWNIK fields are
        /// handed out as IPole_Tekst, so callers reach them only through the text interface;
        /// logical and date fields use their own interfaces.
        /// </summary>
        public IPole_Tekst InsuranceTitleCode { get { return m_P1_1KodTytUb; } }
        public IPole_Tekst EmploymentRightsFrom { get { return m_P1_2PrDoEm; } }
        /// <summary>
        /// This property keeps the field's own abbreviation as its name rather than a descriptive
        /// one, so search by the backing field when tracing where P1_3 is used.
        /// </summary>
        public IPole_Tekst P1_3StNiep { get { return m_P1_3StNiep; } }
        public IPole_WartLogiczna EmploymentInsuranceKind { get { return m_P2_RodzajUbEm; } }
        public IPole_DataDDMMRRRR EmploymentInsuranceFromDate { get { return m_P3_OdDniaUbEm; } }
        public IPole_Tekst EmploymentTitleCode { get { return m_P4_KodTytWyrUb; } }
        public IPole_WartLogiczna DisabilityInsuranceKind { get { return m_P5_RodzajUbR; } }
        public IPole_DataDDMMRRRR DisabilityInsuranceFromDate { get { return m_P6_OdDniaUbR; } }
        public IPole_Tekst DisabilityTitleCode { get { return m_P7_KodTytWyrUb; } }
        public IPole_WartLogiczna SicknessInsuranceKind { get { return m_P8_RodzajUbCh; } }
        public IPole_DataDDMMRRRR SicknessInsuranceFromDate { get { return m_P9_OdDniaUbCh; } }
        public IPole_Tekst SicknessTitleCode { get { return m_P10_KodTytWyrUb; } }
        public IPole_WartLogiczna AccidentInsuranceKind { get { return m_P11_RodzajUbWyp; } }
        public IPole_DataDDMMRRRR AccidentInsuranceFromDate { get { return m_P12_OdDniaWyp; } }
        public IPole_Tekst AccidentTitleCode { get { return m_P13_KodTytWyrUb; } }
        public IPole_WartLogiczna HealthInsuranceKind { get { return m_P14_RodzajUbZdr; } }
        public IPole_DataDDMMRRRR HealthInsuranceFromDate { get { return m_P15_OdDniaZUbZdr; } }
        public IPole_Tekst HealthTitleCode { get { return m_P16_KodTytWyrUb; } }  


        /// <summary>
        /// Passes false to the base constructor, then records the symbol and block type. Every
        /// block class in this file repeats this same constructor and differs only in the
        /// enTypBloku value it sets.
        /// </summary>
        public BlokWUBD(string i_symbol) : base (false)
        { 
            Symbol = i_symbol;
            this.TypBloku = enTypBloku.tbWUBD;
        }
    }

    /// <summary>
    /// Holds one T_LANCUCH_LICZBYZNAKI field and three NumberField counts, exposed to COM through
    /// IWorkforceBlock. Its constructor sets TypBloku to tbZDKRPS, so any code that branches on
    /// TypBloku sees this class under that value.
    /// </summary>
    [ComVisible(true),
     ComDefaultInterface(typeof(IWorkforceBlock)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000424")]
    public class WorkforceBlock : DaneBloku, IWorkforceBlock
    {
        #region Zmienne Interface'a

        T_LANCUCH_LICZBYZNAKI m_P1_RDzialPKD = new T_LANCUCH_LICZBYZNAKI(5, 1, 0, 0, "");
        /// <summary>
        /// The three NumberField counts all pass 6 as their first argument and take positions 2 to
        /// 4, after the text field at position 1.
        /// </summary>
        NumberField m_P2_LPSzkWyp = new NumberField(6, 2, 0, 0, "");
        NumberField m_P3_LPSzWypSmc = new NumberField(6, 3, 0, 0, ""); 
        NumberField m_P4_LZTrwaRzag = new NumberField(6, 4, 0, 0, ""); 

        #endregion

        /// <summary>
        /// P1_RDzialPKD is exposed as IPole_Tekst while the three counts use IPole_Liczba, matching
        /// the types of the fields above.
        /// </summary>
        public IPole_Tekst P1_RDzialPKD { get { return m_P1_RDzialPKD; } }
        public IPole_Liczba TrainingStaffCount { get { return m_P2_LPSzkWyp; } }
        public IPole_Liczba DismissedStaffCount {get { return m_P3_LPSzWypSmc; } }
        public IPole_Liczba P4_LZTrwaRzag { get { return m_P4_LZTrwaRzag; } }

        public WorkforceBlock(string i_symbol) : base (false)
        { 
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbZDKRPS;
        }
    }

    /// <summary>
    /// Holds three AmountField values exposed through IBlokZDRAV and sets TypBloku to tbZDRAV.
    /// </summary>
    [ComVisible(true),
     ComDefaultInterface(typeof(IBlokZDRAV)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000426")]
    public class BlokZDRAV : DaneBloku, IBlokZDRAV
    {
        #region Zmienne Interface'a

        AmountField m_P1_KwNalSklFP = new AmountField(10, 1, 0, 0, "");
        AmountField m_P2_KwNalSkFGSP = new AmountField(10, 2, 0, 0, "");
        /// <summary>
        /// In each block made up only of AmountField values (this one, BlokZSDRA, BlokZSDRAI and
        /// BlokZWDRA), every field passes 10 as its first argument except the last one, which
        /// passes 11. Here that is position 3.
        /// </summary>
        AmountField m_P3_KwZapl_viii = new AmountField(11, 3, 0, 0, "");

        #endregion

        /// <summary>
        /// P3 keeps its field abbreviation as the property name while the first two properties have
        /// descriptive names.
        /// </summary>
        public IPole_Kwota ContributionDueFP { get { return m_P1_KwNalSklFP; } }
        public IPole_Kwota ContributionDueFGSP { get { return m_P2_KwNalSkFGSP; } }
        public IPole_Kwota P3_KwZapl_viii { get { return m_P3_KwZapl_viii; } }

        public BlokZDRAV(string i_symbol) : base (false)
        { 
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbZDRAV;
        }
    }

    /// <summary>
    /// Holds four AmountField values exposed through IBlokZSDRA and sets TypBloku to tbZSDRA.
    /// </summary>
    [ComVisible(true),
     ComDefaultInterface(typeof(IBlokZSDRA)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000428")]
    public class BlokZSDRA : DaneBloku, IBlokZSDRA
    {
        #region Zmienne Interface'a

        AmountField m_P1_KwSkDPrzPl = new AmountField(10, 1, 0, 0, "");
        AmountField m_P2_KwSkladFPFK = new AmountField(10, 2, 0, 0, "");
        AmountField m_P3_KwNalezWy = new AmountField(10, 3, 0, 0, "");
        /// <summary>
        /// As the final field of this block, position 4 passes 11 as its first argument where
        /// positions 1 to 3 pass 10.
        /// </summary>
        AmountField m_P4_KwZap = new AmountField(11, 4, 0, 0, "");

        #endregion

        public IPole_Kwota ContributionPrimaryPaid { get { return m_P1_KwSkDPrzPl; } }
        public IPole_Kwota ContributionFPFK { get { return m_P2_KwSkladFPFK; } }
        public IPole_Kwota P3_KwNalezWy { get { return m_P3_KwNalezWy; } }
        public IPole_Kwota ContributionAdvanced { get { return m_P4_KwZap; } }

        public BlokZSDRA(string i_symbol) : base (false)
        { 
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbZSDRA;
        }
    }

    /// <summary>
    /// Declares ISectionZsdrai as its COM default interface and sets TypBloku to tbZSDRAI. It is
    /// the largest block in this file, with thirty-two amount fields.
    /// </summary>
    [ComVisible(true),
     ComDefaultInterface(typeof(ISectionZsdrai)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000430")]
    public class BlokZSDRAI : DaneBloku, ISectionZsdrai
    {
        #region Zmienne Interface'a

        /// <summary>
        /// Positions run 1 to 32 without gaps, and each field's name begins with its own position
        /// number, so a new field between two others would mean renumbering every later field and
        /// its name.
        /// </summary>
        AmountField m_P1_SSklUbEm = new AmountField(10, 1, 0, 0, "");
        AmountField m_P2_SSklUbR = new AmountField(10, 2, 0, 0, "");
        AmountField m_P3_SSklUbEmR = new AmountField(10, 3, 0, 0, "");
        AmountField m_P4_KwSkEmFUbD = new AmountField(10, 4, 0, 0, ""); 
        AmountField m_P5_KwSkRenFUb = new AmountField(10, 5, 0, 0, ""); 
        AmountField m_P6_SumaKwEmRFPUb = new AmountField(10, 6, 0, 0, ""); 
        AmountField m_P7_KwSkEmFPl = new AmountField(10, 7, 0, 0, ""); 
        AmountField m_P8_KwSkRenFPl = new AmountField(10, 8, 0, 0, ""); 
        AmountField m_P9_SKwEmIRenPPl = new AmountField(10, 9, 0, 0, ""); 
        AmountField m_P10_KwSkEmBPD = new AmountField(10, 10, 0, 0, ""); 
        AmountField m_P11_KwSkRenFBP = new AmountField(10, 11, 0, 0, ""); 
        AmountField m_P12_SumaKwEmRPBP = new AmountField(10, 12, 0, 0, ""); 
        AmountField m_P13_KwSkEmFPf = new AmountField(10, 13, 0, 0, ""); 
        AmountField m_P14_KwSkRenFPf = new AmountField(10, 14, 0, 0, ""); 
        AmountField m_P15_SKwEmIRenPPf = new AmountField(10, 15, 0, 0, ""); 
        AmountField m_P16_KwSkEmFKD = new AmountField(10, 16, 0, 0, ""); 
        AmountField m_P17_KwSkRenFFK = new AmountField(10, 17, 0, 0, ""); 
        AmountField m_P18_SKwEmIRenPFK = new AmountField(10, 18, 0, 0, ""); 
        AmountField m_P19_SSklUbCh = new AmountField(10, 19, 0, 0, ""); 
        AmountField m_P20_SSklUbWyp = new AmountField(10, 20, 0, 0, ""); 
        AmountField m_P21_SSklUbChWyp = new AmountField(10, 21, 0, 0, ""); 
        AmountField m_P22_KwSkChUbD = new AmountField(10, 22, 0, 0, ""); 
        AmountField m_P23_KwSkWFUb = new AmountField(10, 23, 0, 0, ""); 
        AmountField m_P24_SKwChIWypPUb = new AmountField(10, 24, 0, 0, ""); 
        AmountField m_P25_KwSkWFPl = new AmountField(10, 25, 0, 0, ""); 
        AmountField m_P26_SKwChIWypPPl = new AmountField(10, 26, 0, 0, ""); 
        AmountField m_P27_KwSkChFPf = new AmountField(10, 27, 0, 0, ""); 
        AmountField m_P28_KwSkWFPf = new AmountField(10, 28, 0, 0, ""); 
        AmountField m_P29_SKwChIWypPPf = new AmountField(10, 29, 0, 0, ""); 
        AmountField m_P30_KwSkWFFK = new AmountField(10, 30, 0, 0, ""); 
        AmountField m_P31_SKwChIWypPFK = new AmountField(10, 31, 0, 0, ""); 
        /// <summary>
        /// Only this last field, at position 32, passes 11 as its first argument.
        /// </summary>
        AmountField m_P32_KwSkSpol = new AmountField(11, 32, 0, 0, ""); 

        #endregion

        /// <summary>
        /// Property names are mostly descriptive, but P6, P12 and P32 keep the field abbreviation
        /// as their name, so look up the backing field to find each value.
        /// </summary>
        public IPole_Kwota TotalInsuranceEmployee { get { return m_P1_SSklUbEm; } }
        public IPole_Kwota TotalInsuranceDisability { get { return m_P2_SSklUbR; } }
        public IPole_Kwota TotalInsuranceEmployeeDisability { get { return m_P3_SSklUbEmR; } }
        public IPole_Kwota EmployeeFundContribDisabilityD { get { return m_P4_KwSkEmFUbD; } }
        public IPole_Kwota PensionFundContribDisability { get { return m_P5_KwSkRenFUb; } }
        public IPole_Kwota P6_SumaKwEmRFPUb { get { return m_P6_SumaKwEmRFPUb; } }
        public IPole_Kwota EmployeeFundContribPl { get { return m_P7_KwSkEmFPl; } }
        public IPole_Kwota PensionFundContribPl { get { return m_P8_KwSkRenFPl; } }
        public IPole_Kwota TotalEmployeePensionPl { get { return m_P9_SKwEmIRenPPl; } }
        public IPole_Kwota EmployeeFundContribBPD { get { return m_P10_KwSkEmBPD; } }
        public IPole_Kwota PensionFundContribBP { get { return m_P11_KwSkRenFBP; } }
        public IPole_Kwota P12_SumaKwEmRPBP { get { return m_P12_SumaKwEmRPBP; } }
        public IPole_Kwota EmployeeFundContribPf { get { return m_P13_KwSkEmFPf; } }
        public IPole_Kwota PensionFundContribPf { get { return m_P14_KwSkRenFPf; } }
        public IPole_Kwota TotalEmployeePensionPf { get { return m_P15_SKwEmIRenPPf; } }
        public IPole_Kwota EmployeeFundContribKD { get { return m_P16_KwSkEmFKD; } }
        public IPole_Kwota PensionFundContribFK { get { return m_P17_KwSkRenFFK; } }
        public IPole_Kwota TotalEmployeePensionFK { get { return m_P18_SKwEmIRenPFK; } }
        public IPole_Kwota TotalInsuranceSickness { get { return m_P19_SSklUbCh; } }
        public IPole_Kwota TotalInsuranceAccident { get { return m_P20_SSklUbWyp; } }
        public IPole_Kwota TotalInsuranceSicknessAccident { get { return m_P21_SSklUbChWyp; } }
        public IPole_Kwota SicknessContribD { get { return m_P22_KwSkChUbD; } }
        public IPole_Kwota AccidentFundContribUb { get { return m_P23_KwSkWFUb; } }
        public IPole_Kwota TotalSicknessAccidentUb { get { return m_P24_SKwChIWypPUb; } }
        public IPole_Kwota AccidentFundContribPl { get { return m_P25_KwSkWFPl; } }
        public IPole_Kwota TotalSicknessAccidentPl { get { return m_P26_SKwChIWypPPl; } }
        public IPole_Kwota SicknessFundContribPf { get { return m_P27_KwSkChFPf; } }
        public IPole_Kwota AccidentFundContribPf { get { return m_P28_KwSkWFPf; } }
        public IPole_Kwota TotalSicknessAccidentPf { get { return m_P29_SKwChIWypPPf; } }
        public IPole_Kwota AccidentFundContribFK { get { return m_P30_KwSkWFFK; } }
        public IPole_Kwota TotalSicknessAccidentFK { get { return m_P31_SKwChIWypPFK; } }
        public IPole_Kwota P32_KwSkSpol { get { return m_P32_KwSkSpol; } }

        public BlokZSDRAI(string i_symbol) : base (false)
        { 
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbZSDRAI;
        }
    }

    /// <summary>
    /// Holds five AmountField values exposed through IBlokZWDRA and sets TypBloku to tbZWDRA.
    /// </summary>
    [ComVisible(true),
     ComDefaultInterface(typeof(IBlokZWDRA)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000432")]
    public class BlokZWDRA : DaneBloku, IBlokZWDRA
    {
        #region Zmienne Interface'a

        AmountField m_P1_KwWypSwZUbCh = new AmountField(10, 1, 0, 0, "");
        AmountField m_P2_KwNalWynCh = new AmountField(10, 2, 0, 0, "");
        AmountField m_P3_KwWypSwZUbWyp = new AmountField(10, 3, 0, 0, "");
        AmountField m_P4_KwWypSwFinPBP = new AmountField(10, 4, 0, 0, "");
        /// <summary>
        /// Position 5 is the last field and passes 11 as its first argument, while positions 1 to 4
        /// pass 10.
        /// </summary>
        AmountField m_P5_LKwDoPotrDRA = new AmountField(11, 5, 0, 0, "");

        #endregion

        public IPole_Kwota BenefitPaidSickness { get { return m_P1_KwWypSwZUbCh; } }
        public IPole_Kwota BenefitDueResult { get { return m_P2_KwNalWynCh; } }
        public IPole_Kwota BenefitPaidAccident { get { return m_P3_KwWypSwZUbWyp; } }
        public IPole_Kwota BenefitPaidFinal { get { return m_P4_KwWypSwFinPBP; } }
        public IPole_Kwota P5_LKwDoPotrDRA { get { return m_P5_LKwDoPotrDRA; } }

        public BlokZWDRA(string i_symbol) : base (false)
        { 
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbZWDRA;
        }
    }

    [ComVisible(true),
     ComDefaultInterface(typeof(IDrameroZuaDocument)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000434")]
    public class DrameroZuaDocument : Dokument, IDrameroZuaDocument
    {
        #region Zmienne Interface'a

        /// <summary>
        /// Declared without initializers; the constructor assigns every one of them before
        /// ZbierzPolaDokumentu runs.
        /// </summary>
        BlokDOZUA m_I_DOZUA;
        BlokDIPL m_II_DIPL; 
        BlokDAU m_III_DAU;
        BlokDEOZ m_IV_DEOZ; 
        BlokTYUB m_V_TYUB; 
        BlokDOWP m_VI_DOWP; 
        BlokDOOU m_VII_DOOU; 
        BlokDOBU m_VIII_DOBU; 
        BlokDODU m_IX_DODU; 
        BlokIODZ m_X_IODZ; 
        BlokDOKC m_XI_DOKC; 
        BlokAZMO m_XII_AZMO; 
        BlokADZA m_XIII_ADZA; 
        BlokADKB m_XIV_ADKB; 
        BlokOPL1 m_XV_OPL1; 
        BlokSTS m_XVI_STS; 

        #endregion

        /// <summary>
        /// Some block properties carry a Section name and others keep the field's Roman numeral and
        /// block code, such as II_DIPL, but all return the block object the constructor created.
        /// </summary>
        public IBlokDOZUA SectionI { get { return m_I_DOZUA; } }
        public IBlokDIPL II_DIPL { get { return m_II_DIPL; } }
        public IBlokDAU SectionIII { get { return m_III_DAU; } }
        public IBlokDEOZ SectionIV { get { return m_IV_DEOZ; } }
        public IBlokTYUB V_TYUB { get { return m_V_TYUB; } }
        public IBlokDOWP VI_DOWP { get { return m_VI_DOWP; } }
        public IBlokDOOU VII_DOOU { get { return m_VII_DOOU; } }
        public IBlokDOBU VIII_DOBU { get { return m_VIII_DOBU; } }
        public IBlokDODU IX_DODU { get { return m_IX_DODU; } }
        public IBlokIODZ SectionX { get { return m_X_IODZ; } }
        public IBlokDOKC XI_DOKC { get { return m_XI_DOKC; } }
        public IBlokAZMO SectionXII { get { return m_XII_AZMO; } }
        public IBlokADZA SectionXIII { get { return m_XIII_ADZA; } }
        public IBlokADKB SectionXIV { get { return m_XIV_ADKB; } }
        public IBlokOPL1 SectionXV { get { return m_XV_OPL1; } }
        public IBlokSTS SectionXVI { get { return m_XVI_STS; } }

        /// <summary>
        /// Sets Typ first, then builds each block with its Roman-numeral symbol and links its
        /// ParentDocument to this document on the same line, so once the constructor returns no
        /// block here is left without a parent.
        /// </summary>
        public DrameroZuaDocument()
        {
            this.Typ = enTypDokumentu.tdZUSZUA;
            m_I_DOZUA = new BlokDOZUA("I"); m_I_DOZUA.ParentDocument = this;  
            m_II_DIPL = new BlokDIPL("II"); m_II_DIPL.ParentDocument = this; 
            m_III_DAU = new BlokDAU("III"); m_III_DAU.ParentDocument = this; 
            m_IV_DEOZ = new BlokDEOZ("IV"); m_IV_DEOZ.ParentDocument = this; 
            m_V_TYUB = new BlokTYUB("V"); m_V_TYUB.ParentDocument = this; 
            m_VI_DOWP = new BlokDOWP("VI"); m_VI_DOWP.ParentDocument = this; 
            m_VII_DOOU = new BlokDOOU("VII"); m_VII_DOOU.ParentDocument = this; 
            m_VIII_DOBU = new BlokDOBU("VIII"); m_VIII_DOBU.ParentDocument = this; 
            m_IX_DODU = new BlokDODU("IX"); m_IX_DODU.ParentDocument = this; 
            m_X_IODZ = new BlokIODZ("X"); m_X_IODZ.ParentDocument = this; 
            m_XI_DOKC = new BlokDOKC("XI"); m_XI_DOKC.ParentDocument = this; 
            m_XII_AZMO = new BlokAZMO("XII"); m_XII_AZMO.ParentDocument = this; 
            m_XIII_ADZA = new BlokADZA("XIII"); m_XIII_ADZA.ParentDocument = this; 
            m_XIV_ADKB = new BlokADKB("XIV"); m_XIV_ADKB.ParentDocument = this; 
            m_XV_OPL1 = new BlokOPL1("XV"); m_XV_OPL1.ParentDocument = this; 
            m_XVI_STS = new BlokSTS("XVI"); m_XVI_STS.ParentDocument = this; 
        
            // Called last, after all sixteen blocks exist and are linked. Moved above any block
            // creation, it would receive a document whose later block fields are still null.
            ZbierzPolaDokumentu(this);
        }
    }

    [ComVisible(true),
     ComDefaultInterface(typeof(IDrameroZaaDocument)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000436")]
    public class DrameroZaaDocument : Dokument, IDrameroZaaDocument
    {
        #region Zmienne Interface'a

        BlokDOZCBA m_I_DOZCBA;
        BlokDIPL m_II_DIPL;
        BlokAPDG m_III_APDG;
        /// <summary>
        /// The field name carries the same Roman numeral as the symbol string passed to the block,
        /// so renumbering a block means changing both together.
        /// </summary>
        BlokOPL1 m_IX_OPL1; 
        BlokSTS m_X_STS; 

        #endregion

        public IBlokDOZCBA SectionI { get { return m_I_DOZCBA; } }
        public IBlokDIPL II_DIPL { get { return m_II_DIPL; } }
        public IBlokAPDG SectionIII { get { return m_III_APDG; } }
        public IBlokOPL1 SectionIX { get { return m_IX_OPL1; } }
        public IBlokSTS SectionX { get { return m_X_STS; } }

        /// <summary>
        /// Same construction order as the other documents: Typ, then each block with its parent
        /// link, then field collection.
        /// </summary>
        public DrameroZaaDocument()
        {
            this.Typ = enTypDokumentu.tdZUSZAA;
            m_I_DOZCBA = new BlokDOZCBA("I"); m_I_DOZCBA.ParentDocument = this;  
            m_II_DIPL = new BlokDIPL("II"); m_II_DIPL.ParentDocument = this; 
            m_III_APDG = new BlokAPDG("III"); m_III_APDG.ParentDocument = this;
            m_IX_OPL1 = new BlokOPL1("IX"); m_IX_OPL1.ParentDocument = this; 
            m_X_STS = new BlokSTS("X"); m_X_STS.ParentDocument = this; 
        
            // Runs only once all five blocks are assigned and linked, for the same reason as in
            // DrameroZuaDocument.
            ZbierzPolaDokumentu(this);
        }
    }

    /// <summary>
    /// Same block layout and symbols as DrameroZaaDocument, except that block III is a BlokIORB
    /// instead of a BlokAPDG and Typ is tdZUSZBA.
    /// </summary>
    [ComVisible(true),
     ComDefaultInterface(typeof(IDrameroZbaDocument)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000438")]
    public class DrameroZbaDocument : Dokument, IDrameroZbaDocument
    {
        #region Zmienne Interface'a

        BlokDOZCBA m_I_DOZCBA;
        BlokDIPL m_II_DIPL;
        BlokIORB m_III_IORB;
        BlokOPL1 m_IX_OPL1;
        BlokSTS m_X_STS;

        #endregion

        public IBlokDOZCBA SectionI { get { return m_I_DOZCBA; } }
        public IBlokDIPL II_DIPL { get { return m_II_DIPL; } }
        public IBlokIORB III_IORB { get { return m_III_IORB; } }
        public IBlokOPL1 SectionIX { get { return m_IX_OPL1; } }
        public IBlokSTS SectionX { get { return m_X_STS; } }

        /// <summary>
        /// Builds the blocks in symbol order I, II, III, IX, X and links each to this document
        /// before collecting fields.
        /// </summary>
        public DrameroZbaDocument()
        {
            this.Typ = enTypDokumentu.tdZUSZBA;
            m_I_DOZCBA = new BlokDOZCBA("I"); m_I_DOZCBA.ParentDocument = this;  
            m_II_DIPL = new BlokDIPL("II"); m_II_DIPL.ParentDocument = this; 
            m_III_IORB = new BlokIORB("III"); m_III_IORB.ParentDocument = this; 
            m_IX_OPL1 = new BlokOPL1("IX"); m_IX_OPL1.ParentDocument = this; 
            m_X_STS = new BlokSTS("X"); m_X_STS.ParentDocument = this; 
        
            ZbierzPolaDokumentu(this);
        }
    }

    /// <summary>
    /// Document with six blocks whose symbols are I, II, III, IV, VIII, IX. It shares BlokDOZCBA
    /// with the ZAA and ZBA documents and BlokDAU with the ZUA document, each created here as a new
    /// instance.
    /// </summary>
    [ComVisible(true),
     ComDefaultInterface(typeof(IDrameroCzaDocument)),
     Guid("AC201206-5732-4A28-9CB8-AAC62A000440")]
    public class DrameroCzaDocument : Dokument, IDrameroCzaDocument
    {
        #region Zmienne Interface'a

        BlokDOZCBA m_I_DOZCBA;
        BlokDIPL m_II_DIPL;
        BlokDAU m_III_DAU; 
        BlokDOCRBA m_IV_DOCRBA; 
        BlokOPL1 m_VIII_OPL1; 
        BlokSTS m_IX_STS; 

        #endregion

        public IBlokDOZCBA SectionI { get { return m_I_DOZCBA; } }
        public IBlokDIPL II_DIPL { get { return m_II_DIPL; } }
        public IBlokDAU SectionIII { get { return m_III_DAU; } }
        public IBlokDOCRBA IV_DOCRBA { get { return m_IV_DOCRBA; } }
        public IBlokOPL1 SectionVIII { get { return m_VIII_OPL1; } }
        public IBlokSTS SectionIX { get { return m_IX_STS; } }

        /// <summary>
        /// Sets Typ to tdZUSZCZA, then creates and links the six blocks in symbol order.
        /// </summary>
        public DrameroCzaDocument()
        {
            this.Typ = enTypDokumentu.tdZUSZCZA;
            m_I_DOZCBA = new BlokDOZCBA("I"); m_I_DOZCBA.ParentDocument = this; 
            m_II_DIPL = new BlokDIPL("II"); m_II_DIPL.ParentDocument = this; 
            m_III_DAU = new BlokDAU("III"); m_III_DAU.ParentDocument = this; 
            m_IV_DOCRBA = new BlokDOCRBA("IV"); m_IV_DOCRBA.ParentDocument = this; 
            // OPL1 and STS take VIII and IX here, the third set of symbols these two block types
            // receive across the documents in this file.
            m_VIII_OPL1 = new BlokOPL1("VIII"); m_VIII_OPL1.ParentDocument = this; 
            m_IX_STS = new BlokSTS("IX"); m_IX_STS.ParentDocument = this; 
        
            // Must stay after every block assignment above, as in the other document constructors.
            ZbierzPolaDokumentu(this);
        }
    }
}
