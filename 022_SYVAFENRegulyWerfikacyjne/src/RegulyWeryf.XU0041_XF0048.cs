/*
 * Checks the reports in one KEDU bundle against the payer's insured-person coverage records and
 * writes errors to the bundle's error table. XU0041_All runs one of four variants picked by
 * i_sProc, which differ in the IN/NOT IN identifier filter, the extra DOKROZL_RAPORT sources and
 * whether K_ZUSZWUA matches are kept or skipped. Each error row lists locations (document, type,
 * block) collected in a DataTable, and DodajNoweMiejsce removes duplicates through a shared key
 * dictionary. XF0048_1 finds insured blocks repeated within the RCA reports of the bundle and
 * flags those marked both as registration and as correction. Both methods return true when nothing
 * was recorded and false once an error was saved.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.BAZAINFO;
using SYVAFEN.REGWER;
using SYVAFEN.SHEMATYWYLICZ;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Returns true early whenever a precondition for the check is not met, so only a bundle
        /// with exactly one distinct report header gets to the coverage comparison; the variants
        /// XU0041_1 to XU0041_4 share every step except the branches that test i_sProc.
        /// </summary>
        public bool XU0041_All(string i_sKlasaBledu, string i_sProc)
        {
            // Report type codes; they are written into the TYP column of the location rows and of
            // the first query, and the DataView below relies on none of them.
            int TypRaportu_DRA = 4;
            int TypRaportu_RSA = 8;
            int TypRaportu_RCA = 5;
            int TypRaportu_RZA = 642;
            // Type code used for location rows that point at an insured person rather than at a
            // report block.
            int TypUbezpieczonego = 653;
            
            // Formatted bundle GUID, pasted straight into every WHERE clause below as the
            // C.GUIDKEDU value.
            string sIdKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            bool bWynik = true;
            string sDataWeryf = "";
            // The first query runs only when parameter ZDR_ROZLICZROK_OD is found; sDataWeryf then
            // holds the date the later Substring(5, 2) reads, e.g. "2024-01-01" gives month "01".
            if (fs_DajParamW("ZDR_ROZLICZROK_OD", "D", DateTime.Now, out sDataWeryf))
            {
                // Title codes from the three groups are merged into one list; each entry carries
                // its own date window for the OR filter below.
                List<KodTytulu> tytulyLista = f_PobierzKodyTytZGrupy(sl_dajIdGrupy("ZDR_DZGOSP"));
                tytulyLista.AddRange(f_PobierzKodyTytZGrupy(sl_dajIdGrupy("ZDR_DZGOSP_WYJ")));
                tytulyLista.AddRange(f_PobierzKodyTytZGrupy(sl_dajIdGrupy("ZDR_DZBEZOPOD")));

                // Picks DRA documents of this bundle whose X_2..X_5 are all zero or null, whose
                // period is on or after sDataWeryf and in the same calendar month, and which have
                // X_1_1 and XII_1 filled; any such row makes the whole rule pass.
                string sSQLDane = "SELECT A.ID_DOKUMENTU, " + TypRaportu_DRA + " AS TYP, A.I_2_1 IdentNumer, A.I_2_2 IdentOkres " +
                     "FROM ZUSDRA A, DOKUMENT B, KEDU C WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = "+ sIdKedu +
                     " AND IFNULL(A.X_2, 0) = 0  AND IFNULL(A.X_3, 0) = 0  AND IFNULL(A.X_4, 0) = 0  AND IFNULL(A.X_5, 0) = 0 " + 
                     " AND strftime('%Y-%m-%d', A.I_2_2) >= '" + sDataWeryf + "' AND strftime('%m', A.I_2_2) = '" + sDataWeryf.Substring(5, 2) + "'" +
                     " AND A.X_1_1 IS NOT NULL  AND A.XII_1 IS NOT NULL ";

                // With an empty title list no code filter is appended, so every DRA row matching
                // the base conditions counts.
                if (tytulyLista.Count > 0)
                {
                    sSQLDane += " AND (";
                    foreach (KodTytulu tytul in tytulyLista)
                    {
                        // Each code adds "code AND from-date [AND to-date] OR"; AND binds tighter
                        // than OR in SQL, so each code's conditions stay grouped without extra
                        // parentheses.
                        sSQLDane += " A.X_1_1 = '" + tytul.kodTytulu + "' AND strftime('%Y-%m-%d', A.I_2_2) >= '" + tytul.dataOd + "'" +
                        (tytul.dataDo != "" ? " AND strftime('%Y-%m-%d', A.I_2_2)  <= '" + tytul.dataDo + "' OR" : " OR");
                    }
                    // Drops the trailing "OR" left by the last loop pass; " ... OR" becomes " ...
                    // " before the closing parenthesis.
                    sSQLDane = sSQLDane.Remove(sSQLDane.Length - 2);
                    sSQLDane += ")";
                }

                DbDataAdapter dbDataAdapter = RegulySkrosneBazyObj.CreateDataAdapter(sSQLDane, Connection);

                using (dbDataAdapter)
                {
                    DataTable dtKedu = new DataTable();
                    //wypelnienie DataTable / kolumn
                    dbDataAdapter.Fill(dtKedu);


                    // Any matching DRA row ends the rule as passed, before any of the later checks
                    // run.
                    if (dtKedu.Rows.Count > 0)
                    {
                        return true;
                    }
                }
            }

            // Allowed identifier values from the SZND_ZAKRES_OD column; they become the list
            // inside the IN clause built next.
            List<string> lIleBylo = sl_DajZakresyKolumna("", "", "", "", "", "", "SZND_ZAKRES_OD");

            string sIleBylo = "  IN (";
            // Variants 3 and 4 look at identifier numbers outside the list, variants 1 and 2 at
            // those inside it.
            if (i_sProc == "XU0041_3" || i_sProc == "XU0041_4")
            {
                sIleBylo = " NOT IN (";
            }

            int liczbalist = 0;
            // Joins the values with commas; liczbalist only decides whether a separator goes
            // before the current value, e.g. 1, 2, 3 gives " IN (1,2,3)".
            using (var enumerator = lIleBylo.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (liczbalist > 0)
                    {
                        sIleBylo += ",";
                    }
                    sIleBylo += enumerator.Current;
                    liczbalist++;
                }
            }
            sIleBylo += ")";

            //sprawdzenie czy na KEDU istnieja dokumenty (bez numerów kompletu wszystkie)
            string sSQL = "SELECT COUNT(*) FROM ZUSDRA A, DOKUMENT B, KEDU C  WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU = " + sIdKedu + " AND  (PODNR_KOMPLETU = 0 OR PODNR_KOMPLETU is NULL ) AND  A.I_2_1 " + sIleBylo;

            using (DbCommand dbCommand = Connection.CreateCommand())
            {
                dbCommand.CommandText = sSQL;

                // With no DRA document of this bundle that has a zero or null PODNR_KOMPLETU and a
                // matching identifier, there is nothing to compare and the rule passes.
                if (Convert.ToInt32(dbCommand.ExecuteScalar()) == 0)
                    return true;
            }


            //sprawdzenie raportow
            sSQL = "SELECT A.I_1_1 AS ID_NUMER, A.I_1_2 AS ID_OKRES, A.ID_PL_DRAMERO AS ID_PL_DRAMERO,TKL FROM ZUSRSA A, DOKUMENT B, KEDU C "
                + " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU = " + sIdKedu + " AND A.I_1_1 " + sIleBylo +
                " UNION "
                + "SELECT A.I_1_1, A.I_1_2, A.ID_PL_DRAMERO,TKL FROM ZUSRCA A, DOKUMENT B, KEDU C "
                + " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU = " + sIdKedu + " AND A.I_1_1 " + sIleBylo +
                " UNION "
                + "SELECT A.I_1_1, A.I_1_2, A.ID_PL_DRAMERO,TKL FROM  ZUSRZA A, DOKUMENT B, KEDU C "
                + " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU = " + sIdKedu + " AND A.I_1_1 " + sIleBylo +
                " UNION "
                + "SELECT A.I_2_1, A.I_2_2, A.ID_PL_DRAMERO,TKL FROM ZUSDRA A, DOKUMENT B, KEDU C "
                + " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU = " + sIdKedu + " AND A.I_2_1 " + sIleBylo;

            // This adapter is reused for three queries by swapping SelectCommand.CommandText; each
            // Fill goes into a different table.
            var dbDataAdapter1 = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection);
            using (dbDataAdapter1)
            {
                var dtKedu = new DataTable();

                //wypelnienie DataTable / kolumn
                dbDataAdapter1.Fill(dtKedu);

                #region Pobranie danych naglowka

                // UNION merges identical header rows from RSA, RCA, RZA and DRA, so several
                // reports with the same identifier, period, payer and TKL count as one row; any
                // difference yields more rows and the rule is skipped.
                if (dtKedu.Rows.Count != 1)
                {
                    return true;
                }

                // A header without identifier, period or payer cannot drive the period and payer
                // lookups below, so the rule passes.
                if (!ObiektMaWartosc(dtKedu.Rows[0]["ID_NUMER"]) || !ObiektMaWartosc(dtKedu.Rows[0]["ID_OKRES"]) ||
                    !ObiektMaWartosc(dtKedu.Rows[0]["ID_PL_DRAMERO"]))
                {
                    return true;
                }

                int iIdNumer = Convert.ToInt32(dtKedu.Rows[0]["ID_NUMER"]);
                string sNumerZ = iIdNumer.ToString() ;
                // Keeps the first 10 characters of the period value, so it needs at least 10
                // characters.
                string sOkresDRAMERO = dtKedu.Rows[0]["ID_OKRES"].ToString().Remove(10);
                string sPlatnik = dtKedu.Rows[0]["ID_PL_DRAMERO"].ToString();
                string sTKL = dtKedu.Rows[0]["TKL"].ToString();

                // When SparawdzZerowoscNumeru reports true for the identifier number, the rule
                // passes without checking coverage.
                if (SparawdzZerowoscNumeru(sNumerZ))
                {
                    return true;
                }
                #region sprawdzenie dat

                // Stay at default(DateTime) unless the parser below sets them; its return value is
                // not checked.
                DateTime dOdOkresK = default(DateTime);
                DateTime dDoOkresK = default(DateTime);

                // Rebuilds the period as month followed by year: "2024-05-01" gives "05" + "2024"
                // = "052024", which the parser turns into the first and last day passed back by
                // ref.
                f_sIdOkresu_bTryParsePoczKon(sOkresDRAMERO.Remove(7).Remove(0, 5) + sOkresDRAMERO.Remove(4), ref dOdOkresK, ref dDoOkresK);
                
                #endregion
                #endregion

                #region cecha platnika i zakresy
                //cecha platnika
                string sCechaPl = "";
                // The payer feature stays an empty string when the column is null; its length
                // later selects which title-code check applies.
                string sSQLCPl = "SELECT CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + sPlatnik;

                using (DbCommand dbCommand = Connection.CreateCommand())
                {

                    dbCommand.CommandText = sSQLCPl;
                    object oCechaPl = dbCommand.ExecuteScalar();
                    if (ObiektMaWartosc(oCechaPl))
                    {
                        sCechaPl = Convert.ToString(oCechaPl);
                    }
                }
                #endregion

                #region Pobranie Miejsca wystapienia
                // Shared with DodajNoweMiejsce so each location is added to dt_InLista only once,
                // however many insured rows point at it.
                var miejscaKeys = new Dictionary<string, Int16>();//podzial danych aby nie sprawdzac do zwyklych

                var dtMiejsca = new DataTable();
                var dtZUSR = new DataTable();
                var dt_InLista = new DataTable();

                // Layout of the error location rows; string values given to Rows.Add are converted
                // into these Int64 columns by the DataTable.
                dt_InLista.Columns.Add("ID_DOKUMENTU", System.Type.GetType("System.Int64"));
                dt_InLista.Columns.Add("TYP", System.Type.GetType("System.Int64"));
                dt_InLista.Columns.Add("ID_BLOKU", System.Type.GetType("System.Int64"));
                // Select-list fragments for the location query: block tables use ID_BLOKU, the
                // DOKROZL_RAPORT sources use ID, and DRA has no block, so its ID_BLOKU is NULL and
                // its title code comes from X_1_x.
                string sIDBloku = " AS TYP, D.ID_BLOKU AS ID_BLOKU, D.ID_UB_DRAMERO AS ID_UB_DRAMERO, D.III_B_1_1 KOD_TYTUB, D.III_B_1_2 EM_I_RENT, D.III_B_1_3 NIEPEL";
                string sIDBloku2 = " AS TYP, D.ID AS ID_BLOKU, D.ID_UB_DRAMERO AS ID_UB_DRAMERO, D.III_B_1_1 KOD_TYTUB, D.III_B_1_2 EM_I_RENT, D.III_B_1_3 NIEPEL";
                string sIDBloku3 = " AS TYP, NULL AS ID_BLOKU, A.ID_UB_DRAMERO AS ID_UB_DRAMERO, A.X_1_1 KOD_TYTUB, A.X_1_2 EM_I_RENT, A.X_1_3 NIEPEL";
                string sWspolne1 = " A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND  C.GUIDKEDU = " + sIdKedu ;
                // sWspolne2 is built from sWspolne1 before the DRA-specific I_2_1 filter is
                // appended, so block tables filter on A.I_1_1 and DRA rows on A.I_2_1; swapping
                // these two lines would mix both filters.
                string sWspolne2 = sWspolne1 + " AND D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.I_1_1" + sIleBylo;
                sWspolne1 += " AND A.I_2_1" + sIleBylo;
                // Matches DOKROZL_RAPORT rows by this header's TKL, with quotes doubled, and links
                // each D row to its report by either document id.
                string sSQLDane2 = " A.TKL = '" + sTKL.Replace("'", "''") + "' AND (D.ID_DOKUMENT = A.ID_DOKUMENT OR D.ID_DOK_DRAMERO = A.ID_DOK_DRAMERO)";

                // Every block and DRA row of the bundle is given a Kol rank (RCA 1, RZA 2, RSA 3,
                // DRA 9, and 5 or 6 for the extra sources); the view below sorts on it to choose
                // one representative report.
                sSQL = "SELECT A.ID_DOKUMENTU AS ID_DOKUMENTU, 3 AS Kol," + TypRaportu_RSA + sIDBloku + " FROM ZUSRSA_III D , ZUSRSA A, DOKUMENT B, KEDU C WHERE " + sWspolne2
                     + " UNION "
                     + "SELECT A.ID_DOKUMENTU AS ID_DOKUMENTU, 1 AS Kol," + TypRaportu_RCA + sIDBloku + " FROM ZUSRCA_III D , ZUSRCA A, DOKUMENT B, KEDU C WHERE " + sWspolne2
                     + " UNION "
                     + "SELECT A.ID_DOKUMENTU AS ID_DOKUMENTU, 2 AS Kol," + TypRaportu_RZA + sIDBloku + " FROM ZUSRZA_III D , ZUSRZA A, DOKUMENT B, KEDU C WHERE " + sWspolne2
                     + " UNION "
                     + "SELECT A.ID_DOKUMENTU AS ID_DOKUMENTU, 9 AS Kol," + TypRaportu_DRA + sIDBloku3 + " FROM ZUSDRA A, DOKUMENT B, KEDU C WHERE " + sWspolne1;

                // Only variants 3 and 4 also take locations from the UBEZP_SKLAD and UBEZP_SWIAD
                // rows tied to DOKROZL_RAPORT.
                if (i_sProc == "XU0041_3" || i_sProc == "XU0041_4")
                {
                    sSQL = sSQL
                        + " UNION "
                        + "SELECT A.ID AS ID_DOKUMENTU, 5 AS Kol," + TypRaportu_RCA + sIDBloku2 + " FROM UBEZP_SKLAD D , DOKROZL_RAPORT A WHERE " + sSQLDane2
                        + " UNION "
                        + "SELECT A.ID AS ID_DOKUMENTU, 6 AS Kol," + TypRaportu_RCA + sIDBloku2 + " FROM UBEZP_SWIAD D , DOKROZL_RAPORT A WHERE " + sSQLDane2;
                }

                dbDataAdapter1.SelectCommand.CommandText = sSQL;
                //wypelnienie DataTable / kolumn
                    dbDataAdapter1.Fill(dtMiejsca);
                    // Loads the payer's coverage rows that overlap the period (start no later than
                    // its last day, end after its first day or open) and drops every row whose
                    // insured id and three-part title code already appear in a block or DRA entry
                    // of the bundle.
                    sSQL =
                        "SELECT DISTINCT ID_UBEZPIECZONY, ID_UB_DRAMERO, " +
                        "EMER_PODLEGANIE, " +
                        "RENT_PODLEGANIE, " +
                        "CHOR_PODLEGANIE, " +
                        "WYP_PODLEGANIE, " +
                        "ZDROW_PODLEGANIE, " +
                        "DATAOD, DATADO, KODTYTUB, PRDOEM, STNIEP " +
                        "FROM UBEZP_PODLEGANIE P WHERE P.ID_PL_DRAMERO = " + sPlatnik + " AND P.DATAOD <= DATETIME('" + dDoOkresK.ToString("yyyy-MM-dd") + "') AND (P.DATADO > DATETIME('" + dOdOkresK.ToString("yyyy-MM-dd") + "') OR P.DATADO IS NULL) "
                        + "AND NOT EXISTS ( SELECT 1 FROM ZUSRSA_III D,ZUSRSA A, DOKUMENT B, KEDU C WHERE D.ID_UB_DRAMERO=P.ID_UB_DRAMERO AND D.III_B_1_1=P.KODTYTUB AND D.III_B_1_2=P.PRDOEM AND D.III_B_1_3 = P.STNIEP AND " + sWspolne2 + ")"
                        + " AND NOT EXISTS ( SELECT 1 FROM ZUSRCA_III D,ZUSRCA A, DOKUMENT B, KEDU C WHERE D.ID_UB_DRAMERO=P.ID_UB_DRAMERO AND D.III_B_1_1=P.KODTYTUB AND D.III_B_1_2=P.PRDOEM AND D.III_B_1_3 = P.STNIEP AND " + sWspolne2 + ")"
                        + " AND NOT EXISTS ( SELECT 1 FROM ZUSRZA_III D,ZUSRZA A, DOKUMENT B, KEDU C WHERE D.ID_UB_DRAMERO=P.ID_UB_DRAMERO AND D.III_B_1_1=P.KODTYTUB AND D.III_B_1_2=P.PRDOEM AND D.III_B_1_3 = P.STNIEP AND " + sWspolne2 + ")"
                        + " AND NOT EXISTS ( SELECT 1 FROM ZUSDRA A, DOKUMENT B, KEDU C WHERE A.ID_UB_DRAMERO=P.ID_UB_DRAMERO AND A.X_1_1=P.KODTYTUB AND A.X_1_2=P.PRDOEM AND A.X_1_3 = P.STNIEP AND " + sWspolne1 + ")";

                    // Variants 3 and 4 also drop coverage rows already present in the two
                    // DOKROZL_RAPORT sources, matching the extra locations added above.
                    if (i_sProc == "XU0041_3" || i_sProc == "XU0041_4")
                    {
                        sSQL += " AND NOT EXISTS ( SELECT 1 FROM UBEZP_SWIAD D,DOKROZL_RAPORT A WHERE D.ID_UB_DRAMERO=P.ID_UB_DRAMERO AND D.III_B_1_1=P.KODTYTUB AND D.III_B_1_2=P.PRDOEM AND D.III_B_1_3 = P.STNIEP AND " + sSQLDane2 + ")"
                                + " AND NOT EXISTS ( SELECT 1 FROM UBEZP_SKLAD D,DOKROZL_RAPORT A WHERE D.ID_UB_DRAMERO=P.ID_UB_DRAMERO AND D.III_B_1_1=P.KODTYTUB AND D.III_B_1_2=P.PRDOEM AND D.III_B_1_3 = P.STNIEP AND " + sSQLDane2 + ")";
                    }

                    dbDataAdapter1.SelectCommand.CommandText = sSQL;
                    dbDataAdapter1.Fill(dtZUSR);

                    // Null coverage flags are set to "N" so the string comparisons in the main
                    // condition treat a missing flag like an explicit "N".
                    foreach (DataRow row in dtZUSR.Rows)
                    {
                        //korekta oznaczen ubezp (z  null na N)
                        
                        if (!ObiektMaWartosc(row["EMER_PODLEGANIE"]))
                        {
                            row["EMER_PODLEGANIE"] = "N";
                        }
                        if (!ObiektMaWartosc(row["RENT_PODLEGANIE"]))
                        {
                            row["RENT_PODLEGANIE"] = "N";
                        }
                        if (!ObiektMaWartosc(row["CHOR_PODLEGANIE"]))
                        {
                            row["CHOR_PODLEGANIE"] = "N";
                        }
                        if (!ObiektMaWartosc(row["WYP_PODLEGANIE"]))
                        {
                            row["WYP_PODLEGANIE"] = "N";
                        }
                        if (!ObiektMaWartosc(row["ZDROW_PODLEGANIE"]))
                        {
                            row["ZDROW_PODLEGANIE"] = "N";
                        }
                        
                    }
                    // Sorted by Kol descending, so the first row is the DRA entry when one exists,
                    // otherwise the highest-ranked block row.
                    var foundRows = new DataView(dtMiejsca);
                    foundRows.RowFilter = "";
                    foundRows.Sort = "Kol DESC";
                    // Set once the representative report has been added, so it is written at most
                    // once however many insured rows qualify.
                    bool clear = false;
                    #endregion

                    #region Pobranie z XML
                    var row_firstZgloszenie = default(object[]);

                    // Walks the coverage rows from last to first; rows are only read, never
                    // removed, so the direction just sets the order of location rows.
                    for (int rowIter = dtZUSR.Rows.Count - 1; rowIter >= 0; rowIter--)
                    {
                        //Wyjêcie pojedynczego wiersza
                        DataRow row_Single = dtZUSR.Rows[rowIter];

                        //sprawdzenie czy dany ubezpieczony/tkl jest na ktorymkolwiek raporcie
                        sSQL = "SELECT COUNT(*) FROM K_ZUSZWUA WHERE ID_UB_DRAMERO =" + row_Single["ID_UB_DRAMERO"].ToString() + " AND IV_1_1 ='" + row_Single["KODTYTUB"].ToString().Replace("'", "''") + "' AND IV_1_2 ='" + row_Single["PRDOEM"].ToString().Replace("'", "''") + "' AND IV_1_3 ='" + row_Single["STNIEP"].ToString().Replace("'", "''") + "' AND ID_PL_DRAMERO =" + sPlatnik;
                        using (DbCommand dbCommand = Connection.CreateCommand())
                        {
                            dbCommand.CommandText = sSQL;
                            // Counts K_ZUSZWUA entries for this insured id, title code parts and
                            // payer.
                            object oIleJestWKorektach = dbCommand.ExecuteScalar();
                            if (ObiektMaWartosc(oIleJestWKorektach))
                            {
                                // Variants 1 and 3 keep only coverage rows with no K_ZUSZWUA
                                // entry; variants 2 and 4 keep only rows with at least one.
                                if ((i_sProc.Equals("XU0041_1")) || (i_sProc.Equals("XU0041_3")))
                                {
                                    if (Convert.ToInt32(oIleJestWKorektach) > 0) //w korektach jest - zezwol na dodanie
                                        continue;
                                }

                                if ((i_sProc.Equals("XU0041_2")) || (i_sProc.Equals("XU0041_4")))
                                {
                                    if (Convert.ToInt32(oIleJestWKorektach) == 0) //nie ma w korektach - zezwol na dodanie
                                        continue;
                                }
                            }
                            else
                            {
                                // A null count skips the row for every variant.
                                continue;
                            }
                        }

                        // Title-code check without the payer feature; it decides the branch below
                        // only when the payer has no feature.
                        bool cechaUb = sl_bSprawdzBRUZakresRoz("", "", row_Single["KODTYTUB"].ToString());
                        bool cechaPlat = false;

                        if (sCechaPl.Length > 0)
                        {
                            cechaPlat = sl_bSprawdzBRUZakresRoz("",sCechaPl, row_Single["KODTYTUB"].ToString());
                            // Identifier numbers 1 to 39 skip codes the check accepts and numbers
                            // above 39 skip codes it rejects; e.g. number 40 with a false result
                            // skips the row, while numbers of zero or below never skip here.
                            if((iIdNumer>=1 && iIdNumer<=39) && cechaPlat)
                            {
                                continue;
                            }
                            else if((iIdNumer>39) && !cechaPlat)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if((iIdNumer>=1 && iIdNumer<=39) && cechaUb != false)
                            {
                                continue;
                            }
                            else if((iIdNumer>39) && !cechaUb)
                            {
                                continue;
                            }
                        }

                        // Goes on when the code fails check "1", any of the four listed flags is
                        // not "N", or the ZDROW flag is "N", and additionally, for a payer with a
                        // feature, the code fails both the feature check and the "9" check.
                        if ((!sl_bSprawdzBezBRU(row_Single["KODTYTUB"].ToString(), dDoOkresK.ToString("yyyy-MM-dd"), dOdOkresK.ToString("yyyy-MM-dd"), "", "1", "")
                            || (row_Single["EMER_PODLEGANIE"].ToString() != "N") || (row_Single["RENT_PODLEGANIE"].ToString() != "N") || (row_Single["CHOR_PODLEGANIE"].ToString() != "N") || (row_Single["WYP_PODLEGANIE"].ToString() != "N") || (row_Single["ZDROW_PODLEGANIE"].ToString() == "N"))
                            && ((sCechaPl.Length <= 0) || (!sl_bSprawdzBezBRU(row_Single["KODTYTUB"].ToString(), dDoOkresK.ToString("yyyy-MM-dd"), dOdOkresK.ToString("yyyy-MM-dd"), sCechaPl, "0", "") && !sl_bSprawdzBezBRU(row_Single["KODTYTUB"].ToString(), dDoOkresK.ToString("yyyy-MM-dd"), dOdOkresK.ToString("yyyy-MM-dd"), "9", "0", ""))))
                        {
                            // Goes on when the coverage has no end date, the code fails check "2",
                            // or the period starts in December and ends exactly on the coverage
                            // end date.
                            if(!ObiektMaWartosc(row_Single["DATADO"]) || !sl_bSprawdzBezBRU(row_Single["KODTYTUB"].ToString(), dDoOkresK.ToString("yyyy-MM-dd"),dOdOkresK.ToString("yyyy-MM-dd"),"","2","") || (dOdOkresK.Month == 12 && dDoOkresK == Convert.ToDateTime(row_Single["DATADO"])))
                            {
                                // Leaves out coverage that starts and ends on the same date; rows
                                // missing either date still go on.
                                if(!ObiektMaWartosc(row_Single["DATAOD"]) || !ObiektMaWartosc(row_Single["DATADO"]) || (Convert.ToDateTime(row_Single["DATAOD"]) != Convert.ToDateTime(row_Single["DATADO"])))
                                {
                                    if (foundRows.Count > 0)
                                    {
                                        //wybranie pierwszego rekordu z listy dostepnych ZGLOSZEN na raportach
                                        DataRowView Row_View = foundRows[0];
                                        // The representative report is stored as document id and
                                        // type only, so its ID_BLOKU column stays empty.
                                        object[] values = new object[] { Row_View["ID_DOKUMENTU"].ToString(), Row_View["TYP"].ToString() };
                                        row_firstZgloszenie = values;

                                        if (clear == false)
                                        {
                                            DodajNoweMiejsce(dt_InLista, row_firstZgloszenie, miejscaKeys);
                                            clear = true;
                                        }
                                    }
                                    //Wyznaczenie "miejsca dokumentu"

                                    bool bIDUb = false;
                                    int iIdUbChek = 0;
                                    //jesli ID_UBEZPIECZ to w to
                                    if (ObiektMaWartosc(row_Single["ID_UBEZPIECZONY"]) && int.TryParse(row_Single["ID_UBEZPIECZONY"].ToString(), out iIdUbChek) && iIdUbChek > 0 )
                                    {
                                        bIDUb = true;
                                    }

                                    if (bIDUb)
                                    {
                                        object[] values = new object[] { row_Single["ID_UBEZPIECZONY"].ToString(), TypUbezpieczonego.ToString() };
                                        
                                        DodajNoweMiejsce(dt_InLista, values, miejscaKeys);
                                    }
                                    else if(ObiektMaWartosc(row_Single["ID_UB_DRAMERO"]))
                                    {
                                        object[] values = null;

                                        //dodanie sekwencji tkl jako nowy warunek metodyki
                                        string tklD = row_Single["KODTYTUB"].ToString() + row_Single["PRDOEM"].ToString() + row_Single["STNIEP"].ToString().Trim();
                                        int tklI;
                                        if ((tklD.Length == 6) && int.TryParse(tklD, out tklI))
                                        {
                                            values = new object[] { row_Single["ID_UB_DRAMERO"].ToString(), TypUbezpieczonego.ToString(), tklI };
                                        }
                                        // A joined code that is not six digits or does not parse
                                        // leaves the location without a block value.
                                        if (values == null)
                                        {
                                            values = new object[] { row_Single["ID_UB_DRAMERO"].ToString(), TypUbezpieczonego.ToString() };
                                        }
                                        
                                        DodajNoweMiejsce(dt_InLista, values, miejscaKeys);
                                    }
                                }
                            }
                        }

                    }
                    #endregion
                    
                    #region Dodanie bledu
                    //wstawienie miejsca do "tabeli bledow"
                    if(dt_InLista.Rows.Count > 0)
                    {
                        // Each variant writes its own error code with the same message; the table
                        // holds the representative report plus each qualifying insured location.
                        if(i_sProc.Equals("XU0041_1"))
                        {
                            f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu,"69004101","Brak raportów za wszystkich zgłoszonych ubezpieczonych", dt_InLista);
                        }

                        if(i_sProc.Equals("XU0041_2"))
                        {
                            f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu,"69004102","Brak raportów za wszystkich zgłoszonych ubezpieczonych", dt_InLista);
                        }

                        if(i_sProc.Equals("XU0041_3"))
                        {
                            f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu,"69004103","Brak raportów za wszystkich zgłoszonych ubezpieczonych", dt_InLista);
                        }

                        if(i_sProc.Equals("XU0041_4"))
                        {
                            f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu,"69004104","Brak raportów za wszystkich zgłoszonych ubezpieczonych", dt_InLista);
                        }

                        // Set whenever locations were found, even if i_sProc matched none of the
                        // four names and no error was written.
                        bWynik = false;
                    }
                    #endregion
            }

            return bWynik;
        }

        /// <summary>
        /// Uses the dictionary as a set: the row is appended only if the key made from its values
        /// was not seen before, so repeated calls with equal values add one row.
        /// </summary>
        private void DodajNoweMiejsce(DataTable i_dtMiejsca, object[] i_rowMiejsce, Dictionary<string, Int16> i_miejscaKeys)
        {
            var key = Narzedzia.CreateKeyForDataRow(i_rowMiejsce);
            Int16 miejsce;
            if (!i_miejscaKeys.TryGetValue(key, out miejsce))
            {
                i_miejscaKeys.Add(key, 0);
                i_dtMiejsca.Rows.Add(i_rowMiejsce);
            }
        }

        /// <summary>
        /// Looks for insured entries that occur more than once across the RCA reports of the bundle
        /// and fails when one such group has both the registration and the correction mark set.
        /// </summary>
        public bool XF0048_1(string i_sKlasaBledu)
        {
            enTypDokumentu eTypDok = enTypDokumentu.RCA;

            // The enum value gives the TYP number and its name gives the table name part, so the
            // queries read ZUSRCA_III and ZUSRCA.
            int iTypDRAMERO = (int)eTypDok;
            string sNazwaCzesc = eTypDok.ToString();

            string sIdKedu = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            bool bWynik = true;
            // Groups block III rows by insured id and the seven identity fields (columns 1 to 8 of
            // the select list) and keeps groups seen more than once.
            string sSQL = "SELECT D.ID_UB_DRAMERO, D.III_A_3 AS PESEL, D.III_A_4 AS NIP, D.III_A_5 AS RODZ_DOK, D.III_A_6 AS SER_NR, D.III_A_7 AS NAZWISKO, "
                + "D.III_A_8 AS IMIE, D.III_A_9 AS DATA_URODZ, COUNT(*) AS CNT "
                + " FROM ZUS" + sNazwaCzesc + "_III D, ZUS" + eTypDok + " A, DOKUMENT B, KEDU C "
                + " WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND "
                + " C.GUIDKEDU = " + sIdKedu
                + " GROUP BY 1,2,3,4,5,6,7,8"
                + " HAVING COUNT(*) > 1";

            // Order must match columns III_A_3 to III_A_9, because the loop below numbers each
            // field by its position in this array.
            string[] sPola = new string[7] { "PESEL", "NIP", "RODZ_DOK", "SER_NR", "NAZWISKO", "IMIE", "DATA_URODZ" };

            var dbDataAdapter1 = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection);
            using (dbDataAdapter1)
            {
                var dtKedu = new DataTable();
                var foundRows = new DataTable();

                //wypelnienie DataTable / kolumn
                dbDataAdapter1.Fill(dtKedu);

                //Wyjêcie pojedynczego wiersza
                if (dtKedu.Rows.Count == 0)
                    return true;


                // For each duplicated group the matching blocks are read back with their mark
                // columns so the two marks can be counted.
                foreach (DataRow row in dtKedu.Rows)
                {
                    int iKolNum = 3; //liczba kolejnych kolumn tabeli do sparawdzenia np: if iKol... DRAMERO.III_A_iKol

                    #region Sprawdzenie duplikatow PESEL, NIP, RODZ_DOK, SER_NR, NAZWISKO, IMIE, DATA_URODZ
                    // A null insured id gives an empty string, and then no id condition is added,
                    // so the group is matched on the identity fields alone.
                    string sWhere = " AND D.ID_UB_DRAMERO = " + row["ID_UB_DRAMERO"].ToString();
                    if (row["ID_UB_DRAMERO"].ToString() == "")
                    {
                        sWhere = "";
                    }

                    foreach (string sItem in sPola)
                    {
                        // Null fields are matched with IS NULL, since "= NULL" would match
                        // nothing; e.g. a missing NIP adds " AND D.III_A_4 IS NULL".
                        if (ObiektMaWartosc((row)[sItem]))
                        {
                            sWhere += " AND D.III_A_" + iKolNum + "= '" + (row)[sItem].ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            sWhere = sWhere + " AND D.III_A_" + iKolNum + " IS NULL";
                        }
                        iKolNum++;
                    }

                    // Null marks become 0, so the counts below only count blocks whose mark is set
                    // to a value above zero.
                    sSQL = "SELECT A.ID_DOKUMENTU, " + iTypDRAMERO + " AS TYP, D.ID_BLOKU, ifnull(D.III_A_1, 0) AS ZGLOSZ, ifnull(D.III_A_2, 0) AS KOREKTA "
                           + " FROM ZUS" + sNazwaCzesc + "_III D, ZUS" + eTypDok + " A, DOKUMENT B, KEDU C "
                           + " WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND "
                           + " C.GUIDKEDU = " + sIdKedu + sWhere;

                    dbDataAdapter1.SelectCommand.CommandText = sSQL;
                    // Clears rows left from the previous group while keeping the columns created
                    // by the first Fill.
                    foundRows.Clear();
                    dbDataAdapter1.Fill(foundRows);
                    #endregion

                    // COUNT with a filter counts the blocks of this group with each mark set; e.g.
                    // one block with ZGLOSZ 1 and another with KOREKTA 1 gives 1 and 1.
                    int iZgloszenie = Convert.ToInt32(foundRows.Compute("COUNT(ZGLOSZ)", "ZGLOSZ > 0"));
                    int iKorekta = Convert.ToInt32(foundRows.Compute("COUNT(KOREKTA)", "KOREKTA > 0 "));

                    if ((iZgloszenie >= 1) && (iKorekta >= 1))
                    {
                        // All blocks of the group are written as error locations, not only those
                        // with a mark set.
                        f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "65004801", "Dla ubezpieczonego nie mogą być jednocześnie zaznaczone pola zgłoszenie i korygowanie danych", foundRows);
                        bWynik = false;
                    }
                }

            }
            return bWynik;
        }


    }
}
