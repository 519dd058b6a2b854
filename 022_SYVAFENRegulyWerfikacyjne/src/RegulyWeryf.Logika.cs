/*
 * Runs cross-document verification rules over one submitted set of documents, identified by
 * RegulySkrosneGuidKEDU, against the shared Connection. Each public XF method formats that GUID
 * into SQL text, reads rows through adapters from RegulySkrosneBazyObj and filters or checks them
 * in memory. When offending rows remain, it passes a table of document id and type rows to
 * f_Tab_bZapiszBlad with the caller's error class, a fixed code and a description, and returns
 * that result. Values read from earlier result rows are bound through DodajParametr, which must
 * run after an adapter is created and before Fill. Some rules also read dated parameters through
 * fs_DajParamW and test dictionary rows through SlownikiXml.CzyIstniejeWierszW.
 */
using SYVAFEN.BAZAINFO;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.SHEMATYWYLICZ;
using SYVAFEN.TABLEINDEX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        ///<summary>
        ///Sprawdza czy został złożony Ubezpieczonego na którym został wypełniony blok III.B lub III.C, jeżeli nie to zgłasza błąd.
        ///Błąd zgłaszany jest tylko dla DRAMERO RPA.
        ///</summary>
        public bool XF0106_1(string i_sKlasaBledu)
        {
            // The formatted set GUID is concatenated straight into the query text. It is what
            // limits the first query to blocks of documents belonging to this one set.
            String KEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // Written into the TYP column of every result row, so the rows handed to the error
            // recorder carry this document type tag alongside the document and block ids.
            const Int32 TYP_DOK = 27;

            const String opisBledu = @"Jeżeli na raporcie ubezpieczonego DRAMERO RPA jest wypełniony blok III.B lub III.C, to " +
                                     @"w zestawie musi znajdować się raport DRAMERO RCA za tego ubezpieczonego.";

            // Columns tested on the matching block in the second stage. A block counts only if at
            // least one of them, once trimmed, is neither '' nor '0'. The list also covers III_D
            // and III_E fields, not only III.B and III.C.
            String[] nazwyPol =
            {
                "III_B_4",
                "III_B_5",
                "III_B_6",
                "III_B_7",
                "III_B_8",
                "III_B_9",
                "III_B_10",
                "III_B_11",
                "III_B_12",
                "III_B_13",
                "III_B_14",
                "III_B_15",
                "III_B_16",
                "III_B_17",
                "III_B_18",
                "III_B_19",
                "III_B_20",
                "III_B_21",
                "III_B_22",
                "III_B_23",
                "III_B_24",
                "III_B_25",
                "III_B_26",
                "III_B_27",
                "III_B_28",
                "III_C_1",
                "III_C_2",
                "III_C_3",
                "III_C_4",
                "III_C_5",
                "III_D_1",
                "III_D_2",
                "III_D_3",
                "III_D_4",
                "III_E_1",
                "III_E_5",
                "III_E_9",
                "III_E_12",
                "III_E_18",
            };

            // Selects ZUSRPA_III blocks of the set where at least one of III_B_2, III_B_4,
            // III_B_6, III_C_2, III_C_4 or III_C_6 is non-null, non-blank and nonzero. For
            // example, a block whose only filled trigger column is III_B_2 = 0 is not selected.
            // The aliases idUb, kodTyt, emre, niep and TKL are the keys that the second query must
            // match.
            String SQLRaport =
                " SELECT D.ID_DOKUMENTU, " + TYP_DOK + @" AS TYP, A.ID_BLOKU, A.ID_UB_DRAMERO idUb, A.III_A_5_1 kodTyt, A.III_A_5_2 emre, A.III_A_5_3 niep, A.TKL TKL" +
                @" FROM ZUSRPA_III A, DOKUMENT B, KEDU C, ZUSRPA D WHERE" +
                @" B.GUIDKEDU = C.GUIDKEDU" +
                @" AND	A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
                @" AND A.GUIDDOKUMENT = D.GUIDDOKUMENT" +
                @" AND	C.GUIDKEDU =" + KEDU +
                @" AND ((A.III_B_2 IS NOT NULL AND TRIM(A.III_B_2) != '' AND A.III_B_2 != 0)" +
                @" OR (A.III_B_4 IS NOT NULL AND TRIM(A.III_B_4) != '' AND A.III_B_4 != 0)" +
                @" OR (A.III_B_6 IS NOT NULL AND TRIM(A.III_B_6) != '' AND A.III_B_6 != 0)" +
                @" OR (A.III_C_2 IS NOT NULL AND TRIM(A.III_C_2) != '' AND A.III_C_2 != 0)" +
                @" OR (A.III_C_4 IS NOT NULL AND TRIM(A.III_C_4) != '' AND A.III_C_4 != 0)" +
                @" OR (A.III_C_6 IS NOT NULL AND TRIM(A.III_C_6) != '' AND A.III_C_6 != 0))";

            // The adapter is disposed when the block ends. The error call is made inside the
            // block, so it happens while the adapter still exists.
            using (DbDataAdapter RaportyCmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQLRaport, Connection))
            {
                DataTable RaportyTab = new DataTable();
                // Each filled row is one candidate block. An empty result skips the loop and leads
                // to the final true.
                RaportyCmnd.Fill(RaportyTab);

                // kopia struktury tabeli bez wierszy
                DataTable BledneDokumenty = RaportyTab.Clone();

                // usuwanie niepotrzebnych pol
                BledneDokumenty.Columns.Remove("idUb");
                // After these removals BledneDokumenty keeps ID_DOKUMENTU, TYP and ID_BLOKU in
                // that order, which is the order the error row array below depends on.
                BledneDokumenty.Columns.Remove("kodTyt");
                BledneDokumenty.Columns.Remove("emre");
                BledneDokumenty.Columns.Remove("niep");
                BledneDokumenty.Columns.Remove("TKL");

                foreach (DataRow adr in RaportyTab.Rows)
                {
                    // Rows missing any of the five keys are skipped entirely, so they never
                    // produce an error. The second query needs all five to match.
                    if (ObiektMaWartosc(adr["idUb"]) &&
                        ObiektMaWartosc(adr["kodTyt"]) &&
                        ObiektMaWartosc(adr["emre"]) &&
                        ObiektMaWartosc(adr["niep"]) &&
                        ObiektMaWartosc(adr["TKL"]))
                    {
                        // sa przekazane wartosci dla obowiazkowych pol w RPA
                        Object IDUB = adr["idUb"];
                        // The key values are converted to strings only to be bound as parameters.
                        // IDUB stays an object so its original type reaches the parameter.
                        String KODTYT = adr["kodTyt"].ToString();
                        String EMRE = adr["emre"].ToString();
                        String NIEP = adr["niep"].ToString();
                        String TKL = adr["TKL"].ToString();

                        // Built anew for each candidate row. "(0=1" seeds an OR chain, so each
                        // appended column adds one "OR (...)" and the group is true only when at
                        // least one listed column passes.
                        String SQL_RCA_RDA =
                            " SELECT A.ID_BLOKU A" +
                            @" FROM ZUSRCA_III A" +
                            @" WHERE A.TKL = @tkl " +
                            @" AND A.ID_UB_DRAMERO = @idUb" +
                            @" AND A.III_B_1_1 = @kodTyt" +
                            @" AND A.III_B_1_2 = @emre" +
                            @" AND A.III_B_1_3 = @niep" +
                            @" AND (0=1"; //init none, at least one nazwyPol should be != 0

                        // nazwyPol > 0
                        foreach (String nzpl in nazwyPol)
                        {
                            // Compares trimmed text, so a value of ' 5 ' passes while '0', ' 0'
                            // and blanks fail. NULL fails through the IS NOT NULL test.
                            SQL_RCA_RDA += @" OR (A." + nzpl +
                                           @" is NOT NULL AND TRIM(A." + nzpl +
                                           @") != '0' AND TRIM(A." + nzpl +
                                           @") != '')";
                        }

                        // inne != '0'
                        SQL_RCA_RDA += @" OR (III_B_29 is NOT NULL AND TRIM(III_B_29) != '0' AND TRIM(III_B_29) != '')";

                        // Closes the ZUSRCA_III group and unions an equivalent lookup in
                        // UBEZP_SKLAD with the same keys. A matching row in either table is enough
                        // to clear the RPA block. The first half also accepts III_B_29 and the
                        // second half III_PPK.
                        SQL_RCA_RDA +=
                            // UNION SQL_RCA_RDA_SKLAD
                            @"     )  union SELECT A.ID A" +
                            @" FROM UBEZP_SKLAD A" +
                            @" WHERE A.TKL = @tkl " +
                            @" AND A.ID_UB_DRAMERO = @idUb" +
                            @" AND A.III_B_1_1 = @kodTyt" +
                            @" AND A.III_B_1_2 = @emre" +
                            @" AND A.III_B_1_3 = @niep" +
                            @" AND (0=1"; //init none, at least one nazwyPol should be != 0

                        // nazwyPol > 0
                        foreach (String nzpl in nazwyPol)
                        {
                            SQL_RCA_RDA += @" OR (A." + nzpl +
                                           @" is NOT NULL AND TRIM(A." + nzpl +
                                           @") != '0' AND TRIM(A." + nzpl +
                                           @") != '')";
                        }

                        // inne != '0'
                        SQL_RCA_RDA += @" OR (A.III_PPK is NOT NULL AND TRIM(A.III_PPK) != '0' AND TRIM(A.III_PPK) != '')";
                        // Closes the second OR group. Without it the parenthesis opened by the
                        // second "(0=1" would stay unbalanced.
                        SQL_RCA_RDA += @")";

                        // The same parameter names occur in both halves of the UNION and are bound
                        // once each, before Fill runs.
                        using (DbDataAdapter RCA_RDACmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQL_RCA_RDA, Connection))
                        {
                            // The parameters must match the @ placeholders by name. Binding here
                            // keeps the values taken from the first query out of the query text.
                            DodajParametr(RCA_RDACmnd, "@tkl", TKL);
                            DodajParametr(RCA_RDACmnd, "@idUb", IDUB);
                            DodajParametr(RCA_RDACmnd, "@kodTyt", KODTYT);
                            DodajParametr(RCA_RDACmnd, "@emre", EMRE);
                            DodajParametr(RCA_RDACmnd, "@niep", NIEP);

                            DataTable RCA_RDATab = new DataTable();
                            RCA_RDACmnd.Fill(RCA_RDATab);

                            // When neither table has a matching block, this RPA block is recorded.
                            // A document with two failing blocks therefore yields two error rows
                            // with different ID_BLOKU values.
                            if (RCA_RDATab.Rows.Count == 0) // jak nie znaleziono blokow z RCA
                            {
                                // The array order must match the columns left after the removals:
                                // ID_DOKUMENTU, TYP, ID_BLOKU.
                                var row = new object[] { adr["ID_DOKUMENTU"], adr["TYP"], adr["ID_BLOKU"] };
                                BledneDokumenty.Rows.Add(row);
                            }
                        }
                    }
                }

                // All failing blocks are reported in a single call with code 61210601, not one
                // call per block.
                if ((BledneDokumenty.Rows.Count) > 0)
                {
                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61210601", opisBledu,
                                                           BledneDokumenty);
                }
            }

            // Reached when no block failed, including when the first query found no qualifying
            // block at all.
            return true;
        }

        ///<summary>
        ///Sprawdza czy dla ubezpieczonego z raportu DRAMERO RIA istnieje zgłoszenie z datą od nie wcześniejszą niż 1999-01-01,
        ///dla którego możliwe jest wypełnienie raportu informacyjnego.
        ///</summary>
        public bool XF0027_12(string i_sKlasaBledu)
        {
            // Used only inside the first query and the notice query, which scope to the set's
            // documents.
            String KEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // The type tag written into every RIA row that may be reported.
            const Int32 TYP_DOK = 28;

            const String opisBledu = @"Brak zgłoszenia, dla którego możliwe jest wypełnienie raportu informacyjnego.";

            // pobranie idUb, idPl
            String SQLRIA = @"SELECT A.ID_DOKUMENTU, " + TYP_DOK + @" AS TYP, A.ID_UB_DRAMERO idUb, A.ID_PL_DRAMERO idPl" +
                                                             @" FROM ZUSRIA A, DOKUMENT B, KEDU C WHERE" +
                                                             @" A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                                                             @" AND B.GUIDKEDU = C.GUIDKEDU " +
                                                             @" AND C.GUIDKEDU = " + KEDU +
                                                             @" AND A.I_1 IS NOT NULL" +
                                                             @" AND A.I_1 != '3'" +
                                                             @" AND A.ID_PL_DRAMERO > 0" +
                                                             @" AND A.ID_UB_DRAMERO > 0";

            using (DbDataAdapter BledneDokumentyCmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQLRIA, Connection))
            {
                DataTable BledneDokumenty = new DataTable();
                BledneDokumentyCmnd.Fill(BledneDokumenty);

                // Removal is deferred because deleting rows from BledneDokumenty.Rows while
                // enumerating it in the foreach would break the enumeration.
                List<DataRow> doUsuniecia = new List<DataRow>();

                foreach (DataRow bledneDokument in BledneDokumenty.Rows)
                {
                    Object idUb = bledneDokument["idUb"];
                    Object idPl = bledneDokument["idPl"];

                    // pobranie kodow tytulu
                    string SQLpodleganie = @"SELECT A.KODTYTUB kodTyt, A.PRDOEM prawo, A.STNIEP stniep, A.DATAOD dataod, A.DATADO datado" +
                                                 @" FROM UBEZP_PODLEGANIE A, DOKUMENT B, KEDU C WHERE" +
                                                 @" A.ID_PL_DRAMERO = @idPl" +
                                                 @" AND A.ID_UB_DRAMERO = @idUb";

                    // Fetches the coverage records for this payer and insured pair, bound as
                    // parameters. Each record is judged on its own, and any one qualifying record
                    // clears the RIA row.
                    using (DbDataAdapter PodleganieCmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQLpodleganie, Connection))
                    {
                        DodajParametr(PodleganieCmnd, "@idPl", idPl);
                        DodajParametr(PodleganieCmnd, "@idUb", idUb);

                        DataTable PodleganieTab = new DataTable();
                        PodleganieCmnd.Fill(PodleganieTab);

                        foreach (DataRow podlegeniadr in PodleganieTab.Rows)
                        {
                            // Records without a title code are ignored and cannot clear the row.
                            if (ObiektMaWartosc(podlegeniadr["kodTyt"]))
                            {
                                //pobranie parametru 
                                string sKursor; // przechowuje Kursor z procedury

                                // The parameter is read as of now on every record. If the read
                                // fails, the whole rule returns true and records no error, even
                                // for candidates already examined.
                                if (!fs_DajParamW("RIA_ROK_DO", "D", DateTime.Now, out sKursor))
                                {
                                    return true;
                                }

                                // Convert.ToDateTime parses with the current culture. This gives
                                // the upper bound for the start date of a coverage record.
                                DateTime koniec_okresu_sprawdzania_ubezpieczalnosci = Convert.ToDateTime(sKursor);

                                // wyszukanie czy jest ubezpieczony
                                String kodTyt = podlegeniadr["kodTyt"].ToString();
                                // Today in yyyy-MM-dd form. The month helpers turn it into the
                                // first and last day of the current month for the dictionary
                                // conditions.
                                String data = DateTime.Now.ToString("yyyy-MM-dd");

                                bool czyUbezpieczony = false;

                                // The conditions require GRP_ID_GRUPY between 6 and 7 inclusive
                                // and a code equal to the record's title code. Insert(0) and Add
                                // only change where each condition sits in the list.
                                var warunki = new List<SlownikiXml_ns.cWarunek>();
                                warunki.Insert(0, new SlownikiXml_ns.cWarunek("GRP_ID_GRUPY", SlownikiXml_ns.eOperator.wiekszy_rowny, "6"));

                                warunki.Insert(0, new SlownikiXml_ns.cWarunek("GRP_ID_GRUPY", SlownikiXml_ns.eOperator.mniejszy_rowny, "7"));

                                warunki.Insert(0, new SlownikiXml_ns.cWarunek("GRP_KOD_TYT_UB", SlownikiXml_ns.eOperator.rowny, kodTyt));
                                // A dictionary row qualifies only if its validity starts on or
                                // before the first day of the current month and ends on or after
                                // the last day of that month.
                                warunki.Add(new SlownikiXml_ns.cWarunek("GRP_DATA_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, DateFirstDayInMonth(data)));
                                warunki.Add(new SlownikiXml_ns.cWarunek("GRP_DATA_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, DateLastDayInMonth(data)));

                                // Only title codes found in the dictionary chosen by
                                // fb_NazwaSlownika(10065) under these conditions lead to the date
                                // checks below.
                                if (SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunki))
                                {
                                    czyUbezpieczony = true;
                                }
                                // koniec szukania ubzpieczonego

                                if (czyUbezpieczony)
                                {
                                    // Two branches follow. An open-ended record, with no datado,
                                    // also needs a matching notice. A closed record is cleared by
                                    // its dates alone.
                                    if (!ObiektMaWartosc(podlegeniadr["datado"])) // nie ma datyDo
                                    {
                                        // All three values are needed, because prawo and stniep
                                        // are also matched against the notice below.
                                        if (ObiektMaWartosc(podlegeniadr["prawo"]) && ObiektMaWartosc(podlegeniadr["stniep"]) &&
                                            ObiektMaWartosc(podlegeniadr["dataod"])) //ma wartosci w oslonkach
                                        {
                                            // DateTime.Parse uses the current culture. The second
                                            // literal is parsed the same way and serves as the
                                            // fixed lower bound of the accepted range.
                                            DateTime dataod = DateTime.Parse(podlegeniadr["dataod"].ToString());
                                            DateTime poczatek_okresu_sprawdzania_ubezpieczalnosci =
                                                DateTime.Parse("1999.01.01");

                                            // Both bounds are inclusive, so a start date equal to
                                            // either bound is accepted.
                                            if (dataod <= koniec_okresu_sprawdzania_ubezpieczalnosci &&
                                                dataod >= poczatek_okresu_sprawdzania_ubezpieczalnosci)
                                            {
                                                // Finds a notice with the same payer and insured,
                                                // the same title code, prawo and stniep, IV_2 on or
                                                // after dataod, and I_1 '1'. It looks both in
                                                // ZUSZWUA of this set and in K_ZUSZWUA, which is not
                                                // scoped to the set. LIKE makes any % or _ inside
                                                // the bound values act as wildcards. dataod is
                                                // embedded as text in yyyy-MM-dd HH:mm:ss form.
                                                string SQLzawiadomienie = @"SELECT A.ID_DOKUMENTU" +
                                                                                @" FROM ZUSZWUA A, DOKUMENT B, KEDU C WHERE" +
                                                                                @" A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
                                                                                @" AND B.GUIDKEDU = C.GUIDKEDU" +
                                                                                @" AND C.GUIDKEDU =" + KEDU +
                                                                                @" AND A.ID_PL_DRAMERO=@idPl" +
                                                                                @" AND A.ID_UB_DRAMERO=@idUb" +
                                                                                @" AND A.IV_1_1 LIKE @kodTyt" +
                                                                                @" AND A.IV_1_2 LIKE @prawo" +
                                                                                //nie sprawdzam czy ma złożom tylko czy taki tam jest blok
                                                                                @" AND A.IV_1_3 LIKE @stniep" +
                                                                                @" AND datetime(A.IV_2) >= datetime('" +
                                                                                dataod.ToString("yyyy-MM-dd HH:mm:ss") + @"')" +
                                                                                @" AND A.I_1 LIKE '1'" +
                                                                                // WYMAGANE TYLKO WYPEŁNIONE LICZONE OD: 1-ZATRUDNIENIA
                                                                                @" UNION " +
                                                                                @"SELECT A.ID_DOKUMENTU" +
                                                                                @" FROM K_ZUSZWUA A, DOKUMENT B, KEDU C WHERE" +
                                                                                @" A.ID_PL_DRAMERO=@idPl" +
                                                                                @" AND A.ID_UB_DRAMERO=@idUb" +
                                                                                @" AND A.IV_1_1 LIKE @kodTyt" +
                                                                                @" AND A.IV_1_2 LIKE @prawo" +
                                                                                //nie sprawdzam czy ma złożom tylko czy taki tam jest blok
                                                                                @" AND A.IV_1_3 LIKE @stniep" +
                                                                                @" AND datetime(A.IV_2) >= datetime('" +
                                                                                dataod.ToString("yyyy-MM-dd HH:mm:ss") + @"')" +
                                                                                @" AND A.I_1 LIKE '1'";
                                                //wymagane tylko wypełnione liczone od 1-zatrudnienia


                                                using (DbDataAdapter ZawiadomienieCmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQLzawiadomienie, Connection))
                                                {
                                                    // The same parameter names appear in both halves of
                                                    // the UNION and are bound once.
                                                    DodajParametr(ZawiadomienieCmnd, "@idPl", idPl);
                                                    DodajParametr(ZawiadomienieCmnd, "@idUb", idUb);
                                                    DodajParametr(ZawiadomienieCmnd, "@kodTyt", podlegeniadr["kodTyt"].ToString());
                                                    DodajParametr(ZawiadomienieCmnd, "@prawo", podlegeniadr["prawo"].ToString());
                                                    DodajParametr(ZawiadomienieCmnd, "@stniep", podlegeniadr["stniep"].ToString());

                                                    DataTable ZawiadomienieTab = new DataTable();
                                                    ZawiadomienieCmnd.Fill(ZawiadomienieTab);

                                                    // A single matching notice clears the RIA row. With
                                                    // no notice the row stays a candidate unless another
                                                    // coverage record clears it.
                                                    if (ZawiadomienieTab.Rows.Count > 0) //jak nie właczone to nie błąd
                                                    {
                                                        doUsuniecia.Add(bledneDokument);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (ObiektMaWartosc(podlegeniadr["dataod"]))
                                    {
                                        // mamy zakres
                                        DateTime dataod = DateTime.Parse(podlegeniadr["dataod"].ToString());
                                        // Parsed with the current culture, like dataod.
                                        DateTime datado = DateTime.Parse(podlegeniadr["datado"].ToString());

                                        DateTime poczatek_okresu_sprawdzania_ubezpieczalnosci =
                                            DateTime.Parse("1999.01.01");

                                        // The last condition requires dataod to fall at least one
                                        // day before datado. A record starting and ending on the
                                        // same day fails, while one ending the next day passes.
                                        if (dataod <= koniec_okresu_sprawdzania_ubezpieczalnosci &&
                                            dataod >= poczatek_okresu_sprawdzania_ubezpieczalnosci && dataod <= datado.AddDays(-1))
                                        {
                                            // No notice lookup is done here. Dates within the
                                            // range are enough.
                                            doUsuniecia.Add(bledneDokument);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The same row may be collected several times, once for each qualifying coverage
                // record. Removing an already removed row throws, and the catch below ignores
                // that.
                foreach (DataRow dr in doUsuniecia)
                {
                    try
                    {
                        BledneDokumenty.Rows.Remove(dr);
                    }
                    catch (Exception)
                    {
                        //usuwanie rekordu który nie istnieje 
                    }
                }

                // The rows still left keep the idUb and idPl columns next to ID_DOKUMENTU and TYP
                // when they are passed to the recorder with code 61102712.
                if ((BledneDokumenty.Rows.Count) > 0)
                {
                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61102712", opisBledu,
                                                           BledneDokumenty);
                }
            }

            // Also reached when the set holds no qualifying RIA documents.
            return true;
        }

        ///<summary>
        ///Jeżeli w zestawie jest więcej niż jeden dokument DRAMERO DRA2 / DRAMERO RCA2, to zgłasza błąd.
        ///</summary>
        public bool XF0111_1(string i_sKlasaBledu)
        {
            // Scopes both halves of the UNION to documents of this set.
            String KEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // Type tags that distinguish the two document kinds in the result rows.
            const Int32 ZUSDRA2 = 29;
            const Int32 ZUSRCA2 = 30;

            const String opisBledu = "Nie powinien istnieć więcej niż jeden Dokument DRAMERO DRA2 / DRAMERO RCA2";

            // Lists every DRA2 and RCA2 document of the set, matched by both NAZWA and the join.
            // UNION drops rows that repeat the same id and type.
            String SQLRIA = @"SELECT  C.ID_DOKUMENTU, " + ZUSDRA2 + @" AS TYP " +
                                  @"FROM DOKUMENT A, KEDU B, ZUSDRA2 C " +
                                  @"WHERE A.NAZWA = 'ZUSDRA2' " +
                                  @"  AND A.GUIDKEDU = B.GUIDKEDU " +
                                  @"  AND B.GUIDKEDU =" + KEDU +
                                  @" AND A.GUIDDOKUMENT = C.GUIDDOKUMENT " +
                                  @"UNION  " +
                                  @"SELECT C.ID_DOKUMENTU, " + ZUSRCA2 + @" AS TYP " +
                                  @"FROM DOKUMENT A, KEDU B, ZUSRCA2 C  " +
                                  @"WHERE A.NAZWA = 'ZUSRCA2' " +
                                  @"  AND A.GUIDKEDU = B.GUIDKEDU " +
                                  @"  AND B.GUIDKEDU =" + KEDU +
                                  @" AND A.GUIDDOKUMENT = C.GUIDDOKUMENT ";

            using (DbDataAdapter BledneDokumentyCmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQLRIA, Connection))
            {
                DataTable BledneDokumenty = new DataTable();
                BledneDokumentyCmnd.Fill(BledneDokumenty);

                // Two or more rows in total trigger the error, and all of them are reported. For
                // example, one DRA2 and one RCA2 give two rows and an error, while a single
                // document of either kind passes.
                if (BledneDokumenty.Rows.Count > 1)
                {
                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111101", opisBledu,
                                                           BledneDokumenty);
                }
            }

            // Zero or one such document is accepted.
            return true;
        }

        ///<summary>
        ///Jeżeli w zestawie jest pierwszorazowy raport DRAMERO DRA2 / DRAMERO RCA2 płatnika, 
        ///dla którego nie istnieje żaden raport rozliczeniowy DRAMERO DRA, to zgłasza błąd.
        ///</summary>
        public bool XF0112_1(string i_sKlasaBledu)
        {
            // Limits the DRA2 and RCA2 documents to this set. The ZUSDRA subqueries are not
            // limited by it.
            String KEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            const Int32 ZUSDRA2 = 29;
            const Int32 ZUSRCA2 = 30;

            // Reported together with every selected document under code 61111201.
            const String opisBledu = "Pierwszorazowy DRAMERO DRA2/ DRAMERO RCA2 należy przekazywać razem deklaracją rozliczeniową";

            // Selects DRA2 and RCA2 documents of the set with I_1 '01' whose payer id appears in
            // no ZUSDRA row. The correlated subquery returns that payer id only if some ZUSDRA row
            // anywhere has it, so any stored DRA for the payer clears the document.
            String SQLRIA =
                //ZUSDRA2
                @"SELECT A.ID_DOKUMENTU, " + ZUSDRA2 + @" AS TYP" +
                @" FROM ZUSDRA2 A, DOKUMENT B, KEDU C" +
                @" WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
                    @" AND B.GUIDKEDU = C.GUIDKEDU" +
                    @" AND C.GUIDKEDU =" + KEDU +
                @" AND A.I_1 = '01'" +
                    @" AND A.ID_PL_DRAMERO NOT IN
                        (                                         
                          SELECT D.ID_PL_DRAMERO 
                            FROM ZUSDRA D 
                            WHERE A.ID_PL_DRAMERO = D.ID_PL_DRAMERO  
                        )" +
              //ZUSRCA2
              @" UNION SELECT A.ID_DOKUMENTU, " + ZUSRCA2 + @" AS TYP" +
              @" FROM ZUSRCA2 A, DOKUMENT B, KEDU C" +
              @" WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
                  @" AND B.GUIDKEDU = C.GUIDKEDU" +
                  @" AND C.GUIDKEDU =" + KEDU +
              @" AND A.I_1 = '01'" +
                  @" AND A.ID_PL_DRAMERO NOT IN
                        (                                         
                          SELECT D.ID_PL_DRAMERO 
                            FROM ZUSDRA D 
                            WHERE A.ID_PL_DRAMERO = D.ID_PL_DRAMERO  
                        )"
                ;

            using (DbDataAdapter BledneDokumentyCmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQLRIA, Connection))
            {
                DataTable BledneDokumenty = new DataTable();
                BledneDokumentyCmnd.Fill(BledneDokumenty);


                // Any single row is an error. The rule does not count documents the way XF0111_1
                // does.
                if (BledneDokumenty.Rows.Count > 0)
                {

                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111201", opisBledu,
                                                           BledneDokumenty);
                }
            }

            // Reached when the set has no first-time DRA2 or RCA2 document, or when every one has
            // a DRA for its payer.
            return true;
        }

        ///<summary>
        ///Jeżeli w zestawie jest oświadczenie DRAMERO OSW z wypełnionym polem II.2, a w zestawie lub w danych w DRAMERO
        ///znajduje się dokument RIA, to zgłasza błąd.
        ///</summary>
        public bool XF0060_1(string i_sKlasaBledu)
        {
            // Scopes the OSW query and the in-set RIA query. The other two UNION parts are not
            // scoped by it.
            String KEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // The type tag written into the OSW rows that will be reported.
            const Int32 TYP_DOK = 26;

            const String opisBledu = @"Nie jest możliwe odwołanie oświadczenia o zamiarze przekazania raportów informacyjnych. " +
                                     "W danych w DRAMERO lub w zestawie znajduje się dokument RIA.";


            // sprawdzenie oświadczeń ZUSOSW
            string SQL1 = @"SELECT A.ID_DOKUMENTU, " + TYP_DOK + @" AS TYP" +
                          @" FROM ZUSOSW A, DOKUMENT B, KEDU C WHERE" +
                          @" A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
                          @" AND B.GUIDKEDU = C.GUIDKEDU" +
                          @" AND C.GUIDKEDU =" + KEDU +
                          @" AND A.II_2 IS NOT NULL" +
                          @" AND A.II_2 != ''" +
                          @" AND A.II_2 != 0";

            // Declared outside the using block so the OSW rows are still available for the error
            // call after their adapter is disposed.
            DataTable BledneDokumenty = new DataTable();
            // Set when the OSW query returned at least one row. The RIA lookup runs only in that
            // case.
            Boolean foundRIA = false;

            using (DbDataAdapter RIACmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQL1, Connection))
            {
                RIACmnd.Fill(BledneDokumenty);

                if (BledneDokumenty.Rows.Count > 0)
                {
                    foundRIA = true;
                }
            }

            // OSW RIA > ZUSRIA, RIA-OŚW, K_RIAOŚW
            if (foundRIA)
            {
                // Any RIA document in the set, any row of K_DOKZR_ZUSRIA, or any PLATN_OSWRIA row
                // with CZY_RIA_PLATNIK 'T' counts. The last two parts are filtered neither by set
                // nor by payer.
                string SQL2 = @"SELECT A.ID_DOKUMENTU AS ID FROM ZUSRIA A, DOKUMENT B, KEDU C WHERE" +
                          @" A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
                          @" AND B.GUIDKEDU = C.GUIDKEDU " +
                          @" AND C.GUIDKEDU =" + KEDU +
                          @" UNION
                            SELECT ID
                                   FROM K_DOKZR_ZUSRIA
                            UNION
                            SELECT ID
                                   FROM PLATN_OSWRIA
                                     WHERE CZY_RIA_PLATNIK = 'T'";

                using (DbDataAdapter RIA2Cmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQL2, Connection))
                {
                    DataTable RIA2Tab = new DataTable();
                    RIA2Cmnd.Fill(RIA2Tab);

                    // A single row from any part is enough for the error.
                    if (RIA2Tab.Rows.Count > 0)
                    {
                        // The recorded rows are the OSW documents from the first query, not the
                        // RIA rows just found.
                        return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "65006001", opisBledu,
                                                            BledneDokumenty);
                    }
                }
            }
            // Reached when no qualifying OSW exists or when no RIA data is found.
            return true;
        }

        ///<summary>
        ///Jeżeli w danych na platformie i w zestawie brak dokumentów rozliczeniowych DRAMERO DRA CZ II, DRAMERO Raport cz. II za dany rok lub brak 
        ///dokumentu DRAMERO DRA2 na danych nierozliczeniowych za dany rok i dany NIP płatnika składek i ubezpieczony ma składki za dany rok w rozliczeniu rocznym
        ///to nie można wykorzystać danych za wskazany rok składkowy.
        ///</summary>
        public bool XF0113_1(string i_sKlasaBledu)
        {
            // Scopes the three settlement queries and the DRA2 and RCA2 parts of the annual query.
            // PLATN_DRA2RCA2 is not scoped by it.
            String KEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

            // Type tags written into the result rows of the three UNION parts.
            const Int32 ZUSDRA = 4;
            const Int32 ZUSRCA = 5;
            const Int32 ZUSRZA = 642;

            const String opisBledu = @"W danych z DRAMERO brak dokumentów rozliczeniowych  DRAMERO DRA cz. II, DRAMERO Raport cz. II";

            // Gathers DRA documents with the I_2_2 date and X_1_1 code, and RCA and RZA documents
            // with the header I_1_2 date and each block's III_B_1_1 code. An RCA or RZA document
            // therefore yields one row per distinct code, because UNION removes repeated rows.
            String SQLRIA = @"SELECT A.ID_DOKUMENTU, " + ZUSDRA + @" AS TYP, A.I_2_2 data, A.X_1_1 kod_tyt" +
                                  @" FROM ZUSDRA A, DOKUMENT B, KEDU C WHERE " +
                                  @" A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                                  @" AND B.GUIDKEDU = C.GUIDKEDU " +
                                  @" AND C.GUIDKEDU =" + KEDU +

            @" UNION " +
            @"SELECT A.ID_DOKUMENTU, " + ZUSRCA + @" AS TYP, A.I_1_2 data, D.III_B_1_1 kod_tyt" +
            @" FROM ZUSRCA A, DOKUMENT B, KEDU C, ZUSRCA_III D WHERE" +
            @" A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
            @" AND B.GUIDKEDU = C.GUIDKEDU " +
            @" AND C.GUIDKEDU =" + KEDU +
            @" AND A.GUIDDOKUMENT = D.GUIDDOKUMENT" +

            @" UNION " +
            @"SELECT A.ID_DOKUMENTU, " + ZUSRZA + @" AS TYP, A.I_1_2 data, D.III_B_1_1 kod_tyt" +
            @" FROM ZUSRZA A, DOKUMENT B, KEDU C, ZUSRZA_III D WHERE" +
            @" A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
            @" AND B.GUIDKEDU = C.GUIDKEDU " +
            @" AND C.GUIDKEDU =" + KEDU +
            @" AND A.GUIDDOKUMENT = D.GUIDDOKUMENT";

            using (DbDataAdapter BledneDokumentyCmnd = RegulySkrosneBazyObj.CreateDataAdapter(SQLRIA, Connection))
            {
                DataTable BledneDokumenty = new DataTable();
                BledneDokumentyCmnd.Fill(BledneDokumenty);

                // Without settlement documents in the set there is nothing to check.
                if (BledneDokumenty.Rows.Count == 0)
                {
                    return true;
                }

                foreach (DataRow dataRow in BledneDokumenty.Rows)
                {
                    // DataRow returns DBNull, never null, for missing values, so the kod_tyt test
                    // always passes. Rows without a date are skipped before DateTime.Parse below.
                    if (ObiektMaWartosc(dataRow["data"]) && dataRow["kod_tyt"] != null)
                    {

                        // rokSkl is the year of the document date. dataZU parses the same text
                        // again as a full date for the comparison with granica.
                        String rokSkl = DateTime.Parse(dataRow["data"].ToString()).Year.ToString();
                        DateTime dataZU = DateTime.Parse(dataRow["data"].ToString());
                        String kod_tyt = dataRow["kod_tyt"].ToString().Trim();

                        //pobranie parametru
                        String granica_lat;
                        // Read again for every row. Failure returns false without recording an
                        // error.
                        if (!fs_DajParamW("MDG_PLUS_MC_OD", "D", DateTime.Now, out granica_lat))
                        {
                            return false;
                        }

                        DateTime granica;
                        // Requires the exact yyyy-MM-dd form under the class's culture. Any other
                        // text returns false.
                        if (!DateTime.TryParseExact(granica_lat, "yyyy-MM-dd", culture, DateTimeStyles.None,
                                                    out granica))
                        {
                            return false;
                        }

                        // The conditions look for a dictionary row with GRP_ID_GRUPY equal to 3
                        // and the row's trimmed title code.
                        var warunki = new List<SlownikiXml_ns.cWarunek>();
                        warunki.Insert(0, new SlownikiXml_ns.cWarunek("GRP_ID_GRUPY", SlownikiXml_ns.eOperator.rowny, "3"));
                        warunki.Insert(0, new SlownikiXml_ns.cWarunek("GRP_KOD_TYT_UB", SlownikiXml_ns.eOperator.rowny, kod_tyt));

                        // Both conditions are needed: the code must be in that dictionary group,
                        // and the document date must be strictly before granica. A date equal to
                        // granica skips the annual check.
                        if (SlownikiXml_ns.SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10065), warunki) && dataZU < granica)
                        {
                            //sprawdzanie czy mamy dokumenty RA.
                            string SQL2 = @"SELECT A.ID FROM PLATN_DRA2RCA2 A WHERE " +
                                                @"A.I_ROK_PODST_SKL = " + rokSkl + @" AND A.III_PRZYCHOD_DZIAL >= 0 AND A.III_NAJN_PODSTAWA > 0
                                                    AND A.I_ID_DEKLARACJI >= 1 " +
                                                @" AND A.I_ID_DEKLARACJI < 40 " +
                                            @"UNION SELECT A.ID_DOKUMENTU
                                                  FROM ZUSDRA2 A, DOKUMENT B, KEDU C
                                                 WHERE     A.GUIDDOKUMENT = B.GUIDDOKUMENT
                                                       AND B.GUIDKEDU = C.GUIDKEDU
                                                       AND C.GUIDKEDU =" + KEDU +
                                                          "   AND A.I_2 = " + rokSkl +
                                                          "   AND A.III_1 >= 0 AND A.III_2 > 0" +
                                                          "   AND A.I_1 >= 1 " +
                                                           "   AND A.I_1 < 40 " +
                            @"UNION SELECT A.ID_DOKUMENTU
                                  FROM ZUSRCA2 A, DOKUMENT B, KEDU C
                                 WHERE     A.GUIDDOKUMENT = B.GUIDDOKUMENT
                                       AND B.GUIDKEDU = C.GUIDKEDU
                                       AND C.GUIDKEDU =" + KEDU +
                                        "   AND A.I_2 = " + rokSkl +
                                        "   AND A.III_1 >= 0 AND A.III_2 > 0" +
                                        "   AND A.I_1 >= 1 " +
                                           "   AND A.I_1 < 40  ";

                            using (DbDataAdapter dataAdapterWartosciDRAMERO = RegulySkrosneBazyObj.CreateDataAdapter(SQL2, Connection))
                            {
                                DataTable dataTableWartosciDRAMERO = new DataTable();
                                dataAdapterWartosciDRAMERO.Fill(dataTableWartosciDRAMERO);

                                // When no annual data exists, the rule fails at once for the first
                                // qualifying row, and later rows are not examined.
                                if (dataTableWartosciDRAMERO.Rows.Count == 0)
                                {
                                    // Copy keeps BledneDokumenty intact. Every row of the first
                                    // query is reported, not only the row that failed, and only
                                    // ID_DOKUMENTU and TYP are left in it.
                                    DataTable dramero_fin = BledneDokumenty.Copy();
                                    dramero_fin.Columns.Remove("kod_tyt");
                                    dramero_fin.Columns.Remove("data");
                                    return f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "61111301", opisBledu, dramero_fin);
                                }
                            }
                        }
                    }
                }
            }


            // Reached when no row met the dictionary and date conditions, or when each one that
            // did found annual data.
            return true;
        }

        /// <summary>
        /// Adds one named parameter to the adapter's select command through the provider-neutral
        /// IDbCommand interface, so it works for whatever adapter type RegulySkrosneBazyObj
        /// returns. The name must match a placeholder in the query text, and the call must come
        /// before Fill.
        /// </summary>
        private static void DodajParametr(DbDataAdapter adapter, String nazwa, Object wartosc)
        {
            // DbDataAdapter implements IDbDataAdapter, so the cast reaches the select command that
            // Fill runs.
            IDbCommand polecenie = ((IDbDataAdapter)adapter).SelectCommand;
            IDbDataParameter parametr = polecenie.CreateParameter();
            parametr.ParameterName = nazwa;
            // A null value becomes DBNull.Value, because the provider does not accept a null
            // parameter value.
            parametr.Value = wartosc ?? DBNull.Value;
            polecenie.Parameters.Add(parametr);
        }

    }
}
