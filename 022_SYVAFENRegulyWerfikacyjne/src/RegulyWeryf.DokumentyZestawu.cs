/*
 * Runs SQL against Connection to check and collect the documents of the KEDU whose GUID is
 * RegulySkrosneGuidKEDU, and keeps the helper state that the partial RegulyWeryf class's
 * verification rules read. bJestBlad_XU0051_X does two passes over the ZUS tables for the document
 * types. The first pass looks for any document with one of the listed statuses. If it finds none,
 * the second pass records one error, with one location row for each document that has the given
 * status. The other helpers load settlement sets, queues, family members and insurance titles into
 * DataTables, build matching RCA/RZA column lists and empty typed location tables, and map
 * dictionary codes to names. DokRow and BlokRow feed the cached ID_PL_DRAMERO and ID_UB_DRAMERO
 * values, so either setter clears that cache.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.STALEWERYFIKACJI;
using SlownikiXml_ns;
using SYVAFEN.USTAWIENIA;
using System.Data.Common;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    /// <summary>
    /// Klasa implementuje reguły weryfikacyjne z interfejsem ścisłym dla programu Płatnik.
    /// </summary>
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region prywatne metody

        /// <summary>
        /// Wykonuje reguły weryfikacyjne skośne na poziomie dokumentu KEDU (idKEDU)
        /// </summary>
        /// <returns>
        /// true    - weryfikacja zakończona, ewentualne błędy zostały zapisane
        /// false   - nie udało się zapisać błędu weryfikacji
        /// </returns>
        private bool bJestBlad_XU0051_X(char cStatus_A, char[] StatusyWeryfikacji, string sKlasaBledu, String sKodBledu, String sOpis)
        {
            // Set when any document of the KEDU has one of the StatusyWeryfikacji statuses; then
            // the second pass, which records the error, is skipped.
            bool bCounted = false;
            // Becomes true once the error header is stored. All later location rows hang on that
            // single header.
            bool bInsertedProblem = false;
            // Stays true unless an insert fails. It is also true when nothing was found, so true
            // does not mean an error was recorded.
            bool bRes = true;
            enTypDokumentu enTypDok;                                        // Typ dokumentu z pętli
            // One id for the whole call, so the header and every location row written below share
            // it.
            Guid IdBledu = Guid.NewGuid();
            String sCzescWarunku = "";
            // One command serves every SELECT in both passes and is disposed in the finally block;
            // the inserts use a separate command.
            System.Data.Common.DbCommand _Comm = Connection.CreateCommand();

            try
            {
                // Turns the GUID into a literal in the form this connection expects, so it can be
                // joined straight into the WHERE clauses below.
                string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, _Comm.Connection);
                Object objScalar;
                string sIDDokBledu;

                // With an empty status array no IN clause is built and bCounted stays false, so
                // the second pass always runs.
                if (StatusyWeryfikacji.Length > 0)
                {
                    // Example: statuses {'A','B'} give ` AND A.STATUS_WERYFIKACJI IN ("A","B")`.
                    sCzescWarunku = " AND A.STATUS_WERYFIKACJI IN (";

                    int i = 0;
                    foreach (char p in StatusyWeryfikacji)
                    {
                        // The comma goes only before the second and later statuses.
                        if (i > 0)
                        {
                            sCzescWarunku += ",";
                        }
                        sCzescWarunku += "\"" + p + "\"";   // drukujemy znak statusu w cudzysłowie
                        i++;
                    }
                    sCzescWarunku += ")";

                    // tutaj szukamy w DRAMERO dokumentów z odpowiednimi statusami
                    foreach (Int16 iTyp in Enum.GetValues(typeof(enTypDokumentu)))
                    {
                        // The foreach unboxes each enum value as Int16, which only works when
                        // Int16 is the enum's underlying type.
                        enTypDok = (enTypDokumentu)iTyp;
                        // DRAMERO_DRA, DRAMERO_ANN and erswia are left out of both passes. The table name
                        // for each remaining type is built as "ZUS" plus the enum member name.
                        if (enTypDok != enTypDokumentu.DRA && enTypDok != enTypDokumentu.DOKPL && enTypDok != enTypDokumentu.AKU)
                        {
                            // Pobieranie flagi zliczności dokumentu z DRAMERO
                            _Comm.CommandText = "SELECT COUNT(*) " +
                                                "FROM ZUS" + enTypDok.ToString() + " A, DOKUMENT B, KEDU C " +
                                                "WHERE C.GUIDKEDU=B.GUIDKEDU " +
                                                "AND B.GUIDDOKUMENT=A.GUIDDOKUMENT " +
                                                "AND C.GUIDKEDU=" + sGuidKEDU +
                                                sCzescWarunku;

                            // jeżeli dokument występuje w ZUSs z odpowiednio podanym konkretnym statusem weryfikacji to bCounted = true
                            // we wszytskich pozostałych przypadkach bCounted = false
                            if (Convert.ToInt32(_Comm.ExecuteScalar()) > 0)
                            {
                                // One matching document in any table is enough, so the loop stops
                                // and later types are not queried.
                                bCounted = true;
                                break;
                            }
                        }
                    }
                }

                // Second pass: runs when no document with a listed status was found, or when the
                // list was empty.
                if (!bCounted)
                {
                    foreach (Int16 i in Enum.GetValues(typeof(enTypDokumentu)))
                    {
                        enTypDok = (enTypDokumentu)i;
                        if (enTypDok != enTypDokumentu.DRA && enTypDok != enTypDokumentu.DOKPL && enTypDok != enTypDokumentu.AKU)
                        {
                            // Lists the ids of this type's documents in the KEDU whose status
                            // equals cStatus_A.
                            _Comm.CommandText = "SELECT A.ID_DOKUMENTU AS IdDok " +
                                                "FROM ZUS" + enTypDok.ToString() + " A, DOKUMENT B, KEDU C " +
                                                "WHERE C.GUIDKEDU=B.GUIDKEDU " +
                                                "AND B.GUIDDOKUMENT=A.GUIDDOKUMENT " +
                                                "AND C.GUIDKEDU=" + sGuidKEDU +
                                                " AND A.STATUS_WERYFIKACJI = \"" + cStatus_A + "\"";

                            // The reader stays open on _Comm while the rows are walked, which is
                            // why the inserts below go through their own command.
                            System.Data.Common.DbDataReader rs = _Comm.ExecuteReader();
                            if (rs.HasRows)
                            {

                                // A separate command for the inserts, created only when the
                                // current type has matching rows and disposed after that type.
                                DbCommand zapComm = Connection.CreateCommand();
                                try
                                {
                                    // Once an insert fails, bRes is false and no further rows are
                                    // recorded, in this type or in any later one; the method then
                                    // returns false.
                                    while (rs.Read() && bRes != false)
                                    {
                                        objScalar = rs.GetValue(0);
                                        // Rows whose id ObiektMaWartosc rejects are skipped and
                                        // produce no location.
                                        if (ObiektMaWartosc(objScalar))
                                        {

                                            sIDDokBledu = Convert.ToString(objScalar);

                                            // The header is written only with the first usable id.
                                            // If writing it fails, bRes turns false and the loop
                                            // ends.
                                            if (!bInsertedProblem)
                                            {
                                                bInsertedProblem = InsertBlad_BladKeduKodKlasaOpis(IdBledu, RegulySkrosneGuidKEDU, sKodBledu, sKlasaBledu, sOpis, zapComm, 0);
                                                bRes = bInsertedProblem;
                                            }

                                            if (bInsertedProblem)
                                            {
                                                // Each location row links the shared IdBledu to the
                                                // document id and to the type whose table it came
                                                // from.
                                                bRes = bRes && InsertMiejsceBledu_BladIddokTyp(IdBledu, sIDDokBledu, enTypDok, zapComm);
                                            }

                                        }
                                    }
                                }
                                finally
                                {
                                    if (zapComm != null) { zapComm.Dispose(); }
                                }


                            }

                            // Closed after each type, before _Comm is given the next query.
                            rs.Close();
                        }

                    }
                }
            }
            finally
            {
                if (_Comm != null)
                {
                    _Comm.Dispose();
                }
            }

            // false only when one of the inserts failed.
            return bRes;
        }

        /// <summary>
        /// daje tablicę w której są identyfikatory dokumentów o żądanych typach
        /// </summary>
        /// <param name="i_sGuidKEDU">idKEDU</param>
        /// <param name="typy">tablica typów dokumentów</param>
        /// <returns></returns>
        private DataTable repl_ZaladujDokumentyPodanychTypow(string i_sGuidKEDU,
                                                             enTypDokumentu[] typy)
            {
                // One table collects the rows of every requested type. With an empty typy it comes
                // back with no rows and no columns.
                DataTable ret = new DataTable();

                // Created with empty text; the command text is replaced for each type before each
                // Fill.
                using (DbDataAdapter adapter = RegulySkrosneBazyObj.CreateDataAdapter("", Connection))
                {
                    foreach (enTypDokumentu i in typy)
                    {
                        // The enum's numeric value goes into the IdTyp column, so rows from
                        // different DRAMERO tables in the one result can be told apart.
                        int iin = (short)i;
                        // Every type's query yields the same two columns, ID_DOKUMENTU and IdTyp,
                        // so the rows fit one schema.
                        adapter.SelectCommand.CommandText = "SELECT ID_DOKUMENTU, " + iin.ToString() + " AS IdTyp " +
                                                    "FROM ZUS" + i.ToString() + " A, DOKUMENT B, KEDU C " +
                                                    "WHERE A.GUIDDOKUMENT = B.GUIDDOKUMENT " +
                                                    "AND B.GUIDKEDU = C.GUIDKEDU " +
                                                    "AND C.GUIDKEDU = " + i_sGuidKEDU;
                        // Fill appends to ret, so the rows of earlier types are kept. Example:
                        // typy {X, Y} gives X's rows first, then Y's.
                        adapter.Fill(ret);
                    }
                }
                return ret;
            }

        /// <summary>
        /// Pobiera komplet logiczny dokumentów rozliczeniowych płatnika dla okresu i pierwszego zakresu płatnika
        /// </summary>
        /// <param name="i_sIdNumer"></param>
        /// <param name="i_dIdOkres"></param>
        /// <param name="i_nIdPlDramero"></param>
        /// <param name="kompletLogiczny"></param>
        /// <returns></returns>
        private bool F_Daj_KL_dla_dokumentu(string i_sIdNumer,
                                            DateTime i_dIdOkres,
                                            Int64 i_nIdPlDramero,
                                            out object[] kompletLogiczny)
        {
            // Gives the out parameter a value on every path; the false returns leave this empty
            // array.
            kompletLogiczny = new object[] { };

            // Only the first range returned is used; when there is none, the method returns false
            // without querying.
            List<string> zakresy = f_DajZakresyPlatnika(i_nIdPlDramero, i_sIdNumer, "");

            if (zakresy.Count == 0)
            {
                return false;
            }

            string sZakres = zakresy[0];

            // The period is compared as a yyyy-MM-dd string passed through DATETIME(). The range
            // is inserted as it stands, without quotes.
            string sSQL =
              "SELECT * " +
              "FROM KOMPLET_DOKROZL " +
              "WHERE OKRES_ROZLICZ =  DATETIME('" + i_dIdOkres.ToString("yyyy-MM-dd") + "') " +
              "AND ZAKRES = " + sZakres + " " +
              "AND ID_PL_DRAMERO = " + i_nIdPlDramero.ToString();

            // Both the table and the adapter are disposed when the method ends.
            using (DataTable rekordKomplet = new DataTable())
            {
                using (DbDataAdapter adapter = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
                {
                    adapter.Fill(rekordKomplet);
                }

                // No matching set gives false, with kompletLogiczny still empty.
                if (rekordKomplet.Rows.Count == 0) return false;

                kompletLogiczny = null;
                // If several rows match, only the first one's values are returned.
                kompletLogiczny = rekordKomplet.Rows[0].ItemArray;
                return true;
            }
        }
        
        /// <summary>
        /// Daje kolejkę z której można ustalić listę adresów, rejstrów itp.
        /// </summary>
        /// <param name="i_nZakres"></param>
        /// <param name="i_dIdOkres"></param>
        /// <param name="idPlDramero"></param>
        /// <param name="kolejka"></param>
        /// <returns></returns>
        private bool f_Daj_Kolejke_dla_dokumentu(Int64 i_nZakres,
                                                 DateTime i_dIdOkres,
                                                 Int64 idPlDramero,
                                                 out DataTable kolejka)
        {
            // The day is dropped, so every date in one month gives the same yyyy-MM prefix.
            string sOkres = i_dIdOkres.ToString("yyyy-MM");
            kolejka = new DataTable();

            DbCommand objCmd = RegulySkrosneBazyObj.CreateCommand("", Connection);
            string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
            // Reads the NUMER of the TKL row linked to the current KEDU; a missing row makes
            // ExecuteScalar return null.
            objCmd.CommandText = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + sGuidKEDU;
            
            Object scalar = objCmd.ExecuteScalar();
            // A DBNull value gets past this check, but its ToString() is empty, so the prefix test
            // below fails and false is returned.
            if (scalar != null)
            {
                string sTKL1 = scalar.ToString();

                
                // NUMER must begin with the period's yyyy-MM, otherwise false is returned with
                // kolejka empty.
                if (!sTKL1.StartsWith(sOkres)) return false;

                // Selects the payer's declaration rows whose TKL1 equals the NUMER just read.
                string sSQL =
                    "SELECT * " +
                    "FROM DOKROZL_DEKLARACJA " +
                    "WHERE ID_PL_DRAMERO =" + idPlDramero.ToString() + " " +
                        "AND TKL1 ='" + sTKL1 + "'";

                using (DbDataAdapter adapter = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
                {
                    adapter.Fill(kolejka);
                }

                // true only when at least one queue row was found.
                if (kolejka.Rows.Count == 0) return false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Wyznacza listy kolumn potrzebnych do zbierania wartości
        /// </summary>
        /// <param name="sRCAFiz"></param>
        /// <param name="sRCALog"></param>
        /// <param name="iRCACnt"></param>
        /// <param name="sRZAFiz"></param>
        /// <param name="sRZALog"></param>
        /// <param name="iRZACnt"></param>
        private void f_ListyKolumn_XU0035_1(
                    out string sRCAFiz, out string sRCALog, out int iRCACnt
                    , out string sRZAFiz, out string sRZALog, out int iRZACnt)
        {
            // The RCA lists start with five fixed columns, KWOTA0 to KWOTA4; the Fiz and Log
            // variants are identical for RCA.
            sRCAFiz = " ifnull(D.III_B_2, 0) AS KWOTA0, ifnull(D.III_B_4, 0) AS KWOTA1, ifnull(D.III_B_5, 0) AS KWOTA2, ifnull(D.III_B_6, 0) AS KWOTA3, ifnull(D.III_C_1, 0) AS KWOTA4";
            sRCALog = " ifnull(D.III_B_2, 0) AS KWOTA0, ifnull(D.III_B_4, 0) AS KWOTA1, ifnull(D.III_B_5, 0) AS KWOTA2, ifnull(D.III_B_6, 0) AS KWOTA3, ifnull(D.III_C_1, 0) AS KWOTA4";
            // The counter always holds the index of the last KWOTA alias added.
            iRCACnt = 4;
            // III_B_7 to III_B_28 become KWOTA5 to KWOTA26, which is 22 columns.
            for (int i = 7; i < 29; i++)
            {
                ++iRCACnt;
                sRCAFiz += ",ifnull(D.III_B_" + i.ToString() + ", 0) AS KWOTA" + iRCACnt.ToString();
                sRCALog += ",ifnull(D.III_B_" + i.ToString() + ", 0) AS KWOTA" + iRCACnt.ToString();
            }
            // III_C_1 to III_C_5 become KWOTA27 to KWOTA31, so III_C_1 shows up a second time
            // after its KWOTA4 use.
            for (int i = 1; i < 6; i++)
            {
                ++iRCACnt;
                sRCAFiz += ",ifnull(D.III_C_" + i.ToString() + ", 0) AS KWOTA" + iRCACnt.ToString();
                sRCALog += ",ifnull(D.III_C_" + i.ToString() + ", 0) AS KWOTA" + iRCACnt.ToString();
            }
            // III_D_1 to III_D_4 become KWOTA32 to KWOTA35, which leaves iRCACnt at 35.
            for (int i = 1; i < 5; i++)
            {
                ++iRCACnt;
                sRCAFiz += ",ifnull(D.III_D_" + i.ToString() + ", 0) AS KWOTA" + iRCACnt.ToString();
                sRCALog += ",ifnull(D.III_D_" + i.ToString() + ", 0) AS KWOTA" + iRCACnt.ToString();
            }

            // The first four RZA amounts are zero. KWOTA4 is III_B_2 in the Fiz list but III_C_1
            // in the Log list.
            sRZAFiz = "0 AS KWOTA0, 0 AS KWOTA1, 0 AS KWOTA2, 0 AS KWOTA3, ifnull(D.III_B_2, 0) AS KWOTA4";
            sRZALog = "0 AS KWOTA0, 0 AS KWOTA1, 0 AS KWOTA2, 0 AS KWOTA3, ifnull(D.III_C_1, 0) AS KWOTA4";
            iRZACnt = 4;
            // KWOTA5 to KWOTA8 take III_B_3 to III_B_6 in Fiz and III_C_2 to III_C_5 in Log, which
            // leaves iRZACnt at 8.
            for (int i = 3; i < 7; i++)
            {
                ++iRZACnt;
                sRZAFiz += ",ifnull(D.III_B_" + i.ToString() + ", 0) AS KWOTA" + iRZACnt.ToString();
                sRZALog += ",ifnull(D.III_C_" + (i - 1).ToString() + ", 0) AS KWOTA" + iRZACnt.ToString();
            }

            // uzupełnienie krótszej z list zerowymi kolumnami
            if (iRZACnt < iRCACnt)
            {
                // With the counts above, the RZA lists get zero columns KWOTA9 to KWOTA35. Both
                // list pairs then have 36 aliased columns in the same order, so their rows line up
                // column for column.
                for (int i = iRZACnt + 1; i <= iRCACnt; ++i)
                {
                    sRZAFiz += ",0 AS KWOTA" + i.ToString();
                    sRZALog += ",0 AS KWOTA" + i.ToString();
                }
            }
            else
            {
                for (int i = iRCACnt + 1; i <= iRZACnt; ++i)
                {
                    sRCAFiz += ",0 AS KWOTA" + i.ToString();
                    sRCALog += ",0 AS KWOTA" + i.ToString();
                }
            }
        }

        /// <summary>
        /// Builds an empty table with the columns of the adapter's current query. It does this by
        /// running the query once with a condition that returns no rows. The KWOTA columns are then
        /// switched to Decimal.
        /// </summary>
        private DataTable f_tablicaPozycjeLogiczne(DbDataAdapter adapter)
        {
            DataTable rcaFiz = new DataTable();

            string sSQLKomenda = adapter.SelectCommand.CommandText;
            // For a UNION, AND 1=0 goes before the UNION and again at the end. Example: "S1 WHERE
            // x UNION S2 WHERE y" becomes "S1 WHERE x AND 1=0 UNION S2 WHERE y AND 1=0". Each part
            // must end in a WHERE condition that this can extend.
            int i = sSQLKomenda.IndexOf("UNION");
            if (i >= 0)
            {
                adapter.SelectCommand.CommandText = sSQLKomenda.Remove(i) +
                                                        " AND 1=0 " +
                                                        sSQLKomenda.Remove(0, i) +
                                                        " AND 1=0";
            }
            else
            {
                adapter.SelectCommand.CommandText = sSQLKomenda + " AND 1=0";
            }
            adapter.Fill(rcaFiz);
            // Puts the caller's query back, so the adapter can still be used for the real data.
            adapter.SelectCommand.CommandText = sSQLKomenda;

            rcaFiz.Rows.Clear();
            foreach (DataColumn c in rcaFiz.Columns)
            {
                if (c.ColumnName == "KWOTA")
                {
                    // Changing a column's DataType is only allowed while the table holds no data,
                    // which is the case here.
                    c.DataType = System.Type.GetType("System.Decimal");
                }
                // Matches any name longer than five characters that starts with KWOTA, such as
                // KWOTA12.
                if (c.ColumnName.Length > 5 && c.ColumnName.Remove(5) == "KWOTA")
                {
                    c.DataType = System.Type.GetType("System.Decimal");
                }
            }

            return rcaFiz;
        }

        /// <summary>
        /// funkcja wykrywa czy w ciągu t30 i t30kor wyrejestrowano choćby jednego członka rodziny wpisanego
        /// do tabeli UBEZP_CZLONEK_RODZINY
        /// </summary>
        /// <param name="idUbDramero"></param>
        /// <param name="rodzina"></param>
        /// <returns></returns>
        private bool F_Jest_niewyrejestrowany_członek_rodziny(long idUbDramero, ref DataTable rodzina)
        {
            // Selects the insured person's family members whose DATA_UTRATY_UPRAWNIEN is not null.
            string sSQL = "SELECT ID_UBEZPIECZONY, " +
                                "IMIEPIERW, " +
                                "NAZWISKO, " +
                                "PESEL, " +
                                "RODZDOK, " +
                                "SERIANRDOK, " +
                                "NIP, " +
                                "DATAURODZ, " +
                                "KODSTPOKR, " +
                                "STNIEP " +
                            "FROM UBEZP_CZLONEK_RODZINY " +
                            "WHERE " +
                                "ID_UB_DRAMERO =" + idUbDramero.ToString() + " " +
                                "AND DATA_UTRATY_UPRAWNIEN IS NOT NULL";

            using (DbDataAdapter adapter = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
            {
                // Fill appends to the caller's table, so rows already in it are kept.
                adapter.Fill(rodzina);
            }
            // Counts every row in rodzina, including rows that were there before the call.
            return rodzina.Rows.Count > 0;
        }

        /// <summary>
        /// funkcja pobiera tytuły ubezpieczenia płatnika obowiązujące w dniu wyrejestrowania
        /// </summary>
        /// <param name="idPlDramero"></param>
        /// <param name="dWyrej"></param>
        /// <param name="ubezpieczeni"></param>
        /// <returns></returns>
        private bool F_Jest_niewyrejestrowany_ubezpieczony(long idPlDramero, 
                                                           DateTime dWyrej,
                                                           ref DataTable ubezpieczeni)
        {

            // A title counts on dWyrej when DATAOD is on or before that day and DATADO is empty or
            // after it; a DATADO equal to dWyrej drops the title.
            string sSQL = "SELECT ID_UB_DRAMERO, " +
                                "KODTYTUB, " +
                                "PRDOEM, " +
                                "STNIEP " +
                            "FROM UBEZP_PODLEGANIE " +
                            "WHERE " +
                                "ID_PL_DRAMERO =" + idPlDramero.ToString() + " " +
                                "AND DATAOD <=  DATETIME('" + dWyrej.ToString("yyyy-MM-dd") + "') " +
                                "AND ((DATADO IS NULL) OR (DATADO > DATETIME('" + dWyrej.ToString("yyyy-MM-dd") + "')))";

            using (DbDataAdapter adapter = RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection))
            {
                adapter.Fill(ubezpieczeni);
            }
            // As for the family members, rows already in ubezpieczeni before the call also make
            // this true.
            return ubezpieczeni.Rows.Count > 0;
        }

        /// <summary>
        /// funkcja tworzy tablicę z wiadomością o brzmieniu 
        /// ID_DOKUMENTU | TYP
        /// </summary>
        /// <returns></returns>
        private DataTable f_TablicaMiejscaBezBlokuBezKlucza()
        {
            // Two Int64 columns and no key, so the same document and type can be added more than
            // once.
            DataTable miejscaBledow = new DataTable()
            {
                Columns = { { "ID_DOKUMENTU", System.Type.GetType("System.Int64") },
                            { "TYP", System.Type.GetType("System.Int64")} }
            };
            return miejscaBledow;
        }

        private DataTable f_TablicaMiejscaZBlokiemBezKlucza()
        {
            DataTable miejscaBledow = f_TablicaMiejscaBezBlokuBezKlucza();
            // Adds the block id to the same two columns, again without a key.
            miejscaBledow.Columns.Add("ID_BLOKU", System.Type.GetType("System.Int64"));
            return miejscaBledow;
        }


        /// <summary>
        /// funkcja tworzy tablicę z wiadomością o brzmieniu 
        /// ID_DOKUMENTU | TYP z kluczem głównym
        /// </summary>
        /// <returns></returns>
        private DataTable f_TablicaMiejscaBezBloku()
        {
            DataTable miejscaBledow = f_TablicaMiejscaBezBlokuBezKlucza();
            DataColumn[] keyColumns = { miejscaBledow.Columns["ID_DOKUMENTU"],
                                      miejscaBledow.Columns["TYP"]};
            // With this composite key, adding a second row with the same document and type throws
            // a ConstraintException, and the rows can be looked up with Rows.Find.
            miejscaBledow.PrimaryKey = keyColumns;

            return miejscaBledow;
        }

        private DataTable f_TablicaMiejscaZBlokiem()
        {
            DataTable miejscaBledow = f_TablicaMiejscaZBlokiemBezKlucza();
            DataColumn[] keyColumns = { miejscaBledow.Columns["ID_DOKUMENTU"],
                                      miejscaBledow.Columns["TYP"],
                                      miejscaBledow.Columns["ID_BLOKU"]};
            // The key also covers the block, so one document can have several locations, one for
            // each block.
            miejscaBledow.PrimaryKey = keyColumns;

            return miejscaBledow;
        }
        #endregion

        #region Publiczne zmienne dokumentowe

        /// <summary>
        /// DataRow dokumentu weryfikowanego
        /// </summary>
        public DataRow DokRow
        {
            get { return m_DokRow; }
            set
            {
                m_DokRow = value;

                // Changing the document row clears the cached ids. The ID_PL_DRAMERO and ID_UB_DRAMERO
                // getters then read them again from the new rows.
                m_ID_PL_DRAMERO = -1L;
                m_ID_UB_DRAMERO = -1L;
            }
        }

        /// <summary>
        /// DataRow bloku dokumentu weryfikowanego
        /// </summary>
        public DataRow BlokRow
        {
            get { return m_BlokRow; }
            set
            {
                m_BlokRow = value;

                // Cleared here as well, because ID_UB_DRAMERO can be read from the block row.
                m_ID_PL_DRAMERO = -1L;
                m_ID_UB_DRAMERO = -1L;
            }
        }

        /// <summary>
        /// Connection for weryfikacja baza DRAMERO
        /// </summary>
        public DbConnection Connection
        {
            get { return m_Connection; }
            set
            {
                m_Connection = value;
                // Command must already exist when Connection is set; it is kept on the same
                // connection.
                Command.Connection = m_Connection;
            }
        }

        /// <summary>
        /// Id płatnika z dokumentu
        /// </summary>
        public Int64 ID_PL_DRAMERO
        {
            get
            {
                // A negative value means not read yet; any value of zero or more is cached until
                // DokRow or BlokRow is set.
                if (m_ID_PL_DRAMERO < 0)
                {
                    // This assumes DokRow is set and has an ID_PL_DRAMERO column. A DBNull value turns
                    // into an empty string and so into 0.
                    object value = DokRow["ID_PL_DRAMERO"];
                    if (value != null)
                    {
                        // A value that does not parse sets the field to 0 through the out
                        // parameter. That 0 is cached and is not read again.
                        Int64.TryParse(value.ToString(), out m_ID_PL_DRAMERO);
                    }
                }
                return m_ID_PL_DRAMERO;
            }
            // A value set here is returned until DokRow or BlokRow is assigned again.
            set { m_ID_PL_DRAMERO = value; }
        }

        /// <summary>
        /// Id ubezpieczonego z dokumentu lub bloku dokumentu
        /// </summary>
        public Int64 ID_UB_DRAMERO
        {
            get
            {
                if (m_ID_UB_DRAMERO < 0)
                {
                    object value;
                    // The document row comes first; the block row is used only when the document
                    // has no ID_UB_DRAMERO column. If neither has one, the value stays -1 and the
                    // lookup is tried again on the next read.
                    if (DokRow.Table.Columns.Contains("ID_UB_DRAMERO"))
                    {
                        // Requires DokRow to be set, because its table is checked before BlokRow.
                        value = DokRow["ID_UB_DRAMERO"];
                        if (value != null)
                        {
                            // As with the payer id, a value that does not parse leaves 0, which is
                            // then cached.
                            Int64.TryParse(value.ToString(), out m_ID_UB_DRAMERO);
                        }
                    }
                    else if (BlokRow != null && BlokRow.Table.Columns.Contains("ID_UB_DRAMERO"))
                    {
                        value = BlokRow["ID_UB_DRAMERO"];
                        if (value != null)
                        {
                            Int64.TryParse(value.ToString(), out m_ID_UB_DRAMERO);
                        }
                    }
                }
                return m_ID_UB_DRAMERO;
            }
            set { m_ID_UB_DRAMERO = value; }
        }

        /// <summary>
        /// Typ dokumentu z dokumentu
        /// </summary>
        public enTypDokumentu TypDokumentu
        {
            get { return m_TypDokumentu; }
            set { m_TypDokumentu = value; }
        }
        #endregion


        /// <summary>
        /// Funkcja sprowadza datę w postaci INT64 do postaci RRRR-MM-DD
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string fb_Int_2_strRRRRMMDD(Int64 Data)
        {
            // Zero or a negative value gives an empty string.
            String sData = "";
            if (Data > 0)
            {
                sData = Data.ToString();
                int iLen = sData.Length;
                switch (iLen)
                {
                    case 8:
                        // Eight digits are split 4-2-2. Example: 12345678 gives "1234-56-78".
                        sData = sData.Remove(4, 4) + "-" + sData.Remove(6, 2).Remove(0, 4) + "-" + sData.Remove(0, 6);
                        break;

                    case 6:
                        // Six digits are split 4-2. Example: 123456 gives "1234-56". Any other
                        // length returns the digits unchanged.
                        sData = sData.Remove(4, 2) + "-" + sData.Remove(0, 4);
                        break;
                }
                if (sData.Length == 0)
                {
                    SlownikiXml.RejestrujBlad("Data ma niewłaściwą długość");
                }
            }

            return sData;
        }

        private string fb_NazwaSlownika(int i_slownik)
        {
            // Maps a Slowniki_Int code to a dictionary name. Several codes share one name, for
            // example both SL_OBYWATELSTWA and SL_PANSTWA give "slU_Panstwa".
            switch ((Slowniki_Int)i_slownik)
            {
                case Slowniki_Int.SL_KOD_EM_RENT:
                    return "slU_KodEmRent";

                case Slowniki_Int.SL_KOD_POKREWIENSTWA:
                case Slowniki_Int.SL_POKREW_NIEPELNOSPR:
                    return "slU_KodPokrew";

                case Slowniki_Int.SL_KOD_ZGL_ZMN_KOR_DANYCH_IDENTYFIKACYJNYCH:
                case Slowniki_Int.SL_KOD_PLEC:
                case Slowniki_Int.SL_KOD_ZGL_ADRES_DZIAL_KOR_DANYCH_IDENT:
                case Slowniki_Int.SL_KOD_ZGL_RACH_KOR_DANYCH_IDENT:
                case Slowniki_Int.SL_KOD_ZGL_CZL_RODZINY_KOR_DANYCH_IDENT:
                case Slowniki_Int.SL_KOD_ZGL_RIA:
                case Slowniki_Int.SL_KOD_STR_ROZW:
                    return "slU_KodNaDokWar";

                case Slowniki_Int.SL_TJOZUS:
                    return "slU_TJOZUS";

                case Slowniki_Int.SL_KOD_WNIOSKU_O_DOFINANSOWANIE:
                    return "slU_KodDofinan";

                case Slowniki_Int.SL_TYP_WPLATY:
                    return "slU_KodTypWplaty";

                case Slowniki_Int.SL_OBYWATELSTWA:
                case Slowniki_Int.SL_PANSTWA:
                    return "slU_Panstwa";

                case Slowniki_Int.SL_KOD_RODZAJ_DOKUMENTU:
                case Slowniki_Int.SL_KOD_TYP_IDENTYFIKATORA:
                case Slowniki_Int.SL_KOD_TYP_IDENTYFIKATORA_PRZELEW:
                case Slowniki_Int.SL_DOW_OSOBISTY:
                    return "slU_KodRodzajDok";

                case Slowniki_Int.SL_KOD_PRZEK_ROCZNEJ_PODST_WYM:
                    return "slU_KodPrzekrPodst";

                case Slowniki_Int.SL_KOD_ONFZ:
                    return "slU_KodOddzNFZ";

                case Slowniki_Int.SL_KOD_PRZY_WYREJ_UB:
                    return "slU_KodPrzyWyrUb";

                case Slowniki_Int.SL_KOD_PRZY_WYREJ_PL:
                    return "slU_KodPrzyWyrPl";

                case Slowniki_Int.SL_KOD_RODZAJU_UPR:
                    return "slU_KodRodzUpr";

                case Slowniki_Int.SL_KOD_WYKONYWANEGO_ZAWODU:
                    return "slU_KodyZawodow";

                case Slowniki_Int.SL_REGON_PKD_A:
                case Slowniki_Int.SL_REGON_PKD_H:
                    return "slU_Regon_PKD";

                case Slowniki_Int.SL_KOD_ST_NIEP:
                    return "slU_KodStNiep";

                case Slowniki_Int.SL_DEFINICJI_PODLEGAN:
                    return "slU_SchemUbezp";

                case Slowniki_Int.SL_KOD_SWIADCZENIA_PRZERWY:
                    return "slU_SwiadPrzerw";

                case Slowniki_Int.SL_MAPOWANIE_KOD_TYT_KOD_PRZER:
                    return "slU_SwiadDlaTytUb";

                case Slowniki_Int.SL_KOD_TERMIN_DRA:
                    return "slU_TerminDRA";

                case Slowniki_Int.SL_KOD_TYTULU_UBEZPIECZENIA:
                    return "slU_Tytub_Ident";

                case Slowniki_Int.SL_KOD_PR_SZCZ_WAR_SZCZ_CHAR:
                    return "slU_SschemUbezpSzczW";

                case Slowniki_Int.SL_KOD_PR_SZCZ_CH:
                    return "slU_KodPrSzczWar";

                case Slowniki_Int.SL_KOD_BEZ_ZGLOSZ:
                    return "slU_BezZglosz";

                case Slowniki_Int.SL_KOD_WYGAS:
                    return "slU_KodWygas";

                case Slowniki_Int.SL_PODST_PRAWN_WYGAS:
                    return "slU_PodstPrawWygas";

                case Slowniki_Int.SL_GRUPY_KOD_TYT:
                case Slowniki_Int.SL_GRUPY_KOD_TYT_ID1:
                case Slowniki_Int.SL_GRUPY_KOD_TYT_ID2:
                case Slowniki_Int.SL_GRUPY_KOD_TYT_ID6:
                    return "slU_GrupyKodTyt";

                case Slowniki_Int.SL_SZCZ_REGUL_WERYFIKACJI:
                    return "slU_SzczegolyRegulWeryfikacji";

                case Slowniki_Int.SL_PRACA_W_SZCZEGOLNYCH_WARUNKACH:
                    return "slU_PracaSzW";

                case Slowniki_Int.SL_ZARZ_UCHW_RESORT:
                    return "slU_ZarzUchwResort";

                case Slowniki_Int.SL_ZAKRESY:
                    return "slU_Zakresy";

                case Slowniki_Int.SL_DzienWolny:
                    return "slU_DzienWolny";

                default:
                    // A code not listed above gives an empty name rather than an exception.
                    return "";
            }
        }

    }
}
