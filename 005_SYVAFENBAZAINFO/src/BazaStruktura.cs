using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SYVAFEN.USTAWIENIA;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.BAZAINFO
{
	public class BazaStruktura
	{
		/// <summary>
		/// Holds the TABELE and TABELE_STRUKTURA tables; null means the metadata is not loaded yet,
		/// which is what Inicjuj tests.
		/// </summary>
		DataSet daneBazy;
		DataTableIndexes m_Indeksy = new DataTableIndexes(Ustawienia.DANE);
		Obiekty m_ObiektyBazdanowe = new Obiekty();
		LOG m_Log = new LOG();

		#region Zmienne
		/// <summary>
		/// Schema-only tables keyed by the exact name passed to StworzObiektBazodanowy, so
		/// differently cased names are cached separately.
		/// </summary>
		Dictionary<string, DataTable> m_StrukturaTablicy = new Dictionary<string, DataTable>();
		List<string> m_ListaTabel;
		DbConnection m_Connection;
		public DbConnection Connection
		{
			get { return m_Connection; }
			set { m_Connection = value; }
		}
		#endregion

		#region Konstruktory
		public BazaStruktura()
		{
		}

		public BazaStruktura(DbConnection iConnection)
		{
			m_Log.ZapiszWejscie(iConnection);
			Connection = iConnection;
			m_Log.ZapiszWyjscie();
		}
		#endregion

		/// <summary>
		/// Pobranie danych in.
		/// </summary>
		private void Inicjuj()
		{
			// Loads once per instance; a failed load resets daneBazy in the catch block, so the
			// next call tries again.
			if (daneBazy != null) return;
			m_Log.ZapiszWejscie();
			if (daneBazy == null)
			{
				m_Log.Zapisz("Inicjalizacja danych ...");
				try
				{
					daneBazy = new DataSet();
					if (Connection == null)
					{
						m_Log.ZapiszIRzucWyjatek("Brak obiektu connection");
					}
					if (Connection.State != ConnectionState.Open)
					{
						Connection.Open();
					}

					if (Connection is SqlConnection)
					{
						string _SqlText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES ";
						using (DbDataAdapter _Adapter = (new Obiekty()).CreateDataAdapter(_SqlText, Connection))
							_Adapter.Fill(daneBazy, "TABELE");

						_SqlText = "SELECT COLUMN_NAME, UPPER(DATA_TYPE) AS DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, TABLE_NAME,ORDINAL_POSITION, CASE  IS_NULLABLE WHEN 'NO' THEN '1' ELSE '0' END AS IS_NULLABLE,NUMERIC_PRECISION, NUMERIC_PRECISION_RADIX, NUMERIC_SCALE FROM information_schema.COLUMNS ORDER BY TABLE_NAME,ORDINAL_POSITION ";
						using (DbDataAdapter _Adapter = m_ObiektyBazdanowe.CreateDataAdapter(_SqlText, Connection))
							_Adapter.Fill(daneBazy, "TABELE_STRUKTURA");
					}
					else
					{
						string _SqlText = " SELECT NAME FROM sqlite_master WHERE  (type = 'table')";
						using (DbDataAdapter _Adapter = m_ObiektyBazdanowe.CreateDataAdapter(_SqlText, Connection))
							_Adapter.Fill(daneBazy, "TABELE");

						// The one-row query below only gives TABELE_STRUKTURA the same column
						// names as the SQL Server branch; its row is removed right after.
						// NUMERIC_PRECISION_RADIX is not created here, which PobierzTypPola checks
						// for.
						DataTable _Struktura = new DataTable("TABELE_STRUKTURA");
						daneBazy.Tables.Add(_Struktura);
						_SqlText = "SELECT 'a' as COLUMN_NAME, 'a' as DATA_TYPE, 1 as CHARACTER_MAXIMUM_LENGTH, 'a' as TABLE_NAME, 1 as ORDINAL_POSITION, 1 as IS_NULLABLE ";
						using (DbDataAdapter _Adapter = m_ObiektyBazdanowe.CreateDataAdapter(_SqlText, Connection))
							_Adapter.Fill(_Struktura);
						_Struktura.Rows.Clear();

						foreach (DataRow _Row in daneBazy.Tables["TABELE"].Rows)
						{
							string _NazwaTabeli = _Row[0].ToString();

							// Embedded double quotes are doubled, so a table named a"b is sent as
							// "a""b".
							_SqlText = "PRAGMA TABLE_INFO(\"" + _NazwaTabeli.Replace("\"", "\"\"") + "\")";
							using (DbDataAdapter _Adapter = m_ObiektyBazdanowe.CreateDataAdapter(_SqlText, Connection))
							{

								DataTable _Tabela = new DataTable();
								_Adapter.Fill(_Tabela);
								foreach (DataRow _Wiersz in _Tabela.Rows)
								{
									DataRow _NowySWiersz = _Struktura.NewRow();
									_Struktura.Rows.Add(_NowySWiersz);
									// CID counts from 0, unlike ORDINAL_POSITION on SQL Server.
									// Names and types are upper-cased, and the length is always 0.
									_NowySWiersz["ORDINAL_POSITION"] = _Wiersz["CID"];
									_NowySWiersz["COLUMN_NAME"] = _Wiersz["NAME"].ToString().ToUpper();
									_NowySWiersz["DATA_TYPE"] = _Wiersz["TYPE"].ToString().ToUpper();
									_NowySWiersz["CHARACTER_MAXIMUM_LENGTH"] = 0;
									_NowySWiersz["TABLE_NAME"] = _NazwaTabeli;
									_NowySWiersz["IS_NULLABLE"] = _Wiersz["NOTNULL"];
								}
							}
						}

					}
					m_Indeksy.Add(new DataTableIndex("TABLE_NAME", daneBazy.Tables["TABELE"]));
					m_Indeksy.Add(new DataTableIndex(new string[] { "TABLE_NAME", "COLUMN_NAME" }, daneBazy.Tables["TABELE_STRUKTURA"]));
				}
				catch
				{
					// Clearing both the DataSet and the indexes makes a later call rebuild from
					// nothing instead of finding half-loaded data.
					daneBazy = null;
					m_Indeksy = new DataTableIndexes(Ustawienia.DANE);
					throw;
				}
			}
		}

		/// <summary>
		/// Pobranie typu pola i rozmiaru danego pola na postawie nazwy tabeli i pola, jako paramter wyjściowy
		/// </summary>
		/// <param name="iNazwaTablicy">Nazwa tabeli</param>
		/// <param name="iNazwaPola">Nazwa pola</param>
		/// <param name="oTyp">Typ pola</param>
		/// <param name="oRozmiar">Rozmiar pola</param>
		public void PobierzTypPola(string iNazwaTablicy, string iNazwaPola, out string oTyp, out int oRozmiar)
		{
			Inicjuj();

			// A null result and any match count other than one both end in an exception, so the
			// code below always sees exactly one row.
			DataRow[] _Wiersze = m_Indeksy.PrzeszukajTablice("TABELE_STRUKTURA", new string[] { "TABLE_NAME", "COLUMN_NAME" }, new string[] { iNazwaTablicy, iNazwaPola });
			if (_Wiersze == null)
			{
				string _wyjatek = "Nie znaleziono pola " + iNazwaPola + " w tabeli " + iNazwaTablicy;
				m_Log.Zapisz(enTypZdarzenia.Blad, _wyjatek, iNazwaTablicy, iNazwaPola);
				throw new Exception(_wyjatek);
			}
			if (_Wiersze.Length != 1)
			{
				string _wyjatek = "Nie udało się pobrać typu pola";
				m_Log.Zapisz(enTypZdarzenia.Blad, _wyjatek, iNazwaTablicy, iNazwaPola);
				throw new Exception(_wyjatek);
			}
			oTyp = _Wiersze[0]["DATA_TYPE"].ToString();
			string _Rozmiar = _Wiersze[0]["CHARACTER_MAXIMUM_LENGTH"].ToString();
			// SQL Server leaves CHARACTER_MAXIMUM_LENGTH empty for non-character types, so the
			// radix is used instead: an int column yields 10.
			if (_Rozmiar.Length == 0 && _Wiersze[0].Table.Columns.Contains("NUMERIC_PRECISION_RADIX"))
			{
				_Rozmiar = _Wiersze[0]["NUMERIC_PRECISION_RADIX"].ToString();
			}
			if (_Rozmiar.Length > 0)
			{
				if (!Int32.TryParse(_Rozmiar, out oRozmiar))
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
		/// Pobranie kolumn z danej tabeli
		/// </summary>
		/// <param name="iNazwaTabeli">Nazwa tabeli</param>
		/// <returns>Schemat i puste dane.</returns>
		/// <example>DataTable _NoweDane = StworzObiektBazodanowy("TABELA");</example>
		public DataTable StworzObiektBazodanowy(string iNazwaTabeli)
		{
			m_Log.ZapiszWejscie();
			DataTable _Wynik;
			// FillSchema with SchemaType.Source reads columns, types and keys without rows. This
			// method does not call Inicjuj.
			if(!m_StrukturaTablicy.TryGetValue(iNazwaTabeli,out _Wynik)){
				string _SqlText = "SELECT * FROM " + iNazwaTabeli;
				_Wynik = new DataTable();
				_Wynik.TableName = iNazwaTabeli;

				using (DbDataAdapter _Adapter = (new Obiekty()).CreateDataAdapter(_SqlText, Connection))
					_Adapter.FillSchema(_Wynik, SchemaType.Source);
				m_StrukturaTablicy.Add(iNazwaTabeli, _Wynik);
			}

			// A clone gives each caller its own empty table, and the cached template stays
			// unchanged.
			return _Wynik.Clone();
		}

		public List<string> ListaTabel()
		{

			if (m_ListaTabel == null)
			{
				if (Connection.State != ConnectionState.Open)
				{
					Connection.Open();
				}
				DataTable schem = Connection.GetSchema("Tables");

				List<string> _tabele = new List<string>();

				foreach (DataRow rowTab in schem.Rows)
				{
					// The third column of the Tables schema is taken as the name; names starting
					// with SQLITE_ in any case, such as sqlite_sequence, are left out.
					string tableName = rowTab[2].ToString();
					if (!tableName.ToUpper().StartsWith("SQLITE_")) _tabele.Add(tableName);
				}
				m_ListaTabel = _tabele;
			}
			return m_ListaTabel;
		}
	}
}
