/*
 * Tags declaration and report rows in the TKL or TKL1 column with a value built from their key and
 * the start of an identifier range. Stworz drives the run. It clears the TKL work table for the
 * current GUIDKEDU and normalizes the DOKROZL data (key choice, queued duplicates, zero-numbered
 * rows). Then, for each settlement period and each range not skipped, PorownajTablice records in
 * TKL the rows that have a later partner, and OznaczDokumentyTKL tags the rows left unrecorded.
 * Every helper shares one DbCommand and the range fields that Stworz sets, so they only work
 * inside Stworz's using block. Afterwards the zero numbers are restored and the collected tags are
 * written to TKL and to the ZUSDRA2 and ZUSRCA2 tables.
 */
namespace SYVAFEN.TKL
{
    using System;
    using System.Collections.Specialized;
    using System.Data;
    using System.Data.Common;

    using SYVAFEN.BAZAINFO;
    using SYVAFEN.LOGOWANIE;
    using SYVAFEN.NARZEDZIA;
    using SYVAFEN.TABLEINDEX;
    using SYVAFEN.USTAWIENIA;
    using SYVAFEN.ZRODLODANYCH;

    /// <summary>
    /// Per-run state lives in fields, so a reused instance keeps its cached range dictionary and
    /// the key field it chose earlier.
    /// </summary>
    public class KompletLogiczny
    {


        #region Zmienne prywatne

        /// <summary>
        /// Join condition for declaration pairs: different documents, the same key I_2_2, and T1
        /// numbered lower than T2, or equal under a tie rule. The tie rule records T1 when T2
        /// already has a TKL tag. When both are untagged at the last number of the range, it
        /// records T1 only if T1 has the smaller GUIDDOKUMENT, so one of two equal rows stays
        /// unrecorded.
        /// </summary>
        private const string m_WarunkiDeklaracji = @"T1.GUIDDOKUMENT <> T2.GUIDDOKUMENT AND T2.I_2_2 = T1.I_2_2 AND ((T1.I_2_1 < T2.I_2_1) OR (T1.I_2_1 = T2.I_2_1 AND (T2.TKL IS NOT NULL OR (T2.TKL IS NULL AND T1.I_2_1 IN ( OstatniNrZakresu ) AND T1.GUIDDOKUMENT<T2.GUIDDOKUMENT)) ) ) AND T1.I_2_1 zakresIdentyfikatorow AND T2.I_2_1 zakresIdentyfikatorow ";
        /// <summary>
        /// Added for declaration pairs without ZUSDRA2. X_1_1 to X_1_3 must match, and two NULLs
        /// count as equal.
        /// </summary>
        private const string m_WarunkiDeklaracjiKodTytulu = @"AND (T1.X_1_1 = T2.X_1_1 OR (T1.X_1_1 IS NULL AND T2.X_1_1 IS NULL)) AND (T1.X_1_2 = T2.X_1_2 OR (T1.X_1_2 IS NULL AND T2.X_1_2 IS NULL)) AND (T1.X_1_3 = T2.X_1_3 OR (T1.X_1_3 IS NULL AND T2.X_1_3 IS NULL)) ";
        /// <summary>
        /// Same shape as the declaration condition, but on I_1_1 and I_1_2 of the report header
        /// tables.
        /// </summary>
        private const string m_WarunkiRaportow = @"T1.GUIDDOKUMENT <> T2.GUIDDOKUMENT AND T2.I_1_2 = T1.I_1_2 AND ((T1.I_1_1 < T2.I_1_1) OR (T1.I_1_1 = T2.I_1_1 AND (T2.TKL IS NOT NULL OR (T2.TKL IS NULL AND T1.I_1_1 IN ( OstatniNrZakresu ) AND T1.GUIDDOKUMENT<T2.GUIDDOKUMENT)) ) ) AND T1.I_1_1 zakresIdentyfikatorow AND T2.I_1_1 zakresIdentyfikatorow ";
        /// <summary>
        /// NULL-safe equality on the three block codes, plus an equal ID_UB_DRAMERO, so two report
        /// blocks compare as the same position only when all of these match.
        /// </summary>
        private const string m_WarunkiRaportowBlokow = "(TP1.III_B_1_1 = TP2.III_B_1_1 OR (TP1.III_B_1_1 IS NULL AND TP2.III_B_1_1 IS NULL)) AND (TP1.III_B_1_2 = TP2.III_B_1_2 OR (TP1.III_B_1_2 IS NULL AND TP2.III_B_1_2 IS NULL)) AND (TP1.III_B_1_3 = TP2.III_B_1_3 OR (TP1.III_B_1_3 IS NULL AND TP2.III_B_1_3 IS NULL)) AND TP1.ID_UB_DRAMERO = TP2.ID_UB_DRAMERO ";
        private LOG m_log = new LOG();
        private DbConnection m_Connection = null;
        /// <summary>
        /// Loaded on the first Stworz call and then reused. Its rows are edited in memory and never
        /// reloaded.
        /// </summary>
        private DataTable m_TablicaZakresyIdentyfikatorow = null;
        /// <summary>
        /// GUIDKEDU already formatted as an SQL literal for this connection. It is pasted into the
        /// delete statements, so Stworz must set it before any helper runs.
        /// </summary>
        private string m_GuidKEDUString = null;
        /// <summary>
        /// The one command shared by all helpers. Stworz creates and disposes it, and the helpers
        /// rely on that.
        /// </summary>
        private DbCommand m_Command;
        /// <summary>
        /// SQL fragment such as " IN (3,4,5)" for the current range, placed right after a column
        /// name.
        /// </summary>
        private string m_ZakresIdentyfikatorow;
        /// <summary>
        /// Upper end of the current range, used by the tie rule of the join conditions.
        /// </summary>
        private int m_OstatniNrZakresu;
        /// <summary>
        /// Counts processed period/range pairs from 1 in each Stworz call. It is used as the key in
        /// KompletyROZTaby.
        /// </summary>
        private int m_TKLNumer;
        /// <summary>
        /// Key column of the DOKROZL and UBEZP tables. WybierzPoleKlucza may switch it to
        /// ID_DOKUMENT, and nothing here sets it back.
        /// </summary>
        private string m_NazwaPolaKlucza = "ID_DOK_DRAMERO";

        #endregion zmienne prywatne

        #region Zmienne publiczne
        /// <summary>
        /// Must be set before Stworz, which creates the command on it and formats GUIDKEDU for it.
        /// </summary>
        public DbConnection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }
        #endregion zmienne publiczne

        #region Funkcje prywatne

        //////////////////////////////////////////////////// Plan komplet logiczny

        // Porównuje (wszystkie z wszystkimi) deklaracje WRA, DRA i DOKROZL_DEKLARACJA
        private int PorownajTablice(string iTabela1, string iTabela2, string iTabela1Blok = null, string iTabela2Blok = null)
        {
            // Builds one INSERT ... SELECT that records in TKL each T1 row with a matching later
            // T2 row, and returns the inserted count. Declaration pairs insert only the document
            // key. Report pairs also join their block tables TP1 and TP2 and insert a block id.
            // Placeholders are replaced at the end, so the order of the Replace calls matters.
            string pole1 = null;
            string pole2 = null;
            string pref = null;
            // "1.GUIDDOKUMENT" and "2.GUIDDOKUMENT" act as placeholders. Every occurrence,
            // including the TP1/TP2 join columns, is later swapped for the real key column.
            string zapDeklaracjiPole1 = "1.GUIDDOKUMENT";
            string zapDeklaracjiPole2 = "2.GUIDDOKUMENT";
            string zapRaportuPole = "ID_BLOKU";

            bool Tab1JestUBEZP_RPA = (iTabela1Blok == "UBEZP_RPA");
            bool Tab2JestUBEZP_RPA = (iTabela2Blok == "UBEZP_RPA");
            bool Tab1JestZUSRPA_III = (iTabela1Blok == "ZUSRPA_III");
            bool Tab2JestZUSRPA_III = (iTabela2Blok == "ZUSRPA_III");

            bool bTabJestWRA2 = (iTabela1 == "ZUSDRA2");
            bool bTabJestDRA2 = (iTabela2 == "ZUSDRA2");
            bool bTabJestWDRA2 = (bTabJestWRA2 || bTabJestDRA2);
            bool bTabJestWDRA2NieWszystkie = ((!bTabJestWRA2) && (!bTabJestDRA2));
            // The declaration path is taken when the first table is ZUSDRA or DOKROZL_DEKLARACJA,
            // or when ZUSDRA2 is on either side. Otherwise the report path with block joins is
            // used.
            bool bTabJestWDRA = ((iTabela1 == "ZUSDRA") || (iTabela1 == "DOKROZL_DEKLARACJA") || (bTabJestWRA2) || (bTabJestDRA2));

            ////////////////////////////////////////////////////

            if (Tab1JestUBEZP_RPA ||
                (iTabela1Blok == "UBEZP_SKLAD") ||
                (iTabela1Blok == "UBEZP_SWIAD")
                )
            {
                // UBEZP blocks are identified by NR_PODDOKUMENTU instead of ID_BLOKU.
                zapRaportuPole = "NR_PODDOKUMENTU";
            }

            if (iTabela1 == "DOKROZL_RAPORT" || iTabela1 == "DOKROZL_DEKLARACJA")
            {
                // DOKROZL tables are matched on m_NazwaPolaKlucza, for example "1.ID_DOK_DRAMERO",
                // instead of GUIDDOKUMENT.
                zapDeklaracjiPole1 = "1." + m_NazwaPolaKlucza;
            }

            if (iTabela2 == "DOKROZL_RAPORT" || iTabela2 == "DOKROZL_DEKLARACJA")
            {
                zapDeklaracjiPole2 = "2." + m_NazwaPolaKlucza;
            }

            // ZUSDRA2 uses I_1 and I_2 in place of I_2_1 and I_2_2. With prefix "T1." only the
            // first table's columns are renamed. With an empty prefix every occurrence in the
            // statement is renamed.
            if (bTabJestWDRA2)
            {
                if (bTabJestDRA2 == false)
                {
                    pref = (bTabJestWRA2) ? "T1." : "T2.";
                }
                else
                {
                    pref = "";
                }

                pole1 = "I_1";
                pole2 = "I_2";
            }

            string sCommand = "INSERT INTO TKL" +
                        " (GUIDKEDU, GUIDDOKUMENT ";

            if (bTabJestWDRA == false)
            {
                sCommand = sCommand + ",ID_BLOKU";
            }

            // Selects the GUIDKEDU literal and T1's document key. "T" + "1.GUIDDOKUMENT" gives
            // T1.GUIDDOKUMENT until the placeholder is replaced.
            sCommand = sCommand + ") " +

                        "SELECT " +
                        m_GuidKEDUString +
                        ", T" + zapDeklaracjiPole1 + " ";

            if (bTabJestWDRA == false)
            {
                // For reports the T1 block id is stored too, so OznaczDokumentyTKL can test each
                // block separately.
                sCommand = sCommand + ",TP1." + zapRaportuPole + " ";
            }

            sCommand = sCommand +

                        "FROM " +
                            iTabela1 +
                        " T1 INNER JOIN " +
                            iTabela2 +
                        " T2 " +
                        "ON ";

            if (bTabJestWDRA == true)
            {
                sCommand = sCommand +
                            m_WarunkiDeklaracji.Replace("zakresIdentyfikatorow", m_ZakresIdentyfikatorow);

                // The title-code equality is left out whenever ZUSDRA2 takes part.
                if (bTabJestWDRA2NieWszystkie)
                {
                    sCommand = sCommand +
                                m_WarunkiDeklaracjiKodTytulu;
                }
            }
            else
            {
                sCommand = sCommand +
                            m_WarunkiRaportow.Replace("zakresIdentyfikatorow", m_ZakresIdentyfikatorow);

                // Block tables are joined to their headers on GUIDDOKUMENT, which is rewritten
                // below for DOKROZL. The two blocks must also agree on their position codes and
                // ID_UB_DRAMERO.
                sCommand = sCommand +
                            "INNER JOIN " +
                            iTabela1Blok + " TP1" +
                            " ON T1.GUIDDOKUMENT = TP1.GUIDDOKUMENT " +
                            "INNER JOIN " +
                            iTabela2Blok + " TP2" +
                            " ON T2.GUIDDOKUMENT = TP2.GUIDDOKUMENT ";

                sCommand = sCommand + "AND " + m_WarunkiRaportowBlokow;

                // RPA blocks use other column names. If only one side is an RPA block, only its
                // prefix is rewritten; if both are, the empty prefix rewrites every III_B_1_x.
                // Example: ZUSRPA_III against UBEZP_RPA turns TP2.III_B_1_1 into TP2.III_KOD_UBEZP
                // here, and TP1.III_B_1_1 into TP1.III_A_5_1 in the next block.
                if (Tab1JestUBEZP_RPA || Tab2JestUBEZP_RPA)
                {
                    string pref2 = "";

                    if (Tab1JestUBEZP_RPA && !Tab2JestUBEZP_RPA)
                    {
                        pref2 = "TP1.";
                    }
                    else if (Tab2JestUBEZP_RPA && !Tab1JestUBEZP_RPA)
                    {
                        pref2 = "TP2.";
                    }
                    sCommand = sCommand.Replace(pref2 + "III_B_1_1", pref2 + "III_KOD_UBEZP");
                    sCommand = sCommand.Replace(pref2 + "III_B_1_2", pref2 + "III_PRAWO_DO_EME");
                    sCommand = sCommand.Replace(pref2 + "III_B_1_3", pref2 + "III_KOD_STOPNIA_NIEP");
                }
                if (Tab1JestZUSRPA_III || Tab2JestZUSRPA_III)
                {
                    string pref2 = "";

                    if (Tab1JestZUSRPA_III && !Tab2JestZUSRPA_III)
                    {
                        pref2 = "TP1.";
                    }
                    else if (Tab2JestZUSRPA_III && !Tab1JestZUSRPA_III)
                    {
                        pref2 = "TP2.";
                    }
                    sCommand = sCommand.Replace(pref2 + "III_B_1_1", pref2 + "III_A_5_1");
                    sCommand = sCommand.Replace(pref2 + "III_B_1_2", pref2 + "III_A_5_2");
                    sCommand = sCommand.Replace(pref2 + "III_B_1_3", pref2 + "III_A_5_3");
                }
            }

            // Filled in last, once every fragment is present. With last range number 5, "IN (
            // OstatniNrZakresu )" becomes "IN ( 5 )".
            sCommand = sCommand.Replace("OstatniNrZakresu", m_OstatniNrZakresu.ToString());
            // This also renames "TP1.GUIDDOKUMENT" in the block join, so a DOKROZL pair is joined
            // entirely on the key field.
            sCommand = sCommand.Replace("1.GUIDDOKUMENT", zapDeklaracjiPole1);
            sCommand = sCommand.Replace("2.GUIDDOKUMENT", zapDeklaracjiPole2);

            if (pref != null)
            {
                sCommand = sCommand.Replace(pref + "I_2_1", pref + pole1);
                sCommand = sCommand.Replace(pref + "I_2_2", pref + pole2);
            }

            m_Command.CommandText = sCommand;
            // Inserted rows pile up in TKL across calls until an OznaczDokumentyTKL call with
            // column TKL deletes them.
            int cntWyrArch = m_Command.ExecuteNonQuery();
            return cntWyrArch;
        }

        /// <summary>
        /// Forwards to OznaczDokumentyTKL with TKL1 as the default column. A TKL1 call leaves the
        /// TKL work rows in place for the comparisons that follow.
        /// </summary>
        private int OznaczDokumentyTKL1(string iTabela,
                                       string iZakresNumer,
                                       string iTabelaNad = null,
                                       string iTKLName = "TKL1")
        {
            return OznaczDokumentyTKL(iTabela,
                                       iZakresNumer,
                                       iTabelaNad,
                                       iTKLName);
        }

        /// <summary>
        /// Writes the tag into column iTKLName for every row in the current range that is not
        /// recorded in TKL, and returns the number of rows updated. Without iTabelaNad, iTabela is
        /// a declaration table. With it, iTabela is a block table and iTabelaNad is its header,
        /// which supplies the range test and the key. It must follow the PorownajTablice calls for
        /// the same range.
        /// </summary>
        private int OznaczDokumentyTKL(string iTabela,
                                       string iZakresNumer,
                                       string iTabelaNad = null,
                                       string iTKLName = "TKL")
        {
            Boolean DeklCzyRap = (iTabelaNad == null);

            bool TabJestZUSDRA2 = (iTabela == "ZUSDRA2");
            string porownajPole;
            string klucz;

            if (DeklCzyRap)
            {
                // Declarations test I_2_1 (I_1 for ZUSDRA2) against the range, as in "I_2_1 IN
                // (3,4,5) ", and take the key from I_2_2 (I_2).
                porownajPole = (TabJestZUSDRA2) ? "I_1" : "I_2_1";
                porownajPole += m_ZakresIdentyfikatorow + " ";
                klucz = (TabJestZUSDRA2) ? "I_2" : "I_2_2";
            }
            else
            {
                // Blocks carry no range number. The test moves into the EXISTS on the header
                // below, and porownajPole is then emptied so the WHERE starts with NOT EXISTS.
                porownajPole = "I_1_1 " + m_ZakresIdentyfikatorow + " ";
                klucz = "I_1_2";
            }

            string zakres = iZakresNumer;
            string zapDeklaracji = "GUIDDOKUMENT";
            string zapRaportu = "ID_BLOKU";

            if (iTabela == "DOKROZL_RAPORT" ||
                 iTabela == "DOKROZL_DEKLARACJA" ||
                 iTabela == "UBEZP_SWIAD" ||
                 iTabela == "UBEZP_SKLAD" ||
                 iTabela == "UBEZP_RPA")
            {
                // DOKROZL and UBEZP tables link through the chosen key field and identify blocks
                // by NR_PODDOKUMENTU, matching what PorownajTablice stored.
                zapDeklaracji = m_NazwaPolaKlucza;
                zapRaportu = "NR_PODDOKUMENTU";
            }

            // A declaration is tagged when TKL has no row with its key. A block is tagged only
            // when TKL has no row with both its key and its block id, and its header lies in the
            // range.
            string Where = "";

            if (DeklCzyRap)
            {
                // Deklaracja
                Where = "AND NOT EXISTS(SELECT ID_BLOKU FROM TKL WHERE " + iTabela + "." + zapDeklaracji + " = TKL.GUIDDOKUMENT ) ";
            }
            else
            {
                // Raport
                Where = "NOT EXISTS(SELECT " +
                        "ID_BLOKU" +
                        " FROM TKL WHERE " +
                        iTabela + "." + zapDeklaracji + " = TKL.GUIDDOKUMENT AND " +
                        iTabela + "." + zapRaportu + " = TKL.ID_BLOKU) " +
                        "AND EXISTS(SELECT " +
                        "I_1_1" +
                        " FROM " +
                        iTabelaNad +
                        " WHERE " +
                        zapDeklaracji + " = " + iTabela + "." + zapDeklaracji + " AND " +
                        porownajPole +
                        ") ";
                porownajPole = "";
            }

            // The tag is the first ten characters of the key, a dash and the range start. Key
            // "ABCDEFGHIJKL" in a range starting at 3 gives "ABCDEFGHIJ-3".
            string pcf = "substr(" + klucz + ",1,10)" + "||" + "'-'" + "||" + zakres;
            // Blocks take the key from their header row, found through the shared key column, once
            // for each updated row.
            string pcf2 =
                    "(SELECT substr(" + klucz + ",1,10)" + "||" + "'-'" + "||" + zakres + " " +
                    "FROM " + iTabelaNad + " " +
                    "WHERE " + zapDeklaracji + " = " + iTabela + "." + zapDeklaracji + ")";

            string Insert = "UPDATE " +
                            iTabela +
                            " SET " +
                            iTKLName + "=" + (DeklCzyRap ? pcf : pcf2) +
                            " WHERE " +
                            porownajPole +
                            Where;

            m_Command.CommandText = Insert;
            int cntWyrArch = m_Command.ExecuteNonQuery();

            // remis 94073: dorobka tkl dla deklaracji bierzacej
            if ((cntWyrArch > 0) && (!DeklCzyRap))
            {
                // After blocks are tagged, their header rows get the same tag wherever one of
                // their blocks already carries it. The returned count then becomes the header
                // update count instead of the block count.
                Insert = "UPDATE " +
                            iTabelaNad +
                            " SET " +
                            iTKLName + "=" + pcf +
                            " WHERE EXISTS(SELECT * FROM " + iTabela + " BP WHERE BP." + zapDeklaracji + "=" + iTabelaNad + "." + zapDeklaracji + " AND " + iTKLName + "=" + pcf + ")";
                m_Command.CommandText = Insert;
                cntWyrArch = m_Command.ExecuteNonQuery();
            }

            // Uwaga - metode stosujemy takze do czyszczenia TKL plus uwzglednienie ponownego wprowadzonia raportu bez wprowadzonej deklaracji.

            if (iTKLName == "TKL")
            {
                // Only a TKL call empties the work rows for this GUIDKEDU, so the next group of
                // comparisons starts clean.
                Insert = "DELETE FROM TKL WHERE GUIDKEDU = " + m_GuidKEDUString;
                m_Command.CommandText = Insert;
                m_Command.ExecuteNonQuery();
            }

            return cntWyrArch;
        }

        /// <summary>
        /// Switches the key of the DOKROZL tables to ID_DOKUMENT as soon as either table has a
        /// non-null ID_DOKUMENT. Otherwise ID_DOK_DRAMERO stays the key.
        /// </summary>
        private void WybierzPoleKlucza()
        {
            m_Command.CommandText = "SELECT COUNT(*) FROM DOKROZL_DEKLARACJA WHERE ID_DOKUMENT IS NOT NULL";
            object dok = m_Command.ExecuteScalar();
            // The count is compared as text, so any non-zero count switches the key. The report
            // table is checked only when the declaration table has none.
            if (dok.ToString() != "0")
            {
                m_NazwaPolaKlucza = "ID_DOKUMENT";
            }
            else
            {
                m_Command.CommandText = "SELECT COUNT(*) FROM DOKROZL_RAPORT WHERE ID_DOKUMENT IS NOT NULL";
                dok = m_Command.ExecuteScalar();
                if (dok.ToString() != "0")
                {
                    m_NazwaPolaKlucza = "ID_DOKUMENT";
                }
            }
        }

        /// <summary>
        /// Looks up the payer-specific number interval for identifier i_Numer in period i_Okres.
        /// Returns true with NR_POCZ and NR_KON of the first row found. Returns false with -1 and
        /// -1 when the payer feature is null, the period is not a DateTime, or no row matches.
        /// int.Parse throws if those columns are not integers.
        /// </summary>
        private bool PodajPrzedzial(int i_Numer, object i_Okres, string i_cechaPlatnika, out int pCechPl, out int kCechPl)
        {
            pCechPl = -1;
            kCechPl = -1;
            DataTableIndexes tableIndexes = new DataTableIndexes(String.Empty);
            if (i_cechaPlatnika != null && i_Okres is DateTime)
            {
                DateTime? okres = (DateTime)i_Okres;
                DataRow[] drZakresu = tableIndexes.ZakresyNumerowDeklaracji(i_Numer, okres, i_cechaPlatnika);
                if (drZakresu != null)
                {
                    if (drZakresu.Length == 0)
                    {
                        drZakresu = null;
                    }
                    else
                    {
                        pCechPl = int.Parse(drZakresu[0]["NR_POCZ"].ToString());
                        kCechPl = int.Parse(drZakresu[0]["NR_KON"].ToString());
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion funkcje prywatne

        #region Funkcje publiczne
        /// <summary>
        /// Runs the whole tagging for i_ZrodloDanych. Returns true when at least one TKL marking
        /// returned a positive count, otherwise false. Connection must be set first. Normalization
        /// runs before the loop and PrzywrocKompletZerowy after it, because the loop works on
        /// temporarily renumbered DOKROZL rows.
        /// </summary>
        public bool Stworz(ZrodloDanych i_ZrodloDanych)
        {
            m_log.Zapisz(enTypZdarzenia.Informacja, "TKL.Stworz");

            try
            {
                // This must come before any helper, since the delete steps embed the literal.
                m_GuidKEDUString = GuidFormat.ToString(i_ZrodloDanych.GuidKEDU, this.Connection);
                m_TKLNumer = 1;

                Obiekty obiekty = new Obiekty();

                // Sorted by start ascending, then end descending, so of two ranges with the same
                // start the wider one is processed first.
                if (m_TablicaZakresyIdentyfikatorow == null)
                {
                    TabeleSlownikow tableIndexes = new TabeleSlownikow(Ustawienia.DANE);
                    m_TablicaZakresyIdentyfikatorow =
                        tableIndexes.PobierzSlownik(TABLEINDEX.SLU.enNazwaSlownika.Zakresy);

                    m_TablicaZakresyIdentyfikatorow.DefaultView.Sort = "SZND_ZAKRES_OD ASC, SZND_ZAKRES_DO DESC";

                    // Rows[0] is the first stored row, not necessarily the first in the sorted
                    // view. Setting its start to 0 makes its IN-list include 0.
                    if (m_TablicaZakresyIdentyfikatorow.Rows.Count > 0)
                    {
                        // Nie obejmuje deklaracji nie obejmujacych zadnego identyfikatora :-(
                        m_TablicaZakresyIdentyfikatorow.Rows[0]["SZND_ZAKRES_OD"] = 0;
                    }
                }

                // Removes work rows left by an earlier run for this GUIDKEDU.
                string Command = "DELETE FROM TKL WHERE GUIDKEDU = " + m_GuidKEDUString;

                using (m_Command = obiekty.CreateCommand(Command, this.Connection))
                {

                    m_Command.ExecuteNonQuery();

                    // Dodajemy informacje o okresach
                    m_Command.CommandText = @"SELECT " +
                                                   "PLATNIK_DRAMERO.CECHA_PLATNIKA " +
                                               "FROM PLATNIK_DRAMERO ";
                    // Takes CECHA_PLATNIKA from the first row. If there is no row the result is
                    // null, and PodajPrzedzial then never skips a range.
                    object cechaPlatnika = m_Command.ExecuteScalar();
                    string Cecha = cechaPlatnika == null ? null : cechaPlatnika.ToString();

                    // Order matters. The key field must be chosen before SkasujDuplikatyWKolejce
                    // reads it. NaprawKompletZerowy saves the numbers in INSERTTMP for
                    // PrzywrocKompletZerowy after the loop.
                    WybierzPoleKlucza();
                    SkasujDuplikatyWKolejce();		// Remis 150885
                    NaprawKompletZerowy();		// Remis 94073

                    // Gets one entry per period/range pair that produced tags. Only its count is
                    // read.
                    NameValueCollection KompletyROZTaby = new NameValueCollection();

                    DataTable OkresyRozliczeniowe = i_ZrodloDanych.OkresyRozliczeniowe;
                    string[] Tabs = { "DOKROZL_DEKLARACJA" };
                    DataTable OkresyRozliczeniowe2 = i_ZrodloDanych.PobierzOkresyRozliczeniowe(Tabs);

                    // Periods from DOKROZL_DEKLARACJA are appended, and the result is reduced to
                    // distinct NUMER/OKRES pairs. Without such periods the source periods are used
                    // as they are.
                    if (OkresyRozliczeniowe2.Rows.Count > 0)
                    {
                        foreach (DataRow dr in OkresyRozliczeniowe2.Rows)
                        {
                            OkresyRozliczeniowe.ImportRow(dr);
                        }

                        DataView dw = OkresyRozliczeniowe.DefaultView;

                        string[] columnsToCopy = { "NUMER", "OKRES" };

                        OkresyRozliczeniowe = dw.ToTable(true, columnsToCopy);
                    }

                    int cntWyrSkasowanychNowych = 0;

                    // Every period is combined with every range. The SQL does not filter by
                    // period; the period only feeds the skip test, so a range runs again for each
                    // period.
                    foreach (DataRow drOkres in OkresyRozliczeniowe.Rows)
                    {
                        foreach (DataRowView dwZakresyIdentyfikatorow in m_TablicaZakresyIdentyfikatorow.DefaultView)
                        {
                            object okres = drOkres["OKRES"];

                            object zakresOd = dwZakresyIdentyfikatorow["SZND_ZAKRES_OD"];
                            object zakresDo = dwZakresyIdentyfikatorow["SZND_ZAKRES_DO"];

                            // Remis 90967: obsluga przypadku, gdy nr deklaracji (okreslonego przez wspolny identyfikator) przebiega przez granice rozliczenia

                            int zOd = int.Parse(zakresOd.ToString());
                            int zDo = int.Parse(zakresDo.ToString());

                            int cechaPlatnikaPocz, cechaPlatnikaKon;

                            // Jesli deklaracja obejmuje poczatek lub koniec sprawdzanego okresu

                            if (PodajPrzedzial(zOd, okres, Cecha,
                                               out cechaPlatnikaPocz,
                                               out cechaPlatnikaKon))
                            {
                                // A range is skipped when the payer interval shares exactly one
                                // boundary with it. Dictionary 1..12 with payer interval 1..6 is
                                // skipped; 1..12 with 1..12, or with 2..6, is processed.
                                if (((zOd == cechaPlatnikaPocz) && (zDo != cechaPlatnikaKon)) ||
                                    ((zOd != cechaPlatnikaPocz) && (zDo == cechaPlatnikaKon)))
                                {
                                    continue;
                                }
                            }

                            // Lists every number from zOd to zDo. 3..5 gives " IN (3,4,5)" with
                            // last number 5. If zDo is below zOd, only zOd is listed.
                            string Zakres = zOd.ToString();

                            for (int i = zOd + 1; i <= zDo; i++)
                            {
                                Zakres += "," + i.ToString();
                            }

                            m_ZakresIdentyfikatorow = " IN (" + Zakres + ")";
                            m_OstatniNrZakresu = zDo;

                            bool WzorKomplPorPoczat = false;

                            cntWyrSkasowanychNowych = 0;

                            ////////////// DRA / DRA
                            PorownajTablice("ZUSDRA", "ZUSDRA", null, null);
                            PorownajTablice("ZUSDRA", "DOKROZL_DEKLARACJA", null, null);
                            // Both ZUSDRA comparisons pile up in TKL. The TKL marking then tags
                            // the ZUSDRA rows with no later partner in either table and clears the
                            // work rows.
                            cntWyrSkasowanychNowych = OznaczDokumentyTKL("ZUSDRA", zakresOd.ToString(), null, "TKL");
                            WzorKomplPorPoczat |= (cntWyrSkasowanychNowych > 0);

                            ////////////// DOKROZL_DEKLARACJA / DOKROZL_DEKLARACJA

                            PorownajTablice("DOKROZL_DEKLARACJA", "DOKROZL_DEKLARACJA", null, null);
                            // The TKL1 marking sees only the same-table comparison and keeps its
                            // rows. The next comparison adds to them before the TKL marking.
                            OznaczDokumentyTKL1("DOKROZL_DEKLARACJA", zakresOd.ToString(), null);

                            ////////////// DOKROZL_DEKLARACJA / ZUSDRA
                            PorownajTablice("DOKROZL_DEKLARACJA", "ZUSDRA", null, null);
                            cntWyrSkasowanychNowych = OznaczDokumentyTKL("DOKROZL_DEKLARACJA", zakresOd.ToString(), null, "TKL");
                            WzorKomplPorPoczat |= (cntWyrSkasowanychNowych > 0);

                            ////////////// RCA / RCA
                            PorownajTablice("ZUSRCA", "ZUSRCA", "ZUSRCA_III", "ZUSRCA_III");

                            PorownajTablice("ZUSRCA", "ZUSRZA", "ZUSRCA_III", "ZUSRZA_III");

                            PorownajTablice("ZUSRCA", "DOKROZL_RAPORT", "ZUSRCA_III", "UBEZP_SKLAD");
                            // Reports are marked per block table, with the header as iTabelaNad.
                            // All three comparisons above feed this marking.
                            cntWyrSkasowanychNowych = OznaczDokumentyTKL("ZUSRCA_III", zakresOd.ToString(), "ZUSRCA", "TKL");
                            WzorKomplPorPoczat |= (cntWyrSkasowanychNowych > 0);

                            ////////////// RZA / RZA
                            PorownajTablice("ZUSRZA", "ZUSRZA", "ZUSRZA_III", "ZUSRZA_III");
                            PorownajTablice("ZUSRZA", "ZUSRCA", "ZUSRZA_III", "ZUSRCA_III");
                            PorownajTablice("ZUSRZA", "DOKROZL_RAPORT", "ZUSRZA_III", "UBEZP_SKLAD");
                            cntWyrSkasowanychNowych = OznaczDokumentyTKL("ZUSRZA_III", zakresOd.ToString(), "ZUSRZA", "TKL");
                            WzorKomplPorPoczat |= (cntWyrSkasowanychNowych > 0);

                            ////////////// DOKROZL_RAPORT / DOKROZL_RAPORT
                            PorownajTablice("DOKROZL_RAPORT", "DOKROZL_RAPORT", "UBEZP_SKLAD", "UBEZP_SKLAD");
                            // Same TKL1-then-TKL pattern as the declarations, here for UBEZP_SKLAD
                            // blocks under DOKROZL_RAPORT.
                            OznaczDokumentyTKL1("UBEZP_SKLAD", zakresOd.ToString(), "DOKROZL_RAPORT", "TKL1");

                            PorownajTablice("DOKROZL_RAPORT", "ZUSRCA", "UBEZP_SKLAD", "ZUSRCA_III");
                            PorownajTablice("DOKROZL_RAPORT", "ZUSRZA", "UBEZP_SKLAD", "ZUSRZA_III");

                            cntWyrSkasowanychNowych = OznaczDokumentyTKL("UBEZP_SKLAD", zakresOd.ToString(), "DOKROZL_RAPORT", "TKL");
                            WzorKomplPorPoczat |= (cntWyrSkasowanychNowych > 0);

                            ////////////// CSA / CSA

                            PorownajTablice("ZUSRSA", "ZUSRSA", "ZUSRSA_III", "ZUSRSA_III");
                            PorownajTablice("ZUSRSA", "DOKROZL_RAPORT", "ZUSRSA_III", "UBEZP_SWIAD");
                            cntWyrSkasowanychNowych = OznaczDokumentyTKL("ZUSRSA_III", zakresOd.ToString(), "ZUSRSA", "TKL");
                            WzorKomplPorPoczat |= (cntWyrSkasowanychNowych > 0);

                            ////////////// DOKROZL_RAPORT / DOKROZL_RAPORT
                            PorownajTablice("DOKROZL_RAPORT", "DOKROZL_RAPORT", "UBEZP_SWIAD", "UBEZP_SWIAD");
                            OznaczDokumentyTKL1("UBEZP_SWIAD", zakresOd.ToString(), "DOKROZL_RAPORT", "TKL1");

                            PorownajTablice("DOKROZL_RAPORT", "ZUSRSA", "UBEZP_SWIAD", "ZUSRSA_III");

                            cntWyrSkasowanychNowych = OznaczDokumentyTKL("UBEZP_SWIAD", zakresOd.ToString(), "DOKROZL_RAPORT", "TKL");
                            WzorKomplPorPoczat |= (cntWyrSkasowanychNowych > 0);

                            ////////////// RPA / RPA
                            PorownajTablice("ZUSRPA", "ZUSRPA", "ZUSRPA_III", "ZUSRPA_III");
                            PorownajTablice("ZUSRPA", "DOKROZL_RAPORT", "ZUSRPA_III", "UBEZP_RPA");
                            cntWyrSkasowanychNowych = OznaczDokumentyTKL("ZUSRPA_III", zakresOd.ToString(), "ZUSRPA", "TKL");
                            WzorKomplPorPoczat |= (cntWyrSkasowanychNowych > 0);

                            ////////////// DOKROZL_RAPORT / DOKROZL_RAPORT

                            PorownajTablice("DOKROZL_RAPORT", "DOKROZL_RAPORT", "UBEZP_RPA", "UBEZP_RPA");

                            // This is the last marking for the pair, and since it uses TKL it
                            // leaves no work rows behind.
                            cntWyrSkasowanychNowych = OznaczDokumentyTKL("UBEZP_RPA", zakresOd.ToString(), "DOKROZL_RAPORT", "TKL");
                            WzorKomplPorPoczat |= (cntWyrSkasowanychNowych > 0);

                            if (WzorKomplPorPoczat)
                            {
                                KompletyROZTaby[m_TKLNumer.ToString()] = "1";
                            }

                            // Skipped ranges do not advance the counter, because continue jumps
                            // past this line.
                            m_TKLNumer++;
                        }
                    }

                    // Puts back the numbers saved by NaprawKompletZerowy. It runs before the early
                    // return, so both normal exits leave the DOKROZL numbers restored.
                    PrzywrocKompletZerowy();

                    if (KompletyROZTaby.Count == 0)
                    {
                        // Nie dokonano zmian 
                        return false;
                    }

                    // The last marking removed this GUIDKEDU's work rows. TKL is now filled with
                    // GUIDKEDU/tag pairs from the first source that yields rows, in the order
                    // ZUSDRA, ZUSRCA, ZUSRZA, DOKROZL_DEKLARACJA.
                    Command = "INSERT INTO TKL(GUIDKEDU, NUMER) SELECT GUIDKEDU, TKL FROM ZUSDRA, DOKUMENT WHERE DOKUMENT.GUIDDOKUMENT=ZUSDRA.GUIDDOKUMENT AND TKL IS NOT NULL";
                    m_Command.CommandText = Command;
                    cntWyrSkasowanychNowych = m_Command.ExecuteNonQuery();
                    if (cntWyrSkasowanychNowych == 0)
                    {
                        Command = "INSERT INTO TKL(GUIDKEDU, NUMER) SELECT GUIDKEDU, TKL FROM ZUSRCA, DOKUMENT WHERE DOKUMENT.GUIDDOKUMENT=ZUSRCA.GUIDDOKUMENT AND TKL IS NOT NULL";
                        m_Command.CommandText = Command;
                        cntWyrSkasowanychNowych = m_Command.ExecuteNonQuery();
                    }
                    if (cntWyrSkasowanychNowych == 0)
                    {
                        Command = "INSERT INTO TKL(GUIDKEDU, NUMER) SELECT GUIDKEDU, TKL FROM ZUSRZA, DOKUMENT WHERE DOKUMENT.GUIDDOKUMENT=ZUSRZA.GUIDDOKUMENT AND TKL IS NOT NULL";
                        m_Command.CommandText = Command;
                        cntWyrSkasowanychNowych = m_Command.ExecuteNonQuery();
                    }
                    if (cntWyrSkasowanychNowych == 0)
                    {
                        // No DOKUMENT join here, so every row gets the current source's GUIDKEDU
                        // string.
                        Command = "INSERT INTO TKL(GUIDKEDU, NUMER) SELECT " + i_ZrodloDanych.GuidKEDUString + ", TKL FROM DOKROZL_DEKLARACJA WHERE TKL IS NOT NULL";
                        m_Command.CommandText = Command;
                        cntWyrSkasowanychNowych = m_Command.ExecuteNonQuery();
                    }

                    // The scalar subquery reads NUMER from TKL under the same condition as EXISTS,
                    // so each row gets a number matching its own key.
                    Command = "UPDATE ZUSDRA2 SET TKL = (SELECT MAX(NUMER) FROM TKL WHERE SUBSTR(NUMER,1,4) = I_2) WHERE EXISTS (SELECT* FROM TKL WHERE SUBSTR(NUMER,1,4) = I_2)";
                    // Only ZUSDRA2 rows whose I_2 equals the first four characters of some stored
                    // tag change. If several tags match, the highest one is taken.
                    m_Command.CommandText = Command;
                    cntWyrSkasowanychNowych = m_Command.ExecuteNonQuery();

                    // Same rule applied to ZUSRCA2.
                    Command = "UPDATE ZUSRCA2 SET TKL = (SELECT MAX(NUMER) FROM TKL WHERE SUBSTR(NUMER,1,4) = I_2) WHERE EXISTS (SELECT* FROM TKL WHERE SUBSTR(NUMER,1,4) = I_2)";
                    m_Command.CommandText = Command;
                    cntWyrSkasowanychNowych = m_Command.ExecuteNonQuery();

                    return true;

                }
            }
            finally
            {
                // Logs again on every exit, including exceptions.
                m_log.Zapisz(enTypZdarzenia.Informacja, "TKL.Stworz");
            }
        }

        /// <summary>
        /// Removes queued copies of DOKROZL documents before tagging, so a document that has a
        /// KOLEJKA '0' row is compared only through that row. It must run after WybierzPoleKlucza.
        /// </summary>
        private void SkasujDuplikatyWKolejce()
        {
            // Queue cleanup applies only while ID_DOK_DRAMERO is the key. Rows with KOLEJKA other than
            // '0' are deleted when a row with the same ID_DOK_DRAMERO and KOLEJKA '0' exists.
            if (m_NazwaPolaKlucza == "ID_DOK_DRAMERO")
            {
                string naprCommand;
                string[] tabRozRap = { "DOKROZL_DEKLARACJA", "DOKROZL_RAPORT" };

                foreach (var owyRozTab in tabRozRap)
                {
                    // If rows with KOLEJKA '0' and '1' share an ID_DOK_DRAMERO, only the '0' row
                    // remains; a lone '1' row stays.
                    naprCommand = "DELETE FROM " + owyRozTab +
                                  " WHERE KOLEJKA<>'0' " +
                                  "AND EXISTS (SELECT * FROM " + owyRozTab + " DDK" +
                                  " WHERE DDK.ID_DOK_DRAMERO = " + owyRozTab + ".ID_DOK_DRAMERO" +
                                  " AND DDK.KOLEJKA='0') "
                                  ;

                    m_Command.CommandText = naprCommand;
                    m_Command.ExecuteNonQuery();
                }


                // Runs after the report cleanup, so blocks of queued reports that were just
                // deleted lose their report and are deleted as well.
                string[] tabRozr = { "UBEZP_SKLAD", "UBEZP_SWIAD", "UBEZP_RPA" };

                foreach (var owyRozTab in tabRozr)
                {
                    // Queued blocks are deleted when DOKROZL_RAPORT has no report with the same
                    // ID_DOK_DRAMERO and KOLEJKA.
                    naprCommand = "DELETE FROM " + owyRozTab +
                                  " WHERE KOLEJKA<>'0' " +
                                  "AND NOT EXISTS (SELECT * FROM DOKROZL_RAPORT D" +
                                  " WHERE D.ID_DOK_DRAMERO = " + owyRozTab + ".ID_DOK_DRAMERO" +
                                  " AND D.KOLEJKA=" + owyRozTab + ".KOLEJKA ) "
                                  ;

                    m_Command.CommandText = naprCommand;
                    m_Command.ExecuteNonQuery();
                }
            }
        }

        /**
         * Wyszukuje komplety zerowe w parach DEKLARACJA NA RCA/RZA - DRA / CSA / PUE(RJA) :
         * 
         * @brief naprawia deklaracje/raporty w kompletach zerowych
         */
        private void NaprawKompletZerowy()
        {
            // A zero-numbered declaration is dropped when another declaration D sits in a
            // KOMPLET_DOKROZL entry K whose ZAKRES and OKRES_ROZLICZ match this row's entry KD,
            // and D's I_2_1 equals that ZAKRES.
            string sCommand = "DELETE " +
                                "FROM DOKROZL_DEKLARACJA " +
                                "WHERE I_2_1 = 0 AND " +
                                      "EXISTS(SELECT* " +
                                        "FROM DOKROZL_DEKLARACJA D, " +
                                             "KOMPLET_DOKROZL K, " +
                                             "KOMPLET_DOKROZL KD ON K.ID_KOMPL_DRAMERO= D.ID_KOMPL_DRAMERO and KD.ZAKRES=K.ZAKRES AND KD.OKRES_ROZLICZ = K.OKRES_ROZLICZ AND KD.ID_KOMPL_DRAMERO = DOKROZL_DEKLARACJA.ID_KOMPL_DRAMERO " +
                                        "WHERE K.ZAKRES= D.I_2_1 ) ";
            m_Command.CommandText = sCommand;
            m_Command.ExecuteNonQuery();

            // The Replace calls turn the statement into its DOKROZL_RAPORT/I_1_1 form. The same
            // pattern repeats below.
            sCommand = sCommand.Replace("DOKROZL_DEKLARACJA", "DOKROZL_RAPORT");
            sCommand = sCommand.Replace("I_2_1", "I_1_1");
            m_Command.CommandText = sCommand;
            m_Command.ExecuteNonQuery();

            // Saves the numbers of all rows after the deletes and before renumbering, so
            // PrzywrocKompletZerowy can restore them.
            sCommand = "UPDATE DOKROZL_DEKLARACJA SET INSERTTMP = I_2_1 ";
            m_Command.CommandText = sCommand;
            m_Command.ExecuteNonQuery();

            sCommand = sCommand.Replace("DOKROZL_DEKLARACJA", "DOKROZL_RAPORT");
            sCommand = sCommand.Replace("I_2_1", "I_1_1");
            m_Command.CommandText = sCommand;
            m_Command.ExecuteNonQuery();

            // Remaining zero rows take the ZAKRES of their own KOMPLET_DOKROZL entry, so they fall
            // into that range during the loop. Rows without an entry keep 0 and can only match the
            // range whose start was set to 0.
            sCommand = "UPDATE DOKROZL_DEKLARACJA SET I_2_1 = (SELECT ZAKRES FROM KOMPLET_DOKROZL K WHERE K.ID_KOMPL_DRAMERO = DOKROZL_DEKLARACJA.ID_KOMPL_DRAMERO) " +
                                "WHERE I_2_1 = 0 AND " +
                                      "EXISTS (SELECT ZAKRES FROM KOMPLET_DOKROZL K WHERE K.ID_KOMPL_DRAMERO = DOKROZL_DEKLARACJA.ID_KOMPL_DRAMERO) ";
            m_Command.CommandText = sCommand;
            m_Command.ExecuteNonQuery();


            sCommand = sCommand.Replace("DOKROZL_DEKLARACJA", "DOKROZL_RAPORT");
            sCommand = sCommand.Replace("I_2_1", "I_1_1");
            m_Command.CommandText = sCommand;
            m_Command.ExecuteNonQuery();
        }

        /**
         * Wyszukuje komplety zerowe w parach DEKLARACJA NA RCA/RZA - DRA / CSA / PUE(RJA) :
         * 
         * @brief przywraca deklaracje/raporty w kompletach zerowych
         */
        private void PrzywrocKompletZerowy()
        {
            // Copies INSERTTMP back over every row's number. It relies on NaprawKompletZerowy
            // having filled INSERTTMP in the same run.
            string sCommand = "UPDATE DOKROZL_DEKLARACJA SET I_2_1 = INSERTTMP";
            m_Command.CommandText = sCommand;
            m_Command.ExecuteNonQuery();

            sCommand = sCommand.Replace("DOKROZL_DEKLARACJA", "DOKROZL_RAPORT");
            sCommand = sCommand.Replace("I_2_1", "I_1_1");
            m_Command.CommandText = sCommand;
            m_Command.ExecuteNonQuery();
        }


        #endregion funkcje publiczne

    }
}
