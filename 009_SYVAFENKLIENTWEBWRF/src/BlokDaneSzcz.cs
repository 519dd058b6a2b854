/*
 * Defines the detailed-data blocks. Each is a COM-visible class deriving from DaneBloku that owns
 * a fixed set of field objects and hands them out through its own IBlokD_ interface. Every block
 * follows one pattern: the constructor passes false to the base, stores the caller's symbol and
 * sets TypBloku to that class's enTypBloku value. Each field is created once with the object and
 * returned by a getter-only property. Of the five constructor arguments, the second repeats the P
 * number in the field's name and the third its sub-number after the underscore, or 0 when there is
 * none.
 */
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region Bloki danych szczegółowych

    #region BlokD_DOZWPA

    /// <summary>
    /// The fixed Guid is the class's COM identity, and ComDefaultInterface makes IBlokD_DOZWPA what
    /// COM clients see by default, so a member missing from that interface is out of their reach;
    /// every block below repeats this set of three attributes with its own Guid.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000234")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_DOZWPA))]
    public class BlokD_DOZWPA : DaneBloku, IBlokD_DOZWPA
    {
        /// <summary>
        /// The first argument is 1 for each T_LOGICZNE and 8 for each T_DATA_DDMMRRRR, the latter
        /// equal to the eight characters of the DDMMRRRR pattern; the second argument, 1 here,
        /// follows the P1 in the name.
        /// </summary>
        T_LOGICZNE m_P1_WyrPlOsPrawn = new T_LOGICZNE(1, 1, 0, 0, "");
        T_LOGICZNE m_P2_KorDanychWyrPl = new T_LOGICZNE(1, 2, 0, 0, "");
        T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        /// <summary>
        /// P4 is the only text field of this block, created as an UnverifiedTextField with a first
        /// argument of 20.
        /// </summary>
        UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");

        /// <summary>
        /// Symbol is taken from the caller as given, while TypBloku is always tbD_DOZWPA, so the
        /// class alone decides the block type and two instances can differ only in symbol and field
        /// contents.
        /// </summary>
        public BlokD_DOZWPA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_DOZWPA;
        }

        /// <summary>
        /// Each getter returns the same field instance on every call, so a value set through the
        /// interface stays in this block; the block offers no way to swap the field out.
        /// </summary>
        public IPole_WartLogiczna P1_WyrPlOsPrawn { get { return m_P1_WyrPlOsPrawn; } }
        public IPole_WartLogiczna P2_KorDanychWyrPl { get { return m_P2_KorDanychWyrPl; } }
        public IPole_DataDDMMRRRR P3_DataNadania { get { return m_P3_DataNadania; } }
        public IPole_Tekst P4_NalepkaR { get { return m_P4_NalepkaR; } }
    }
    #endregion

    #region BlokD_DOZWUA

    /// <summary>
    /// Laid out like BlokD_DOZWPA, with logical fields at positions 1 and 2, a date at 3 and a text
    /// field at 4, but with its own Guid, interface and block type.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000236")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_DOZWUA))]
    public class BlokD_DOZWUA : DaneBloku, IBlokD_DOZWUA
    {
        T_LOGICZNE m_P1_WyrSpoIZdr = new T_LOGICZNE(1, 1, 0, 0, "");
        T_LOGICZNE m_P2_ZglKorDaWyrZUb = new T_LOGICZNE(1, 2, 0, 0, "");
        T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");
        public BlokD_DOZWUA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_DOZWUA;
        }

        /// <summary>
        /// P1 and P2 are exposed under English property names while P3 and P4 keep the field-style
        /// names; each getter still returns the field at the matching position.
        /// </summary>
        public IPole_WartLogiczna AgreementFlag { get { return m_P1_WyrSpoIZdr; } }
        public IPole_WartLogiczna ReportCorrectionFlag { get { return m_P2_ZglKorDaWyrZUb; } }
        public IPole_DataDDMMRRRR P3_DataNadania { get { return m_P3_DataNadania; } }
        public IPole_Tekst P4_NalepkaR { get { return m_P4_NalepkaR; } }
    }
    #endregion

    #region BlokD_DOZZA

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000238")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_DOZZA))]
    public class BlokD_DOZZA : DaneBloku, IBlokD_DOZZA
    {
        T_LOGICZNE m_P1_ZglDoUbezpZdr = new T_LOGICZNE(1, 1, 0, 0, "");
        /// <summary>
        /// Position 2 is a T_SLOWNIK here, where the two sibling blocks above have a T_LOGICZNE; it
        /// keeps the same first argument of 1.
        /// </summary>
        T_SLOWNIK m_P2_ZglZmDanych = new T_SLOWNIK(1, 2, 0, 0, "");
        T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");
        public BlokD_DOZZA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_DOZZA;
        }

        public IPole_WartLogiczna InsuranceReportFlag { get { return m_P1_ZglDoUbezpZdr; } }
        /// <summary>
        /// The T_SLOWNIK field is handed out as IPole_Tekst, so callers work with it through the
        /// text field interface; this compiles only because T_SLOWNIK implements IPole_Tekst.
        /// </summary>
        public IPole_Tekst DataChangeReport { get { return m_P2_ZglZmDanych; } }
        public IPole_DataDDMMRRRR P3_DataNadania { get { return m_P3_DataNadania; } }
        public IPole_Tekst P4_NalepkaR { get { return m_P4_NalepkaR; } }
    }
    #endregion

    #region BlokD_INNI

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000240")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_INNI))]
    public class BlokD_INNI : DaneBloku, IBlokD_INNI
    {
        /// <summary>
        /// Three field kinds are mixed here: a NumberField at position 1, a T_SLOWNIK at 2 and an
        /// AmountField at 3, with first arguments of 6, 1 and 4.
        /// </summary>
        NumberField m_P1_Lubezp = new NumberField(6, 1, 0, 0, "");
        T_SLOWNIK m_P2_PlMaStPrChr = new T_SLOWNIK(1, 2, 0, 0, "");
        AmountField m_P3_StopaSklWyp = new AmountField(4, 3, 0, 0, "");
        public BlokD_INNI(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_INNI;
        }

        /// <summary>
        /// Each property's interface follows its field's kind: IPole_Liczba for the NumberField,
        /// IPole_Tekst for the T_SLOWNIK and IPole_Kwota for the AmountField.
        /// </summary>
        public IPole_Liczba InsuranceNumber { get { return m_P1_Lubezp; } }
        public IPole_Tekst PaymentPlaceText { get { return m_P2_PlMaStPrChr; } }
        public IPole_Kwota P3_StopaSklWyp { get { return m_P3_StopaSklWyp; } }
    }
    #endregion

    #region BlokD_IODZ

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000242")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_IODZ))]
    public class BlokD_IODZ : DaneBloku, IBlokD_IODZ
    {
        UnverifiedTextField m_P1_KodZawodu = new UnverifiedTextField(7, 1, 0, 0, "");
        T_SLOWNIK m_P2_KodPrSzW = new T_SLOWNIK(9, 2, 0, 0, "");
        /// <summary>
        /// The two dates share position 3 and are told apart only by the third argument, 1 for
        /// m_P3_1OkrPrSzWOd and 2 for m_P3_2OkrPrSzWDo, as the P3_1 and P3_2 in their names show.
        /// </summary>
        T_DATA_DDMMRRRR m_P3_1OkrPrSzWOd = new T_DATA_DDMMRRRR(8, 3, 1, 0, "");
        T_DATA_DDMMRRRR m_P3_2OkrPrSzWDo = new T_DATA_DDMMRRRR(8, 3, 2, 0, "");

        public BlokD_IODZ(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_IODZ;
        }

        public IPole_Tekst ProfessionCode { get { return m_P1_KodZawodu; } }
        public IPole_Tekst WorkCodeText { get { return m_P2_KodPrSzW; } }
        /// <summary>
        /// PeriodOneFrom returns the sub-number 1 date and PeriodTwoTo the sub-number 2 date; both
        /// come out as IPole_DataDDMMRRRR.
        /// </summary>
        public IPole_DataDDMMRRRR PeriodOneFrom { get { return m_P3_1OkrPrSzWOd; } }
        public IPole_DataDDMMRRRR PeriodTwoTo { get { return m_P3_2OkrPrSzWDo; } }
    }
    #endregion

    #region BlokD_NSW

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000244")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_NSW))]
    public class BlokD_NSW : DaneBloku, IBlokD_NSW
    {

        /// <summary>
        /// The single field sits at position 101, outside the 1-based P numbering the other blocks
        /// use, and takes a first argument of 2.
        /// </summary>
        UnverifiedTextField m_PNrSciezWyl = new UnverifiedTextField(2, 101, 0, 0, "");

        public BlokD_NSW(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_NSW;
        }

        public IPole_Tekst PathNumberText { get { return m_PNrSciezWyl; } }
    }
    #endregion

    #region BlokD_OPL1

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000246")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_OPL1))]
    public class BlokD_OPL1 : DaneBloku, IBlokD_OPL1
    {
        /// <summary>
        /// BlokD_OPL1, BlokD_OPL2, BlokD_OPLR and BlokD_OPLS hold an identical single date at
        /// position 1 and differ only in Guid, interface and the TypBloku their constructors set.
        /// </summary>
        T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

        public BlokD_OPL1(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_OPL1;
        }

        public IPole_DataDDMMRRRR P1_DataWypel { get { return m_P1_DataWypel; } }
    }
    #endregion

    #region BlokD_OPL2

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000248")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_OPL2))]
    public class BlokD_OPL2 : DaneBloku, IBlokD_OPL2
    {
        /// <summary>
        /// This is an instance field, so every block object gets its own date; filling it in one
        /// block leaves the other blocks untouched.
        /// </summary>
        T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

        public BlokD_OPL2(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_OPL2;
        }

        public IPole_DataDDMMRRRR P1_DataWypel { get { return m_P1_DataWypel; } }

    }
    #endregion

    #region BlokD_OPLR

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000250")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_OPLR))]
    public class BlokD_OPLR : DaneBloku, IBlokD_OPLR
    {
        T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

        public BlokD_OPLR(string i_symbol)
            : base(false)
        {
            // Once constructed, this value and the caller's symbol are all that tell this block
            // apart from the other OPL blocks.
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_OPLR;
        }

        public IPole_DataDDMMRRRR P1_DataWypel { get { return m_P1_DataWypel; } }
    }
    #endregion

    #region BlokD_OPLS

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000252")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_OPLS))]
    public class BlokD_OPLS : DaneBloku, IBlokD_OPLS
    {
        T_DATA_DDMMRRRR m_P1_DataWypel = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

        public BlokD_OPLS(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_OPLS;
        }
        public IPole_DataDDMMRRRR P1_DataWypel { get { return m_P1_DataWypel; } }
    }
    #endregion

    #region BlokD_PPDB

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000254")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_PPDB))]
    public class BlokD_PPDB : DaneBloku, IBlokD_PPDB
    {

        /// <summary>
        /// Five fields across four types: a T_SLOWNIK, two string types with first arguments of 15
        /// and 72, and two dates at positions 4 and 5.
        /// </summary>
        T_SLOWNIK m_P1_PodPozrolDzia = new T_SLOWNIK(2, 1, 0, 0, "");
        T_LANCUCH_LICZBYZNAKISEPARATORY m_P2_NrUprawnienia = new T_LANCUCH_LICZBYZNAKISEPARATORY(15, 2, 0, 0, "");
        T_LANCUCH_NAZWA m_P3_NOrganuWydUpr = new T_LANCUCH_NAZWA(72, 3, 0, 0, "");
        T_DATA_DDMMRRRR m_P4_DataWydUpr = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");
        T_DATA_DDMMRRRR m_P5_DataPowObUb = new T_DATA_DDMMRRRR(8, 5, 0, 0, "");
        public BlokD_PPDB(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_PPDB;
        }

        /// <summary>
        /// The T_SLOWNIK and both string-type fields are exposed as IPole_Tekst, so each of those
        /// classes must implement that interface for this block to compile.
        /// </summary>
        public IPole_Tekst P1_PodPozrolDzia { get { return m_P1_PodPozrolDzia; } }
        public IPole_Tekst P2_NrUprawnienia { get { return m_P2_NrUprawnienia; } }
        public IPole_Tekst P3_NOrganuWydUpr { get { return m_P3_NOrganuWydUpr; } }
        public IPole_DataDDMMRRRR P4_DataWydUpr { get { return m_P4_DataWydUpr; } }
        public IPole_DataDDMMRRRR P5_DataPowObUb { get { return m_P5_DataPowObUb; } }

    }
    #endregion

    #region BlokD_RIVDRA

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000256")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_RIVDRA))]
    public class BlokD_RIVDRA : DaneBloku, IBlokD_RIVDRA
    {
        /// <summary>
        /// Two AmountField values at positions 1 and 2, both with a first argument of 12.
        /// </summary>
        AmountField m_P1_KwDoZwrotu_vi = new AmountField(12, 1, 0, 0, "");
        AmountField m_P2_KwDoZapP_vi = new AmountField(12, 2, 0, 0, "");
        public BlokD_RIVDRA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_RIVDRA;
        }

        public IPole_Kwota RefundAmount { get { return m_P1_KwDoZwrotu_vi; } }
        public IPole_Kwota PayableAmount { get { return m_P2_KwDoZapP_vi; } }
    }
    #endregion

    #region BlokD_STS

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000258")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_STS))]
    public class BlokD_STS : DaneBloku, IBlokD_STS
    {
        /// <summary>
        /// As in BlokD_NSW, the fields use positions 101 and 102 rather than 1 and 2, each with a
        /// first argument of 1.
        /// </summary>
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
        public BlokD_STS(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_STS;
        }

        public IPole_Tekst PStatusWr { get { return m_PStatusWr; } }
        public IPole_Tekst PStatusPt { get { return m_PStatusPt; } }
    }
    #endregion

    #region BlokD_TYUB

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000260")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_TYUB))]
    public class BlokD_TYUB : DaneBloku, IBlokD_TYUB
    {
        /// <summary>
        /// All three fields share position 1 and differ by sub-number 1 to 3, matching P1_1, P1_2
        /// and P1_3; BlokD_TYUBZ and BlokD_WUBD declare the same three fields with the same
        /// arguments.
        /// </summary>
        T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
        T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
        T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
        public BlokD_TYUB(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_TYUB;
        }

        public IPole_Tekst TitleCode { get { return m_P1_1KodTytUb; } }
        public IPole_Tekst PensionEntitlementText { get { return m_P1_2PrDoEm; } }
        public IPole_Tekst P1_3StNiep { get { return m_P1_3StNiep; } }
    }
    #endregion

    #region BlokD_TYUBZ

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000262")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_TYUBZ))]
    public class BlokD_TYUBZ : DaneBloku, IBlokD_TYUBZ
    {
        /// <summary>
        /// Same fields and arguments as BlokD_TYUB; only the Guid, interface and tbD_TYUBZ block
        /// type differ, and since nothing shares the declarations, each class carries its own copy.
        /// </summary>
        T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
        T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
        T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
        public BlokD_TYUBZ(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_TYUBZ;
        }

        public IPole_Tekst TitleCode { get { return m_P1_1KodTytUb; } }
        public IPole_Tekst PensionEntitlementText { get { return m_P1_2PrDoEm; } }
        public IPole_Tekst P1_3StNiep { get { return m_P1_3StNiep; } }
    }
    #endregion

    #region BlokD_WUBD

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000264")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_WUBD))]
    public class BlokD_WUBD : DaneBloku, IBlokD_WUBD
    {
        /// <summary>
        /// Starts with the same three P1 fields as BlokD_TYUB, then adds a date at position 2 and a
        /// further T_SLOWNIK at position 3 with sub-number 0 and a first argument of 3.
        /// </summary>
        T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
        T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
        T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
        T_DATA_DDMMRRRR m_P2_OdDniaUbEm = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
        T_SLOWNIK m_P3_KodTytWyrUb = new T_SLOWNIK(3, 3, 0, 0, "");
        public BlokD_WUBD(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_WUBD;
        }

        public IPole_Tekst TitleCode { get { return m_P1_1KodTytUb; } }
        public IPole_Tekst PensionEntitlementText { get { return m_P1_2PrDoEm; } }
        public IPole_Tekst P1_3StNiep { get { return m_P1_3StNiep; } }
        public IPole_DataDDMMRRRR InsuranceStartDate { get { return m_P2_OdDniaUbEm; } }
        public IPole_Tekst IssuedTitleCode { get { return m_P3_KodTytWyrUb; } }
    }
    #endregion

    #region BlokD_ZDKRPS

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000266")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_ZDKRPS))]
    public class BlokD_ZDKRPS : DaneBloku, IBlokD_ZDKRPS
    {
        /// <summary>
        /// P1 is a T_LANCUCH_LICZBYZNAKI with a first argument of 5, followed by NumberField values
        /// at positions 2 to 4, each with a first argument of 6.
        /// </summary>
        T_LANCUCH_LICZBYZNAKI m_P1_RDzialPKD = new T_LANCUCH_LICZBYZNAKI(5, 1, 0, 0, "");
        NumberField m_P2_LPSzkWyp = new NumberField(6, 2, 0, 0, "");
        NumberField m_P3_LPSzWypSmc = new NumberField(6, 3, 0, 0, "");
        NumberField m_P4_LZTrwaRzag = new NumberField(6, 4, 0, 0, "");
        public BlokD_ZDKRPS(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_ZDKRPS;
        }

        public IPole_Tekst P1_RDzialPKD { get { return m_P1_RDzialPKD; } }
        public IPole_Liczba ShortPayoutCount { get { return m_P2_LPSzkWyp; } }
        public IPole_Liczba MonthlyPayoutCount { get { return m_P3_LPSzWypSmc; } }
        public IPole_Liczba P4_LZTrwaRzag { get { return m_P4_LZTrwaRzag; } }
    }
    #endregion

    #region BlokD_ZDRAV

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000268")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_ZDRAV))]
    public class BlokD_ZDRAV : DaneBloku, IBlokD_ZDRAV
    {
        /// <summary>
        /// Positions 1 and 2 use a first argument of 11 and position 3 uses 12, the same 12 as the
        /// amounts of BlokD_RIVDRA.
        /// </summary>
        AmountField m_P1_KwNalSklFP = new AmountField(11, 1, 0, 0, "");
        AmountField m_P2_KwNalSkFGSP = new AmountField(11, 2, 0, 0, "");
        AmountField m_P3_KwZapl_viii = new AmountField(12, 3, 0, 0, "");
        public BlokD_ZDRAV(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_ZDRAV;
        }

        public IPole_Kwota ContributionAmount { get { return m_P1_KwNalSklFP; } }
        public IPole_Kwota ContributionFundAmount { get { return m_P2_KwNalSkFGSP; } }
        public IPole_Kwota P3_KwZapl_viii { get { return m_P3_KwZapl_viii; } }

    }
    #endregion

    #region BlokD_ZESKLFPOM

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000270")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_ZESKLFPOM))]
    public class BlokD_ZESKLFPOM : DaneBloku, IBlokD_ZESKLFPOM
    {
        NumberField m_P1_LPRSKLADFEP = new NumberField(6, 1, 0, 0, "");
        NumberField m_P2_LSTANPRSZW = new NumberField(6, 2, 0, 0, "");
        AmountField m_P3_SSKLADFEP = new AmountField(12, 3, 0, 0, "");
        public BlokD_ZESKLFPOM(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_ZESKLFPOM;
        }

        /// <summary>
        /// The two NumberField values come out as IPole_Liczba and the AmountField at position 3 as
        /// IPole_Kwota, whatever naming style each property uses.
        /// </summary>
        public IPole_Liczba P1_LPRSKLADFEP { get { return m_P1_LPRSKLADFEP; } }
        public IPole_Liczba StatusCount { get { return m_P2_LSTANPRSZW; } }
        public IPole_Kwota P3_SSKLADFEP { get { return m_P3_SSKLADFEP; } }
    }
    #endregion

    #region BlokD_ZSDRA

    [Guid("AC201206-5732-4A28-9CB8-AAC62A000272")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokD_ZSDRA))]
    public class BlokD_ZSDRA : DaneBloku, IBlokD_ZSDRA
    {
        /// <summary>
        /// Seven AmountField values fill positions 1 to 7; the first argument is 11 for positions 1
        /// to 5, 10 for position 6 and 12 for position 7.
        /// </summary>
        AmountField m_P1_KwSkladFPP = new AmountField(11, 1, 0, 0, "");
        AmountField m_P2_KwSkladFPUb = new AmountField(11, 2, 0, 0, "");
        AmountField m_P3_KwSkladFPFK = new AmountField(11, 3, 0, 0, "");
        AmountField m_P4_KWSKLADFZBP = new AmountField(11, 4, 0, 0, "");
        AmountField m_P5_KwSkDPrzPl = new AmountField(11, 5, 0, 0, "");
        AmountField m_P6_KwNalezWy = new AmountField(10, 6, 0, 0, "");
        AmountField m_P7_KwZap = new AmountField(12, 7, 0, 0, "");
        public BlokD_ZSDRA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbD_ZSDRA;
        }

        /// <summary>
        /// Field-style and English property names alternate over consecutive positions, but P1 to
        /// P7 map in order to the seven fields above, each through IPole_Kwota.
        /// </summary>
        public IPole_Kwota P1_KwSkladFPP { get { return m_P1_KwSkladFPP; } }
        public IPole_Kwota P2_KwSkladFPUb { get { return m_P2_KwSkladFPUb; } }
        public IPole_Kwota ComponentAmountThree { get { return m_P3_KwSkladFPFK; } }
        public IPole_Kwota ComponentAmountFour { get { return m_P4_KWSKLADFZBP; } }
        public IPole_Kwota ComponentAmountFive { get { return m_P5_KwSkDPrzPl; } }
        public IPole_Kwota P6_KwNalezWy { get { return m_P6_KwNalezWy; } }
        public IPole_Kwota PaymentAmount { get { return m_P7_KwZap; } }
    }
    #endregion

    #endregion
}
