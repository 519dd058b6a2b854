/*
 * Defines COM-visible data-block classes. Each is a DaneBloku subclass that a caller builds from a
 * symbol, and each exposes a fixed set of field objects through read-only properties typed as
 * interfaces. Every constructor passes a flag to the DaneBloku constructor, stores the given
 * symbol and tags the instance with its own enTypBloku value, so code holding only a DaneBloku can
 * tell the blocks apart. The field objects come from field initializers, which C# runs before the
 * base constructor, so all of them exist before any constructor body runs. Apart from what each
 * class inherits from DaneBloku, the classes share no state.
 */
using System;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Guid fixes the COM class identity, and the values in this file step by two from one class to
    /// the next. Changing a value breaks COM clients registered against the old one.
    /// ComDefaultInterface names the interface that COM clients get by default for this class.
    /// </summary>
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000048")]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokC_ADSAPAP))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BlokC_ADSAPAP : DaneBloku, IBlokC_ADSAPAP
    {
        /// <summary>
        /// Passes false to DaneBloku; in this file only BlokC_AKUBlw and BlokC_DCRAP pass true. The
        /// constructor does no check of its own on i_symbol, so whatever the caller gives is handed
        /// to the Symbol property as is.
        /// </summary>
        public BlokC_ADSAPAP(string i_symbol)
            : base(false)
        {
            this.Symbol = i_symbol;
            // Each class sets exactly its own enTypBloku member here, so a class copied to make a
            // new block needs this value changed along with the class and interface names.
            this.TypBloku = enTypBloku.tbC_ADSAPAP;
        }
        #region Pola bloku
        /// <summary>
        /// No property here has a setter. Callers reach the value through the returned field object
        /// and cannot replace the field itself. Property names do not always follow the backing
        /// field: PostalCode returns m_P1_KodPocztowy.
        /// </summary>
        public IPole_Liczba PostalCode
        {
            get
            {
                return m_P1_KodPocztowy;
            }
        }
        /// <summary>
        /// The second constructor argument matches the number in the field name (1 for P1) and
        /// rises by one per field up to 10. In this block the third and fourth arguments are always
        /// 0 and the fifth is always empty.
        /// </summary>
        PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5, 1, 0, 0, "");

        public IPole_Tekst P2_Miejscowosc
        {
            get
            {
                return m_P2_Miejscowosc;
            }
        }
        /// <summary>
        /// The first argument varies by field while the second counts them: locality and
        /// municipality pass 26, the street field below passes 30.
        /// </summary>
        T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26, 2, 0, 0, "");

        public IPole_Tekst P3_Gmina
        {
            get
            {
                return m_P3_Gmina;
            }
        }
        T_LANCUCH_NAZWA m_P3_Gmina = new T_LANCUCH_NAZWA(26, 3, 0, 0, "");

        public IPole_Tekst P4_Ulica
        {
            get
            {
                return m_P4_Ulica;
            }
        }
        T_LANCUCH_NAZWA m_P4_Ulica = new T_LANCUCH_NAZWA(30, 4, 0, 0, "");

        public IPole_Tekst P5_NumerDomu
        {
            get
            {
                return m_P5_NumerDomu;
            }
        }
        /// <summary>
        /// House and flat numbers share one type and the same first argument of 7, differing only
        /// in their numbers 5 and 6.
        /// </summary>
        T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "");

        public IPole_Tekst P6_NumerLokalu
        {
            get
            {
                return m_P6_NumerLokalu;
            }
        }
        T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7, 6, 0, 0, "");

        public IPole_Tekst P7_Telefon
        {
            get
            {
                return m_P7_Telefon;
            }
        }
        /// <summary>
        /// Telephone and fax share T_NR_TELEFONU with first argument 12, numbered 7 and 8.
        /// </summary>
        T_NR_TELEFONU m_P7_Telefon = new T_NR_TELEFONU(12, 7, 0, 0, "");

        public IPole_Tekst P8_Faks
        {
            get
            {
                return m_P8_Faks;
            }
        }
        T_NR_TELEFONU m_P8_Faks = new T_NR_TELEFONU(12, 8, 0, 0, "");

        /// <summary>
        /// EmailAddress returns m_P9_AdrPocztyEl, field number 9. It is one of the two fields that
        /// BlokC_ADZMAP and BlokC_ADZMPAP do not have.
        /// </summary>
        public IPole_Tekst EmailAddress
        {
            get
            {
                return m_P9_AdrPocztyEl;
            }
        }
        T_EMAIL m_P9_AdrPocztyEl = new T_EMAIL(30, 9, 0, 0, "");

        public IPole_WartLogiczna P10_AdrDzialnSied
        {
            get
            {
                return m_P10_AdrDzialnSied;
            }
        }
        /// <summary>
        /// The only field of this block exposed as IPole_WartLogiczna rather than as text or
        /// number. Its first argument is 1.
        /// </summary>
        T_LOGICZNE m_P10_AdrDzialnSied = new T_LOGICZNE(1, 10, 0, 0, "");

        #endregion
    }

    /// <summary>
    /// Holds the same first eight fields as BlokC_ADSAPAP, with identical constructor arguments,
    /// but stops at P8. It has no email field and no field 10.
    /// </summary>
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000050")]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokC_ADZMAP))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BlokC_ADZMAP : DaneBloku, IBlokC_ADZMAP
    {
        public BlokC_ADZMAP(string i_symbol)
            : base(false)
        {
            this.Symbol = i_symbol;
            // The only line that tells this block apart from BlokC_ADZMPAP at run time besides the
            // symbol, since the two classes have the same fields.
            this.TypBloku = enTypBloku.tbC_ADZMAP;
        }
        #region Pola bloku
        public IPole_Liczba PostalCode
        {
            get
            {
                return m_P1_KodPocztowy;
            }
        }
        /// <summary>
        /// Same type and arguments (5, 1, 0, 0, "") as the postal-code field of BlokC_ADSAPAP.
        /// </summary>
        PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5, 1, 0, 0, "");

        public IPole_Tekst P2_Miejscowosc
        {
            get
            {
                return m_P2_Miejscowosc;
            }
        }
        T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26, 2, 0, 0, "");

        public IPole_Tekst P3_Gmina
        {
            get
            {
                return m_P3_Gmina;
            }
        }
        T_LANCUCH_NAZWA m_P3_Gmina = new T_LANCUCH_NAZWA(26, 3, 0, 0, "");

        public IPole_Tekst P4_Ulica
        {
            get
            {
                return m_P4_Ulica;
            }
        }
        T_LANCUCH_NAZWA m_P4_Ulica = new T_LANCUCH_NAZWA(30, 4, 0, 0, "");

        public IPole_Tekst P5_NumerDomu
        {
            get
            {
                return m_P5_NumerDomu;
            }
        }
        T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "");

        public IPole_Tekst P6_NumerLokalu
        {
            get
            {
                return m_P6_NumerLokalu;
            }
        }
        T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7, 6, 0, 0, "");

        public IPole_Tekst P7_Telefon
        {
            get
            {
                return m_P7_Telefon;
            }
        }
        T_NR_TELEFONU m_P7_Telefon = new T_NR_TELEFONU(12, 7, 0, 0, "");

        public IPole_Tekst P8_Faks
        {
            get
            {
                return m_P8_Faks;
            }
        }
        T_NR_TELEFONU m_P8_Faks = new T_NR_TELEFONU(12, 8, 0, 0, "");

        #endregion
    }

    /// <summary>
    /// A third block with the same eight address and phone fields. Attribute order differs from the
    /// classes above, which has no effect in C#.
    /// </summary>
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokC_ADZMPAP))]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000052")]
    public class BlokC_ADZMPAP : DaneBloku, IBlokC_ADZMPAP
    {
        public BlokC_ADZMPAP(string i_symbol)
            : base(false)
        {
            this.Symbol = i_symbol;
            // Sets tbC_ADZMPAP; with the symbol, this is what separates an instance from the
            // structurally identical BlokC_ADZMAP.
            this.TypBloku = enTypBloku.tbC_ADZMPAP;
        }
        #region Pola bloku
        public IPole_Liczba PostalCode
        {
            get
            {
                return m_P1_KodPocztowy;
            }
        }
        PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5, 1, 0, 0, "");

        public IPole_Tekst P2_Miejscowosc
        {
            get
            {
                return m_P2_Miejscowosc;
            }
        }
        T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26, 2, 0, 0, "");

        public IPole_Tekst P3_Gmina
        {
            get
            {
                return m_P3_Gmina;
            }
        }
        T_LANCUCH_NAZWA m_P3_Gmina = new T_LANCUCH_NAZWA(26, 3, 0, 0, "");

        public IPole_Tekst P4_Ulica
        {
            get
            {
                return m_P4_Ulica;
            }
        }
        /// <summary>
        /// Street again passes 30 while locality and municipality pass 26, as in the two classes
        /// above.
        /// </summary>
        T_LANCUCH_NAZWA m_P4_Ulica = new T_LANCUCH_NAZWA(30, 4, 0, 0, "");

        public IPole_Tekst P5_NumerDomu
        {
            get
            {
                return m_P5_NumerDomu;
            }
        }
        T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "");

        public IPole_Tekst P6_NumerLokalu
        {
            get
            {
                return m_P6_NumerLokalu;
            }
        }
        T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7, 6, 0, 0, "");

        public IPole_Tekst P7_Telefon
        {
            get
            {
                return m_P7_Telefon;
            }
        }
        T_NR_TELEFONU m_P7_Telefon = new T_NR_TELEFONU(12, 7, 0, 0, "");

        public IPole_Tekst P8_Faks
        {
            get
            {
                return m_P8_Faks;
            }
        }
        T_NR_TELEFONU m_P8_Faks = new T_NR_TELEFONU(12, 8, 0, 0, "");

        #endregion
    }

    /// <summary>
    /// Passes true to DaneBloku, unlike most blocks here. Its fields use the third argument as a
    /// sub-number: field 1 is split into (1,1), (1,2) and (1,3), and field 5 into (5,1) and (5,2).
    /// Unsplit fields pass 0.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokC_AKUBlw))]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000054")]
    public class BlokC_AKUBlw : DaneBloku, IBlokC_AKUBlw
    {
        public BlokC_AKUBlw(string i_symbol)
            : base(true)
        {
            this.Symbol = i_symbol;
            this.TypBloku = enTypBloku.tbC_AKUBlw;
        }
        #region Pola bloku
        public IPole_Tekst InsuranceTitleCode
        {
            get
            {
                return m_P1_1KodTytUb;
            }
        }
        /// <summary>
        /// Example: InsuranceTitleCode is T_SLOWNIK(4, 1, 1, 0, ""): first argument 4, field number
        /// 1, sub-number 1. EligibilityFlag below is (1, 1, 2, ...), the next part of the same
        /// field 1.
        /// </summary>
        T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");

        public IPole_Tekst EligibilityFlag
        {
            get
            {
                return m_P1_2PrDoEm;
            }
        }
        T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");

        public IPole_Tekst P1_3StNiep
        {
            get
            {
                return m_P1_3StNiep;
            }
        }
        T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");

        public IPole_Tekst SpecialRightCode
        {
            get
            {
                return m_P2_KodPrSzW;
            }
        }
        T_SLOWNIK m_P2_KodPrSzW = new T_SLOWNIK(3, 2, 0, 0, "");

        public IPole_DataDDMMRRRR P3_DATAOD
        {
            get
            {
                return m_P3_DATAOD;
            }
        }
        /// <summary>
        /// Both dates pass 8 as the first argument, the letter count of DDMMRRRR in the type name.
        /// They are numbered 3 and 4 with no sub-number.
        /// </summary>
        T_DATA_DDMMRRRR m_P3_DATAOD = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");

        public IPole_DataDDMMRRRR P4_DATADO
        {
            get
            {
                return m_P4_DATADO;
            }
        }
        T_DATA_DDMMRRRR m_P4_DATADO = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");

        public IPole_Liczba ContributionFractionOne
        {
            get
            {
                return m_P5_1WymCZPrL;
            }
        }
        /// <summary>
        /// Both T_ULAMEK33 fields pass first argument 3 and share number 5, told apart only by
        /// sub-numbers 1 and 2.
        /// </summary>
        T_ULAMEK33 m_P5_1WymCZPrL = new T_ULAMEK33(3, 5, 1, 0, "");

        public IPole_Liczba ContributionFractionTwo
        {
            get
            {
                return m_P5_2WymCZPrM;
            }
        }
        T_ULAMEK33 m_P5_2WymCZPrM = new T_ULAMEK33(3, 5, 2, 0, "");

        #endregion
    }

    /// <summary>
    /// A six-field block combining a dictionary code, a two-part field 2, a date and two unverified
    /// text fields.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000056")]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokC_DADRA))]
    public class BlokC_DADRA : DaneBloku, IBlokC_DADRA
    {
        public BlokC_DADRA(string i_symbol)
            : base(false)
        {
            this.Symbol = i_symbol;
            this.TypBloku = enTypBloku.tbC_DADRA;
        }
        #region Pola bloku
        public IPole_Tekst P1_TerminDekiRap
        {
            get
            {
                return m_P1_TerminDekiRap;
            }
        }
        T_SLOWNIK m_P1_TerminDekiRap = new T_SLOWNIK(1, 1, 0, 0, "");

        public IPole_Liczba P2_1IdDeklS
        {
            get
            {
                return m_P2_1IdDeklS;
            }
        }
        /// <summary>
        /// Field 2 has two parts: this NumberField with sub-number 1 and the MMRRRR date with
        /// sub-number 2. The date passes 6, the letter count of MMRRRR.
        /// </summary>
        NumberField m_P2_1IdDeklS = new NumberField(2, 2, 1, 0, "");

        public IPole_DataMMRRRR P2_2OkresDeklar
        {
            get
            {
                return m_P2_2OkresDeklar;
            }
        }
        T_DATA_MMRRRR m_P2_2OkresDeklar = new T_DATA_MMRRRR(6, 2, 2, 0, "");

        public IPole_DataDDMMRRRR P3_DataNadania
        {
            get
            {
                return m_P3_DataNadania;
            }
        }
        T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");

        public IPole_Tekst P4_NalepkaR
        {
            get
            {
                return m_P4_NalepkaR;
            }
        }
        /// <summary>
        /// Both UnverifiedTextField fields use the same type with different first arguments, 20
        /// here and 12 below.
        /// </summary>
        UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");

        public IPole_Tekst P5_ZnakINrDecPok
        {
            get
            {
                return m_P5_ZnakINrDecPok;
            }
        }
        UnverifiedTextField m_P5_ZnakINrDecPok = new UnverifiedTextField(12, 5, 0, 0, "");

        #endregion
    }

    /// <summary>
    /// A three-field block: tax id, P2_Regon and short name.
    /// </summary>
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokC_DAIP))]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000058")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BlokC_DAIP : DaneBloku, IBlokC_DAIP
    {
        public BlokC_DAIP(string i_symbol)
            : base(false)
        {
            this.Symbol = i_symbol;
            this.TypBloku = enTypBloku.tbC_DAIP;
        }
        #region Pola bloku
        public IPole_Tekst TaxId
        {
            get
            {
                return m_P1_NIP;
            }
        }
        /// <summary>
        /// NipField passes 10 as first argument here, in BlokC_DAU and in BlokC_DCRAP. Only the
        /// field number and section arguments change between them.
        /// </summary>
        NipField m_P1_NIP = new NipField(10, 1, 0, 0, "");

        public IPole_Tekst P2_Regon
        {
            get
            {
                return m_P2_Regon;
            }
        }
        /// <summary>
        /// T_REGON passes 14 as first argument, field number 2.
        /// </summary>
        T_REGON m_P2_Regon = new T_REGON(14, 2, 0, 0, "");

        public IPole_Tekst ShortName
        {
            get
            {
                return m_P3_NazwaSkr;
            }
        }
        T_LANCUCH_NAZWASKROCONA m_P3_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 3, 0, 0, "");

        #endregion
    }

    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokC_DAU))]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000060")]
    public class BlokC_DAU : DaneBloku, IBlokC_DAU
    {
        /// <summary>
        /// A seven-field block of identity data. The same set, plus more fields, appears as section
        /// A of BlokC_DCRAP.
        /// </summary>
        public BlokC_DAU(string i_symbol)
            : base(false)
        {
            this.Symbol = i_symbol;
            this.TypBloku = enTypBloku.tbC_DAU;
        }
        #region Pola bloku
        public IPole_Tekst P1_Pesel
        {
            get
            {
                return m_P1_Pesel;
            }
        }
        /// <summary>
        /// T_PESEL passes 11 as first argument, the same as PA_3_Pesel in BlokC_DCRAP.
        /// </summary>
        T_PESEL m_P1_Pesel = new T_PESEL(11, 1, 0, 0, "");

        public IPole_Tekst TaxId
        {
            get
            {
                return m_P2_NIP;
            }
        }
        NipField m_P2_NIP = new NipField(10, 2, 0, 0, "");

        public IPole_Tekst DocumentType
        {
            get
            {
                return m_P3_RodzDok;
            }
        }
        T_SLOWNIK m_P3_RodzDok = new T_SLOWNIK(1, 3, 0, 0, "");

        public IPole_Tekst P4_SeriaNrDok
        {
            get
            {
                return m_P4_SeriaNrDok;
            }
        }
        T_LANCUCH_LICZBYZNAKI m_P4_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 4, 0, 0, "");

        public IPole_Tekst Surname
        {
            get
            {
                return m_P5_Nazwisko;
            }
        }
        T_LANCUCH_NAZWISKO m_P5_Nazwisko = new T_LANCUCH_NAZWISKO(31, 5, 0, 0, "");

        public IPole_Tekst P6_ImiePierw
        {
            get
            {
                return m_P6_ImiePierw;
            }
        }
        /// <summary>
        /// The first-name field passes 22 and the surname above passes 31, values BlokC_DCRAP
        /// repeats for its own name fields.
        /// </summary>
        T_LANCUCH_IMIE m_P6_ImiePierw = new T_LANCUCH_IMIE(22, 6, 0, 0, "");

        public IPole_DataDDMMRRRR P7_DataUrodz
        {
            get
            {
                return m_P7_DataUrodz;
            }
        }
        T_DATA_DDMMRRRR m_P7_DataUrodz = new T_DATA_DDMMRRRR(8, 7, 0, 0, "");

        #endregion
    }

    /// <summary>
    /// Passes true to DaneBloku. Its fields fall into two groups by the fifth argument, "A" and
    /// "B", plus two status fields with an empty fifth argument.
    /// </summary>
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokC_DCRAP))]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000062")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BlokC_DCRAP : DaneBloku, IBlokC_DCRAP
    {
        public BlokC_DCRAP(string i_symbol)
            : base(true)
        {
            this.Symbol = i_symbol;
            this.TypBloku = enTypBloku.tbC_DCRAP;
        }
        #region Pola bloku
        public IPole_Tekst ReportingMemberFlag
        {
            get
            {
                return m_PA_1_ZglCzlWerA;
            }
        }
        /// <summary>
        /// In group A, the second and fourth arguments are equal and run from 1 to 12, and the
        /// third is always 0.
        /// </summary>
        T_SLOWNIK m_PA_1_ZglCzlWerA = new T_SLOWNIK(1, 1, 0, 1, "A");

        public IPole_DataDDMMRRRR PA_2_DataUzUprZd
        {
            get
            {
                return m_PA_2_DataUzUprZd;
            }
        }
        T_DATA_DDMMRRRR m_PA_2_DataUzUprZd = new T_DATA_DDMMRRRR(8, 2, 0, 2, "A");

        public IPole_Tekst PA_3_Pesel
        {
            get
            {
                return m_PA_3_Pesel;
            }
        }
        T_PESEL m_PA_3_Pesel = new T_PESEL(11, 3, 0, 3, "A");

        public IPole_Tekst TaxId
        {
            get
            {
                return m_PA_4_NIP;
            }
        }
        NipField m_PA_4_NIP = new NipField(10, 4, 0, 4, "A");

        public IPole_Tekst DocumentType
        {
            get
            {
                return m_PA_5_RodzDok;
            }
        }
        T_SLOWNIK m_PA_5_RodzDok = new T_SLOWNIK(1, 5, 0, 5, "A");

        public IPole_Tekst PA_6_SeriaNrDok
        {
            get
            {
                return m_PA_6_SeriaNrDok;
            }
        }
        T_LANCUCH_LICZBYZNAKI m_PA_6_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 6, 0, 6, "A");

        public IPole_Tekst Surname
        {
            get
            {
                return m_PA_7_Nazwisko;
            }
        }
        T_LANCUCH_NAZWISKO m_PA_7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 7, "A");

        public IPole_Tekst PA_8_ImiePierw
        {
            get
            {
                return m_PA_8_ImiePierw;
            }
        }
        T_LANCUCH_IMIE m_PA_8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 8, "A");

        public IPole_DataDDMMRRRR PA_9_DataUrodz
        {
            get
            {
                return m_PA_9_DataUrodz;
            }
        }
        T_DATA_DDMMRRRR m_PA_9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 9, "A");

        public IPole_Tekst PA_10_KodStPokr
        {
            get
            {
                return m_PA_10_KodStPokr;
            }
        }
        /// <summary>
        /// T_SLOWNIK with first argument 2, the widest dictionary field in group A. The other group
        /// A dictionary fields pass 1.
        /// </summary>
        T_SLOWNIK m_PA_10_KodStPokr = new T_SLOWNIK(2, 10, 0, 10, "A");

        public IPole_WartLogiczna PA_11_PoGospZUb
        {
            get
            {
                return m_PA_11_PoGospZUb;
            }
        }
        T_LOGICZNE m_PA_11_PoGospZUb = new T_LOGICZNE(1, 11, 0, 11, "A");

        public IPole_Tekst PA_12_StNiep
        {
            get
            {
                return m_PA_12_StNiep;
            }
        }
        T_SLOWNIK m_PA_12_StNiep = new T_SLOWNIK(1, 12, 0, 12, "A");

        public IPole_Liczba AltPostalCode
        {
            get
            {
                return m_PB_1_KodPocztowy;
            }
        }
        /// <summary>
        /// Group B continues the second argument from 13 to 20 while the fourth restarts at 1.
        /// Across the block, the second argument stays unique and the fourth gives the position
        /// inside the group. Example: PB_4_Ulica passes (30, 16, 0, 4, "B").
        /// </summary>
        PostalCodeNumber m_PB_1_KodPocztowy = new PostalCodeNumber(5, 13, 0, 1, "B");

        public IPole_Tekst PB_2_Miejscowosc
        {
            get
            {
                return m_PB_2_Miejscowosc;
            }
        }
        T_LANCUCH_NAZWA m_PB_2_Miejscowosc = new T_LANCUCH_NAZWA(26, 14, 0, 2, "B");

        public IPole_Tekst PB_3_Gmina
        {
            get
            {
                return m_PB_3_Gmina;
            }
        }
        T_LANCUCH_NAZWA m_PB_3_Gmina = new T_LANCUCH_NAZWA(26, 15, 0, 3, "B");

        public IPole_Tekst PB_4_Ulica
        {
            get
            {
                return m_PB_4_Ulica;
            }
        }
        T_LANCUCH_NAZWA m_PB_4_Ulica = new T_LANCUCH_NAZWA(30, 16, 0, 4, "B");

        public IPole_Tekst PB_5_NumerDomu
        {
            get
            {
                return m_PB_5_NumerDomu;
            }
        }
        T_LANCUCH_LICZBYZNAKI m_PB_5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7, 17, 0, 5, "B");

        public IPole_Tekst PB_6_NumerLokalu
        {
            get
            {
                return m_PB_6_NumerLokalu;
            }
        }
        T_LANCUCH_LICZBYZNAKI m_PB_6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7, 18, 0, 6, "B");

        public IPole_Tekst PB_7_Telefon
        {
            get
            {
                return m_PB_7_Telefon;
            }
        }
        T_NR_TELEFONU m_PB_7_Telefon = new T_NR_TELEFONU(12, 19, 0, 7, "B");

        public IPole_Tekst PB_8_Faks
        {
            get
            {
                return m_PB_8_Faks;
            }
        }
        /// <summary>
        /// The last group B field: second argument 20, fourth argument 8.
        /// </summary>
        T_NR_TELEFONU m_PB_8_Faks = new T_NR_TELEFONU(12, 20, 0, 8, "B");

        public IPole_Tekst PStatusWr
        {
            get
            {
                return m_PStatusWr;
            }
        }
        /// <summary>
        /// The status fields jump to numbers 101 and 102, keeping them apart from the 1–20 range
        /// above. They pass 0 and "" like the fields of single-group blocks, with first argument 1.
        /// </summary>
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");

        public IPole_Tekst PStatusPt
        {
            get
            {
                return m_PStatusPt;
            }
        }
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");

        #endregion
    }

    /// <summary>
    /// Its first three fields repeat the three-part field 1 of BlokC_AKUBlw with identical
    /// arguments, but this block passes false to DaneBloku.
    /// </summary>
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokC_DDDU))]
    [System.Runtime.InteropServices.Guid("AC201206-5732-4A28-9CB8-AAC62A000064")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BlokC_DDDU : DaneBloku, IBlokC_DDDU
    {
        public BlokC_DDDU(string i_symbol)
            : base(false)
        {
            this.Symbol = i_symbol;
            this.TypBloku = enTypBloku.tbC_DDDU;
        }
        #region Pola bloku
        public IPole_Tekst InsuranceTitleCode
        {
            get
            {
                return m_P1_1KodTytUb;
            }
        }
        T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");

        public IPole_Tekst EligibilityFlag
        {
            get
            {
                return m_P1_2PrDoEm;
            }
        }
        T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");

        public IPole_Tekst P1_3StNiep
        {
            get
            {
                return m_P1_3StNiep;
            }
        }
        T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");

        public IPole_Kwota P2_PodstWymEiR
        {
            get
            {
                return m_P2_PodstWymEiR;
            }
        }
        /// <summary>
        /// The three amount fields share AmountField with first argument 10. They are exposed as
        /// IPole_Kwota and numbered 2, 3 and 4.
        /// </summary>
        AmountField m_P2_PodstWymEiR = new AmountField(10, 2, 0, 0, "");

        public IPole_Kwota P3_PodstWymChiW
        {
            get
            {
                return m_P3_PodstWymChiW;
            }
        }
        AmountField m_P3_PodstWymChiW = new AmountField(10, 3, 0, 0, "");

        public IPole_Kwota P4_PodstWymZdr
        {
            get
            {
                return m_P4_PodstWymZdr;
            }
        }
        AmountField m_P4_PodstWymZdr = new AmountField(10, 4, 0, 0, "");

        /// <summary>
        /// SupplementaryInfo returns m_P5_InfOPrRPod, a one-wide dictionary field numbered 5 and
        /// the last field of this block.
        /// </summary>
        public IPole_Tekst SupplementaryInfo
        {
            get
            {
                return m_P5_InfOPrRPod;
            }
        }
        T_SLOWNIK m_P5_InfOPrRPod = new T_SLOWNIK(1, 5, 0, 0, "");

        #endregion
    }
}
