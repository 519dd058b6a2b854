/*
 * Serves rows of database tables to business code one at a time. It keeps one ZrodloBufor per
 * table name or query text in m_Bufory, created lazily with the current connection and GUIDs.
 * PobierzDane opens a buffer's reader on first use, after UstawFiltr sets its filter from Filtruj
 * and Filtr, and then returns the next row; for KEDU it returns the first buffered row.
 * PobierzDaneBloku walks the tables listed for a document's repeated blocks through the shared
 * TabeleBlokowWielkrotnych queue, moving on when a table runs out. ZapiszZmiany closes the
 * readers, then writes each buffer's changes in its own transaction, and the status methods read
 * or recompute KEDU fields.
 */
using System;
using System.Collections.Generic;
using SYVAFEN.ZRODLODANYCH;
using SYVAFEN.BAZAINFO;
using System.Data;
using System.Data.Common;
using SYVAFEN.BULKINSERT;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.STALEWERYFIKACJI;

namespace SYVAFEN.ZRODLODANYCH6
{
    // Implementacja interfejsu pośrednika:
    public partial class Zrodlo : IZrodloDanych
    {
        /// <summary>
        /// OnConnectionChanged keeps this in step with every buffer in m_Bufory, which all share
        /// this one connection.
        /// </summary>
        DbConnection                    m_Connection        = null;
        /// <summary>
        /// Copied into a buffer when it is created and again before each PobierzDane load, so
        /// changing it affects a table from its next load.
        /// </summary>
        Guid                            m_GuidKEDU          = Guid.Empty;
        Guid                            m_GuidDokumentu     = Guid.Empty;
        /// <summary>
        /// Filled once in Inicjuj from the semicolon-separated setting and exposed unchanged
        /// through ObslugiwaneDokumenty.
        /// </summary>
        List<string>                    m_ObslugiwaneDokumenty      = null;
        /// <summary>
        /// Key is a document table name and value a comma-separated list of block tables, e.g.
        /// "ZUSAKP" maps to "ZUSAKP_V,ZUSAKP_VII".
        /// </summary>
        Dictionary<string, string>      m_ObslugiwaneBlokiWielokrotne = null;
        /// <summary>
        /// Block tables still to read for the current document; it persists between
        /// PobierzDaneBloku calls and is emptied whenever PobierzDane opens a new reader.
        /// </summary>
        Queue<string>                   m_TabeleBlokowWielkrotnych  = null;

        /// <summary>
        /// One buffer per key, where the key is a table name or a full SELECT text; entries are
        /// never removed, so a buffer and its rows live as long as this object.
        /// </summary>
        Dictionary<string, ZrodloBufor> m_Bufory = new Dictionary<string, ZrodloBufor>();

        /// <summary>
        /// For OKRESROZLICZENIOWY this is expected to be a DataRow with a number in column 0 and a
        /// DateTime or DBNull in column 1; for TKL a DataRow whose column 0 holds the TKL value.
        /// </summary>
        object                          m_Filtr = null;
        /// <summary>
        /// UstawFiltr reacts only to OKRESROZLICZENIOWY and TKL; with any other value a buffer keeps
        /// whatever Filtr string it already holds.
        /// </summary>
        enTypFiltruj                    m_Filtruj = 0; // Domyślnie fitrowanie nie jest włączone

        #region Właściwości wykorzystywane przez biznes

        /// <summary>
        /// Połączenie do bazy danych. Jeśli połączenie jest zmieniane to wszystkie inne bufory danych muszą zostać zamknięte
        /// </summary>
        public DbConnection Connection 
        { 
            get
            {
                return m_Connection;
            }
            set
            {
                // Assigning the connection already in use does nothing, so open readers stay open.
                if (m_Connection != value)
                {
                // Nastąpiła zmiana COnnection. Musimy zamknąć wszystkie istniejące bufory
                OnConnectionChanged(value);
                }
            }
        }

        /// <summary>
        /// Readers and command connections are detached before the new connection is stored and
        /// pushed into each buffer, whose own setter closes again and rewires its commands.
        /// </summary>
        private void OnConnectionChanged(DbConnection i_NewConnection)
        {
            this.ZamknijPolaczenia();
            m_Connection = i_NewConnection;
            foreach (ZrodloBufor Bufor in this.m_Bufory.Values)
            {
                Bufor.Connection = this.Connection;
            }
        }

        /// <summary>
        /// GUID deklaracji DRAMERO-RCA/RZA/RSA-III/IV/V/VI/VII/VIII/IX/X lub innego dokumentu powiązanego
        /// </summary>
        public Guid GuidKEDU 
        { 
            get
            {
                return m_GuidKEDU;
            }
            set
            {
                m_GuidKEDU = value;
            }

        }

        /// <summary>
        /// Wyświetlenie parametru GuidKEDU w postaci cyfr i liter
        /// </summary>
        public string GuidKEDUString
        {
            get
            {
                // The text comes from GuidFormat with the current connection and is pasted
                // directly into SQL by the queries in this class.
                return GuidFormat.ToString(m_GuidKEDU, Connection);
            }
        }

        /// <summary>
        /// GUID formularza lub innego dokumentu
        /// </summary>
        public Guid GuidDokumentu
        {
            get
            {
                return m_GuidDokumentu;
            }
            set
            {
                m_GuidDokumentu = value;
            }

        }

        /// <summary>
        /// Wyświetlenie parametru GuidDokumentu w postaci cyfr i liter
        /// </summary>
        public string GuidDokumentuString
        {
            get
            {
                return GuidFormat.ToString(m_GuidDokumentu, Connection);
            }
        }


        public List<string> ObslugiwaneDokumenty { get { return m_ObslugiwaneDokumenty; } }

        public Dictionary<string, string> ObslugiwaneBlokiWielokrotne { get { return m_ObslugiwaneBlokiWielokrotne; } }

        /// <summary>
        /// Created on first read with capacity 2, so callers never see null unless null is assigned
        /// through the setter.
        /// </summary>
        public Queue<string> TabeleBlokowWielkrotnych 
        {
            get
            {
                if (m_TabeleBlokowWielkrotnych == null)
                {
                    m_TabeleBlokowWielkrotnych = new Queue<string>(2);
                }

                return m_TabeleBlokowWielkrotnych;
            }
            set
            {
                m_TabeleBlokowWielkrotnych = value;
            }
        }

        public object Filtr { get { return m_Filtr; } set { m_Filtr = value; } }
        
        public enTypFiltruj Filtruj { get { return m_Filtruj; } set { m_Filtruj = value; } }


        #endregion

        public Zrodlo() 
        {
            Inicjuj();
        }
        

        /// <summary>
        /// Empty entries between semicolons are dropped. Each block entry is split on '=' into key
        /// and value, and a later duplicate key overwrites an earlier one; an entry with no '='
        /// makes symbole[1] throw IndexOutOfRangeException.
        /// </summary>
        private void Inicjuj()
        {
            m_ObslugiwaneDokumenty = new List<string>();
            foreach (string symbol in Properties.Settings.Default.ObslugiwaneDokumenty.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)) 
            {
                m_ObslugiwaneDokumenty.Add(symbol);
            }
            m_ObslugiwaneBlokiWielokrotne = new Dictionary<string,string>();
            foreach ( string symbol in Properties.Settings.Default.ObslugiwaneBlokiWielokrotne.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
            { 
                string[] symbole = symbol.Split(new char[] {'='});
                m_ObslugiwaneBlokiWielokrotne[symbole[0]] = symbole[1];
            }
        }

        /// <summary>
        /// Zwraca bufor. Jeśli bufor nie istnieje zostaje utworzony
        /// </summary>
        private ZrodloBufor PobierzBufor(string iNazwaTabeli)
        {
            ZrodloBufor Bufor;
            // A new buffer takes the current connection and GUIDs; an existing one is returned as
            // it stands, including any open reader and buffered rows.
            if (m_Bufory.TryGetValue(iNazwaTabeli, out Bufor) == false)
            {
                Bufor = new ZrodloBufor();
                Bufor.Connection = this.Connection;
                Bufor.NazwaTablicy = iNazwaTabeli;
                Bufor.GuidKEDU = this.GuidKEDU;
                Bufor.GuidDokumentu = this.GuidDokumentu;
                m_Bufory.Add(iNazwaTabeli, Bufor);
            }
            return Bufor;
        }

        /// <summary>
        /// Zwraca wiersz (w postaci DataRow) z tabeli iNazwaTabeli
        /// </summary>
        public DataRow PobierzDane(string iNazwaTabeli, bool ibResetujStrumien = false)
        {
            ZrodloBufor Bufor = PobierzBufor(iNazwaTabeli);
            // A null reader means the table was never loaded or its last reader ran to the end;
            // only then are filter and GUIDs refreshed and the query run again from the first row.
            if (Bufor.TableReader == null)
            {
                UstawFiltr(Bufor);
                Bufor.GuidDokumentu = GuidDokumentu;
                Bufor.GuidKEDU = GuidKEDU;
                // The buffer first saves any pending changes of this table and clears its rows
                // before the new reader opens.
                Bufor.PobierzDane();
                // Emptying the queue makes the next PobierzDaneBloku call start from the first
                // block table of the newly loaded document.
                this.TabeleBlokowWielkrotnych.Clear();

                if (iNazwaTabeli.ToUpper() == "KEDU")
                {
                    // Reads the KEDU row into Tabela at once, so Rows[0] below exists whenever the
                    // query found a row.
                    Bufor.NastepnyWpis();
                }
            }

            if (iNazwaTabeli.ToUpper() == "KEDU")
            {
                // Every call returns the same first row; if the query found no KEDU row, Tabela is
                // empty and Rows[0] throws.
                return Bufor.Tabela.Rows[0];
            }
            else
            {
                // Returns null once the reader is exhausted; the buffer has then closed the
                // reader, so the next call reruns the query and starts again from the first row.
                return Bufor.NastepnyWpis();
            }
        }

        /// <summary>
        /// Runs only just before a reader opens, so a new Filtruj or Filtr value applies to a table
        /// from its next load.
        /// </summary>
        private void UstawFiltr(ZrodloBufor iBufor)
        {
            switch (this.Filtruj)
            {
                case enTypFiltruj.OKRESROZLICZENIOWY:
                    GenerujFiltrRozliczeniowy(iBufor);
                    break;

                case enTypFiltruj.TKL:
                    GenerujFiltrTKL(iBufor);
                    break;
            }
        }

        private void GenerujFiltrRozliczeniowy(ZrodloBufor iBufor)
        {
            string nazwaTablicy = iBufor.NazwaTablicy;
            // Cleared first, so other tables, or a Filtr that is not a DataRow, load with no extra
            // condition.
            iBufor.Filtr = "";

            string filtr;
            string[] identyfikatory = null;
            // Declaration tables store period fields in different columns: ZUSDRA in I_2_1 and
            // I_2_2, the other three in I_1_1 and I_1_2.
            if (nazwaTablicy == "ZUSDRA")
            {
                identyfikatory = new string[] { "I_2_1", "I_2_2" };
            }
            else if (nazwaTablicy == "ZUSRCA" || nazwaTablicy == "ZUSRZA" || nazwaTablicy == "ZUSRSA")
            {
                identyfikatory = new string[] { "I_1_1", "I_1_2" };
            }

            if (identyfikatory != null)
            {
                if (this.Filtr is DataRow)
                {
                    DataRow wiersz = (DataRow)this.Filtr;

                    filtr = "(";
                    if (wiersz[0] is DBNull)
                    {
                        filtr = filtr + identyfikatory[0] + " IS NULL ";
                    }
                    else
                    {
                        // Column 0 is inserted unquoted as its ToString text. For ZUSDRA with 5 in
                        // column 0, the filter begins "(I_2_1=5  AND ".
                        filtr = filtr + identyfikatory[0] + "=" + wiersz[0].ToString() + " ";
                    }
                    filtr = filtr + " AND ";
                    if (wiersz[1] is DBNull)
                    {
                        filtr = filtr + identyfikatory[1] + " IS NULL ";
                    }
                    else
                    {
                        // Column 1 must hold a DateTime or the cast throws; it is written with the
                        // fixed pattern yyyy-MM-dd inside DATETIME('...').
                        filtr = filtr + " " + identyfikatory[1] + "=DATETIME('" + ((DateTime)wiersz[1]).ToString("yyyy-MM-dd") + "') ";
                    }
                    filtr = filtr + ")";

                    iBufor.Filtr = filtr;
                }
            }
        }
        private void GenerujFiltrTKL(ZrodloBufor iBufor)
        {
            string nazwaTablicy = iBufor.NazwaTablicy;
            iBufor.Filtr = "";

            // Only these tables get a TKL condition; for any other table the filter stays empty.
            if (nazwaTablicy == "ZUSDRA" || nazwaTablicy == "ZUSRCA" || nazwaTablicy == "ZUSRSA" || nazwaTablicy == "ZUSRZA" || nazwaTablicy == "DOKROZL_DEKLARACJA" || nazwaTablicy == "DOKROZL_RAPORT" || nazwaTablicy == "UBEZP_SWIAD" || nazwaTablicy == "UBEZP_SKLAD")
            {
                string filtr;
                // Filtr must be a DataRow here; any other object makes the cast throw, and null
                // makes wiersz[0] throw.
                DataRow wiersz = (DataRow)this.Filtr;
                
                // Quotes are doubled so the value stays one SQL string literal, e.g. O'B becomes
                // TKL='O''B'.
                filtr = "TKL='" + wiersz[0].ToString().Replace("'", "''") + "'";
                iBufor.Filtr = filtr;
            }
        }

        /// <summary>
        /// Metoda używana przez biznes do iteracji przez bloki wielokrotne
        /// </summary>
        public DataRow PobierzDaneBloku(DataRow iRowDokument, bool ibResetujStrumien = false)
        {
            string  nazwaPojemnika = null;
            // Looks up the block tables by the document row's table name. DOKROZL_RAPORT has no
            // entry and picks one table by TYP, while any other unlisted table yields null.
            if (!this.ObslugiwaneBlokiWielokrotne.TryGetValue(iRowDokument.Table.TableName, out nazwaPojemnika))
            {
                if (iRowDokument.Table.TableName == "DOKROZL_RAPORT")
                {
                    // TYP must be stored as long, or the unboxing cast throws; 8 selects
                    // UBEZP_SWIAD and every other value UBEZP_SKLAD.
                    long typ = (long)iRowDokument["TYP"];
                    nazwaPojemnika = typ == 8 ? "UBEZP_SWIAD" : "UBEZP_SKLAD";
                }
                else
                {
                    return null;
                }
            }

            // Refilled only when empty, so successive calls for one document continue where the
            // last stopped; after the last table is used up, the next call starts the list again.
            if (TabeleBlokowWielkrotnych.Count == 0) 
            {
                foreach (string tabela in nazwaPojemnika.Split(new char[] { ',' }))
                {
                    TabeleBlokowWielkrotnych.Enqueue(tabela);
                }
            }

            DataRow rowDana = null;
            while (TabeleBlokowWielkrotnych.Count > 0)
            {
                // Peek leaves the current table at the head until its reader returns null. For
                // "ZUSAKP_V,ZUSAKP_VII" all ZUSAKP_V rows come first, then ZUSAKP_VII rows, then
                // null.
                nazwaPojemnika = (string)TabeleBlokowWielkrotnych.Peek();
                ZrodloBufor bufor = PobierzBufor(nazwaPojemnika);
                if (bufor.TableReader == null)
                {
                    this.UstawFiltr(bufor);
                    // The document row's own GUIDDOKUMENT and ID_DOK_DRAMERO replace the buffer's
                    // values, but only when a reader is about to open.
                    if (iRowDokument.Table.Columns.Contains("GUIDDOKUMENT"))
                    {
                        bufor.GuidDokumentu = (Guid)iRowDokument["GUIDDOKUMENT"];
                    }
                    if (iRowDokument.Table.Columns.Contains("ID_DOK_DRAMERO"))
                    {
                        bufor.IdDokDRAMERO = (long)iRowDokument["ID_DOK_DRAMERO"];
                    }
                    bufor.PobierzDane();
                }

                rowDana = bufor.NastepnyWpis();
                if (rowDana != null)
                {
                    break;
                }
                
                // This table is exhausted, and its buffer has already closed its reader, so the
                // loop moves on to the next block table.
                TabeleBlokowWielkrotnych.Dequeue();
            }
            
            // Null means every block table for this document has been read and the queue is now
            // empty.
            return rowDana;
        }

        public DataRow NowyWpis(string iNazwaTabeli)
        {
            // The row gets a new GUID key but belongs to no table's row collection until DodajWpis
            // adds it.
            ZrodloBufor Bufor = PobierzBufor(iNazwaTabeli);
            DataRow Wpis = Bufor.NowyWpis();
            return Wpis;
        }

        public void DodajWpis(DataRow iNowyWpis)
        {
            // Adds the row to the table it was created from, so that buffer's ZapiszZmiany later
            // writes it as an Added row.
            iNowyWpis.Table.Rows.Add(iNowyWpis);
        }

        public void ZamknijPolaczenia()
        {
            ZrodloBufor Bufor;
            // Only readers and command connections are released; buffered rows and pending changes
            // stay in each buffer.
            foreach (string Tabela in m_Bufory.Keys)
            {
                if (m_Bufory.TryGetValue(Tabela, out Bufor))
                {
                    Bufor.ZamknijPolaczenie();
                }
                else
                {
                    throw new Exception("Nie udało się pobrać bufora danych.");
                }
            }
        }

        public void ZapiszZmiany()
        {            
            // All readers are closed before any buffer writes.
            this.ZamknijPolaczenia();

            DbTransaction transakcja = null;
            try
            {
                ZrodloBufor Bufor;
                foreach (string NazwaTabeli in m_Bufory.Keys)
                {
                    if (m_Bufory.TryGetValue(NazwaTabeli, out Bufor))
                    {
                        // Each buffer gets its own transaction, committed as soon as it has saved;
                        // if a later buffer fails, earlier buffers stay committed.
                        transakcja = this.Connection.BeginTransaction();
                        Bufor.ZapiszZmiany(transakcja);
                        if (transakcja != null)
                        {
                            transakcja.Commit();
                            transakcja.Dispose();
                            transakcja = null;
                        }
                    }
                    else
                    {
                        throw new Exception("Nie udało się pobrać bufora danych.");
                    }
                }
            }
            finally
            {
                if (transakcja != null)
                {
                    // Reached only when an exception skipped the Commit, so only the failing
                    // buffer's writes are rolled back.
                    transakcja.Rollback();
                }
            }
        }

        public string[] SymbolBlokuWielokrotego(string i_NazwaDokumentu)
        {
            string bloki;
            if (!this.ObslugiwaneBlokiWielokrotne.TryGetValue(i_NazwaDokumentu, out bloki))
            {
                return null;
            }
            // Returns the part after the first underscore of each listed table:
            // "ZUSRIA_V,ZUSRIA_VI" gives ["V","VI"]. Names without an underscore are skipped, and
            // an unknown document name gives null.
            string[] pojemniki = bloki.Split(new char[] { ',' });
            List<string> symbole = new List<string>();
            foreach (string pojemnik in pojemniki)
            {
                string[] splitPojemnik = pojemnik.Split(new char[] { '_' });
                if (splitPojemnik.Length > 1)
                {
                    symbole.Add(splitPojemnik[1]);
                }
            }
            return symbole.ToArray();
        }

        public enStatusWeryfikacji StatusWeryfikacji(bool iUaktualnijStatusNaPodstawieBledowWBazie = false)
        {
          // Reading KEDU through PobierzDane loads the KEDU buffer on the first call.
          DataRow rowKedu = this.PobierzDane("KEDU");
          // Recomputes from the distinct KLASA values in BLAD for this package, keeping the worse
          // status. No error rows gives POPRAWNY. The result is only set on the in-memory KEDU
          // row.
          if (iUaktualnijStatusNaPodstawieBledowWBazie)
          {
            string qryStatus = "SELECT DISTINCT KLASA FROM BLAD WHERE GUIDKEDU=" + this.GuidKEDUString;
            DataTable tabelaStatus = new DataTable();
            using (System.Data.Common.DbDataAdapter da = new Obiekty().CreateDataAdapter(qryStatus, this.Connection))
            {
              da.Fill(tabelaStatus);
            }
            enStatusWeryfikacji status = enStatusWeryfikacji.POPRAWNY;
            foreach (DataRow rowBlad in tabelaStatus.Rows)
            {
              // The error class is stored as text and only its first character is cast to the
              // enum.
              enStatusWeryfikacji sb = (enStatusWeryfikacji)rowBlad["KLASA"].ToString()[0];
              status = StaleWeryfikacji.GorszyStatusWeryfikacji(status, sb);
            }
            rowKedu["STATUS_WERYFIKACJI"] = (char)status;
          }

          // DBNull gives an empty string, which counts as POPRAWNY.
          string stat = rowKedu["STATUS_WERYFIKACJI"].ToString();
          if (stat.Length > 0)
          {
            // The status is stored as a single character; only the first character is converted.
            return (enStatusWeryfikacji)stat[0];
          }
          else
          {
            return enStatusWeryfikacji.POPRAWNY;
          }
        }

        public enStatusKontroli StatusKontroli(bool iUaktualnijStatusNaPodstawieBledowWBazie = false)
        {
          DataRow rowKedu = this.PobierzDane("KEDU");
          // Each error class is mapped to a control status, keeping the worse one; no error rows
          // gives BezKontroli.
          if (iUaktualnijStatusNaPodstawieBledowWBazie)
          {
            string qryStatus = "SELECT DISTINCT KLASA FROM BLAD WHERE GUIDKEDU=" + this.GuidKEDUString;
            DataTable tabelaStatus = new DataTable();
            using (System.Data.Common.DbDataAdapter da = new Obiekty().CreateDataAdapter(qryStatus, this.Connection))
            {
              da.Fill(tabelaStatus);
            }
            enStatusKontroli status = enStatusKontroli.BezKontroli;
            foreach (DataRow rowBlad in tabelaStatus.Rows)
            {
              enStatusWeryfikacji sw = (enStatusWeryfikacji)rowBlad["KLASA"].ToString()[0];
              // The error class is first converted to a control status, and only then compared
              // with the status so far.
              enStatusKontroli sk = StaleWeryfikacji.StatusKontroli(sw);
              status = StaleWeryfikacji.GorszyStatusKontroli(sk, status);
            }
            // The KEDU row becomes Modified, so a later ZapiszZmiany writes it through the KEDU
            // buffer's update command.
            rowKedu["STATUS_KONTROLI"] = (char)status;
          }

          string stat = rowKedu["STATUS_KONTROLI"].ToString();
          if (stat.Length > 0)
          {
            return (enStatusKontroli)stat[0];
          }
          else
          {
            return enStatusKontroli.BezKontroli;
          }
        }

        public string StatusWyliczenia()
        {
          DataRow rowKedu = this.PobierzDane("KEDU");
          // DBNull converts to an empty string.
          string StatusWyliczenia = rowKedu["STATUS_WYLICZENIA"].ToString();
          return StatusWyliczenia;
        }


        /// <summary>
        /// Zwraca okresy rozliczeniowe i typy deklaracji
        /// </summary>

        public DataTable OkresyRozliczeniowe()
        {
            // Passes the four declaration tables that also have period filters in
            // GenerujFiltrRozliczeniowy.
            return this.OkresyRozliczeniowe(new string[] { "ZUSDRA", "ZUSRCA", "ZUSRSA", "ZUSRZA" });
        }

        public DataTable ListaTKL()
        {
            DataTable tablicaTKL = new DataTable();
            // Read straight through an adapter into a new table each call, bypassing the buffers,
            // so it does not disturb any open reader.
            string query = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + this.GuidKEDUString;

            using (DbDataAdapter adapter = new Obiekty().CreateDataAdapter(query, this.Connection))
            {
                adapter.Fill(tablicaTKL);
            }
            return tablicaTKL;
        }
    }
}
