/*
 * Exposes three COM classes over database helpers. StrukturaBazy lazily opens a connection from
 * its connection string and bulk-loads rows: BulkInit picks a table and column list, BulkInsert
 * adds one comma-separated row per call, and BulkCommit writes the rows and discards the buffer.
 * SzukajAdresowPocztowych opens the SQLite address database on first use and returns query results
 * as text. RegWerCom reads rule status and parameter lists from a DaneRegwer object held in a
 * static field shared by every instance.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Xsl;

using SYVAFEN.REGWER;

namespace SYVAFEN.WRFCOM
{
	/// <summary>
	/// Interfejs wspomagający pracę z bazami rejestrów WER wykorzystywany w stosowaniu COM
	/// </summary>
	[Guid("AC201501-1F39-4427-9CCE-AB45BEF30545")]
	[ComVisible(true)]
	public interface IStrukturaBazy
	{
		string ConnectionString { get; set; }			//Property use only connection object
		System.Data.Common.DbConnection Connection { get; set; }
		string DajPolaDoSumowaniaDlaImportu(string i_nazwaTabeli);
		void BulkInit(string i_nazwaTabeli, string i_ListaPol);
		void BulkInsert(string i_listaWartosci);
		void BulkCommit(bool i_bCheckConstraints=true);
	}

	/// <summary>
	/// Implementacja interfejsu (Bulk)COM WRFCom COM
	/// </summary>
	[Guid("AC201501-1F39-4427-9CCE-AB45BEF30546")]
	[ComDefaultInterface(typeof(IStrukturaBazy))]
	[ComVisible(true)]
	public class StrukturaBazy : IStrukturaBazy
	{
		private string m_sConnectionString;
		private System.Data.Common.DbConnection m_Connection;
		private System.Data.DataColumn[] m_BulkInsertFields;
		private System.Data.DataTable m_BulkTable;
		private SYVAFEN.BAZAINFO.Obiekty m_ObiektyBazy;
		private SYVAFEN.BAZAINFO.BazaStruktura m_bazaStruktura;

		
		public string ConnectionString
		{
			get
			{
				return m_sConnectionString;
			}
			set
			{
				m_sConnectionString = value;
				// Clearing the cached connection makes the next Connection read build and open a
				// new one from the new string.
				Connection = null;			//RESET
			}
		}
		
		public System.Data.Common.DbConnection Connection
		{
			get
			{
				// Created through the ObiektyBazy factory and opened only on the first read; later
				// reads return the same open object.
				if( m_Connection == null )
				{
					m_Connection = ObiektyBazy.CreateConnection(ConnectionString);
					m_Connection.Open();
				}
				return m_Connection;
			}
			set
			{
				m_Connection = value;
			}
		}
		public SYVAFEN.BAZAINFO.Obiekty ObiektyBazy
		{
			get
			{
				if( m_ObiektyBazy == null )
				{
					m_ObiektyBazy = new SYVAFEN.BAZAINFO.Obiekty();
				}
				return m_ObiektyBazy;
			}
			set
			{
				m_ObiektyBazy = value;
			}
		}
		public SYVAFEN.BAZAINFO.BazaStruktura BazaStruktura
		{
			get
			{
				if( m_bazaStruktura == null )
				{
					// Built from Connection on first use, so reading it opens a connection; it
					// stays bound to that connection even if ConnectionString changes later.
					m_bazaStruktura = new SYVAFEN.BAZAINFO.BazaStruktura(Connection);
				}
				return m_bazaStruktura;
			}
			set
			{
				m_bazaStruktura = value;
			}
		}

		/// <summary>
		/// Zwraca tekst zawierający definicje wszystkich pól DECIMAL (w kolejności kolumn tabeli),
		/// kolumny oddzielone są znakiem ','. Po prawej stronie ';' podawany jest wymiar pola,
		/// kolumny są podawane w postaci POLE1;WYMIAR,POLE2;WYMIAR
		/// </summary>
		/// <param name="i_nazwaTabeli">
		/// Nazwa tabeli dla której zwracane są dane o polach do sumowania
		/// </param>
		/// <returns>
		/// Lista pól do sumowania
		/// </returns>
		public string DajPolaDoSumowaniaDlaImportu(string i_nazwaTabeli)
		{
			System.Data.DataTable properties;
			string sSumColumns="";
			string Typ;
			int Wymiar;

			// Only the DataType of the returned table's columns is used here; each decimal column
			// adds its name and its dimension from PobierzTypPola. For decimal columns KWOTA (10)
			// and SUMA (12) the result is "KWOTA;10,SUMA;12"; with no decimal columns it is an
			// empty string.
			properties = BazaStruktura.StworzObiektBazodanowy(i_nazwaTabeli);
			foreach (DataColumn c in properties.Columns)
			{
				if (c.DataType == typeof(decimal) )
				{
					// A comma is added only before the second and later entries, so the text never
					// starts or ends with one.
					if( sSumColumns.Length > 0 )
					{
						sSumColumns += ",";
					}
					sSumColumns += c.ColumnName;
					BazaStruktura.PobierzTypPola( i_nazwaTabeli, c.ColumnName, out Typ, out Wymiar);
					sSumColumns +=  ";" + Wymiar;
				}
			}

			return sSumColumns;
		}
		public void BulkInit(string i_nazwaTabeli, string i_ListaPol)
		{
			int iPos;

			#region Parameter Checking
			if (i_nazwaTabeli == null)
			{
				throw new ArgumentNullException("i_nazwaTabeli");
			}
			if (i_nazwaTabeli.TrimEnd().Length == 0)
			{
				throw new ArgumentException("Nie podano nazwy tabeli", "i_nazwaTabeli");
			}
			if (i_ListaPol == null)
			{
				throw new ArgumentNullException("i_ListaPol");
			}
			if (i_ListaPol.TrimEnd().Length == 0)
			{
				throw new ArgumentException("Brak listy pól", "i_ListaPol");
			}
			if( Connection == null )
			{
				throw new NullReferenceException("Brak ConnectionString");
			}
			#endregion Parameter Checking

			// Names are split on ',' without trimming, so "A, B" looks up a column named " B" and
			// fails.
			string[] arPols = i_ListaPol.Split(new char[]{','});
			m_BulkInsertFields = new DataColumn[arPols.Length];

			// Each call replaces the row buffer with a fresh table, so rows added since the last
			// BulkCommit are dropped.
			m_BulkTable = BazaStruktura.StworzObiektBazodanowy(i_nazwaTabeli);
			for( iPos =0; iPos < arPols.Length; iPos++ )
			{
				// A missing column throws ArgumentException; the order of m_BulkInsertFields
				// follows the list and fixes the order BulkInsert values must use.
				DataColumn c = m_BulkTable.Columns[ arPols[iPos] ];
				if( c == null )
				{
					throw new ArgumentException( String.Format("Brak kolumny {0} w tabeli {1}", arPols[iPos], i_nazwaTabeli) );
				}
				m_BulkInsertFields[iPos] = c;
			}
		}
		public void BulkInsert(string i_listaWartosci)
		{
			#region Parameter Checking
			if (i_listaWartosci == null)
			{
				throw new ArgumentNullException("i_listaWartosci");
			}
			if (i_listaWartosci.TrimEnd().Length == 0)
			{
				throw new ArgumentException("Brak wartości do wstawienia", "i_listaWartosci");
			}
			#endregion Parameter Checking

			// Values are split on ',' too, so a value cannot contain a comma; with fields A,B the
			// input "1,2" sets A to "1" and B to "2".
			string[] arWartosci = i_listaWartosci.Split(new char[]{','});
			// BulkInit must have been called first, and again after every BulkCommit, because the
			// commit clears m_BulkTable while the field array stays set.
			if( m_BulkInsertFields.Length != arWartosci.Length )
			{
				throw new ArgumentException("Niezgodna liczba kolumn i wartosci");
			}

			DataRow newRow = m_BulkTable.NewRow();
			for(int i=0; i<m_BulkInsertFields.Length; i++ )
			{
				// Each raw string is assigned to its column; the row does the conversion to the
				// column's type.
				newRow[ m_BulkInsertFields[i] ] = arWartosci[i];
			}

			m_BulkTable.Rows.Add( newRow );
		}
		/// <summary>
		/// The default of true adds SqlBulkCopyOptions.CheckConstraints, so constraints are checked
		/// during the copy; false skips them.
		/// </summary>
		public void BulkCommit(bool i_bCheckConstraints=true)
		{
			try
			{
				#region Parameter Checking
				if( m_BulkTable == null )
				{
					throw new NullReferenceException("Brak zainicjowanej tabeli (BulkInit)");
				}
				#endregion Parameter Checking
				SYVAFEN.BULKINSERT.WkladanieDoBAZY m_Importer = new SYVAFEN.BULKINSERT.WkladanieDoBAZY(Connection, null);
				if( i_bCheckConstraints )
				{
					m_Importer.Options = System.Data.SqlClient.SqlBulkCopyOptions.CheckConstraints;
				}
				// The using block disposes the buffered table once the insert returns or throws.
				using( m_BulkTable)
				{
					m_Importer.InsertBulk(m_BulkTable, null);
				}
			}
			finally
			{
				// Runs even when the insert fails, so a failed commit loses its rows and a new
				// BulkInit is required.
				m_BulkTable = null;
			}
		}
	}


	/// <summary>
	/// Interfejs wspomagający pracę z bazami adresowymi wykorzystywany w stosowaniu COM
	/// </summary>
	[Guid("AC201501-2080-45A5-82C9-54A42E03011B")]
	[ComVisible(true)]
	public interface  ISzukajAdresowPocztowych
	{
	   string ExecuteSQL( string i_sql);
	}

	/// <summary>
	/// Implementacja interfejsu COM WRFCom COM
	/// </summary>
	[Guid("AC201501-2080-45A5-82C9-54A42E03011C")]
	[ComDefaultInterface(typeof(ISzukajAdresowPocztowych))]
	[ComVisible(true)]
	public class SzukajAdresowPocztowych : ISzukajAdresowPocztowych
	{
		System.Data.Common.DbConnection m_BazaAdresowaConnection = null;
		System.Data.Common.DbCommand m_BazaAdresowaCommand = null;
		System.Data.Common.DbDataAdapter m_BazaAdresowaDataAdapter = null;

		private SYVAFEN.LOGOWANIE.LOG m_log = new SYVAFEN.LOGOWANIE.LOG();

		/// <summary>
		/// Runs its setup only while no connection exists; later calls reuse the same connection
		/// and adapter.
		/// </summary>
		private void InicjujPolaczenieDoBazyAdresowej()
		{
			///Otwieranie bazy adresowej
			/// INIC- Inicjuj obiekty połączenia do bazy Adres
			if( m_BazaAdresowaConnection == null )
			{
				// The default location is slU_Adres.sqlite in the DANE folder. A non-blank
				// BazaAdresowa setting replaces the folder, and any exception while reading that
				// setting is ignored so the default is kept.
				string dataDir =USTAWIENIA.Ustawienia.DANE;
				string szLokalizacjaBazyAdresow = System.IO.Path.Combine(dataDir,@"slU_Adres.sqlite");
				try
				{
					string szBazaAdresowa = USTAWIENIA.Ustawienia.BazaAdresowa;
					if( szBazaAdresowa != null && szBazaAdresowa.Trim().Length > 0 )
					{
						szLokalizacjaBazyAdresow = System.IO.Path.Combine(szBazaAdresowa, @"slU_Adres.sqlite");
					}
				}
				catch(Exception) {}

				// Nowe połączenie
				BAZAINFO.Obiekty factory = new BAZAINFO.Obiekty();

				// Tworzymy połączenie dla bazy adresowej
				m_BazaAdresowaConnection = factory.CreateConnection("Data Source=:memory:;Pooling=false;FailIfMissing=true".Replace(":memory:", szLokalizacjaBazyAdresow));
				// The ":memory:" placeholder in the template is replaced by the file path;
				// FailIfMissing=true makes Open fail instead of creating an empty database when
				// the file is absent.
				if (m_BazaAdresowaConnection == null)
				{
					m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu DbConnection: Data Source=:memory:;Pooling=false;FailIfMissing=true".Replace(":memory:", szLokalizacjaBazyAdresow));
				}
				// I otwieramy połączenie
				m_BazaAdresowaConnection.Open();
				// Tworzymy polecenie dla danego połączenia
				m_BazaAdresowaCommand = factory.CreateCommand(null, m_BazaAdresowaConnection);
				if (m_BazaAdresowaCommand == null)
				{
					m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu DbCommand: " + m_BazaAdresowaConnection);
				}
				// Oraz odpowiedni adapter polecenia do danego polecenia
				m_BazaAdresowaDataAdapter = factory.CreateDataAdapter(null, m_BazaAdresowaConnection);
				if (m_BazaAdresowaDataAdapter == null)
				{
					m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu DbDataAdapter: " + m_BazaAdresowaConnection);
				}
			}
		}
		/// <summary>
		/// Wykonuje SQL na bazie Adresowej
		/// </summary>
		/// <param name="i_sql"></param>
		/// <returns>
		/// sformatowany wynik 
		/// </returns>
		public string ExecuteSQL( string i_sql)
		{
			InicjujPolaczenieDoBazyAdresowej();
			DataTable tab = new DataTable();
			// The same adapter is reused, with its select text replaced by the caller's SQL on
			// each call.
			m_BazaAdresowaDataAdapter.SelectCommand.CommandText = i_sql;
			m_BazaAdresowaDataAdapter.Fill(tab);

			//Formatowanie wyniku
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			// Each row becomes "NAME=value;" pairs for non-null, non-empty values, followed by
			// CRLF. A row with ULICA "Polna", NR null and KOD "00-001" gives
			// "ULICA=Polna;KOD=00-001;\r\n".
			foreach(DataRow r in tab.Rows)
			{
				int iOldLength = s.Length;
				foreach(DataColumn c in r.Table.Columns)
				{
					object vVal = r[c];
					if( !(vVal is System.DBNull) && vVal.ToString().Length > 0 )
					{
						s.Append( c.ColumnName + "=" + vVal.ToString() + ";" );
					}
				}
				// A row whose values are all null or empty adds nothing, not even a line break, so
				// an empty result can mean either no rows or only empty rows.
				if( iOldLength != s.Length )
				{
					s.Append("\r\n");
				}
			}
			return s.ToString();
		}
	}

	 [Guid("AC201506-34D2-43F4-B391-A9EFC5C8DD8F")]
	 [ComVisible(true)]
	 public interface IRegWerCom
	{
		string DajStatusBledu(string i_Dokument, string i_Wystapienie, string i_typReguly, string i_NazwaReguly);
		string ListaParametrow(string iNazwaReguly, string iNazwaWystapienia);
	}

	[Guid("AC201506-34D2-43F4-B392-A9EFC5C8DD8F")]
	[ComVisible(true)]

	public class RegWerCom : IRegWerCom
	{
		
		private SYVAFEN.LOGOWANIE.LOG m_log = new SYVAFEN.LOGOWANIE.LOG();
		/// <summary>
		/// Zarejestrowanie obiektu w pamięci programu
		/// </summary>
		private static DaneRegwer m_DaneRegwer = null;

		public static DaneRegwer DaneRegwer
		{
			get{ return m_DaneRegwer;}
			set{ m_DaneRegwer =value;}
		}
	

		public string DajStatusBledu(string i_Dokument, string i_Wystapienie, string i_typReguly, string i_NazwaReguly)
		{
			string sStatus;
			try
			{
				if (DaneRegwer == null)
				{
					throw new Exception("Nie zainicjalizowano obiektu reguł weyfikacji dla słowników (REGWER.DaneRegwer)");
				}
				// The rule type is the first character of i_typReguly cast to enTypReguly; an
				// empty string throws, and that exception is logged and rethrown like the others.
				DaneRegwer.DajStatusWystapienia(i_Dokument, i_Wystapienie, (enTypReguly)i_typReguly[0], i_NazwaReguly, out sStatus);
				return sStatus;
			}
			catch (Exception ex)
			{
				m_log.ZapiszBlad(ex);
				// A bare throw rethrows after logging and keeps the original stack trace for the
				// COM caller.
				throw;
			}
		}

		public string ListaParametrow(string iNazwaReguly, string iNazwaWystapienia)
		{
			try
			{
				if (DaneRegwer == null)
				{
					// Unlike DajStatusBledu, this creates the shared DaneRegwer when it is
					// missing, so calling it first also makes later DajStatusBledu calls work.
					DaneRegwer = new DaneRegwer();
				}
				string sTabela = "";
				DataRow[] ListaElementow = DaneRegwer.ListaParametrow(iNazwaReguly, iNazwaWystapienia);
				foreach(DataRow dr in ListaElementow)
				{
					// Appends one line per returned row, each ending with CRLF; with no rows the
					// result is an empty string.
					sTabela += String.Format("{0}\t,{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\r\n",
												dr["NRPARAMETRU"],
												dr["NAZWAPARAMETRU"],
												dr["DOKUMENT"],
												dr["SYMBOLBLOKU"],
												dr["NRBLOKU"],
												dr["SYMBOLPODBLOKU"],
												dr["NRPOLA"],
												dr["NRPOLA_W_PODBLOKU"],
												dr["NRSEGMENTU"],
												dr["NRSEGMENTU"]);
				}
				return sTabela;
			}
			catch (Exception ex)
			{
				m_log.ZapiszBlad(ex);
				throw;
			}
		}
	}
}
