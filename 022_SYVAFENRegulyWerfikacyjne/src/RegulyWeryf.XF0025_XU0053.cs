/*
 * Runs cross-document checks over one bundle of documents, identified by RegulySkrosneGuidKEDU.
 * Each check builds SQL that joins a ZUS-prefixed document table to DOKUMENT and KEDU, filtered on
 * the bundle GUID formatted for the current Connection. The documents that break the rule are
 * gathered as ID_DOKUMENTU/TYP rows in a DataTable, which goes with an error code and description
 * to f_Tab_bZapiszBlad. Most checks work in two steps: a grouping or distinct query first finds
 * the offending keys, and a second query per key lists the documents that carry it. The checks
 * share Connection, RegulySkrosneBazyObj (which supplies the data adapters) and the
 * ObiektMaWartosc helper. XU0037_1 and XU0037_2 only pass their own code, text and status letter
 * to XU0037_COMMON.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using System.Data;
using System.Data.Common;
using SYVAFEN.BAZAINFO;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using SYVAFEN.BAZAINFO;
    using SYVAFEN.NARZEDZIA;
    using SYVAFEN.STALEWERYFIKACJI;
    using SYVAFEN.USTAWIENIA;

    /// <summary>
    /// Klasa odpowiedzialna za reguły skrośne
    /// </summary>
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Sprawdza czy istnieje więcej niż jeden dokument DRAMERO ZIUA zmiany identyfikacyjnych ubezpieczonego z wypełnionym identycznie blokiem “Poprzednie dane identyfikacyjne osoby ubezpieczonej”.
        /// (Identyfikacja, jeżeli na dokumencie istnieje więcej niż jeden dokument typu ZIUA zmiany identyfikacyjnych osoby)
        /// </summary>
        /// <param name="i_sKlasaBledu">Parametr nie używany w aktualizowanych wersjach DLL.</param>
        /// <returns>Zwraca wartość TRUE w sytuacji, gdy sprawdzenie na poziomie dokumentu nie wykryło nieprawidłowości &amp; i żaden z jego bloków nie ma błędu<br />FALSE jeżeli wystąpiły napotkano błędy.</returns>
        public bool XF0025_1(string i_sKlasaBledu)
        {
            // The formatted GUID is pasted into the SQL text as a literal, while the raw
            // RegulySkrosneGuidKEDU is what goes to f_Tab_bZapiszBlad at the end.
            var sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            STALEWERYFIKACJI.enTypDokumentu rTypZIUA = STALEWERYFIKACJI.enTypDokumentu.ZIUA;
            // This table has no schema at first, so the first Fill gives it the ID_DOKUMENTU and
            // RODZAJ columns named by the aliases in the second query. Every later Fill appends
            // rows to it.
            System.Data.DataTable tabTablica = new System.Data.DataTable();

            // Groups the ZIUA rows with I_1 = '1' by all six fields of the previous identification
            // block and keeps only the combinations that occur more than once. For example, two
            // rows with the same PESEL, document kind, series, surname, first name and birth date
            // form one group row with COUNT 2, and that group is later listed document by
            // document. Under standard SQL, NULLs in a grouped column fall into the same group.
            string sSQL = "SELECT A.III_1 PESEL, "
                        + "A.III_3 RODZDOK, "
                        + "A.III_4 SERIANRDOK, "
                        + "A.III_5 AS NAZWISKO, "
                        + "A.III_6 AS IMIE, "
                        + "A.III_7 AS DATA_URODZ "
                        + "FROM ZUS" + rTypZIUA.ToString() + " A, "
                        + "DOKUMENT B, KEDU C "
                        + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                        + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = "
                        + sGuidKEDU + " "
                        + "AND A.I_1 = '1' "
                        + "GROUP BY PESEL, RODZDOK, SERIANRDOK, NAZWISKO, "
                        + "IMIE, DATA_URODZ "
                        + "HAVING COUNT(*) > 1";
            
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = sSQL;

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // When no duplicate group exists, tabTablica stays empty, and
                    // f_Tab_bZapiszBlad is still called with it below.
                    if (reader.HasRows)
                    {
                        Obiekty db = this.RegulySkrosneBazyObj;
                        // One adapter is created with empty text and reused. Its SelectCommand
                        // text is replaced for each duplicate group before every Fill.
                        using (DbDataAdapter da = db.CreateDataAdapter("", Connection))
                        {
                            while (reader.Read())
                            {
                                // Lists the ID_DOKUMENTU of every ZIUA row in the current group.
                                // The enum's numeric value is written in as a constant column, so
                                // each result row carries its document type.
                                sSQL = "SELECT A.ID_DOKUMENTU,"
                                    + (short)rTypZIUA + " AS RODZAJ "
                                    + "FROM ZUS" + rTypZIUA.ToString()
                                    + " A, DOKUMENT B, KEDU C "
                                    + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                                    + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = "
                                    + sGuidKEDU + " "
                                    + "AND A.I_1 = '1'";
                                // Each grouped field becomes either an equality with apostrophes
                                // doubled or an IS NULL test, because "= NULL" never matches in
                                // SQL. This makes the detail query find the same rows that the
                                // GROUP BY put together. For example, the value AB'C is written as
                                // 'AB''C'.
                                if (ObiektMaWartosc(reader["PESEL"]))
                                {
                                    sSQL = sSQL + " AND A.III_1 = '" + Convert.ToString(reader["PESEL"]).Replace("'", "''") + "'";
                                }
                                else
                                {
                                    sSQL = sSQL + " AND A.III_1 IS NULL";
                                }
                                if (ObiektMaWartosc(reader["RODZDOK"]))
                                {
                                    sSQL = sSQL + " AND A.III_3 = '" + Convert.ToString(reader["RODZDOK"]).Replace("'", "''") + "'";
                                }
                                else
                                {
                                    sSQL = sSQL + " AND A.III_3 IS NULL";
                                }
                                if (ObiektMaWartosc(reader["SERIANRDOK"]))
                                {
                                    sSQL = sSQL + " AND A.III_4 = '" +  Convert.ToString(reader["SERIANRDOK"]).Replace("'", "''") + "'";
                                }
                                else
                                {
                                    sSQL = sSQL + " AND A.III_4 IS NULL";
                                }
                                if (ObiektMaWartosc(reader["NAZWISKO"]))
                                {
                                    sSQL = sSQL + " AND A.III_5 = '" + Convert.ToString(reader["NAZWISKO"]).Replace("'", "''") + "'";
                                }
                                else
                                {
                                    sSQL = sSQL + " AND A.III_5 IS NULL";
                                }
                                if (ObiektMaWartosc(reader["IMIE"]))
                                {
                                    sSQL = sSQL + " AND A.III_6 = '" + Convert.ToString(reader["IMIE"]).Replace("'", "''") + "'";
                                }
                                else
                                {
                                    sSQL = sSQL + " AND A.III_6 IS NULL";
                                }
                                if (ObiektMaWartosc(reader["DATA_URODZ"]))
                                {
                                    // The birth date is compared in the text form that
                                    // Convert.ToString gives the grouped value.
                                    sSQL = sSQL + " AND A.III_7 = '" + Convert.ToString(reader["DATA_URODZ"]).Replace("'", "''") + "'";
                                }
                                else
                                {
                                    sSQL = sSQL + " AND A.III_7 IS NULL";
                                }

                                da.SelectCommand.CommandText = sSQL;
                                // Fill appends the group's documents to what earlier groups added.
                                // A row belongs to exactly one group, so no document is added
                                // twice.
                                da.Fill(tabTablica);
                            }
                        }
                    }
                    // Closing the reader ends the grouping query before the error is recorded.
                    reader.Close();
                }
            }

            //Zapisuje informację o błędzie do tabeli błędów.
            string sOpisBledu = "Znaleziono więcej niż jeden dokument DRAMERO ZIUA dotyczący zmiany danych identyfikacyjnych "
                                + "ubezpieczonego z wypełnionym identycznie blokiem „Poprzednie dane identyfikacyjne "
                                + "osoby ubezpieczonej”.";
            // The result is whatever f_Tab_bZapiszBlad returns for the gathered table, which may
            // be empty. Unlike XF0056_1, it is not derived from the row count.
            bool bWynik = this.f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "65002501", sOpisBledu, tabTablica);
            tabTablica.Dispose();
            return bWynik;
        }

        /// <summary>
        /// Sprawdza czy kwoty składek na FP i FGŚP na dokumencie ZUSDRA nie zostały wykazane w sytuacji, gdy: na dokumencie występuje świadczeniobiorca z tytułem ubezpieczenia o kodzie 40-49  i datą powstania tytułu większą lub równą 2011-10-01, a żaden płatnik nie posiada w bloku I dokumentu ZUSZUA tytułu ubezpieczenia o kodzie 0430 i 0431,
        /// (Bloki)
        /// </summary>
        /// <param name="i_sKlasaBledu">Parametr nie używany w aktualizowanych wersjach DLL.</param>
        /// <returns>Zwraca wartość TRUE w sytuacji, gdy sprawdzenie na poziomie dokumentu nie wykryło nieprawidłowości &amp; i żaden z jego bloków nie ma błędu<br />FALSE jeżeli wystąpiły napotkano błędy.</returns>
        public bool XF0056_1(string i_sKlasaBledu)
        {
            // Holds ZUA. Its name text builds both the ZUSZUA header table and the ZUSZUA_III
            // block table.
            SYVAFEN.STALEWERYFIKACJI.enTypDokumentu rTypZUSIII = SYVAFEN.STALEWERYFIKACJI.enTypDokumentu.ZUA;
            SYVAFEN.STALEWERYFIKACJI.enTypDokumentu rTypZUSDRA = SYVAFEN.STALEWERYFIKACJI.enTypDokumentu.DRA;

            string sTypZUSIII = rTypZUSIII.ToString();
            string sTypZUSDRA = rTypZUSDRA.ToString();
            // The numeric enum value of DRA, written as the constant TYP column of the DRA query.
            int iTypZUSDRA = Convert.ToInt32(rTypZUSDRA);
            
            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // The error table that f_Tab_bZapiszBlad receives. DataTable.Merge fills it by column
            // name from the ID_DOKUMENTU and TYP aliases of the DRA query.
            System.Data.DataTable tabA = f_TablicaMiejscaBezBloku();

            // Collects distinct (I_1_1, I_1_2) pairs from the bundle's ZUA documents whose I_1_1
            // lies in 40..49 (BETWEEN includes both ends) and whose I_1_2 is on or after the date
            // literal. Each pair is then checked separately.
            string sSQL = "SELECT DISTINCT A.I_1_1 IDNR, "
                        + "A.I_1_2 IDOKRES "
                        + "FROM ZUS" + sTypZUSIII + " A, DOKUMENT B, KEDU C "
                        + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                        + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = "
                        + sGuidKEDU + " "
                        + "AND A.I_1_1 BETWEEN 40 AND 49 "
                        + "AND A.I_1_2 >= DateTime('2011-10-01')";

            using (System.Data.DataTable tabDokumentyDRAMEROBezKodu = new System.Data.DataTable())
            using (System.Data.DataTable tabTablica = new System.Data.DataTable())
            {
                using (DbDataAdapter da_Dok = this.RegulySkrosneBazyObj.CreateDataAdapter(
                    sSQL,
                    Connection))
                {
                    // The adapter is disposed right after filling, so only the DataTable is kept
                    // for the loop.
                    da_Dok.Fill(tabDokumentyDRAMEROBezKodu);
                }
                foreach (DataRow row in tabDokumentyDRAMEROBezKodu.Rows)
                {
                    // A pair with either part missing is skipped and cannot produce an error.
                    if (ObiektMaWartosc(row["IDNR"])
                        && ObiektMaWartosc(row["IDOKRES"]))
                    {
                        // IDNR is pasted without quotes as a number, and IDOKRES is pasted quoted
                        // with apostrophes doubled. Both are matched against ZUA columns
                        // I_1_1/I_1_2 and DRA columns I_2_1/I_2_2.
                        string sIDNR = Convert.ToString(row["IDNR"]);
                        string sIDOKRES = Convert.ToString(row["IDOKRES"]).Replace("'", "''");

                        // Counts block III rows of the matching ZUA documents whose code is
                        // 0430 or 0431. A single such row means contributions may be due
                        // for this pair, and the pair is skipped.
                        sSQL = "SELECT COUNT(*) FROM ZUS" + sTypZUSIII + "_III D ,ZUS" + sTypZUSIII + " A, DOKUMENT B, KEDU C "
                            + "WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                            + "AND B.GUIDKEDU = C.GUIDKEDU "
                            + "AND C.GUIDKEDU = " + sGuidKEDU
                            + " AND A.I_1_1 =" + sIDNR
                            + " AND A.I_1_2 = '" + sIDOKRES + "' "
                            + "AND D.III_B_1_1 IN ('0430', '0431')";
                        using (DbCommand cmd = Connection.CreateCommand())
                        {
                            cmd.CommandText = sSQL;
                            if (System.Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                            {
                                continue;
                            }
                        }

                        // Pairs that get this far have no 0430/0431 codes. Any DRA for the same
                        // pair that reports a positive amount in VIII_1 or VIII_2 is collected as
                        // an error.
                        sSQL = "SELECT A.ID_DOKUMENTU, " + iTypZUSDRA + " AS TYP " 
                            + " FROM ZUSDRA A, DOKUMENT B, KEDU C "
                            + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                            + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = "
                            + sGuidKEDU + " AND A.I_2_1 =" + sIDNR + " AND A.I_2_2 = '" + sIDOKRES + "' "
                            + "AND (A.VIII_1 > 0 OR A.VIII_2 > 0)";

                        // The scratch table is emptied for each pair but keeps its schema from the
                        // first Fill, so tabA receives only the current pair's DRA documents.
                        tabTablica.Rows.Clear();
                        using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(
                            sSQL,
                            Connection))
                        {
                            da.Fill(tabTablica);
                        }

                        if (tabTablica.Rows.Count > 0)
                        {
                            // A DRA row matches only the one pair equal to its I_2_1/I_2_2, and
                            // the pairs are distinct, so a document reaches tabA at most once.
                            tabA.Merge(tabTablica);
                        }
                    }
                }
            }

            // The error is written only when some DRA was collected. For example, a pair (45,
            // date) with no 0430/0431 rows and one DRA with VIII_1 = 100 yields one row and a
            // false result.
            if (tabA.Rows.Count > 0)
            {
                this.f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "65005601", "Kwoty składek na FP i FGŚP nie powinny być wykazane", tabA);
            }

            // The result depends only on tabA's row count, not on what f_Tab_bZapiszBlad returns.
            bool bWynik = tabA.Rows.Count == 0;
            tabA.Dispose();
            return bWynik;
        }

        /// <summary>
        /// Sprawdza czy dokument został zweryfikowany w oparciu o dane z dokumentu skierowanego do kontroli/wyjaśnienia.<br />
        /// Sprawdzenie realizowane na poziomie całego dokumentu. Sekwencje odpowiedzialne za sprawdzenie to S0037_1 i S0037_2.
        /// </summary>
        /// <param name="i_sKlasaBledu">Parametr nie używany w aktualizowanych wersjach DLL.</param>
        /// <returns>Zwraca wartość TRUE w sytuacji, gdy sprawdzenie na poziomie dokumentu nie wykryło nieprawidłowości<br />FALSE jeżeli wystąpiły napotkano błędy.</returns>
        public bool XU0037_1(string i_sKlasaBledu)
        {
            // The status letter 'W' is matched against STATUS_KONTROLI in DOKROZL_DEKLARACJA.
            return this.XU0037_COMMON(i_sKlasaBledu, "69003701", "Dokument został zweryfikowany w oparciu o dane z dokumentu skierowanego do wyjaśnienia", 'W');
        }

        /// <summary>
        /// Sprawdza czy dokument został zweryfikowany w oparciu o dane z dokumentu skierowanego do kontroli.<br />
        /// Sprawdzenie realizowane na poziomie całego dokumentu. Sekwencje odpowiedzialne za sprawdzenie to S0037_1 i S0037_2.
        /// </summary>
        /// <param name="i_sKlasaBledu">Parametr nie używany w aktualizowanych wersjach DLL.</param>
        /// <returns>Zwraca wartość TRUE w sytuacji, gdy sprawdzenie na poziomie dokumentu nie wykryło nieprawidłowości<br />FALSE jeżeli wystąpiły napotkano błędy.</returns>
        public bool XU0037_2(string i_sKlasaBledu)
        {
            // Same check with status letter 'K' and its own error code.
            return this.XU0037_COMMON(i_sKlasaBledu, "69003702", "Dokument został zweryfikowany w oparciu o dane z dokumentu skierowanego do kontroli", 'K'); 
        }

        /// <summary>
        /// Sprawdza czy dokument został zweryfikowany w oparciu o dane z dokumentow skierowanych do kontroli/wyjasnien.<br />
        /// Sprawdzenie realizowane na poziomie całego dokumentu. 
        /// </summary>
        /// <param name="i_sKlasaBledu">Parametr nie używany w aktualizowanych wersjach DLL.</param>
        /// <param name="i_sKodBledu">Kod błędu sekwencji.</param>
        /// <param name="i_sOpisBledu">Opis błędu sekwencji.</param>
        /// <param name="i_cStatusKontroli">Status kontroli.</param>
        /// <returns>Zwraca wartość TRUE w sytuacji, gdy sprawdzenie na poziomie dokumentu nie wykryło nieprawidłowości<br />FALSE jeżeli wystąpiły napotkano błędy.</returns>
        public bool XU0037_COMMON(string i_sKlasaBledu, string i_sKodBledu, string i_sOpisBledu, char i_cStatusKontroli)
        {
            // When SprawdzZerowoscNrPodtokumentu returns false, the check passes without running
            // any query.
            if (!this.SprawdzZerowoscNrPodtokumentu())
            {
                return true;
            }
            // Holds DRA. Its numeric value becomes the TYP constant of the DRA query.
            STALEWERYFIKACJI.enTypDokumentu rTypZUSIII = STALEWERYFIKACJI.enTypDokumentu.DRA;
            int iTypZUSIII = Convert.ToInt32(rTypZUSIII);
            string sTypZUSIII = rTypZUSIII.ToString();
            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // The error table passed to f_Tab_bZapiszBlad. Rows are added to it by hand with the
            // ID_DOKUMENTU and TYP columns.
            System.Data.DataTable tabA = this.f_TablicaMiejscaBezBloku();

            using (DbCommand cmd = Connection.CreateCommand())
            {
                // Distinct (payer ID, I_2_1) pairs over every DRA in the bundle. The check
                // continues only when exactly one pair exists.
                cmd.CommandText = "SELECT DISTINCT A.ID_PL_DRAMERO, A.I_2_1 IDNR FROM ZUSDRA A, DOKUMENT B, KEDU C " +
                " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND " +
                " C.GUIDKEDU = " + sGuidKEDU; // jeśli ZUSDRA nie istnieje to nie zadziała!

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // A bundle without DRA rows passes. Returning inside the using blocks disposes
                    // the reader and the command.
                    if (!reader.HasRows)
                    {
                        return true;
                    }

                    // sprawdzanie jakie numery ID_PL_DRAMERO, NR_POCZ występują na dokumencie ZUSDRA
                    // jeśli na dokumencie ZUSDRA istnieje więcej niż jeden platnik to wychodzimy z sekwencji
                    reader.Read();
                    // If the first pair has an empty ID_PL_DRAMERO or IDNR, nothing is checked and the
                    // bundle passes.
                    if (ObiektMaWartosc(reader["ID_PL_DRAMERO"])  && ObiektMaWartosc(reader["IDNR"]))
                    {
                        // Both values are converted to long. This also means only digits reach the
                        // SQL text built from them later.
                        long lId_Pl_Dramero = System.Convert.ToInt64(reader["ID_PL_DRAMERO"]);
                        long lIdNr = System.Convert.ToInt64(reader["IDNR"]);

                        // When SparawdzZerowoscNumeru accepts the number's text, the check ends as
                        // passed.
                        if (this.SparawdzZerowoscNumeru(lIdNr.ToString()))
                        {
                            return true;
                        }

                        //test czy istnieje juz druga wartość
                        if (reader.Read())
                        {
                            // Any second distinct pair ends the check as passed, even when it has
                            // the same payer ID with another IDNR.
                            return true;
                        }

                        // The reader is closed here so the same cmd can run the next statements
                        // while the outer using still owns the reader.
                        if (!reader.IsClosed)
                        {
                            reader.Close();
                        }

                        // Reads the payer's CECHA_PLATNIKA. It is needed as an argument to the
                        // list lookup below.
                        cmd.CommandText = "SELECT CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " +
                                  lId_Pl_Dramero;
                        Object obj = cmd.ExecuteScalar();

                        // Sprawdzenie czy jest to platnik duży
                        string cechaPlatnika;
                        // A payer without a PLATNIK_DRAMERO row, or with no value returned, is treated
                        // as feature "0".
                        if (obj == null)
                        {
                            cechaPlatnika = "0";
                        }
                        else
                        {
                            cechaPlatnika = Convert.ToString(obj);
                        }

                        // Asks for the NR_POCZ values in a range whose lower and upper bounds are
                        // both IDNR, for this payer feature. If any returned text equals IDNR, the
                        // check passes.
                        List<string> sList = this.sl_DajDajPrzedzIdentCechaPlatKolumna(
                            "", lIdNr.ToString(), lIdNr.ToString(), "", "", cechaPlatnika,
                            "NR_POCZ");

                        foreach (string x in sList)
                        {
                            if (x.Equals(lIdNr.ToString()))
                            {
                                return true;
                            }
                        }

                        // When no ranges come back for the payer (null or an empty list), the
                        // check passes.
                        List<string> lsZakresyPlatnika = this.f_DajZakresyPlatnika(lId_Pl_Dramero, lIdNr.ToString(), "");

                        if (lsZakresyPlatnika == null)
                        {
                            return true;
                        }
                        if (lsZakresyPlatnika.Count == 0)
                        {
                            return true;
                        }

                        string sZakresyPlatnika = lsZakresyPlatnika[0];

                        // This query is not limited to one payer. It can be, because the early
                        // return above left exactly one distinct (payer, IDNR) pair, so every DRA
                        // row read here belongs to lId_Pl_Dramero.
                        string sSQLBezWyjatku = "SELECT A.ID_DOKUMENTU, "
                            + iTypZUSIII + " TYP, A.ID_PL_DRAMERO, "
                            + "A.I_2_1 IDNR, A.I_2_2 IDOKRES, A.TKL"
                            + " FROM ZUSDRA A, DOKUMENT B, KEDU C "
                            + " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND "
                            + " C.GUIDKEDU = " + sGuidKEDU;

                        cmd.CommandText = sSQLBezWyjatku;
                        using (DbDataReader readerZUSDRA = cmd.ExecuteReader())
                        {
                            // sTKL carries over between rows. A row without TKL is checked with
                            // the last TKL seen, or with "a" if none was seen yet. For example,
                            // rows with TKL X1 and then NULL are both checked against X1.
                            string sTKL = "a";
                            if (readerZUSDRA.HasRows)
                            {
                                while (readerZUSDRA.Read())
                                {
                                    // A separate command is needed for the count, because cmd is
                                    // busy with readerZUSDRA.
                                    using (DbCommand cmd1 = Connection.CreateCommand())
                                    {
                                        // DRA rows without a period are skipped and never flagged.
                                        if (!ObiektMaWartosc(readerZUSDRA["IDOKRES"]))
                                        {
                                            continue;
                                        }

                                        if (ObiektMaWartosc(readerZUSDRA["TKL"]))
                                        {
                                            sTKL = Convert.ToString(readerZUSDRA["TKL"]).Replace("'", "''");
                                        }

                                        // Counts DOKROZL_DEKLARACJA rows for the same payer whose
                                        // TKL1 equals the row's TKL and whose STATUS_KONTROLI is
                                        // the given letter. Adding the char to the string writes
                                        // that single letter.
                                        cmd1.CommandText = "SELECT COUNT(*) FROM DOKROZL_DEKLARACJA " +
                                        "WHERE TKL1 = '" + sTKL + "' AND STATUS_KONTROLI = '" +
                                        i_cStatusKontroli + "'" + " AND ID_PL_DRAMERO = " + lId_Pl_Dramero;

                                        // A positive count flags this DRA document. TYP is copied
                                        // from the constant column of the query.
                                        if (System.Convert.ToInt32(cmd1.ExecuteScalar()) > 0)
                                        {
                                            System.Data.DataRow row0 = tabA.NewRow();
                                            row0["ID_DOKUMENTU"] = readerZUSDRA["ID_DOKUMENTU"];
                                            row0["TYP"] = readerZUSDRA["TYP"];
                                            tabA.Rows.Add(row0);
                                        }
                                    }
                                }
                            }

                            readerZUSDRA.Close();
                        }
                    }
                }
            }
            // The error is written only when at least one DRA was flagged.
            if (tabA.Rows.Count > 0)
            {
                this.f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, i_sKodBledu, i_sOpisBledu, tabA);
            }
            // The result depends only on the count of flagged rows.
            bool bWynik = (tabA.Rows.Count == 0);
            tabA.Dispose();
            return bWynik;
        }

        /// <summary>
        /// Reports every document of a payer ID whose payer identification block is not filled the
        /// same way across the bundle. The coarse comparison (ID, NIP, REGON, short name, ZBA
        /// included) runs first. The full comparison (personal fields too, ZBA excluded) runs only
        /// when the coarse one finds nothing.
        /// </summary>
        public bool XF0034_1(string i_sKlasaBledu)
        {
            #region Utworzenie sql
            string sSQL = "";
            string sSQLUnion = "";
            string sSQLWhere = "";
            string sSQLDokumenty = "";
            short iTyp;

            string sSQLFinalIlosc = "";
            string sSQLIlosc = "";
            String sIdPl;

            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // Both comparison passes append their document lists to this one table.
            System.Data.DataTable tabTablica = this.f_TablicaMiejscaBezBloku();

            // The document types compared. ZBA takes part only in the coarse union, and AKU reads
            // its fields from I_ columns.
            STALEWERYFIKACJI.enTypDokumentu[] enumDRAMERO = new STALEWERYFIKACJI.enTypDokumentu[] {
                 STALEWERYFIKACJI.enTypDokumentu.ZUA, STALEWERYFIKACJI.enTypDokumentu.ZZA,
                 STALEWERYFIKACJI.enTypDokumentu.ZWUA, STALEWERYFIKACJI.enTypDokumentu.ZCNA,
                 STALEWERYFIKACJI.enTypDokumentu.DRA, STALEWERYFIKACJI.enTypDokumentu.RCA, 
                 STALEWERYFIKACJI.enTypDokumentu.RZA, STALEWERYFIKACJI.enTypDokumentu.RSA, 
                 STALEWERYFIKACJI.enTypDokumentu.ZIUA, STALEWERYFIKACJI.enTypDokumentu.ZWPA, 
                 STALEWERYFIKACJI.enTypDokumentu.ZFA, STALEWERYFIKACJI.enTypDokumentu.ZIPA, 
                 STALEWERYFIKACJI.enTypDokumentu.IWA, STALEWERYFIKACJI.enTypDokumentu.ZBA, 
                 STALEWERYFIKACJI.enTypDokumentu.ZAA, STALEWERYFIKACJI.enTypDokumentu.ZSWA, 
                 STALEWERYFIKACJI.enTypDokumentu.RPA, STALEWERYFIKACJI.enTypDokumentu.ZPA, 
                 STALEWERYFIKACJI.enTypDokumentu.AKU, STALEWERYFIKACJI.enTypDokumentu.AKP,
                 STALEWERYFIKACJI.enTypDokumentu.DOKPL, STALEWERYFIKACJI.enTypDokumentu.OSW };

            // iTyp counts the processed types, so " UNION " is put only between SELECT branches.
            // ZUA is first, so sSQL never starts with a separator.
            iTyp = 0;
            foreach (STALEWERYFIKACJI.enTypDokumentu x in enumDRAMERO)
            {
                if (!x.Equals(STALEWERYFIKACJI.enTypDokumentu.ZBA))
                {
                    if (iTyp > 0)
                    {
                        sSQL = sSQL + " UNION ";
                        sSQLUnion = sSQLUnion + " UNION ";
                    }
                    // Full variant: payer ID plus NIP, REGON, trimmed short name and the personal
                    // identification fields.
                    string sSQLPrefix =
                    "SELECT distinct A.ID_PL_DRAMERO IdPl, A.II_1  NIP," +
                    " A.II_2 REGON,TRIM(A.II_6) NAZWSKROC, A.II_3 PESEL, A.II_4 RODZDOK, "
                    + "A.II_5 SERIANRDOK, A.II_7 NAZWISKO, A.II_8 IMIE, A.II_9 DATA_URODZ "
                    + "FROM ZUS" + x.ToString() + " A, DOKUMENT B, KEDU C "
                    + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                    + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU;
                    // Coarse variant: payer ID, NIP, REGON and trimmed short name only.
                    string sSQLPrefix_U = "SELECT A.ID_PL_DRAMERO IdPl, A.II_1 NIP, "
                    + "A.II_2 REGON, "
                    + "TRIM(A.II_6) NAZWSKROC "
                    + "FROM ZUS" + x.ToString() + " A, DOKUMENT B, KEDU C "
                    + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                    + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU;

                    // For AKU, the same fields are read from columns named I_ instead of II_.
                    if (x.Equals(STALEWERYFIKACJI.enTypDokumentu.AKU))
                    {
                        sSQLPrefix = sSQLPrefix.Replace("A.II_", "A.I_");
                        sSQLPrefix_U = sSQLPrefix_U.Replace("A.II_", "A.I_");
                    }

                    sSQL = sSQL + sSQLPrefix;
                    sSQLUnion = sSQLUnion + sSQLPrefix_U;
                }
                else
                {
                    // ZBA joins only the coarse union, and its short name comes from II_3 rather
                    // than II_6.
                    if (iTyp > 0)
                    {
                        sSQLUnion = sSQLUnion + " UNION ";
                    }
                    
                    sSQLUnion = sSQLUnion 
                        + "SELECT distinct A.ID_PL_DRAMERO IdPl, A.II_1 NIP, "
                        + "A.II_2 REGON, TRIM(A.II_3) NAZWSKROC "
                        + "FROM ZUS" + x.ToString() + " A, DOKUMENT B, KEDU C "
                        + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                        + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU;
                }

                iTyp++;
            }
            // UNION without ALL removes duplicate rows across the branches, so each payer ID keeps
            // one row per distinct variant of its block. A count above 1 means the variants
            // differ. For example, payer 7 with NIP 111 on ZUA and 112 on DRA gives two rows and
            // is flagged, while identical blocks collapse to one row.
            sSQLIlosc = "SELECT IdPl, count(*) Ile FROM (" + sSQL + ") GROUP BY IdPl HAVING count(*) > 1"; 
            sSQLFinalIlosc = "SELECT IdPl, count(*) Ile FROM (" + sSQLUnion + ") GROUP BY IdPl HAVING count(*) > 1"; 
            #endregion
            using (System.Data.Common.DbCommand cmd = this.Connection.CreateCommand())
            {
                // The coarse comparison runs first.
                cmd.CommandText = sSQLFinalIlosc;
                using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            #region Sprawdzenie Id_Pl

                            // A NULL IdPl prints as empty text, so the filter becomes IS NULL,
                            // because "= NULL" would match nothing.
                            sIdPl = reader["IdPl"].ToString();
                            if (sIdPl.Length == 0)
                            {
                                sIdPl = " is NULL";
                            }
                            else
                            {
                                sIdPl = " = " + reader["IdPl"].ToString();
                            }
                            #endregion

                            iTyp = 0;
                            sSQLDokumenty = "";

                            sSQLWhere = sIdPl;
                            // For the flagged payer ID, lists the documents of every type in the
                            // array, ZBA included, as the error rows.
                            foreach (STALEWERYFIKACJI.enTypDokumentu x in enumDRAMERO)
                            {
                                if (iTyp > 0)
                                {
                                    sSQLDokumenty = sSQLDokumenty + " UNION ";
                                }
                                sSQLDokumenty = sSQLDokumenty
                                    + "SELECT A.ID_DOKUMENTU AS ID_DOKUMENTU, " + (short)x + " AS TYP "
                                    + "FROM ZUS" + x.ToString() + " A, DOKUMENT B, KEDU C "
                                    + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                                    + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU
                                    + " AND A.ID_PL_DRAMERO " + sSQLWhere;
                                iTyp++;
                            }
                            using (System.Data.Common.DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(sSQLDokumenty, this.Connection))
                            {
                                da.Fill(tabTablica);
                            }
                        }
                    }
                    reader.Close();

                    // The full comparison runs only when the coarse one flagged nothing.
                    // Differences in personal fields are therefore reported only if NIP, REGON and
                    // short names agree everywhere. The reader was closed first because cmd is
                    // reused.
                    if (tabTablica.Rows.Count == 0)
                    {
                        cmd.CommandText = sSQLIlosc;
                        using (System.Data.Common.DbDataReader reader1 = cmd.ExecuteReader())
                        {
                            if (reader1.HasRows)
                            {
                                while (reader1.Read())
                                {
                                    #region Sprawdzenie Id_Pl

                                    sIdPl = reader1["IdPl"].ToString();
                                    if (sIdPl.Length == 0)
                                    {
                                        sIdPl = " is NULL";
                                    }
                                    else
                                    {
                                        sIdPl = " = " + reader1["IdPl"].ToString();
                                    }
                                    #endregion

                                    iTyp = 0;
                                    sSQLDokumenty = "";

                                    sSQLWhere = sIdPl;
                                    // ZBA is left out here to match sSQLIlosc. iTyp is increased
                                    // only for emitted branches, so the separators stay correct.
                                    foreach (STALEWERYFIKACJI.enTypDokumentu x in enumDRAMERO)
                                    {
                                        if (!x.Equals(STALEWERYFIKACJI.enTypDokumentu.ZBA))
                                        {
                                            if (iTyp > 0)
                                            {
                                                sSQLDokumenty = sSQLDokumenty + " UNION ";
                                            }
                                            sSQLDokumenty = sSQLDokumenty
                                                + "SELECT A.ID_DOKUMENTU AS ID_DOKUMENTU, " + (short)x + " AS TYP "
                                                + "FROM ZUS" + x.ToString() + " A, DOKUMENT B, KEDU C "
                                                + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                                                + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU
                                                + " AND A.ID_PL_DRAMERO " + sSQLWhere;
                                            iTyp++;
                                        }
                                    }
                                    using (System.Data.Common.DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(sSQLDokumenty, this.Connection))
                                    {
                                        da.Fill(tabTablica);
                                    }
                                }
                            }
                            reader1.Close();
                        }
                    }
                }
            }

            string sOpisBledu = "Dokumenty znajdujące się w zestawie powinny mieć identycznie wypełniony blok Dane identyfikacyjne płatnika.";
            // The result is what f_Tab_bZapiszBlad returns for the collected documents, including
            // when none were found.
            bool bWynik = this.f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "65003401", sOpisBledu, tabTablica);
            tabTablica.Dispose();
            return bWynik;
        }

        /// <summary>
        /// Compares documents pairwise across document types, column by column, and reports both
        /// documents of every pair that differ.
        /// </summary>
        public bool XF0034_1_OLD(string i_sKlasaBledu)
        {
            string sSQL = "";
            short iTyp, iTyp1;
            int iTypEksp;
            string sTyp = "x";
            string sTyp1 = "x";
            string sSQL_;
            string sSQLPrefix, sSQLPrefix1, sSQLWhere, sSQLTyp;


            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            System.Data.DataTable tabA = this.f_TablicaMiejscaBezBloku();
            // tabA holds one differing pair at a time, and tabA1 gathers all pairs for the error
            // record.
            System.Data.DataTable tabA1 = this.f_TablicaMiejscaBezBloku();

            STALEWERYFIKACJI.enTypDokumentu[] enumDRAMERO = new STALEWERYFIKACJI.enTypDokumentu[] {
                 STALEWERYFIKACJI.enTypDokumentu.ZUA, STALEWERYFIKACJI.enTypDokumentu.ZZA,
                 STALEWERYFIKACJI.enTypDokumentu.ZWUA, STALEWERYFIKACJI.enTypDokumentu.DRA,
                 STALEWERYFIKACJI.enTypDokumentu.RCA, STALEWERYFIKACJI.enTypDokumentu.RZA,
                 STALEWERYFIKACJI.enTypDokumentu.RSA, STALEWERYFIKACJI.enTypDokumentu.ZIUA,
                 STALEWERYFIKACJI.enTypDokumentu.ZWPA, STALEWERYFIKACJI.enTypDokumentu.ZFA,
                 STALEWERYFIKACJI.enTypDokumentu.ZIPA, STALEWERYFIKACJI.enTypDokumentu.IWA,
                 STALEWERYFIKACJI.enTypDokumentu.ZBA, STALEWERYFIKACJI.enTypDokumentu.ZAA,
                 STALEWERYFIKACJI.enTypDokumentu.ZSWA, STALEWERYFIKACJI.enTypDokumentu.RPA,
                 STALEWERYFIKACJI.enTypDokumentu.ZPA };

            // The three fragments form each type's query. The select head and the column lists fix
            // the positions the comparison relies on: IdDok, IdPl, NIP, REGON, NAZWSKROC, then six
            // personal fields. ZBA has only the first five columns, with its short name from II_3.
            sSQLWhere = "SELECT A.ID_DOKUMENTU IdDok, A.ID_PL_DRAMERO IdPl, A.II_1 NIP, A.II_2 REGON";
            sSQLPrefix = ", A.II_6 AS NAZWSKROC, A.II_3 PESEL, A.II_4 RODZDOK, A.II_5 SERIANRDOK, A.II_7 AS NAZWISKO, A.II_8 AS IMIE, A.II_9 AS DATA_URODZ FROM ZUS";
            sSQLPrefix1 = ", A.II_3 AS NAZWSKROC FROM ZUS";

            sSQLTyp = " A, DOKUMENT B, KEDU C "
                + "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                + "AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuidKEDU;
            
            // iTyp is the 1-based position of the outer type. The inner loop takes only later
            // types (iTyp1 > iTyp), so each pair of types is compared once, and two documents of
            // the same type are never compared.
            iTyp = 0;
            foreach (STALEWERYFIKACJI.enTypDokumentu x in enumDRAMERO)
            {
                iTyp++;
                sTyp = x.ToString();
                if (x.Equals(STALEWERYFIKACJI.enTypDokumentu.ZBA))
                {
                    sSQL = sSQLWhere + sSQLPrefix1 + sTyp + sSQLTyp;
                }
                else
                {
                    sSQL = sSQLWhere + sSQLPrefix + sTyp + sSQLTyp;
                }

                using (System.Data.Common.DbCommand cmd = this.Connection.CreateCommand())
                {
                    cmd.CommandText = sSQL;
                    using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            // Every outer row is compared with every inner row of a later type.
                            // The queries do not filter by payer, so IdPl at index 1 is one of the
                            // compared values.
                            while (reader.Read())
                            {
                                iTyp1 = 0;
                                foreach (STALEWERYFIKACJI.enTypDokumentu x1 in enumDRAMERO)
                                {
                                    iTyp1++;
                                    sTyp1 = x1.ToString();
                                    if (iTyp1 > iTyp)
                                    {
                                        if (x1.Equals(STALEWERYFIKACJI.enTypDokumentu.ZBA))
                                        {
                                            sSQL_ = sSQLWhere + sSQLPrefix1 + sTyp1 + sSQLTyp;
                                        }
                                        else
                                        {
                                            sSQL_ = sSQLWhere + sSQLPrefix + sTyp1 + sSQLTyp;
                                        }
                                        using (System.Data.Common.DbCommand cmd1 = this.Connection.CreateCommand())
                                        {
                                            cmd1.CommandText = sSQL_;
                                            using (System.Data.Common.DbDataReader reader1 = cmd1.ExecuteReader())
                                            {
                                                if (reader1.HasRows)
                                                {
                                                    while (reader1.Read())
                                                    {
                                                        // Clearing tabA here means only the current pair is
                                                        // merged into tabA1.
                                                        tabA.Clear();
                                                        // Only the columns both queries share are compared.
                                                        // With ZBA on either side (5 columns against 11), i
                                                        // runs 1..4: IdPl, NIP, REGON and NAZWSKROC.
                                                        // Starting at 1 skips IdDok.
                                                        iTypEksp = reader.FieldCount;
                                                        if (iTypEksp > reader1.FieldCount)
                                                        {
                                                            iTypEksp = reader1.FieldCount;
                                                        }
                                                        for (int i = 1; i < iTypEksp; i++)
                                                        {
                                                            // When PorownajDwaObiektyJakStringi reports a
                                                            // difference, both documents are added with their
                                                            // own types. The break limits each pair to two rows.
                                                            if (!PorownajDwaObiektyJakStringi(reader.GetValue(i), reader1.GetValue(i)))
                                                            {
                                                                System.Data.DataRow row0 = tabA.NewRow();
                                                                row0["ID_DOKUMENTU"] = reader["IdDok"];
                                                                row0["TYP"] = (short)x;
                                                                tabA.Rows.Add(row0);
                                                                row0 = tabA.NewRow();
                                                                row0["ID_DOKUMENTU"] = reader1["IdDok"];
                                                                row0["TYP"] = (short)x1;
                                                                tabA.Rows.Add(row0);
                                                                tabA1.Merge(tabA);
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                reader1.Close();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        reader.Close();
                    }
                }
            }
            string sOpisBledu = "Dokumenty znajdujące się w zestawie powinny mieć identycznie wypełniony blok Dane identyfikacyjne płatnika.";
            // Only the accumulated tabA1 goes to the error record, and the result is what
            // f_Tab_bZapiszBlad returns.
            bool bWynik = this.f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "65003401", sOpisBledu, tabA1);
            tabA.Dispose();
            tabA1.Dispose();
            return bWynik;
        }

        /// <summary>
        /// Flags documents of the listed types that have no row at all in their repeating block
        /// table.
        /// </summary>
        public bool XU0053_1(string i_sKlasaBledu)
        {
            bool isok = true;
            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // Only these seven types are checked for a missing repeating block.
            var enumDRAMERO = new STALEWERYFIKACJI.enTypDokumentu[] {
                 STALEWERYFIKACJI.enTypDokumentu.ZUA, STALEWERYFIKACJI.enTypDokumentu.ZZA,
                 STALEWERYFIKACJI.enTypDokumentu.ZWUA, 
                 STALEWERYFIKACJI.enTypDokumentu.ZFA,STALEWERYFIKACJI.enTypDokumentu.ZIPA,
                 STALEWERYFIKACJI.enTypDokumentu.ZWPA,STALEWERYFIKACJI.enTypDokumentu.ZPA};
            using (DataTable tabA = new DataTable())
            {
                using (DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter("", Connection))
                {
                    foreach (var sTyp in enumDRAMERO)
                    {
                        long iDRAMEROType = System.Convert.ToInt64(sTyp);
                        string sDRAMERO = "ZUS" + sTyp.ToString();
                        string sIII = sDRAMERO;
                        // ZWPA keeps its repeating block in the _IV table, and every other listed
                        // type in _III.
                        if (sTyp == STALEWERYFIKACJI.enTypDokumentu.ZWPA)
                        {
                            sIII += "_IV";
                        }
                        else
                        {
                            sIII += "_III";
                        }
                        // The LEFT OUTER JOIN keeps documents that have no block rows.
                        // COUNT(D.ID_BLOKU) counts only the matched non-null IDs, so such a
                        // document counts 0 and passes the HAVING. For example, a ZUA document
                        // with 3 block rows is dropped, and one with none is kept. GROUP BY 1, 2,
                        // 3 refers to ID_DOKUMENTU, the TYP constant and the NULL ID_BLOKU by
                        // position.
                        da.SelectCommand.CommandText =
                        "SELECT A.ID_DOKUMENTU ID_DOKUMENTU, " + iDRAMEROType.ToString()
                        + " TYP, NULL ID_BLOKU, COUNT(D.ID_BLOKU) BLOKCNT "
                        + "FROM " + sDRAMERO
                        + " A LEFT OUTER JOIN " + sIII
                        + " D"
                        + " USING (GUIDDOKUMENT), "
                        + "DOKUMENT B, KEDU C " 
                        + " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT "
                        + " AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = "
                        + sGuidKEDU
                        + " GROUP BY 1, 2, 3 "
                        + "HAVING COUNT(D.ID_BLOKU) = 0";

                        // Each type's result is appended. The first Fill sets the columns from the
                        // aliases: ID_DOKUMENTU, TYP, ID_BLOKU and BLOKCNT.
                        da.Fill(tabA);
                    }
                }
                // f_Tab_bZapiszBlad is called even when the table is empty. Its return value is
                // ignored, and the result comes from the row count.
                this.f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "66000202", "Brak bloków wielokrotnych", tabA);
                isok = (tabA.Rows.Count == 0);
            }
            return isok;
        }
    }
}
