/*
 * Recomputes a DRA row from the RSA, RCA and RZA report documents and DOKROZL_RAPORT documents
 * that share its TKL or, when it has no TKL, its settlement period, then offers two checks on that
 * row. The constructor runs the calculation at once: it zeroes most contribution amounts, opens a
 * second data source with that filter, and lets the CWyliczeniaDRAzRSA, CWyliczeniaDRAzRCA and
 * CWyliczeniaDRAzRZA helpers move every report block onto the shared DRA row before the totals are
 * computed. While it reads blocks it can also count insured persons for an empty III_1, using
 * DodajUbezpieczonegoDoLiczbyUbezpieczonych and two database lookups.
 * WeryfikacjaDraZRaportowDuzeKwoty blanks listed amounts too long for their ZUSDRA columns, and
 * WeryfikacjaDRAzRaportowRXX compares the reverted DRA row with this object's values under the
 * active rule occurrences. Both checks stamp their errors with this document's IDs and add them to
 * the caller's BledyWeryfikacji.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
using SYVAFEN.ZRODLODANYCH;
using SYVAFEN.REGWER;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.WYLICZENIE;
using SYVAFEN.BLEDYWERYFIKACJI;
using System.Globalization;

namespace SYVAFEN.WYLICZDOKUMENTY
{
    /// <summary>
    /// Every helper calculator is built with ref DRA and writes straight into the same row this
    /// class holds, so amounts from all report kinds collect in one place. Both checks work on what
    /// the calculation in the constructor has already left in the row and on this object.
    /// </summary>
    public class CWyliczenieDRARXX : WYLICZENIE.CDokDRA
    {


        /// <summary>
        /// Returned by the calculation. The rule check adds one to it for each recognised rule
        /// occurrence, and no code in this class resets it.
        /// </summary>
        protected Int32 nError;

        /// <summary>
        /// The DRA row being recalculated. It is the same row object that was passed to the base
        /// constructor.
        /// </summary>
        DataRow DRA;

        protected bool m_Wyliczenie;

        /// <summary>
        /// Receives the exceptions caught by the calculation and by the rule check.
        /// </summary>
        LOG m_log = new LOG();
        /// <summary>
        /// Set to true at the start of each calculation and cleared as soon as any block of any
        /// report kind is read.
        /// </summary>
        private bool Brakbloków = true;

        #region Konstruktory
        /// <summary>
        /// Konstruktor tworzy obiekt
        /// </summary>
        /// <param name="inDRA">Wiersz DRA</param>
        public CWyliczenieDRARXX(ref DataRow inDRA, ZrodloDanych zrodlo, WyliczDokumenty WylDok, bool Wyliczenie)
            : base(inDRA)
        {
            // The calculation runs inside the constructor, so creating the object already queries
            // the database and rewrites the DRA row.
            m_Wyliczenie = Wyliczenie;
            DRA = inDRA;

            // The return value is dropped, and the method logs its own exceptions, so the object
            // is still created when the calculation fails part way with a partly computed row.
            WyliczDRAzRaportowRXX(zrodlo, WylDok);
        }

        
        /// <summary>
        /// Decides whether the person in one report block is counted in III_1. Every block counts
        /// for periods before the fixed cutoff, and a block with III_B_1_1 equal to "3000" never
        /// counts. In all other cases a block counts when any tested amount column is positive. If
        /// none is, it counts only when no ZUSRSA_III row of the same KEDU and no UBEZP_SWIAD row
        /// has the same TKL, person and three-part code together with one of the listed III_B_2
        /// codes.
        /// </summary>
        public bool DodajUbezpieczonegoDoLiczbyUbezpieczonych(DataRow DaneWejsciowe, ZrodloDanych Zrodlo)
        {
            // OKRESROZL is copied from WylDok at the start of WyliczDRAzRaportowRXX, so this
            // comparison sees the period of the current calculation. Earlier periods skip all
            // tests and both queries.
            if (this.OKRESROZL < new DateTime(2003, 10, 1))
            {
                return true;
            }
            // DBNull cells turn into empty strings through ToString. The KEDU identifier is
            // written into the first query's text, and the other values are sent as parameters.
            string KEDUSEK = Zrodlo.GuidKEDUString;
            string IDUbDRAMERO = DaneWejsciowe["ID_UB_DRAMERO"].ToString();
            string III_B_1_1 = DaneWejsciowe["III_B_1_1"].ToString();
            string III_B_1_2 = DaneWejsciowe["III_B_1_2"].ToString();
            string III_B_1_3 = DaneWejsciowe["III_B_1_3"].ToString();

            if (III_B_1_1 == "3000")
            {
                return false;
            }

            // The positive-amount columns to test depend on the block's table name. ZUSRZA_III
            // rows test only III_B_2, and every other table, including names not listed below,
            // tests the first set.
            string[] TestowaneWartosci_EmerytalneKwotyChorobowe = { "III_B_4", "III_B_4", "III_B_5", "III_B_6", "III_C_1" };
            string[] TestowaneWartosci_WypadkoweKwotyChorobowe = { "III_B_2" };

            string[] TestowaneWartosci = TestowaneWartosci_EmerytalneKwotyChorobowe;
            string dodatkowyfiltr = " AND A.III_B_2 in (111, 121, 122, 350)";
            if ((DaneWejsciowe.Table.TableName == "UBEZP_SKLAD")||(DaneWejsciowe.Table.TableName == "ZUSRCA_III"))            
            {
                TestowaneWartosci = TestowaneWartosci_EmerytalneKwotyChorobowe;
            }
            if (DaneWejsciowe.Table.TableName == "ZUSRZA_III")
            {
                TestowaneWartosci = TestowaneWartosci_WypadkoweKwotyChorobowe;
            }

            // Empty cells are skipped. A non-empty cell that decimal.Parse cannot read throws, and
            // the calculation's catch logs it. Example: III_B_4 "0" and III_B_5 "125" return true
            // at III_B_5 with no query.
            foreach (string testowanywazne in TestowaneWartosci)
            {
                if (DaneWejsciowe[testowanywazne].ToString().Length > 0)
                {
                    if (decimal.Parse(DaneWejsciowe[testowanywazne].ToString()) > 0)
                    {
                        return true;
                    }
                }
            }



            // Both lookups share one command, and the first count above zero settles the answer as
            // false without running the second query.
            using (DbCommand cmd = Zrodlo.Connection.CreateCommand())
            {
                // Matches ZUSRSA_III blocks of documents in the same KEDU with the same TKL,
                // person (III_A_3, III_A_4) and three-part code, limited by dodatkowyfiltr to the
                // listed III_B_2 values.
                cmd.CommandText = "select count (*)  FROM ZUSRSA_III A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU=" + KEDUSEK + " AND TKL = @TKL"
                    + "                AND A.III_A_3 = @III_A_3"
                    + "                AND A.III_A_4 = @III_A_4"
                    + "                AND A.III_B_1_1 = @III_B_1_1"
                    + "                AND A.III_B_1_2 = @III_B_1_2"
                    + "                AND A.III_B_1_3 = @III_B_1_3" + dodatkowyfiltr;
                DodajParametryUbezpieczonego(cmd, DaneWejsciowe, III_B_1_1, III_B_1_2, III_B_1_3);

                // Convert.ToInt32 accepts whatever numeric type the provider returns for count(*).
                if (System.Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                {
                    return false;
                }
                // The parameters must be cleared because DodajParametryUbezpieczonego adds all six
                // names again. Without this the second query would carry each name twice.
                cmd.Parameters.Clear();
                // Runs the same person and code test against UBEZP_SWIAD. There is no KEDU join
                // here, so rows of any KEDU match.
                cmd.CommandText = "select count (*)  FROM UBEZP_SWIAD A  WHERE TKL = @TKL"
                    + "                AND A.III_A_3 = @III_A_3"
                    + "                AND A.III_A_4 = @III_A_4"
                    + "                AND A.III_B_1_1 = @III_B_1_1"
                    + "                AND A.III_B_1_2 = @III_B_1_2"
                    + "                AND A.III_B_1_3 = @III_B_1_3" + dodatkowyfiltr;
                DodajParametryUbezpieczonego(cmd, DaneWejsciowe, III_B_1_1, III_B_1_2, III_B_1_3);
                if (System.Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                {
                    return false;
                }
            }
            
            // Reached only when no tested amount is positive and both counts are zero.
            return true;
        }

        /// <summary>
        /// Binds the six values that both queries use. TKL, III_A_3 and III_A_4 come from the
        /// block, and the three code parts are the strings the caller has already read. Every value
        /// is bound as a string.
        /// </summary>
        private static void DodajParametryUbezpieczonego(DbCommand cmd, DataRow DaneWejsciowe, string III_B_1_1, string III_B_1_2, string III_B_1_3)
        {
            DodajParametr(cmd, "@TKL", DaneWejsciowe["TKL"].ToString());
            DodajParametr(cmd, "@III_A_3", DaneWejsciowe["III_A_3"].ToString());
            DodajParametr(cmd, "@III_A_4", DaneWejsciowe["III_A_4"].ToString());
            DodajParametr(cmd, "@III_B_1_1", III_B_1_1);
            DodajParametr(cmd, "@III_B_1_2", III_B_1_2);
            DodajParametr(cmd, "@III_B_1_3", III_B_1_3);
        }

        /// <summary>
        /// Builds the parameter through the command itself, so its type belongs to the same
        /// provider as the connection.
        /// </summary>
        private static void DodajParametr(DbCommand cmd, string nazwa, string wartosc)
        {
            DbParameter parametr = cmd.CreateParameter();
            parametr.ParameterName = nazwa;
            parametr.Value = wartosc;
            cmd.Parameters.Add(parametr);
        }

        /// <summary>
        /// Rebuilds the DRA amounts in a fixed order. It resets the amounts, reads the VII_6 and
        /// III_1 flags and builds a filtered data source. It then adds RSA blocks, then
        /// DOKROZL_RAPORT blocks, then RCA and RZA blocks, and finally computes the sums, writes
        /// the results back and fills III_1 if it is still empty.
        /// </summary>
        public Int32 WyliczDRAzRaportowRXX(ZrodloDanych zrodloIn, WyliczDokumenty WylDok)
        {
            // This must come first, because DodajUbezpieczonegoDoLiczbyUbezpieczonych compares
            // against OKRESROZL while the blocks are being read.
            OKRESROZL = WylDok.OKRESROZL;

            Brakbloków = true;

            #region Wylicza DRA
            // Everything below runs in one try. An exception skips all later steps, including the
            // sums and ZamknijPolaczenia, and leaves DRA with whatever was already written. The
            // exception is only logged and is not rethrown.
            try
            {

                #region Czyści wartości kwot DRA odpowiadających bazowym raportom RZA
                // Zeroes every amount in KwotySkladek so the blocks can be summed from scratch.
                // VIII_1, VIII_2 and VII_6 keep their values here, and VII_6 is read and zeroed
                // separately below. Each name is mapped through konwertujNa7SerieDRA before the
                // row is indexed.
                foreach (string stKwota in KwotySkladek)
                {
                    if ((stKwota != "VIII_1") && (stKwota != "VIII_2") && (stKwota != "VII_6"))
                    {
                        DRA[konwertujNa7SerieDRA(stKwota)] = 0;
                    }
                }
                #endregion 

                m_wyniki.Clear();

                #region Czyszczenie Niepotrzebnych Pól
                // V_1, V_3 and V_4 are zeroed before any block is summed, in the same way as the
                // amounts above.
                DRA["V_1"] = 0;

                DRA["V_3"] = 0;
                DRA["V_4"] = 0;
                #endregion

                // wartoscVI_6 holds the incoming VII_6 value. uzupelnijIII_1 is passed to
                // WyliczSumy, uzupelnijIII_1J turns on the person count, and
                // OstrzegajOBrakachDanych records that at least one counted block had no usable
                // ID_UB_DRAMERO.
                Decimal wartoscVI_6 = -1;
                Boolean uzupelnijIII_1 = false;
                Boolean OstrzegajOBrakachDanych = false;

                Boolean uzupelnijIII_1J = false;

                // Only a non-empty VII_6 is examined. Decimal.TryParse leaves zero when parsing
                // fails, so both "0" and a non-numeric text such as "x" set uzupelnijIII_1, while
                // "15" does not.
                if (DRA[konwertujNa7SerieDRA("VII_6")].ToString() != "")
                {
                    Decimal.TryParse(DRA[konwertujNa7SerieDRA("VII_6")].ToString(), out wartoscVI_6);
                    if (wartoscVI_6 == 0.0M)
                        uzupelnijIII_1 = true;
                }
                // The person count runs only when III_1 arrives empty, so a filled III_1 keeps its
                // value.
                if (DRA["III_1"].ToString() == "")
                    uzupelnijIII_1J = true;


                // VII_6 is zeroed only after its incoming value has been read, so the flag above
                // reflects what the row held before the calculation.
                DRA[konwertujNa7SerieDRA("VII_6")] = 0;

                // słownikPosiadanych_III_A_5 collects positive ID_UB_DRAMERO values keyed by their
                // text, and listaKdwdNIEposiadanychRCA collects the III_A_3+III_A_4 keys. Their
                // counts are the two candidates for III_1, and both sets are shared by every
                // report kind, so a person already seen in an earlier document is not counted
                // again.
                Dictionary<string, long> słownikPosiadanych_III_A_5 = new Dictionary<string, long>();
                Dictionary<string, long> słownikNiePosiadanych_III_A_5 = new Dictionary<string, long>();

                Dictionary<string, string> listaKdwdNIEposiadanychRCA = new Dictionary<string, string>();
                Dictionary<string, string> listaKdwdNIEposiadanychRSA = new Dictionary<string, string>();

                Dictionary<string, string[]> listaInicjałów = new Dictionary<string,string[]>();

                // III_2 and the III_3 accident rate are passed to WylDok before any block is read.
                // The rate is parsed in the invariant culture with only a decimal point allowed,
                // so "1.67" gives 1.67 while "1,67" fails and leaves 0. It is then stored back as
                // fixed-point text formatted by the current culture.
                WylDok.DRA_III_02_KodRefundacjiSkladek = DRA["III_2"].ToString();

                decimal DRAstopaProcWypadkowa = 0.00M;
                Decimal.TryParse(DRA["III_3"].ToString(), System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out DRAstopaProcWypadkowa);
                WylDok.DRA_III_03_StopaProcWypadkowa = DRAstopaProcWypadkowa.ToString("F");

                // DRA1 and DRA2 are new rows of the source's tables that are never added to them,
                // and they serve only as filter values. DRA1 carries I_2_1 and I_2_2 in its first
                // two columns, and DRA2 carries TKL in NUMER.
                DataRow DRA1 = zrodloIn.OkresyRozliczeniowe.NewRow();
                

                DataRow DRA2 = zrodloIn.ListaTKL.NewRow();

                DRA1[0] = DRA["I_2_1"];
                DRA1[1] = DRA["I_2_2"];

                DRA2["NUMER"] = DRA["TKL"];
             

                // A separate ZrodloDanych on the same connection and KEDU receives the filter set
                // below. PrzepiszParametrySterujaceWRF is called after GuidKEDU has been set.
                ZrodloDanych loZrodlo = new ZrodloDanych(zrodloIn.Connection);
                loZrodlo.GuidKEDU = zrodloIn.GuidKEDU;
                loZrodlo.PrzepiszParametrySterujaceWRF();

                loZrodlo.Filtr = DRA2;
                loZrodlo.Filtruj = enTypFiltruj.TKL;
                // The source filters by TKL unless the DRA has no TKL. In that case it uses the
                // settlement period from I_2_1 and I_2_2.
                if (DRA["TKL"].ToString() == "")
                {
                    loZrodlo.Filtr = DRA1;
                    loZrodlo.Filtruj = enTypFiltruj.OKRESROZLICZENIOWY;
                }

                DataRow RSA, RCA, RZA, RIP;


                #region RSA (przed RCA i RZA)

                    // Reads each ZUSRSA document the filter matches and then each block inside it.
                    // The inner loop ends when PobierzBlok returns null and the outer loop ends
                    // when PobierzDokument does. RSA blocks only move amounts and take no part in
                    // the person count.
                    do
                    {
                        RSA = loZrodlo.PobierzDokument("ZUSRSA", false);
                        if (RSA != null)
                        {
                            // One helper is created for each document and reused for all of that
                            // document's blocks. It is built on the same DRA row through ref, so
                            // its transfers land in this calculation's row.
                            CWyliczeniaDRAzRSA wyliczDraZRsa = new CWyliczeniaDRAzRSA(ref DRA, null);
                            DataRow ZUSRSA_III;
                            do
                            {

                                ZUSRSA_III = loZrodlo.PobierzBlok(RSA, false);
                                if (ZUSRSA_III != null)
                                {
                                    Brakbloków = false;
                                    // Each block follows the same sequence, which the RCA and RZA
                                    // loops repeat. The helper is set up with the block, WylDok's
                                    // parameters, the period and DaneRegwer. PrzeniesKwotyRSAnaDRA
                                    // then moves the block's amounts onto DRA, and
                                    // PrzepiszZmienneSlownikaWynikowDoDra writes the helper's
                                    // results into the row.
                                    wyliczDraZRsa.InicjujBlokRSA(ZUSRSA_III);

                                    wyliczDraZRsa.PrzeniesParametry(WylDok);
                                    wyliczDraZRsa.OKRESROZL = WylDok.OKRESROZL;
                                    wyliczDraZRsa.DaneRegwer = DaneRegwer;
                                    wyliczDraZRsa.PrzeniesKwotyRSAnaDRA();
                                    wyliczDraZRsa.PrzepiszZmienneSlownikaWynikowDoDra(ref DRA);
                                    m_wyniki.Clear();
                                }
                            } while (ZUSRSA_III != null);
                        }
                    } while (RSA != null);

                #endregion


                #region RCARZASPRP
                    // Each DOKROZL_RAPORT block is routed by its DataTable name. UBEZP_SKLAD
                    // blocks go to the RCA helper, and blocks of any other table go to the RSA
                    // helper.
                    do
                    {
                        RIP = loZrodlo.PobierzDokument("DOKROZL_RAPORT", false);
                        if (RIP != null)
                        {
                            // Both helpers are created once per document and reused for every
                            // block, whichever kind it is.
                            CWyliczeniaDRAzRCA wyliczDraZRca = new CWyliczeniaDRAzRCA(ref DRA, null);
                            CWyliczeniaDRAzRSA wyliczDraZRsa = new CWyliczeniaDRAzRSA(ref DRA, null);
                            DataRow DRARaport;
                            do
                            {

                                DRARaport = loZrodlo.PobierzBlok(RIP, false);
                                if (DRARaport != null)
                                {
                                    Brakbloków = false;
                                    string rodzaj = DRARaport.Table.TableName.ToString();
                                    if (rodzaj == "UBEZP_SKLAD")
                                    {
                                        wyliczDraZRca.InicjujBlokRCA(DRARaport);

                                        wyliczDraZRca.PrzeniesParametry(WylDok);
                                        wyliczDraZRca.OKRESROZL = WylDok.OKRESROZL;
                                        wyliczDraZRca.DaneRegwer = DaneRegwer;
                                        wyliczDraZRca.PrzeniesKwotyRCAnaDRA();
                                        wyliczDraZRca.PrzepiszZmienneSlownikaWynikowDoDra(ref DRA);
                                    }
                                    else
                                    {
                                        wyliczDraZRsa.InicjujBlokRSA(DRARaport);

                                        wyliczDraZRsa.PrzeniesParametry(WylDok);
                                        wyliczDraZRsa.OKRESROZL = WylDok.OKRESROZL;
                                        wyliczDraZRsa.DaneRegwer = DaneRegwer;
                                        wyliczDraZRsa.PrzeniesKwotyRSAnaDRA();
                                        wyliczDraZRsa.PrzepiszZmienneSlownikaWynikowDoDra(ref DRA);
                                    }

                                    // Only UBEZP_SKLAD blocks take part in the person count, and
                                    // the other blocks of these documents only move amounts.
                                    if (rodzaj == "UBEZP_SKLAD")
                                    {

                                            // The person count uses two keys. The first is
                                            // ID_UB_DRAMERO, and a missing or non-positive ID sets the
                                            // missing-data warning. The second is III_A_3+III_A_4,
                                            // trimmed and upper-cased. A duplicate key skips the
                                            // check, and a key is stored only when
                                            // DodajUbezpieczonegoDoLiczbyUbezpieczonych approves
                                            // it.
                                            if (uzupelnijIII_1J)
                                            {
                                                long lIDUbDRAMERO3 = 0;
                                                Int64.TryParse(DRARaport["ID_UB_DRAMERO"].ToString(), out lIDUbDRAMERO3);

                                                if (lIDUbDRAMERO3 > 0)
                                                {
                                                    if (!słownikPosiadanych_III_A_5.ContainsKey(lIDUbDRAMERO3.ToString()))
                                                    {
                                                        if (DodajUbezpieczonegoDoLiczbyUbezpieczonych(DRARaport, loZrodlo))
                                                        {
                                                            słownikPosiadanych_III_A_5.Add(lIDUbDRAMERO3.ToString(), lIDUbDRAMERO3);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    OstrzegajOBrakachDanych = true;
                                                }

                                                // Example: III_A_3 " ab1 " and III_A_4 "x" give the
                                                // key "AB1X". A later block with "AB1" and "X"
                                                // produces the same key and is not counted again.
                                                string dodajdokwotykorektUB3 = DRARaport["III_A_3"].ToString().Trim().ToUpper() + DRARaport["III_A_4"].ToString().Trim().ToUpper();
                                                if (!listaKdwdNIEposiadanychRCA.ContainsKey(dodajdokwotykorektUB3))
                                                {
                                                    if (DodajUbezpieczonegoDoLiczbyUbezpieczonych(DRARaport, loZrodlo))
                                                    {
                                                        listaKdwdNIEposiadanychRCA.Add(dodajdokwotykorektUB3, dodajdokwotykorektUB3);
                                                    }
                                                }

                                            }                                     
                                    }

                                    m_wyniki.Clear();
                                }
                            } while (DRARaport != null);
                        }
                    } while (RIP != null);

                    // ZUSRCA documents: each block goes to the RCA helper and, when III_1 arrived
                    // empty, is counted the same way as UBEZP_SKLAD blocks, into the same two
                    // sets.
                    do
                    {
                        RCA = loZrodlo.PobierzDokument("ZUSRCA", false);
                        if (RCA != null)
                        {
                            CWyliczeniaDRAzRCA wyliczDraZRca = new CWyliczeniaDRAzRCA(ref DRA, null);
                            DataRow ZUSRZA_III;
                            do
                            {

                                ZUSRZA_III = loZrodlo.PobierzBlok(RCA, false);
                                if (ZUSRZA_III != null)
                                {

                                    Brakbloków = false;
                                    wyliczDraZRca.InicjujBlokRCA(ZUSRZA_III);

                                    wyliczDraZRca.PrzeniesParametry(WylDok);
                                    wyliczDraZRca.OKRESROZL = WylDok.OKRESROZL;
                                    wyliczDraZRca.DaneRegwer = DaneRegwer;

                                    wyliczDraZRca.PrzeniesKwotyRCAnaDRA();
                                    wyliczDraZRca.PrzepiszZmienneSlownikaWynikowDoDra(ref DRA);

                                        if (uzupelnijIII_1J)
                                        {
                                            long lIDUbDRAMERO2 = 0;
                                            Int64.TryParse(ZUSRZA_III["ID_UB_DRAMERO"].ToString(), out lIDUbDRAMERO2);

                                            if (lIDUbDRAMERO2 > 0)
                                            {
                                                if (!słownikPosiadanych_III_A_5.ContainsKey(lIDUbDRAMERO2.ToString()))
                                                {

                                                    if (DodajUbezpieczonegoDoLiczbyUbezpieczonych(ZUSRZA_III, loZrodlo))
                                                    {
                                                        słownikPosiadanych_III_A_5.Add(lIDUbDRAMERO2.ToString(), lIDUbDRAMERO2);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                OstrzegajOBrakachDanych = true;
                                            }

                                            string dodajdokwotykorektRCA = ZUSRZA_III["III_A_3"].ToString().Trim().ToUpper() + ZUSRZA_III["III_A_4"].ToString().Trim().ToUpper();
                                            if (!listaKdwdNIEposiadanychRCA.ContainsKey(dodajdokwotykorektRCA))
                                            {

                                                if (DodajUbezpieczonegoDoLiczbyUbezpieczonych(ZUSRZA_III, loZrodlo))
                                                {
                                                    listaKdwdNIEposiadanychRCA.Add(dodajdokwotykorektRCA, dodajdokwotykorektRCA);
                                                }
                                            }

                                        }
                                    m_wyniki.Clear();
                                }
                            } while (ZUSRZA_III != null);
                        }
                    } while (RCA != null);


                    // ZUSRZA documents use the RZA helper, and their blocks are counted into the
                    // same shared sets.
                    do
                    {
                        RZA = loZrodlo.PobierzDokument("ZUSRZA", false);
                        if (RZA != null)
                        {
                            CWyliczeniaDRAzRZA wyliczDraZRza = new CWyliczeniaDRAzRZA(ref DRA, null);
                            DataRow ZUSRZA_III;
                            do
                            {

                                ZUSRZA_III = loZrodlo.PobierzBlok(RZA, false);
                                if (ZUSRZA_III != null)
                                {

                                    Brakbloków = false;
                                    wyliczDraZRza.InicjujBlokRZA(ZUSRZA_III);

                                    wyliczDraZRza.PrzeniesParametry(WylDok);
                                    wyliczDraZRza.OKRESROZL = WylDok.OKRESROZL;
                                    wyliczDraZRza.DaneRegwer = DaneRegwer;

                                    wyliczDraZRza.PrzeniesKwotyRZAnaDRA();
                                    wyliczDraZRza.PrzepiszZmienneSlownikaWynikowDoDra(ref DRA);

                                    if (uzupelnijIII_1J)
                                    {
                                        DodajUbezpieczonegoDoLiczbyUbezpieczonych(ZUSRZA_III, loZrodlo);
                                        long lIDUbDRAMERO = 0;
                                        Int64.TryParse(ZUSRZA_III["ID_UB_DRAMERO"].ToString(), out lIDUbDRAMERO);

                                        if (lIDUbDRAMERO > 0)
                                        {
                                            if (!słownikPosiadanych_III_A_5.ContainsKey(lIDUbDRAMERO.ToString()))
                                            {

                                                if (DodajUbezpieczonegoDoLiczbyUbezpieczonych(ZUSRZA_III, loZrodlo))
                                                {
                                                    słownikPosiadanych_III_A_5.Add(lIDUbDRAMERO.ToString(), lIDUbDRAMERO);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            OstrzegajOBrakachDanych = true;
                                        }

                                        string dodajdokwotykorektRZA = ZUSRZA_III["III_A_3"].ToString().Trim().ToUpper() + ZUSRZA_III["III_A_4"].ToString().Trim().ToUpper();
                                        if (!listaKdwdNIEposiadanychRCA.ContainsKey(dodajdokwotykorektRZA))
                                        {
                                            if (DodajUbezpieczonegoDoLiczbyUbezpieczonych(ZUSRZA_III, loZrodlo))
                                            {
                                                listaKdwdNIEposiadanychRCA.Add(dodajdokwotykorektRZA, dodajdokwotykorektRZA);
                                            }

                                        }
                                    }
                                    m_wyniki.Clear();
                                }
                            } while (ZUSRZA_III != null);
                        }
                    } while (RZA != null);

                    // With all blocks done, WylDok is marked as calculated from reports and the
                    // row is loaded into this object. The sums run only after that load, because
                    // they must see the amounts of every block, and their results are then written
                    // back into DRA.
                    WylDok.DRAzRXX = true;
                    PrzepiszDraDoZmiennych(DRA);

                    WyliczSumy(uzupelnijIII_1);

                    PrzepiszZmienneSlownikaWynikowDoDra(ref DRA);
                    // III_1 is filled only if it is still empty after the results have been
                    // written back.
                    if (DRA["III_1"].ToString() == "")
                    {
                        // If any block had no usable ID_UB_DRAMERO, the count falls back to the set of
                        // III_A_3+III_A_4 keys. Otherwise it uses the set of IDs.
                        if (OstrzegajOBrakachDanych)
                        {
                            // Example: counted blocks with IDs 7, 7 and 9 and keys "A1", "A1" and
                            // "B2" give 2 from either set. If any of them had an empty ID, the
                            // key-set count is the one used.
                            DRA["III_1"] = listaKdwdNIEposiadanychRCA.Count;
                            
                        }
                        else
                        {
                            DRA["III_1"] = słownikPosiadanych_III_A_5.Count;
                            

                        }
                    }
                    m_wyniki.Clear();



                #endregion

                // Closes the inner data source's connections. This line runs only when no
                // exception occurred.
                loZrodlo.Zrodlo.ZamknijPolaczenia();

            }

           catch (System.Exception e)
            {
                // The exception is logged and not rethrown, and the method still returns nError.
                m_log.ZapiszBlad(e, null);
            }
            #endregion


            // The calculation does not change nError, and the constructor does not use the value
            // returned here.
            return nError;
        }
        #endregion

        #region Weryfikacja

    #region WeryfikacjaDraZRaportowDuzeKwoty
        /// <summary>
        /// Checks every decimal column of the DRA row against the matching ZUSDRA column size. For
        /// the listed IV and IX fields, an integer part longer than precision minus scale is
        /// reported as a critical error with code 70000000 and the cell is set to DBNull. Other
        /// oversized columns are left as they are and not reported. There is no try block, so query
        /// or parse failures reach the caller, and the method always returns 0.
        /// </summary>
        public Int32 WeryfikacjaDraZRaportowDuzeKwoty(ZrodloDanych Zrodlo, BledyWeryfikacji BledyIn)
    {
            // err is replaced, so only this call's errors are copied to BledyIn below.
            err = new BledyWeryfikacji();

            DataTable schemaTableZUSDRA;
            using (DbCommand cmd11 = Zrodlo.Connection.CreateCommand())
            {
                // LIMIT 1 is used only to get the ZUSDRA schema. Every DRA column is expected to exist
                // there, or wierszTypyDanych[0] throws. The command and reader are closed once the schema is read.
                cmd11.CommandText = "SELECT * from ZUSDRA LIMIT 1 ";
                using (DbDataReader rdrZUSDRA = cmd11.ExecuteReader())
                {
                    schemaTableZUSDRA = rdrZUSDRA.GetSchemaTable();
                }
            }

            foreach (DataColumn kolumnaDRA in DRA.Table.Columns)
            {
                DataRow[] wierszTypyDanych = schemaTableZUSDRA.Select("ColumnName ='" + kolumnaDRA.ColumnName.ToString() + "'");
                // Only columns whose provider type is System.Decimal are checked, and all other
                // types are skipped.
                if (wierszTypyDanych[0]["DataType"].ToString() == "System.Decimal")
                {
                    enStatusWeryfikacji KrytycznoscBledu = enStatusWeryfikacji.KRYTYCZNY;

                    int KodBledu = 70000000;
                    decimal WartoscDRAdek;
                    WartoscDRAdek = new decimal(0);
                    // An empty or non-numeric cell parses to 0 and can never exceed the limit.
                    decimal.TryParse(DRA[kolumnaDRA.ColumnName.ToString()].ToString(), out WartoscDRAdek);
                    // Truncation drops the fraction, so the text length is the number of integer
                    // digits plus one for a minus sign. Example: 123456789.75 becomes 123456789,
                    // which has length 9, and -1234567 has length 8.
                    WartoscDRAdek = decimal.Truncate(WartoscDRAdek);
                    int iloscCyfryWartosciPrzed = WartoscDRAdek.ToString().Length;
                    // These are the digits allowed before the decimal point. Example: precision 10
                    // and scale 2 allow 8, so 123456789.75 (9 digits) is flagged and 12345678.99
                    // (8 digits) passes.
                    int iloscCyfryDoWykorzystania = (int.Parse(wierszTypyDanych[0]["NumericPrecision"].ToString()) - int.Parse(wierszTypyDanych[0]["NumericScale"].ToString()));

                    if (iloscCyfryWartosciPrzed > iloscCyfryDoWykorzystania)
                    {
                        // The two numbers after the zero that follows the document ID repeat the
                        // column name: IV_12 passes 4 and 12, and IX_2 passes 9 and 2. The cell is
                        // set to DBNull so the oversized value is gone before the row is loaded
                        // again below.
                        switch (kolumnaDRA.ColumnName.ToString())
                        {
                            case "IV_1":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 1, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_2":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 2, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_3":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 3, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_6":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 6, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_9":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 9, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_12":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 12, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_15":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 15, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_18":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 18, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_19":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 19, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_20":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 20, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_21":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 21, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_24":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 24, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_27":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 27, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_30":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 30, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_33":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 33, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_36":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 36, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IV_37":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 37, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IX_1":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 9, 1, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            case "IX_2":
                                DodajBlad(err, KodBledu, KrytycznoscBledu, 4, int.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 9, 2, 0);
                                DRA[kolumnaDRA.ColumnName.ToString()] = DBNull.Value;
                                break;
                            default:
                        break;
                        }
                    }
                }
            }
            // BledyIn may be null, and then the errors stay only in err. Each copied error
            // receives this object's ID_DOKUMENTU and ID_BLOKU.
            if (!ReferenceEquals(BledyIn, null))
            {
                foreach (BladWeryfikacji blad in err.Bledy)
                {
                    blad.IDDokumentu = ID_DOKUMENTU;
                    blad.IDBloku = ID_BLOKU;
                    BledyIn.Dodaj(blad);
                }
            }
            
            
            

            // Loads the row, with any blanked cells, into this object again. The DBNull writes are
            // ordinary row edits, so a later DRA.RejectChanges in WeryfikacjaDRAzRaportowRXX
            // undoes them unless the row's changes are accepted in between.
            PrzepiszDraDoZmiennych(DRA);

            // Returns 0 whether or not any field was blanked, so the result is in err and BledyIn.
            return 0;
    }
    #endregion
        #region WeryfikacjaDRAzRaportowRXX
        /// <summary>
        /// Compares the DRA row's values with this object's values for each active WYLICZENIE rule
        /// occurrence of the DRA table, and adds an error for each mismatch. The errors go to
        /// BledyIn stamped with this document's IDs. Exceptions are logged, and 0 is returned in
        /// every case.
        /// </summary>
        public Int32 WeryfikacjaDRAzRaportowRXX(ZrodloDanych zrodlo, BledyWeryfikacji BledyIn)
    {
        try
        {

            // err is replaced so that only this check's errors reach BledyIn.
            err = new BledyWeryfikacji();
            m_wyniki.Clear();

          
     

            // RejectChanges reverts every edit made to the row since its last accepted state,
            // including the amounts written by the calculation. This object's own properties keep
            // whatever they were last loaded with.
            DRA.RejectChanges();



            Decimal DRAstopaProcWypadkowa = new Decimal(0.2);
            // The rate is used only by rule XW3088. It is parsed in the invariant culture with
            // only a decimal point allowed, so "0.10" gives 0.10M, which equals 0.1M because
            // decimal comparison ignores trailing zeros. "0,10" fails and gives 0.
            Decimal.TryParse(DRA["III_3"].ToString(), System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out DRAstopaProcWypadkowa);


            // DRAWEL reads the reverted row, so each DRAWEL property is compared with this
            // object's property of the same name.
            CDokDRA DRAWEL = new CDokDRA(DRA);
            
            // A null list means no rule runs and no errors are added.
            m_tListaWystapien = DaneRegwer.ListaWystapienDedykowanych(enTypReguly.WYLICZENIE, DRA.Table.TableName, "1");

            if (m_tListaWystapien != null)
            {
                foreach (DataRow wystapienie in m_tListaWystapien)
                {
                    string aktywne = wystapienie["AKTYWNE"].ToString();
                    // Only an AKTYWNE of exactly "0" turns an occurrence off. Any other value,
                    // including an empty one, keeps it active.
                    if (aktywne == "0")
                    {
                        continue;
                    }

                    string regula = wystapienie["REGULA"].ToString();
                    string strWystapienie = wystapienie["WYSTAPIENIE"].ToString();
                    // The cast unboxes KODBLEDU, so the column must hold an Int32. Any other
                    // stored type throws, and the catch then skips all remaining rules.
                    int kodBledu = (int)wystapienie["KODBLEDU"];
                    string outKrytycznoscBledu;
                    DaneRegwer.DajKrytycznoscBledu(wystapienie, out outKrytycznoscBledu);
                    // The criticality enum is cast from the character code of the string's first
                    // character, so the enum's members must use those codes. An empty string
                    // throws here.
                    enStatusWeryfikacji KrytycznoscBledu = (enStatusWeryfikacji)outKrytycznoscBledu[0];

                    // REGULA and WYSTAPIENIE are joined with an underscore to form the case label,
                    // for example "XW0010_1_DRA_IV.04" for the first case. An identifier with no
                    // matching case is ignored and leaves nError unchanged.
                    string strIdentyfikatorWystapienia = regula + "_" + strWystapienie;

                    switch (strIdentyfikatorWystapienia)
                    {

                        case "XW0010_1_DRA_IV.04":
                            if (DRAWEL.DRA_IV_04 != DRA_IV_04)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.4
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 4, 0);                                
                            }
                            // nError grows for each recognised occurrence whether or not an error
                            // was added, so it counts the rules that were applied.
                            nError++;
                            break;
                        case "XW0020_1_DRA_IV.05":
                            if (DRAWEL.DRA_IV_05 != DRA_IV_05)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.5
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 5, 0);
                               
                            }
                            nError++;
                            break;
                        case "XW0030_1_DRA_IV.07":
                            if (DRAWEL.DRA_IV_07 != DRA_IV_07)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.7
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 7, 0);
                               
                            }
                            nError++;
                            break;
                        case "XW0040_1_DRA_IV.08":
                            if (DRAWEL.DRA_IV_08 != DRA_IV_08)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.8
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 8, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0050_1_DRA_IV.10":
                            if (DRAWEL.DRA_IV_10 != DRA_IV_10)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.10
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 10, 0);
                               
                            }
                            nError++;
                            break;
                        case "XW0060_1_DRA_IV.11":
                            if (DRAWEL.DRA_IV_11 != DRA_IV_11)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.11
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 11, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0070_1_DRA_IV.13":
                            if (DRAWEL.DRA_IV_13 != DRA_IV_13)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.13
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 13, 0);                               
                            }
                            nError++;
                            break;
                        case "XW0080_1_DRA_IV.14":
                            if (DRAWEL.DRA_IV_14 != DRA_IV_14)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.14
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 14, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0090_1_DRA_IV.16":
                            if (DRAWEL.DRA_IV_16 != DRA_IV_16)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.16
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 16, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0100_1_DRA_IV.17":
                            if (DRAWEL.DRA_IV_17 != DRA_IV_17)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.17
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 17, 0);                               
                            }
                            nError++;
                            break;
                        case "XW0110_1_DRA_IV.22":
                            if (DRAWEL.DRA_IV_22 != DRA_IV_22)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.22
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 22, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0120_1_DRA_IV.23":
                            if (DRAWEL.DRA_IV_23 != DRA_IV_23)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.23
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 23, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0290_1_DRA_IV.25":
                            if (DRAWEL.DRA_IV_25 != DRA_IV_25)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.25
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 25, 0);
                                
                            }
                            nError++;
                            break;
                        case "XW0130_1_DRA_IV.26":
                            if (DRAWEL.DRA_IV_26 != DRA_IV_26)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.26
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 26, 0);                               
                            }
                            nError++;
                            break;
                        case "XW0300_1_DRA_IV.28":
                            if (DRAWEL.DRA_IV_28 != DRA_IV_28)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.28
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 28, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0310_1_DRA_IV.29":
                            if (DRAWEL.DRA_IV_29 != DRA_IV_29)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.29
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 29, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0140_1_DRA_IV.31":
                            if (DRAWEL.DRA_IV_31 != DRA_IV_31)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.31
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 31, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0150_1_DRA_IV.32":
                            if (DRAWEL.DRA_IV_32 != DRA_IV_32)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.32
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 32, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0320_1_DRA_IV.34":
                            if (DRAWEL.DRA_IV_34 != DRA_IV_34)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.34
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 34, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0160_1_DRA_IV.35":
                            if (DRAWEL.DRA_IV_35 != DRA_IV_35)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.35
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 35, 0);                                
                            }
                            nError++;
                            break;
                        // For sections VII and VIII the section number passes through
                        // konwertujNa7SerieDRA, the same conversion the calculation uses for
                        // column names. Sections IV, V and IX pass their number directly.
                        case "XW1080_1_DRA_VII.01":
                            if (DRAWEL.DRA_VII_01 != DRA_VII_01)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole VII.01
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4,
                                    Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, konwertujNa7SerieDRA(7), 1, 0);                               
                            }
                            nError++;
                            break;
                        case "XW0330_1_DRA_VII.02":
                            if (DRAWEL.DRA_VII_02 != DRA_VII_02)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole VII.02
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, konwertujNa7SerieDRA(7), 2, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0340_1_DRA_VII.03":
                            if (DRAWEL.DRA_VII_03 != DRA_VII_03)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole VII.03
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, konwertujNa7SerieDRA(7), 3, 0);                                
                            }
                            nError++;
                            break;
                        case "XW1090_1_DRA_VII.04":
                            if (DRAWEL.DRA_VII_04 != DRA_VII_04)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole VII.04
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, konwertujNa7SerieDRA(7), 4, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0170_1_DRA_V.01":
                            if (DRAWEL.DRA_V_01 != DRA_V_01)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole V.01
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 5, 1, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0180_1_DRA_V.03":
                            if (DRAWEL.DRA_V_03 != DRA_V_03)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole V.03
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 5, 3, 0);                                
                            }
                            nError++;
                            break;
                        case "XW0190_1_DRA_V.04":
                            if (DRAWEL.DRA_V_04 != DRA_V_04)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole V.04
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 5, 4, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2060_1_DRA_IV.01":
                            if (DRAWEL.DRA_IV_01 != DRA_IV_01)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.01
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 1, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2070_1_DRA_IV.02":
                            if (DRAWEL.DRA_IV_02 != DRA_IV_02)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.02
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 2, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2100_1_DRA_IV.03":
                            if (DRAWEL.DRA_IV_03 != DRA_IV_03)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.03
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 3, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2110_1_DRA_IV.06":
                            if (DRAWEL.DRA_IV_06 != DRA_IV_06)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.06
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 6, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2120_1_DRA_IV.09":
                            if (DRAWEL.DRA_IV_09 != DRA_IV_09)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.09
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 9, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2130_1_DRA_IV.12":
                            if (DRAWEL.DRA_IV_12 != DRA_IV_12)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.12
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 12, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2140_1_DRA_IV.15":
                            if (DRAWEL.DRA_IV_15 != DRA_IV_15)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.15
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 15, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2150_1_DRA_IV.18":
                            if (DRAWEL.DRA_IV_18 != DRA_IV_18)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.18
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 18, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2080_1_DRA_IV.19":
                            if (DRAWEL.DRA_IV_19 != DRA_IV_19)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.19
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 19, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2090_1_DRA_IV.20":
                            if (DRAWEL.DRA_IV_20 != DRA_IV_20)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.20
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 20, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2160_1_DRA_IV.21":
                            if (DRAWEL.DRA_IV_21 != DRA_IV_21)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.21
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 21, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2170_1_DRA_IV.24":
                            if (DRAWEL.DRA_IV_24 != DRA_IV_24)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.24
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 24, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2180_1_DRA_IV.27":
                            if (DRAWEL.DRA_IV_27 != DRA_IV_27)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.27
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 27, 0);                                
                            }
                            nError++;
                            break;
                        case "XW1270_1_DRA_IV.30":
                            if (DRAWEL.DRA_IV_30 != DRA_IV_30)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.30
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 30, 0);                                
                            }
                            nError++;
                            break;
                        case "XW1190_1_DRA_IV.33":
                            if (DRAWEL.DRA_IV_33 != DRA_IV_33)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.33
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 33, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2200_1_DRA_IV.36":
                            if (DRAWEL.DRA_IV_36 != DRA_IV_36)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.36
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 36, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2210_1_DRA_IV.37":
                            if (DRAWEL.DRA_IV_37 != DRA_IV_37)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.37
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 37, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2040_1_DRA_V.02":
                            // V.02 is flagged only when the value on DRAWEL is greater than this
                            // object's, so a smaller DRAWEL value passes.
                            if (DRAWEL.DRA_V_02 > DRA_V_02)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole V.02
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 5, 2, 0);
                            }
                            nError++;
                            break;
                        case "XW2010_1_DRA_V.05":
                            if (DRAWEL.DRA_V_05 != DRA_V_05) 
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole V.05
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 5, 5, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2021_1_DRA_VII.05":
                            if (DRAWEL.DRA_VII_05 != DRA_VII_05)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole VII.05
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, konwertujNa7SerieDRA(7), 5, 0);                                
                            }
                            nError++;
                            break;
                        case "XW2020_1_DRA_VII.07":
                            if (DRAWEL.DRA_VII_07 != DRA_VII_07)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole VII.07
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, konwertujNa7SerieDRA(7), 7, 0);                               
                            }
                            nError++;
                            break;
                        case "XW2030_1_DRA_VIII.03":
                            if (DRAWEL.DRA_VIII_03 != DRA_VIII_03)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole VIII.03
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, konwertujNa7SerieDRA(8), 3, 0);                                
                            }
                            nError++;
                            break;
                        case "XW1170_1_DRA_VII.06":
                            if (DRAWEL.DRA_VII_06 != DRA_VII_06)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole VII.06
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, konwertujNa7SerieDRA(7), 6, 0);                                
                            }
                            nError++;
                            break;
                        case "XW3077_1_DRA":
                            if (DRAWEL.DRA_VIII_01 != DRA_VIII_01)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole VIII.01
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, konwertujNa7SerieDRA(8), 6, 0);                                
                            }
                            nError++;
                            break;
                        case "XW3088_1_DRA_III.03":
                            // This rule uses no DRAWEL value. It flags IV.20 when this object's
                            // IV.20 is positive and the III_3 rate parsed above is exactly 0.1.
                            if ((DRA_IV_20 > 0) && (DRAstopaProcWypadkowa == 0.1M))
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IV.20 
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 4, 20, 0);
                            }
                            nError++;
                            break;
                        case "XW1040_1_DRA_IX.01":
                            if (DRAWEL.DRA_IX_1 != DRA_IX_1)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IX.01
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 9, 1, 0);                                
                            }
                            nError++;
                            break;
                        case "XW1040_2_DRA_IX.02":
                            if (DRAWEL.DRA_IX_2 != DRA_IX_2)
                            {
                                //descr: Błędnie wyliczone ręcznie w DRA pole IX.02
                                DodajBlad(err, kodBledu, KrytycznoscBledu, 4, Int32.Parse(DRA["ID_DOKUMENTU"].ToString()), 0, 9, 2, 0);                                
                            }
                            nError++;
                            break;
                    }
                }
            }

            // BledyIn must not be null here. A null throws in this loop after every rule has run,
            // and the catch only logs it.
            foreach (BladWeryfikacji blad in err.Bledy)
            {
                blad.IDDokumentu = ID_DOKUMENTU;
                blad.IDBloku = ID_BLOKU;
                BledyIn.Dodaj(blad);
            }
            
      


     }
        catch (System.Exception e)
        {
        m_log.ZapiszBlad(e, null);
        }
        // Returns 0 whether the check succeeded or failed, so the outcome is found in BledyIn and
        // nError.
        return 0;
    }
    #endregion
#endregion
    }

}
