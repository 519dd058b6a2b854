/*
 * Creates ADO.NET connections, adapters, commands and command builders for SQL Server, OLE DB
 * Access or SQLite, choosing the provider factory from the connection string on each call.
 * CreateConnection picks the factory from the raw string and then may rewrite an OLE DB SQL Server
 * string into one without a provider key. After that rewrite, later calls on that connection are
 * routed by the data source test in CreateFactory. CreateDatabase builds a new SQLite database
 * from a script file, and Fill reads query results into a DataTable in chunks, keeping the reader
 * open between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.TABLEINDEX;
using System.IO;


namespace SYVAFEN.BAZAINFO
{
	public class Obiekty
	{

		LOG m_Log = new LOG();
		/// <summary>
		/// A null adapter or any type other than the two below falls back to the SQLite factory
		/// through CreateFactory().
		/// </summary>
		private DbProviderFactory CreateFactory(DbDataAdapter iDataAdapter)
		{
			if (iDataAdapter is OleDbDataAdapter)
			{
				return OleDbFactory.Instance;
			}
			else if (iDataAdapter is SqlDataAdapter)
			{
				return SqlClientFactory.Instance;
			}
			else
			{
				return CreateFactory();
			}
		}

		/// <summary>
		/// A provider starting with SQLOLEDB or MSOLEDBSQL gives SqlClient, and one starting with
		/// MICROSOFT.JET.OLEDB gives OleDb. Without a provider key, a data source other than
		/// :memory: and not ending in .sqlite gives SqlClient. Everything else, a null string
		/// included, gives SQLite. Example: Data Source=dane.sqlite is SQLite, Data
		/// Source=srv;Initial Catalog=db is SQL Server. The suffix test is case-sensitive.
		/// </summary>
		private DbProviderFactory CreateFactory(string iConnectionString = null)
		{
			bool bTypMsAccess = false;
			bool bTypMsSql = false;
			object _Factory = null;
			DbProviderFactory _DestFactory = null;

			if (iConnectionString != null) {
				DbConnectionStringBuilder _connection = new DbConnectionStringBuilder();
				_connection.ConnectionString = iConnectionString;
				object _value;
				if (_connection.TryGetValue("provider", out _value))
                {
					if (_value.ToString().ToUpper().StartsWith("SQLOLEDB") || _value.ToString().ToUpper().StartsWith("MSOLEDBSQL") )
					{
						bTypMsSql = true;
					}
					if ( _value.ToString().ToUpper().StartsWith("MICROSOFT.JET.OLEDB") )
					{
						bTypMsAccess = true;
					}
				}else{
                    object _source;
                    if (_connection.TryGetValue("data source", out _source))
                    {
                        if (_source.ToString().ToLower() != ":memory:" && !_source.ToString().EndsWith(".sqlite"))
                        {
                            bTypMsSql = true;
                        }
                    }
                }
			}

			if ( bTypMsSql )
			{
				_Factory = SqlClientFactory.Instance;
                m_Log.Zapisz("Typ bazy MSSQL");
            }
			else if (bTypMsAccess)
			{
				_Factory = OleDbFactory.Instance;
                m_Log.Zapisz("Typ bazy MSAccess");
            }
			else
			{
                m_Log.Zapisz("Typ bazy SQLite");
                // The SQLite factory is loaded by reflection from the assembly named in settings.
                // If the type is absent or not a DbProviderFactory, the cast below yields null,
                // which callers test.
                Assembly _factoryFile = Assembly.Load(Ustawienia.BazaDanychFabryka);
                _Factory = _factoryFile.CreateInstance("System.Data.SQLite.SQLiteFactory");
			}
				_DestFactory = (_Factory as DbProviderFactory);

			return _DestFactory;
		}

		/// <summary>
		/// Replaces password and pwd values before the string reaches the log; builder keys ignore
		/// case, so PWD is matched too. A string the builder cannot parse is logged only as *****.
		/// </summary>
		private static string UkryjHaslo(string iConnectionString)
		{
			if (string.IsNullOrEmpty(iConnectionString)) return iConnectionString;
			try
			{
				DbConnectionStringBuilder _builder = new DbConnectionStringBuilder();
				_builder.ConnectionString = iConnectionString;
				foreach (string _klucz in new string[] { "password", "pwd" })
				{
					if (_builder.ContainsKey(_klucz)) _builder[_klucz] = "*****";
				}
				return _builder.ConnectionString;
			}
			catch (ArgumentException)
			{
				return "*****";
			}
		}

		public DbConnection CreateConnection(string iConnectionString = null)
		{
			m_Log.ZapiszWejscie(UkryjHaslo(iConnectionString));
			if (iConnectionString == null)
			{
				iConnectionString = Ustawienia.BazaDanychPolaczenie;
			}
			m_Log.Zapisz(enTypZdarzenia.Debug, "BazaDanychPolaczenie", (new object[] { UkryjHaslo(iConnectionString) }));
			// The factory is picked from the original string, before CreateConnectionString drops
			// the provider key it depends on.
			DbProviderFactory _Factory = CreateFactory(iConnectionString);
			iConnectionString = CreateConnectionString(iConnectionString);

			if (_Factory == null || _Factory == null)
			{
				m_Log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu bazodanowego");
			}
			DbConnection _Result = _Factory.CreateConnection();

			//Zamiana nazwy file.create.sqlite na unikalną nazwę pliku (create - tworzy sie nowa baza z szablonu)
			string tmpCreateDatabaseFileName = DateTime.Now.ToString("yyyyMMdd_HHmmss_fffffff") + ".create.sqlite";
			// The generated name still contains create.sqlite, which is what CreateDatabase looks
			// for before running the script.
			iConnectionString = iConnectionString.Replace("file.create.sqlite", tmpCreateDatabaseFileName);

			_Result.ConnectionString = iConnectionString;

			m_Log.ZapiszWyjscie();
			return _Result;
		}

		private string CreateConnectionString(string iConnectionString)
		{
			m_Log.ZapiszWejscie(UkryjHaslo(iConnectionString));
			DbConnectionStringBuilder _Connection = new DbConnectionStringBuilder();
			_Connection.ConnectionString = iConnectionString;
			object _value;
			// Only OLE DB SQL Server strings are rewritten. Data source, initial catalog,
			// integrated security, user id or uid, and password or pwd are copied into a new
			// builder, and every other key is dropped. Other strings come back re-serialised by
			// the builder.
			if (_Connection.TryGetValue("provider", out _value))
			{
				if (_value.ToString().Trim().ToUpper().StartsWith("SQLOLEDB") || _value.ToString().Trim().ToUpper().StartsWith("MSOLEDBSQL"))
				{
					_Connection["provider2"] = _Connection["provider"];
					_Connection.Remove("provider");
					DbConnectionStringBuilder _Connection2 = new DbConnectionStringBuilder();
					if (_Connection.ContainsKey("data source")) _Connection2["data source"] = _Connection["data source"];
					if (_Connection.ContainsKey("initial catalog")) _Connection2["initial catalog"] = _Connection["initial catalog"];
					if (_Connection.ContainsKey("integrated security")) _Connection2["integrated security"] = _Connection["integrated security"];
					if (_Connection.ContainsKey("user id")) _Connection2["user id"] = _Connection["user id"];
					else if (_Connection.ContainsKey("uid")) _Connection2["user id"] = _Connection["uid"];
					if (_Connection.ContainsKey("password")) _Connection2["Password"] = _Connection["Password"];
					else if (_Connection.ContainsKey("pwd")) _Connection2["Password"] = _Connection["pwd"];
					return _Connection2.ConnectionString;
				}
			}
			m_Log.ZapiszWyjscie();
			return _Connection.ConnectionString;
		}

		/// <summary> Tworzeni adaptera </summary>
		/// <returns> Obiekt adaptera </returns>
		public DbDataAdapter CreateDataAdapter(string iSqlText, DbConnection iConnection)
		{
			m_Log.ZapiszWejscie(iSqlText, iConnection);
			// The connection's current, possibly rewritten, string decides the provider again
			// here.
			DbProviderFactory _Factory = CreateFactory(iConnection.ConnectionString);
			if (_Factory == null)
			{
				LOG _log = new LOG();
				//Rzuca wyjątek
				_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu bazodanowego");
			}

			DbDataAdapter _DataAdapter = _Factory.CreateDataAdapter();
			DbCommand _Command = _Factory.CreateCommand();
			_Command.CommandText = iSqlText;
			_Command.Connection = iConnection;
			_DataAdapter.SelectCommand = _Command;

			// Every select built here uses the timeout from settings.
			_Command.CommandTimeout = Ustawienia.CommandTimeout;

			m_Log.ZapiszWyjscie();
			return _DataAdapter;
		}

		public DbCommand CreateCommand(string iSqlText, DbConnection iConnection)
		{
			m_Log.ZapiszWejscie(iSqlText, iConnection);
			DbProviderFactory _Factory;

			// With no connection the SQLite factory is used, and the command is left unconnected.
			if (iConnection != null) {
				_Factory = CreateFactory(iConnection.ConnectionString);
			}else{
				_Factory = CreateFactory();
			}

			if (_Factory == null)
			{
				LOG _log = new LOG();
				//Rzuca wyjątek
				_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu bazodanowego");
			}

			DbCommand _Command = _Factory.CreateCommand();
			_Command.Connection = iConnection;
			_Command.CommandTimeout = Ustawienia.CommandTimeout;
			_Command.CommandText = iSqlText;

			m_Log.ZapiszWyjscie(_Command);
			return _Command;
		}

		public DbCommandBuilder CreateCommandBuilder(DbDataAdapter iDataAdapter = null)
		{
			m_Log.ZapiszWejscie(iDataAdapter);
			DbProviderFactory _Factory = CreateFactory(iDataAdapter);

			if (_Factory == null)
			{
				LOG _log = new LOG();
				//Rzuca wyjątek
				_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu bazodanowego");
			}

			DbCommandBuilder _CommandBuilder = _Factory.CreateCommandBuilder();
			_CommandBuilder.DataAdapter = iDataAdapter;

			m_Log.ZapiszWyjscie(_CommandBuilder);
			return _CommandBuilder;
		}


		public void CreateDatabase(DbConnection iConnection)
		{
			m_Log.ZapiszWejscie(iConnection);
			string _DataPath = Ustawienia.DANE;
			m_Log.trace("katalog DANE {0}", _DataPath);
			string scriptFile = Ustawienia.SkryptBazySqLite;
			string scriptPath = Path.Combine(_DataPath, scriptFile);

			m_Log.trace("skryptPath {0}", scriptPath);

			// The script runs only for non-SqlClient connections whose string contains :memory: or
			// create.sqlite after its first character. The connection must already be open, since
			// BeginTransaction is called on it.
			if (!(iConnection is System.Data.SqlClient.SqlConnection))
			{
				string _ConnectionString = iConnection.ConnectionString;
				if ((_ConnectionString.IndexOf(":memory:") > 0) || (_ConnectionString.IndexOf("create.sqlite") > 0))
				{
					m_Log.trace("Trwa tworzenie bazy danych ...");

					using (StreamReader oReader = new StreamReader(File.OpenRead(scriptPath)))
						_ConnectionString = oReader.ReadToEnd().Trim();

					if (m_Log.isTrace()) m_Log.trace("Skrypt bazy danych {0}", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_ConnectionString)));

					string[] _CommandText1 = _ConnectionString.Split(new string[] { "CREATE" }, StringSplitOptions.RemoveEmptyEntries);


					// All pieces run in one transaction; an exception skips Commit, and disposing
					// the transaction rolls the pieces back.
					using (DbTransaction _Transaction = iConnection.BeginTransaction())
					{
						using (DbCommand _Command = CreateCommand("", iConnection))
						{
							_Command.Transaction = _Transaction;

							foreach (string _Part in _CommandText1)
							{
								if (!_Part.Trim().StartsWith("/*") && _Part.Trim().Length > 0)
								{
									_Command.CommandText = "CREATE " + _Part;
									if (m_Log.isTrace())
									{
										StringBuilder sb = new StringBuilder(_Command.CommandText);
										sb.Replace("\r\n", "");
										m_Log.trace("ExecuteNonQuery: {0}", sb.ToString());
									}
									m_Log.ZapiszParametr("CommandText", _Command.CommandText);
									_Command.ExecuteNonQuery();
								}
							}
						}

						_Transaction.Commit();
					}
					m_Log.trace("Zakończono tworzenie bazy danych.");
				}
			}
			m_Log.ZapiszWyjscie();
		}


		/// <summary>
		/// Sprawdzenie typu bazy
		/// </summary>
		/// <param name="iConnectionString">ConnectionString dla bazy</param>
		/// <returns>0-MsSql, 1-MsAccess; 2-SqLite</returns>
		public enTypBazy SprawdzTypBazy(string iConnectionString)
		{
			DbConnectionStringBuilder _Connection = new DbConnectionStringBuilder();
			_Connection.ConnectionString = iConnectionString;
			object _value;
			// Only the provider key is read here, so a string without one reports SQLITE.
			if (_Connection.TryGetValue("provider", out _value))
			{
				if (_value.ToString().ToUpper().StartsWith("SQLOLEDB") || _value.ToString().ToUpper().StartsWith("MSOLEDBSQL") )
				{
					return enTypBazy.MSSQL;
				}
				if ( _value.ToString().ToUpper().StartsWith("MICROSOFT.JET") )
				{
					return enTypBazy.MSACCESS;
				}
			}
			return enTypBazy.SQLITE;
		}

		#region Obsługa Datareaderów

		/// <summary>
		/// Zwraca dane o zadanej ilości rekordów (chunk dla wątków)
		/// Domyślnie, jeżeli nie ma przekazanego reader-a to, wywoływany jest Select Command z adaptera i zwracany jest Reader. Jeżeli reader jest juz stworzony np. poprzez wywołanie zapytania, to odczytywane są z niego kolejne rekordy (tylko dodaje więcej rekordów do DataTablicy)
		/// </summary>
		/// <param name="i_adpater">Adapter z poleceniem Select</param>
		/// <param name="i_reader">Reader; po odczytaniu wszystkich rekordów jest zamykany i ustawiany na null</param>
		/// <param name="i_max_rows">Liczba pobranych rekordów</param>
		/// <param name="i_tabela">Tabela do której zostaną dodane wiersze.</param>
		/// <returns>Liczba dodanych wierszy</returns>
		public int Fill(DbDataAdapter i_adpater, ref DbDataReader i_reader, int i_max_rows, DataTable i_tabela)
		{
			// Holds the result of the last Read. True means the loop stopped at the chunk limit
			// and the reader stays open. False, after exhaustion or an exception, makes finally
			// close the reader and set the ref to null, telling the caller no data is left.
			bool _Siezalogowal = false;
			try
			{
				DbCommand _command = i_adpater.SelectCommand;
				if (i_reader == null)
				{
					i_reader = _command.ExecuteReader();
				}
				// With 200 rows and a limit of 100, calls return 100, 100, then 0 with the reader
				// closed. With 250 rows, the third call returns 50 and closes it. A limit of 0 or
				// less still reads one row.
				int _wiersze = 0;
				Dictionary<int, DataColumn> _pola = null;
				while (_Siezalogowal = i_reader.Read())
				{
					DataRow _row = i_tabela.NewRow();
					object[] _wiersz = new object[i_reader.FieldCount];
					i_reader.GetValues(_wiersz);
					//Przepisujemy dane
					if (_pola == null)
					{
						// Reader columns are matched to table columns by name once per call; names
						// missing from the table map to null and are skipped.
						_pola = new Dictionary<int, DataColumn>();
						for (int _i = 0; _i < i_reader.FieldCount; _i++)
						{
							_pola.Add(_i, _row.Table.Columns[i_reader.GetName(_i)]);
						}
					}
					for (int _i = 0; _i < i_reader.FieldCount; _i++)
					{
						if (_pola[_i] != null)
						{
							bool _nalogowany = false;
							// An Int16 column receives 1 when the source value is X or x; any
							// other value is stored as read.
							if (_pola[_i].DataType == typeof(Int16) && _wiersz[_i].ToString().ToUpper() == "X")
							{
								_nalogowany = true;
								_row[_pola[_i].Ordinal] = 1;
							}
							if (!_nalogowany) _row[_pola[_i].Ordinal] = _wiersz[_i];
						}
					}
					i_tabela.Rows.Add(_row);
					_wiersze++;
					if (_wiersze >= i_max_rows)
					{
						break;
					}
				}
				return _wiersze;
			}
			catch (Exception)
			{
				_Siezalogowal = false;
				throw;
			}
			finally
			{
				if (!_Siezalogowal)
				{
					if (i_reader != null)
					{
						i_reader.Close();
						i_reader.Dispose();
						i_reader = null;
					}
				}
			}
		}


		#endregion

		#region Typy danych
		public enum enTypBazy
		{
			/// <summary>
			/// These numeric values match the return codes documented for SprawdzTypBazy.
			/// </summary>
			MSSQL = 0, MSACCESS = 1, SQLITE = 2
		}
		#endregion
	}
}
