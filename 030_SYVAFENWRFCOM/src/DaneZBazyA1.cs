/*
 * Copies a payer's data from a source database into a destination database, driven by XML
 * description files read from the settings data folder. The first path reads every table described
 * in dane_z_dramero.xml. For each one it builds a SELECT filtered by payer id and confirmation
 * status, joined to the temporary tables TMP_UBEZPIECZENI and TMP_OKRESY, and copies the rows in
 * buffered batches through a bulk insert. The second path takes a table of orders and writes the
 * ordered insured ids into UBEZP_WYBOR. It then builds one SELECT per order row and XML root row
 * of A1DokZKolejki.xml, remapping columns and rewriting period fields, and bulk-inserts each
 * result, optionally followed by a post-insert SQL statement. Callers set IdPlatnik and IdProgram
 * first, and for the first path also m_zakresPlatnika and m_zakresUbezpieczonych; IdProgram keys
 * the temporary-table rows so that each run replaces only its own rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Globalization;
using System.IO;
using SYVAFEN.BULKINSERT;
using SYVAFEN.BAZAINFO;
using SYVAFEN.XMLINFO;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.WRFCOM.Properties;
using SYVAFEN.TABLEINDEX;

namespace SYVAFEN.WRFCOM
{
    /// <summary>
    /// Holds no connection of its own between calls: every public method receives its connections
    /// or connection strings, and only the payer id, program id, scope rows and helper objects
    /// persist on the instance.
    /// </summary>
    public class DaneZBazyA1
    {
        /// <summary>
        /// Logger shared by every method; errors are written here before being rethrown or skipped.
        /// </summary>
        LOG m_log = new LOG();
        /// <summary>
        /// Database-neutral factory for connections, adapters and commands, and the source of the
        /// database-type check that picks MID or SUBSTRING.
        /// </summary>
        Obiekty m_ObiektyBazy = new Obiekty();
        /// <summary>
        /// Maps a destination column to a source field name for a document type; used only when an
        /// XML root row asks for column mapping.
        /// </summary>
        MapowaniePol m_MapowaniePol = new MapowaniePol();
        SchematyXML m_XmlInfo = new SchematyXML();

        private long m_IdPlatnik;

        /// <summary>
        /// Defaults to -123 when no program id is assigned; every ID_PROGRAM written to or deleted
        /// from the temporary tables uses this value, so callers sharing a database should give
        /// each run a distinct id.
        /// </summary>
        private long m_IdProgram = -123;

        /// <summary>
        /// When true, some insured tables that the scope row switches off are still copied, and
        /// some tables skip the join to the chosen insured persons.
        /// </summary>
        private bool m_bSciagajWszystkoZKont = false;

        public long IdPlatnik
        {
            get { return m_IdPlatnik; }
            set { m_IdPlatnik = value; }
        }

        public bool bSciagajWszystkoZKont
        {
            get { return m_bSciagajWszystkoZKont; }
            set { m_bSciagajWszystkoZKont = value; }
        }
        /// <summary>
        /// Opens a connection from the string and delegates to the connection overload; the using
        /// block disposes the connection even when the copy throws.
        /// </summary>
        public void ZaladujDaneZKont(string i_ConnectionStringA1, DbConnection i_ConnectionDst)
        {
            using (DbConnection connectionA1 = m_ObiektyBazy.CreateConnection(i_ConnectionStringA1))
            {
                connectionA1.Open();
                ZaladujDaneZKont(connectionA1, i_ConnectionDst);
                connectionA1.Close();
            }
        }
        /// <summary>
        /// Rows of chosen insured persons, copied into TMP_UBEZPIECZENI before any table is read;
        /// null or empty skips that step.
        /// </summary>
        public DataRow[] m_wierszeUbezpieczonych;
        /// <summary>
        /// Single row whose columns are table names; a value other than "1" in a column excludes
        /// that insured table. It is dereferenced on every copy, so it must be set before
        /// ZaladujDaneZKont runs.
        /// </summary>
        public DataRow m_zakresUbezpieczonych;
        /// <summary>
        /// Same flag layout as m_zakresUbezpieczonych, but for tables whose names start with PLATN.
        /// </summary>
        public DataRow m_zakresPlatnika;
        /// <summary>
        /// Period rows whose KL column is copied into TMP_OKRESY to limit document tables to those
        /// periods.
        /// </summary>
        public DataRow[] m_wierszeOkresow;
        /// <summary>
        /// The temporary tables are loaded through the source connection because the generated
        /// SELECTs, which run on that connection, join them by name.
        /// </summary>
        public void ZaladujDaneZKont(DbConnection i_ConnectionSrc, DbConnection i_ConnectionDst)
        {
            try
            {
                m_log.trace("Początek przerzucania danych płatnika potwierdzonego w DRAMERO ...");
                string plikOpisu = Path.Combine(SYVAFEN.USTAWIENIA.Ustawienia.DANE, "dane_z_dramero.xml");
                DataSet ds = new DataSet();
                // Each DataTable in the description file names one destination table; its first
                // row can carry TABELA_ZRODLOWA and WHERE overrides.
                ds.ReadXml(plikOpisu);
                BazaStruktura bazaA1 = new BazaStruktura(i_ConnectionDst);
                WkladanieDoBAZY bulkA1 = new WkladanieDoBAZY(i_ConnectionDst, null);
                ZaladujTmpUbezpieczeni(m_wierszeUbezpieczonych, i_ConnectionSrc);
                ZaladujTmpOkresy(m_wierszeOkresow, i_ConnectionSrc);

                foreach (DataTable tabela in ds.Tables)
                {
                    string sql;
                    string tabelaDstNazwa = tabela.TableName;
                    string tabelaSourceNazwa = "";
                    if (tabela.Columns.Contains("TABELA_ZRODLOWA"))
                    {
                        // Only the first XML row of the table is read for the source name; without
                        // that column the source and destination names are the same.
                        tabelaSourceNazwa = tabela.Rows[0]["TABELA_ZRODLOWA"].ToString();
                    }
                    else
                    {
                        tabelaSourceNazwa = tabela.TableName;
                    }

                    // Scope check: a table is skipped only when its name appears as a column in
                    // the scope row and the flag there is not "1". A table with no column in the
                    // scope row is always copied.
                    if (CzyTabelaPlatnika(tabelaDstNazwa))
                    {
                        if (m_zakresPlatnika.Table.Columns.Contains(tabelaDstNazwa) && m_zakresPlatnika[tabelaDstNazwa].ToString() != "1")
                        {
                            continue;
                        }
                    }
                    else if (m_zakresUbezpieczonych.Table.Columns.Contains(tabelaDstNazwa) && m_zakresUbezpieczonych[tabelaDstNazwa].ToString() != "1")
                    {
                        // Example: with bSciagajWszystkoZKont true and the UBEZP_PODLEGANIE flag
                        // at "0", IndexOf returns a positive position in the comma list, so the
                        // table is still copied. With the option false the table is skipped.
                        if (!bSciagajWszystkoZKont || ",UBEZPIECZONY_DRAMERO,UBEZP_PODLEGANIE,".IndexOf(tabelaDstNazwa) <= 0)
                        {
                            continue;
                        }
                    }

                    // The destination schema defines the columns to fill. The SELECT takes TU.*,
                    // so source columns are matched against this in-memory table.
                    DataTable tabelaDst = bazaA1.StworzObiektBazodanowy(tabelaDstNazwa);

                    // For these table families the KOLEJKA column is dropped from the in-memory
                    // table before filling, so it is neither filled nor passed to the bulk insert.
                    if (tabelaDstNazwa.StartsWith("DOKROZL_") || tabelaDstNazwa.StartsWith("UBEZP_S") || tabelaDstNazwa.StartsWith("UBEZP_RPA"))
                    {
                        int indRtyg = tabelaDst.Columns.IndexOf("KOLEJKA");
                        if (indRtyg > 0)
                        {
                            tabelaDst.Columns.RemoveAt(indRtyg);
                        }
                    }

                    string selectQuery = "SELECT TU.* FROM ";
                    string whereQuery = TworzWhereDlaDaneZKont(tabelaSourceNazwa, tabela, tabelaDst);
                    string join = TworzInnerJoinDlaDaneZKont(tabelaSourceNazwa, tabela, tabelaDst);

                    // Example for PLATNIK with IdPlatnik 42: "SELECT TU.* FROM PLATNIK TU  WHERE
                    // ID=42", plus any STATUS and XML conditions.
                    sql = selectQuery + join + whereQuery;

                    using (DbDataAdapter da = m_ObiektyBazy.CreateDataAdapter(sql, i_ConnectionSrc))
                    {
                        m_log.trace("sql {0}", sql);

                        // The reader is declared outside the loop and passed by ref, so each Fill
                        // call in the loop continues from where the previous batch stopped.
                        DbDataReader r = null;
                        int pocz = 0;

                        bool iloscZaladowanychRekordowMniejszaNizWymagana = false;
                        do
                        {

                            // Batch size comes from settings. Example with 1000 and 2500 source
                            // rows: the batches are 1000, 1000 and 500, and the 500-row batch ends
                            // the loop. With exactly 2000 rows, a third, empty batch ends it.
                            int rows = Settings.Default.MaxRowsBuffer;
                            try
                            {
                                tabelaDst.Clear();
                                // A failed fill is logged with its SQL and not rethrown. The row
                                // count after the failure then decides whether the batch loop
                                // continues.
                                m_ObiektyBazy.Fill(da, ref r, rows, tabelaDst);
                            }
                            catch (Exception e)
                            {
                                m_log.ZapiszBlad(new Exception(sql + "\r\n" + e.ToString(), e));
                            }


                            pocz = pocz + rows;
                            iloscZaladowanychRekordowMniejszaNizWymagana = tabelaDst.Rows.Count < rows;

                            // Only the PLATNIK source can stop the copy early: with no confirmed
                            // payer row, break leaves this table's batch loop, and the foreach
                            // moves on to the remaining tables.
                            if (tabelaSourceNazwa == "PLATNIK")
                            {
                                if (tabelaDst.Rows.Count == 0)
                                {
                                    m_log.Zapisz("Brak płatnika potwierdzonego w DRAMERO.");
                                    break;
                                }

                                m_log.Zapisz("Przerzucamy dane płatnika potwierdzonego w DRAMERO...");
                            }

                            if (tabelaDst.Rows.Count > 0)
                            {
                                m_log.trace("Załadowano do tablicy " + tabelaSourceNazwa + " " + tabelaDst.Rows.Count + " rekordów.");
                                foreach (DataRow row in tabelaDst.Rows)
                                {
                                    // SetAdded is allowed only on rows that are not already Added,
                                    // hence the check. Marked rows count as new rows for the bulk
                                    // insert.
                                    if (row.RowState != DataRowState.Added)
                                    {
                                        row.SetAdded();
                                    }
                                }
                                bulkA1.InsertBulk(tabelaDst);
                                // The table is cleared both here and before each fill so that
                                // every batch holds only its own rows.
                                tabelaDst.Clear();
                            }
                            else
                            {
                                m_log.trace("Pusta tablica " + tabelaSourceNazwa + ". Nie załadowano żadnych rekordów");
                            }

                        } while (!iloscZaladowanychRekordowMniejszaNizWymagana);

                    }
                }


                m_log.trace("Koniec przerzucania danych płatnika potwierdzonego w DRAMERO.");
            }
            catch (Exception e)
            {
                // The error is logged and rethrown, so ZapiszWyjscie below runs only after a
                // successful copy.
                m_log.ZapiszBlad(e);
                throw;
            }
            m_log.ZapiszWyjscie();
        }

        /// <summary>
        /// Called with the destination table name; any name starting with PLATN counts as a payer
        /// table and is checked against m_zakresPlatnika.
        /// </summary>
        private bool CzyTabelaPlatnika(string i_NazwaTabeliZrodlowej)
        {
            if (i_NazwaTabeliZrodlowej.StartsWith("PLATN"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Builds the FROM part with the source aliased as TU. Each added join wraps the previous
        /// text in parentheses, so chained joins stay grouped in pairs the way Access-style SQL
        /// expects.
        /// </summary>
        private string TworzInnerJoinDlaDaneZKont(string i_NazwaTabeliZrodlowej, DataTable i_tableSrc, DataTable i_tabelaDst)
        {
            string innerJoin = i_NazwaTabeliZrodlowej + " TU ";
            string innerJoinA1 = innerJoin;
            // bWszystko is true only when the option is on and the destination name appears in the
            // comma list. For those tables the join to TMP_UBEZPIECZENI is left out, so all
            // insured persons of the payer are read.
            bool bWszystko = (bSciagajWszystkoZKont && ",UBEZPIECZONY_DRAMERO,UBEZP_PODLEGANIE,UBEZP_SWIAD,UBEZP_SKLAD,UBEZP_RPA,".IndexOf(i_tabelaDst.TableName) > 0);

            // Example for UBEZP_SKLAD, which has a scope column, with the default program id:
            // "INNER JOIN TMP_UBEZPIECZENI UW ON (UW.ID_UB_DRAMERO=TU.ID_UB_DRAMERO AND
            // UW.ID_PROGRAM=-123 AND KROK_UBEZP_SKLAD=1 )".
            string innerJoinUbPlA1 = "INNER JOIN TMP_UBEZPIECZENI UW ON (UW.ID_UB_DRAMERO=TU.ID_UB_DRAMERO AND UW.ID_PROGRAM=" + IdProgram;
            DataTable tableUbPl = m_zakresUbezpieczonych.Table;

            // PLATN_SPOLKA returns a bare FROM with no joins, whatever columns it has.
            if (i_tabelaDst.TableName == "PLATN_SPOLKA")
            {
                return "PLATN_SPOLKA TU";
            }
            if (tableUbPl.Columns.Contains(i_tabelaDst.TableName))
            {
                // The KROK_ column in TMP_UBEZPIECZENI carries the per-person flag for this table,
                // so only persons chosen for this table are joined.
                innerJoinUbPlA1 += " AND KROK_" + i_tabelaDst.TableName + "=1 ";

            }
            innerJoinUbPlA1 += ")";

            if (i_tabelaDst.Columns.Contains("ID_PLATNIK"))
            {
                // UBEZP_MDG_ and UBEZP_DG_ tables are never narrowed to the chosen insured
                // persons, even though they hold ID_UB_DRAMERO.
                if (!i_tabelaDst.TableName.StartsWith("UBEZP_MDG_") && !i_tabelaDst.TableName.StartsWith("UBEZP_DG_"))
                {
                    if (i_tabelaDst.Columns.Contains("ID_UB_DRAMERO") && !bWszystko)
                    {
                        innerJoinA1 = "(" + innerJoinA1 + innerJoinUbPlA1 + ")";
                    }
                }
                // Document tables are reached through their set in KOMPLET_DOKROZL, whose
                // settlement period must appear in TMP_OKRESY for this program. Only periods
                // loaded by ZaladujTmpOkresy are therefore read.
                if (i_tabelaDst.Columns.Contains("ID_DOK_DRAMERO"))
                {
                    string aliasRaport = "TU";
                    // UBEZP_S and UBEZP_R tables do not link to the set directly, so the raport
                    // DOKROZL_RAPORT (alias DR) is joined first, and the set is matched through DR
                    // instead of TU.
                    if (i_tabelaDst.TableName.StartsWith("UBEZP_S") || i_tabelaDst.TableName.StartsWith("UBEZP_R"))
                    {
                        aliasRaport = "DR";
                        innerJoinA1 = "(" + innerJoinA1 + " INNER JOIN DOKROZL_RAPORT DR ON DR.ID_DOK_DRAMERO = TU.ID_DOK_DRAMERO AND DR.ID_PLATNIK=TU.ID_PLATNIK) ";
                    }
                    innerJoinA1 = "(" + innerJoinA1 + " INNER JOIN KOMPLET_DOKROZL KD ON KD.ID_KOMPL_DRAMERO = " + aliasRaport + ".ID_KOMPL_DRAMERO AND KD.ID_PLATNIK=" + aliasRaport + ".ID_PLATNIK) ";

                    innerJoinA1 += "INNER JOIN TMP_OKRESY TOKR ON (TOKR.OKRES = KD.OKRES_ROZLICZ AND TOKR.ID_PROGRAM=" + IdProgram + ") ";
                }
            }
            else
                if (i_tabelaDst.Columns.Contains("ID_UBEZPIECZONY"))
                {
                    // Tables keyed only by ID_UBEZPIECZONY get the insured join appended without
                    // extra parentheses. Tables with neither payer column nor insured column get
                    // no join.
                    if (!bWszystko)
                    {
                        innerJoinA1 += innerJoinUbPlA1;
                    }
                }

            return innerJoinA1;
        }
        /// <summary>
        /// Builds the WHERE text. Example for a table with ID_PLATNIK and a status column, with
        /// IdPlatnik 42: " WHERE  TU.ID_PLATNIK=42 AND STATUS_POTW_W_DRAMERO='P'".
        /// </summary>
        private string TworzWhereDlaDaneZKont(string i_NazwaTabeliZrodlowej, DataTable i_tableSrc, DataTable i_tabelaDst)
        {
            string whereS = "";
            string statusPotw = "STATUS_POTW_W_DRAMERO='P'";
            if (i_NazwaTabeliZrodlowej == "PLATNIK")
            {
                whereS = "ID=" + IdPlatnik;
            }
            else if (i_tabelaDst.Columns.Contains("ID_PLATNIK"))
            {
                whereS = " TU.ID_PLATNIK=" + IdPlatnik;
            }
            else if (i_tabelaDst.Columns.Contains("ID_UBEZPIECZONY"))
            {
                // Tables without a payer column are limited to insured persons of this payer whose
                // status is 'P', through a correlated EXISTS on UBEZPIECZONY.
                whereS = "EXISTS(SELECT * FROM UBEZPIECZONY WHERE TU.ID_UBEZPIECZONY = ID AND ID_PLATNIK=" + IdPlatnik + " AND " + statusPotw + " )";
            }

            if (i_tabelaDst.Columns.Contains("STATUS_POTW_W_DRAMERO"))
            {
                whereS += " AND " + statusPotw;
            }

            if (whereS.Length > 0)
            {
                whereS = " WHERE " + whereS;
            }

            // The XML WHERE text is joined with AND when a clause was built. If nothing was built,
            // it is appended bare, with no WHERE keyword added.
            if (i_tableSrc.Columns.Contains("WHERE"))
            {
                string xmlWhere = i_tableSrc.Rows[0]["WHERE"].ToString().Trim();
                if (xmlWhere.Length > 0)
                {
                    if (whereS.Length > 0)
                    {
                        whereS = whereS + " AND ";
                    }
                    whereS += xmlWhere;
                }

            }

            return whereS;
        }

        /// <summary>
        /// A null connection string makes this overload do nothing. Otherwise the connection is
        /// opened, used and disposed here.
        /// </summary>
        public void ZaladujDokumentyZKolejkiA1(DataTable i_ZamowieniaNaDaneKolejki, string i_ConnectionStringA1, DbConnection i_ConnectionDst)
        {
            if (i_ConnectionStringA1 != null)
            {
                using (DbConnection connectionA1 = m_ObiektyBazy.CreateConnection(i_ConnectionStringA1))
                {
                    connectionA1.Open();
                    ZaladujDokumentyZKolejkiA1(i_ZamowieniaNaDaneKolejki, connectionA1, i_ConnectionDst);
                    connectionA1.Close();
                }
            }

        }

        public long IdProgram
        {
            get { return m_IdProgram; }
            set { m_IdProgram = value; }
        }

        /// <summary>
        /// Copies chosen persons into TMP_UBEZPIECZENI under the current IdProgram. With null or
        /// empty input the method returns before the delete, so rows left from an earlier run with
        /// the same id stay in place.
        /// </summary>
        public void ZaladujTmpUbezpieczeni(DataRow[] i_wierszeUbezpieczonych, DbConnection iConnection)
        {
            if (i_wierszeUbezpieczonych == null) return;
            if (i_wierszeUbezpieczonych.Length == 0) return;

            BazaStruktura bazaA1 = new BazaStruktura(iConnection);
            WkladanieDoBAZY bulkA1 = new WkladanieDoBAZY(iConnection, null);
            using (DataTable tableTmpUbezp = bazaA1.StworzObiektBazodanowy("TMP_UBEZPIECZENI"))
            {
                foreach (DataRow wiersz in i_wierszeUbezpieczonych)
                {
                    DataRow newRow = tableTmpUbezp.NewRow();
                    newRow["ID_PROGRAM"] = IdProgram;
                    foreach (DataColumn col in tableTmpUbezp.Columns)
                    {
                        // Each temp column is matched to a source column by dropping the KROK_
                        // prefix. Example: KROK_UBEZP_SWIAD takes the value of UBEZP_SWIAD, while
                        // ID_UB_DRAMERO is copied under its own name. Temp columns with no match
                        // keep their default.
                        string kolNazwa = col.ColumnName.Replace("KROK_", "");
                        if (wiersz.Table.Columns.Contains(kolNazwa))
                        {
                            newRow[col] = wiersz[kolNazwa];
                        }
                    }
                    tableTmpUbezp.Rows.Add(newRow);
                }

                // Old rows for this program are deleted before the insert, so running again
                // replaces the set instead of duplicating it. Rows of other program ids are
                // untouched.
                using (DbCommand cmd = m_ObiektyBazy.CreateCommand("DELETE FROM TMP_UBEZPIECZENI WHERE ID_PROGRAM=" + m_IdProgram, iConnection))
                {
                    cmd.ExecuteNonQuery();
                }

                bulkA1.InsertBulk(tableTmpUbezp);
            }

        }
        /// <summary>
        /// Writes one TMP_OKRESY row per period row, taking OKRES from the KL column. Like the
        /// insured temp table, it returns early on null or empty input and replaces only this
        /// program's rows.
        /// </summary>
        public void ZaladujTmpOkresy(DataRow[] i_wierszeOkresow, DbConnection iConnectionA1)
        {
            if (i_wierszeOkresow == null) return;
            if (i_wierszeOkresow.Length == 0) return;

            BazaStruktura bazaA1 = new BazaStruktura(iConnectionA1);
            using (DataTable tableTmpOkresy = bazaA1.StworzObiektBazodanowy("TMP_OKRESY"))
            {
                WkladanieDoBAZY bulkA1 = new WkladanieDoBAZY(iConnectionA1, null);
                foreach (DataRow wiersz in i_wierszeOkresow)
                {
                    DataRow newRow = tableTmpOkresy.NewRow();
                    newRow["OKRES"] = wiersz["KL"];
                    newRow["ID_PROGRAM"] = IdProgram;
                    tableTmpOkresy.Rows.Add(newRow);
                }
                using (DbCommand cmd = m_ObiektyBazy.CreateCommand("DELETE FROM TMP_OKRESY WHERE ID_PROGRAM=" + m_IdProgram, iConnectionA1))
                {
                    cmd.ExecuteNonQuery();
                }
                bulkA1.InsertBulk(tableTmpOkresy);
            }
        }

        /// <summary>
        /// The Dictionary removes repeated ID_UB_DRAMERO values, and only values that are boxed as long
        /// are kept. UBEZP_WYBOR for this IdProgram is always emptied, even when no ids are found.
        /// </summary>
        public void ZaladujUbezpWybor(DataRow[] i_ZamowieniaNaDaneKolejki, DbConnection iConnectionA1)
        {
            BazaStruktura bazaA1 = new BazaStruktura(iConnectionA1);
            DataTable tableUbWybor = bazaA1.StworzObiektBazodanowy("UBEZP_WYBOR");
            Dictionary<long, short> ubezpWybBrak = new Dictionary<long, short>();
            WkladanieDoBAZY bulkA1 = new WkladanieDoBAZY(iConnectionA1, null);
            // Order rows come in through the source connection, because the EXISTS on UBEZP_WYBOR
            // in the document queries runs there.
            foreach (DataRow wiersz in i_ZamowieniaNaDaneKolejki)
            {
                object idUbezp = null;
                if (wiersz.Table.Columns.Contains("ID_UB_DRAMERO"))
                {
                    idUbezp = wiersz["ID_UB_DRAMERO"];
                    if (idUbezp is long)
                    {
                        ubezpWybBrak[(long)idUbezp] = 1;
                    }
                }
            }

            foreach (long id_ub_dramero in ubezpWybBrak.Keys)
            {
                DataRow newRow = tableUbWybor.NewRow();
                // The insured id is stored in the ID_UBEZPIECZONY column, which is the column the
                // EXISTS condition in ZaladujDokumentyZKolejkiA1 compares with ID_UB_DRAMERO.
                newRow["ID_UBEZPIECZONY"] = id_ub_dramero;
                newRow["ID_PROGRAM"] = IdProgram;
                tableUbWybor.Rows.Add(newRow);
            }

            // The delete runs after the rows are prepared but before the insert. The table keeps
            // only the ids of the current call for this program.
            using (DbCommand cmd = m_ObiektyBazy.CreateCommand("DELETE FROM UBEZP_WYBOR WHERE ID_PROGRAM=" + m_IdProgram, iConnectionA1))
            {
                cmd.ExecuteNonQuery();
            }

            bulkA1.InsertBulk(tableUbWybor);
        }

        /// <summary>
        /// Runs in two passes. The first builds one SELECT per order row and XML root row and
        /// stores the destination table, boolean columns, post-SQL and GUID flag keyed by the SQL
        /// text. The second runs each stored SELECT once and bulk-inserts its rows into the
        /// destination connection.
        /// </summary>
        public void ZaladujDokumentyZKolejkiA1(DataTable i_ZamowieniaNaDaneKolejki, DbConnection i_ConnectionSrc, DbConnection i_ConnectionDst)
        {
            try
            {
                m_log.ZapiszParametr("Zamowienia:", i_ZamowieniaNaDaneKolejki);
                m_log.trace("Początek przerzucania dokumentów z kolejki...");
                string plikOpisu = Path.Combine(SYVAFEN.USTAWIENIA.Ustawienia.DANE, "A1DokZKolejki.xml");
                DataSet ds = new DataSet();
                ds.ReadXml(plikOpisu);

                BazaStruktura bazaA1 = new BazaStruktura(i_ConnectionDst);
                WkladanieDoBAZY bulkA1 = new WkladanieDoBAZY(i_ConnectionDst, null);
                // Select() with no filter returns every order row. UBEZP_WYBOR therefore holds the
                // union of the insured ids of all orders, not of a single order.
                ZaladujUbezpWybor(i_ZamowieniaNaDaneKolejki.Select(), i_ConnectionSrc);
                Obiekty.enTypBazy typBazy = m_ObiektyBazy.SprawdzTypBazy(i_ConnectionSrc.ConnectionString);
                // Access has MID for substrings, and other database types use SUBSTRING; both take
                // start and length arguments.
                string substr = typBazy == Obiekty.enTypBazy.MSACCESS ? "MID" : "SUBSTRING";
                // The column names are not qualified. ID_UB_DRAMERO is taken from the outer query's
                // table.
                string tylkoPotwDRAMERO = " EXISTS (SELECT * FROM UBEZP_WYBOR WHERE ID_UBEZPIECZONY=ID_UB_DRAMERO) ";

                // One GUID is made per call and placed in the SELECT of every mapped table that
                // has a GUIDDOKUMENT column.
                string guidDokument = System.Guid.NewGuid().ToString();
                Dictionary<string, DataTable> tabele = new Dictionary<string, DataTable>();
                Dictionary<string, string> poleBool = new Dictionary<string, string>();
                Dictionary<string, string> typyDokumentow = new Dictionary<string, string>();
                Dictionary<string, string> idColNames = new Dictionary<string, string>();



                foreach (DataRow row in i_ZamowieniaNaDaneKolejki.Rows)
                {
                    m_log.ZapiszParametr("Zamowienie:", row);
                    string typDok = row["TYP_DOK"].ToString();
                    // An order without a document type uses the KOMPLET section of the XML file.
                    if (typDok == "") typDok = "KOMPLET";
                    object idPlDrameroWartosc = row["ID_PL_DRAMERO"];
                    // The payer id is written as invariant-culture integer text because it is
                    // spliced into SQL. A null or DBNull id becomes an empty string and leaves a
                    // blank in the generated SQL.
                    string idPlDramero = (idPlDrameroWartosc == null || idPlDrameroWartosc == DBNull.Value)
                        ? ""
                        : Convert.ToInt64(idPlDrameroWartosc).ToString(CultureInfo.InvariantCulture);
                    string idUbDramero = null;
                    if (row.Table.Columns.Contains("ID_UB_DRAMERO")
                        && row["ID_UB_DRAMERO"] != DBNull.Value
                        )
                    {
                        idUbDramero = row["ID_UB_DRAMERO"].ToString();
                    }
                    DateTime? okres = null;
                    if (row.Table.Columns.Contains("OKRES")
                        && row["OKRES"] != DBNull.Value
                        )
                    {
                        okres = DateTimeFormat.DajDateTime(row["OKRES"]);
                    }

                    // Each XML section is a table named after a document type, and each of its
                    // rows describes one source-to-destination copy.
                    DataTable z = ds.Tables[typDok];
                    if (z == null)
                    {
                        m_log.ZapiszIRzucWyjatek("Brak wpisu dla zamówienia na dane z kont. TYP_DOK: " + typDok);
                    }
                    foreach (DataRow korzen in z.Rows)
                    {
                        string zrodlowe = korzen["ZRODLOWA"].ToString();
                        // ZRODLOWA may list several tables separated by commas. Example:
                        // "UBEZP_ZUSRCA,DOK_X" gives UBEZP_ZUSRCA as the qualifier for copied
                        // columns and DOK_X as the alias used in the payer filter and document
                        // joins. A single name serves as both.
                        string[] tabelaKtoraWywolalaDokumenty = zrodlowe.Split(',');
                        string locSrcZrodlowa = tabelaKtoraWywolalaDokumenty[0];
                        string locSrcTypDok = korzen["TYPDOK"].ToString();

                        string tWDokDrameroAlias = tabelaKtoraWywolalaDokumenty[tabelaKtoraWywolalaDokumenty.Length - 1];
                        string docelowa = korzen["DOCELOWA"].ToString();
                        string filtr = null;
                        if (korzen.Table.Columns.Contains("FILTR") && korzen["FILTR"] != DBNull.Value)
                        {
                            filtr = korzen["FILTR"].ToString();
                        }
                        string filtrDokDramero = null;
                        if (korzen.Table.Columns.Contains("ID_PL_DRAMERO")
                            && korzen["ID_PL_DRAMERO"] != DBNull.Value
                            )
                        {
                            filtrDokDramero = korzen["ID_PL_DRAMERO"].ToString();
                        }
                        if (korzen.Table.Columns.Contains("ID_UB_DRAMERO"))
                        {
                            korzen["ID_UB_DRAMERO"].ToString();
                        }
                        // MAPUJKOLUMNY equal to "1" selects the mapped branch, which builds every
                        // destination column from the field map. Any other value copies columns by
                        // name.
                        bool mnKolumny = false;
                        if (korzen.Table.Columns.Contains("MAPUJKOLUMNY"))
                        {
                            mnKolumny = korzen["MAPUJKOLUMNY"].ToString() == "1";
                        }

                        string setS = "";
                        if (korzen.Table.Columns.Contains("SET") && korzen["SET"] != DBNull.Value)
                        {
                            // SET text is appended to the select list after a leading comma.
                            // Mapped columns whose source field already appears in it are left
                            // out, so a field is not selected twice.
                            setS = "," + korzen["SET"].ToString();
                        }

                        string postSQL = "";
                        if (korzen.Table.Columns.Contains("POSTSQL") && korzen["POSTSQL"] != DBNull.Value)
                        {
                            postSQL = korzen["POSTSQL"].ToString();
                        }

                        string poleBoolS = null;

                        DataTable tableDst = bazaA1.StworzObiektBazodanowy(docelowa);

                        bool wDestinationByloGuidDokument = false;
                        string kolumny = "";

                        if (mnKolumny)
                        {
                            foreach (DataColumn locKolumna in tableDst.Columns)
                            {
                                if (locKolumna.ColumnName == "GUIDDOKUMENT")
                                {
                                    wDestinationByloGuidDokument = true;
                                    kolumny += "'" + guidDokument + "' AS GUIDDOKUMENT,";
                                }
                                else
                                    if (locKolumna.ColumnName == "ID_PL_DRAMERO")
                                    {
                                        kolumny += idPlDramero + " AS ID_PL_DRAMERO,";
                                    }
                                    else
                                        if (locKolumna.ColumnName == "STATUS_KONTROLI" || locKolumna.ColumnName == "STATUSPT" || locKolumna.ColumnName == "ID_PL_DRAMERO_STATUS" || locKolumna.ColumnName == "ID_UB_DRAMERO_STATUS")
                                        {
                                            kolumny += locSrcZrodlowa + "." + locKolumna.ColumnName + ",";
                                        }
                                        else
                                            if (locKolumna.ColumnName == "ID_DOKUMENT")
                                            {
                                                if (locSrcZrodlowa.StartsWith("UBEZP_ZUSR"))
                                                {
                                                    kolumny += locSrcZrodlowa + ".ID_DOK_NAD AS ID_DOKUMENT,";
                                                }
                                                else
                                                {
                                                    kolumny += locSrcZrodlowa + ".ID_DOKUMENT,";
                                                }
                                            }
                                            else
                                            {
                                                // The field map translates the destination column
                                                // name into the source field for this document type.
                                                // Columns with no mapping are not selected and stay
                                                // empty in the destination.
                                                string locPolePlanuZapisu = m_MapowaniePol.NazwaPola(locSrcTypDok, locKolumna.ColumnName, "A1", "SERIA11");
                                                if (locPolePlanuZapisu != null)
                                                {
                                                    if (locSrcTypDok == "RCA")
                                                    {
                                                        // For RCA documents these two columns are taken from
                                                        // fixed fields, replacing whatever the map returned.
                                                        if (locKolumna.ColumnName == "III_B_28") locPolePlanuZapisu = "III_B_15_LKWSKL";

                                                        if (locKolumna.ColumnName == "III_PPK") locPolePlanuZapisu = "III_PPK";
                                                    }
                                                    if (locPolePlanuZapisu == "I_2_2OKRESDEKLAR" || locPolePlanuZapisu == "I_1_2OKRROZL" || locPolePlanuZapisu == "I_1_2OKRESZGL")
                                                    {
                                                        // Period fields stored as MMYYYY are turned into a
                                                        // first-of-month date string. Example: "032024"
                                                        // gives MID(x,3,4) "2024" and MID(x,1,2) "03", so
                                                        // the result is "2024-03-01".
                                                        kolumny += substr + "(" + locPolePlanuZapisu + ",3,4)+'-'+" + substr + "(" + locPolePlanuZapisu + ",1,2)+'-01' AS " + locKolumna.ColumnName + ",";
                                                    }
                                                    else
                                                        if (setS.IndexOf(locPolePlanuZapisu) < 0)
                                                        {
                                                            string locTypPola = m_XmlInfo.PodajTypPola("DRAMERO" + typDok, locKolumna.ColumnName);

                                                            // Columns whose field type contains TAK_NIE are
                                                            // collected so that their "X" values can be turned
                                                            // into "1" after the fill.
                                                            if (locTypPola.IndexOf("TAK_NIE") > 0)
                                                            {
                                                                poleBoolS += locKolumna.ColumnName + ",";
                                                            }
                                                            kolumny += locPolePlanuZapisu + " AS " + locKolumna.ColumnName + ",";
                                                        }
                                                }
                                            }
                            }

                            // Removes the trailing comma of the select list. Mapped mode expects
                            // at least one column to have been added.
                            kolumny = kolumny.Remove(kolumny.Length - 1);
                        }
                        else
                        {
                            foreach (DataColumn kol in tableDst.Columns)
                            {
                                string kolName = kol.ColumnName;

                                if (kolName == "ID")
                                {
                                    // PLATN_IWA and PLATN_ZSWA keep their own ID; every other
                                    // source supplies ID_DOKUMENT as the destination ID.
                                    if (zrodlowe == "PLATN_IWA" || zrodlowe == "PLATN_ZSWA")
                                    {
                                        kolumny += "ID, ";
                                    }
                                    else
                                    {
                                        kolumny += "ID_DOKUMENT AS ID,";

                                    }
                                }
                                else if (kolName == "ID_PL_DRAMERO")
                                {
                                    kolumny += idPlDramero + " AS ID_PL_DRAMERO,";
                                }
                                else if (kolName == "I_2_2OKRESDEKLAR" || kolName == "I_1_2OKRROZL")
                                {
                                    // The in-memory column is renamed with _DEL so that the
                                    // converted value, aliased to that name, fills it. The suffix
                                    // is stripped again after the fill, before the insert.
                                    kol.ColumnName = kol.ColumnName + "_DEL";
                                    kolumny += substr + "(" + kolName + ",3,4)+'-'+" + substr + "(" + kolName + ",1,2)+'-01' AS " + kol.ColumnName + ",";
                                }
                                else
                                    if ((kolName == "I_1_2OKRESZGL" && zrodlowe != "PLATN_ZSWA" )
                                       || (kolName == "I_1_2OKRINFOR" && zrodlowe != "PLATN_IWA"))
                                {
                                    kol.ColumnName = kol.ColumnName + "_DEL";

                                    // Year-only fields become a first-of-January date. Example:
                                    // "2023" becomes "2023-01-01". PLATN_ZSWA keeps I_1_2OKRESZGL
                                    // as stored, and PLATN_IWA keeps I_1_2OKRINFOR.
                                    kolumny += kolName + "+'-01-01' AS " + kol.ColumnName + ",";
                                }
                                else
                                {
                                    kolumny += kol.ColumnName + ",";
                                }
                            }

                            if (kolumny.EndsWith(","))
                            {
                                kolumny = kolumny.Remove(kolumny.Length - 1);
                            }
                        }
                        string dodatkoweJoiny = "";
                        // For these destination tables the document table is left-joined to
                        // ZESTAW_DOKUM and UBEZPIECZONY. The opening parenthesis added on the next
                        // line closes against the one already inside this text.
                        if (tableDst.TableName == "K_ZUSZUA" || tableDst.TableName == "K_ZUSZZA" || tableDst.TableName.StartsWith("K_ZUSZCNA") || tableDst.TableName == "K_ZUSZWUA" || tableDst.TableName == "K_DOKZR_ZUSRIA")
                        {
                            dodatkoweJoiny = "LEFT JOIN ZESTAW_DOKUM ON " + tWDokDrameroAlias + ".ID_DOKUMENT=ZESTAW_DOKUM.ID_DOKUMENT) LEFT JOIN UBEZPIECZONY ON UBEZPIECZONY.ID = " + tWDokDrameroAlias + ".ID_UBEZPIECZONY";
                            string prefResTabSrcDokDramero = "(" + tWDokDrameroAlias + " " + dodatkoweJoiny;
                            if (tWDokDrameroAlias != locSrcZrodlowa)
                            {
                                // When the copied table differs from the document table, it is
                                // joined to the document through ID_DOK_NAD, so the payer filter
                                // still applies to the document.
                                prefResTabSrcDokDramero = locSrcZrodlowa + " INNER JOIN (" + prefResTabSrcDokDramero + ") ON " + locSrcZrodlowa + ".ID_DOK_NAD=" + tWDokDrameroAlias + ".ID_DOKUMENT ";
                            }
                            dodatkoweJoiny = prefResTabSrcDokDramero;
                        }
                        else
                        {
                            dodatkoweJoiny = zrodlowe;
                        }

                        string selectStr = "SELECT " + kolumny + setS + " FROM " + dodatkoweJoiny + " ";
                        object wyrazenieDoSQL = selectStr;
                        // Every query is limited to the current payer through the document table
                        // alias.
                        selectStr = wyrazenieDoSQL + "WHERE " + tWDokDrameroAlias + ".ID_PLATNIK=" + m_IdPlatnik + " ";

                        // A non-empty XML ID_PL_DRAMERO filter replaces the default equality, with
                        // @ID_PL_DRAMERO replaced by the order's id.
                        if (filtrDokDramero != null)
                        {
                            if (filtrDokDramero != "")
                            {
                                // An empty ID_PL_DRAMERO filter in the XML turns off the ID_PL_DRAMERO
                                // condition entirely. A missing one makes the default equality
                                // apply.
                                filtrDokDramero = filtrDokDramero.Replace("@ID_PL_DRAMERO", idPlDramero);
                                selectStr = selectStr + " AND " + filtrDokDramero + " ";
                            }
                        }
                        else
                        {
                            selectStr += "AND " + tWDokDrameroAlias + ".ID_PL_DRAMERO=" + idPlDramero + " ";
                        }
                        if (idUbDramero != null)
                        {
                            // The insured restriction is added only when the order row names an
                            // insured person. It then checks against the full set loaded into
                            // UBEZP_WYBOR.
                            selectStr += "AND " + tylkoPotwDRAMERO;
                        }
                        if (filtr != null)
                        {
                            if (okres.HasValue)
                            {
                                // Example: an order period in March 2024 turns @OKRES into
                                // '032024' and @ROK into '2024'. Without a period, the
                                // placeholders stay in the filter unchanged.
                                filtr = filtr.Replace("@OKRES", "'" + okres.Value.ToString("MMyyyy") + "'");
                                filtr = filtr.Replace("@ROK", "'" + okres.Value.Year + "'");
                            }
                            selectStr = selectStr + "AND " + filtr + " ";
                        }

                        // Keying by SQL text means identical queries from different order rows run
                        // only once, with the settings of the last row that produced them.
                        tabele[selectStr] = tableDst;
                        poleBool[selectStr] = poleBoolS;
                        typyDokumentow[selectStr] = postSQL;
                        if (wDestinationByloGuidDokument)
                        {
                            idColNames[selectStr] = "1";
                        }
                    }
                }


                foreach (string sql in tabele.Keys)
                {
                    using (DbDataAdapter da = m_ObiektyBazy.CreateDataAdapter(sql, i_ConnectionSrc))
                    {
                        DataTable tableDst;
                        tabele.TryGetValue(sql, out tableDst);

                        string polaBool;
                        poleBool.TryGetValue(sql, out polaBool);

                        string postSQL;
                        typyDokumentow.TryGetValue(sql, out postSQL);

                        string guid;
                        bool wDestinationByloGuidDokument = idColNames.TryGetValue(sql, out guid);

                        int kolejkaIdx = tableDst.Columns.IndexOf("KOLEJKA");

                        m_log.ZapiszParametr("sql:", sql);
                        m_log.trace("sql {0}", sql);

                        try
                        {
                            // A fill error is logged with its SQL and not rethrown. Rows already
                            // loaded are still inserted, and an empty result skips both the insert
                            // and POSTSQL.
                            da.Fill(tableDst);
                        }
                        catch (Exception e)
                        {
                            m_log.ZapiszBlad(new Exception(sql + "\r\n" + e.ToString(), e));
                        }
                        if (tableDst.Rows.Count == 0) continue;
                        foreach (DataColumn kol in tableDst.Columns)
                        {
                            if (kol.ColumnName.EndsWith("_DEL") == true)
                            {
                                // Drops the four-character _DEL suffix so that the column names
                                // match the destination table again for the insert.
                                kol.ColumnName = kol.ColumnName.Remove(kol.ColumnName.Length - 4);
                            }
                        }
                        string[] polaBoolTab = null;
                        if (polaBool != null)
                        {
                            polaBoolTab = polaBool.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        foreach (DataRow wiersz in tableDst.Rows)
                        {
                            // Filled rows are marked Added so that the bulk insert treats them as
                            // new rows.
                            wiersz.SetAdded();

                            if (wDestinationByloGuidDokument)
                            {
                                // Each row receives its own new GUID, replacing the per-call GUID
                                // selected into the column.
                                wiersz["GUIDDOKUMENT"] = System.Guid.NewGuid();
                            }

                            if (polaBoolTab != null)
                            {
                                foreach (string nazwaKol in polaBoolTab)
                                {
                                    if (wiersz.Table.Columns.Contains(nazwaKol))
                                    {
                                        // Only the value "X" is changed, to "1"; every other value
                                        // of a TAK_NIE column is left as read.
                                        if (wiersz[nazwaKol].ToString() == "X")
                                            wiersz[nazwaKol] = "1";
                                    }
                                }
                            }
                            if (kolejkaIdx > 0)
                            {
                                // KOLEJKA is set on every inserted row when the destination table
                                // has that column.
                                wiersz[kolejkaIdx] = '1';
                            }
                        }

                        bulkA1.InsertBulk(tableDst);
                        m_log.trace("Załadowano {0} rekordów", tableDst.Rows.Count);

                        // POSTSQL runs on the destination connection right after this table's
                        // insert, so it can work on the rows just written.
                        if (postSQL.Length > 0)
                        {
                            using (DbCommand cmd = m_ObiektyBazy.CreateCommand(postSQL, i_ConnectionDst))
                            {
                                cmd.ExecuteNonQuery();
                            }
                        }
                        m_log.ZapiszParametr("Tabela:", tableDst);
                    }
                }

                m_log.trace("Koniec przerzucania dokumentów z kolejki.");
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e);
                throw;
            }
        }
        /// <summary>
        /// Opens its own connection for a single query and returns a DataSet named "dane". The
        /// adapter adds one table per result set, and the connection is disposed even if the fill
        /// throws.
        /// </summary>
        public DataSet PobierzDaneZBazy(string i_ConnectionString, string i_Sql)
        {
            DataSet ds = new DataSet("dane");
            using (DbConnection connA1 = m_ObiektyBazy.CreateConnection(i_ConnectionString))
            {
                connA1.Open();
                using (DbDataAdapter dapcz = m_ObiektyBazy.CreateDataAdapter(i_Sql, connA1))
                {
                    dapcz.Fill(ds);
                }
                connA1.Close();
            }
            return ds;
        }
    }
}
