/*
 * Computes the Zdrowotne contribution fields of one declaration row (Dokument), checks them
 * against the form, and resolves benefit and insurance-title codes against dictionary tables. The
 * results go into m_wyniki as a map from column name to rounded amount, where null means the field
 * should be empty. The usual order is: ParametryWyliczen stores the rates, then
 * LiczymyBlokiZdrowotne calls CzyLiczymyZdrowotnePoNowemu to set the period flags and fills the
 * monthly and annual blocks, then WyliczSumyZDR adds the totals. Annual amounts are summed from
 * UBEZP_DG_ZDROWOTNA rows through CalcDgZdrowotna on the shared Command.
 * WeryfikujWyliczenieZdrowotne compares form values with results and records mismatches through
 * DodajBlad, and PrzepiszZeSlownikaWynikow copies results back into a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.Data.Common;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.PARWYLICZEN;
using SYVAFEN.REGWER;
using SYVAFEN.LOGOWANIE;
using SlownikiXml_ns;
using SYVAFEN.XMLINFO;
using SYVAFEN.NARZEDZIA;
using System.Collections.Specialized;

namespace SYVAFEN.WYLICZENIE
{
    /// <summary>
    /// Holds the state of one computation: the source row, the period, rates copied from
    /// ParametryWyliczenia, the lazily built field-name maps and the result dictionaries that the
    /// compute, total, verify and copy-back methods share.
    /// </summary>
    public class CBazaWzorow
    {
        /// <summary>
        /// The members have explicit, unordered numeric values, so any code that stores or compares
        /// a StatusBledu depends on these numbers rather than on declaration order.
        /// </summary>
        public enum StatusBledu
        {
            BRAK_POPRAWNY = 80,
            ZWYKLY = 90,
            KRYTYCZNY = 75,
            CZESCIOWY = 67
        }

        public enum Ubezpieczenia
        {
            EMERYTALNE = 0,
            RENTOWE = 1,
            CHROBOWE = 2,
            WYPADKOWE = 3,
            ZDROWOTNE = 4
        }

        /// <summary>
        /// These values line up with the TypZaleznosci cases in bw_OdowiedniTypSwiadczenia_TX and
        /// its XML twin: 1 selects "CHOR", 2 "WYP" and 3 "BP" for the WDR column.
        /// </summary>
        public enum enumZaleznosci
        {
            ZAL_C = 1,
            ZAL_W = 2,
            ZAL_BP = 3
        }

        /// <summary>
        /// WeryfikujWyliczenieZdrowotne parses the DOKUMENT column of a rule row into this enum,
        /// falls back to ZUSDRA when parsing fails, and passes the numeric value to DodajBlad as
        /// the document type.
        /// </summary>
        public enum TypDokumentu
        {
            ZUSDRA = 4,
            ZUSRCA = 5,
            ZUSRZA = 642
        }

        /// <summary>
        /// Receives the flag values that CzyLiczymyZdrowotnePoNowemu writes through ZapiszParametr.
        /// </summary>
        private LOG m_log = new LOG();
        /// <summary>
        /// Error list that WeryfikujWyliczenieZdrowotne hands to DodajBlad; it must be assigned
        /// before a verification reports a mismatch, because DodajBlad calls Dodaj on it.
        /// </summary>
        public BledyWeryfikacji err;

        /// <summary>
        /// Null until ParametryWyliczen succeeds; LiczymyBlokiZdrowotne,
        /// CzyLiczymyZdrowotnePoNowemu and both PodajObnizenie methods dereference it without a
        /// check.
        /// </summary>
        protected ParametryWyliczenia pWyliczenia = null;

        /// <summary>
        /// Stamped on every BladWeryfikacji that DodajBlad builds.
        /// </summary>
        public Guid GuidDokumentu;
        /// <summary>
        /// ID_DOKUMENTU and ID_BLOKU are passed to DodajBlad when a verification fails; an ID_BLOKU
        /// of 0 is recorded there as -1.
        /// </summary>
        public int ID_DOKUMENTU = 0;
        public int ID_BLOKU = 0;
        /// <summary>
        /// Together with ID_UB_DRAMERO, this selects the UBEZP_DG_ZDROWOTNA rows that every
        /// CalcDgZdrowotna query in the annual computation reads.
        /// </summary>
        public int ID_PL_DRAMERO = 0;
        public int ID_UB_DRAMERO = 0;
        public string ID_Raportu = null;
        public int BrakDopasowania = 0;
        public int Bledyskladek = 0;
        /// <summary>
        /// CompareTo result of OKRESROZL against ZDR_FORMAOPODAT_OD: negative before that date, 0
        /// on it, positive after. LiczymyBlokiZdrowotne uses all three states, because the first
        /// period (0) takes its base from the form's own base field, while later periods (&gt;0)
        /// take it from the declared income.
        /// </summary>
        public int cmpOkresuZdr = 0;
        /// <summary>
        /// CompareTo result of OKRESROZL against ZDR_ROZLICZROK_OD; a negative value suppresses the
        /// annual settlement block and clears its fields.
        /// </summary>
        public int cmpOkresuZdrRoczne = 0;
        /// <summary>
        /// Set by CzyLiczymyZdrowotnePoNowemu. When false, the monthly per-form computation is
        /// skipped and every taxation-form checkbox and its fields are cleared in m_wyniki.
        /// </summary>
        public bool bWyliczeniaZdrPoNowemu = false;
        /// <summary>
        /// Set by CzyLiczymyZdrowotnePoNowemu. Only when true does the annual settlement block run;
        /// otherwise every annual field is written as null.
        /// </summary>
        public bool bWyliczeniaZdrRoczne = false;
        /// <summary>
        /// True after LiczymyBlokiZdrowotne only when at least one of the five monthly bases came
        /// out non-null.
        /// </summary>
        public bool bWyliczoneZdr = false;
        /// <summary>
        /// Gates SprawdzajWielkoscPolWyliczeniowych; while false that method returns without
        /// checking anything.
        /// </summary>
        public bool bSprawdzajWielkoscPolWyliczeniowych = false;
        /// <summary>
        /// When true, amounts recomputed from the form's own values (m_wynikiFormularz) replace the
        /// results in m_wyniki, and the annual SKALA_DOCHOD sum is stored for comparison instead of
        /// being used as input.
        /// </summary>
        public bool bWeryfikacjaWyliczen = false;
        private string m_DRA_III_02_KodRefundacjiSkladek;
        private string m_DRA_III_03_StopaProcWypadkowa;

        /// <summary>
        /// Keys are column names produced by the PolaZdrowotne and PolaZdrowotneRoczne maps.
        /// LiczymyBlokiZdrowotne fills it with Add, which throws on a key that is already present,
        /// so those keys must not be in the dictionary before the method runs; only the indexer
        /// writes overwrite.
        /// </summary>
        public Dictionary<string, decimal?> m_wyniki = new Dictionary<string, decimal?>();
        /// <summary>
        /// Cleared at the start of each LiczymyBlokiZdrowotne run; WeryfikujWyliczenieZdrowotne
        /// looks here first and falls back to m_wyniki.
        /// </summary>
        public Dictionary<string, decimal?> m_wynikiFormularz = new Dictionary<string, decimal?>();

        /// <summary>
        /// The row being computed. Its table name decides the field layout in Init ("ZUSDRA" versus
        /// the III_ layout), so it must be set before PolaZdrowotne or PobierzWartosc is first
        /// used.
        /// </summary>
        protected System.Data.DataRow Dokument = null;
        private System.DateTime m_OKRESROZL;
        private long m_NR_IDENTYFIKATORA;

        private long m_ID_PLATNIKA;

        /// <summary>
        /// The five OLD_PODSTAWA values are only stored here and copied by PrzeniesParametry.
        /// </summary>
        private decimal m_old_PodstawaEMER = 0;
        private decimal m_old_PodstawaCHOR = 0;
        private decimal m_old_PodstawaWYP = 0;
        private decimal m_old_PodstawaZDROW = 0;
        private decimal m_old_PodstawaRENT = 0;

        /// <summary>
        /// Rate and code fields copied one by one from ParametryWyliczenia in ParametryWyliczen;
        /// EM_PROC_SKL_1 is decimal while the other rates are double, matching their source.
        /// </summary>
        public string EM_KOD_ZR_FINAN_1;
        public decimal EM_PROC_SKL_1;
        public string EM_KOD_ZR_FINAN_2;
        public double EM_PROC_SKL_2;
        public string RE_KOD_ZR_FINAN_1;
        public double RE_PROC_SKL_1;
        public string RE_KOD_ZR_FINAN_2;
        public double RE_PROC_SKL_2;
        public string CH_KOD_ZR_FINAN_1;
        public double CH_PROC_SKL_1;
        public string WY_KOD_ZR_FINAN_1;
        public double WY_PROC_SKL_1;
        public string WY_KOD_ZR_FINAN_2;
        public double WY_PROC_SKL_2;
        public string ZD_KOD_ZR_FINAN_1;
        public double ZD_PROC_SKL_1;
        /// <summary>
        /// First character of pWyliczen.RODZAJ; ParametryWyliczen indexes [0], so an empty string
        /// there throws IndexOutOfRangeException.
        /// </summary>
        private char RODZAJ;

        /// <summary>
        /// The four field maps below stay null until Init runs; always read them through their
        /// public properties, which call Init.
        /// </summary>
        private NameValueCollection polaZdrowotne;
        private NameValueCollection polaZdrowotneRoczne;
        private Dictionary<string, List<string>> checkBoxsFormaOpodatkowaniaZdrowotne;
        private Dictionary<string, List<string>> checkBoxsRoczneRozliczenieZdrowotne;

        /// <summary>
        /// Created on first read of Command from Connection and then reused, so Connection must be
        /// assigned before the first query; each CalcDgZdrowotna call overwrites its CommandText.
        /// </summary>
        private DbCommand m_Command;
        private DbConnection m_connection;
        public DbCommand Command
        {
            get
            {
                // Lazy creation means a Command made from one Connection stays in use even if
                // Connection is changed later, unless Command is reassigned.
                if (m_Command == null) m_Command = Connection.CreateCommand();
                return m_Command;
            }
            set
            {
                m_Command = value;
            }
        }
        public DbConnection Connection
        {
            get
            {
                return m_connection;
            }
            set
            {
                m_connection = value;
            }
        }

        public long ID_PLATNIKA
        {
            get
            {
                return m_ID_PLATNIKA;
            }
            set
            {
                m_ID_PLATNIKA = value;
            }
        }

        public decimal OLD_PODSTAWA_EMERYTALNA
        {
            get
            {
                return m_old_PodstawaEMER;
            }
            set
            {
                m_old_PodstawaEMER = value;
            }
        }
        public decimal OLD_PODSTAWA_RENTOWA
        {
            get
            {
                return m_old_PodstawaRENT;
            }
            set
            {
                m_old_PodstawaRENT = value;
            }
        }
        public decimal OLD_PODSTAWA_CHOROBOWA
        {
            get
            {
                return m_old_PodstawaCHOR;
            }
            set
            {
                m_old_PodstawaCHOR = value;
            }
        }
        public decimal OLD_PODSTAWA_ZDROWOTNA
        {
            get
            {
                return m_old_PodstawaZDROW;
            }
            set
            {
                m_old_PodstawaZDROW = value;
            }
        }
        public decimal OLD_PODSTAWA_WYPADKOWA
        {
            get
            {
                return m_old_PodstawaWYP;
            }
            set
            {
                m_old_PodstawaWYP = value;
            }
        }
        protected DaneRegwer m_DaneRegwerBW;
        /// <summary>
        /// If nothing was assigned, the first read creates an empty DaneRegwer, so the code-lookup
        /// methods always have an object to call.
        /// </summary>
        public DaneRegwer DaneRegwer
        {
            get
            {
                if (m_DaneRegwerBW == null) m_DaneRegwerBW = new DaneRegwer();
                return m_DaneRegwerBW;
            }
            set
            {
                m_DaneRegwerBW = value;
            }
        }
        public DataRow[] m_tListaWystapien = null;
        public DataRow[] LISTAWYSTAPIEN
        {
            get
            {
                return m_tListaWystapien;
            }
            set
            {
                m_tListaWystapien = value;
            }
        }
        public System.DateTime OKRESROZL
        {
            get
            {
                return m_OKRESROZL;
            }
            set
            {
                m_OKRESROZL = value;
            }
        }
        public long NR_IDENTYFIKATORA
        {
            get
            {
                return m_NR_IDENTYFIKATORA;
            }
            set
            {
                m_NR_IDENTYFIKATORA = value;
            }
        }
        public string DRA_III_03_StopaProcWypadkowa
        {
            get
            {
                return m_DRA_III_03_StopaProcWypadkowa;
            }
            set
            {
                m_DRA_III_03_StopaProcWypadkowa = value;
            }
        }
        public string DRA_III_02_KodRefundacjiSkladek
        {
            get
            {
                return m_DRA_III_02_KodRefundacjiSkladek;
            }
            set
            {
                m_DRA_III_02_KodRefundacjiSkladek = value;
            }
        }
        /// <summary>
        /// Copies the caller context from another instance so a second computation can run with the
        /// same connection, period, dictionaries and occurrence list. Connection, DaneRegwer and
        /// LISTAWYSTAPIEN are shared by reference, not duplicated. Command is not copied; it is
        /// created lazily from the new Connection. Dokument must already be set on this instance,
        /// because the last step reads it. The method always returns true.
        /// </summary>
        public bool PrzeniesParametry(CBazaWzorow Wejscie)
        {
            Connection = Wejscie.Connection;
            OKRESROZL = Wejscie.OKRESROZL;
            NR_IDENTYFIKATORA = Wejscie.NR_IDENTYFIKATORA;
            LISTAWYSTAPIEN = Wejscie.LISTAWYSTAPIEN;
            DRA_III_02_KodRefundacjiSkladek = Wejscie.DRA_III_02_KodRefundacjiSkladek;
            DRA_III_03_StopaProcWypadkowa = Wejscie.DRA_III_03_StopaProcWypadkowa;

            OLD_PODSTAWA_CHOROBOWA = Wejscie.OLD_PODSTAWA_CHOROBOWA;
            OLD_PODSTAWA_EMERYTALNA = Wejscie.OLD_PODSTAWA_EMERYTALNA;
            OLD_PODSTAWA_RENTOWA = Wejscie.OLD_PODSTAWA_RENTOWA;
            OLD_PODSTAWA_WYPADKOWA = Wejscie.OLD_PODSTAWA_WYPADKOWA;
            OLD_PODSTAWA_ZDROWOTNA = Wejscie.OLD_PODSTAWA_ZDROWOTNA;
            ID_PLATNIKA = Wejscie.ID_PLATNIKA;
            DaneRegwer = Wejscie.DaneRegwer;
            ID_PL_DRAMERO = Wejscie.ID_PL_DRAMERO;
            // ID_UB_DRAMERO is read from this instance's own Dokument, not from Wejscie. It stays 0 if
            // the value is empty or not an integer.
            int.TryParse(PobierzWartosc(Dokument, "ID_UB_DRAMERO", false).ToString(), out ID_UB_DRAMERO);
            return true;
        }

        public virtual void Dispose()
        {

        }
        /// <summary>
        /// Compares the decimal's text form with an empty string.
        /// </summary>
        public bool bw_PustePole(decimal i_Kwota)
        {
            if (i_Kwota.ToString() == "") return true;
            return false;
        }

        /// <summary>
        /// Rounds to two decimal places with midpoints going away from zero, unlike the default
        /// banker's rounding: 2.345 becomes 2.35 and -2.345 becomes -2.35, where the default would
        /// give 2.34.
        /// </summary>
        public decimal KorektaKwotZaokraglen(decimal Kwota)
        {
            decimal Korekta;
            Korekta = Math.Round(Kwota, 2, MidpointRounding.AwayFromZero);
            return Korekta;
        }

        /// <summary>
        /// Nullable overload used by the lifted arithmetic in LiczymyBlokiZdrowotne. A null product
        /// (for example a null base times a rate) passes through as null instead of throwing.
        /// </summary>
        public decimal? KorektaKwotZaokraglen(decimal? Kwota)
        {
            if (Kwota != null)
                Kwota = Math.Round((decimal)Kwota, 2, MidpointRounding.AwayFromZero);

            return Kwota;
        }

        /// <summary>
        /// Turns a missing amount into 0 so differences such as due minus paid can be taken with
        /// Math.Max.
        /// </summary>
        public decimal KorektaNullNaZero(decimal? Kwota)
        {
            if (Kwota != null)
                return (decimal)Kwota;
            return 0;
        }

        /// <summary>
        /// Splits the title code into its first four characters and its fifth character, so
        /// KodTytUbezpieczC must be at least five characters long or Substring throws. It queries
        /// the slU_SwiadDlaTytUb index for rows matching both parts and the benefit code. It
        /// returns true as soon as one row's validity window covers the whole DataOd..DataDo range.
        /// </summary>
        public bool bw_MapujKodData_TX(string KodTytUbezpieczC, string KodSwiadczeniaLubPrzerwyC, DateTime DataOd, DateTime DataDo)
        {
            string[] i_Indeksy = { "KOD_TYT_UBEZP", "PRAWOEMRE", "IDTYPSWPRZERW"};
            string[] i_Wartosci = { KodTytUbezpieczC.Substring(0, 4), KodTytUbezpieczC.Substring(4, 1), KodSwiadczeniaLubPrzerwyC };

            var i_Wiersze = DaneRegwer.ListaIndeksow.PrzeszukajTablice("slU_SwiadDlaTytUb", i_Indeksy, i_Wartosci);
            if (i_Wiersze != null)
                foreach (var i_Wiersz in i_Wiersze)
                {
                    // DateTime.Parse uses the current culture and throws FormatException on text
                    // it cannot read; an empty DATA_WAZN_OD is not handled.
                    DateTime i_dDataOd = DateTime.Parse(i_Wiersz["DATA_WAZN_OD"].ToString());
                    DateTime i_dDataDo = new DateTime();
                    // An empty end date means the row has no upper limit, so MaxValue makes the
                    // DataDo check pass for any date.
                    if (i_Wiersz["DATA_WAZN_DO"].ToString() == "")
                        i_dDataDo = DateTime.MaxValue;
                    else
                        i_dDataDo = DateTime.Parse(i_Wiersz["DATA_WAZN_DO"].ToString());
                    // Both ends are inclusive. A row valid from 2020-01-01 with no end covers
                    // 2023-03-01..2023-03-31, while a row ending 2023-03-15 does not.
                    if (i_dDataOd <= DataOd && i_dDataDo >= DataDo)
                        return true;
                }

            return false;
        }

        /// <summary>
        /// Expresses the same five conditions as bw_MapujKodData_TX as cWarunek objects and asks
        /// SlownikiXml.DajWierszW for one matching row in slU_SwiadDlaTytUb; dates are passed as
        /// yyyy-MM-dd text. Each cWarunek is built with placeholder values and then has its field,
        /// operator and value set.
        /// </summary>
        public bool bw_MapujKodData_old(string KodTytUbezpieczC, string KodSwiadczeniaLubPrzerwyC, DateTime DataOd, DateTime DataDo)
        {
            List<cWarunek> lista = new List<cWarunek>();

            cWarunek Warunek = new cWarunek("", eOperator.rowny, "");
            Warunek.m_sNazwaPola = "KOD_TYT_UBEZP";
            Warunek.m_eOperator = eOperator.rowny;
            Warunek.m_oWartosc = KodTytUbezpieczC.Substring(0, 4);
            lista.Add(Warunek);

            cWarunek Warunek2 = new cWarunek("", eOperator.rowny, "");
            Warunek2.m_sNazwaPola = "PRAWOEMRE";
            Warunek2.m_eOperator = eOperator.rowny;
            Warunek2.m_oWartosc = KodTytUbezpieczC.Substring(4, 1);
            lista.Add(Warunek2);

            cWarunek Warunek3 = new cWarunek("", eOperator.rowny, "");
            Warunek3.m_sNazwaPola = "IDTYPSWPRZERW";
            Warunek3.m_eOperator = eOperator.rowny;
            Warunek3.m_oWartosc = KodSwiadczeniaLubPrzerwyC;
            lista.Add(Warunek3);
            
            cWarunek Warunek4 = new cWarunek("", eOperator.rowny, "");
            Warunek4.m_sNazwaPola = "DATA_WAZN_OD";
            Warunek4.m_eOperator = eOperator.mniejszy_rowny;
            Warunek4.m_oWartosc = DataOd.ToString("yyyy-MM-dd");
            lista.Add(Warunek4);

            cWarunek Warunek5 = new cWarunek("", eOperator.rowny, "");
            Warunek5.m_sNazwaPola = "DATA_WAZN_DO";
            Warunek5.m_eOperator = eOperator.wiekszy_rowny_data;
            Warunek5.m_oWartosc = DataDo.ToString("yyyy-MM-dd");
            lista.Add(Warunek5);

            XmlNode tWiersz = SlownikiXml.DajWierszW("slU_SwiadDlaTytUb", lista);
            if (tWiersz != null)
                return true;

            return false;
        }

        /// <summary>
        /// Delegates to the in-memory index variant bw_MapujKodData_TX.
        /// </summary>
        public bool bw_MapujKodData(string KodTytUbezpieczC, string KodSwiadczeniaLubPrzerwyC, DateTime DataOd, DateTime DataDo)
        {
            bool i_blSwRes = bw_MapujKodData_TX(KodTytUbezpieczC, KodSwiadczeniaLubPrzerwyC, DataOd, DataDo);
            return i_blSwRes;
        }

        /// <summary>
        /// Maps TypZaleznosci to the WDR value (1 "CHOR", 2 "WYP", 3 "BP"). Any other number leaves
        /// an empty string, and the lookup then searches for an empty WDR. It returns true when a
        /// row for the benefit code is valid on the single date i_lOkresRozl, inclusive at both
        /// ends.
        /// </summary>
        public bool bw_OdowiedniTypSwiadczenia_TX(string KodSwiadczeniaLubPrzerwyC, int TypZaleznosci, DateTime i_lOkresRozl)
        {
            string ZaleznoscNaChorobe = "";

            switch (TypZaleznosci)
            {
                case 1: ZaleznoscNaChorobe = "CHOR"; break;
                case 2: ZaleznoscNaChorobe = "WYP"; break;
                case 3: ZaleznoscNaChorobe = "BP"; break;

            }

            string[] i_Indeksy = { "KOD_SWIADPRZERW", "WDR" };
            string[] i_Wartosci = { KodSwiadczeniaLubPrzerwyC, ZaleznoscNaChorobe };

            var i_Wiersze = DaneRegwer.ListaIndeksow.PrzeszukajTablice("slU_SwiadPrzerw", i_Indeksy, i_Wartosci);
            if (i_Wiersze != null)
                foreach (var i_Wiersz in i_Wiersze)
                {
                    DateTime i_dDataOd = DateTime.Parse(i_Wiersz["DATA_WAZN_OD"].ToString());
                    DateTime i_dDataDo = new DateTime();
                    // As in bw_MapujKodData_TX, an empty DATA_WAZN_DO makes the row open-ended.
                    if (i_Wiersz["DATA_WAZN_DO"].ToString() == "")
                        i_dDataDo = DateTime.MaxValue;
                    else
                        i_dDataDo = DateTime.Parse(i_Wiersz["DATA_WAZN_DO"].ToString());
                    if (i_dDataOd <= i_lOkresRozl && i_dDataDo >= i_lOkresRozl)
                        return true;
                }

            return false;
        }

        /// <summary>
        /// The same test as bw_OdowiedniTypSwiadczenia_TX, run through SlownikiXml.DajWierszW with
        /// both window bounds set to i_lOkresRozl.
        /// </summary>
        public bool bw_OdowiedniTypSwiadczenia_OLD(string KodSwiadczeniaLubPrzerwyC, int TypZaleznosci, DateTime i_lOkresRozl)
        {
            List<cWarunek> lista = new List<cWarunek>();

            cWarunek Warunek = new cWarunek("", eOperator.rowny, "");
            Warunek.m_sNazwaPola = "KOD_SWIADPRZERW";
            Warunek.m_eOperator = eOperator.rowny;
            Warunek.m_oWartosc = KodSwiadczeniaLubPrzerwyC;

            lista.Add(Warunek);

            cWarunek Warunek2 = new cWarunek("", eOperator.rowny, "");
            Warunek2.m_sNazwaPola = "DATA_WAZN_OD";
            Warunek2.m_eOperator = eOperator.mniejszy_rowny;
            Warunek2.m_oWartosc = i_lOkresRozl.ToString("yyyy-MM-dd");

            lista.Add(Warunek2);

            cWarunek Warunek3 = new cWarunek("", eOperator.rowny, "");
            Warunek3.m_sNazwaPola = "DATA_WAZN_DO";
            Warunek3.m_eOperator = eOperator.wiekszy_rowny_data;
            Warunek3.m_oWartosc = i_lOkresRozl.ToString("yyyy-MM-dd");

            lista.Add(Warunek3);

            // Created with an empty value, so a TypZaleznosci outside 1..3 leaves the WDR
            // condition comparing against an empty string.
            cWarunek Warunek4 = new cWarunek("", eOperator.rowny, "");
            switch (TypZaleznosci)
            {
                case 1: Warunek4.m_oWartosc = "CHOR"; break;
                case 2: Warunek4.m_oWartosc = "WYP"; break;
                case 3: Warunek4.m_oWartosc = "BP"; break;

            }

            Warunek4.m_sNazwaPola = "WDR";
            Warunek4.m_eOperator = eOperator.rowny;

            lista.Add(Warunek4);

            XmlNode tWiersz = SlownikiXml.DajWierszW("slU_SwiadPrzerw", lista);
            if (tWiersz != null)
                return true;

            return false;
        }

        /// <summary>
        /// Delegates to the in-memory index variant bw_OdowiedniTypSwiadczenia_TX.
        /// </summary>
        public bool bw_OdowiedniTypSwiadczenia(string KodSwiadczeniaLubPrzerwyC, int TypZaleznosci, DateTime i_lOkresRozl)
        {
            bool i_blSwRes = bw_OdowiedniTypSwiadczenia_TX(KodSwiadczeniaLubPrzerwyC, TypZaleznosci, i_lOkresRozl);
            return i_blSwRes;
        }

        /// <summary>
        /// Static XML lookup in slU_Podstawy built from the equality conditions below plus OKRES_OD
        /// not later than the date argument; it returns true when DajWierszW finds any row.
        /// </summary>
        public static bool bw_MapujKod(string KodTytUbezpieczC, string KodSwiadczeniaLubPrzerwyC, DateTime a_Id_raportuC)
        {
            List<cWarunek> lista = new List<cWarunek>();

            cWarunek Warunek = new cWarunek("", eOperator.rowny, "");
            Warunek.m_sNazwaPola = "KODTYTUB";
            Warunek.m_eOperator = eOperator.rowny;
            Warunek.m_oWartosc = KodTytUbezpieczC;
            lista.Add(Warunek);

            cWarunek Warunek2 = new cWarunek("", eOperator.rowny, "");
            Warunek2.m_sNazwaPola = "KODTYTUB";
            Warunek2.m_eOperator = eOperator.rowny;
            Warunek2.m_oWartosc = KodSwiadczeniaLubPrzerwyC;
            lista.Add(Warunek2);

            cWarunek Warunek3 = new cWarunek("", eOperator.rowny, "");
            Warunek3.m_sNazwaPola = "OKRES_OD";
            Warunek3.m_eOperator = eOperator.mniejszy_rowny;
            Warunek3.m_oWartosc = a_Id_raportuC.ToString("yyyy-MM-dd");
            lista.Add(Warunek3);

            XmlNode tWiersz = SlownikiXml.DajWierszW("slU_Podstawy", lista);
            if (tWiersz != null)
                return true;

            return false;
        }

        /// <summary>
        /// Tries the CZY_KWOTA values in the order "M", "S1", "S", "T" against slU_SwiadPrzerw,
        /// reusing one condition list and changing Warunek2's value in place between queries. The
        /// first value that yields a row decides the result. "M" and "T" accept directly, while
        /// "S1" and "S" also reject certain title codes.
        /// </summary>
        public bool bw_TypZaleznosciKoduSwDlaOkresu_OLD(string KodTytUbezpieczC, string KodSwiadczeniaC, DateTime DataOd, DateTime DataDo)
        {
            List<cWarunek> lista = new List<cWarunek>();

            cWarunek Warunek = new cWarunek("", eOperator.rowny, "");
            Warunek.m_sNazwaPola = "KOD_SWIADPRZERW";
            Warunek.m_eOperator = eOperator.rowny;
            Warunek.m_oWartosc = KodSwiadczeniaC;
            lista.Add(Warunek);

            cWarunek Warunek2 = new cWarunek("", eOperator.rowny, "");
            Warunek2.m_sNazwaPola = "CZY_KWOTA";
            Warunek2.m_eOperator = eOperator.rowny;
            Warunek2.m_oWartosc = "M";
            lista.Add(Warunek2);

            cWarunek Warunek3 = new cWarunek("", eOperator.rowny, "");
            Warunek3.m_sNazwaPola = "DATA_WAZN_OD";
            Warunek3.m_eOperator = eOperator.mniejszy_rowny;
            Warunek3.m_oWartosc = DataOd.ToString("yyyy-MM-dd");
            lista.Add(Warunek3);

            cWarunek Warunek4 = new cWarunek("", eOperator.rowny, "");
            Warunek4.m_sNazwaPola = "DATA_WAZN_DO";
            Warunek4.m_eOperator = eOperator.wiekszy_rowny_data;
            Warunek4.m_oWartosc = DataDo.ToString("yyyy-MM-dd");
            lista.Add(Warunek4);

            XmlNode tWiersz = SlownikiXml.DajWierszW("slU_SwiadPrzerw", lista);
            if (tWiersz != null)
                return true;

            // Mutating Warunek2 changes the list already built, because the list holds that same
            // object, so the next DajWierszW call sees the new CZY_KWOTA.
            Warunek2.m_oWartosc = "S1";

            tWiersz = SlownikiXml.DajWierszW("slU_SwiadPrzerw", lista);
            if (tWiersz != null)
            {
                // napis begins with "Kody ", so any real match of a code sits past index 0 and ">
                // 0" works as a found test. Example: a title starting "0511" is found and
                // rejected; one starting "0125" is not found and not rejected here.
                string napis = "Kody 0510xx, 0511xx, 0520xx, 0521xx, 0530xx, 0531xx, 0540xx, 0541xx, 0542xx, "
                    + "0543xx, 0544xx, 0545xx, 0550xx, 0560xx, 1010xx, 1011xx, 1012xx, 1020xx, 1030xx, 1040xx, 1050xx";
                if (napis.IndexOf(KodTytUbezpieczC.Substring(0, 4)) > 0)
                    return false;
                // The second test rejects any title whose first two characters are "05" or "10",
                // whether or not the four-character prefix is listed; other prefixes that happen
                // to appear after a space (such as " 01") pass on to true.
                if (napis.IndexOf(" " + KodTytUbezpieczC.Substring(0, 2)) > 0)
                    if (KodTytUbezpieczC.Substring(0, 2) == "05" || KodTytUbezpieczC.Substring(0, 2) == "10")
                        return false;
                return true;
            }

            Warunek2.m_oWartosc = "S";

            tWiersz = SlownikiXml.DajWierszW("slU_SwiadPrzerw", lista);
            if (tWiersz != null)
            {
                // This list adds 0125, 0126 and 0426 to 0429 and lists 0541 without "xx". Under
                // "S", a title starting "0126" is rejected, while under "S1" it is accepted.
                string napis = "Kody 0125, 0126, 0426, 0427, 0428, 0429,  0510xx, 0511xx, 0520xx, 0521xx, 0530xx, 0531xx, 0540xx, 0541, 0542xx, "
                    + "0543xx, 0544xx, 0545xx, 0550xx , 0560xx, 1010xx, 1011xx, 1012xx, 1020xx, 1030xx, 1040xx, 1050xx";
                if (napis.IndexOf(KodTytUbezpieczC.Substring(0, 4)) > 0)
                    return false;
                if (napis.IndexOf(" " + KodTytUbezpieczC.Substring(0, 2)) > 0)
                    if (KodTytUbezpieczC.Substring(0, 2) == "05" || KodTytUbezpieczC.Substring(0, 2) == "10")
                        return false;
                return true;
            }

            Warunek2.m_oWartosc = "T";

            tWiersz = SlownikiXml.DajWierszW("slU_SwiadPrzerw", lista);
            if (tWiersz != null)
                return true;

            return false;
        }

        /// <summary>
        /// In-index version of the CZY_KWOTA cascade. It tries "M", then "S1", then "S", each time
        /// keyed by the benefit code, and for each row it requires the validity window to cover
        /// DataOd..DataDo. "M" accepts directly. "S1" and "S" accept only after the title-code
        /// exclusions, and a title code shorter than four characters would make Substring throw at
        /// that point. It returns false if no tier matches.
        /// </summary>
        public bool bw_TypZaleznosciKoduSwDlaOkresu_TX(string KodTytUbezpieczC, string KodSwiadczeniaC, DateTime DataOd, DateTime DataDo)
        {
            DataRow[] i_Wiersze;
            string[] i_Indeksy = { "KOD_SWIADPRZERW", "CZY_KWOTA" };
            string[] i_Wartosci = { KodSwiadczeniaC, "M" };

            i_Wiersze = DaneRegwer.ListaIndeksow.PrzeszukajTablice("slU_SwiadPrzerw", i_Indeksy, i_Wartosci);
            if (i_Wiersze != null)
                foreach (var i_Wiersz in i_Wiersze)
                {
                    DateTime i_dDataOd = DateTime.Parse(i_Wiersz["DATA_WAZN_OD"].ToString());
                    DateTime i_dDataDo = new DateTime();
                    if (i_Wiersz["DATA_WAZN_DO"].ToString() == "")
                        i_dDataDo = DateTime.MaxValue;
                    else
                        i_dDataDo = DateTime.Parse(i_Wiersz["DATA_WAZN_DO"].ToString());
                    if (i_dDataOd <= DataOd && i_dDataDo >= DataDo)
                        return true;
                }

            // The index array is reused; only the CZY_KWOTA value changes between tiers, so the
            // search order decides which tier wins when several rows exist.
            i_Wartosci = new string[2] { KodSwiadczeniaC, "S1" };
            i_Wiersze = DaneRegwer.ListaIndeksow.PrzeszukajTablice("slU_SwiadPrzerw", i_Indeksy, i_Wartosci);
            if (i_Wiersze != null)
                foreach (var i_Wiersz in i_Wiersze)
                {
                    DateTime i_dDataOd = DateTime.Parse(i_Wiersz["DATA_WAZN_OD"].ToString());
                    DateTime i_dDataDo = new DateTime();
                    if (i_Wiersz["DATA_WAZN_DO"].ToString() == "")
                        i_dDataDo = DateTime.MaxValue;
                    else
                        i_dDataDo = DateTime.Parse(i_Wiersz["DATA_WAZN_DO"].ToString());
                    if (i_dDataOd <= DataOd && i_dDataDo >= DataDo)
                    {
                        // Same exclusion list and rules as the "S1" tier of
                        // bw_TypZaleznosciKoduSwDlaOkresu_OLD: a listed four-character prefix, or
                        // any prefix starting "05" or "10", returns false.
                        string napis = "Kody 0510xx, 0511xx, 0520xx, 0521xx, 0530xx, 0531xx, 0540xx, 0541xx, 0542xx, "
                            + "0543xx, 0544xx, 0545xx, 0550xx, 0560xx, 1010xx, 1011xx, 1012xx, 1020xx, 1030xx, 1040xx, 1050xx";
                        if (napis.IndexOf(KodTytUbezpieczC.Substring(0, 4)) > 0)
                            return false;
                        if (napis.IndexOf(" " + KodTytUbezpieczC.Substring(0, 2)) > 0)
                            if (KodTytUbezpieczC.Substring(0, 2) == "05" || KodTytUbezpieczC.Substring(0, 2) == "10")
                                return false;
                        return true;
                    }
                }

            i_Wartosci = new string[2] { KodSwiadczeniaC, "S" };
            i_Wiersze = DaneRegwer.ListaIndeksow.PrzeszukajTablice("slU_SwiadPrzerw", i_Indeksy, i_Wartosci);
            if (i_Wiersze != null)
                foreach (var i_Wiersz in i_Wiersze)
                {
                    DateTime i_dDataOd = DateTime.Parse(i_Wiersz["DATA_WAZN_OD"].ToString());
                    DateTime i_dDataDo = new DateTime();
                    if (i_Wiersz["DATA_WAZN_DO"].ToString() == "")
                        i_dDataDo = DateTime.MaxValue;
                    else
                        i_dDataDo = DateTime.Parse(i_Wiersz["DATA_WAZN_DO"].ToString());
                    if (i_dDataOd <= DataOd && i_dDataDo >= DataDo)
                    {
                        // The "S" tier's wider list; for example "0427" is rejected here but would
                        // pass the "S1" tier.
                        string napis = "Kody 0125, 0126, 0426, 0427, 0428, 0429,  0510xx, 0511xx, 0520xx, 0521xx, 0530xx, 0531xx, 0540xx, 0541, 0542xx, "
                            + "0543xx, 0544xx, 0545xx, 0550xx , 0560xx, 1010xx, 1011xx, 1012xx, 1020xx, 1030xx, 1040xx, 1050xx";
                        if (napis.IndexOf(KodTytUbezpieczC.Substring(0, 4)) > 0)
                            return false;
                        if (napis.IndexOf(" " + KodTytUbezpieczC.Substring(0, 2)) > 0)
                            if (KodTytUbezpieczC.Substring(0, 2) == "05" || KodTytUbezpieczC.Substring(0, 2) == "10")
                                return false;
                        return true;
                    }
                }

            return false;
        }

        /// <summary>
        /// Delegates to the in-index cascade bw_TypZaleznosciKoduSwDlaOkresu_TX.
        /// </summary>
        public bool bw_TypZaleznosciKoduSwDlaOkresu(string KodTytUbezpieczC, string KodSwiadczeniaC, DateTime DataOd, DateTime DataDo)
        {
            bool i_blSwRes = bw_TypZaleznosciKoduSwDlaOkresu_TX(KodTytUbezpieczC, KodSwiadczeniaC, DataOd, DataDo);
            return i_blSwRes;
        }

        /// <summary>
        /// Builds one BladWeryfikacji carrying this instance's GuidDokumentu and a single
        /// BladWeryfikacjiMiejsce for the block, field and segment, then appends it to the given
        /// list. The list must not be null.
        /// </summary>
        public void DodajBlad(BledyWeryfikacji i_pstTablicaBledow, int i_lKodBledu, enStatusWeryfikacji i_lKlasaBledu,
            int TypDokumentu, int i_lDokument, int i_IdBlok, int NrBloku, int NrPola, int i_lNrSegmentu)
        {
            // A block id of 0 is recorded as -1 in both the error and its location.
            if (i_IdBlok == 0)
                i_IdBlok = -1;
            var BladWeryfikacji = new BladWeryfikacji(GuidDokumentu, i_lDokument, i_IdBlok, i_lKodBledu, i_lKlasaBledu, NrBloku, NrPola,
                i_lNrSegmentu, 0);

            var BladMiejsce = new BladWeryfikacjiMiejsce(i_lDokument, i_IdBlok, TypDokumentu, NrBloku, NrPola, i_lNrSegmentu);
            BladWeryfikacji.MiejscaBledow.Add(BladMiejsce);

            i_pstTablicaBledow.Dodaj(BladWeryfikacji);
        }

        /// <summary>
        /// Renames a field from the longer series to the 7-series by shifting its Roman block
        /// prefix down one step. The order matters: "VII_" is replaced before "VIII_" is turned
        /// into "VII_", and "IX_" becomes "VIII_" last, so a field never shifts twice. Example:
        /// "VIII_3" gives "VII_3", not "VI_3"; "VII_2" gives "VI_2".
        /// </summary>
        public string konwertujNa7SerieDRA(string nazwaPola)
        {
            if (nazwaPola.IndexOf("VII_") != -1)
            {
                nazwaPola = nazwaPola.Replace("VII_", "VI_");
            }
            if (nazwaPola.IndexOf("VIII_") != -1)
            {
                nazwaPola = nazwaPola.Replace("VIII_", "VII_");
            }

            // IX_1 and IX_2 keep their names; other IX_ fields shift down, for example "IX_5" to
            // "VIII_5".
            if (nazwaPola.IndexOf("IX_") != -1 && nazwaPola != "IX_1" && nazwaPola != "IX_2")
            {
                nazwaPola = nazwaPola.Replace("IX_", "VIII_");
            }

            return nazwaPola;
        }
        /// <summary>
        /// Reverse shift, using else-if so only one replacement happens: "VI_2" becomes "VII_2" and
        /// stops there instead of cascading to "VIII_2". "VII_" and "VIII_" do not contain "VI_",
        /// so they reach their own branches.
        /// </summary>
        public string konwertujZ7SerieDRA(string nazwaPola)
        {
            if (nazwaPola.IndexOf("VI_") != -1)
            {
                nazwaPola = nazwaPola.Replace("VI_", "VII_");
            }
            else if (nazwaPola.IndexOf("VII_") != -1)
            {
                nazwaPola = nazwaPola.Replace("VII_", "VIII_");
            }

            else if (nazwaPola.IndexOf("VIII_") != -1)
            {
                nazwaPola = nazwaPola.Replace("VIII_", "IX_");
            }

            return nazwaPola;
        }

        /// <summary>
        /// Block-number form of the same shift: 7, 8 and 9 become 6, 7 and 8; any other number is
        /// returned unchanged.
        /// </summary>
        public int konwertujNa7SerieDRA(int numerBloku)
        {
            int nowyNumerBloku = numerBloku;
            switch (numerBloku)
            {
                case 7: nowyNumerBloku = 6; break;
                case 8: nowyNumerBloku = 7; break;
                case 9: nowyNumerBloku = 8; break;
            }

            return nowyNumerBloku;
        }

        /// <summary>
        /// Writes every m_wyniki entry into the same-named column of DataRowIn, rounding non-null
        /// amounts and writing DBNull for null. With Seria7, each key is renamed through
        /// konwertujNa7SerieDRA first. A key with no matching column makes the DataRow indexer
        /// throw. The return value counts all entries, nulls included.
        /// </summary>
        protected int PrzepiszZeSlownikaWynikow(DataRow DataRowIn, bool Seria7 = false)
        {
            // BeginEdit/EndEdit suspend the row's change events and validation until every column
            // is set, so the row sees the whole set of results at once.
            DataRowIn.BeginEdit();

            foreach (var key in m_wyniki.Keys)
            {
                string nazwaKolumny = key;
                if (Seria7)
                {
                    nazwaKolumny = konwertujNa7SerieDRA(key);
                }

                var value = m_wyniki[key];
                if (value != null)
                {
                    value = KorektaKwotZaokraglen(value.Value);
                    DataRowIn[nazwaKolumny] = value;
                }
                else
                {
                    DataRowIn[nazwaKolumny] = DBNull.Value;
                }
            }
            DataRowIn.EndEdit();

            return m_wyniki.Count;
        }

        /// <summary>
        /// Stores the parameters for later use and copies their codes and rates into the public
        /// fields. A null argument returns false and leaves the earlier state untouched.
        /// </summary>
        public bool ParametryWyliczen(ParametryWyliczenia pWyliczen)
        {
            if (pWyliczen == null)
            {
                return false;
            }
            pWyliczenia = pWyliczen;

            // Pobranie parametrów wyliczeniowych z pWyliczenia

            // Obliczenia emery
            EM_KOD_ZR_FINAN_1 = pWyliczen.EM_KOD_ZR_FINAN_1; // kod składki emerytalnej za danego ubezpieczonego w tytułach ubezpieczenia
            EM_PROC_SKL_1 = pWyliczen.EM_PROC_SKL_1;
            EM_KOD_ZR_FINAN_2 = pWyliczen.EM_KOD_ZR_FINAN_2;
            EM_PROC_SKL_2 = pWyliczen.EM_PROC_SKL_2;

            // Obliczenia Rento
            RE_KOD_ZR_FINAN_1 = pWyliczen.RE_KOD_ZR_FINAN_1; // kod składki rentowej za danego ubezpieczonego w tytułach ubezpieczenia
            RE_PROC_SKL_1 = pWyliczen.RE_PROC_SKL_1;
            RE_KOD_ZR_FINAN_2 = pWyliczen.RE_KOD_ZR_FINAN_2;
            RE_PROC_SKL_2 = pWyliczen.RE_PROC_SKL_2;

            // Obliczenia Chorobowe
            CH_KOD_ZR_FINAN_1 = pWyliczen.CH_KOD_ZR_FINAN_1; // kod składki Chorobowej za danego ubezpieczonego w tytułach ubezpieczenia
            CH_PROC_SKL_1 = pWyliczen.CH_PROC_SKL_1;

            // Obliczenia Wypadkowe
            WY_KOD_ZR_FINAN_1 = pWyliczen.WY_KOD_ZR_FINAN_1; // kod składki Wypadkowe za danego ubezpieczonego w tytułach ubezpieczenia
            WY_PROC_SKL_1 = pWyliczen.WY_PROC_SKL_1;
            WY_KOD_ZR_FINAN_2 = pWyliczen.WY_KOD_ZR_FINAN_2;
            WY_PROC_SKL_2 = pWyliczen.WY_PROC_SKL_2;

            // Obliczenia Zdrowotnego
            ZD_KOD_ZR_FINAN_1 = pWyliczen.ZD_KOD_ZR_FINAN_1; // kod składki Zdrowotnego za danego ubezpieczonego w tytułach ubezpieczenia
            ZD_PROC_SKL_1 = pWyliczen.ZD_PROC_SKL_1;

            //Rodzaj

            RODZAJ = pWyliczen.RODZAJ[0];

            return true;
        }
        /// <summary>
        /// Fills m_wyniki with the monthly per-taxation-form bases and contributions and their
        /// totals, then clears fields whose checkbox is not ticked, then computes the annual
        /// settlement when that applies. ParametryWyliczen and Dokument must be set first. It
        /// returns bWyliczoneZdr, which reflects only the monthly bases.
        /// </summary>
        public bool LiczymyBlokiZdrowotne()
        {
            // The period is set on the slU_GrupyKodTyt dictionary before
            // CzyLiczymyZdrowotnePoNowemu reads its code groups, so the groups are read for this
            // OKRESROZL.
            pWyliczenia.Slowniki.slU_GrupyKodTyt.Okres = OKRESROZL;
            // Called for its side effects: the cmpOkresuZdr values and the two bWyliczenia flags
            // that the rest of this method branches on.
            CzyLiczymyZdrowotnePoNowemu();

            // Only m_wynikiFormularz is reset here; m_wyniki is not, so the Add calls below
            // require it not to hold these keys already.
            m_wynikiFormularz.Clear();

            int iQ;
            // The title code is normalised to four digits: "110" parses to 110 and formats as
            // "0110". Text that does not parse becomes "0000", which matches no group entry.
            int.TryParse(pWyliczenia.Wybschematu.SFP_KOD_TYT_UBEZP, out iQ);
            string sTytul = iQ.ToString("0000");

            bWyliczoneZdr = false;
            if (cmpOkresuZdr >= 0)
            {
                if (bWyliczeniaZdrPoNowemu)
                {
                    // The monthly minimum is taken as of 1 February of the period's year, or of
                    // the previous year when the period is January: a 2023-01 period uses
                    // 2022-02-01 and a 2023-05 period uses 2023-02-01. The yearly minimum always
                    // uses 1 January of the period's year.
                    DateTime dMinPodMies = new DateTime(OKRESROZL.Year, 2, 1);
                    if (OKRESROZL.Month == 1)
                        dMinPodMies = dMinPodMies.AddYears(-1);
                    DateTime dMinPodSum = new DateTime(OKRESROZL.Year, 1, 1);
                    decimal dMinPodstawaMIES = pWyliczenia.Slowniki.slU_RodzajParametru.Pobierz_MIN_PODSTAWA(dMinPodMies);
                    decimal dMinPodstawaSUM = pWyliczenia.Slowniki.slU_RodzajParametru.Pobierz_MIN_PODSTAWA(dMinPodSum);


                    // Titles in ZDR_NIE_KARTA never receive a Karta base or contribution; both
                    // stay null below.
                    bool bZdrDzgospNieKarta = (pWyliczenia.Slowniki.slU_GrupyKodTyt.ZDR_NIE_KARTA.IndexOf(sTytul) >= 0);

                    object oCzyOpodatkSkala = PobierzWartosc(Dokument, "CZYOPODATK_SKALA");
                    // Checkbox columns are compared as text, so only a stored value whose text is
                    // "1" counts as ticked; DBNull gives "" and counts as unticked.
                    if (oCzyOpodatkSkala.ToString() == "1")
                    {
                        decimal? dPodstawa = null;
                        decimal? dSkladka = null;
                        // In the first period (cmpOkresuZdr == 0), the base is the form's own
                        // base, raised to MIN_PODSTAWA_ZDR when it is missing or not above it. The
                        // unboxing cast requires the column to hold a decimal.
                        if (cmpOkresuZdr == 0)
                        {
                            object oPodstawa = PobierzWartosc(Dokument, "Podstawa_ZD_Skala");
                            if (oPodstawa is DBNull || (decimal)oPodstawa <= pWyliczenia.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_ZDR)
                                dPodstawa = pWyliczenia.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_ZDR;
                            else
                                dPodstawa = (decimal)oPodstawa;
                        }
                        else if (cmpOkresuZdr > 0)
                        {
                            // In later periods, the base is the declared income, raised to the
                            // monthly minimum when missing or not above it; for example, an income
                            // of 2000 with a minimum of 3000 gives a base of 3000.
                            object oPodstawa = PobierzWartosc(Dokument, "KwotaDochodu_Skala");
                            if (oPodstawa is DBNull || (decimal)oPodstawa <= dMinPodstawaMIES)
                                dPodstawa = dMinPodstawaMIES;
                            else
                                dPodstawa = (decimal)oPodstawa;
                        }

                        // The contribution is the rounded product of base and ZD_PROC_SKL; with a
                        // base of 3000 and a rate of 0.1 it is 300.00.
                        if (dPodstawa != null)
                            dSkladka = KorektaKwotZaokraglen(dPodstawa * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);

                        // The form's own contribution may replace the computed one, depending on
                        // the reduction mode read in PodajObnizenieSkladki.
                        dSkladka = PodajObnizenieSkladki(PobierzWartosc(Dokument, "SkladkaZD_Skala"), dSkladka);

                        m_wyniki.Add(PolaZdrowotne["Podstawa_ZD_Skala"], dPodstawa);
                        m_wyniki.Add(PolaZdrowotne["SkladkaZD_Skala"], dSkladka);

                    }


                    object oCzyOpodatkLiniowy = PobierzWartosc(Dokument, "CZYOPODATK_LINIOWY");
                    if (oCzyOpodatkLiniowy.ToString() == "1")
                    {
                        decimal? dPodstawa = null;
                        decimal? dSkladka = null;
                        if (cmpOkresuZdr == 0)
                        {
                            // In the first period, Liniowy follows the Skala rule: the form base
                            // is floored at MIN_PODSTAWA_ZDR and multiplied by the standard rate.
                            object oPodstawa = PobierzWartosc(Dokument, "Podstawa_ZD_Liniowy");
                            if (oPodstawa is DBNull || (decimal)oPodstawa <= pWyliczenia.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_ZDR)
                                dPodstawa = pWyliczenia.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_ZDR;
                            else
                                dPodstawa = (decimal)oPodstawa;

                            dSkladka = KorektaKwotZaokraglen(dPodstawa * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                        }
                        else if (cmpOkresuZdr > 0)
                        {
                            // A missing income is treated as 0, so the minimum branch below is
                            // taken unless the minimum's contribution is itself 0 or less.
                            object oDochod = PobierzWartosc(Dokument, "KwotaDochodu_Liniowy");
                            if (oDochod == DBNull.Value)
                                oDochod = 0.0m;

                            // Picks whichever gives the larger contribution: income at
                            // ZD_LIN_PROC_SKL, or the monthly minimum at ZD_PROC_SKL. For example,
                            // with rates 0.05 and 0.1 and a minimum of 3000, an income of 10000
                            // gives 500 ≥ 300, so the base is 10000 with a contribution of 500; an
                            // income of 4000 gives 200 < 300, so the base is 3000 with a
                            // contribution of 300.
                            decimal? dSkaliczna = KorektaKwotZaokraglen((decimal)oDochod * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_LIN_PROC_SKL);
                            decimal? dPodstawaPodatk = KorektaKwotZaokraglen(dMinPodstawaMIES * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                            if (dSkaliczna >= dPodstawaPodatk)
                            {
                                dPodstawa = (decimal)oDochod;
                                dSkladka = KorektaKwotZaokraglen(dPodstawa * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_LIN_PROC_SKL);
                            }
                            else
                            {
                                dPodstawa = dMinPodstawaMIES;
                                dSkladka = KorektaKwotZaokraglen(dPodstawa * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                            }
                        }
                        dSkladka = PodajObnizenieSkladki(PobierzWartosc(Dokument, "SkladkaZD_Liniowy"), dSkladka);

                        m_wyniki.Add(PolaZdrowotne["Podstawa_ZD_Liniowy"], dPodstawa);
                        m_wyniki.Add(PolaZdrowotne["SkladkaZD_Liniowy"], dSkladka);
                    }
                    // Both Karta keys are added even when null, so the Karta fields are emptied
                    // when the title is excluded or the box is unticked.
                    decimal? podKarta = null;
                    decimal? skladKarta = null;

                    if (!bZdrDzgospNieKarta)
                    {
                        object oCzyOpodatkKarta = PobierzWartosc(Dokument, "CZYOPODATK_KARTA");
                        if (oCzyOpodatkKarta.ToString() == "1")
                        {
                            // The Karta base is the yearly minimum (as of 1 January), not the
                            // monthly one used by the other forms.
                            podKarta = dMinPodstawaSUM;
                            skladKarta = KorektaKwotZaokraglen(podKarta * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                            skladKarta = PodajObnizenieSkladki(PobierzWartosc(Dokument, "SkladkaZD_Karta"), skladKarta);
                        }
                    }
                    m_wyniki.Add(PolaZdrowotne["Podstawa_ZD_Karta"], podKarta);
                    m_wyniki.Add(PolaZdrowotne["SkladkaZD_Karta"], skladKarta);

                    object OCzyOpodatkRyczalt = PobierzWartosc(Dokument, "CZYOPODATK_RYCZALT");
                    object oPrzychodBiezacy = PobierzWartosc(Dokument, "SumaPrzychodu_Biezacy");
                    object oPrzychodPoprzedni = PobierzWartosc(Dokument, "KwotaPrzychodu_Ubiegly");
                    decimal? PodstRyczalt = null;
                    decimal? SkladRyczalt = null;

                    if (OCzyOpodatkRyczalt.ToString() == "1")
                    {
                        // Exactly one of current-year and previous-year revenue must be present;
                        // when both are present, neither branch runs and the Ryczalt base stays
                        // null.
                        if (!oPrzychodBiezacy.Equals(DBNull.Value) && oPrzychodPoprzedni.Equals(DBNull.Value) ||
                            oPrzychodBiezacy.Equals(DBNull.Value) && !oPrzychodPoprzedni.Equals(DBNull.Value))
                        {
                            // The missing value counts as 0, and the larger of the two drives the
                            // lookup, so a single present negative revenue ends up as 0.
                            decimal? dPrzychod = oPrzychodBiezacy.Equals(DBNull.Value) ? 0 : (decimal?)oPrzychodBiezacy;
                            decimal dPrzychodPoprzedni = oPrzychodPoprzedni.Equals(DBNull.Value) ? 0 : (decimal)oPrzychodPoprzedni;
                            dPrzychod = dPrzychod > dPrzychodPoprzedni ? dPrzychod : dPrzychodPoprzedni;
                            if (dPrzychod >= 0)
                            {
                                // PodajPrzelicznik returns a whole-number multiplier for the
                                // revenue; the base is that multiplier as a percentage of SPM_4.
                                // For example, a multiplier of 60 with SPM_4 at 7000 gives
                                // 4200.00.
                                int kwotaUstalona = pWyliczenia.Slowniki.slU_PrzychodRyczalt.PodajPrzelicznik(OKRESROZL, dPrzychod.Value);
                                decimal podstMiesieczna = pWyliczenia.Slowniki.slU_RodzajParametru.SPM_4;
                                PodstRyczalt = KorektaKwotZaokraglen(kwotaUstalona * podstMiesieczna / 100);
                            }
                        }
                        else if (oPrzychodBiezacy.Equals(DBNull.Value) && oPrzychodPoprzedni.Equals(DBNull.Value))
                        {
                            // With no revenue at all, the minimum base applies only for periods
                            // earlier than ZDR_FORMAOPODAT_OD shifted by ZDR_LMC_RYCZALT_URZAD
                            // months; later periods keep a null base.
                            DateTime bezObjZdrFormyOpodAktywnosci = pWyliczenia.Slowniki.slU_RodzajParametru.ZDR_FORMAOPODAT_OD
                                .AddMonths(pWyliczenia.Slowniki.slU_RodzajParametru.ZDR_LMC_RYCZALT_URZAD);
                            if (OKRESROZL.CompareTo(bezObjZdrFormyOpodAktywnosci) < 0)
                            {
                                PodstRyczalt = pWyliczenia.Slowniki.slU_RodzajParametru.MIN_PODSTAWA;
                            }
                        }
                    }

                    // Runs even when the box is unticked: a null base gives a null contribution
                    // through the lifted multiplication. PodajObnizenieSkladkiRyczalt can still
                    // turn that into 0 (mode "Z", or a zero form amount for a listed title).
                    SkladRyczalt = KorektaKwotZaokraglen(PodstRyczalt * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                    SkladRyczalt = PodajObnizenieSkladkiRyczalt(PobierzWartosc(Dokument, "SkladkaZD_Ryczalt"), SkladRyczalt, sTytul);
                    // When the form holds its own decimal base, the contribution recomputed from
                    // it goes to m_wynikiFormularz; it replaces the m_wyniki value only when
                    // bWeryfikacjaWyliczen is set.
                    object oOrgSkladkaRyczalt = PobierzWartosc(Dokument, "Podstawa_ZD_Ryczalt");
                    if (oOrgSkladkaRyczalt is decimal)
                    {
                        decimal? dOrgSkladkaRyczalt;
                        dOrgSkladkaRyczalt = KorektaKwotZaokraglen((decimal)oOrgSkladkaRyczalt * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                        dOrgSkladkaRyczalt = PodajObnizenieSkladkiRyczalt(PobierzWartosc(Dokument, "SkladkaZD_Ryczalt"), dOrgSkladkaRyczalt, sTytul);
                        m_wynikiFormularz.Add(PolaZdrowotne["SkladkaZD_Ryczalt"], dOrgSkladkaRyczalt);
                    }
                    m_wyniki.Add(PolaZdrowotne["Podstawa_ZD_Ryczalt"], PodstRyczalt);
                    m_wyniki.Add(PolaZdrowotne["SkladkaZD_Ryczalt"], SkladRyczalt);

                    object oCzyOpodatkBeOp = PobierzWartosc(Dokument, "CZYOPODATK_BEZOP");
                    decimal? PodstBez = null;
                    decimal? SkladBez = null;

                    // The Bezop base is the form base when it exceeds SPM_4, otherwise SPM_4,
                    // including when the form is empty. With SPM_4 at 4000, a form base of 5000
                    // stays 5000 and 3000 becomes 4000.
                    if (oCzyOpodatkBeOp.ToString() == "1")
                    {
                        object obPodstawa = PobierzWartosc(Dokument, "Podstawa_ZD_Bezop");
                        if (!(obPodstawa is DBNull))
                            PodstBez = (decimal)obPodstawa;
                        if (PodstBez != null && PodstBez > pWyliczenia.Slowniki.slU_RodzajParametru.SPM_4)
                        {
                        }
                        else
                            PodstBez = pWyliczenia.Slowniki.slU_RodzajParametru.SPM_4;
                    }
                    // An unticked Bezop box leaves the base null, so the contribution is null
                    // before the reduction rule is applied.
                    SkladBez = KorektaKwotZaokraglen(PodstBez * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);

                    SkladBez = PodajObnizenieSkladki(PobierzWartosc(Dokument, "SkladkaZD_Bezop"), SkladBez);
                    m_wyniki.Add(PolaZdrowotne["Podstawa_ZD_Bezop"], PodstBez);
                    m_wyniki.Add(PolaZdrowotne["SkladkaZD_Bezop"], SkladBez);
                }
                // This summation runs whenever cmpOkresuZdr >= 0, even when the per-form block
                // above was skipped. In that case no base keys exist in m_wyniki, sumPod stays
                // null and bWyliczoneZdr ends up false.
                decimal? sumPod = null;
                decimal? sumPodUmniez = null;

                string[] pola = { "Podstawa_ZD_Skala", "Podstawa_ZD_Liniowy", "Podstawa_ZD_Karta", "Podstawa_ZD_Ryczalt", "Podstawa_ZD_Bezop" };

                foreach (string pole in pola)
                {
                    // Computed bases go into sumPod, and the form's own decimal values go into
                    // sumPodUmniez; both stay null until a first value is found, so "nothing
                    // present" can be told apart from a total of 0.
                    if (m_wyniki.TryGetValue(PolaZdrowotne[pole], out decimal? dWynik) && dWynik != null)
                    {
                        if (sumPod == null)
                            sumPod = 0;
                        sumPod += dWynik.Value;
                    }


                    object oKwota = PobierzWartosc(Dokument, pole);
                    if (oKwota is decimal)
                    {
                        if (sumPodUmniez == null)
                            sumPodUmniez = 0.0M;
                        sumPodUmniez += (decimal)oKwota;
                    }

                }
                bWyliczoneZdr = (sumPod != null);
                if (bWyliczeniaZdrPoNowemu)
                {
                    // A total of null is written as 0.0 so the total-base field is never empty
                    // once the per-form computation ran.
                    m_wyniki.Add(PolaZdrowotne["Podstawa_ZD"], sumPod == null ? 0.0m : sumPod);
                    m_wynikiFormularz.Add(PolaZdrowotne["Podstawa_ZD"], sumPodUmniez == null ? 0.0m : sumPodUmniez);

                    decimal sumSkład = 0.0m;
                    decimal sumSkładUmniez = 0.0m;
                    pola = new string[] { "SkladkaZD_Skala", "SkladkaZD_Liniowy", "SkladkaZD_Karta", "SkladkaZD_Ryczalt", "SkladkaZD_Bezop" };
                    foreach (string pole in pola)
                    {
                        if (m_wyniki.TryGetValue(PolaZdrowotne[pole], out decimal? dWynik) && dWynik != null)
                        {
                            sumSkład += dWynik.Value;
                        }

                        object oKwota = PobierzWartosc(Dokument, pole);
                        if (oKwota is decimal)
                        {
                            sumSkładUmniez += (decimal)oKwota;
                        }
                    }
                    // The summed contribution is written to the column chosen by the source code:
                    // "pp" looks up "ZD_PP", which is VI_1 for ZUSDRA and III_C_2 otherwise. A
                    // code with no map entry gives null and nothing is written.
                    if (pWyliczenia.ZD_KOD_ZR_FINAN_1 != null)
                    {
                        string sKodZrF = PolaZdrowotne["ZD_" + pWyliczenia.ZD_KOD_ZR_FINAN_1.ToUpper()];
                        if (sKodZrF != null)
                        {
                            m_wyniki[sKodZrF] = sumSkład;
                            m_wynikiFormularz[sKodZrF] = sumSkładUmniez;
                        }
                    }
                }

                if (bWeryfikacjaWyliczen)
                {
                    // With verification on, every form-recomputed value overrides the computed one
                    // under the same key, so later comparisons see the form's own arithmetic.
                    foreach (string pole in m_wynikiFormularz.Keys)
                    {
                        m_wyniki[pole] = m_wynikiFormularz[pole];
                    }
                }
            }
            // Clears monthly fields with indexer writes. Before ZDR_FORMAOPODAT_OD, or outside the
            // per-form mode, the checkbox itself is nulled and oCzy is forced to "" so all its
            // dependent fields are nulled too. Otherwise only the dependents of unticked boxes are
            // nulled. The keys here are column names; PobierzKolumne finds no logical name for
            // them and falls back to the column name.
            foreach (string clmn in CheckBoxsFormaOpodatkowaniaZdrowotne.Keys)
            {
                object oCzy = PobierzWartosc(Dokument, clmn);
                if (cmpOkresuZdr < 0 || !bWyliczeniaZdrPoNowemu)
                {
                    m_wyniki[clmn] = null;
                    oCzy = "";
                }
                if (oCzy.ToString() != "1")
                {
                    foreach (string clm in CheckBoxsFormaOpodatkowaniaZdrowotne[clmn])
                    {
                        m_wyniki[clm] = null;
                    }
                }

            }
            // Same clearing for the annual checkboxes. A group is nulled only when its box is not
            // "1", and the annual block below Adds a group's keys only when the same box is "1",
            // so those Add calls never meet a key written here.
            foreach (string clmn in CheckBoxsRoczneRozliczenieZdrowotne.Keys)
            {
                object oCzy = PobierzWartosc(Dokument, clmn);
                if (cmpOkresuZdrRoczne < 0 || !bWyliczeniaZdrRoczne)
                {
                    m_wyniki[clmn] = null;
                    oCzy = "";
                }
                if (oCzy.ToString() != "1")
                {
                    foreach (string clm in CheckBoxsRoczneRozliczenieZdrowotne[clmn])
                    {
                        m_wyniki[clm] = null;
                    }
                }

            }
            // Outside annual settlement, every annual field is set to null; enumerating a
            // NameValueCollection yields its keys, and the indexer turns each one into its column
            // name.
            if (!bWyliczeniaZdrRoczne)
            {
                foreach (string clm in PolaZdrowotneRoczne)
                {
                    m_wyniki[PolaZdrowotneRoczne[clm]] = null;
                }
            }
            if (cmpOkresuZdrRoczne >= 0 && bWyliczeniaZdrRoczne)
            {
                // A short year is also stored as a decimal result; anything else is left as read.
                // A DBNull year has empty text, fails the four-character test and skips the whole
                // annual computation.
                object oRozliczZaRok = PobierzWartosc(Dokument, "ROKROZLICZENIASKLZD");
                if (oRozliczZaRok is short)
                {
                    m_wyniki[PolaZdrowotneRoczne["ROKROZLICZENIASKLZD"]] = (decimal)(short)oRozliczZaRok;
                }
                string sRokRozlZdr = oRozliczZaRok.ToString();
                object oZmiana012022 = PobierzWartosc(Dokument, "ZMIANA_012022");
                object oZmiana072022 = PobierzWartosc(Dokument, "ZMIANA_072022");

                if (sRokRozlZdr.Length == 4)
                {
                    // Annual minimums use the settlement year: the monthly minimum as of 1
                    // February and the yearly reference date of 1 January.
                    DateTime dMinPodMies = new DateTime(int.Parse(sRokRozlZdr), 2, 1);
                    DateTime dMinPodSum = new DateTime(int.Parse(sRokRozlZdr), 1, 1);
                    decimal dMinPodstawaMIES = pWyliczenia.Slowniki.slU_RodzajParametru.Pobierz_MIN_PODSTAWA(dMinPodMies);

                    // The 2022 change branch applies only when the year is exactly "2022" and
                    // ZMIANA_012022 is "1"; most annual values below follow different rules in
                    // each branch.
                    bool zmiana012022 = (sRokRozlZdr == "2022" && oZmiana012022.ToString() == "1");
                    bool jestSkalaRozlZdr = (PobierzWartosc(Dokument, "SKALA_JEST").ToString() == "1");
                    bool jestLiniowyRozlZdr = (PobierzWartosc(Dokument, "LIN_JEST").ToString() == "1");
                    bool jestRyczaltRozlZdr = (PobierzWartosc(Dokument, "RYCZ_JEST").ToString() == "1");

                    object oRSkalaSkl;
                    if (jestSkalaRozlZdr)
                    {
                        decimal? skalaDoch = null;
                        object oRSkalaDoch = PobierzWartosc(Dokument, "SKALA_DOCHOD");
                        if (oRSkalaDoch is decimal)
                            skalaDoch = (decimal)oRSkalaDoch;
                        // Under the 2022 change with Skala as the only form, the income sum over
                        // forms 1 and 2 is fetched when the form is empty or when verifying. In
                        // verification it is stored for comparison and the form value is kept.
                        // Otherwise it fills the empty field. With other forms present, the form
                        // value is kept as entered.
                        if (zmiana012022)
                        {
                            if (!jestLiniowyRozlZdr && !jestRyczaltRozlZdr)
                            {
                                if ((!skalaDoch.HasValue || bWeryfikacjaWyliczen))
                                {
                                    oRSkalaDoch = CalcDgZdrowotna("SUM(DOCHOD)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                        rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 2, miesiacDo: 1, filtr: "AND FORMA_PODATKOWA IN (1, 2) ");
                                    if (oRSkalaDoch is decimal)
                                    {
                                        if (bWeryfikacjaWyliczen)
                                            m_wynikiFormularz.Add(PolaZdrowotneRoczne["SKALA_DOCHOD"], (decimal)oRSkalaDoch);
                                        else
                                            skalaDoch = (decimal)oRSkalaDoch;
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Without the change, the form-1 income sum from February to the next
                            // January fills an empty field. When no matching rows exist (null),
                            // even a form value is cleared. A DBNull sum leaves the form value in
                            // place.
                            oRSkalaDoch = CalcDgZdrowotna("SUM(DOCHOD)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                        rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 2, miesiacDo: 1, filtr: "AND FORMA_PODATKOWA = 1 ");
                            if (!skalaDoch.HasValue)
                            {
                                if (oRSkalaDoch is decimal)
                                {
                                    skalaDoch = (decimal)oRSkalaDoch;
                                }
                            }
                            else if (oRSkalaDoch == null)
                            {
                                skalaDoch = null;
                            }
                        }
                        m_wyniki.Add(PolaZdrowotneRoczne["SKALA_DOCHOD"], skalaDoch);

                        decimal? skalaPod = null;
                        object oRSkalaPod = PobierzWartosc(Dokument, "SKALA_PODATEK");
                        if (oRSkalaPod is decimal)
                            skalaPod = (decimal)oRSkalaPod;

                        // Only a non-negative form value is checked (a null fails the lifted
                        // comparison). It is then kept only if rows with KOD_STNIEP 2 or 3 exist;
                        // with no such rows it is cleared.
                        if (skalaPod >= 0)
                        {
                            if (zmiana012022)
                            {
                                oRSkalaPod = CalcDgZdrowotna(null, ID_PL_DRAMERO, ID_UB_DRAMERO,
                                        rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA IN (1,2,4) AND KOD_STNIEP IN (2, 3)");
                            }
                            else
                            {
                                oRSkalaPod = CalcDgZdrowotna(null, ID_PL_DRAMERO, ID_UB_DRAMERO,
                                        rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA = 1 AND KOD_STNIEP IN (2, 3)");
                            }
                            if (oRSkalaPod == null)
                            {
                                skalaPod = null;
                            }
                        }
                        m_wyniki.Add(PolaZdrowotneRoczne["SKALA_PODATEK"], skalaPod);

                        oRSkalaPod = PobierzWartosc(Dokument, "SKALA_PODSTAWA");
                        decimal? skalaWymazd = null;
                        if (oRSkalaPod is decimal)
                            skalaWymazd = (decimal)oRSkalaPod;
                        // Under the 2022 change with a second form, the floor is the monthly
                        // minimum times the number of months with positive base and contribution
                        // in the listed forms ((1) with both others, (1,4) with Liniowy, (1,2)
                        // with Ryczalt), or times 1 when no rows exist. The base is then the
                        // larger of that floor and the income.
                        if (zmiana012022 && (jestLiniowyRozlZdr || jestRyczaltRozlZdr))
                        {
                            string rodzajeFP = "";
                            if (jestLiniowyRozlZdr)
                            {
                                rodzajeFP = jestRyczaltRozlZdr ? "(1)" : "(1,4)";
                            }
                            else
                            {
                                rodzajeFP = "(1,2)";
                            }
                            oRSkalaPod = CalcDgZdrowotna("COUNT(DISTINCT strftime('%m', OKRES))", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                        rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12,
                                        filtr: $"AND FORMA_PODATKOWA IN {rodzajeFP} AND PODSTAWA > 0 AND SKLADKA > 0");
                            if (!(oRSkalaPod is decimal)) oRSkalaPod = 1.0m;
                            var minPodWSkal = KorektaKwotZaokraglen(dMinPodstawaMIES * (decimal)oRSkalaPod);
                            if (skalaWymazd == null)
                            {
                                if (skalaDoch == null)
                                    skalaWymazd = minPodWSkal;
                                else
                                    skalaWymazd = Math.Max(minPodWSkal, KorektaNullNaZero(skalaDoch));
                            }
                            else
                            {
                                // A form base below max(floor, income) is raised to it. A form
                                // base at or above it is capped at max(minimum × months counted
                                // over forms 1, 2 and 4, income). Example: minimum 3000, 4 months,
                                // income 10000 gives 12000, so a form base of 11000 becomes 12000.
                                // A form base of 20000 with 6 months counted is capped at 18000.
                                decimal kwPodWymazd = Math.Max(minPodWSkal, KorektaNullNaZero(skalaDoch));
                                if (skalaWymazd < kwPodWymazd)
                                {
                                    skalaWymazd = kwPodWymazd;
                                }
                                else
                                {
                                    oRSkalaPod = CalcDgZdrowotna("COUNT(DISTINCT strftime('%m', OKRES))", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                        rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12,
                                        filtr: "AND FORMA_PODATKOWA IN (1,2,4) AND PODSTAWA > 0 AND SKLADKA > 0");
                                    decimal minPodWSkalIloFP = 0.0m;
                                    if (oRSkalaPod is decimal)
                                        minPodWSkalIloFP = KorektaKwotZaokraglen(dMinPodstawaMIES * (decimal)oRSkalaPod);
                                    kwPodWymazd = Math.Max(minPodWSkalIloFP, KorektaNullNaZero(skalaDoch));
                                    if (skalaWymazd > kwPodWymazd)
                                    {
                                        skalaWymazd = kwPodWymazd;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In every other case the form base is not used: the base is
                            // max(minimum × months, income), counting months over forms 1, 2 and 4
                            // under the change and over form 1 otherwise. It is null only when
                            // neither rows nor income exist. For example, 5 months at 3000 against
                            // an income of 9000 gives 15000.
                            if (zmiana012022)
                            {
                                oRSkalaPod = CalcDgZdrowotna("COUNT(DISTINCT strftime('%m', OKRES))", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                            rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12,
                                            filtr: "AND FORMA_PODATKOWA IN (1,2,4) AND PODSTAWA > 0 AND SKLADKA > 0");
                            }
                            else
                            {
                                oRSkalaPod = CalcDgZdrowotna("COUNT(DISTINCT strftime('%m', OKRES))", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                            rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12,
                                            filtr: "AND FORMA_PODATKOWA = 1 AND PODSTAWA > 0 AND SKLADKA > 0");
                            }
                            if (oRSkalaPod == null && skalaDoch == null)
                            {
                                skalaWymazd = null;
                            }
                            else
                            {
                                decimal iloscP = 0.0m;
                                if (oRSkalaPod is decimal)
                                    iloscP = (decimal)oRSkalaPod;
                                decimal minPodWSkal = KorektaKwotZaokraglen(dMinPodstawaMIES * iloscP);
                                skalaWymazd = Math.Max(KorektaNullNaZero(minPodWSkal), KorektaNullNaZero(skalaDoch));
                            }
                        }
                        m_wyniki.Add(PolaZdrowotneRoczne["SKALA_PODSTAWA"], skalaWymazd);


                        oRSkalaSkl = PobierzWartosc(Dokument, "SKALA_SKLADKA");
                        decimal? roczSklad = null;
                        if (oRSkalaSkl is decimal)
                            roczSklad = (decimal)oRSkalaSkl;
                        // pominSkale is true when rows with KOD_STNIEP 2 or 3 exist; only then can
                        // the SKALA_PODATEK value from above replace the computed contribution.
                        bool pominSkale;
                        if (zmiana012022)
                        {
                            pominSkale = CalcDgZdrowotna(null, ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA IN(1,2,4) AND KOD_STNIEP IN (2, 3)") != null;
                        }
                        else
                        {
                            pominSkale = CalcDgZdrowotna(null, ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA = 1 AND KOD_STNIEP IN (2, 3)") != null;
                        }
                        decimal? skladkaWyliczona = KorektaKwotZaokraglen(skalaWymazd * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                        // The kept SKALA_PODATEK becomes the yearly contribution when it is
                        // non-negative, such rows exist, and either the form field is empty or the
                        // computed contribution is at least that amount. In every other case the
                        // contribution is the rounded base times ZD_PROC_SKL.
                        if ((roczSklad == null || skladkaWyliczona >= skalaPod) && skalaPod >= 0 && pominSkale)
                        {
                            roczSklad = skalaPod;
                        }
                        else
                        {
                            roczSklad = skladkaWyliczona;
                        }
                        m_wyniki.Add(PolaZdrowotneRoczne["SKALA_SKLADKA"], roczSklad);

                        // The contributions already paid are summed from February to the next
                        // January. Under the 2022 change with Ryczalt but not Liniowy, forms 1 and
                        // 2 are summed. Otherwise form 1 (with Liniowy) or forms 1 and 2 are
                        // summed, plus form 4 over February to December when Ryczalt is absent.
                        // Without the change only form 1 is summed.
                        if (zmiana012022)
                        {
                            if (jestRyczaltRozlZdr && !jestLiniowyRozlZdr)
                            {
                                oRSkalaSkl = CalcDgZdrowotna("SUM(SKLADKA)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 2, miesiacDo: 1, filtr: "AND FORMA_PODATKOWA IN (1,2) ");
                            }
                            else
                            {
                                string rodzajeFPskl = jestLiniowyRozlZdr ? "(1)" : "(1,2)";

                                decimal? skalaSumaZ = null;
                                oRSkalaSkl = CalcDgZdrowotna("SUM(SKLADKA)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 2, miesiacDo: 1, filtr: $"AND FORMA_PODATKOWA IN {rodzajeFPskl} ");
                                if (oRSkalaSkl is decimal)
                                    skalaSumaZ = (decimal)oRSkalaSkl;
                                if (jestRyczaltRozlZdr == false)
                                {
                                    oRSkalaSkl = CalcDgZdrowotna("SUM(SKLADKA)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                    rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 2, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA = 4 ");
                                    if (oRSkalaSkl is decimal)
                                    {
                                        if (skalaSumaZ != null)
                                            skalaSumaZ += (decimal)oRSkalaSkl;
                                        else
                                            skalaSumaZ = (decimal)oRSkalaSkl;
                                    }
                                    oRSkalaSkl = skalaSumaZ;
                                }
                            }
                        }
                        else
                        {
                            oRSkalaSkl = CalcDgZdrowotna("SUM(SKLADKA)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 2, miesiacDo: 1, filtr: "AND FORMA_PODATKOWA = 1 ");
                        }
                        // skalaPod is reused here to hold the paid sum; a missing or DBNull sum
                        // counts as 0.
                        if (oRSkalaSkl is decimal)
                            skalaPod = (decimal)oRSkalaSkl;
                        else
                            skalaPod = 0.0m;
                        m_wyniki.Add(PolaZdrowotneRoczne["SKALA_SUMA_Z_DOK"], skalaPod);

                        decimal? skalaDop = null;
                        // Additional payment and refund are both clipped at 0, so at most one is
                        // positive: 1200 due against 1000 paid gives a payment of 200 and a refund
                        // of 0.
                        skalaDop = Math.Max(KorektaNullNaZero(roczSklad) - KorektaNullNaZero(skalaPod), 0);
                        m_wyniki.Add(PolaZdrowotneRoczne["SKALA_DOPLATA"], skalaDop);

                        decimal? skalaZwr = null;
                        object oSkalaZwr = PobierzWartosc(Dokument, "SKALA_ZWROT");
                        if (oSkalaZwr is decimal)
                            skalaDop = (decimal)oSkalaZwr;
                        skalaZwr = Math.Max(KorektaNullNaZero(skalaPod) - KorektaNullNaZero(roczSklad), 0);
                        m_wyniki.Add(PolaZdrowotneRoczne["SKALA_ZWROT"], skalaZwr);

                    }
                    if (jestLiniowyRozlZdr)
                    {
                        decimal? liniPodstawa = null;
                        decimal? roczLinSZD = null;
                        decimal? liniDoch = null;

                        // The Liniowy income comes from the form, checked against the form-2
                        // income sum from February to the next January. Under the change, the form
                        // value is kept unless no rows exist. Without it, an empty form takes the
                        // sum, and a null or DBNull sum clears the value.
                        oRSkalaSkl = PobierzWartosc(Dokument, "LIN_DOCHOD");
                        if (oRSkalaSkl is decimal)
                            liniDoch = (decimal)oRSkalaSkl;
                        oRSkalaSkl = CalcDgZdrowotna("SUM(DOCHOD)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 2, miesiacDo: 1, filtr: "AND FORMA_PODATKOWA = 2 ");
                        if (zmiana012022)
                        {
                            if (oRSkalaSkl == null)
                                liniDoch = null;
                        }
                        else if (oRSkalaSkl is decimal)
                        {
                            if (liniDoch == null)
                                liniDoch = (decimal)oRSkalaSkl;
                        }
                        else
                        {
                            liniDoch = null;
                        }

                        m_wyniki.Add(PolaZdrowotneRoczne["LIN_DOCHOD"], liniDoch);

                        object olinPodstawa = PobierzWartosc(Dokument, "LIN_PODSTAWA");
                        if (olinPodstawa is decimal)
                            liniPodstawa = (decimal)olinPodstawa;


                        decimal liczbaMiesLin = 0.0m;
                        oRSkalaSkl = null;
                        // Months are counted only when form-2 rows exist at all; the second count
                        // keeps only months with positive base and contribution, and it stays 0
                        // when no rows exist.
                        object oLiczbaMiesLin = CalcDgZdrowotna("COUNT(DISTINCT strftime('%m', OKRES))", ID_PL_DRAMERO, ID_UB_DRAMERO,
                            rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA = 2");
                        if (oLiczbaMiesLin != null)
                        {
                            oRSkalaSkl = CalcDgZdrowotna("COUNT(DISTINCT strftime('%m', OKRES))", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12,
                                filtr: "AND FORMA_PODATKOWA = 2 AND PODSTAWA > 0 AND SKLADKA > 0");
                        }
                        if (oRSkalaSkl is decimal)
                            liczbaMiesLin = (decimal)oRSkalaSkl;
                        if (zmiana012022)
                        {
                            // Under the change, a positive form base is clamped between a lower
                            // bound and an upper bound. The lower bound is the income when its
                            // linear-rate contribution beats the compared contribution, otherwise
                            // the monthly minimum or the form base itself. The upper bound is the
                            // income or months × minimum. Example: rates 0.05/0.1, minimum 3000,
                            // 12 months, income 100000, form base 50000: lower 50000, upper
                            // 100000, so the base stays 50000.
                            if (liniPodstawa > 0)
                            {
                                decimal liniDochN = liniDoch.HasValue ? liniDoch.Value : 0.0m;
                                decimal skladkWliniSkalaL = KorektaKwotZaokraglen(liniDochN * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_LIN_PROC_SKL);
                                decimal minPodWliniSkalMProz = KorektaKwotZaokraglen(dMinPodstawaMIES * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                                decimal skladkaPodstawyLin = KorektaKwotZaokraglen(liniPodstawa.Value * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                                decimal skladkWliniSkalmin;
                                if (minPodWliniSkalMProz >= skladkaPodstawyLin)
                                {
                                    if (skladkWliniSkalaL > minPodWliniSkalMProz)
                                    {
                                        skladkWliniSkalmin = liniDochN;
                                    }
                                    else
                                    {
                                        skladkWliniSkalmin = dMinPodstawaMIES;
                                    }
                                }
                                else
                                {
                                    if (skladkWliniSkalaL > skladkaPodstawyLin)
                                    {
                                        skladkWliniSkalmin = liniDochN;
                                    }
                                    else
                                    {
                                        skladkWliniSkalmin = liniPodstawa.Value;
                                    }
                                }
                                decimal minPodWliniSkal = KorektaKwotZaokraglen(liczbaMiesLin * dMinPodstawaMIES * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                                decimal maksPodWlini;
                                if (skladkWliniSkalaL > minPodWliniSkal)
                                {
                                    maksPodWlini = liniDoch.Value;
                                }
                                else
                                {
                                    maksPodWlini = KorektaKwotZaokraglen(liczbaMiesLin * dMinPodstawaMIES);
                                }
                                if (liniPodstawa < skladkWliniSkalmin)
                                {
                                    liniPodstawa = skladkWliniSkalmin;
                                }
                                else if (liniPodstawa > maksPodWlini)
                                {
                                    liniPodstawa = maksPodWlini;
                                }
                            }
                            else if (liniDoch == null)
                            {
                                liniPodstawa = KorektaKwotZaokraglen(dMinPodstawaMIES * liczbaMiesLin);
                            }
                            else
                            {
                                // Otherwise income is compared with the minimum by contribution:
                                // income at the linear rate against months × minimum at the
                                // standard rate; the higher one decides whether the base is the
                                // income or months × minimum.
                                decimal? skladkaLinDoch = KorektaKwotZaokraglen(liniDoch * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_LIN_PROC_SKL);
                                decimal minSkladkaLin = KorektaKwotZaokraglen(dMinPodstawaMIES * liczbaMiesLin * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                                decimal minPodstawaLin = KorektaKwotZaokraglen(dMinPodstawaMIES * liczbaMiesLin);
                                if (skladkaLinDoch > minSkladkaLin)
                                    liniPodstawa = liniDoch;
                                else
                                    liniPodstawa = minPodstawaLin;
                            }

                        }
                        else if (oLiczbaMiesLin == null && liniDoch == null)
                        {
                            liniPodstawa = null;
                        }
                        else
                        {
                            decimal? skladkaLinDoch = KorektaKwotZaokraglen(liniDoch * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_LIN_PROC_SKL);
                            decimal minSkladkaLin = KorektaKwotZaokraglen(dMinPodstawaMIES * liczbaMiesLin * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                            decimal minPodstawaLin = KorektaKwotZaokraglen(dMinPodstawaMIES * liczbaMiesLin);
                            if (skladkaLinDoch > minSkladkaLin)
                                liniPodstawa = liniDoch;
                            else
                                liniPodstawa = minPodstawaLin;
                        }
                        m_wyniki.Add(PolaZdrowotneRoczne["LIN_PODSTAWA"], liniPodstawa);

                        object oResLinSZ = PobierzWartosc(Dokument, "LIN_SUMA_Z_DOK");
                        // Paid Liniowy contributions are the form-2 SKLADKA sum from February to
                        // the next January; a missing or DBNull sum leaves null.
                        oRSkalaSkl = CalcDgZdrowotna("SUM(SKLADKA)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 2, miesiacDo: 1, filtr: "AND FORMA_PODATKOWA = 2 ");
                        if (oRSkalaSkl is decimal)
                            roczLinSZD = (decimal)oRSkalaSkl;
                        m_wyniki.Add(PolaZdrowotneRoczne["LIN_SUMA_Z_DOK"], roczLinSZD);


                        object oResLin = PobierzWartosc(Dokument, "LIN_SKLADKA");
                        decimal? roczLinSkla = null;
                        if (oResLin is decimal)
                            roczLinSkla = (decimal)oResLin;

                        // Income at the linear rate, null when the income is null; it is compared
                        // below with the base-derived contribution.
                        decimal? skladkaLinDochodu = KorektaKwotZaokraglen(liniDoch * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_LIN_PROC_SKL);
                        if (zmiana012022)
                        {
                            oRSkalaSkl = CalcDgZdrowotna(null, ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12,
                                filtr: "AND FORMA_PODATKOWA = 2 AND UBEZP_DG_ZDROWOTNA.PODSTAWA > 0 AND UBEZP_DG_ZDROWOTNA.SKLADKA > 0 ");
                            if (oRSkalaSkl == null && liniDoch == null)
                            {
                                roczLinSkla = null;
                            }
                            else
                            {
                                // Under the change, when the base equals the income and exceeds
                                // the monthly minimum, a form value equal to either candidate is
                                // kept and any other value is replaced by the income contribution;
                                // in all other cases the contribution is base × ZD_PROC_SKL.
                                decimal? skladkaLinPodstawy = KorektaKwotZaokraglen(liniPodstawa * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                                if (liniDoch == liniPodstawa && liniDoch > dMinPodstawaMIES)
                                {
                                    if (roczLinSkla == null || (roczLinSkla != skladkaLinDochodu && roczLinSkla != skladkaLinPodstawy))
                                    {
                                        roczLinSkla = skladkaLinDochodu;
                                    }
                                }
                                else
                                {
                                    roczLinSkla = skladkaLinPodstawy;
                                }
                            }
                        }
                        else
                        {
                            // Without the change, the contribution is the income contribution or
                            // the minimum for the counted months, whichever is larger, and null
                            // without income.
                            decimal? minSkladkaLiniowy = KorektaKwotZaokraglen(liczbaMiesLin * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL * dMinPodstawaMIES);
                            if (liniDoch == null)
                            {
                                roczLinSkla = null;
                            }
                            else if (skladkaLinDochodu <= minSkladkaLiniowy)
                            {
                                roczLinSkla = minSkladkaLiniowy;
                            }
                            else
                            {
                                roczLinSkla = skladkaLinDochodu;
                            }
                        }
                        m_wyniki.Add(PolaZdrowotneRoczne["LIN_SKLADKA"], roczLinSkla);


                        decimal? liniDop = null;
                        liniDop = Math.Max(KorektaNullNaZero(roczLinSkla) - KorektaNullNaZero(roczLinSZD), 0);
                        m_wyniki.Add(PolaZdrowotneRoczne["LIN_DOPLATA"], liniDop);
                        decimal? liniZwr = null;
                        liniZwr = Math.Max(KorektaNullNaZero(roczLinSZD) - KorektaNullNaZero(roczLinSkla), 0);
                        m_wyniki.Add(PolaZdrowotneRoczne["LIN_ZWROT"], liniZwr);
                    }
                    if (jestRyczaltRozlZdr)
                    {
                        decimal? ryczPod = null;
                        decimal? ryczSk = null;
                        decimal? ryczPrz = null;

                        // The Ryczalt revenue comes from the form. Under the change, it is cleared
                        // when no form-4 rows exist. Without the change, an empty form takes
                        // SUMA_PRZYCH_BIEZ from the latest month, the largest value first, because
                        // the filter text carries an ORDER BY and ExecuteScalar returns the first
                        // row.
                        object oRyczPodst = PobierzWartosc(Dokument, "KWOTAPRZYCHODOWRR");
                        if (oRyczPodst is decimal)
                            ryczPrz = (decimal)oRyczPodst;
                        if (zmiana012022)
                        {
                            if (ryczPrz.HasValue)
                            {
                                oRyczPodst = CalcDgZdrowotna("SUM(SUMA_PRZYCH_BIEZ)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                    rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA = 4");
                                if (oRyczPodst == null)
                                    ryczPrz = null;
                            }
                        }
                        else if (!ryczPrz.HasValue)
                        {
                            oRyczPodst = CalcDgZdrowotna("SUMA_PRZYCH_BIEZ", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12,
                                filtr: "AND FORMA_PODATKOWA = 4 AND SUMA_PRZYCH_BIEZ NOT NULL ORDER BY strftime('%m', OKRES) DESC, SUMA_PRZYCH_BIEZ DESC");
                            if (oRyczPodst is decimal)
                                ryczPrz = (decimal)oRyczPodst;
                        }
                        m_wyniki.Add(PolaZdrowotneRoczne["KWOTAPRZYCHODOWRR"], ryczPrz);

                        oRyczPodst = PobierzWartosc(Dokument, "RYCZ_PODSTAWA");
                        if (oRyczPodst is decimal)
                            ryczPod = (decimal)oRyczPodst;
                        oRyczPodst = null;
                        // Form-4 months are counted twice: first to learn whether any form-4 rows
                        // exist (null when none), then, only if they do, the months with positive
                        // base and contribution.
                        object oSRyczPodst = CalcDgZdrowotna("COUNT(DISTINCT strftime('%m', OKRES))", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                    rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA = 4");
                        if (oSRyczPodst != null)
                        {
                            oRyczPodst = CalcDgZdrowotna("COUNT(DISTINCT strftime('%m', OKRES))", ID_PL_DRAMERO, ID_UB_DRAMERO,
                            rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA = 4 AND PODSTAWA > 0 AND SKLADKA > 0");
                        }
                        decimal ryczLiczMiesiec = 0.0m;
                        if (oRyczPodst is decimal)
                            ryczLiczMiesiec = (decimal)oRyczPodst;
                        // The multiplier is looked up for 1 January of the settlement year, with a
                        // missing revenue taken as 0.
                        int kwotaUstalonaW = pWyliczenia.Slowniki.slU_PrzychodRyczalt.PodajPrzelicznik(dMinPodSum, KorektaNullNaZero(ryczPrz));
                        if (zmiana012022)
                        {
                            decimal podMiesO1 = 0.0m;
                            decimal ryczMiesPoz = 0.0m;
                            // With no qualifying months both limits are 0, so an empty or positive
                            // form base ends up 0.
                            if (ryczLiczMiesiec == 0)
                            {
                                podMiesO1 = 0.0m;
                                ryczMiesPoz = 0.0m;
                            }
                            else
                            {
                                // One month's base is SPM_4 (as of 1 January) times the multiplier
                                // divided by 100, rounded. Under the change, the yearly base is
                                // clamped between one month and months × one month: with SPM_4
                                // 8000, multiplier 60 and 5 months, the range is 4800..24000, so
                                // 30000 becomes 24000 and 3000 becomes 4800.
                                podMiesO1 = KorektaKwotZaokraglen((decimal)(pWyliczenia.Slowniki.slU_RodzajParametru.Pobierz_SPM_4(dMinPodSum) * kwotaUstalonaW / 100));
                                ryczMiesPoz = podMiesO1 * ryczLiczMiesiec;
                            }

                            if (ryczPod == null || ryczPod < podMiesO1)
                            {
                                ryczPod = podMiesO1;
                            }
                            else if (ryczPod > ryczMiesPoz)
                            {
                                ryczPod = ryczMiesPoz;
                            }
                        }
                        else
                        {
                            if (oSRyczPodst == null)
                            {

                                ryczPod = null;
                            }
                            else
                            {
                                // Without the change, the form base is ignored: the base is months
                                // × one month's base, or null when no form-4 rows exist.
                                ryczPod = ryczLiczMiesiec * KorektaKwotZaokraglen((decimal)(pWyliczenia.Slowniki.slU_RodzajParametru.Pobierz_SPM_4(dMinPodSum) * kwotaUstalonaW / 100));
                            }
                        }

                        m_wyniki.Add(PolaZdrowotneRoczne["RYCZ_PODSTAWA"], ryczPod);

                        ryczSk = null;
                        if (ryczPod != null)
                            ryczSk = KorektaKwotZaokraglen(ryczPod * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                        m_wyniki.Add(PolaZdrowotneRoczne["ROCZNASKLADKA"], ryczSk);

                        // Paid Ryczalt contributions are summed over January to December of the
                        // settlement year, unlike the February-to-January window used for Skala
                        // and Liniowy.
                        object oRyczSkl = CalcDgZdrowotna("SUM(SKLADKA)", ID_PL_DRAMERO, ID_UB_DRAMERO,
                                rokRozlZdr: int.Parse(sRokRozlZdr), miesiacOd: 1, miesiacDo: 12, filtr: "AND FORMA_PODATKOWA = 4 ");
                        decimal? sumaZSkladMies = null;
                        if (oRyczSkl is decimal)
                            sumaZSkladMies = (decimal)oRyczSkl;
                        m_wyniki.Add(PolaZdrowotneRoczne["SUMAMIESNALEZSKLADEK"], sumaZSkladMies);

                        decimal ryczDop = Math.Max(KorektaNullNaZero(ryczSk) - KorektaNullNaZero(sumaZSkladMies), 0);
                        m_wyniki.Add(PolaZdrowotneRoczne["KWOTADODOPLATY"], ryczDop);
                        decimal ryczZwr = Math.Max(KorektaNullNaZero(sumaZSkladMies) - KorektaNullNaZero(ryczSk), 0);
                        m_wyniki.Add(PolaZdrowotneRoczne["RYCZ_ZWROT"], ryczZwr);
                    }

                    // The three payments and the three refunds are netted into one direction.
                    // Payments 200+0+50 against refunds of 100 give LACZ_DOPLATA 150 and
                    // LACZ_ZWROT 0; refunds of 300 would give LACZ_DOPLATA 0 and LACZ_ZWROT 50.
                    // Groups that were not computed are skipped by SumujPola.
                    decimal? laczDop = SumujPola("SKALA_DOPLATA", "LIN_DOPLATA", "KWOTADODOPLATY");
                    decimal? laczZw = SumujPola("SKALA_ZWROT", "LIN_ZWROT", "RYCZ_ZWROT");
                    if (laczDop == null)
                        laczDop = 0;
                    if (laczZw == null)
                        laczZw = 0;
                    decimal? nad = laczDop - laczZw;
                    decimal? doplata;
                    doplata = nad < 0 ? 0 : nad;
                    m_wyniki.Add(PolaZdrowotneRoczne["LACZ_DOPLATA"], doplata);
                    decimal? zwrot;
                    zwrot = nad < 0 ? nad * (-1) : 0;
                    m_wyniki.Add(PolaZdrowotneRoczne["LACZ_ZWROT"], zwrot);
                }
            }

            return bWyliczoneZdr;
        }

        /// <summary>
        /// Sets the shared flags for one period. The per-form mode needs the period on or after
        /// ZDR_FORMAOPODAT_OD and a title code in any of the ZDR_DZGOSP, ZDR_DZGOSP_WYJ or
        /// ZDR_DZBEZOPOD groups. Annual settlement additionally needs a non-empty settlement year,
        /// a period on or after ZDR_ROZLICZROK_OD and the same calendar month as that date. Only
        /// the per-form flag is returned.
        /// </summary>
        protected bool CzyLiczymyZdrowotnePoNowemu()
        {
            int iQ;
            int.TryParse(pWyliczenia.Wybschematu.SFP_KOD_TYT_UBEZP, out iQ);
            string sTytul = iQ.ToString("0000");

            m_log.ZapiszParametr("pWyliczenia.Wybschematu.SFP_KOD_TYT_UBEZP ", new object[] { pWyliczenia.Wybschematu.SFP_KOD_TYT_UBEZP, sTytul });

            bool bZdrDzgosp = (pWyliczenia.Slowniki.slU_GrupyKodTyt.ZDR_DZGOSP.IndexOf(sTytul) >= 0);
            bool bZdrDzgospWyj = (pWyliczenia.Slowniki.slU_GrupyKodTyt.ZDR_DZGOSP_WYJ.IndexOf(sTytul) >= 0);
            bool bZdrDzbezop = (pWyliczenia.Slowniki.slU_GrupyKodTyt.ZDR_DZBEZOPOD.IndexOf(sTytul) >= 0);
            cmpOkresuZdr = OKRESROZL.CompareTo(pWyliczenia.Slowniki.slU_RodzajParametru.ZDR_FORMAOPODAT_OD);
            cmpOkresuZdrRoczne = OKRESROZL.CompareTo(pWyliczenia.Slowniki.slU_RodzajParametru.ZDR_ROZLICZROK_OD);
            bWyliczeniaZdrPoNowemu = false;
            bWyliczeniaZdrRoczne = false;
            if (cmpOkresuZdr >= 0)
                if (bZdrDzgosp || bZdrDzgospWyj || bZdrDzbezop)
                    bWyliczeniaZdrPoNowemu = true;
            // Passing the column name rather than the logical key still works, because
            // PobierzKolumne falls back to the column name when neither map has the key.
            object oRozliczZaRok = PobierzWartosc(Dokument, PolaZdrowotneRoczne["ROKROZLICZENIASKLZD"]);
            // Only the month is compared, so once the start date has passed, the same month in any
            // later year qualifies; for example, a start in April enables the annual block in
            // every April period.
            if (!(oRozliczZaRok is DBNull) && cmpOkresuZdrRoczne >= 0)
                if (OKRESROZL.Month == pWyliczenia.Slowniki.slU_RodzajParametru.ZDR_ROZLICZROK_OD.Month)
                    if (bZdrDzgosp || bZdrDzgospWyj || bZdrDzbezop)
                        bWyliczeniaZdrRoczne = true;

            m_log.ZapiszParametr("cmpOkresuZdr ", cmpOkresuZdr);
            m_log.ZapiszParametr("bKod_ZDR_DZGOSP ", bZdrDzgosp);
            m_log.ZapiszParametr("bKod_ZDR_DZGOSP_WYJ ", bZdrDzgospWyj);
            m_log.ZapiszParametr("bKod_ZDR_DZBEZOPOD ", bZdrDzbezop);
            m_log.ZapiszParametr("bWyliczeniaZdrPoNowemu ", bWyliczeniaZdrPoNowemu);
            return bWyliczeniaZdrPoNowemu;
        }

        /// <summary>
        /// Adds totals after LiczymyBlokiZdrowotne, reading through PobierzWartosc with bWyliczona
        /// so freshly computed values in m_wyniki win over the row. It folds the annual
        /// LACZ_DOPLATA into the ZD_PU column. For ZUSDRA rows it also writes the payer total, the
        /// amount to pay, and either the overall payable or the refundable amount. It returns false
        /// without touching anything when neither mode flag is set.
        /// </summary>
        public bool WyliczSumyZDR()
        {
            if (!bWyliczeniaZdrPoNowemu && !bWyliczeniaZdrRoczne)
                return false;

            object skladkaZD = null;
            decimal skladkaZDsum = 0.0m;
            skladkaZD = PobierzWartosc(Dokument, PolaZdrowotne["ZD_PP"], true);
            if (skladkaZD is decimal)
                skladkaZDsum += (decimal)skladkaZD;

            skladkaZD = PobierzWartosc(Dokument, PolaZdrowotne["ZD_PU"], true);
            // A present annual payment is added to the ZD_PU value, or replaces it when ZD_PU is
            // empty, and the result is written back: ZD_PU 100 with LACZ_DOPLATA 50 becomes 150.
            object skladkaRoczZD = PobierzWartosc(Dokument, PolaZdrowotneRoczne["LACZ_DOPLATA"], true);
            if (skladkaRoczZD is decimal)
            {
                if (skladkaZD is decimal)
                {
                    skladkaZD = (decimal)skladkaZD + (decimal)skladkaRoczZD;
                }
                else
                {
                    skladkaZD = skladkaRoczZD;
                }
                m_wyniki[PolaZdrowotne["ZD_PU"]] = (decimal)skladkaZD;
            }
            // These total fields exist only in the ZUSDRA map, so other layouts stop after the
            // ZD_PU update.
            if (Dokument.Table.TableName == "ZUSDRA")
            {
                if (skladkaZD is decimal)
                    skladkaZDsum += (decimal)skladkaZD;
                // The payer total is ZD_PP plus the updated ZD_PU; for example, 300 + 150 = 450.
                m_wyniki[PolaZdrowotne["ZD_KwotaSkladekPlatnik"]] = skladkaZDsum;

                decimal kwota = skladkaZDsum;
                skladkaZD = PobierzWartosc(Dokument, PolaZdrowotne["ZD_KwotaNaleznegoWynagrodzenia"], true);
                if (skladkaZD is decimal)
                    kwota += (decimal)skladkaZD;
                m_wyniki[PolaZdrowotne["ZD_KwotaDoZaplaty"]] = kwota;
                // formularz
                decimal kwotaUcz = 0.0m;
                skladkaZD = PobierzWartosc(Dokument, PolaZdrowotne["KwotaSkladekNaUbezpecznieSpoleczne"], true);
                if (skladkaZD is decimal)
                    kwotaUcz += (decimal)skladkaZD;
                // In the ZUSDRA map this key points at the same column VI_7 that ZD_KwotaDoZaplaty
                // filled just above, so the value read here is the one written in this call.
                // Changing the order of these steps changes the result.
                skladkaZD = PobierzWartosc(Dokument, PolaZdrowotne["KwotaSkladekNaUbezpecznieZdrowotne"], true);
                if (skladkaZD is decimal)
                    kwotaUcz += (decimal)skladkaZD;
                skladkaZD = PobierzWartosc(Dokument, PolaZdrowotne["KwotaSkladekNaUbezpecznieFP"], true);
                if (skladkaZD is decimal)
                    kwotaUcz += (decimal)skladkaZD;
                skladkaZD = PobierzWartosc(Dokument, PolaZdrowotne["KwotaSkladekNaFunduszEmeryturPomostowych"], true);
                if (skladkaZD is decimal)
                    kwotaUcz += (decimal)skladkaZD;
                skladkaZD = PobierzWartosc(Dokument, PolaZdrowotne["KwotaDoPotracenianaUbezpieczenieSpoleczne"], true);
                if (skladkaZD is decimal)
                    kwotaUcz += (decimal)skladkaZD;
                // A non-negative total goes to KwotaDoZaplaty and a negative one goes to
                // KwotaDoZwrotu as its magnitude; only one of the two is written, and the other
                // keeps whatever it held.
                if (kwotaUcz >= 0)
                {
                    m_wyniki[PolaZdrowotne["KwotaDoZaplaty"]] = kwotaUcz;
                }
                else
                {
                    m_wyniki[PolaZdrowotne["KwotaDoZwrotu"]] = Math.Abs(kwotaUcz);
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the reduction mode OBNIZENIE to a computed contribution, using the form's amount
        /// only when it is a decimal. "T" takes the form amount if it is not greater: computed 300
        /// with form 250 gives 250, and with form 350 stays 300. "0" takes the form amount only
        /// when it is 0, "Z" always gives 0, and any other mode leaves the computed value.
        /// Comparisons with a null computed value are false, so "T" keeps it null.
        /// </summary>
        private decimal? PodajObnizenieSkladki(object skladkaOrg, decimal? skladkaWyliczona)
        {
            decimal? skl = skladkaOrg is decimal ? (decimal?)(decimal)skladkaOrg : null;
            switch (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE)
            {
                case "T":
                    if (skl <= skladkaWyliczona && skl != null)
                    {
                        skladkaWyliczona = skl;
                    }
                    break;
                case "0":
                    if (skl == 0 && skl != null)
                    {
                        skladkaWyliczona = skl;
                    }
                    break;
                case "Z":
                    skladkaWyliczona = 0.0m;
                    break;
            }
            return skladkaWyliczona;
        }

        /// <summary>
        /// For titles in ZDR_OBNIZ_RYCZALT, a zero contribution on the form forces 0 regardless of
        /// the mode; every other case goes through the general reduction rule.
        /// </summary>
        private decimal? PodajObnizenieSkladkiRyczalt(object skladkaOrg, decimal? skladkaWyliczona, string kodTytulu)
        {
            decimal? skl = skladkaOrg is decimal ? (decimal?)(decimal)skladkaOrg : null;
            bool bObnizRyczalt = (pWyliczenia.Slowniki.slU_GrupyKodTyt.ZDR_OBNIZ_RYCZALT.IndexOf(kodTytulu) >= 0);
            if (skl == 0 && skl != null && bObnizRyczalt)
            {
                skladkaWyliczona = 0.0m;
            }
            else
            {
                skladkaWyliczona = PodajObnizenieSkladki(skladkaOrg, skladkaWyliczona);
            }
            return skladkaWyliczona;
        }

        /// <summary>
        /// Queries UBEZP_DG_ZDROWOTNA for this payer and insured between two year-month values,
        /// with filtr appended to the WHERE clause. It first selects ID and returns null when no
        /// row matches. With poleDoPrzeliczenia null, that first ID is returned as a plain
        /// existence marker. Otherwise it runs the requested expression and returns it rounded as a
        /// decimal when its text parses, or the raw value (such as DBNull from a SUM over nulls)
        /// when it does not.
        /// </summary>
        private object CalcDgZdrowotna(string poleDoPrzeliczenia, int id_pl_dramero, int id_ub_dramero, int rokRozlZdr, int miesiacOd, int miesiacDo, string filtr)
        {
            // A range whose end month precedes its start month runs into the next year. Because an
            // int plus a string concatenates, year 2023 with months 2 to 1 gives "202302" to
            // "202401", while 1 to 12 gives "202301" to "202312". The parentheses add the offset
            // before the concatenation.
            int offset = miesiacDo < miesiacOd ? 1 : 0;
            string dataOd = rokRozlZdr + miesiacOd.ToString("00");
            string dataDo = (rokRozlZdr + offset) + miesiacDo.ToString("00");

            // strftime('%Y%m', OKRES) is the SQLite date function, so OKRES is compared as
            // six-digit text, and the text comparison orders months correctly.
            string sqlTemplate = "SELECT {0} FROM UBEZP_DG_ZDROWOTNA WHERE ID_PL_DRAMERO={1} AND ID_UB_DRAMERO={2} AND (strftime('%Y%m', OKRES) >= '{3}' AND strftime('%Y%m', OKRES) <= '{4}') {5}";
            Command.CommandText = string.Format(sqlTemplate, "ID", id_pl_dramero, id_ub_dramero, dataOd, dataDo, filtr);
            object result = Command.ExecuteScalar();
            if (result != null && poleDoPrzeliczenia != null)
            {
                Command.CommandText = string.Format(sqlTemplate, poleDoPrzeliczenia, id_pl_dramero, id_ub_dramero, dataOd, dataDo, filtr);
                result = Command.ExecuteScalar();
                // COUNT results come back as integers and are turned into decimals through their
                // text, so month counts arrive as decimals such as 3.
                if (result != null && result is DBNull == false && decimal.TryParse(result.ToString(), out decimal resultDecimal))
                {
                    resultDecimal = KorektaKwotZaokraglen(resultDecimal);
                    return resultDecimal;
                }
            }
            return result;
        }
        /// <summary>
        /// Static, so every instance shares one SchematyXML; it supplies field types for
        /// SprawdzajWielkoscPolWyliczeniowych.
        /// </summary>
        private static SchematyXML xmlInfo = new SchematyXML();
        /// <summary>
        /// Each of the four map properties calls Init, which builds all four maps together on the
        /// first call only.
        /// </summary>
        public NameValueCollection PolaZdrowotne
        {
            get
            {
                Init();
                return polaZdrowotne;
            }
        }
        public NameValueCollection PolaZdrowotneRoczne
        {
            get
            {
                Init();
                return polaZdrowotneRoczne;
            }
        }
        public Dictionary<string, List<string>> CheckBoxsFormaOpodatkowaniaZdrowotne
        {
            get
            {
                Init();
                return checkBoxsFormaOpodatkowaniaZdrowotne;
            }
        }
        public Dictionary<string, List<string>> CheckBoxsRoczneRozliczenieZdrowotne
        {
            get
            {
                Init();
                return checkBoxsRoczneRozliczenieZdrowotne;
            }
        }
        /// <summary>
        /// Builds the logical-name-to-column maps once, based on the first Dokument's table name. A
        /// later Dokument from a table with a different layout keeps the first layout. ZUSDRA uses
        /// XI_ for the monthly block, XII_ for the annual block and X_5 for the total base; every
        /// other table uses III_E_, III_F_ and III_C_1.
        /// </summary>
        private void Init()
        {
            if (polaZdrowotne == null)
            {
                polaZdrowotne = new NameValueCollection();
                bool dramero7 = Dokument.Table.TableName == "ZUSDRA";
                polaZdrowotne.Add("Podstawa_ZD", dramero7 ? "X_5" : "III_C_1");
                string iPrefix;
                iPrefix = dramero7 ? "XI_" : "III_E_";
                polaZdrowotne.Add("CZYOPODATK_SKALA", iPrefix + "1");
                polaZdrowotne.Add("KwotaDochodu_Skala", iPrefix + "2");
                polaZdrowotne.Add("Podstawa_ZD_Skala", iPrefix + "3");
                polaZdrowotne.Add("SkladkaZD_Skala", iPrefix + "4");
                polaZdrowotne.Add("CZYOPODATK_LINIOWY", iPrefix + "5");
                polaZdrowotne.Add("KwotaDochodu_Liniowy", iPrefix + "6");
                polaZdrowotne.Add("Podstawa_ZD_Liniowy", iPrefix + "7");
                polaZdrowotne.Add("SkladkaZD_Liniowy", iPrefix + "8");
                polaZdrowotne.Add("CZYOPODATK_KARTA", iPrefix + "9");
                polaZdrowotne.Add("Podstawa_ZD_Karta", iPrefix + "10");
                polaZdrowotne.Add("SkladkaZD_Karta", iPrefix + "11");
                polaZdrowotne.Add("CZYOPODATK_RYCZALT", iPrefix + "12");
                polaZdrowotne.Add("SumaPrzychodu_Biezacy", iPrefix + "13");
                // Field 14 has no logical name, but it is listed among the Ryczalt checkbox's
                // dependents below, so it is cleared together with the other Ryczalt fields.
                polaZdrowotne.Add("KwotaPrzychodu_Ubiegly", iPrefix + "15");
                polaZdrowotne.Add("Podstawa_ZD_Ryczalt", iPrefix + "16");
                polaZdrowotne.Add("SkladkaZD_Ryczalt", iPrefix + "17");
                polaZdrowotne.Add("CZYOPODATK_BEZOP", iPrefix + "18");
                polaZdrowotne.Add("Podstawa_ZD_Bezop", iPrefix + "19");
                polaZdrowotne.Add("SkladkaZD_Bezop", iPrefix + "20");
                string pr = iPrefix;
                // Each key is a checkbox column and its list holds the columns that
                // LiczymyBlokiZdrowotne nulls when that box is not ticked.
                checkBoxsFormaOpodatkowaniaZdrowotne = new Dictionary<string, List<string>>();
                checkBoxsFormaOpodatkowaniaZdrowotne[pr + "1"] = new List<string>(new string[] { pr + "2", pr + "3", pr + "4" });
                checkBoxsFormaOpodatkowaniaZdrowotne[pr + "5"] = new List<string>(new string[] { pr + "6", pr + "7", pr + "8" });
                checkBoxsFormaOpodatkowaniaZdrowotne[pr + "9"] = new List<string>(new string[] { pr + "10", pr + "11" });
                checkBoxsFormaOpodatkowaniaZdrowotne[pr + "12"] = new List<string>(new string[] { pr + "13", pr + "14", pr + "15", pr + "16", pr + "17" });
                checkBoxsFormaOpodatkowaniaZdrowotne[pr + "18"] = new List<string>(new string[] { pr + "19", pr + "20" });
                iPrefix = dramero7 ? "XII_" : "III_F_";
                polaZdrowotneRoczne = new NameValueCollection();
                polaZdrowotneRoczne.Add("ROKROZLICZENIASKLZD", iPrefix + "1");
                polaZdrowotneRoczne.Add("ZMIANA_012022", iPrefix + "2");
                polaZdrowotneRoczne.Add("ZMIANA_072022", iPrefix + "3");
                polaZdrowotneRoczne.Add("SKALA_JEST", iPrefix + "4");
                polaZdrowotneRoczne.Add("SKALA_DOCHOD", iPrefix + "5");
                polaZdrowotneRoczne.Add("SKALA_PODATEK", iPrefix + "6");
                polaZdrowotneRoczne.Add("SKALA_PODSTAWA", iPrefix + "7");
                polaZdrowotneRoczne.Add("SKALA_SKLADKA", iPrefix + "8");
                polaZdrowotneRoczne.Add("SKALA_SUMA_Z_DOK", iPrefix + "9");
                polaZdrowotneRoczne.Add("SKALA_DOPLATA", iPrefix + "10");
                polaZdrowotneRoczne.Add("SKALA_ZWROT", iPrefix + "11");
                polaZdrowotneRoczne.Add("LIN_JEST", iPrefix + "12");
                polaZdrowotneRoczne.Add("LIN_DOCHOD", iPrefix + "13");
                polaZdrowotneRoczne.Add("LIN_PODSTAWA", iPrefix + "14");
                polaZdrowotneRoczne.Add("LIN_SKLADKA", iPrefix + "15");
                polaZdrowotneRoczne.Add("LIN_SUMA_Z_DOK", iPrefix + "16");
                polaZdrowotneRoczne.Add("LIN_DOPLATA", iPrefix + "17");
                polaZdrowotneRoczne.Add("LIN_ZWROT", iPrefix + "18");
                polaZdrowotneRoczne.Add("RYCZ_JEST", iPrefix + "19");
                polaZdrowotneRoczne.Add("KWOTAPRZYCHODOWRR", iPrefix + "20");
                polaZdrowotneRoczne.Add("RYCZ_PODSTAWA", iPrefix + "21");
                polaZdrowotneRoczne.Add("ROCZNASKLADKA", iPrefix + "22");
                polaZdrowotneRoczne.Add("SUMAMIESNALEZSKLADEK", iPrefix + "23");
                polaZdrowotneRoczne.Add("KWOTADODOPLATY", iPrefix + "24");
                polaZdrowotneRoczne.Add("RYCZ_ZWROT", iPrefix + "25");
                polaZdrowotneRoczne.Add("LACZ_DOPLATA", iPrefix + "26");
                polaZdrowotneRoczne.Add("LACZ_ZWROT", iPrefix + "27");
                pr = iPrefix;
                checkBoxsRoczneRozliczenieZdrowotne = new Dictionary<string, List<string>>();
                checkBoxsRoczneRozliczenieZdrowotne[pr + "4"] = new List<string>(new string[] { pr + "5", pr + "6", pr + "7", pr + "8", pr + "9", pr + "10", pr + "11" });
                checkBoxsRoczneRozliczenieZdrowotne[pr + "12"] = new List<string>(new string[] { pr + "13", pr + "14", pr + "15", pr + "16", pr + "17", pr + "18" });
                // This list includes its own checkbox column (pr + "19"), so an unticked Ryczalt
                // box is nulled along with its fields.
                checkBoxsRoczneRozliczenieZdrowotne[pr + "19"] = new List<string>(new string[] { pr + "19", pr + "20", pr + "21", pr + "22", pr + "23", pr + "24", pr + "25" });
                // Only the ZUSDRA layout defines the totals that WyliczSumyZDR writes for that
                // table; ZD_FP shares a column with ZD_PP in both layouts.
                if (dramero7)
                {
                    polaZdrowotne.Add("ZD_PP", "VI_1");
                    polaZdrowotne.Add("ZD_PU", "VI_2");
                    polaZdrowotne.Add("ZD_FK", "VI_3");
                    polaZdrowotne.Add("ZD_BP", "VI_4");
                    polaZdrowotne.Add("ZD_FP", "VI_1");
                    polaZdrowotne.Add("ZD_KwotaSkladekPlatnik", "VI_5");
                    polaZdrowotne.Add("ZD_KwotaNaleznegoWynagrodzenia", "VI_6");
                    polaZdrowotne.Add("ZD_KwotaDoZaplaty", "VI_7");

                    polaZdrowotne.Add("KwotaSkladekNaUbezpecznieSpoleczne", "IV_37");
                    polaZdrowotne.Add("KwotaSkladekNaUbezpecznieZdrowotne", "VI_7");
                    polaZdrowotne.Add("KwotaSkladekNaUbezpecznieFP", "VII_3");
                    polaZdrowotne.Add("KwotaSkladekNaFunduszEmeryturPomostowych", "VIII_3");
                    polaZdrowotne.Add("KwotaDoPotracenianaUbezpieczenieSpoleczne", "V_5");
                    polaZdrowotne.Add("KwotaDoZwrotu", "IX_1");
                    polaZdrowotne.Add("KwotaDoZaplaty", "IX_2");
                }
                else
                {
                    polaZdrowotne.Add("ZD_PP", "III_C_2");
                    polaZdrowotne.Add("ZD_BP", "III_C_3");
                    polaZdrowotne.Add("ZD_PU", "III_C_4");
                    polaZdrowotne.Add("ZD_FK", "III_C_5");
                    polaZdrowotne.Add("ZD_FP", "III_C_2");
                }
            }

        }

        /// <summary>
        /// Resolves a logical name through the monthly map and then the annual map. When the mapped
        /// column is missing and typ is given, the column is added to the table, which changes its
        /// schema. Failing that, the name itself is tried as a column name. The result is the
        /// DataColumn, or null when nothing matches.
        /// </summary>
        public object PobierzKolumne(DataTable table, string nazwaPola, Type typ = null)
        {
            string nazwaKolumny = PolaZdrowotne[nazwaPola];
            if (nazwaKolumny == null)
                nazwaKolumny = PolaZdrowotneRoczne[nazwaPola];
            int row = -1;
            if (nazwaKolumny != null)
            {
                row = table.Columns.IndexOf(nazwaKolumny);
                if (row < 0 && typ != null)
                    row = table.Columns.Add(nazwaKolumny, typ).Ordinal;
            }
            if (row < 0)
                row = table.Columns.IndexOf(nazwaPola);
            if (row < 0)
                return null;

            return table.Columns[row];
        }

        /// <summary>
        /// Jeśli bWyliczona to na początku odczytuje z m_wyniki
        /// </summary>
        public object PobierzWartosc(DataRow pDok, string nazwaPola, bool bWyliczona = false)
        {
            // With bWyliczona, a key stored with a null value returns null, not DBNull. A missing
            // column returns DBNull.Value, so callers' ToString() gives "" and their "is decimal"
            // tests fail rather than throw.
            if (bWyliczona && m_wyniki.TryGetValue(nazwaPola, out decimal? result))
            {
                return result;
            }
            object nazwaKolumny = PobierzKolumne(pDok.Table, nazwaPola, null);
            if (nazwaKolumny == null)
                return DBNull.Value;
            return pDok[(DataColumn)nazwaKolumny];
        }

        protected void WeryfikujWyliczenieZdrowotne(DataRow rowWystapienie)
        {
            // Only the per-form mode is verified, and only rules whose code starts with "XW40".
            if (!bWyliczeniaZdrPoNowemu)
                return;
            string sRegula = rowWystapienie["REGULA"].ToString();
            if (!sRegula.StartsWith("XW40"))
                return;
            // The occurrence text is split into block and field parts. For example "A_XI.3" gives
            // block "A", group "XI" and field "3". A three-part field such as "A_III.E.3" gives
            // group "III_E", field "3" and block "A_III". Text beyond the second underscore is
            // ignored.
            string dr = rowWystapienie["WYSTAPIENIE"].ToString();
            string[] words = dr.Split('_');
            if (words.Length < 2)
                return;
            string nrBloku = words[0];
            string fBloku = words[1];
            words = fBloku.Split('.');
            if (words.Length < 2)
                return;
            string nrPola;
            string pole;
            if (words.Length == 2)
            {
                nrPola = words[0];
                pole = words[1];
            }
            else
            {
                nrPola = words[0] + "_" + words[1];
                pole = words[2];
                nrBloku += "_" + words[0];
            }

            // The rule applies only when the current table name ends with the block part.
            if (!Dokument.Table.TableName.EndsWith(nrBloku))
                return;

            bool bWeryf = false;
            // The commas around the list make this an exact match on a whole group name, so "III"
            // alone or "XI_" does not match.
            if (",XI,X,III_E,III_C,XII,III_F,".IndexOf("," + nrPola + ",") >= 0)
            {
                if (!int.TryParse(pole, out int iPole))
                    return;
                string nazwaPola = string.Format("{0}_{1}", nrPola, iPole);
                object wartoscKw = PobierzWartosc(Dokument, nazwaPola);
                decimal? wartosc = null;
                // A decimal or short form value becomes the compared amount; any other type leaves
                // it null.
                if (wartoscKw is decimal)
                    wartosc = (decimal?)(decimal)wartoscKw;
                if (wartoscKw is short)
                    wartosc = (decimal)(short)wartoscKw;
                // The expected value is the form-recomputed one when present, otherwise the
                // computed one. With nullable operands, "<" is false when either side is null,
                // while "!=" is true when exactly one side is null.
                if (!m_wynikiFormularz.TryGetValue(nazwaPola, out decimal? wynik))
                    m_wyniki.TryGetValue(nazwaPola, out wynik);

                bWeryf = false;

                // These PobierzWartosc calls also run Init, so the private checkbox dictionary
                // read directly in rule XW4021_1 is built by then.
                bool czyJestSkala = (PobierzWartosc(Dokument, "SKALA_JEST").ToString() == "1");
                bool czyJestLiniowyRozlZdr = (PobierzWartosc(Dokument, "LIN_JEST").ToString() == "1");
                bool czyJestRyczaltRozlZdr = (PobierzWartosc(Dokument, "RYCZ_JEST").ToString() == "1");

                object ooODlicz = PobierzWartosc(Dokument, "ZMIANA_012022");
                PobierzWartosc(Dokument, "ZMIANA_072022");

                string rokZd = PobierzWartosc(Dokument, "ROKROZLICZENIASKLZD").ToString();
                bool odlicz = (rokZd == "2022" && ooODlicz.ToString() == "1");
                switch (sRegula)
                {
                    // XW4021_1 flags a filled field either before ZDR_FORMAOPODAT_OD or when the
                    // checkbox whose list contains it is not "1"; an empty field never triggers
                    // it.
                    case "XW4021_1":
                        if (wartosc == null)
                        {
                            bWeryf = false;
                            break;
                        }
                        bWeryf = cmpOkresuZdr < 0;
                        if (bWeryf)
                            break;

                        foreach (string cb in checkBoxsFormaOpodatkowaniaZdrowotne.Keys)
                        {
                            if (checkBoxsFormaOpodatkowaniaZdrowotne[cb].Contains(nazwaPola))
                            {
                                bWeryf = PobierzWartosc(Dokument, cb).ToString() != "1";
                            }
                            if (bWeryf)
                                break;
                        }
                        break;
                    case "XW4041_1":
                        // Rules XW4041_1 and XW4052_1 flag a form value below the expected one;
                        // XW4041_1 is not checked when the 2022 change applies.
                        if (odlicz)
                        {
                            bWeryf = false;
                            break;
                        }
                        bWeryf = wartosc < wynik;
                        break;
                    case "XW4052_1":
                        bWeryf = wartosc < wynik;
                        break;
                    // The remaining rules each test for inequality, but only under their own
                    // combination of Skala, Liniowy and Ryczalt presence and the 2022 change; when
                    // the combination does not hold, bWeryf stays false.
                    case "XW4040_2":
                        if (czyJestSkala)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4042_1":
                        if (czyJestSkala && !czyJestLiniowyRozlZdr && !czyJestRyczaltRozlZdr)
                        {
                            bWeryf = wartosc < wynik;
                        }
                        break;
                    case "XW4044_1":
                        if (czyJestSkala && !odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4045_1":
                        if (czyJestSkala && !czyJestLiniowyRozlZdr && !czyJestRyczaltRozlZdr && odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4045_2":
                        if (czyJestSkala && czyJestLiniowyRozlZdr && !czyJestRyczaltRozlZdr && odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4045_3":
                        if (czyJestSkala && czyJestLiniowyRozlZdr && czyJestRyczaltRozlZdr && odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4045_4":
                        if (czyJestSkala && !czyJestLiniowyRozlZdr && czyJestRyczaltRozlZdr && odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4047_1":
                        if (czyJestSkala && !odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4048_1":
                        if (czyJestSkala && !czyJestLiniowyRozlZdr && !czyJestRyczaltRozlZdr && odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4048_2":
                        if (czyJestSkala && czyJestLiniowyRozlZdr && !czyJestRyczaltRozlZdr && odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4048_3":
                        if (czyJestSkala && czyJestLiniowyRozlZdr && czyJestRyczaltRozlZdr && odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4048_4":
                        if (czyJestSkala && !czyJestLiniowyRozlZdr && czyJestRyczaltRozlZdr && odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4053_1":
                        if (!czyJestLiniowyRozlZdr || !odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4057_1":
                        if (czyJestLiniowyRozlZdr && !odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4057_2":
                        if (czyJestLiniowyRozlZdr && odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4058_1":
                        if (czyJestLiniowyRozlZdr)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    case "XW4065_1":
                    case "XW4068_1":
                        if (odlicz)
                        {
                            break;
                        }
                        bWeryf = wartosc != wynik;
                        break;
                    case "XW4066_1":
                    case "XW4069_1":
                        if (odlicz)
                        {
                            bWeryf = wartosc != wynik;
                        }
                        break;
                    // Any other XW40 rule simply flags a value that differs from the expected one.
                    default:
                        bWeryf = wartosc != wynik;
                        break;
                }
                if (bWeryf)
                {
                    int nrBledu = (int)rowWystapienie["KODBLEDU"];
                    // The block number is taken from the Roman part before the first underscore.
                    int iBloku = Narzedzia.Rzym2Arab(nrPola.Split('_')[0]);
                    // Field numbers of the III_ groups are shifted by a fixed offset per group, so
                    // III_E field 3 is reported as 45 and III_F field 5 as 67; other groups keep
                    // their own number.
                    switch (nrPola)
                    {
                        case "III_F":
                            iPole += 62; break;
                        case "III_E":
                            iPole += 42; break;
                        case "III_C":
                            iPole += 33; break;
                    }
                    string sKryt;
                    DaneRegwer.DajKrytycznoscBledu(rowWystapienie, out sKryt);
                    // The criticality is the code of the first character returned by
                    // DajKrytycznoscBledu, cast directly to enStatusWeryfikacji.
                    enStatusWeryfikacji kryt = (enStatusWeryfikacji)sKryt[0];
                    string sTypDok = rowWystapienie["DOKUMENT"].ToString();
                    TypDokumentu tD;
                    // Enum.TryParse also accepts a numeric string; text that matches neither a
                    // name nor a number falls back to ZUSDRA.
                    if (!Enum.TryParse(sTypDok, out tD))
                        tD = TypDokumentu.ZUSDRA;
                    DodajBlad(err, nrBledu, kryt, (int)tD, ID_DOKUMENTU, ID_BLOKU, iBloku, iPole, 0);
                }
            }

        }

        /// <summary>
        /// W słowniku wyników wyliczonych wyszukuje pole XW oraz porównuje max wartość do walidacji (sprawdzany jest typ)
        /// </summary>
        public void SprawdzajWielkoscPolWyliczeniowych()
        {
            // Runs only when bSprawdzajWielkoscPolWyliczeniowych is set; the block name is the
            // table name up to its first underscore.
            if (!bSprawdzajWielkoscPolWyliczeniowych)
                return;
            string sZdrowotne = Dokument.Table.TableName;
            string nrBloku;
            string[] words = sZdrowotne.Split('_');
            nrBloku = words[0];
            // The current culture's decimal separator is removed, because ToString("0.00") uses
            // the same culture, so the length counts digits and sign only.
            string sepadec = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            foreach (string nazPole in m_wyniki.Keys)
            {
                if (m_wyniki.TryGetValue(nazPole, out decimal? wynik))
                {
                    // Only positive results are measured; nulls, zeros and negative values are
                    // never checked.
                    if (wynik != null && wynik > 0)
                    {
                        string sTyp = xmlInfo.PodajTypPola(xmlInfo.AktualnaWersja, nrBloku, nazPole);
                        string[] typ = sTyp.Split('_');
                        // A field type with three underscore-separated parts whose third part is
                        // an integer gives the allowed length. For example, 12345.67 becomes
                        // "1234567", seven characters, which passes a length of 7 and throws
                        // OverflowException for a length of 6.
                        if (typ.Length == 3 && int.TryParse(typ[2], out int iDluga))
                        {
                            string swynik = wynik.Value.ToString("0.00").Replace(sepadec, "");
                            if (swynik.Length > iDluga)
                            {
                                throw new OverflowException("Suma kwot składek lub podstaw na ubezpieczenie zdrowotne wykracza poza dopuszczalną długość pola. "
                                    + "Sprawdź czy podałeś poprawne kwoty podstaw dla celów wyliczenia składki miesięcznej na ubezpieczenie zdrowotne.");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the annual results for the given logical names, skipping keys that are absent or
        /// null, and returns null when none contribute. Each argument must be a string, because the
        /// foreach casts it.
        /// </summary>
        private decimal? SumujPola(params object[] listPol)
        {
            decimal? wynik = null;

            foreach (string pole in listPol)
            {
                if (m_wyniki.TryGetValue(PolaZdrowotneRoczne[pole], out decimal? dWynik) && dWynik != null)
                {
                    if (wynik == null)
                        wynik = 0;
                    wynik = wynik + dWynik.Value;
                }
            }
            return wynik;
        }
    }
}
