/*
 * Runs validation rules over the RIA, OSW and ZWUA documents of one package. Each public method
 * takes an error class and returns a bool. Every rule reads the package GUID RegulySkrosneGuidKEDU
 * and queries the database through RegulySkrosneBazyObj.CreateDataAdapter on the shared
 * Connection, filling DataTables with the offending rows. When a query shows a violation, the rule
 * passes its error code, its message and a table led by ID_DOKUMENTU and TYP to f_Tab_bZapiszBlad,
 * and returns that call's result; otherwise it returns true. Some rules run a gate query first,
 * and the ZWUA-related rules also read the RIA_ROK_DO parameter through fs_DajParamW and look up
 * codes in XML dictionaries through SlownikiXml.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;


using SlownikiXml_ns;
using System.Data;
using SYVAFEN.NARZEDZIA;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region Obiekt i testy obiektu wewetrzne paczki

        /// <summary>
        /// Reguła (brak pola praca w szczególnych warunkach)
        /// </summary>
        public bool XF0102_1(string i_sKlasaBledu)
        {
            // The formatted GUID is pasted into the SQL text with no quotes added here, so the
            // text GuidFormat.ToString gives for this Connection must already be usable as a
            // literal. Queries that join DOKUMENT to KEDU on it keep to the documents of this
            // package.
            string l_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // The constant is selected as the TYP column, so every row handed to f_Tab_bZapiszBlad
            // carries it next to ID_DOKUMENTU.
            int l_iWartoscTYP = 28;

            string l_sKomunikat;
            l_sKomunikat = "Jeżeli w dokumencie DRAMERO RIA, w bloku X, zaznaczono pole 01, to należy wypełnić okres wykonywania pracy w szczególnych warunkach lub o szczególnym charakterze w bloku X.";

            // Gate query for RIA documents of the package with X1_1 equal to '1'. Their IDs are
            // collected so the second query can be limited to them.
            string l_sSQL = "SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND A.X1_1 = '1'";
            int l_iLiczbaRekordow = 0;
            List<string> l_dokumenty = new List<string>();

            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, this.Connection))
            {
                DataTable l_dtbListaDanych = new DataTable();
                l_DA.Fill(l_dtbListaDanych);
                // The count is kept outside the using block because the gate below is decided
                // after the adapter is disposed.
                l_iLiczbaRekordow = l_dtbListaDanych.Rows.Count;

                foreach (DataRow l_dtrRekord in l_dtbListaDanych.Rows)
                {
                    // Each ID is kept as text and later joined with commas into the IN list as it
                    // stands, without quotes. For example, IDs 5 and 9 give IN (5,9).
                    string l_sId_dokumentu = l_dtrRekord["ID_DOKUMENTU"].ToString();

                    l_dokumenty.Add(l_sId_dokumentu);
                }
            }


            // The gate also keeps the IN list from being empty. With no marked document,
            // string.Join would give IN (), so the second query is never built in that case.
            if (l_iLiczbaRekordow > 0)
            {
                // Selects block X rows whose X_2 is NULL or only spaces, for the marked documents
                // only. One row comes back per such block X row, together with its ID_BLOKU, so a
                // document with two incomplete periods appears twice in the error table.
                string l_sSQL_1 = "SELECT D.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP, A.ID_BLOKU FROM ZUSRIA_X A, DOKUMENT B, KEDU C, ZUSRIA D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND (A.X_2 IS NULL OR TRIM(A.X_2) = '') " +" AND D.ID_DOKUMENTU in ("+string.Join(",", l_dokumenty)+")";


                using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL_1, this.Connection))
                {
                    DataTable l_dtbListaDanych = new DataTable();
                    l_DA.Fill(l_dtbListaDanych);

                    // Any single incomplete period fails the rule. The table, including ID_BLOKU,
                    // goes unchanged to f_Tab_bZapiszBlad.
                    if (l_dtbListaDanych.Rows.Count > 0)
                    {

                        return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61110201", l_sKomunikat, l_dtbListaDanych);
                    }
                }
            }
            // Reached when no document is marked, or when every period of the marked documents has
            // X_2 filled.
            return true;
        }

        /// <summary>
        /// Reguła (kod zatrudnienia w kolejach)
        /// </summary>
        public bool XF0103_1(string i_sKlasaBledu)
        {
            string l_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            int l_iWartoscTYP = 28;

            string l_sKomunikat;
            l_sKomunikat = "Jeżeli zaznaczono pole RIA.X.01 Pracodawca od dnia powstania posiada status podmiotu prywatnego" +
                                                " to pola dotyczące nazw stanowisk pracy oraz zatrudnienia na kolei nie powinny być wypełniane.";
            // Same gate condition as XF0102_1, but only the row count is used here; no ID list is
            // built.
            string l_sSQL = "SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND A.X1_1 = '1'";
            int l_iLiczbaRekordow = 0;
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, this.Connection))
            {
                DataTable l_dtbListaDanych = new DataTable();
                l_DA.Fill(l_dtbListaDanych);
                l_iLiczbaRekordow = l_dtbListaDanych.Rows.Count;
            }

            // The first query serves only as a gate. The second query takes up only the block X
            // rows of the RIA documents with X.01 marked.
            if (l_iLiczbaRekordow > 0)
            {
                // A block X row is flagged when any of X_8, X_9, X_11, X_12, X_13 or X_14 holds
                // something other than spaces. The D.X1_1 condition repeats the gate per document,
                // so no ID list is needed. X_7 and X_10 are not tested by this rule.
                string l_sSQL_1 = "SELECT D.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP, A.ID_BLOKU FROM ZUSRIA_X A, DOKUMENT B, KEDU C, ZUSRIA D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND D.X1_1 = '1' AND ((A.X_8 IS NOT NULL AND TRIM(A.X_8) != '') OR (A.X_9 IS NOT NULL AND TRIM(A.X_9) != '') OR (A.X_11 IS NOT NULL AND TRIM(A.X_11) != '') OR (A.X_12 IS NOT NULL AND TRIM(A.X_12) != '') OR (A.X_13 IS NOT NULL AND TRIM(A.X_13) != '') OR (A.X_14 IS NOT NULL AND TRIM(A.X_14) != ''))";
                using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL_1, this.Connection))
                {
                    DataTable l_dtbListaDanych = new DataTable();
                    l_DA.Fill(l_dtbListaDanych);
                    // Each flagged block X row becomes one error row, identified by its ID_BLOKU
                    // as well as its document.
                    if (l_dtbListaDanych.Rows.Count > 0)
                    {
                        return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61110301", l_sKomunikat, l_dtbListaDanych);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reguła (dłogość kodu pracy w szczególnych warunkach)
        /// </summary>
        public bool XF0104_1(string i_sKlasaBledu)
        {
            string l_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            int l_iWartoscTYP = 28;

            string l_sKomunikat;
            l_sKomunikat = "Kod pracy w szczególnych warunkach może mieć maksymalnie 5 znaków.";
            // Gate query only; its rows are counted and then dropped.
            string l_sSQL = "SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND A.X1_1 = '1'";
            int l_iLiczbaRekordow = 0;
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, this.Connection))
            {
                DataTable l_dtbListaDanych = new DataTable();
                l_DA.Fill(l_dtbListaDanych);
                l_iLiczbaRekordow = l_dtbListaDanych.Rows.Count;
            }
            if (l_iLiczbaRekordow > 0)
            {
                // Unlike the two rules above, this query has no X1_1 condition. Once the gate
                // passes, block X rows of any RIA in the package are checked. LENGTH of a NULL
                // column is NULL, so empty codes never match. A code of 5 characters passes, and
                // one of 6 characters in X_7 or X_10 fails.
                string l_sSQL_1 = "SELECT D.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP, "
                       + "A.ID_BLOKU FROM ZUSRIA_X A, DOKUMENT B, KEDU C, ZUSRIA D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT"
                       + " AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND "
                       + "(LENGTH(A.X_7) > 5 OR LENGTH(A.X_10) > 5)";
                using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL_1, this.Connection))
                {
                    DataTable l_dtbListaDanych = new DataTable();
                    l_DA.Fill(l_dtbListaDanych);
                    // One too-long code in either column is enough to report its block X row.
                    if (l_dtbListaDanych.Rows.Count > 0)
                    {
                        return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61110401", l_sKomunikat, l_dtbListaDanych);
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Reguła (Nie powinno istnieć więcej niż jedno oświadczenie DRAMERO OSW)
        /// </summary>
        public bool XF0109_1(string i_sKlasaBledu)
        {
            string l_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // This rule selects ZUSOSW documents and tags them with its own TYP value instead of
            // the one used by the RIA rules.
            int l_iWartoscTYP = 26;
            string l_sKomunikat;
            l_sKomunikat = "Nie powinno istnieć więcej niż jednao oświadczenie DRAMERO OSW";

            // Lists every ZUSOSW document of the package, found through DOKUMENT.NAZWA and joined
            // to its ZUSOSW row by GUIDDOKUMENT.
            string l_sSQL = "SELECT C.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM DOKUMENT A, KEDU B, ZUSOSW C WHERE A.NAZWA = 'ZUSOSW' AND A.GUIDKEDU = B.GUIDKEDU AND B.GUIDKEDU = " + l_sGuidKedu + " AND A.GUIDDOKUMENT = C.GUIDDOKUMENT";
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, this.Connection))
            {
                DataTable l_dtbListaDanych = new DataTable();
                l_DA.Fill(l_dtbListaDanych);
                // The threshold is more than one row. With two statements both are reported, not
                // just the extra one; with one or none the rule passes.
                if (l_dtbListaDanych.Rows.Count > 1)
                {
                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61110901", l_sKomunikat, l_dtbListaDanych);
                }
            }
            return true;
        }

        /// <summary>
        /// Reguła (Nie powinien istnieć więcej niż jeden raport DRAMERO RIA dla ubezpieczonego)
        /// </summary>
        public bool XF0110_1(string i_sKlasaBledu)
        {
            string l_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            int l_iWartoscTYP = 28;
            string l_sKomunikat;
            l_sKomunikat = "Nie powinien istnieć więcej niż jeden raport DRAMERO RIA dla ubezpieczonego";

            // A is limited to this package while D is any stored RIA for the same payer and
            // insured person. A document of this package can appear once per duplicate it has.
            string l_sSQL =
                "SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C, ZUSRIA D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " +
                l_sGuidKedu + " AND A.ID_PL_DRAMERO = D.ID_PL_DRAMERO AND A.ID_UB_DRAMERO = D.ID_UB_DRAMERO AND A.GUIDDOKUMENT != D.GUIDDOKUMENT";
            // Example: three RIAs in this package for the same payer and insured person each match
            // the other two. That gives six rows, two per document, and they are passed to
            // f_Tab_bZapiszBlad without removing duplicates.
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, this.Connection))
            {
                DataTable l_dtbListaDanych = new DataTable();
                l_DA.Fill(l_dtbListaDanych);
                // Any pairing at all fails the rule. A single RIA whose pair lies outside this
                // package is also reported.
                if (l_dtbListaDanych.Rows.Count > 0)
                {
                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111001", l_sKomunikat, l_dtbListaDanych);
                }
            }
            return true;
        }

        /// <summary>
        /// Reguła (Blok rozwiązania/wygaśnięcia stosunku pracy w DRAMERO ZWUA powinien być wypełniony)
        /// </summary>
        public bool XH0001_1(string i_sKlasaBledu)
        {
            string l_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // TYP value used for the ZWUA rows of this rule.
            int l_iTyp_PSZCH = 49;
            string l_sKomunikat;
            l_sKomunikat = "Blok rozwiązania/wygaśnięcia stosunku pracy/stosunku służbowego powinien być wypełniony.";

            // Selects ZWUA documents of the package where any of V_1, V_2, V_3 or V_5 in the
            // termination block is NULL. The fields are aliased so the checks below can read them
            // by name. A blank string is not NULL, so it does not match.
            string l_sSQL =
                "SELECT A.ID_DOKUMENTU, " + l_iTyp_PSZCH + " AS TYP, A.IV_1_1 kod_tyt, A.IV_1_2 prawo_em, A.IV_1_3 kod_niep, A.IV_2 data_wyrej, A.IV_3 kod_przycz_wyrej, A.V_1 data_rozw, A.V_2 kod_wygas, A.V_3 kod_podst, A.V_4 podst_prawn, A.V_5 strona, A.VI_1 data_wypel, A.ID_PL_DRAMERO id_pl, A.ID_UB_DRAMERO id_ub FROM ZUSZWUA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " +
                l_sGuidKedu + " AND (A.V_1 IS NULL OR A.V_2 IS NULL OR A.V_3 IS NULL OR A.V_5 IS NULL)";


            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, this.Connection))
            {
                DataTable l_dtbListaDanych = new DataTable();
                l_DA.Fill(l_dtbListaDanych);
                // Only the first returned row is examined by the checks below. The other rows come
                // back into play only when the whole table is reported.
                if (l_dtbListaDanych.Rows.Count > 0)
                {//czy wartości niepuste
                    // At every step below, a needed field with no value according to
                    // ObiektMaWartosc ends the rule with true. DateTime.Parse throws on text it
                    // cannot read, so an unreadable deregistration date ends in an exception
                    // rather than a result.
                    if (ObiektMaWartosc(l_dtbListaDanych.Rows[0]["kod_tyt"]) &&
                        ObiektMaWartosc(l_dtbListaDanych.Rows[0]["kod_przycz_wyrej"]) &&
                        ObiektMaWartosc(l_dtbListaDanych.Rows[0]["data_wyrej"]))
                    {
                        string l_sKod_tyt = l_dtbListaDanych.Rows[0]["kod_tyt"].ToString().Trim();
                        string l_sPrzycz_wyrej = l_dtbListaDanych.Rows[0]["kod_przycz_wyrej"].ToString().Trim();
                        DateTime l_dDataWyrej = DateTime.Parse(l_dtbListaDanych.Rows[0]["data_wyrej"].ToString());
                        //od kiedy obowiązuje reguła
                        string l_sRokDo;
                        // Without the RIA_ROK_DO parameter the rule passes. Convert.ToDateTime
                        // throws if the parameter text cannot be converted.
                        if (!fs_DajParamW("RIA_ROK_DO", "D", DateTime.Now, out l_sRokDo)) return true;
                        DateTime l_dDataZWUA_RIA = Convert.ToDateTime(l_sRokDo);
                        //czy w słowniku jest takie same obejście
                        List<cWarunek> l_obCWarunkiLista = new List<cWarunek>();
                        // Asks whether the dictionary named by fb_NazwaSlownika(10069) has a row
                        // with Reguła equal to this rule's name and Wartość equal to the trimmed
                        // deregistration reason code. The answer is held for the condition further
                        // down.
                        l_obCWarunkiLista.Insert(0, new cWarunek("Reguła", eOperator.rowny, "XH0001_1"));
                        l_obCWarunkiLista.Insert(0, new cWarunek("Wartość", eOperator.rowny, l_sPrzycz_wyrej));
                        bool blnObciazKonto = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10069), l_obCWarunkiLista);
                        // The title code must pass fb_WRFKodSprawdzArkusze for 10068, and the
                        // deregistration must fall strictly after the cutoff plus one day. A
                        // deregistration on exactly that day skips the rule.
                        if (fb_WRFKodSprawdzArkusze(10068, l_sKod_tyt, 0) &&
                           l_dDataWyrej > l_dDataZWUA_RIA.AddDays(1))
                        {
                            // The three sources are searched only when the reason code is in the
                            // dictionary and the right to pension, disability code and fill-in
                            // date all have values.
                            if (blnObciazKonto &&
                                ObiektMaWartosc(l_dtbListaDanych.Rows[0]["prawo_em"]) &&
                                ObiektMaWartosc(l_dtbListaDanych.Rows[0]["kod_niep"]) &&
                                ObiektMaWartosc(l_dtbListaDanych.Rows[0]["data_wypel"]))
                            {
                                string l_sPrawo_em;
                                string l_sNiep;
                                string l_sDataWypel;
                                string l_sSQL_1;
                                // The codes are trimmed before comparison, while the fill-in date
                                // is used as its text form.
                                l_sPrawo_em = l_dtbListaDanych.Rows[0]["prawo_em"].ToString().Trim();
                                l_sNiep = l_dtbListaDanych.Rows[0]["kod_niep"].ToString().Trim();
                                l_sDataWypel = l_dtbListaDanych.Rows[0]["data_wypel"].ToString();
                                // The error is raised only if none of three sources has another
                                // title of the same payer and insured person still open at the
                                // relevant date. Those sources are: open coverage periods, ZUA
                                // documents in this package filled on or before the ZWUA date,
                                // and ZUA records with status Z. Quotes in the values are doubled
                                // so they stay inside the SQL literals.
                                l_sSQL_1 = "SELECT A.ID AS ID FROM UBEZP_PODLEGANIE A WHERE A.KODTYTUB != '" + l_sKod_tyt.Replace("'", "''") + "' AND A.PRDOEM != '" + l_sPrawo_em.Replace("'", "''") + "' AND A.STNIEP != '" + l_sNiep.Replace("'", "''") + "' AND date(A.DATAOD) <= date('" + l_dtbListaDanych.Rows[0]["data_wyrej"].ToString().Replace("'", "''") + "') AND A.DATADO IS NULL AND A.ID_PL_DRAMERO = @ID_PL AND A.ID_UB_DRAMERO = @ID_UB UNION SELECT A.ID_DOKUMENTU AS ID FROM ZUSZUA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND A.V_1_1 != '" + l_sKod_tyt.Replace("'", "''") + "' AND A.V_1_2 != '" + l_sPrawo_em.Replace("'", "''") + "' AND A.V_1_3 != '" + l_sNiep.Replace("'", "''") + "' AND date(A.XIV_1) <= date('" + l_sDataWypel.Replace("'", "''") + "') AND A.ID_PL_DRAMERO = @ID_PL AND A.ID_UB_DRAMERO = @ID_UB UNION SELECT A.ID_DOKUMENTU AS ID FROM K_ZUSZUA A, DOKUMENT B, KEDU C WHERE A.V_1_1 != '" + l_sKod_tyt.Replace("'", "''") + "' AND A.V_1_2 != '" + l_sPrawo_em.Replace("'", "''") + "' AND A.V_1_3 != '" + l_sNiep.Replace("'", "''") + "' AND date(A.XIV_1) <= date('" + l_sDataWypel.Replace("'", "''") + "') AND A.STATUSPT = 'Z' AND A.ID_PL_DRAMERO = @ID_PL AND A.ID_UB_DRAMERO = @ID_UB";
                                // The payer and insured IDs of the examined row are bound as
                                // @ID_PL and @ID_UB, which all three parts of the UNION use. They
                                // must be added before Fill runs.
                                using (DbDataAdapter l_DA_1 = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL_1, this.Connection))
                                {
                                    DodajParametr(l_DA_1, "@ID_PL", l_dtbListaDanych.Rows[0]["id_pl"]);
                                    DodajParametr(l_DA_1, "@ID_UB", l_dtbListaDanych.Rows[0]["id_ub"]);
                                    DataTable l_dtbListaDanych_1 = new DataTable();
                                    l_DA_1.Fill(l_dtbListaDanych_1);
                                    // An empty result means no other title of this person is open,
                                    // which is the error case; any row found lets the rule pass.
                                    if (l_dtbListaDanych_1.Rows.Count == 0)
                                    {
                                        // These names match the aliases of the first query one for
                                        // one. DataColumnCollection.Remove throws
                                        // ArgumentException for a name the table lacks, so an
                                        // alias renamed above must be renamed here too. After
                                        // removal only ID_DOKUMENTU and TYP remain.
                                        string[] stringArray = new string[] {"kod_tyt", "prawo_em", "kod_niep", 
                                        "data_wyrej", "kod_przycz_wyrej", "data_rozw", "kod_wygas", "kod_podst", 
                                        "podst_prawn", "strona", "data_wypel", "id_pl", "id_ub"};

                                        foreach (string type in stringArray)
                                            l_dtbListaDanych.Columns.Remove(type);

                                        // The whole table is reported, so every ZWUA row from the
                                        // first query is listed, not only the first one that was
                                        // examined.
                                        return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61200101", l_sKomunikat, l_dtbListaDanych);
                                    }
                                } // using			
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reguła (Jeżeli w dokumencie DRAMERO RIA, w bloku X, zaznaczono pole 01, to należy wypełnić przynajmniej jeden okres wykonywania pracy w szczególnych warunkach lub o szczególnym charakterze w bloku X.)
        /// </summary>
        public bool XH0101_1(string i_sKlasaBledu)
        {
            string l_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            int l_iWartoscTYP = 28;
            string l_sKomunikat;
            l_sKomunikat = "Jeżeli w dokumencie DRAMERO RIA, w bloku X, zaznaczono pole 01, to należy wypełnić przynajmniej jeden okres wykonywania pracy w szczególnych warunkach lub o szczególnym charakterze w bloku X.";

            // Selects the marked RIA documents of the package that have no block X row.
            string l_sSQL = "SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND A.X1_1 = '1' AND NOT EXISTS (SELECT D.GUIDDOKUMENT FROM ZUSRIA_X D WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT)";
            // NOT EXISTS gives each document at most one row. XF0102_1 deals with marked documents
            // whose block X rows lack X_2, while this rule deals with marked documents that have
            // no block X row at all.
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, this.Connection))
            {
                DataTable l_dtbListaDanych = new DataTable();
                l_DA.Fill(l_dtbListaDanych);
                if (l_dtbListaDanych.Rows.Count > 0)
                {
                    // Each RIA found is reported once under its own error code.
                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111011", l_sKomunikat, l_dtbListaDanych);
                }
            } // using			
            return true;
        }



        /// <summary>
        /// Reguła (Na RIA wycofanie nie należy wypełniać informacji w blokach IV-IX)
        /// </summary>
        public bool XH0020_1(string i_sKlasaBledu)
        {
            string l_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            int l_iWartoscTYP = 28;
            string l_sKomunikat;
            l_sKomunikat = "Na RIA wycofanie nie należy wypełniać informacji w blokach IV-IX";

            // Eight SELECTs are joined by UNION, each over RIA documents of the package whose
            // trimmed I_1 equals '3'. The first flags a non-blank IV_1 to IV_5 field. Each of the
            // other seven flags any row in one of ZUSRIA_V, ZUSRIA_VI, ZUSRIA_VII, ZUSRIA_VIII,
            // ZUSRIA_IX, ZUSRIA_X or ZUSRIA_XI. UNION drops duplicate rows, so a document failing
            // in three blocks is reported once.
            string l_sSQL = "SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND TRIM(A.I_1) = '3' AND ((A.IV_1 is not NULL and TRIM(A.IV_1) != '') or (A.IV_2 is not NULL and TRIM(A.IV_2) != '') or (A.IV_3 is not NULL and TRIM(A.IV_3) != '') or (A.IV_4 is not NULL and TRIM(A.IV_4) != '') or (A.IV_5 is not NULL and TRIM(A.IV_5) != '')) union SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C, ZUSRIA_V D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND TRIM(A.I_1) = '3' union SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C, ZUSRIA_IX D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND TRIM(A.I_1) = '3' union SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C, ZUSRIA_VI D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND TRIM(A.I_1) = '3' union SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C, ZUSRIA_VII D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND TRIM(A.I_1) = '3' union SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C, ZUSRIA_VIII D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND TRIM(A.I_1) = '3' union SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C, ZUSRIA_X D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND TRIM(A.I_1) = '3' union SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP FROM ZUSRIA A, DOKUMENT B, KEDU C, ZUSRIA_XI D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND A.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDDOKUMENT = D.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND TRIM(A.I_1) = '3'";
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, this.Connection))
            {
                DataTable l_dtbListaDanych = new DataTable();
                l_DA.Fill(l_dtbListaDanych);
                // A single document with any filled block fails the rule.
                if (l_dtbListaDanych.Rows.Count > 0)
                {
                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61102001", l_sKomunikat, l_dtbListaDanych);
                }
            }
            return true;
        }
        /// <summary>
        /// Reguła (Data rozwiązania w bloku IV oraz wyrejestrowania w RIA należy wypełnić jeżeli porozumienie obejmuje zapis rozwiązanie stosunku pracy)
        /// </summary>
        public bool XH0002_1(string i_sKlasaBledu)
        {
            string l_sGuidKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            int l_iWartoscTYP = 28;
            string l_sKomunikat;
            l_sKomunikat = "Na RIA wycofanie nie należy wypełniać informacji w blokach IV-IX";
            // Declared outside the using block because its column layout serves as the template
            // for l_dtbBledne after the adapter is disposed.
            DataTable l_dtbListaDanych = new DataTable();
            //warunki wstępne
            string l_sSQL = "SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP, A.IV_1 data_rozwiazania FROM ZUSRIA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND IV_1 IS NOT NULL  AND C.GUIDKEDU = " + l_sGuidKedu;

            //sprawdzenie czy jakieś rekordy do rozliczenia
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, Connection))
            {
                l_DA.Fill(l_dtbListaDanych);
                // With no RIA in the package that has IV_1 filled there is nothing to compare, and
                // the rule passes.
                if (l_dtbListaDanych.Rows.Count == 0)
                {
                    return true;
                }
            }
            // Dropping the date column leaves only ID_DOKUMENTU and TYP, the shape passed to
            // f_Tab_bZapiszBlad. l_dtbBledne takes up only the RIA documents that fail a pass below.
            l_dtbListaDanych.Columns.Remove("data_rozwiazania");
            // Clone copies the columns without the rows, in the order ID_DOKUMENTU then TYP. The
            // Rows.Add calls below pass their values in that order.
            DataTable l_dtbBledne = l_dtbListaDanych.Clone();
            string l_sRokDo;
            // A missing RIA_ROK_DO parameter lets the rule pass, as in XH0001_1.
            if (!fs_DajParamW("RIA_ROK_DO", "D", DateTime.Now, out l_sRokDo)) return true;
            DateTime l_dDataZWUA_RIA = Convert.ToDateTime(l_sRokDo);
            // All three passes compare against the day after the cutoff. It is written with a time
            // part so that datetime() in the SQL can read it, and a date-only parameter yields a
            // 00:00:00 time.
            DateTime l_dDataOd = l_dDataZWUA_RIA.AddDays(1);
            string l_sDataOd = l_dDataOd.ToString("yyyy-MM-dd HH:mm:ss");

            // First pass: ZWUA documents whose termination date V_1 equals the date IV_1 of a RIA
            // of the same person in this package, and whose deregistration IV_2 is after the
            // cutoff. This pass must run before the mismatch query below, because it can pass the
            // whole rule early.
            l_sSQL = "SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP, A.IV_1_1 kod_tyt FROM ZUSZWUA A, DOKUMENT B, KEDU C, ZUSRIA E, DOKUMENT F WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND E.GUIDDOKUMENT = F.GUIDDOKUMENT AND F.GUIDKEDU = C.GUIDKEDU AND E.ID_PL_DRAMERO = A.ID_PL_DRAMERO AND E.ID_UB_DRAMERO = A.ID_UB_DRAMERO AND A.V_1 IS NOT NULL AND A.V_1 = E.IV_1 AND A.IV_2 > datetime('" + l_sDataOd + "')";
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, Connection))
            {
                DataTable l_dtbListaZWUA = new DataTable();

                l_DA.Fill(l_dtbListaZWUA);

                // Only ZWUA rows with a title code are looked up in the dictionary.
                foreach (DataRow l_dtrRekord in l_dtbListaZWUA.Rows)
                {
                    if (ObiektMaWartosc(l_dtrRekord["kod_tyt"]))
                    {
                        List<cWarunek> l_obCWarunkiLista = new List<cWarunek>();
                        // Builds conditions for the dictionary named by fb_NazwaSlownika(10065):
                        // GRP_KOD_TYT_UB equal to the title code, and GRP_ID_GRUPY differing from
                        // 6 and from 7. The same set is built in all three passes.
                        l_obCWarunkiLista.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, l_dtrRekord["kod_tyt"]));
                        l_obCWarunkiLista.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rozny, "6"));
                        l_obCWarunkiLista.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rozny, "7"));
                        if (SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), l_obCWarunkiLista))
                        {
                            // One ZWUA with equal dates and a qualifying title code passes the
                            // whole rule, whatever the other rows hold.
                            return true;
                        }
                    }
                }
            } // using
            // Second pass: the same filter, but the ZWUA termination date differs from the RIA
            // date. Each such RIA with a matching title code is recorded, and the error ends the rule.
            l_sSQL = "SELECT E.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP, A.IV_1_1 kod_tyt FROM ZUSZWUA A, DOKUMENT B, KEDU C, ZUSRIA E, DOKUMENT F WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND E.GUIDDOKUMENT = F.GUIDDOKUMENT AND F.GUIDKEDU = C.GUIDKEDU AND E.ID_PL_DRAMERO = A.ID_PL_DRAMERO AND E.ID_UB_DRAMERO = A.ID_UB_DRAMERO AND A.V_1 != E.IV_1 AND A.IV_2 > datetime('" + l_sDataOd + "')";
            // A.V_1 != E.IV_1 is not true when either date is NULL, so a ZWUA without a
            // termination date or a RIA without IV_1 never appears here. This query returns the
            // RIA ID E.ID_DOKUMENTU, not the ZWUA ID returned by the first pass.
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, Connection))
            {
                DataTable l_dtbListaZWUA = new DataTable();

                l_DA.Fill(l_dtbListaZWUA);

                foreach (DataRow l_dtrRekord in l_dtbListaZWUA.Rows)
                {
                    if (ObiektMaWartosc(l_dtrRekord["kod_tyt"]))
                    {
                        List<cWarunek> l_obCWarunkiLista = new List<cWarunek>();
                        l_obCWarunkiLista.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, l_dtrRekord["kod_tyt"]));
                        l_obCWarunkiLista.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rozny, "6"));
                        l_obCWarunkiLista.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rozny, "7"));
                        if (SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), l_obCWarunkiLista))
                        {
                            // The same RIA can be added several times, once for each ZWUA it is
                            // matched with.
                            l_dtbBledne.Rows.Add(l_dtrRekord["ID_DOKUMENTU"], l_dtrRekord["TYP"]);
                        }
                    }
                }
            } // using
            // DefaultView.ToTable(true) keeps only distinct rows. A RIA added twice for two ZWUA
            // documents is reported once.
            if (l_dtbBledne.Rows.Count > 0)
            {
                return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61102001", l_sKomunikat, l_dtbBledne.DefaultView.ToTable(true));
            }

            // Third pass, reached only while l_dtbBledne is still empty. It pairs each package RIA
            // that has IV_1 set with coverage periods in UBEZP_PODLEGANIE for the same payer and
            // insured person. Those periods start on or after a fixed lower bound and before the
            // day after the cutoff, end after that day, and do not start and end on the same
            // value.
            l_sSQL = "SELECT A.ID_DOKUMENTU, " + l_iWartoscTYP + " AS TYP, A.IV_1 as DATA_ROZWIAZANIA_RIA , D.KODTYTUB kod_tyt, D.DATA_WYPELDOKWYREJ data_wyrejestrowania, D.ZWUA_V_DATAROZWYGSTPS data_rozwiazania FROM ZUSRIA A, DOKUMENT B, KEDU C, UBEZP_PODLEGANIE D WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + l_sGuidKedu + " AND A.ID_PL_DRAMERO = D.ID_PL_DRAMERO AND A.ID_UB_DRAMERO = D.ID_UB_DRAMERO AND A.IV_1 IS NOT NULL  AND D.DATAOD >= '" + DateTime.Parse("1999.01.01").ToString("yyyy-MM-dd") + "'  AND D.DATAOD < datetime('" + l_sDataOd + "') AND D.DATADO > datetime('" + l_sDataOd + "') AND D.DATAOD != D.DATADO";
            using (DbDataAdapter l_DA = RegulySkrosneBazyObj.CreateDataAdapter(l_sSQL, Connection))
            {
                DataTable l_dtbPodleganie = new DataTable();

                l_DA.Fill(l_dtbPodleganie);

                // Becomes true together with the first row added to l_dtbBledne and is used to
                // decide the report.
                bool l_bBlad = false;
                foreach (DataRow l_dtrRekord in l_dtbPodleganie.Rows)
                {
                    object l_oDataRozwiazaniaRIA = l_dtrRekord["DATA_ROZWIAZANIA_RIA"];
                    // The RIA date is compared only when the provider returned it as a DateTime. A
                    // string or DBNull value skips the row.
                    if (l_oDataRozwiazaniaRIA is DateTime)
                    {
                        bool l_bJestKodTyt = l_dtrRekord["kod_tyt"] != DBNull.Value;
                        bool l_bJestDataRozw = l_dtrRekord["data_rozwiazania"] != DBNull.Value;
                        if (l_bJestKodTyt && l_bJestDataRozw)
                        {
                            // The period's termination date is turned into text and back, then
                            // compared with the RIA date by DateTime.Equals, which also compares
                            // the time of day.
                            DateTime l_dDataRozwiazania = Convert.ToDateTime(Convert.ToString(l_dtrRekord["data_rozwiazania"]));
                            string l_sKod_tyt = Convert.ToString(l_dtrRekord["kod_tyt"]);
                            List<cWarunek> l_obCWarunkiLista = new List<cWarunek>();
                            l_obCWarunkiLista.Insert(0, new cWarunek("GRP_KOD_TYT_UB", eOperator.rowny, l_sKod_tyt));
                            l_obCWarunkiLista.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rozny, "6"));
                            l_obCWarunkiLista.Insert(0, new cWarunek("GRP_ID_GRUPY", eOperator.rozny, "7"));
                            if (SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), l_obCWarunkiLista))
                            {
                                // The first qualifying period with equal dates passes the rule and
                                // discards any mismatches recorded before it. The result therefore
                                // depends on row order: a mismatch followed by a match returns
                                // true, while mismatches alone are reported.
                                if (((DateTime)l_oDataRozwiazaniaRIA).Equals(l_dDataRozwiazania))
                                {
                                    return true;
                                }
                                l_bBlad = true;
                                l_dtbBledne.Rows.Add(l_dtrRekord["ID_DOKUMENTU"], l_dtrRekord["TYP"]);
                            }
                        }
                    }
                }
                if (l_bBlad)
                {
                    // Duplicates are removed as in the second pass, since one RIA can pair with
                    // several periods.
                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61102001", l_sKomunikat, l_dtbBledne.DefaultView.ToTable(true));
                }
            } // using

            // Reached when no period row qualifies, or when none of them has a title code found in
            // the dictionary.
            return true;

        }

        #endregion
    }
}
