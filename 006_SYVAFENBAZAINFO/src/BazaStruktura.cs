using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.USTAWIENIA;




namespace SYVAFEN.BAZAINFO
{
    /// <summary>
    /// Zawiera metody ułatwające pobieranie informacji o przechowywaniu danych w tabelach Bazy danych
    /// </summary>
    public class BazaStruktura
    {
        /// <summary>
        /// Tworzy obiekt bez połączenia z bazą danych. Uzyskiwanie wszystkich informacji kończy wyjątek.
        /// </summary>
        public BazaStruktura()
        {
        }
        /// <summary>
        /// Tworzy obiekt z połączeniem z bazą danych.
        /// </summary>
        public BazaStruktura(System.Data.Common.DbConnection iConnection)
        {
            // Only stores the connection; nothing is opened or read until metadata is first
            // needed.
            m_Log.ZapiszWejscie(iConnection);
            this.Connection = iConnection;
            m_Log.ZapiszWyjscie();
        }
        /// <summary>
        /// Holds TABELE_STRUKTURA and, for SQLite only, TABELE; null means the metadata is not
        /// loaded yet or the last load failed.
        /// </summary>
        private DataSet daneBazy;
        private string[] m_ListaTabel;
        private Dictionary<string, DataTableIndexes> m_ListaTablic = new Dictionary<string, DataTableIndexes>();
        /// <summary>
        /// Index set over the tables of daneBazy, replaced by an empty one whenever loading fails.
        /// </summary>
        private DataTableIndexes m_Indeksy = new DataTableIndexes(Ustawienia.DANE);
        private Obiekty m_ObiektyBazdanowe = new Obiekty();
        private System.Data.Common.DbConnection m_Connection;
        public System.Data.Common.DbConnection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        #region Prywatne
        LOG m_Log = new LOG();
        #endregion

        #region metody prywatne


        /// <summary>
        /// Sprawdza czy dane już zostały zainicjowane. Jeżeli nie - inicjuje je.
        /// </summary>
        private void Inicjuj()
        {
            if (daneBazy != null)
            {
                //jeżeli struktura już istnieje - nie rób nic więcej.
                //Jeżeli ma być aktualizowana - typ connection powinien być inny niż teraz
                return;
            }
            m_Log.ZapiszWejscie();
            if (daneBazy == null)
            {
                m_Log.Zapisz("Inicjalizacja danych ...");
                try
                {
                    // The DataSet is assigned before any query runs, which is why the catch below
                    // must reset it to null; otherwise the next call would see a non-null,
                    // half-filled DataSet and return early.
                    daneBazy = new DataSet();
                    if (Connection == null)
                    {
                        m_Log.ZapiszIRzucWyjatek("Brak obiektu connection");
                    }
                    // A closed connection is opened here and is left open after loading.
                    if(Connection.State != ConnectionState.Open)
                    {
                        Connection.Open();
                    }
                    if (Connection is System.Data.SqlClient.SqlConnection)
                    {
                        // On SQL Server only tables matching DRAMERO%, plus KEDU, DOKUMENT, BLAD and
                        // MIEJSCE, are read. IS_NULLABLE is inverted here: '1' means the column does
                        // not accept NULL.
                        String cmdText = @"SELECT COLUMN_NAME, UPPER(DATA_TYPE) AS DATA_TYPE, " +
                                                          "CHARACTER_MAXIMUM_LENGTH, TABLE_NAME," +
                                                          "ORDINAL_POSITION, " +
                                                          "CASE " +
                                                            " IS_NULLABLE " +
                                                            " WHEN 'NO' THEN '1' " +
                                                            " ELSE '0' " +
                                                           "END AS IS_NULLABLE " +
                                "FROM information_schema.COLUMNS " +
                                "WHERE TABLE_NAME LIKE 'DRAMERO%' OR TABLE_NAME='KEDU' OR TABLE_NAME='DOKUMENT' OR TABLE_NAME='BLAD' OR TABLE_NAME='MIEJSCE' " +
                                "ORDER BY TABLE_NAME,ORDINAL_POSITION ";
                        using (System.Data.Common.DbDataAdapter da = m_ObiektyBazdanowe.CreateDataAdapter(cmdText, Connection))
                        {
                            // All selected columns arrive in one query, ordered by table and
                            // position; no TABELE table is created on this path.
                            da.Fill(daneBazy, "TABELE_STRUKTURA");
                        }
                    }
                    else
                    {
                        // Any connection that is not a SqlConnection is handled as SQLite from
                        // here on.
                        string cmdText = " SELECT NAME AS TABLE_NAME FROM sqlite_master " +
                                    "WHERE  (type = 'table')";
                        using (System.Data.Common.DbDataAdapter da = m_ObiektyBazdanowe.CreateDataAdapter(cmdText, Connection))
                        {
                            da.Fill(daneBazy, "TABELE");
                        }

                        //sqlite nie umożliwia pobrania struktury bazy danych - user_tables
                        {
                            DataTable dtStrukturaBazy = new DataTable("TABELE_STRUKTURA");
                            daneBazy.Tables.Add(dtStrukturaBazy);
                            // The dummy query is filled only so the adapter creates the six
                            // columns with the same names and the types the provider gives to a
                            // text literal and a number literal; its single row is removed right
                            // after.
                            cmdText = "SELECT 'a' as COLUMN_NAME, 'a' as DATA_TYPE, 1 as CHARACTER_MAXIMUM_LENGTH, 'a' as TABLE_NAME, 1 as ORDINAL_POSITION, 1 as IS_NULLABLE ";
                            using (System.Data.Common.DbDataAdapter da = m_ObiektyBazdanowe.CreateDataAdapter(cmdText, Connection))
                            {
                                da.Fill(dtStrukturaBazy);
                            }
                            dtStrukturaBazy.Rows.Clear();

                            // Column names and types are stored upper-cased, while TABLE_NAME
                            // keeps the case found in sqlite_master.
                            foreach (DataRow tableName in daneBazy.Tables["TABELE"].Rows)
                            {
                                string nazwaTablicy = tableName[0].ToString();
                                cmdText = "PRAGMA TABLE_INFO(\"" + nazwaTablicy.Replace("\"", "\"\"") + "\")";
                                using (System.Data.Common.DbDataAdapter da = m_ObiektyBazdanowe.CreateDataAdapter(cmdText, Connection))
                                {
                                    DataTable dtPomocnicza = new DataTable();
                                    da.Fill(dtPomocnicza);
                                    foreach (DataRow drDane in dtPomocnicza.Rows)
                                    {
                                        DataRow dr = dtStrukturaBazy.NewRow();
                                        dtStrukturaBazy.Rows.Add(dr);
                                        dr["ORDINAL_POSITION"] = drDane["CID"];
                                        dr["COLUMN_NAME"] = drDane["NAME"].ToString().ToUpper();
                                        dr["DATA_TYPE"] = drDane["TYPE"].ToString().ToUpper();
                                        // SQLite reports no maximum length, so every column gets
                                        // 0, which PobierzTypPola then returns as the size.
                                        dr["CHARACTER_MAXIMUM_LENGTH"] = 0;
                                        dr["TABLE_NAME"] = nazwaTablicy;
                                        dr["IS_NULLABLE"] = drDane["CID"];
                                    }
                                }

                            }
                        }
                    }
                    // Only the SQLite path creates TABELE, so on SQL Server only the column index
                    // is built.
                    if (daneBazy.Tables["TABELE"] != null)
                    {
                        m_Indeksy.Add(new DataTableIndex("TABLE_NAME", daneBazy.Tables["TABELE"]));
                    }
                    // Composite key of table and column name; PobierzTypPola searches through this
                    // index.
                    m_Indeksy.Add(new DataTableIndex(new string[] { "TABLE_NAME", "COLUMN_NAME" }, daneBazy.Tables["TABELE_STRUKTURA"]));
                }
                catch
                {
                    // Both the DataSet and the index set are reset so a later call loads
                    // everything again instead of reusing partly added indexes; the original
                    // exception is then rethrown.
                    daneBazy = null;
                    m_Indeksy = new DataTableIndexes(Ustawienia.DANE);
                    throw;
                }
            }

        }
        /// <summary>
        /// Pobiera informację o typie i rozmiarze danych
        /// </summary>
        /// <param name="iNazwaTablicy"></param>
        /// <param name="iNazwaPola"></param>
        /// <param name="oTyp"></param>
        /// <param name="oRozmiar"></param>
        public void PobierzTypPola(String iNazwaTablicy, String iNazwaPola, out String oTyp, out int oRozmiar)
        {
            // Loads metadata on first use; any load error propagates to the caller from here.
            Inicjuj();

            DataRow[] drs = m_Indeksy.PrzeszukajTablice("TABELE_STRUKTURA",
                                new string[] { "TABLE_NAME", "COLUMN_NAME" },
                                new string[] { iNazwaTablicy, iNazwaPola });
            // A null search result is reported as a missing field, while a result with any length
            // other than one, empty or with duplicates, gets the second error below.
            if (drs == null)
            {
                string tekstBledu = "Nie znaleziono pola " + iNazwaPola + " w tabeli " + iNazwaTablicy;
                m_Log.Zapisz(enTypZdarzenia.BLAD, tekstBledu, iNazwaTablicy, iNazwaPola);
                throw new Exception(tekstBledu);
            }
            if (drs.Length != 1)
            {
                string tekstBledu = "Nie udało się pobrać typu pola";
                m_Log.Zapisz(enTypZdarzenia.BLAD, tekstBledu, iNazwaTablicy, iNazwaPola);
                throw new Exception(tekstBledu);
            }
            oTyp = drs[0]["DATA_TYPE"].ToString();
            // DBNull gives an empty string and so size 0; e.g. an SQL Server int column has a NULL
            // length and returns ("INT", 0), while nvarchar(50) returns ("NVARCHAR", 50).
            string sRozmiar = drs[0]["CHARACTER_MAXIMUM_LENGTH"].ToString();
            if (sRozmiar.Length > 0)
            {
                // A non-numeric length throws here without being logged.
                if (!int.TryParse(sRozmiar, out oRozmiar))
                {
                    throw new Exception("Nieprawidłowa długość pola");
                }
            }
            else
            {
                oRozmiar = 0;
            }
        }
        /// <summary>
        /// Tworzy bez wypełniania wszystkie dostępne cechy tabeli
        /// </summary>
        /// <remarks>
        /// Zadaniem tej procedury jest stworzenie tabeli o nazwach i typach takich jak w tabeli
        /// </remarks>
        /// <param name="iNazwaTabeli"></param>
        /// <returns></returns>
        public DataTable StworzObiektBazodanowy(String iNazwaTabeli)
        {
            m_Log.ZapiszWejscie();
            DataTable dt;
            // Schemas are cached per table name with the dictionary's default case-sensitive
            // comparison, so different spellings of one table are read and cached separately.
            if (!m_StrukturaTablicy.TryGetValue(iNazwaTabeli, out dt))
            {

                String cmdText = @"SELECT * FROM " + iNazwaTabeli;
                dt = new DataTable();
                dt.TableName = iNazwaTabeli;
                using (System.Data.Common.DbDataAdapter da = new Obiekty().CreateDataAdapter(cmdText, Connection))
                {
                    // FillSchema with SchemaType.Source reads column names, types and key
                    // information without loading rows, and does not depend on the metadata loaded
                    // by Inicjuj.
                    da.FillSchema(dt, SchemaType.Source);
                }
                // Only a schema that was read successfully is cached; if FillSchema throws,
                // nothing is stored and the next call tries again.
                m_StrukturaTablicy.Add(iNazwaTabeli, dt);
            }
            // Clone copies the structure without rows, so each caller gets its own table and
            // changes to it never reach the cached copy.
            return dt.Clone();
        }
        /// <summary>
        /// Pozwala szybciej pobrać tak dużą ilość danych jak lista tabel
        /// </summary>
        private Dictionary<string, DataTable> m_StrukturaTablicy = new Dictionary<string, DataTable>();

        /// <summary>
        /// Pobiera listę tabel bazy danych
        /// </summary>
        /// <returns></returns>
        public String[] ListaTabel()
        {
            // The list is read once and cached. An unopened connection is opened here and left open.
            if (m_ListaTabel == null)
            {
                //Metoda bardziej uniwersalna - inaczej SQLite w ogóle nie towrzy nazw tabel
                if (Connection.State != ConnectionState.Open)
                {
                    Connection.Open();
                }
                // GetSchema needs an open connection, which is why it is opened just above.
                DataTable dtTabele = Connection.GetSchema("Tables");
                
                List<string> l = new List<string>();
                foreach (DataRow dr in dtTabele.Rows)
                {
                    // Column index 2 of the Tables schema collection is TABLE_NAME, after the
                    // catalog and schema columns.
                    string ts = dr[2].ToString();
                    //ignoruj tabele systemowe
                    if (!ts.ToUpper().StartsWith("SQLITE_"))
                    {
                        l.Add(ts);
                    }
                }
                // The same array is cached and returned on every call, so a caller that changes
                // its elements changes what later calls return.
                m_ListaTabel = l.ToArray();
            }
            return m_ListaTabel;
        }


        #endregion
    }
}
