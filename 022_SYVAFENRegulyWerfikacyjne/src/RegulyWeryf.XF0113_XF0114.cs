/*
 * Cross-document verification rules that compare the DRAMERO monthly settlement documents (DRA,
 * RCA, RZA) of one package, identified by RegulySkrosneGuidKEDU, with annual contribution-base
 * data. That annual data comes from the payer table PLATN_DRA2RCA2 and from the DRA cz. II / RCA
 * cz. II documents of the same package. Each rule builds SQL text with the package GUID and year
 * written in, reads the monthly rows through RegulySkrosneBazyObj data adapters, and keeps only
 * rows whose insurance title belongs to dictionary group 3. For each kept row it runs a second
 * query for annual data, shaped by the MDG_PLUS_MC_OD date parameter. When a row fails, the rule
 * saves the document ids and types through f_Tab_bZapiszBlad and returns that call's result. It
 * returns false if the parameter cannot be read or parsed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Globalization;

using SYVAFEN.BAZAINFO;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.REGWER;
using SYVAFEN.SHEMATYWYLICZ;
using SYVAFEN.USTAWIENIA;
using SlownikiXml_ns;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TABLEINDEX;

using System.Linq;
using w = SYVAFEN.USTAWIENIA;
using BAZAINFO = SYVAFEN.BAZAINFO;
using USTAWIENIA = SYVAFEN.USTAWIENIA;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Checks that annual contribution-base data exists for each monthly DRAMERO DRA / RCA / RZA
        /// document. Returns true when the package has no monthly documents. Error 61111301 is
        /// recorded when a qualifying monthly row has no matching annual row, and the method
        /// returns straight away with the result of saving it.
        /// </summary>
        public bool XF0113_2(string i_sKlasaBledu) // Brak dokumentu w danych DRAMERO
        {
            // The package GUID is formatted for this connection and concatenated into every query
            // below, as are the document type numbers.
            string kedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            string txt = "W danych z DRAMERO brak dokumentów rozliczeniowych " +
                " DRAMERO DRA cz. II, DRAMERO Raport cz. II";
            // For RCA and RZA the join to the section III table yields one row per section III
            // entry, each with its own title code. UNION drops rows that are identical in all four
            // columns.
            string sql = "SELECT A.ID_DOKUMENTU, " + ((int)enTypDokumentu.DRA).ToString() + " AS TYP, A.I_2_2 data, A.X_1_1 kod_tyt FROM ZUSDRA A, DOKUMENT B, KEDU C WHERE " +
                " A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu +
                " UNION SELECT A.ID_DOKUMENTU, " + ((int)enTypDokumentu.RCA).ToString() + " AS TYP, A.I_1_2 data, D.III_B_1_1 kod_tyt FROM ZUSRCA A, DOKUMENT B, KEDU C, ZUSRCA_III D WHERE" +
				" A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND A.GUIDDOKUMENT = D.GUIDDOKUMENT" +
                " UNION SELECT A.ID_DOKUMENTU, " + ((int)enTypDokumentu.RZA).ToString() + " AS TYP, A.I_1_2 data, D.III_B_1_1 kod_tyt FROM ZUSRZA A, DOKUMENT B, KEDU C, ZUSRZA_III D WHERE" +
				" A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND A.GUIDDOKUMENT = D.GUIDDOKUMENT"
                ;
            using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection))
            {

                var tabzus = new DataTable();
                da.Fill(tabzus);
                // An empty result means there are no monthly documents to check, so the rule
                // passes.
                if (tabzus.Rows.Count == 0)
                    return true;
                var DRAMERO = tabzus.Rows[0];

                foreach (DataRow drasekret in tabzus.Rows)
                {
                    // Rows missing a date or title code cannot be placed in a month or group and
                    // are skipped without error.
                    if (!ObiektZBazyJestNull(drasekret["data"]) && !ObiektZBazyJestNull(drasekret["kod_tyt"]))
                    {
                        // The date text is parsed with the current culture. For example,
                        // 2023-03-15 gives rok "2023" and miesiac "03", so data_dramero becomes
                        // "202303".
                        var rok = DateTime.Parse(drasekret["data"].ToString()).Year.ToString();
                        var miesiac = DateTime.Parse(drasekret["data"].ToString()).Month.ToString("00");
                        string TytUbezp = drasekret["kod_tyt"].ToString();
                        string data_dramero = rok + miesiac;

                        #region DataDodaniaDP
                        string MDGPlusMcOD2;
                        // The parameter is read and parsed again for each row that has a date and
                        // title code. If reading or parsing fails, the whole rule returns false at
                        // once.
                        if (!this.fs_DajParamW("MDG_PLUS_MC_OD", "D", DateTime.Now, out MDGPlusMcOD2))
                            return false;
                        DateTime MDGPlusMcOD;
                        if (!DateTime.TryParseExact(MDGPlusMcOD2
                            , "yyyy-MM-dd", culture, DateTimeStyles.None, out MDGPlusMcOD)) return false;
                        // Same "yyyyMM" form as data_dramero, e.g. 2022-09-01 gives "202209". Only
                        // monthly rows from this month onward are checked.
                        string data_deklaracji_plus = MDGPlusMcOD.Year + MDGPlusMcOD.Month.ToString("00");
                        #endregion

                        var warunki_tytul_ubezpieczenia = new List<cWarunek>();
                        // Both conditions are inserted at position 0, so the title-code condition
                        // ends up first in the list. Group 3 restricts the match to titles in the
                        // DRAMERO contribution group.
                        warunki_tytul_ubezpieczenia.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));//3 - składki DRAMERO
                        warunki_tytul_ubezpieczenia.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, drasekret["kod_tyt"].ToString().Trim()));
                        // Comparing the strings works because both hold exactly six digits in
                        // yyyyMM order. For example, "202303".CompareTo("202209") is positive, so
                        // that row is checked, while "202208" is not.
                        if (SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika((int)Slowniki_Int.SL_GRUPY_KOD_TYT)
                            , warunki_tytul_ubezpieczenia) && data_dramero.CompareTo(data_deklaracji_plus) >= 0)
                        {
                            // Annual data may come from the payer table or from the DRAMERO DRA cz. II
                            // / RCA cz. II documents of this package. A row counts only if its
                            // income amounts are non-negative and its minimum base is positive.
                            // Only the presence of a row is used, not its values.
                            string sqlPD = "SELECT A.ID FROM PLATN_DRA2RCA2 A WHERE A.I_ROK_PODST_SKL = " + rok + " AND (" +
                                "(  A.III_PRZYCHOD_DZIAL >= 0 " +
                                "AND A.III_DOCHOD >= 0 ) " +
                                "AND   A.III_NAJN_PODSTAWA > 0  " +
                                "AND (  A.IV_PRZYCHOD_KARTA >= 0  AND A.IV_DOCHOD_KARTA >= 0  OR  A.IV_PRZYCHOD_RYCZALT >= 0  AND A.IV_DOCHOD_RYCZALT >= 0  OR  A.IV_PRZYCHOD_OGOLNE >= 0  AND A.IV_DOCHOD_OGOLNE >= 0  " +
                              ")" +
                            ")" +

                        " UNION SELECT A.ID_DOKUMENTU FROM ZUSDRA2 A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND " +
                            " A.I_2 = " + rok + " AND (" +
                            "(  A.III_1 >= 0 " +
                            "AND A.III_3 >= 0 ) " +
                            "AND   A.III_2 > 0  " +
                            "AND (  A.IV_1 >= 0  AND A.IV_2 >= 0  OR  A.IV_3 >= 0  AND A.IV_4 >= 0  OR  A.IV_5 >= 0  AND A.IV_6 >= 0  " +
                            ")" +
                            ")" +

                            " UNION SELECT A.ID_DOKUMENTU FROM ZUSRCA2 A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND " +
                            " A.I_2 = " + rok + " AND (" +
                            "(  A.III_1 >= 0 " +
                            "AND A.III_3 >= 0 ) " +
                            "AND   A.III_2 > 0  " +
                            "AND (  A.IV_1 >= 0  AND A.IV_2 >= 0  OR  A.IV_3 >= 0  AND A.IV_4 >= 0  OR  A.IV_5 >= 0  AND A.IV_6 >= 0  " +
                            "))"
                            ;
                            using (DbDataAdapter dapd = RegulySkrosneBazyObj.CreateDataAdapter(sqlPD, Connection))
                            {
                                var tabpd = new DataTable();
                                dapd.Fill(tabpd);
                                // Finding no annual row for the row's year fails the rule.
                                if (tabpd.Rows.Count == 0)
                                {
                                    // A copy is taken so the table being looped over is not
                                    // changed. It holds every monthly row, not only the failing
                                    // one. After the date and title columns are removed, only
                                    // ID_DOKUMENTU and TYP are stored with the error.
                                    DataTable tabDRAMERO = tabzus.Copy();
                                    tabDRAMERO.Columns.Remove("kod_tyt");
                                    tabDRAMERO.Columns.Remove("data");
                                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111301", txt, tabDRAMERO);
                                }
                            }
                        }
                            
                    }

                }
            }
            // Reached only when every qualifying row found annual data.
            return true;
        }

        /// <summary>
        /// Flags monthly rows whose pension/disability base (emre) is greater than the minimum base
        /// in the newest matching annual record. On the first flagged row it saves error 61111401
        /// and returns the result of saving it.
        /// </summary>
        public bool XF0114_1(string i_sKlasaBledu) // Podstawa emerytalna wyższa pod najniższą
        {
            string kedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            string txt = "Wysokość Podstawy emerytalno- rentowej jest wyższa od kwoty Najniższej podstawy wymiaru składek na ubezpieczenia emerytalne i rentowe w danych DRAMERO";

            // A DRA row is selected if any of X_2..X_5 is set and not '0', and an RCA section III
            // row if any of III_B_4, III_B_5, III_B_6 or III_C_1 is. However, emre holds only X_2
            // or III_B_4, so a row selected through another field may have a null emre and be
            // skipped later.
            string sql = "SELECT A.ID_DOKUMENTU, " + ((int)enTypDokumentu.DRA).ToString() + " AS TYP, A.I_2_2 data, A.X_1_1 kod_tyt, A.X_2 emre FROM ZUSDRA A, DOKUMENT B, KEDU C WHERE " +
				" A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND (" +
				" (A.X_2 IS NOT NULL AND A.X_2 != '0') OR (A.X_3 IS NOT NULL AND A.X_3 != '0') OR " +
                " (A.X_4 IS NOT NULL  AND A.X_4 != '0') OR (A.X_5 IS NOT NULL AND A.X_5 != '0')) " +

                "UNION SELECT A.ID_DOKUMENTU, " + ((int)enTypDokumentu.RCA).ToString() + " AS TYP, A.I_1_2 data, D.III_B_1_1 kod_tyt, D.III_B_4 emre FROM ZUSRCA A, DOKUMENT B, KEDU C, ZUSRCA_III D WHERE" +
                " A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND A.GUIDDOKUMENT = D.GUIDDOKUMENT" +
                " AND ((D.III_B_4 IS NOT NULL AND D.III_B_4 != '0') OR (D.III_B_5 IS NOT NULL AND D.III_B_5 != '0') OR" +
				" (D.III_B_6 IS NOT NULL  AND D.III_B_6 != '0') OR (D.III_C_1 IS NOT NULL AND D.III_C_1 != '0')) "
                ;
            using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection))
            {
                using (var tabzus = new DataTable())
                {
                    // Adding the column before Fill gives emre a Decimal type, so the values land
                    // as decimals rather than in the provider's type.
                    tabzus.Columns.Add("emre", typeof(Decimal));
                    da.Fill(tabzus);
                    // Clone copies only the schema, giving an empty table with the same columns
                    // into which flagged rows are copied.
                    var tabErr = tabzus.Clone();
                    foreach (DataRow drasekret in tabzus.Rows)
                    {
                        // All three values are required. A row lacking any of them is neither
                        // compared nor flagged.
                        if (!ObiektZBazyJestNull(drasekret["kod_tyt"]) && !ObiektZBazyJestNull(drasekret["data"]) && !ObiektZBazyJestNull(drasekret["emre"]))
                        {
                            var data_DRA = DateTime.Parse(drasekret["data"].ToString());
                            string rok = data_DRA.Year.ToString();
                            string TytUbezp = drasekret["kod_tyt"].ToString();
                            string emre = drasekret["emre"].ToString();

                            #region DataDodaniaDP
                            string MDGPlusMcOD2;
                            if (!this.fs_DajParamW("MDG_PLUS_MC_OD", "D", DateTime.Now, out MDGPlusMcOD2))
                                return false;

                            DateTime MDGPlusMcOD;
                            if (!DateTime.TryParseExact(MDGPlusMcOD2
                                , "yyyy-MM-dd", culture, DateTimeStyles.None, out MDGPlusMcOD))
                                return false;
                            #endregion

                            // Builds the SQL filter on the annual declaration id. Because data_DRA
                            // >= MDGPlusMcOD already implies a year at least as large, the first
                            // branch holds only for dates from the parameter date to the end of
                            // that same year. Example with parameter 2022-09-01: a row dated
                            // 2022-10-01 gets ids 40..49, while rows dated 2022-05-01 or
                            // 2023-01-01 get ids below 40.
                            Func<string, string> fnTranasct = (x) =>
                            {
                                if (data_DRA >= MDGPlusMcOD && data_DRA.Year <= MDGPlusMcOD.Year)
                                {
                                    return " AND " + x + " < 50 AND " + x + " >= 40 ";
                                }
                                else
                                {
                                    return " AND " + x + " < 40 ";
                                }
                            };

                            var warunki_tytul_ubezpieczenia = new List<cWarunek>();
                            warunki_tytul_ubezpieczenia.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));//3 - składki DRAMERO
                            warunki_tytul_ubezpieczenia.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, TytUbezp.Trim()));
                            if (SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika((int)Slowniki_Int.SL_GRUPY_KOD_TYT)
                                , warunki_tytul_ubezpieczenia))
                            {
                                // The three annual sources are unioned and ordered by declaration
                                // id, highest first. Row 0 is therefore the record with the
                                // highest id within the chosen id range. The outer select drops
                                // the id itself.
                                string sqlPD = "SELECT rok, przychod, podstawa from (SELECT A.I_ID_DEKLARACJI id, A.I_ROK_PODST_SKL rok, A.III_PRZYCHOD_DZIAL przychod, A.III_NAJN_PODSTAWA podstawa FROM PLATN_DRA2RCA2 A WHERE A.I_ROK_PODST_SKL = " + rok + fnTranasct.Invoke("A.I_ID_DEKLARACJI") +
                                " UNION SELECT A.I_1 id, A.I_2 rok, A.III_1 przychod, A.III_2 podstawa FROM ZUSDRA2 A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND " +
                                " A.I_2 = " + rok + fnTranasct.Invoke("A.I_1") +
                                " UNION SELECT A.I_1 id, A.I_2 rok, A.III_1 przychod, A.III_2 podstawa FROM ZUSRCA2 A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND " +
                                " A.I_2 = " + rok + fnTranasct.Invoke("A.I_1") + ") order by id DESC"
                                ;
                                using (DbDataAdapter dapd = RegulySkrosneBazyObj.CreateDataAdapter(sqlPD, Connection))
                                {
                                    using (var tabpd = new DataTable())
                                    {
                                        // Both amount columns are typed as Decimal before Fill, as
                                        // with emre above.
                                        tabpd.Columns.Add("podstawa", typeof(Decimal));
                                        tabpd.Columns.Add("przychod", typeof(Decimal));
                                        dapd.Fill(tabpd);
                                        // With no annual record in range, this monthly row is
                                        // neither flagged nor compared. The continue moves on to
                                        // the next monthly row.
                                        if (tabpd.Rows.Count == 0)
                                            continue;
                                        if (tabpd.Rows[0]["rok"] != null &&
                                            tabpd.Rows[0]["przychod"] != null &&
                                            tabpd.Rows[0]["podstawa"] != null)
                                        {
                                            var rokDP = tabpd.Rows[0]["rok"].ToString();
                                            var przychod = tabpd.Rows[0]["przychod"].ToString();
                                            var podstawa = tabpd.Rows[0]["podstawa"].ToString();
                                            // The rule fails when the newest annual minimum base
                                            // is below the monthly pension base. For example,
                                            // podstawa 3000 and emre 3500 flag the row, while
                                            // equal values do not.
                                            if (atof(podstawa) < atof(emre))
                                            {
                                                // Copies the monthly row's values, including TYP and
                                                // ID_DOKUMENTU, into the error table.
                                                tabErr.Rows.Add(drasekret.ItemArray);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // This check runs inside the loop after each monthly row. The error is
                        // therefore saved as soon as the first row is flagged, and the stored
                        // table holds that single row.
                        if (tabErr.Rows.Count > 0)
                        {
                            // Only ID_DOKUMENTU and TYP stay in the stored error table.
                            tabErr.Columns.Remove("kod_tyt");
                            tabErr.Columns.Remove("data");
                            tabErr.Columns.Remove("emre");
                            return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111401", txt, tabErr);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Mirror of XF0114_1 with the comparison reversed. It flags monthly rows whose
        /// pension/disability base is lower than the newest annual minimum base, and on the first
        /// flagged row it saves error 61111402.
        /// </summary>
        public bool XF0114_2(string i_sKlasaBledu) // Podstawa emerytalna niższa pod najniższą
        {
            string kedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            string txt = "Wysokość Podstawy emerytalno- rentowej jest niższa od kwoty Najniższej podstawy wymiaru składek na ubezpieczenia emerytalne i rentowe w danych DRAMERO";

            // Uses the same selection as XF0114_1. The emre value comes from X_2 for DRA and from
            // III_B_4 for RCA, even when the row qualified through another field.
            string sql = "SELECT A.ID_DOKUMENTU, " + ((int)enTypDokumentu.DRA).ToString() + " AS TYP, A.I_2_2 data, A.X_1_1 kod_tyt, A.X_2 emre FROM ZUSDRA A, DOKUMENT B, KEDU C WHERE " +
				" A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND (" +
				" (A.X_2 IS NOT NULL AND A.X_2 != '0') OR (A.X_3 IS NOT NULL AND A.X_3 != '0') OR " +
                " (A.X_4 IS NOT NULL  AND A.X_4 != '0') OR (A.X_5 IS NOT NULL AND A.X_5 != '0')) " +

                "UNION SELECT A.ID_DOKUMENTU, " + ((int)enTypDokumentu.RCA).ToString() + " AS TYP, A.I_1_2 data, D.III_B_1_1 kod_tyt, D.III_B_4 emre FROM ZUSRCA A, DOKUMENT B, KEDU C, ZUSRCA_III D WHERE" +
				" A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND A.GUIDDOKUMENT = D.GUIDDOKUMENT" +
				" AND ((D.III_B_4 IS NOT NULL AND D.III_B_4 != '0') OR (D.III_B_5 IS NOT NULL AND D.III_B_5 != '0') OR" +
				" (D.III_B_6 IS NOT NULL  AND D.III_B_6 != '0') OR (D.III_C_1 IS NOT NULL AND D.III_C_1 != '0')) "
                ;
            using (DbDataAdapter da = RegulySkrosneBazyObj.CreateDataAdapter(sql, Connection))
            {
                using (var tabzus = new DataTable())
                {
                    tabzus.Columns.Add("emre", typeof(Decimal));
                    da.Fill(tabzus);
                    var tabErr = tabzus.Clone();
                    foreach (DataRow drasekret in tabzus.Rows)
                    {
                        if (!ObiektZBazyJestNull(drasekret["kod_tyt"]) && !ObiektZBazyJestNull(drasekret["data"]) && !ObiektZBazyJestNull(drasekret["emre"]))
                        {
                            var data_DRA = DateTime.Parse(drasekret["data"].ToString());
                            string rok = data_DRA.Year.ToString();
                            string TytUbezp = drasekret["kod_tyt"].ToString();
                            string emre = drasekret["emre"].ToString();
                            #region DataDodaniaDP
                            string MDGPlusMcOD2;
                            // As in the other rules, the parameter is read for each compared row,
                            // and a read or parse failure returns false from the whole rule.
                            if (!this.fs_DajParamW("MDG_PLUS_MC_OD", "D", DateTime.Now, out MDGPlusMcOD2))
                                return false;
                            DateTime MDGPlusMcOD;
                            if (!DateTime.TryParseExact(MDGPlusMcOD2
                                , "yyyy-MM-dd", culture, DateTimeStyles.None, out MDGPlusMcOD)) return false;
                            #endregion

                            // Uses the same declaration-id filter as XF0114_1: ids 40..49 for
                            // dates from the parameter date to the end of its year, and ids below
                            // 40 otherwise.
                            Func<string, string> fnTranasct = (x) =>
                            {
                                if (data_DRA >= MDGPlusMcOD && data_DRA.Year <= MDGPlusMcOD.Year)
                                {
                                    return " AND " + x + " < 50 AND " + x + " >= 40 ";
                                }
                                else
                                {
                                    return " AND " + x + " < 40 ";
                                }
                            };
                            var warunki_tytul_ubezpieczenia = new List<cWarunek>();
                            warunki_tytul_ubezpieczenia.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rowny, "3"));//3 - składki DRAMERO
                            warunki_tytul_ubezpieczenia.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, TytUbezp.Trim()));
                            if (SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika((int)Slowniki_Int.SL_GRUPY_KOD_TYT)
                                , warunki_tytul_ubezpieczenia))
                            {
                                // Takes the record with the highest id in range from the same
                                // three unioned annual sources.
                                string sqlPD = "SELECT rok, przychod, podstawa from (SELECT A.I_ID_DEKLARACJI id, A.I_ROK_PODST_SKL rok, A.III_PRZYCHOD_DZIAL przychod, A.III_NAJN_PODSTAWA podstawa FROM PLATN_DRA2RCA2 A WHERE A.I_ROK_PODST_SKL = " + rok + fnTranasct.Invoke("A.I_ID_DEKLARACJI") +
                                " UNION SELECT A.I_1 id, A.I_2 rok, A.III_1 przychod, A.III_2 podstawa FROM ZUSDRA2 A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND " +
                                " A.I_2 = " + rok + fnTranasct.Invoke("A.I_1") +
                                " UNION SELECT A.I_1 id, A.I_2 rok, A.III_1 przychod, A.III_2 podstawa FROM ZUSRCA2 A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + kedu + " AND " +
                                " A.I_2 = " + rok + fnTranasct.Invoke("A.I_1") + ") order by id DESC"
                                ;
                                using (DbDataAdapter dapd = RegulySkrosneBazyObj.CreateDataAdapter(sqlPD, Connection))
                                {
                                    using (var tabpd = new DataTable())
                                    {
                                        tabpd.Columns.Add("podstawa", typeof(Decimal));
                                        tabpd.Columns.Add("przychod", typeof(Decimal));
                                        dapd.Fill(tabpd);
                                        // With no annual record in range, this monthly row is
                                        // neither flagged nor compared.
                                        if (tabpd.Rows.Count == 0)
                                            continue;
                                        if (tabpd.Rows[0]["rok"] != null &&
                                            tabpd.Rows[0]["przychod"] != null &&
                                            tabpd.Rows[0]["podstawa"] != null)
                                        {
                                            var rokDP = tabpd.Rows[0]["rok"].ToString();
                                            var przychod = tabpd.Rows[0]["przychod"].ToString();
                                            var podstawa = tabpd.Rows[0]["podstawa"].ToString();
                                            // Here the row fails when the annual minimum base
                                            // exceeds the monthly base. For example, podstawa 3000
                                            // and emre 2500 flag the row, while equal values pass
                                            // both this rule and XF0114_1.
                                            if (atof(podstawa) > atof(emre))
                                            {
                                                tabErr.Rows.Add(drasekret.ItemArray);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // As in XF0114_1, the save happens after the first flagged row, keeping
                        // only ID_DOKUMENTU and TYP.
                        if (tabErr.Rows.Count > 0)
                        {
                            tabErr.Columns.Remove("kod_tyt");
                            tabErr.Columns.Remove("data");
                            tabErr.Columns.Remove("emre");
                            return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111402", txt, tabErr);
                        }
                    }
                }
            }
            // Reached only when no compared row had a base below the annual minimum.
            return true;
        }
    }
    
}
