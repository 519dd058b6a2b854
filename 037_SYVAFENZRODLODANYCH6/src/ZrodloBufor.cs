/*
 * Wraps one table, or one literal SELECT statement, as a forward-only stream of rows copied into
 * an in-memory DataTable as they are read, and writes changes back. PobierzMetaDane builds the
 * empty schema and, for plain tables, generated insert, update and delete commands, once.
 * PobierzDane saves pending changes, clears the table and opens a reader whose WHERE clause
 * depends on the table name, the GUIDs and Filtr; NastepnyWpis then pulls one row per call and
 * closes the reader at the end. ZapiszZmiany sends added rows through a bulk inserter and modified
 * and deleted rows through the adapter, then clears the table.
 */
using System;
using System.Data;
using System.Data.Common;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.BULKINSERT;
using SYVAFEN.BAZAINFO;

namespace SYVAFEN.ZRODLODANYCH6
{
    internal class ZrodloBufor
    {
        long PojemnoscBufora = SYVAFEN.ZRODLODANYCH6.Properties.Settings.Default.PojemnoscBufora;
        
        DbDataReader            m_TableReader = null;
        /// <summary>
        /// One command is reused for every reader; ZamknijPolaczenie detaches its connection, so
        /// PobierzDane sets it again before each execution.
        /// </summary>
        DbCommand               m_command = new Obiekty().CreateCommand("", null);
        /// <summary>
        /// Null until PobierzMetaDane runs; write commands are generated for plain tables only.
        /// </summary>
        DbDataAdapter           m_adapter;
        /// <summary>
        /// Writes Added rows; OnConnectionChanged keeps its connection in step.
        /// </summary>
        WkladanieDoBAZY         m_InsertBULK = new WkladanieDoBAZY(null, null);

        /// <summary>
        /// True when NazwaTablicy is itself a query, in which case it is run as is with no
        /// table-specific WHERE clause.
        /// </summary>
        bool                    bZapytanieSQL;
        string                  m_Filtr = null;

        Guid                    m_GuidKEDU = Guid.Empty;
        Guid                    m_GuidDokumentu = Guid.Empty;
        /// <summary>
        /// Used only in the WHERE clause of UBEZP_SKLAD and UBEZP_SWIAD.
        /// </summary>
        long                    m_IdDokDRAMERO = 0;

        DbConnection            m_Connection;
        string                  m_NazwaTablicy = null;
        /// <summary>
        /// Holds only rows read since the last load plus rows callers added; each reload clears it.
        /// </summary>
        DataTable               m_Tabela = null;

        #region Properties

        public DbDataReader TableReader { get { return m_TableReader; } set { m_TableReader = value;} }
        public string Filtr { get{ return m_Filtr; } set{m_Filtr = value;} }
        public Guid GuidKEDU { get { return m_GuidKEDU; } set { m_GuidKEDU = value; } }
        public string GuidKEDUString { get { return GuidFormat.ToString(m_GuidKEDU, Connection); } }
        public Guid GuidDokumentu { get { return m_GuidDokumentu; } set { m_GuidDokumentu = value; } }
        public string GuidDokumentuString { get { return GuidFormat.ToString(m_GuidDokumentu, Connection); } }
        public long IdDokDRAMERO { get { return m_IdDokDRAMERO; } set { m_IdDokDRAMERO = value; } }

        /// <summary>
        /// Połączenie do bazy danych. Jeśli połączenie jest zmieniane to wszystkie inne bufory danych muszą zostać zamknięte
        /// </summary>
        public DbConnection Connection
        {
            get
            {
                return this.m_Connection;
            }
            set
            {
                // Assigning the connection already in use does nothing, so an open reader stays
                // open.
                if (this.m_Connection != value)
                {
                    OnConnectionChanged(value);
                }
            }
        }
        private void OnConnectionChanged(DbConnection i_NewConnection)
        {
            // Everything is detached from the old connection first; then every command object the
            // buffer owns gets the new one.
            ZamknijPolaczenie();
            this.m_Connection = i_NewConnection;
            m_InsertBULK.Connection = this.m_Connection;
            m_command.Connection = this.m_Connection;
            if (m_adapter != null)
            {
                m_adapter.SelectCommand.Connection = this.m_Connection;
                if (m_adapter.InsertCommand != null)
                {
                    m_adapter.InsertCommand.Connection = this.m_Connection;
                }
                if (m_adapter.DeleteCommand != null)
                {
                    m_adapter.DeleteCommand.Connection = this.m_Connection;
                }
                if (m_adapter.UpdateCommand != null)
                {
                    m_adapter.UpdateCommand.Connection = this.m_Connection;
                }
            }
        }

        public string NazwaTablicy
        {
            get
            {
                return this.m_NazwaTablicy;
            }
            set
            {
                this.m_NazwaTablicy = value;
            }
        }

        public DataTable Tabela { get { return m_Tabela; } set { m_Tabela = value; } }

        #endregion

        /// <summary>
        /// Odczytuje strukturę tabel z bazy i buduje tabelę przechowującą wczytane dane
        /// </summary>
        public void PobierzMetaDane()
        {
            // Built only once; later calls reuse Tabela and the adapter even if NazwaTablicy has
            // changed since.
            if (this.Tabela == null)
            {
                // Opens the connection when needed and leaves it open.
                if (this.Connection.State != ConnectionState.Open)
                {
                    this.Connection.Open();
                }

                // Case-sensitive and needs the trailing space, so only text starting exactly with
                // "SELECT " counts as a query.
                this.bZapytanieSQL = this.NazwaTablicy.StartsWith("SELECT ");
                string SelectSource = this.bZapytanieSQL ? this.NazwaTablicy : "SELECT * FROM " + this.NazwaTablicy;                
                this.Tabela = new DataTable();
                // The empty using block disposes any earlier adapter; a null adapter is skipped.
                using (m_adapter)
                {
                }
                m_adapter = new Obiekty().CreateDataAdapter(SelectSource, this.Connection);
                // Copies column definitions and key information from the database into the empty
                // table without reading rows.
                m_adapter.FillSchema(this.Tabela, SchemaType.Source);
                if (this.bZapytanieSQL == false)
                {
                    
                    DbCommandBuilder cb = new Obiekty().CreateCommandBuilder(m_adapter);
                    // Cloning gives standalone insert, delete and update command objects that are
                    // stored on the adapter.
                    m_adapter.InsertCommand = (DbCommand)((ICloneable)cb.GetInsertCommand(true)).Clone();
                    m_adapter.DeleteCommand = (DbCommand)((ICloneable)cb.GetDeleteCommand(true)).Clone();
                    m_adapter.UpdateCommand = (DbCommand)((ICloneable)cb.GetUpdateCommand(true)).Clone();
                }
            }
        }

        /// <summary>
        /// Zapisuje zmiany w tabeli, a następnie otwiera reader z danymi tabeli z bazy
        /// </summary>
        public void PobierzDane()
        {
            this.PobierzMetaDane();
            // Does nothing while a reader is open, so repeated calls do not restart the stream.
            if (m_TableReader == null)
            {
                // Pending changes are written without a transaction before the rows are cleared;
                // this also detaches the command's connection.
                this.ZapiszZmiany();
                string SelectSource;    
                if (this.bZapytanieSQL)
                {
                    SelectSource = this.NazwaTablicy;
                }
                else
                {
                    SelectSource = "SELECT T.* FROM " + this.NazwaTablicy + " T ";

                    // ZUS tables filter by document GUID if set, else join DOKUMENT to take every
                    // document of the package; with both GUIDs empty there is no condition.
                    if (this.NazwaTablicy.StartsWith("ZUS"))
                    {
                        if (this.GuidDokumentu != Guid.Empty)
                        {
                            SelectSource = SelectSource + "WHERE T.GUIDDOKUMENT = " + this.GuidDokumentuString;
                        }
                        else if (this.GuidKEDU != Guid.Empty)
                        {
                            SelectSource = SelectSource + ", DOKUMENT D ";
                            SelectSource = SelectSource + "WHERE T.GUIDDOKUMENT = D.GUIDDOKUMENT AND D.GUIDKEDU=" + GuidKEDUString;
                        }
                    }
                    else if (this.NazwaTablicy == "KEDU")
                    {
                        if (this.GuidKEDU != Guid.Empty)
                        {
                            SelectSource = SelectSource + "WHERE T.GUIDKEDU=" + GuidKEDUString;
                        }
                    }
                    else if (this.NazwaTablicy == "BLAD")
                    {
                        SelectSource = SelectSource + "WHERE T.GUIDKEDU=" + GuidKEDUString;

                        // When the document GUID equals the package GUID, only package-level
                        // errors are taken: those whose GUIDDOKUMENT is the package or null.
                        if (GuidDokumentu == GuidKEDU)
                        {
                            SelectSource = SelectSource + " AND (T.GUIDDOKUMENT=T.GUIDKEDU OR T.GUIDDOKUMENT IS NULL) ";
                        }
                        else if (this.GuidDokumentu != Guid.Empty)
                        {
                            SelectSource = SelectSource + " AND T.GUIDDOKUMENT=" + GuidDokumentuString;
                        }
                    }
                    else if (this.NazwaTablicy == "MIEJSCE")
                    {
                        // For MIEJSCE, GuidDokumentu holds the error row's GUID.
                        SelectSource = SelectSource + "WHERE T.GUIDBLAD=" + GuidDokumentuString;
                    }
                    else if (this.NazwaTablicy == "DOKROZL_RAPORT" || this.NazwaTablicy == "DOKROZL_DEKLARACJA")
                    {

                    }
                    else if (this.NazwaTablicy == "UBEZP_SKLAD" || this.NazwaTablicy == "UBEZP_SWIAD")
                    {
                        // IdDokDRAMERO is 0 until PobierzDaneBloku sets it.
                        SelectSource = SelectSource + "WHERE T.ID_DOK_DRAMERO=" + this.IdDokDRAMERO; 
                    }
                    else
                    {
                        // Other tables filter ID_DOKUMENT by the document GUID, or by the package
                        // GUID when no document is set.
                        if (this.GuidDokumentu != Guid.Empty)
                        {
                            SelectSource = SelectSource + "WHERE T.ID_DOKUMENT=" + GuidDokumentuString;
                        }
                        else if (this.GuidKEDU != Guid.Empty)
                        {
                            SelectSource = SelectSource + "WHERE T.ID_DOKUMENT=" + GuidKEDUString;
                        }
                    }
                }

                SelectSource = DodajFiltr(SelectSource);

                m_command.CommandText = SelectSource;
                // Needed because the save above detached the command's connection.
                m_command.Connection = this.m_Connection;
                // Empties the table so that row positions such as Rows[0] refer to the new result.
                CzyscBufor();
                m_TableReader = m_command.ExecuteReader();
            }
        }
        
        string DodajFiltr( string iQry)
        {
            string zapytanie;

            if (Filtr != null)
            {
                // Any "WHERE" after position 0 makes the filter join with AND. For example, "...
                // WHERE T.GUIDKEDU=x" plus TKL='A' becomes "... WHERE T.GUIDKEDU=x  AND
                // (TKL='A')".
                string WHERE = iQry.IndexOf("WHERE") > 0 ? " AND " : " WHERE ";

                // An empty filter leaves the query unchanged.
                zapytanie = Filtr.Length > 0 ? iQry.TrimEnd() + " " + WHERE + " (" + Filtr + ")" : iQry;

            }
            else
            {
                zapytanie = iQry;
            }

            // Uses the schema loaded by PobierzMetaDane, so ordering is added only for tables that
            // have an ID_DOKUMENTU column.
            if (m_Tabela.Columns.Contains("ID_DOKUMENTU"))
            {
                zapytanie = zapytanie + " \r\nORDER BY ID_DOKUMENTU\r\n";
            }

            return zapytanie;
        }
       
        /// <summary>
        /// Odczytuje kolejny wpis z readera i dodaje go do tabeli; po ostatnim wpisie zamyka połączenie
        /// </summary>
        public DataRow NastepnyWpis()
        {
            object wiersz = m_TableReader;

            // Without a reader, returns null and leaves everything as it is.
            if (m_TableReader == null)
            {
                return null;
            }
            else if (m_TableReader.HasRows == false)
            {
                wiersz = null;
            }
            else if (m_TableReader.Read() == false)
            {
                wiersz = null;
            }

            if (wiersz == null)
            {
                // Closing here sets the reader to null, so the next PobierzDane reruns the query
                // from the start.
                ZamknijPolaczenie();
                return null;
            }

            DataRow row = m_Tabela.NewRow();
            DataColumnCollection kolumny = row.Table.Columns;
            
            for (int c = m_Tabela.Columns.Count, i = 0; i < c; i++)
            {
                // Copies by column name, so the reader's column order may differ from the schema;
                // a schema column missing from the reader throws.
                row[i] = m_TableReader[kolumny[i].ColumnName];
            }

            m_Tabela.Rows.Add(row);
            // Marks the row Unchanged so a later ZapiszZmiany does not insert it again.
            row.AcceptChanges();

            return row;
        }

        /// <summary>
        /// Zamyka reader i czyści bufor tabeli
        /// </summary>
        private void CzyscBufor()
        {
            if (m_TableReader != null)
            {
                if (m_TableReader.IsClosed == false)
                {
                    m_TableReader.Close();   
                }
                m_TableReader = null;
            }

            // Removes every row, including unsaved ones, so callers save first where changes
            // matter.
            this.Tabela.Clear();
        }

        /// <summary>
        /// Tworzy nowy wpis
        /// </summary>
        /// <returns></returns>
        public DataRow NowyWpis()
        {
            this.PobierzMetaDane();
            DataRow Wpis = m_Tabela.NewRow();
            string klucz;
            // The key column follows the table name: GUIDDOKUMENT for ZUS tables, otherwise "GUID"
            // plus the name, e.g. BLAD gives GUIDBLAD; that column must exist.
            if (m_Tabela.TableName.StartsWith("ZUS"))
            {
                klucz = "GUIDDOKUMENT";
            }
            else
            {
                klucz = "GUID" + m_Tabela.TableName;
            }

            Wpis[klucz] = Guid.NewGuid();

            return Wpis;
        }

        public void ZamknijPolaczenie()
        {
            // Buffered rows and the adapter stay; only the reader is closed and connections
            // detached, so the buffer can be reloaded or moved to another connection.
            if (this.m_TableReader != null)
            {
                if (this.m_TableReader.IsClosed == false)
                {
                    this.m_TableReader.Close();
                }
                this.m_TableReader = null;
            }

            if (m_command != null)
            {
                m_command.Connection = null;
            }

            if (this.m_adapter != null)
            {
                this.m_adapter.SelectCommand.Connection = null;
                if (this.m_adapter.InsertCommand != null)                
                {
                    this.m_adapter.InsertCommand.Connection = null;
                }
                if (this.m_adapter.DeleteCommand != null)
                {
                    this.m_adapter.DeleteCommand.Connection = null;
                }
                if (this.m_adapter.UpdateCommand != null)
                {
                    this.m_adapter.UpdateCommand.Connection = null;
                }
            }
        }

        /// <summary>
        /// Zapisuje do bazy dodane, zmienione i usunięte wiersze tabeli, czyści bufor i kończy połączenia
        /// </summary>
        public void ZapiszZmiany(DbTransaction iTransaction = null)
        {
            var wczytywanaKultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Polish culture is used while rows are written and restored in finally, whether
                // the save succeeds or fails.
                System.Threading.Thread.CurrentThread.CurrentCulture = Narzedzia.GetCultureInfoPL();

                // Empty filter and sort with a row-state filter pick the rows each write path
                // needs.
                System.Data.DataRow[] rowsAdd = m_Tabela.Select("", "", System.Data.DataViewRowState.Added);
                System.Data.DataRow[] rowsModified = m_Tabela.Select("", "", System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] rowsDeleted = m_Tabela.Select("", "", System.Data.DataViewRowState.Deleted);
                
                if (rowsAdd != null && rowsAdd.Length > 0)
                {
                    m_InsertBULK.InsertBulk(rowsAdd, iTransaction);
                }
                
                if (rowsModified != null && rowsModified.Length > 0)
                {
                    try
                    {
                        // The transaction is set only for this update and cleared in finally, so
                        // later commands do not hold a finished transaction.
                        m_adapter.UpdateCommand.Transaction = iTransaction;
                        m_adapter.UpdateCommand.Connection = this.Connection;
                        m_adapter.Update(rowsModified);
                    }
                    finally
                    {
                        m_adapter.UpdateCommand.Transaction = null;
                    }
                }

                if (rowsDeleted != null && rowsDeleted.Length > 0)
                {
                    try
                    {
                        m_adapter.DeleteCommand.Transaction = iTransaction;
                        m_adapter.DeleteCommand.Connection = this.Connection;
                        // Update on deleted rows runs the adapter's delete command.
                        m_adapter.Update(rowsDeleted);
                    }
                    finally
                    {
                        m_adapter.DeleteCommand.Transaction = null;
                    }
                }
                
                rowsAdd = null;
                rowsModified = null;
                rowsDeleted = null;

                // Only after every write succeeds are rows cleared and the reader closed; on
                // failure the rows remain for another attempt.
                CzyscBufor();
                ZamknijPolaczenie();

            }
            catch (Exception e)
            {
                // Any failure is rethrown with the table name and the original exception as inner
                // exception.
                throw new Exception("Błąd przy zapisie danych do tabeli:" + this.Tabela.TableName + "\r\n" + e.ToString(), e);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = wczytywanaKultura;
            }
        }
    }
}
