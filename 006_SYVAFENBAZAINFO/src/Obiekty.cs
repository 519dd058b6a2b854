using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Reflection;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.USTAWIENIA;
using System.IO;
using System.Data.Common;

namespace SYVAFEN.BAZAINFO
{
    /// <summary>
    /// Zawiera metody ułatwiające dostęp do obiektów bazodanowych
    /// </summary>
    public class Obiekty
    {
        #region Metody publiczne


        /// <summary>
        /// Tworzy fabrykę nowego typu obiektów bazy danych dla podanego adaptera
        /// </summary>
        /// <param name="iDataAdapter"></param>
        /// <returns></returns>
        private DbProviderFactory CreateFactory(DbDataAdapter iDataAdapter)
        {
            if (iDataAdapter is System.Data.OleDb.OleDbDataAdapter)
            {
                return OleDbFactory.Instance;
            }
            if (iDataAdapter is System.Data.SqlClient.SqlDataAdapter)
            {
                return System.Data.SqlClient.SqlClientFactory.Instance;
            }


            // Any other adapter, including a null one, gets the factory chosen without a
            // connection string, which is always SQLite.
            return CreateFactory();
        }
        /// <summary>
        /// Tworzy fabrykę nowego typu obiektów bazy danych
        /// </summary>
        /// <returns></returns>
        private DbProviderFactory CreateFactory(string iConnectionString = null)
        {
            //Connection String określa MSAccess pod warunkiem że provider jest
            //Microsoft.Jet.OLEDB... . W innym wypadku nie będzie rozpoznany jako access.
            Boolean msAccess = false,
                    msSqlServer = false;

            object oFactory = null;
            //spróbuj odgadnąć rodzaj Factory na podstawie Connection String
            if (iConnectionString != null)
            {
                DbConnectionStringBuilder osb = new DbConnectionStringBuilder();
                osb.ConnectionString = iConnectionString;
                object provider;
                if (osb.TryGetValue("provider", out provider))
                {
                    if (provider.ToString().ToUpper().StartsWith("SQLOLEDB"))
                    {
                        msSqlServer = true;
                    }
                    if (provider.ToString().ToUpper().StartsWith("MICROSOFT.JET.OLEDB"))
                    {
                        msAccess = true;
                    }
                }
                else
                {
                    //localhost jest wyjątkiem od połączenia bazodanowego i uproszczenia że data source to plik
                    object ds;
                    // With no provider key, a data source is treated as a SQL Server name unless
                    // it is ":memory:" or ends in ".sqlite". The suffix test is case-sensitive, so
                    // "baza.SQLITE" goes to SQL Server. A string with neither key falls through to
                    // SQLite.
                    if (osb.TryGetValue("data source", out ds) && ds.ToString().ToLower() != ":memory:" && !ds.ToString().EndsWith(".sqlite"))
                    {
                        msSqlServer = true;
                    }
                }

            }

            if (msSqlServer)
            {
                oFactory = SqlClientFactory.Instance;
                m_Log.Zapisz("Typ bazy MSSQL");
            }
            else if (msAccess)
            {
                oFactory = OleDbFactory.Instance;
                m_Log.Zapisz("Typ bazy MSAccess");
            }
            else
            {
                m_Log.Zapisz("Typ bazy SQLite");
                // The SQLite provider assembly is loaded by the name in the settings.
                // CreateInstance returns null if the type is missing, and the cast below gives
                // null for an object that is not a factory. Callers test for null.
                Assembly ass = Assembly.Load(Ustawienia.BazaDanychFabryka);
                oFactory = ass.CreateInstance("System.Data.SQLite.SQLiteFactory");
            }

            DbProviderFactory dbf = oFactory as DbProviderFactory;
            return dbf;
        }
        /// <summary>
        /// Tworzy nowy obiekt Connection w stosunku do podanego ConnectionString, 
        /// wykrywając typ obiektów bazodanowych na podstawie ciągu ConnectionString.
        /// Jeżeli nie podano called to czyta ConnectionString z pliku konfiguracyjnego
        /// i wybiera według ustawień z niego.
        /// </summary>
        /// <returns></returns>
        public DbConnection CreateConnection(String iConnectionString = null)
        {
            m_Log.ZapiszWejscie(UkryjHaslo(iConnectionString));

            // Null means the connection string from the settings.
            if (iConnectionString == null)
            {
                iConnectionString = Ustawienia.BazaDanychPolaczenie;
            }
            // The factory is chosen from the string as given, before CreateConnectionString
            // rewrites it and drops the provider key.
            m_Log.Zapisz(enTypZdarzenia.PRZELICZENIE, "BazaDanychPolaczenie", UkryjHaslo(iConnectionString));
            //stwórz obiekt fabrykujący connection String
            DbProviderFactory dbFactroy = this.CreateFactory(iConnectionString);

            //popraw Connection String
            iConnectionString = CreateConnectionString(iConnectionString);
            //stwórz nowy obiekt bazodanowy typu odkrytego przez fabrykę.

            if (dbFactroy == null)
            {
                m_Log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu bazodanowego");
            }
            DbConnection dbConn = dbFactroy.CreateConnection();
            //Ustaw Connection String dla sqlite
            string guid = DateTime.Now.ToString("yyyyMMdd_HHmmss_fffffff") + ".create.sqlite";
            // Each connection to "file.create.sqlite" gets its own file named from the local time:
            // 8 date digits, 6 time digits and 7 fraction digits, then ".create.sqlite". The new
            // name still ends in ".sqlite" and still contains "create.sqlite", which
            // CreateDatabase checks for.
            iConnectionString = iConnectionString.Replace("file.create.sqlite", guid);

            dbConn.ConnectionString = iConnectionString;
            m_Log.ZapiszWyjscie();
            return dbConn;
        }


        /// <summary>
        /// Przekształca connection string, aby bylo możliwe użycie go do obecnego
        /// dostawcy OleDB.
        /// Np. .replace("Provider=","Provider2=");
        /// </summary>
        /// <param name="iConnectionString"></param>
        /// <returns></returns>
        private string CreateConnectionString(string iConnectionString)
        {
            m_Log.ZapiszWejscie(UkryjHaslo(iConnectionString));

            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            csb.ConnectionString = iConnectionString;
            object objProvider;

            if (csb.TryGetValue("provider", out objProvider) && objProvider.ToString().Trim().ToUpper().StartsWith("SQLOLEDB"))
            {
                // SqlClient rejects OLE DB keywords such as provider, so only the five keys below
                // are copied and the renamed provider is left behind. For example,
                // "Provider=SQLOLEDB;Data Source=S;Initial Catalog=D;User ID=u;Password=p" becomes
                // "data source=S;initial catalog=D;user id=u;Password=p".
                csb["provider2"] = csb["provider"];
                csb.Remove("provider");

                //dla SQLOLEDB musi być UID i PWD oraz złe klucze
                DbConnectionStringBuilder csb2 = new DbConnectionStringBuilder();
                if (csb.ContainsKey("data source"))
                {
                    csb2["data source"] = csb["data source"];
                }
                if (csb.ContainsKey("initial catalog"))
                {
                    csb2["initial catalog"] = csb["initial catalog"];
                }
                if (csb.ContainsKey("integrated security"))
                {
                    csb2["integrated security"] = csb["integrated security"];
                }
                if (csb.ContainsKey("user id"))
                {
                    csb2["user id"] = csb["user id"];
                }
                else if (csb.ContainsKey("uid"))
                {
                    csb2["user id"] = csb["uid"];
                }
                if (csb.ContainsKey("password"))
                {
                    csb2["Password"] = csb["Password"];
                }
                else if (csb.ContainsKey("pwd"))
                {
                    csb2["Password"] = csb["pwd"];
                }

                return csb2.ConnectionString;
            }
            m_Log.ZapiszWyjscie();
            // Non-SQLOLEDB strings come back as the builder renders them, with their keys
            // otherwise unchanged.
            return csb.ConnectionString;
        }

        /// <summary>
        /// Zwraca ciąg połączenia z zamaskowanym hasłem, do zapisu w logu
        /// </summary>
        /// <param name="iConnectionString"></param>
        /// <returns></returns>
        private static string UkryjHaslo(string iConnectionString)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(iConnectionString))
            {
                return iConnectionString;
            }
            try
            {
                DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
                csb.ConnectionString = iConnectionString;
                foreach (string klucz in new string[] { "password", "pwd" })
                {
                    if (csb.ContainsKey(klucz))
                    {
                        // Keys match regardless of case, so "Password", "PWD" and "pwd" are all
                        // masked.
                        csb[klucz] = "*****";
                    }
                }
                return csb.ConnectionString;
            }
            catch (ArgumentException)
            {
                // A string the builder cannot parse is hidden whole, not logged in part.
                return "*****";
            }
        }

        /// <summary>
        /// Tworzy nowy obiekt DataAdapter w stosunku do podanego ConnectionString i komendy sql
        /// </summary>
        /// <returns></returns>
        public DbDataAdapter CreateDataAdapter(string iSqlText, DbConnection iConnection)
        {
            m_Log.ZapiszWejscie(iSqlText, iConnection);
            //stwórz obiekt fabrykujący connection String
            DbProviderFactory dbFactroy = this.CreateFactory(iConnection.ConnectionString);
            if (dbFactroy == null)
            {
                LOG log = new LOG();
                log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu bazodanowego");
            }
            // iConnection must not be null, because its connection string decides the provider for
            // both the adapter and its select command.
            DbDataAdapter dbda = dbFactroy.CreateDataAdapter();
            DbCommand dbc = dbFactroy.CreateCommand();
            dbc.CommandText = iSqlText;
            dbc.Connection = iConnection;
            dbda.SelectCommand = dbc;
            dbc.CommandTimeout = Ustawienia.CommandTimeout;
            m_Log.ZapiszWyjscie();
            return dbda;
        }
        /// <summary>
        /// Tworzy nowy obiekt DataAdapter w stosunku do podanego ConnectionString i komendy sql
        /// </summary>
        /// <returns></returns>
        public DbCommand CreateCommand(String iSqlText, DbConnection iConnection)
        {
            m_Log.ZapiszWejscie(iSqlText, iConnection);

            DbProviderFactory dbFactory;
            if (iConnection != null)
            {
                dbFactory = this.CreateFactory(iConnection.ConnectionString);
            }
            else
            {
                // Without a connection the factory is always SQLite, and the command stays
                // unattached.
                dbFactory = this.CreateFactory();
            }
            //stwórz obiekt fabrykujący connection String

            if (dbFactory == null)
            {
                LOG log = new LOG();
                log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu bazodanowego");
            }
            DbCommand dbc = dbFactory.CreateCommand();
            dbc.Connection = iConnection;
            dbc.CommandTimeout = Ustawienia.CommandTimeout;
            dbc.CommandText = iSqlText;
            m_Log.ZapiszWyjscie(dbc);
            return dbc;
        }


        /// <summary>
        /// Zwraca obiekt przeznaczony do tworzenia poleceń automatycznie związanych 
        /// z cechami adaptera (Insert, Update itd).
        /// </summary>
        /// <param name="iDataAdapter"></param>
        /// <returns></returns>
        public DbCommandBuilder CreateCommandBuilder(DbDataAdapter iDataAdapter = null)
        {
            m_Log.ZapiszWejscie(iDataAdapter);

            DbProviderFactory dbFactroy = this.CreateFactory(iDataAdapter);


            if (dbFactroy == null)
            {
                LOG log = new LOG();
                log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu bazodanowego");
            }
            DbCommandBuilder cb = dbFactroy.CreateCommandBuilder();
            // With no adapter the builder is a SQLite one with no adapter set. An adapter must be
            // assigned before it can generate commands.
            cb.DataAdapter = iDataAdapter;
            m_Log.ZapiszWyjscie(cb);
            return cb;
        }

        /// <summary>
        /// Tworzy obiekty bazodanowe wewnątrz połączenia.
        /// </summary>
        /// <param name="iConnection"></param>
        public void CreateDatabase(DbConnection iConnection)
        {

            m_Log.ZapiszWejscie(iConnection);
            string dane = Ustawienia.DANE;
            m_Log.ZapiszParametr("katalog DANE", dane);
            string scriptFile = Ustawienia.SkryptBazySqLite;
            m_Log.ZapiszParametr("SkryptBazySqLite", scriptFile);
            String skryptPath = Path.Combine(dane, scriptFile);
            m_Log.ZapiszParametr("skryptPath", skryptPath);

            //Na razie tworzy tylko dla SQLite.

            if (!(iConnection is System.Data.SqlClient.SqlConnection))
            {
                // SQL Server connections are never scripted. Every other provider goes through the
                // check below.
                string connStr = iConnection.ConnectionString;
                //dla bazy w pamięci, trwale tworzona jest tylko struktura bazy
                //dla bazy z create.sqlite także. Tworzony jest nowy, pusty obiekt.
                if (connStr.IndexOf(":memory:") > 0 || connStr.IndexOf("create.sqlite") > 0)
                {
                    m_Log.Zapisz("Trwa tworzenie bazy danych ...");
                    StreamReader sr = new StreamReader(File.OpenRead(skryptPath));
                    string text ;
                    try
                    {
                        // The split below is case-sensitive and cuts at every "CREATE". The script
                        // may use that uppercase word only where a statement begins. "Create" or
                        // "create" inside a statement stays intact.
                        text = sr.ReadToEnd().Trim();
                    }
                    finally
                    {
                        sr.Close();
                    }
                    //plik skryptu podzielony jest na kolejne polecenia sql,
                    //każda komenda wykonywana jest oddzielnie
                    //komendy rozdziela się przez CREATE
                    //aby nie usunąc słowa z poleceń rozdzielonych i by po każdym CREATE był inny tekst
                    //tworzony jest string i dodawany na początek każdej komendy
                    string[] commands = text.Split(new string [] {"CREATE"},StringSplitOptions.RemoveEmptyEntries);

                    // All statements run in one transaction. If any ExecuteNonQuery throws, Commit
                    // is skipped and disposing the transaction rolls it back, so no partial schema
                    // remains. The connection must already be open.
                    DbTransaction dbt = (DbTransaction) iConnection.BeginTransaction();
                    try
                    {
                        DbCommand execcmd = this.CreateCommand("", iConnection);
                        try
                        {
                            execcmd.Transaction = dbt;
                            foreach (string cmd in commands)
                            {
                                if (!cmd.Trim().StartsWith("/*") && cmd.Trim().Length > 0)
                                {
                                    // Put back the word that Split removed.
                                    execcmd.CommandText = "CREATE " + cmd;
                                    m_Log.ZapiszParametr("CommandText", execcmd.CommandText);
                                    execcmd.ExecuteNonQuery();
                                }
                            }
                        }
                        finally
                        {
                            execcmd.Dispose();
                        }
                        dbt.Commit();
                    }
                    finally
                    {
                        dbt.Dispose();
                    }
                    m_Log.Zapisz("Zakończono tworzenie bazy danych.");
                }
            }
            m_Log.ZapiszWyjscie();

        }


        /// <summary>
        /// Określa typ bazy danych na podstawie ciągu połączenia
        /// </summary>
        /// <param name="iConnectionString"></param>
        /// <returns></returns>
        public enTypBazy SprawdzTypBazy(String iConnectionString)
        {
            DbConnectionStringBuilder osb = new DbConnectionStringBuilder();
            osb.ConnectionString = iConnectionString;
            object provider;
            // Only the provider key counts here. Unlike CreateFactory, a SQL Server string that
            // has just a data source is reported as SQLITE.
            if (osb.TryGetValue("provider", out provider))
            {
                if (provider.ToString().ToUpper().StartsWith("SQLOLEDB"))
                {
                    return enTypBazy.MSSQL;
                }
                if (provider.ToString().ToUpper().StartsWith("MICROSOFT.JET"))
                {
                    return enTypBazy.MSACCESS;
                }
            }
            //gdy nie podano providera - SQLite
            //Preferencyjny wybór bazy danych, tzn jeżeli nie da się nic potwierdzić - SQLite
            return enTypBazy.SQLITE;
        }



        #endregion

        #region pola
        LOG m_Log = new LOG();

        #endregion

        #region typy wewnętrzne
        public enum enTypBazy
        {
            MSSQL,
            MSACCESS,
            SQLITE
        }
        #endregion

    }
}
