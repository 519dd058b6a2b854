/*
 * Cross-document verification rules for one correction set, identified by RegulySkrosneGuidKEDU,
 * each reading the set's documents over the shared Connection and returning false when it finds an
 * error or cannot save one. XU0036_1_OLD matches each group of reported section III rows against
 * stored positions in memory, claiming one stored row per reported row, and saves all repeating
 * groups in one call at the end. XU0043_1 adds up RCA and RZA amounts per report number and period
 * and compares each sum with a minimum base read from the XML dictionaries. XU0024_1 checks each
 * deregistration row for family members left registered. The last two write one error header
 * lazily and attach every location to it through one guid_blad. Values pasted into SQL text or
 * DataView filters go through f_PodwojZnak first, so they fit inside a quoted literal.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;
using System.Data.Common;
using Microsoft.Win32;
using System.Xml;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.BAZAINFO;
using SYVAFEN.STALEWERYFIKACJI;
using System.Collections.Generic;
using SlownikiXml_ns;

namespace SYVAFEN.Reguly_Werfikacyjne
{
   #region RegulyWeryf
   public partial class RegulyWeryf : IRegulyWeryf
   {
      /// <summary>
      /// Reports an error when every section III row of a correction set repeats, row for row, the
      /// positions already stored for the same payer key. The method returns false if at least one
      /// group repeats and true otherwise, including every early exit.
      /// </summary>
      public bool XU0036_1_OLD(string i_sKlasaBledu)
      {
         // When SprawdzZerowoscNrPodtokumentu returns false, the rule is skipped and the set
         // passes without any query being run.
         if (!SprawdzZerowoscNrPodtokumentu())
         {
            return true;
         }

         // ret starts true and becomes false only when a repeating group has been merged into
         // tabBlad.
         bool ret = true;
         Int64 nID_PL_DRAMERO;
         string sNR_SERII, sSQL;
         // sGuid is the set's GUID, formatted for this connection and pasted into every query that
         // follows.
         string sGuid = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
         int nTyp;
         string sTkl;
         int nID_NUMER;
         // tabBlad collects error locations from every group. It is written only after the group
         // loop ends.
         DataTable tabBlad = f_TablicaMiejscaZBlokiem();
         // This query reads the report number, TKL and payer ID of the set's section headers.
         // DISTINCT collapses documents that share the same header into one row.
         sSQL =
           "SELECT DISTINCT A.I_1_1 AS ID_NUMER, TKL, ID_PL_DRAMERO " +
           "FROM ZUSRSA A, DOKUMENT B, KEDU C " +
           " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
           "   AND B.GUIDKEDU = C.GUIDKEDU" +
           "   AND  C.GUIDKEDU=" + sGuid;
         // One adapter serves every query in the method. Its SelectCommand text is replaced before
         // each Fill, so each Fill uses the command text set just before it.
         using (DbDataAdapter dbadapter = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
         {
            using (DataTable table = new DataTable())
            {
               dbadapter.Fill(table);
               // The rule applies only when the set has exactly one distinct report header. With
               // zero headers, or several, there is no single number to compare, so the check
               // passes.
               if (table.Rows.Count != 1)
               {
                  return true;
               }
               // The number is kept as an int for the range check and as a string for the zero
               // check.
               nID_NUMER = Convert.ToInt32(table.Rows[0]["ID_NUMER"]);
               sNR_SERII = nID_NUMER.ToString();
               sTkl = table.Rows[0]["TKL"].ToString();
               nID_PL_DRAMERO = 0;
               // If the payer ID does not parse, for example when it is null and converts to an
               // empty string, TryParse sets nID_PL_DRAMERO to 0.
               Int64.TryParse(table.Rows[0]["ID_PL_DRAMERO"].ToString(), out nID_PL_DRAMERO);
            }
            // A zero report number, or a number inside the payer's initial range, exempts the set
            // from the repeat check.
            if (SparawdzZerowoscNumeru(sNR_SERII))
            {
               return true;
            }
            if (f_NumerJestWPrzedzIdentCechaPlat(nID_NUMER, nID_PL_DRAMERO, "NR_POCZ"))
            {
               return true;
            }
            // The header is read again with the period added. If two documents share a number but
            // differ in period, DISTINCT returns two rows and the check passes.
            dbadapter.SelectCommand.CommandText =
              "SELECT DISTINCT A.I_1_1 AS ID_NUMER, A.I_1_2 AS ID_OKRES, A.ID_PL_DRAMERO " +
              "FROM ZUSRSA A, DOKUMENT B, KEDU C " +
              " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
              "   AND B.GUIDKEDU = C.GUIDKEDU" +
              "   AND  C.GUIDKEDU=" + sGuid;
            using (DataTable table = new DataTable())
            {
               dbadapter.Fill(table);
               if (table.Rows.Count != 1)
               {
                  return true;
               }
               // All three header values are required. If any is missing the check passes instead
               // of comparing against incomplete data.
               if (!ObiektMaWartosc(table.Rows[0]["ID_NUMER"]) ||
                  !ObiektMaWartosc(table.Rows[0]["ID_OKRES"]) ||
                  !ObiektMaWartosc(table.Rows[0]["ID_PL_DRAMERO"]))
               {
                  return true;
               }
               sNR_SERII = Convert.ToString(table.Rows[0]["ID_NUMER"]);
               Convert.ToDateTime(table.Rows[0]["ID_OKRES"]);
               nID_PL_DRAMERO = Convert.ToInt64(table.Rows[0]["ID_PL_DRAMERO"]);
            }
            // The aliases here and in sFields must be the same. The matching loop reads a reported
            // row by alias and uses those same names in the filter over the stored positions.
            string sFieldsZUSRSA = "D.III_B_1_1 AS KOD_TYTUB, D.III_B_1_2 AS EM_I_RENT, D.III_B_1_3 AS NIEPEL, D.III_B_2 AS KOD_SWIAD, " +
              "D.III_B_3 AS OKRES_OD, D.III_B_4 AS OKRES_DO, D.III_B_5 AS LICZBA_DNI, D.III_B_6 AS KWOTA";
            string sFields = "D.III_B_1_1 AS KOD_TYTUB, D.III_B_1_2 AS EM_I_RENT, D.III_B_1_3 AS NIEPEL, D.III_B_2 AS KOD_SWIAD, " +
              "D.III_B_3 AS OKRES_OD, D.III_B_4 AS OKRES_DO, D.III_B_5 AS LICZBA_DNI, D.III_B_6 AS KWOTA";
            // Stored logical positions are selected by TKL1 only. The per-person and per-code
            // narrowing is done in memory through viewTemp.
            dbadapter.SelectCommand.CommandText =
              "SELECT " + sFieldsZUSRSA + ",D.ID_UB_DRAMERO, 0 AS ZAJETY " +
              " FROM UBEZP_SWIAD D " +
              "WHERE D.ID_UB_DRAMERO > 0 AND TKL1='" + f_PodwojZnak(sTkl, '\'') + "'";
            // f_tablicaPozycjeLogiczne supplies the table that holds the stored positions. It is
            // filled from the command text set just above.
            DataTable tabUbezpTemp = f_tablicaPozycjeLogiczne(dbadapter);
            // The view is created before Fill, and a DataView tracks rows added to its table
            // later, so it sees every row loaded on the next line.
            DataView viewTemp = new DataView(tabUbezpTemp);
            dbadapter.Fill(tabUbezpTemp);

            // With no stored positions for this TKL there is nothing the report could repeat, so
            // the check passes.
            if (tabUbezpTemp.Rows.Count == 0)
            {
               return true;
            }
            // This query counts the reported section III rows for each insured person and title
            // triple in the set. GROUP BY 1, 2, 3 groups by the first three selected columns. For
            // example, person 15 reported in three rows with the same triple gives CNT 3.
            dbadapter.SelectCommand.CommandText =
              "SELECT D.ID_UB_DRAMERO, D.III_B_1_1 AS KOD_TYTUB, D.III_B_1_2 AS EM_I_RENT, " +
              " D.III_B_1_3 AS NIEPEL, COUNT(*) AS CNT FROM ZUSRSA_III D, ZUSRSA A, DOKUMENT B, KEDU C " +
              " WHERE D.ID_UB_DRAMERO is not null AND  D.ID_UB_DRAMERO > 0 AND D.GUIDDOKUMENT = A.GUIDDOKUMENT AND A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
              "   AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuid +
              " GROUP BY 1, 2, 3";
            DataTable tabUbezp = new DataTable();
            dbadapter.Fill(tabUbezp);
            // Each group is handled on its own. A group is an error only if all of its rows find
            // distinct stored matches.
            foreach (DataRow rowGroupUbezp in tabUbezp.Rows)
            {
               // nTyp is written into the TYP column of every error location that comes from this
               // group.
               nTyp = 8;
               string sId_UB_DRAMERO = (rowGroupUbezp["ID_UB_DRAMERO"]).ToString();
               string sKOD_TYTUB = (rowGroupUbezp["KOD_TYTUB"]).ToString();
               string sEM_I_RENT = (rowGroupUbezp["EM_I_RENT"]).ToString();
               string sNIEPEL = (rowGroupUbezp["NIEPEL"]).ToString();
               int nCount = Convert.ToInt32(rowGroupUbezp["CNT"]);
               // The filter narrows viewTemp to the stored positions of this person and triple.
               // Each value is quoted and escaped, so viewTemp.Count below is the number of stored
               // rows for the group.
               viewTemp.RowFilter = "ID_UB_DRAMERO = '" + f_PodwojZnak(sId_UB_DRAMERO, '\'') +
                 "' AND KOD_TYTUB = '" + f_PodwojZnak(sKOD_TYTUB, '\'') +
                 "' AND EM_I_RENT = '" + f_PodwojZnak(sEM_I_RENT, '\'') +
                 "' AND NIEPEL = '" + f_PodwojZnak(sNIEPEL, '\'') +
                 "'";
               // The stored positions are compared in full only when both sides have the same
               // number of rows for this insured person and title code. A differing count means
               // the report cannot repeat the stored one.
               if (nCount == viewTemp.Count)
               {
                  // Only now are the group's full reported rows fetched. The query adds the
                  // document ID, TYP and block ID, so the same rows can later become error
                  // locations.
                  dbadapter.SelectCommand.CommandText =
                    "SELECT A.ID_DOKUMENTU, " + nTyp.ToString() + " AS TYP, D.ID_BLOKU," + sFields +
                    " FROM ZUSRSA_III D, ZUSRSA A, DOKUMENT B, KEDU C " +
                    " WHERE D.ID_UB_DRAMERO > 0 AND D.GUIDDOKUMENT = A.GUIDDOKUMENT AND " +
                    "     A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU AND C.GUIDKEDU = " + sGuid +
                    " AND D.ID_UB_DRAMERO = " + sId_UB_DRAMERO +
                    " AND D.III_B_1_1 = '" + f_PodwojZnak(sKOD_TYTUB, '\'') + "'" +
                    " AND D.III_B_1_2 = '" + f_PodwojZnak(sEM_I_RENT, '\'') + "'" +
                    " AND D.III_B_1_3 = '" + f_PodwojZnak(sNIEPEL, '\'') + "'";
                  // tabTemp is disposed at the end of each group. Its rows live on in tabBlad only
                  // if the group is merged.
                  using (DataTable tabTemp = f_TablicaMiejscaZBlokiemBezKlucza())
                  {
                     dbadapter.Fill(tabTemp);
                     // bAll stays true only while every reported row processed so far has claimed
                     // a stored position.
                     bool bAll = true;
                     foreach (DataRow row in tabUbezpTemp.Rows)
                     {
                        // Reset every claim before the next group. Positions claimed while
                        // matching one group must be free again when the next group is matched.
                        row["ZAJETY"] = 0;
                     }
                     // These six fields are compared as quoted text. LICZBA_DNI and KWOTA are
                     // handled on their own above because they go into the filter unquoted, as
                     // numbers.
                     string[] sCamposComp = new string[] { "KOD_TYTUB", "EM_I_RENT", "NIEPEL", "KOD_SWIAD", "OKRES_OD", "OKRES_DO" };
                     foreach (DataRow rowTemp in tabTemp.Rows)
                     {
                        // A fresh filter is built for every reported row, starting from the person
                        // ID shared by the whole group.
                        sSQL = "ID_UB_DRAMERO = " + sId_UB_DRAMERO;
                        if (ObiektMaWartosc(rowTemp["LICZBA_DNI"]))
                        {
                           // The day count is placed in the filter as an unquoted number.
                           sSQL += " AND LICZBA_DNI = " + rowTemp["LICZBA_DNI"];
                        }
                        else
                        {
                           // DataView expressions have no IS NULL test that fits this pattern, so
                           // a null is mapped to the sentinel '-1'. An empty value in the reported
                           // row then matches only an empty value in the stored position.
                           sSQL += " AND ISNULL(LICZBA_DNI, '-1') = '-1'";
                        }
                        if (ObiektMaWartosc(rowTemp["KWOTA"]))
                        {
                           // Invariant culture keeps the decimal point a dot. An amount of 1234.5
                           // becomes "1234.5" and not "1234,5", which the filter parser would read
                           // as something else.
                           sSQL += " AND KWOTA =" + Convert.ToString(rowTemp["KWOTA"], System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                           sSQL += " AND ISNULL(KWOTA, '-1') = '-1'";
                        }
                        // Each text field is quoted and escaped when present. When it is empty,
                        // the same sentinel test used for the numeric fields is applied.
                        foreach (string sCampTemp in sCamposComp)
                        {
                           if (ObiektMaWartosc(rowTemp[sCampTemp]))
                           {
                              sSQL += " AND " + sCampTemp + "='" + f_PodwojZnak(Convert.ToString(rowTemp[sCampTemp]), '\'') + "'";
                           }
                           else
                           {
                              sSQL += " AND ISNULL(" + sCampTemp + ", '-1') = '-1'";
                           }
                        }
                        // The ZAJETY = 0 filter lets each stored position match only one reported
                        // row, so two identical reported rows need two identical stored positions.
                        // viewTemp[0] is the first free match, and marking it taken removes it
                        // from the view at once.
                        viewTemp.RowFilter = sSQL + " AND ZAJETY = 0";
                        // One unmatched reported row is enough to rule the group out, so the rest
                        // of its rows are not scanned.
                        if (viewTemp.Count == 0)
                        {
                           bAll = false;
                           break;
                        }
                        else
                        {
                           // Because of the ZAJETY = 0 filter, this assignment removes the row
                           // from viewTemp at once.
                           viewTemp[0]["ZAJETY"] = 1;
                        }
                     }
                     // If any reported row found no free stored position, the group is not a
                     // repeat. Only groups where every row matched are written as error locations.
                     if (!bAll)
                     {
                        continue;
                     }
                     // Error locations from every repeating group build up in tabBlad. They are
                     // saved once, after all groups are checked.
                     tabBlad.Merge(tabTemp);
                     ret = false;
                  }
               }
            }
         }

         // All repeating groups are saved in one call, under error code 69003601, with every
         // collected location.
         if (tabBlad.Rows.Count > 0)
         {
            f_Tab_bZapiszBlad(RegulySkrosneGuidKEDU, i_sKlasaBledu, "69003601", "W komplecie korygującym znajdują się powtórzone raporty.", tabBlad);
         }

         // tabBlad is disposed only on this path. The early returns above leave the method before
         // reaching it.
         tabBlad.Dispose();
         return ret;
      }

      /// <summary>
      /// Flags sets where contributions reported by several RCA/RZA documents for the same report
      /// number and period, added together, exceed the minimum base. The method returns false if
      /// the error header or any location could not be written.
      /// </summary>
      public bool XU0043_1(string sKlasaBledu)
      {
         // ret stays true unless saving the error header or a location fails.
         bool ret = true;
         // bZapisz becomes true once the error header has been saved. It guards the header so it
         // is inserted only once.
         bool bZapisz = false;
         // One GUID per run ties the single error header to every location written below.
         Guid guid_blad = Guid.NewGuid();
         string sGuid = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
         // These are the RCA section III amount columns. A row enters the sums only if at least
         // one of them is positive.
         string[] sIII_B_0 = { "III_B_4", "III_B_5", "III_B_6", "III_B_7", "III_B_8", "III_B_9", "III_B_10", "III_B_11", "III_B_12", "III_B_13", "III_B_14", "III_B_15", "III_B_16", "III_B_17", "III_B_18", "III_B_19", "III_B_20", "III_B_21", "III_B_22", "III_B_23", "III_B_24", "III_B_25", "III_B_26", "III_B_27", "III_B_28", "III_C_1", "III_C_2", "III_C_3", "III_C_4", "III_C_5", "III_D_1", "III_D_2", "III_D_3", "III_D_4" };
         // These are the RZA section III amount columns used in the same way for RZA rows.
         string[] sIII_B_3 = { "III_B_2", "III_B_3", "III_B_4", "III_B_5", "III_B_6" };
         // cmdDB runs the summing query and is disposed in the finally block, even when an
         // exception is thrown.
         DbCommand cmdDB = Connection.CreateCommand();
         try
         {
            // Each condition starts from "1=0", so appending " OR ... > 0" for every column needs
            // no special case for the first column. A row counts only if at least one listed
            // amount is positive.
            string sWhere_1 = " 1=0";
            string sWhere_2 = " 1=0";
            foreach (string sDat in sIII_B_0)
            {
               sWhere_1 += " OR A." + sDat + " > 0";
            }
            foreach (string sTask in sIII_B_3)
            {
               sWhere_2 += " OR A." + sTask + " > 0";
            }

            // The shared join limits both halves of the union to this set, to title code 0430 and
            // to report numbers 40 through 49 inclusive.
            string sWhere = " WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT AND C.GUIDKEDU = B.GUIDKEDU" +
              " AND B.GUIDDOKUMENT = A.GUIDDOKUMENT" +
              " AND C.GUIDKEDU=" + sGuid +
              " AND A.III_B_1_1=\"0430\" AND (D.I_1_1 >= 40 AND D.I_1_1 <= 49)";

            // RCA rows supply all four amounts. RZA rows supply only III_B_2, as Zdr, and zeros
            // for the other three. The Name column tags each row with "C" or "Z".
            string sQuery1 =
              " SELECT \"C\" Name, D.ID_DOKUMENTU IdDok, D.I_1_1 IdRap, D.I_1_2 Okres, A.III_B_4 EmRE, A.III_B_5 Chor, A.III_B_6 Wyp, A.III_C_1 Zdr FROM ZUSRCA_III A, DOKUMENT B, KEDU C, ZUSRCA D" +
              sWhere + " AND (" + sWhere_1 + ")" +
              " UNION ALL SELECT \"Z\" Name, D.ID_DOKUMENTU IdDok, D.I_1_1 IdRap, D.I_1_2 Okres, 0 EmRe, 0 Chor, 0 Wyp, A.III_B_2 Zdr FROM ZUSRZA_III A, DOKUMENT B, KEDU C, ZUSRZA D" +
              sWhere + " AND (" + sWhere_2 + ")";

            // HAVING Ilosc > 1 keeps only report-number and period pairs reported by more than one
            // document row in the set. A single report is never summed here.
            string sQuery =
              "SELECT IdRap, Okres, SUM(EmRE), SUM(Chor), SUM(Wyp), SUM(Zdr), COUNT(*) Ilosc FROM (" + sQuery1 +
              " ) GROUP BY IdRap, Okres HAVING Ilosc > 1";
            cmdDB.CommandText = sQuery;
            // Every row the reader returns is one report-number and period pair that appears in
            // more than one document row.
            DbDataReader readerDB = cmdDB.ExecuteReader();
            object objValue;
            if (readerDB.HasRows)
            {
               List<cWarunek> lstWarunki = new List<cWarunek>();
               // sParam is the parameter code stored under the name MIN_PODSTAWA. It is looked up
               // once and reused for every pair.
               string sParam = SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "MIN_PODSTAWA", "SRP_KODPARAM");
               while (readerDB.Read())
               {
                  // A pair with no report number or no period is skipped without any comparison.
                  objValue = readerDB.GetValue(0);
                  if (ObiektMaWartosc(objValue))
                  {
                     int nIdRap = Convert.ToInt32(objValue);
                     objValue = readerDB.GetValue(1);
                     if (ObiektMaWartosc(objValue))
                     {
                        DateTime dtOkres = Convert.ToDateTime(objValue);
                        // A null sum is treated as 0, so it can never exceed the minimum base.
                        double nEmRE = 0, dChor = 0, dWyp = 0, dZdr = 0;
                        objValue = readerDB.GetValue(2);
                        if (ObiektMaWartosc(objValue))
                        {
                           nEmRE = Convert.ToDouble(objValue);
                        }
                        objValue = readerDB.GetValue(3);
                        if (ObiektMaWartosc(objValue))
                        {
                           dChor = Convert.ToDouble(objValue);
                        }
                        objValue = readerDB.GetValue(4);
                        if (ObiektMaWartosc(objValue))
                        {
                           dWyp = Convert.ToDouble(objValue);
                        }
                        objValue = readerDB.GetValue(5);
                        if (ObiektMaWartosc(objValue))
                        {
                           dZdr = Convert.ToDouble(objValue);
                        }

                        // The condition list is reused for each pair, so it is cleared before the
                        // new conditions are added.
                        lstWarunki.Clear();
                        lstWarunki.Add(new cWarunek("SPA_KODPARAM", eOperator.rowny, sParam));
                        // The parameter row chosen must be valid for the reporting month. Its
                        // start is compared with the month's last day and its end with the period
                        // date, so a parameter that starts during the month still applies.
                        lstWarunki.Add(new cWarunek("SPA_DATA_WAZN_OD", eOperator.mniejszy_rowny, DateLastDayInMonth(dtOkres.ToString("yyyy-MM-dd"))));
                        // For a period inside some month, the parameter must start no later than
                        // that month's last day and end no earlier than the period date itself.
                        lstWarunki.Add(new cWarunek("SPA_DATA_WAZN_DO", eOperator.wiekszy_rowny_data, dtOkres.ToString("yyyy-MM-dd")));
                        // DajWierszW returns the matching dictionary row as an XML node, or null
                        // when no row is valid.
                        XmlNode nodeXml = SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki);
                        // When no parameter is valid for the period, the pair is not checked and
                        // no error is raised.
                        if (nodeXml != null)
                        {
                           // Each of the four sums is checked on its own against the same
                           // parameter value. One sum above the minimum base is enough to flag the
                           // pair.
                           if ((nEmRE > atof(nodeXml.Attributes[SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value)) ||
                              (dChor > atof(nodeXml.Attributes[SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value)) ||
                              (dWyp > atof(nodeXml.Attributes[SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value)) ||
                              (dZdr > atof(nodeXml.Attributes[SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value)))
                           {
                              // A separate command is created for each flagged pair. It is
                              // disposed in its finally block even if the inner reads fail.
                              DbCommand cmdDBSonda = Connection.CreateCommand();
                              try
                              {
                                 // The union is queried again, this time to list every document
                                 // that made up the flagged pair. Name tells whether each document
                                 // is written as an RCA or an RZA location.
                                 string sQuery_2 = "SELECT DISTINCT Name, IdDok FROM (" + sQuery1 + " ) WHERE IdRap = " +
                                   nIdRap.ToString() + " AND Okres = \"" + dtOkres.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\"";
                                 // The period is written as an invariant-culture text literal with
                                 // a time part. This keeps the filter the same whatever culture
                                 // the machine uses.
                                 cmdDBSonda.CommandText = sQuery_2;
                                 DbDataReader readerDBSonda = cmdDBSonda.ExecuteReader();
                                 if (readerDBSonda.HasRows)
                                 {
                                    char cZUSZ;
                                    string sIdDok;
                                    while (readerDBSonda.Read())
                                    {
                                       // A row with a null Name or a null document ID is skipped
                                       // and gives no location.
                                       objValue = readerDBSonda.GetValue(0);
                                       if (ObiektMaWartosc(objValue))
                                       {
                                          cZUSZ = Convert.ToChar(objValue);
                                          objValue = readerDBSonda.GetValue(1);
                                          if (ObiektMaWartosc(objValue))
                                          {
                                             sIdDok = Convert.ToString(objValue);
                                             // Each location insert gets a new command, and the
                                             // same command carries the header insert on the first
                                             // pass.
                                             DbCommand cmdDB_2 = Connection.CreateCommand();
                                             try
                                             {
                                                // The error header is written once per run, on the
                                                // first offending document. If writing it fails, ret
                                                // becomes false and no locations are written.
                                                if (!bZapisz)
                                                {
                                                   bZapisz = InsertBlad_BladKeduKodKlasaOpis(guid_blad, RegulySkrosneGuidKEDU,
                                                      "69004301", sKlasaBledu, sOpis_69004301, cmdDB_2, 0);
                                                   ret = bZapisz;
                                                }
                                                if (bZapisz)
                                                {
                                                   // "C" rows become RCA locations. Any other tag,
                                                   // which in this union is "Z", becomes an RZA
                                                   // location.
                                                   if (cZUSZ.Equals('C'))
                                                   {
                                                      // Because of the && short-circuit, once ret is false
                                                      // no further location inserts are attempted for this
                                                      // run.
                                                      ret = ret && InsertMiejsceBledu_BladIddokTyp(guid_blad, sIdDok, enTypDokumentu.RCA, cmdDB_2);
                                                   }
                                                   else
                                                   {
                                                      ret = ret && InsertMiejsceBledu_BladIddokTyp(guid_blad, sIdDok, enTypDokumentu.RZA, cmdDB_2);
                                                   }
                                                }
                                             }
                                             finally
                                             {
                                                cmdDB_2.Dispose();
                                             }
                                          }
                                       }
                                    }
                                 }
                                 readerDBSonda.Close();
                              }
                              finally
                              {
                                 cmdDBSonda.Dispose();
                              }
                           }
                        }
                     }
                  }
               }
            }
            // The outer reader is closed only after every flagged pair has had its locations
            // written.
            readerDB.Close();
         }
         finally
         {
            cmdDB.Dispose();
         }
         // A true result can still mean the set broke the rule. False here means only that saving
         // the error header or a location failed.
         return ret;
      }

      /// <summary>
      /// For each deregistration row in the set, raises an error when the insured person keeps no
      /// other insurance title and family members are still registered but not deregistered in the
      /// set. Rows that lack an ID, title code, EM_I_RENT, NIEPEL, insured ID or payer ID are
      /// skipped.
      /// </summary>
      public bool XU0024_1(string sKlasaBledu)
      {
         // ret starts true and becomes false only when saving the error header or a location
         // fails, which also stops the main loop.
         bool ret = true;
         bool bZapisz = false;
         string sID_PL_DRAMERO, sID_UB_DRAMERO, sKolejnosc, sQuery, sIdDok, sKodTytUb, sEmRe, sNiep, sIMIEPIERW, sNAZWISKO, sNIP, sPESEL, sRODZDOK, sSERIANRDOK,
           sIMIEPIERW_B, sNAZWISKO_B, sNIP_B, sPESEL_B, sRODZDOK_B, sSERIANRDOK_B;
         DateTime? dtDatWyrej;
         DataTable tabNiewyrejestrowani;
         // guid_blad links the single error header to every flagged deregistration document.
         Guid guid_blad = Guid.NewGuid();
         string sGuid = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection); ;
         // enTypDoc names the source table, because its enum name is appended to "ZUS", and it is
         // also the type written for each error location.
         SYVAFEN.STALEWERYFIKACJI.enTypDokumentu enTypDoc = enTypDokumentu.ZCNA;

         // Only deregistration rows whose I_1 is not null are read, together with the title
         // triple, deregistration date and the insured and payer IDs.
         sQuery = "SELECT A.KOLEJNOSC Kolejnosc, A.ID_DOKUMENTU IdDok, A.IV_1_1 KodTytUb, A.IV_1_2 EmRe, A.IV_1_3 Niep, " +
           "A.IV_2 DatWyrej, A.ID_UB_DRAMERO, A.ID_PL_DRAMERO " +
           "FROM ZUS" + enTypDoc + " A,DOKUMENT B,KEDU C " +
           "WHERE A.I_1 IS NOT NULL " +
           "   AND A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU" +
           "   AND  C.GUIDKEDU=" + sGuid;
         DbCommand cmdDB = Connection.CreateCommand();
         try
         {
            cmdDB.CommandText = sQuery;
            DbDataReader readerDB = cmdDB.ExecuteReader();
            // A set with no deregistration rows passes at once, after the reader has been closed.
            if (!readerDB.HasRows)
            {
               readerDB.Close();
               return true;
            }
            else
            {
               object objValue;
               // Processing stops once ret is false, which happens when writing the error header
               // or a location fails.
               while ((ret) && readerDB.Read())
               {
                  // A null order becomes the literal text NULL. The later-order branch in the
                  // count query then reads NULL IS NOT NULL and never matches. For an order of 3
                  // it reads 3 IS NOT NULL AND ... KOLEJNOSC > 3.
                  objValue = readerDB["Kolejnosc"];
                  if (ObiektMaWartosc(objValue))
                  {
                     sKolejnosc = (Convert.ToInt32(objValue)).ToString();
                  }
                  else
                  {
                     sKolejnosc = "NULL";
                  }
                  // Each required value is checked before the next one is read. A missing value
                  // drops the row silently, without an error.
                  objValue = readerDB["IdDok"];
                  if (ObiektMaWartosc(objValue))
                  {
                     sIdDok = (Convert.ToInt32(objValue)).ToString();
                     objValue = readerDB["KodTytUb"];
                     if (ObiektMaWartosc(objValue))
                     {
                        sKodTytUb = Convert.ToString(objValue);
                        objValue = readerDB["EmRe"];
                        if (ObiektMaWartosc(objValue))
                        {
                           sEmRe = Convert.ToString(objValue);
                           objValue = readerDB["Niep"];
                           if (ObiektMaWartosc(objValue))
                           {
                              sNiep = Convert.ToString(objValue);
                              // The deregistration date is optional, and a null value is passed on
                              // as it is.
                              objValue = readerDB["DatWyrej"];
                              if (ObiektMaWartosc(objValue))
                              {
                                 dtDatWyrej = Convert.ToDateTime(objValue);
                              }
                              else
                              {
                                 dtDatWyrej = null;
                              }
                              objValue = readerDB["ID_UB_DRAMERO"];
                              if (ObiektMaWartosc(objValue))
                              {
                                 sID_UB_DRAMERO = Convert.ToString(objValue);
                                 objValue = readerDB["ID_PL_DRAMERO"];
                                 if (ObiektMaWartosc(objValue))
                                 {
                                    sID_PL_DRAMERO = Convert.ToString(objValue);
                                    // These values go into double-quoted SQL literals, so any
                                    // double quote inside them is doubled first.
                                    string sKodTytUbSql = f_PodwojZnak(sKodTytUb, '"');
                                    string sEmReSql = f_PodwojZnak(sEmRe, '"');
                                    string sNiepSql = f_PodwojZnak(sNiep, '"');
                                    DbCommand cmdDB_2 = Connection.CreateCommand();
                                    try
                                    {
                                       // The total adds four counts for the same payer and insured
                                       // person: set registrations in ZUSZUA and ZUSZZA with
                                       // another title triple, or the same triple with a later
                                       // order, plus stored K_ZUSZUA and K_ZUSZZA rows with
                                       // another triple whose STATUSPT is null or not 'N'. Stored
                                       // rows have no later-order branch.
                                       cmdDB_2.CommandText = " SELECT SUM(Ilosc) FROM (" +
                                         " SELECT COUNT(*) Ilosc " +
                                         " FROM ZUSZUA A,DOKUMENT B,KEDU C " +
                                         " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
                                         "   AND B.GUIDKEDU = C.GUIDKEDU" +
                                         "   AND  C.GUIDKEDU=" + sGuid +
                                         "   AND A.ID_PL_DRAMERO = " + sID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + sID_UB_DRAMERO +
                                         "   AND ((NOT (A.V_1_1 = \"" + sKodTytUbSql + "\" AND A.V_1_2 = \"" + sEmReSql + "\" AND " +
                                         " A.V_1_3 = \"" + sNiepSql + "\" )) " +
                                         "   OR (" + sKolejnosc + " IS NOT NULL AND A.V_1_1 = \"" + sKodTytUbSql + "\" AND A.V_1_2 = \"" + sEmReSql +
                                         "\" AND A.V_1_3 = \"" + sNiepSql + "\"  AND A.KOLEJNOSC > " + sKolejnosc + ")) " +
                                         " UNION ALL SELECT COUNT(*) Ilosc " +
                                         " FROM K_ZUSZUA A" +
                                         " WHERE 1=1" +
                                         "   AND A.ID_PL_DRAMERO = " + sID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + sID_UB_DRAMERO +
                                         "   AND ((NOT (A.V_1_1 = \"" + sKodTytUbSql + "\" AND A.V_1_2 = \"" + sEmReSql + "\" AND " +
                                         " A.V_1_3 = \"" + sNiepSql + "\" )) " +
                                         "   AND ((A.STATUSPT IS NULL) OR (A.STATUSPT <> 'N')) " +
                                         " ) " +
                                         " UNION ALL SELECT COUNT(*) Ilosc " +
                                         " FROM ZUSZZA A,DOKUMENT B,KEDU C " +
                                         " WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT" +
                                         "   AND B.GUIDKEDU = C.GUIDKEDU" +
                                         "   AND  C.GUIDKEDU=" + sGuid +
                                         "   AND A.ID_PL_DRAMERO = " + sID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + sID_UB_DRAMERO +
                                         "   AND ((NOT (A.V_1_1 = \"" + sKodTytUbSql + "\" AND A.V_1_2 = \"" + sEmReSql + "\" AND " +
                                         " A.V_1_3 = \"" + sNiepSql + "\" )) " +
                                         "   OR (" + sKolejnosc + " IS NOT NULL AND A.V_1_1 = \"" + sKodTytUbSql + "\" AND A.V_1_2 = \"" + sEmReSql +
                                         "\" AND A.V_1_3 = \"" + sNiepSql + "\" AND A.KOLEJNOSC > " + sKolejnosc + ")) " +
                                         " UNION ALL SELECT COUNT(*) Ilosc " +
                                         " FROM K_ZUSZZA A" +
                                         " WHERE 1=1" +
                                         "   AND A.ID_PL_DRAMERO = " + sID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + sID_UB_DRAMERO +
                                         "   AND ((NOT (A.V_1_1 = \"" + sKodTytUbSql + "\" AND A.V_1_2 = \"" + sEmReSql + "\" AND " +
                                         " A.V_1_3 = \"" + sNiepSql + "\" )) " +
                                         "   AND ((A.STATUSPT IS NULL) OR (A.STATUSPT <> 'N')) " +
                                         " ) )";
                                       // Any other or later registration means the person stays
                                       // insured, so family members need not be deregistered.
                                       if (Convert.ToInt32(cmdDB_2.ExecuteScalar()) > 0)
                                       {
                                          // continue moves straight to the next deregistration
                                          // row. The finally block still disposes cmdDB_2 before
                                          // that happens.
                                          continue;
                                       }
                                    }
                                    finally
                                    {
                                       cmdDB_2.Dispose();
                                    }
                                    // Because of &&, F_Jest_niewyrejestrowany_czlonek_rodziny is
                                    // called only when no registration under another title code
                                    // exists. tabNiewyrejestrowani is assigned and used only on
                                    // that path.
                                    if ((!F_istnieje_podleganie_z_innym_kodem_tytulu(sKodTytUb, sEmRe, sNiep,
                                       Convert.ToInt64(sID_PL_DRAMERO), Convert.ToInt64(sID_UB_DRAMERO))) &&
                                       (F_Jest_niewyrejestrowany_czlonek_rodziny(dtDatWyrej, out tabNiewyrejestrowani,
                                       Convert.ToInt64(sID_PL_DRAMERO), Convert.ToInt64(sID_UB_DRAMERO))))
                                    {
                                       bool ten_sam_czlonek = true;
                                       // This lists the deregistered family members of the same
                                       // payer and insured person, where IV_A_1 is "2", from the
                                       // set and from stored K_ZUSZCNA documents whose STATUSPT is
                                       // null or not 'N'. UNION plus GROUP BY leaves one row per
                                       // distinct identity.
                                       sQuery = "SELECT IMIEPIERW, NAZWISKO, NIP, PESEL, RODZDOK, SERIANRDOK " +
                                         "FROM (SELECT D.IV_A_8 IMIEPIERW, D.IV_A_7 NAZWISKO, D.IV_A_4 NIP, D.IV_A_3 PESEL, D.IV_A_5 RODZDOK, D.IV_A_6 SERIANRDOK " +
                                         "FROM ZUSZCNA A,DOKUMENT B,KEDU C, ZUSZCNA_IV D " +
                                         "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT AND B.GUIDKEDU = C.GUIDKEDU" +
                                         "   AND  C.GUIDKEDU=" + sGuid +
                                         "   AND D.GUIDDOKUMENT = A.GUIDDOKUMENT" +
                                         "   AND A.ID_PL_DRAMERO = " + sID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + sID_UB_DRAMERO + " AND D.IV_A_1 = \"2\" " +
                                         "   UNION SELECT D.IV_A_8 IMIEPIERW, D.IV_A_7 NAZWISKO, D.IV_A_4 NIP, D.IV_A_3 PESEL, D.IV_A_5 RODZDOK, D.IV_A_6 SERIANRDOK " +
                                         "   FROM K_ZUSZCNA A, K_ZUSZCNA_IV D " +
                                         "   WHERE D.GUIDDOKUMENT = A.GUIDDOKUMENT " +
                                         "     AND ((A.STATUSPT IS NULL) OR (A.STATUSPT <> 'N')) " +
                                         " AND A.ID_PL_DRAMERO = " + sID_PL_DRAMERO + " AND A.ID_UB_DRAMERO = " + sID_UB_DRAMERO + " AND D.IV_A_1 = \"2\" " +
                                         ") GROUP BY IMIEPIERW, NAZWISKO, NIP, PESEL, RODZDOK, SERIANRDOK";
                                       // tabCzlonkowie holds the deregistered members. Each
                                       // unregistered member below is searched for in it.
                                       DataTable tabCzlonkowie = new DataTable();
                                       using (DbDataAdapter dbDA = RegulySkrosneBazyObj.CreateDataAdapter(sQuery, Connection))
                                       {
                                          dbDA.Fill(tabCzlonkowie);
                                       }
                                       // With no deregistered members, any unregistered member
                                       // found below means the deregistration is incomplete.
                                       if (tabCzlonkowie.Rows.Count == 0)
                                       {
                                          ten_sam_czlonek = false;
                                       }
                                       // Every unregistered member must match some deregistered
                                       // member. The loop stops at the first one without a match,
                                       // and that sends the document to the error.
                                       foreach (DataRow rowBUS in tabNiewyrejestrowani.Rows)
                                       {
                                          // Each unregistered member starts unmatched. If the
                                          // inner loop finds no partner, the flag stays false for
                                          // this member.
                                          ten_sam_czlonek = false;
                                          // Null identity fields become empty strings, so the
                                          // comparison helper always receives text.
                                          objValue = rowBUS["IMIEPIERW"];
                                          if (ObiektMaWartosc(objValue))
                                          {
                                             sIMIEPIERW = Convert.ToString(objValue);
                                          }
                                          else
                                          {
                                             sIMIEPIERW = "";
                                          }
                                          objValue = rowBUS["NAZWISKO"];
                                          if (ObiektMaWartosc(objValue))
                                          {
                                             sNAZWISKO = Convert.ToString(objValue);
                                          }
                                          else
                                          {
                                             sNAZWISKO = "";
                                          }
                                          objValue = rowBUS["NIP"];
                                          if (ObiektMaWartosc(objValue))
                                          {
                                             sNIP = Convert.ToString(objValue);
                                          }
                                          else
                                          {
                                             sNIP = "";
                                          }
                                          objValue = rowBUS["PESEL"];
                                          if (ObiektMaWartosc(objValue))
                                          {
                                             sPESEL = Convert.ToString(objValue);
                                          }
                                          else
                                          {
                                             sPESEL = "";
                                          }
                                          objValue = rowBUS["RODZDOK"];
                                          if (ObiektMaWartosc(objValue))
                                          {
                                             sRODZDOK = Convert.ToString(objValue);
                                          }
                                          else
                                          {
                                             sRODZDOK = "";
                                          }
                                          objValue = rowBUS["SERIANRDOK"];
                                          if (ObiektMaWartosc(objValue))
                                          {
                                             sSERIANRDOK = Convert.ToString(objValue);
                                          }
                                          else
                                          {
                                             sSERIANRDOK = "";
                                          }

                                          // Each deregistered member is compared with the current
                                          // unregistered member until one matches.
                                          foreach (DataRow rowBUbez in tabCzlonkowie.Rows)
                                          {
                                             objValue = rowBUbez["IMIEPIERW"];
                                             if (ObiektMaWartosc(objValue))
                                             {
                                                sIMIEPIERW_B = Convert.ToString(objValue);
                                             }
                                             else
                                             {
                                                sIMIEPIERW_B = "";
                                             }
                                             objValue = rowBUbez["NAZWISKO"];
                                             if (ObiektMaWartosc(objValue))
                                             {
                                                sNAZWISKO_B = Convert.ToString(objValue);
                                             }
                                             else
                                             {
                                                sNAZWISKO_B = "";
                                             }
                                             objValue = rowBUbez["NIP"];
                                             if (ObiektMaWartosc(objValue))
                                             {
                                                sNIP_B = Convert.ToString(objValue);
                                             }
                                             else
                                             {
                                                sNIP_B = "";
                                             }
                                             objValue = rowBUbez["PESEL"];
                                             if (ObiektMaWartosc(objValue))
                                             {
                                                sPESEL_B = Convert.ToString(objValue);
                                             }
                                             else
                                             {
                                                sPESEL_B = "";
                                             }
                                             objValue = rowBUbez["RODZDOK"];
                                             if (ObiektMaWartosc(objValue))
                                             {
                                                sRODZDOK_B = Convert.ToString(objValue);
                                             }
                                             else
                                             {
                                                sRODZDOK_B = "";
                                             }
                                             objValue = rowBUbez["SERIANRDOK"];
                                             if (ObiektMaWartosc(objValue))
                                             {
                                                sSERIANRDOK_B = Convert.ToString(objValue);
                                             }
                                             else
                                             {
                                                sSERIANRDOK_B = "";
                                             }
                                             // The first six arguments describe the unregistered
                                             // member and the last six describe the deregistered
                                             // one.
                                             if (F_Ten_sam_czlonek_rodziny(sNAZWISKO, sIMIEPIERW, sPESEL, sRODZDOK, sSERIANRDOK, sNIP, sNAZWISKO_B, sIMIEPIERW_B,
                                                sPESEL_B, sRODZDOK_B, sSERIANRDOK_B, sNIP_B))
                                             {
                                                ten_sam_czlonek = true;
                                                break;
                                             }
                                          }
                                          if (!ten_sam_czlonek)
                                          {
                                             break;
                                          }
                                       }
                                       // With no unregistered members the flag keeps its earlier
                                       // value. It stays true when deregistered members exist, so
                                       // no error is raised, and stays false when there are none,
                                       // so the document is flagged.
                                       tabCzlonkowie.Dispose();
                                       tabNiewyrejestrowani.Dispose();
                                       if (!ten_sam_czlonek)
                                       {
                                          // cmdDB_3 carries the header insert on the first flagged
                                          // document and the location insert on every flagged
                                          // document.
                                          DbCommand cmdDB_3 = Connection.CreateCommand();
                                          try
                                          {
                                             // The error header is created only once and shared by
                                             // every flagged document, through guid_blad.
                                             if (!bZapisz)
                                             {
                                                bZapisz = InsertBlad_BladKeduKodKlasaOpis(guid_blad, RegulySkrosneGuidKEDU,
                                                  "69002401", sKlasaBledu, sOpis_69002401, cmdDB_3, 0);
                                                ret = bZapisz;
                                             }
                                             if (bZapisz)
                                             {
                                                // The location is the deregistration document's ID,
                                                // stored with the ZCNA document type.
                                                ret = ret && InsertMiejsceBledu_BladIddokTyp(guid_blad, sIdDok, enTypDoc, cmdDB_3);
                                             }
                                          }
                                          finally
                                          {
                                             cmdDB_3.Dispose();
                                          }
                                       }
                                    }
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            }
            // The main reader is closed once the loop ends, either after the last row or after ret
            // turns false.
            readerDB.Close();
         }
         finally
         {
            cmdDB.Dispose();
         }
         // False reports only a failed save. A flagged set whose errors were saved still returns
         // true.
         return ret;
      }

      /// <summary>
      /// Doubles every cZnak so the text can be placed inside a literal quoted with that character.
      /// For example, O'Neil with ' becomes O''Neil. A null value is returned unchanged.
      /// </summary>
      private static string f_PodwojZnak(string sTekst, char cZnak)
      {
         if (sTekst == null)
         {
            return sTekst;
         }
         // Every occurrence is doubled, so text made of two quote characters becomes four.
         return sTekst.Replace(cZnak.ToString(), new string(cZnak, 2));
      }

   }
   #endregion
}
