/*
 * Loads postal address dictionaries (localities, numbers, postal codes, streets) from XML sources
 * into a SQLite address database, as a COM-visible class. AktualizujAdresy opens the connection,
 * reads one dictionary version and calls AktualizujDaneSlownika for each dictionary. That method
 * compares the version recorded in SLU_WERSJA with the incoming one, both packed into a long by
 * DajWersjeLong, and reimports only when the incoming version is newer. The reimport runs in one
 * transaction: it empties a staging table, streams the XML into it in bulk batches, merges it into
 * the target table by ID and records the new version. The connection, one shared command object
 * and m_Status are kept in fields across calls.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;

using SYVAFEN.LOGOWANIE;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.WRFCOM
{
    [System.Runtime.InteropServices.GuidAttribute("AC201206-F9ED-46F3-8234-41FC58CE5CB1")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(IBazaAdresow))]
    public class BazaAdresow : IBazaAdresow
    {
        public BazaAdresow()
        { }
        //----------------------------------------IBAZAADRESOW--METODY-------------------------------------
        public void AktualizujAdresy()
        {
            try
            {
                m_Status = enStatusImportuAdresowPocztowych.BLAD;
                m_log.ZapiszWejscie();
                InicjujPolaczenieDoBazyAdresowej();
                // Each short name gets the prefix "slu_Adres", for example "slu_AdresPNA", which
                // is both the dictionary name passed to m_slowniki and the key stored in
                // SLU_WERSJA.
                string[] slowniki = new string[] {"Miejsc", "Numer", "PNA", "Ulic" };
                string wersja = m_slowniki.WersjaSlownikow();
                // A missing version is reported through ZapiszIRzucWyjatek before any dictionary
                // table is touched.
                if (   wersja == null)
                {
                    m_log.ZapiszIRzucWyjatek("Błąd modułu WRFSL. Brak numeru wersji słowników");
                }
                foreach (string slownik in slowniki)
                {
                    AktualizujDaneSlownika("slu_Adres" + slownik, wersja);
                }
                m_log.ZapiszWyjscie();
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e, null);
                throw;
            }
        }

        /// <summary>
        /// Public, so it can also be called alone for one dictionary; it opens the connection
        /// itself, which is a no-op when AktualizujAdresy already did.
        /// </summary>
        public void AktualizujDaneSlownika(string i_NazwaSlownikaXml, string i_WersjaSlownikaXml)
        {
            try
            {
                m_log.ZapiszWejscie(i_NazwaSlownikaXml, i_WersjaSlownikaXml);
                InicjujPolaczenieDoBazyAdresowej();
                // The incoming version is parsed first, so a malformed version string fails before
                // the database is queried.
                long nrwersjui = DajWersjeLong(i_WersjaSlownikaXml);
                string nazwaTabeliWBazie = NazwaTabeliWBazie(i_NazwaSlownikaXml);
                string sql = "SELECT WERSJA FROM SLU_WERSJA WHERE NAZWA=@p0 ";
                // ExecuteScalar returns null when SLU_WERSJA has no row for this name, meaning the
                // dictionary was never imported.
                object wersjap = ExecuteScalar(m_BazaAdresowaCommand, sql, i_NazwaSlownikaXml);
                bool aktual = false;
                if (wersjap == null)
                {
                    // "brak" is only a text for the exit log entry; it never reaches a comparison.
                    wersjap = "brak";
                    aktual = true;
                }
                else
                {
                    long nrwersjid = DajWersjeLong(wersjap.ToString());
                    // An equal or older stored version leaves the data as it is and sets the
                    // status to AKTUALNE.
                    if (nrwersjid < nrwersjui)
                    {
                        aktual = true;
                    }
                }
                if (aktual)
                {
                    AkualizujSlownik(i_NazwaSlownikaXml, i_WersjaSlownikaXml);
                    m_Status = enStatusImportuAdresowPocztowych.ZAKTUALIZOWANE;
                }
                else
                {
                    m_Status = enStatusImportuAdresowPocztowych.AKTUALNE;
                }
                m_log.ZapiszWyjscie(wersjap.ToString(), aktual, m_Status);
            }
            catch(Exception e)
            {
                m_Status = enStatusImportuAdresowPocztowych.BLAD;
                m_log.ZapiszBlad(e, null);
                throw;
            }
        }
        private void AkualizujSlownik(string i_NazwaSlownikaXml, string i_WersjaSlownikaXml)
        {
            try
            {
                m_log.ZapiszWejscie(i_NazwaSlownikaXml, i_WersjaSlownikaXml);
                string sql;
                // Every delete, bulk insert, merge and version insert below belongs to this one
                // transaction, so a failure at any step leaves the old table contents and version
                // in place.
                DbTransaction transakcja = m_BazaAdresowaConnection.BeginTransaction();
                try
                {
                    string nazwatabelapomocnicza = NazwaTabeliWBazie(i_NazwaSlownikaXml);
                    // The table name is concatenated straight into the SQL text below, so only
                    // letters, digits and underscores are accepted.
                    foreach (char znak in nazwatabelapomocnicza)
                    {
                        if (!char.IsLetterOrDigit(znak) && znak != '_')
                        {
                            m_log.ZapiszIRzucWyjatek("Nieprawidłowa nazwa tabeli: " + nazwatabelapomocnicza);
                        }
                    }
                    // Empties the staging table, for example S_ADRES_MIEJSC_A, before it is
                    // refilled from the XML.
                    sql = "DELETE FROM " + nazwatabelapomocnicza;
                    ExecuteNonQuery(m_BazaAdresowaCommand, sql);
                    // The old version row is removed here and written again only after the merge
                    // succeeds, within the same transaction.
                    sql = "DELETE FROM SLU_WERSJA WHERE NAZWA=@p0 ";
                    ExecuteNonQuery(m_BazaAdresowaCommand, sql, i_NazwaSlownikaXml);
                    SYVAFEN.BULKINSERT.WkladanieDoBAZY bulkins = new SYVAFEN.BULKINSERT.WkladanieDoBAZY(m_BazaAdresowaConnection, null);
                    try
                    {
                        DataSet zestawdanych = new DataSet();
                        try
                        {
                            using (StreamReader plikXMLreader = m_slowniki.Otworz(i_NazwaSlownikaXml))
                            {
                                m_log.ZapiszParametr("Tresc słownika", plikXMLreader.BaseStream);
                                using (XmlTextReader xmltxtread = new XmlTextReader(plikXMLreader))
                                {
                                    DataTable nagtab = null;
                                    DataTable pomtab = null;
                                    int bufos = 0;
                                    while (xmltxtread.Read())
                                    {
                                        XmlNodeType nodeType = xmltxtread.NodeType;
                                        if (nodeType == XmlNodeType.Element)
                                        {
                                            // The "slp" element is the header: its attributes map
                                            // the XML attribute names to database column names.
                                            // Elements seen before it are skipped, because pomtab
                                            // is still null.
                                            if (xmltxtread.Name == "slp")
                                            {
                                                // NAGLOWEK gets a column for every header attribute,
                                                // while the staging table, cloned from it while it
                                                // only had ID_W, gets ID_W plus only those
                                                // attributes whose names start with "k".
                                                nagtab = new DataTable("NAGLOWEK"); // tutaj wiersz słownika
                                                zestawdanych.Tables.Add(nagtab);
                                                nagtab.Columns.Add("ID_W", typeof(string)); // tutaj DataColumn
                                                pomtab = nagtab.Clone(); // tabela pomocnicza
                                                pomtab.TableName = nazwatabelapomocnicza;
                                                zestawdanych.Tables.Add(pomtab);

                                                xmltxtread.MoveToFirstAttribute();
                                                do
                                                {
                                                    nagtab.Columns.Add(xmltxtread.Name, typeof(string));
                                                    if (xmltxtread.Name.StartsWith("k"))
                                                    {
                                                        pomtab.Columns.Add(xmltxtread.Name, typeof(string)); // tutaj DataColumn
                                                    }
                                                } while (xmltxtread.MoveToNextAttribute());

                                                DataRow wiersz = nagtab.NewRow();
                                                // The header row maps ID_W to itself, so renaming at
                                                // flush time keeps that column's name and it can
                                                // then be removed by name.
                                                wiersz["ID_W"] = "ID_W";
                                                xmltxtread.MoveToFirstAttribute();
                                                do
                                                {
                                                    wiersz[xmltxtread.Name] = xmltxtread.Value;
                                                } while (xmltxtread.MoveToNextAttribute());
                                                wiersz.Table.Rows.Add(wiersz); // tutaj DataTable

                                                pomtab = zestawdanych.Tables[nazwatabelapomocnicza];
                                            }
                                            else if (pomtab != null)
                                            {
                                                DataRow wiersz = pomtab.NewRow();
                                                xmltxtread.MoveToFirstAttribute();
                                                do
                                                {
                                                    wiersz[xmltxtread.Name] = xmltxtread.Value.Trim();
                                                } while (xmltxtread.MoveToNextAttribute());

                                                wiersz.Table.Rows.Add(wiersz); // tutaj DataTable
                                                bufos++;
                                            }
                                        }
                                        // Flushes once more than 1000 rows are buffered, so each
                                        // batch holds 1001 rows and memory stays bounded for large
                                        // files.
                                        if (bufos > 1000)
                                        {
                                            using (DataTable pomt = pomtab)
                                            {
                                                // The empty clone is taken before the columns are
                                                // renamed, so the new staging table keeps the XML
                                                // attribute names that the following rows still use.
                                                pomtab = pomt.Clone(); // tabela pomocnicza

                                                foreach (DataColumn dc in pomt.Columns)
                                                {
                                                    // Renames each column to the value the header row
                                                    // holds under the same name, turning XML attribute
                                                    // names into database column names.
                                                    object nzw = nagtab.Rows[0][dc.ColumnName];
                                                    if (nzw != null)
                                                    {
                                                        dc.ColumnName = nzw.ToString();
                                                    }
                                                }
                                                // ID_W is only a marker column from the header and
                                                // has no counterpart in the database table, so it is
                                                // dropped before the insert.
                                                if (pomt.Columns.Contains("ID_W"))
                                                    pomt.Columns.Remove("ID_W");
                                                bulkins.InsertBulk(pomt, null);
                                            }
                                            bufos = 0;
                                        }
                                    }
                                    // Writes the rows left after the last full batch; with an
                                    // exactly empty remainder no insert is made.
                                    if (bufos > 0)
                                    {
                                        using (DataTable pomt = pomtab)
                                        {
                                            pomtab = pomt.Clone(); // tabela pomocnicza

                                            foreach (DataColumn dc in pomt.Columns)
                                            {
                                                object nzw = nagtab.Rows[0][dc.ColumnName];
                                                if (nzw != null)
                                                {
                                                    dc.ColumnName = nzw.ToString();
                                                }
                                            }
                                            if (pomt.Columns.Contains("ID_W"))
                                                pomt.Columns.Remove("ID_W");
                                            bulkins.InsertBulk(pomt, null);
                                        }
                                        bufos = 0;
                                    }
                                }
                                // Names from NazwaTabeliWBazie always end in _H or _A, so exactly
                                // one of these two merges runs. The _H staging rows delete
                                // matching IDs from the target table.
                                if (nazwatabelapomocnicza.EndsWith("_H"))
                                {
                                    // Strips the last underscore and the suffix, for example
                                    // S_ADRES_MIEJSC_A gives the target table S_ADRES_MIEJSC.
                                    string nazwawlasciwa = nazwatabelapomocnicza.Remove(nazwatabelapomocnicza.LastIndexOf("_"));
                                    sql = "DELETE FROM " + nazwawlasciwa + " WHERE EXISTS (SELECT ID FROM " + nazwatabelapomocnicza + " SRC WHERE SRC.ID=" + nazwawlasciwa + ".ID)";
                                    ExecuteNonQuery(m_BazaAdresowaCommand, sql);
                                }
                                if (nazwatabelapomocnicza.EndsWith("_A"))
                                {
                                    string nazwawlasciwa = nazwatabelapomocnicza.Remove(nazwatabelapomocnicza.LastIndexOf("_"));
                                    // The _A staging rows are added to the target table only for
                                    // IDs it does not yet hold; SELECT * relies on both tables
                                    // having the same column order.
                                    sql = "INSERT INTO " + nazwawlasciwa + " SELECT * FROM " + nazwatabelapomocnicza + " WHERE NOT EXISTS (SELECT ID FROM " + nazwawlasciwa + " DST WHERE DST.ID=" + nazwatabelapomocnicza + ".ID)";
                                    ExecuteNonQuery(m_BazaAdresowaCommand, sql);
                                }
                                // Records the version as given in the XML source, not its packed
                                // long form; DajWersjeLong converts it again at the next
                                // comparison.
                                sql = "INSERT INTO SLU_WERSJA ( NAZWA, WERSJA, DATA_AKT ) VALUES ( @p0, @p1, CURRENT_TIMESTAMP)";
                                ExecuteNonQuery(m_BazaAdresowaCommand, sql, i_NazwaSlownikaXml, i_WersjaSlownikaXml);
                                transakcja.Commit();
                            }
                        }
                        finally
                        {
                            if(zestawdanych != null)
                            zestawdanych.Dispose();
                        }
                    }
                    finally
                    {
                        // Rolls back only while the transaction is still attached to its
                        // connection, which is the case when an exception skipped Commit.
                        if(transakcja.Connection != null)
                        transakcja.Rollback();
                    }
                }
                finally
                {
                    transakcja.Dispose();
                }
                m_log.ZapiszWyjscie();
            }   // end of try
            catch (Exception e)
            {
                m_log.ZapiszBlad(e, null);
                throw;
            }
        }  

        //--------------------------------------IBAZAADRESOW--WLASCIWOSCI-------------------------------------

        public enStatusImportuAdresowPocztowych Status
        {
            // Reflects the last call of AktualizujDaneSlownika or AktualizujAdresy, or BLAD if
            // none has run yet.
            get { return m_Status; }
        }

        /// <summary>
        /// Runs on the shared command object, replacing its text and parameters, so the statements
        /// must run one after another.
        /// </summary>
        private int ExecuteNonQuery(DbCommand i_command, string i_sql, params object[] i_parametry)
        {
            try
            {
                m_log.ZapiszWejscie(i_sql);
                i_command.CommandText = i_sql;
                UstawParametry(i_command, i_parametry);
                int ret = i_command.ExecuteNonQuery();
                m_log.ZapiszWyjscie(ret);
                return ret;
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e, null);
                throw;
            }
        }

        private object ExecuteScalar(DbCommand i_command, string i_sql, params object[] i_parametry)
        {
            try
            {
                m_log.ZapiszWejscie(i_sql);
                // Guards calls made before InicjujPolaczenieDoBazyAdresowej has created the
                // command.
                if(i_command == null)
                {
                    throw new Exception("Brak połączenia z baza adresów pocztowych.");
                }
                i_command.CommandText = i_sql;
                UstawParametry(i_command, i_parametry);
                object ret = i_command.ExecuteScalar();
                m_log.ZapiszWyjscie(ret);
                return ret;
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e, null);
                throw;
            }
        }

        private void UstawParametry(DbCommand i_command, object[] i_parametry)
        {
            i_command.Parameters.Clear();
            if (i_parametry == null)
            {
                return;
            }
            for (int idx = 0; idx < i_parametry.Length; idx++)
            {
                DbParameter parametr = i_command.CreateParameter();
                parametr.ParameterName = "@p" + idx;
                parametr.Value = i_parametry[idx] ?? DBNull.Value;
                i_command.Parameters.Add(parametr);
            }
        }

        /// <summary>
        /// Opens the connection only once per object; later calls return at once and reuse the open
        /// connection and command.
        /// </summary>
        private void InicjujPolaczenieDoBazyAdresowej()
        {
            if (m_BazaAdresowaConnection == null)
            {
                // The default location is the DANE folder; a non-blank BazaAdresowa setting
                // overrides it, and a failure reading that setting is logged and the default is
                // kept.
                string daneAdresowej = Ustawienia.DANE;
                string sadresowa = System.IO.Path.Combine(daneAdresowej, "slU_Adres.sqlite");
                try
                {
                    daneAdresowej = Ustawienia.BazaAdresowa;
                    if (daneAdresowej != null && daneAdresowej.Trim().Length > 0)
                    {
                        sadresowa = System.IO.Path.Combine(daneAdresowej, "slU_Adres.sqlite");
                    }
                }
                catch (Exception e)
                {
                    m_log.ZapiszBlad(e, null);
                }
                SYVAFEN.BAZAINFO.Obiekty baza = new SYVAFEN.BAZAINFO.Obiekty();
                // ":memory:" is replaced by the file path. FailIfMissing makes Open fail on a
                // missing file instead of creating an empty database, and Pooling=false keeps the
                // connection from being pooled.
                string connectionString = "Data Source=:memory:;Pooling=false;FailIfMissing=true";
                connectionString = connectionString.Replace(":memory:", sadresowa);
                m_BazaAdresowaConnection = baza.CreateConnection(connectionString);
                if (m_BazaAdresowaConnection == null)
                {
                    m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu DbConnection: " + connectionString);
                }
                m_BazaAdresowaConnection.Open();
                m_BazaAdresowaCommand = baza.CreateCommand(null, m_BazaAdresowaConnection);
                if (m_BazaAdresowaCommand == null)
                {
                    m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu DbCommand: " + m_BazaAdresowaConnection.ToString());
                }
                m_BazaAdresowaDataAdapter = baza.CreateDataAdapter(null, m_BazaAdresowaConnection);
                if (m_BazaAdresowaDataAdapter == null)
                {
                    m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu DbDataAdapter: " + m_BazaAdresowaConnection.ToString());
                }
            }
        }

        private long DajWersjeLong(string i_Wersja)
        {
            try
            {
                m_log.ZapiszWejscie(i_Wersja);
                string[] zwroc = i_Wersja.Split(new string[] { ".", "," }, StringSplitOptions.None);
                // Only one or four parts are accepted; "1.2" or "1.2.3" are reported as a bad
                // version.
                if (zwroc.Length != 4 && zwroc.Length != 1)
                {
                    m_log.ZapiszIRzucWyjatek("Błędna wersja: " + i_Wersja);
                }
                long wersjaBezInnychZnakow = 0;
                foreach (string c in zwroc)
                {
                    long outLong;
                    // Any part that is not an integer, including an empty one as in "1..2.3",
                    // throws here.
                    if (!long.TryParse(c, out outLong))
                    {
                        throw new Exception("Nieprawidłowa wartość wersji: " + i_Wersja + " błąd konwersji liczby");
                    }
                    wersjaBezInnychZnakow <<= 16;
                    wersjaBezInnychZnakow += outLong;
                }
                m_log.ZapiszWyjscie(wersjaBezInnychZnakow);
                return wersjaBezInnychZnakow;
            }
            catch (Exception e)
            {
                m_log.ZapiszBlad(e, null);
                throw;
            }
        }
        /// <summary>
        /// Maps a dictionary name to its staging table: "slu_AdresMiejsc" becomes
        /// "SLU_ADRESMIEJSC", then "S_ADRESMIEJSC", then "S_ADRES_MIEJSC", then "S_ADRES_MIEJSC_A".
        /// A name already ending in _H keeps that suffix.
        /// </summary>
        private string NazwaTabeliWBazie(string i_NazwaSlownikaXml)
        {
            string result = i_NazwaSlownikaXml.ToUpper().Replace("SLU_", "S_").ToUpper();
            result = result.Replace("_ADRES", "_ADRES_");
            if (!result.EndsWith("_H"))
            {
                result += "_A";
            }
            return result;
        }

        //------------------
        private SYVAFEN.LOGOWANIE.LOG m_log = new LOG(); //m_log
        /// <summary>
        /// Opened once by InicjujPolaczenieDoBazyAdresowej and kept open for the object's lifetime.
        /// </summary>
        private DbConnection m_BazaAdresowaConnection;
        /// <summary>
        /// A single command object shared by ExecuteNonQuery and ExecuteScalar.
        /// </summary>
        private DbCommand m_BazaAdresowaCommand;
        private DbDataAdapter m_BazaAdresowaDataAdapter;
        /// <summary>
        /// Supplies the dictionary version and opens the XML reader for each dictionary name.
        /// </summary>
        private SYVAFEN.TABLEINDEX.SLU m_slowniki = new SYVAFEN.TABLEINDEX.SLU(null);
        /// <summary>
        /// Starts as BLAD, so Status reads BLAD until an update has succeeded.
        /// </summary>
        private enStatusImportuAdresowPocztowych m_Status = enStatusImportuAdresowPocztowych.BLAD;
        //----------------------------------
    }
}
