/*
 * Block tbDOCRA has two labelled sections plus two status fields. Section "A" carries thirteen
 * fields, among them dictionary values, dates, PESEL, NIP, document and name fields, and flags,
 * and section "B" carries eight address and contact fields. Every field is created by an
 * initializer and exposed through a getter typed as IPole_Tekst, IPole_DataDDMMRRRR,
 * IPole_WartLogiczna or IPole_Liczba. Unlike most blocks in this document, the constructor passes
 * true to DaneBloku; only this block and tbDOCRBA do so.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000324"), ComDefaultInterface(typeof(IBlokDOCRA))]
    public class BlokDOCRA : DaneBloku, IBlokDOCRA
    {
        /// <summary>
        /// In section A the second and fourth arguments both count 1 to 13 and the label is "A";
        /// the second argument keeps counting into section B, while the fourth does not.
        /// </summary>
        T_SLOWNIK m_PA_1_ZglCzlWerA = new T_SLOWNIK(1, 1, 0, 1, "A");
        T_DATA_DDMMRRRR m_PA_2_DataUzUprZd = new T_DATA_DDMMRRRR(8, 2, 0, 2, "A");
        T_PESEL m_PA_3_Pesel = new T_PESEL(11, 3, 0, 3, "A");
        NipField m_PA_4_NIP = new NipField(10, 4, 0, 4, "A");
        T_SLOWNIK m_PA_5_RodzDok = new T_SLOWNIK(1, 5, 0, 5, "A");
        T_LANCUCH_LICZBYZNAKI m_PA_6_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 6, 0, 6, "A");
        T_LANCUCH_NAZWISKO m_PA_7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 7, "A");
        T_LANCUCH_IMIE m_PA_8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 8, "A");
        T_DATA_DDMMRRRR m_PA_9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 9, "A");
        T_SLOWNIK m_PA_10_KodStPokr = new T_SLOWNIK(2, 10, 0, 10, "A");
        T_LOGICZNE m_PA_11_NaUtrzOsUb = new T_LOGICZNE(1, 11, 0, 11, "A");
        T_LOGICZNE m_PA_12_PoGospZUb = new T_LOGICZNE(1, 12, 0, 12, "A");
        T_SLOWNIK m_PA_13_StNiep = new T_SLOWNIK(1, 13, 0, 13, "A");
        /// <summary>
        /// Section B starts here: the running number continues at 14, while the fourth argument
        /// restarts at 1 under label "B". For example, PB_8 is 21 overall but 8 within the section.
        /// </summary>
        PostalCodeNumber m_PB_1_KodPocztowy = new PostalCodeNumber(5, 14, 0, 1, "B");
        T_LANCUCH_NAZWA m_PB_2_Miejscowosc = new T_LANCUCH_NAZWA(26, 15, 0, 2, "B");
        T_LANCUCH_NAZWA m_PB_3_Gmina = new T_LANCUCH_NAZWA(26, 16, 0, 3, "B");
        T_LANCUCH_NAZWA m_PB_4_Ulica = new T_LANCUCH_NAZWA(30, 17, 0, 4, "B");
        T_LANCUCH_LICZBYZNAKI m_PB_5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7, 18, 0, 5, "B");
        T_LANCUCH_LICZBYZNAKI m_PB_6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7, 19, 0, 6, "B");
        T_NR_TELEFONU m_PB_7_Telefon = new T_NR_TELEFONU(12, 20, 0, 7, "B");
        T_NR_TELEFONU m_PB_8_Faks = new T_NR_TELEFONU(12, 21, 0, 8, "B");

        /// <summary>
        /// The two status fields sit outside the labelled sections, with running numbers 101 and
        /// 102, a zero section index and an empty label, and they use UnverifiedTextField rather
        /// than one of the typed field classes.
        /// </summary>
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
        
        /// <summary>
        /// The true flag passed here is shared only with tbDOCRBA, and i_symbol is stored without a
        /// check.
        /// </summary>
        public BlokDOCRA(string i_symbol) : base(true)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOCRA;
        }

        /// <summary>
        /// Properties mirror the fields one to one and none has a setter, so callers can work with
        /// values only through the returned interfaces and cannot replace the field objects.
        /// </summary>
        public IPole_Tekst PA_1_ZglCzlWerA
        {
            get
            {
                return m_PA_1_ZglCzlWerA;
            }
        }

        public IPole_DataDDMMRRRR PA_2_DataUzUprZd
        {
            get
            {
                return m_PA_2_DataUzUprZd;
            }
        }

        public IPole_Tekst PA_3_Pesel
        {
            get
            {
                return m_PA_3_Pesel;
            }
        }

        public IPole_Tekst PA_4_NIP
        {
            get
            {
                return m_PA_4_NIP;
            }
        }

        public IPole_Tekst PA_5_RodzDok
        {
            get
            {
                return m_PA_5_RodzDok;
            }
        }

        public IPole_Tekst PA_6_SeriaNrDok
        {
            get
            {
                return m_PA_6_SeriaNrDok;
            }
        }

        public IPole_Tekst PA_7_Nazwisko
        {
            get
            {
                return m_PA_7_Nazwisko;
            }
        }

        public IPole_Tekst PA_8_ImiePierw
        {
            get
            {
                return m_PA_8_ImiePierw;
            }
        }

        public IPole_DataDDMMRRRR PA_9_DataUrodz
        {
            get
            {
                return m_PA_9_DataUrodz;
            }
        }

        public IPole_Tekst PA_10_KodStPokr
        {
            get
            {
                return m_PA_10_KodStPokr;
            }
        }

        public IPole_WartLogiczna PA_11_NaUtrzOsUb
        {
            get
            {
                return m_PA_11_NaUtrzOsUb;
            }
        }

        public IPole_WartLogiczna PA_12_PoGospZUb
        {
            get
            {
                return m_PA_12_PoGospZUb;
            }
        }

        public IPole_Tekst PA_13_StNiep
        {
            get
            {
                return m_PA_13_StNiep;
            }
        }

        /// <summary>
        /// The postal code is the only property in this block typed IPole_Liczba, while house and
        /// flat numbers stay text fields exposed as IPole_Tekst.
        /// </summary>
        public IPole_Liczba PB_1_KodPocztowy
        {
            get
            {
                return m_PB_1_KodPocztowy;
            }
        }

        public IPole_Tekst PB_2_Miejscowosc
        {
            get
            {
                return m_PB_2_Miejscowosc;
            }
        }

        public IPole_Tekst PB_3_Gmina
        {
            get
            {
                return m_PB_3_Gmina;
            }
        }

        public IPole_Tekst PB_4_Ulica
        {
            get
            {
                return m_PB_4_Ulica;
            }
        }

        public IPole_Tekst PB_5_NumerDomu
        {
            get
            {
                return m_PB_5_NumerDomu;
            }
        }

        public IPole_Tekst PB_6_NumerLokalu
        {
            get
            {
                return m_PB_6_NumerLokalu;
            }
        }

        public IPole_Tekst PB_7_Telefon
        {
            get
            {
                return m_PB_7_Telefon;
            }
        }

        public IPole_Tekst PB_8_Faks
        {
            get
            {
                return m_PB_8_Faks;
            }
        }

        /// <summary>
        /// The status properties are typed IPole_Tekst even though their fields are
        /// UnverifiedTextField, so callers see them like any other text field.
        /// </summary>
        public IPole_Tekst PStatusWr
        {
            get
            {
                return m_PStatusWr;
            }
        }

        public IPole_Tekst PStatusPt
        {
            get
            {
                return m_PStatusPt;
            }
        }
    }
}
