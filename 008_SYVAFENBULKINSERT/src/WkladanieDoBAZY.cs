/*
 * Loads rows from a DataTable into the database table of the same name, choosing the method by
 * connection type. On a SqlConnection it uses SqlBulkCopy with columns mapped by name; on any
 * other connection it builds a SELECT over the table's columns, derives an INSERT command from it
 * and runs it through a data adapter. Connection and transaction are held in fields and reused
 * across calls, and a transaction passed to InsertBulk replaces the stored one for later calls
 * too. Generated INSERT commands are cached per SELECT text. Both paths are timed with the
 * CzasBulkInsert counter and traced with entry and exit log calls.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlClient;
using SYVAFEN.LICZNIKI;
using SYVAFEN.LOGOWANIE;
using System.Threading;
using System.Data;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.BAZAINFO;
using System.Globalization;

namespace SYVAFEN.BULKINSERT
{
    public class WkladanieDoBAZY
    {
        /// <summary>
        /// Shared by every InsertBulk call; opened on demand there if it is not already open.
        /// </summary>
        private DbConnection m_Connection = null;

        /// <summary>
        /// Lista komend insert wykonywanych w punktach składowania
        /// </summary>
        private Dictionary<string, DbCommand> m_InsertCommands = new Dictionary<string, DbCommand>();

        /// <summary>
        /// Liczniki jakie klasa prowadzi do pomiarów czasów.
        /// </summary>
        private Liczniki m_Liczniki = new Liczniki();

        public DbConnection Connection
        {
            get { return m_Connection; }
            // Only a different reference is taken, and it is also pushed to m_BazaInfo if one
            // exists, so both objects use the same connection.
            set
            {
                if (m_Connection != value)
                {
                    OnConnectionChanged(value);
                }
            }
        }

        /// <summary>
        /// Reads the database structure; created lazily on the adapter path only when
        /// DodajKluczeGlowne is true.
        /// </summary>
        BazaStruktura m_BazaInfo = null;

        private DbTransaction m_Transaction = null;
        /// <summary>
        /// Default bulk options keep identity values from the source rows and let server triggers
        /// run.
        /// </summary>
        private SqlBulkCopyOptions m_Options = SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.FireTriggers;

        /// <summary>
        /// W przypadku ustawienia tego na TRUE
        /// parser zapisujący do BAZY WIELOWĄTKOWY
        /// będzie dodawał klucze główne jeszcze przed wykonaniem insertów.
        /// </summary>
        private bool m_bDodajKluczeGlowne = false;

        private void OnConnectionChanged(DbConnection i_NewConnection)
        {
            m_Connection = i_NewConnection;
            if (m_BazaInfo != null)
            {
                m_BazaInfo.Connection = m_Connection;
            }
        }

        public bool DodajKluczeGlowne
        {
            get { return m_bDodajKluczeGlowne; }
            set
            {
                m_bDodajKluczeGlowne = value;
            }
        }

        public SqlBulkCopyOptions Options
        {
            get { return m_Options; }
            set { m_Options = value; }
        }

        LOG m_Log = new LOG();

        public WkladanieDoBAZY(DbConnection iConn, DbTransaction iTrans)
        {
            m_Log.ZapiszWejscie(iConn, iTrans);

            m_Connection = iConn;
            m_Transaction = iTrans;

            if (m_bDodajKluczeGlowne)
            {
                if (m_BazaInfo == null)
                {
                    m_BazaInfo = new BazaStruktura(Connection);
                }
            }
            // Keeps an existing structure reader on the same connection as this object.
            if (m_BazaInfo != null)
            {
                m_BazaInfo.Connection = Connection;
            }

            CultureInfo customCulture = Thread.CurrentThread.CurrentCulture;
            // Switches the calling thread's culture; InsertBulk later replaces it again with its
            // own pl-PL variant.
            Thread.CurrentThread.CurrentCulture = Narzedzia.GetCultureInfoPL();
            m_Log.ZapiszWyjscie();
        }

        private void UstawMapowaniePol(SqlBulkCopy iCopy, DataTable iTabela)
        {
            m_Log.ZapiszWejscie(iCopy, iTabela);
            foreach (DataColumn kolumna in iTabela.Columns)
            {
                // Maps each source column to a destination column of the same name, so the server
                // table must have matching column names.
                iCopy.ColumnMappings.Add(kolumna.ColumnName, kolumna.ColumnName);
            }
            m_Log.ZapiszWyjscie();
        }

        public void InsertBulk(DataSet iDataset, DbTransaction iTransaction = null)
        {
            m_Log.ZapiszWejscie(iDataset, iTransaction);
            // Tables are loaded one by one in DataSet order, each as a separate InsertBulk call
            // with the same transaction.
            foreach (DataTable item in iDataset.Tables)
            {
                InsertBulk(item, iTransaction);
            }
            m_Log.ZapiszWyjscie();
        }

        public void InsertBulk(DataTable iTabela, DbTransaction iTransaction = null)
        {
            m_Log.ZapiszWejscie(iTabela, iTransaction);

            DataRow[] wiersze;

            // Select() with no filter returns every row of the table except deleted ones, in table
            // order.
            wiersze = iTabela.Select();

            InsertBulk(wiersze, iTransaction);

            m_Log.ZapiszWyjscie();
        }

        public void InsertBulk(DataRow[] iWiersze, DbTransaction iTransaction = null)
        {
            // Null and empty arrays return before logging, opening the connection or starting the
            // timer.
            if (iWiersze == null)
            {
                return;
            }
            if (iWiersze.Length == 0)
            {
                return;
            }

            m_Log.ZapiszWejscie(iWiersze, iTransaction);

            // Polish culture with '.' as decimal and ',' as group separator; it stays on the
            // thread after the method returns, so decimals format as for example 12.5.
            CultureInfo ci = new CultureInfo("pl-PL", false);
            ci.NumberFormat.NumberGroupSeparator = ",";
            ci.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = ci;

            m_Liczniki.Start(Liczniki.enLicznik.CzasBulkInsert, true);

            m_Log.Zapisz("Connection state: " + m_Connection.State);

            if (m_Connection.State != System.Data.ConnectionState.Open)
            {
                m_Connection.Open();
            }

            m_Log.Zapisz("Connection state: " + m_Connection.State);

            if (iTransaction != null)
            {
                // A passed transaction is stored in the field and used by this and all later calls
                // that pass none.
                m_Transaction = iTransaction;
            }

            SqlConnection sqlConnection = Connection as SqlConnection;

            SqlTransaction sqlTransaction = m_Transaction as SqlTransaction;

            Obiekty obiekty = new Obiekty();

            // The target table is taken from the first row, so every row in the array is expected
            // to belong to the same table.
            DataTable iTabela = iWiersze[0].Table;

            if (sqlConnection != null)
            {
                m_Log.Zapisz("Ładowanie danych do tabeli " + iTabela.TableName + " w trybie bulk.");

                // sqlTransaction is null when no transaction is stored or it is not a
                // SqlTransaction, and the copy then runs without one.
                SqlBulkCopy bulk = new SqlBulkCopy(sqlConnection, m_Options, sqlTransaction);

                DbCommand cmd;
                using (cmd = obiekty.CreateCommand("", Connection))
                {
                    // The bulk timeout is copied from the CommandTimeout of a throwaway command
                    // made by obiekty, keeping both paths on the same limit.
                    bulk.BulkCopyTimeout = cmd.CommandTimeout;
                }

                UstawMapowaniePol(bulk, iTabela);

                UstawTabliceDocelowa(bulk, iTabela);

                // The bulk path writes only the rows passed in.
                bulk.WriteToServer(iWiersze);
                m_Log.Zapisz("Zakończono ładowanie danych do tabeli w trybie bulk.");
            }
            else
            {
                bool bFix = false;
                if (m_Connection is OleDbConnection)
                {
                    m_Log.ZapiszParametr("ConnectionString", m_Connection.ConnectionString);

                    OleDbConnectionStringBuilder ob = new OleDbConnectionStringBuilder(m_Connection.ConnectionString);
                    // bFix marks providers whose name starts with this prefix; for them decimal
                    // values are sent as text with a comma separator further down.
                    if (ob["provider"].ToString().ToUpper().StartsWith("MICROSOFT.JET.OLEDB"))
                    {
                        bFix = true;
                    }
                }

                m_Log.Zapisz("Ładowanie danych do tabeli " + iTabela.TableName);
                string fields = "";
                foreach (DataColumn col in iTabela.Columns)
                {
                    fields = fields + col.ColumnName + ",";
                }

                // Drops the trailing comma; a table with no columns gives length 0 and Substring
                // throws here.
                fields = fields.Substring(0, fields.Length - 1);

                if (DodajKluczeGlowne)
                {
                    if (m_BazaInfo == null)
                    {
                        m_BazaInfo = new BazaStruktura(Connection);
                        m_BazaInfo.Connection = Connection;
                    }

                    DataTable di = m_BazaInfo.StworzObiektBazodanowy(iTabela.TableName);

                    foreach (DataColumn col in di.Columns)
                    {
                        if (col.AutoIncrement)
                        {
                            // The three tests find the name as the first, last or a middle entry
                            // of the list; for example fields "Nazwa,Kwota" and identity column Id
                            // give "Id, Nazwa,Kwota".
                            if (
                                (!fields.StartsWith(col.ColumnName + ",")) &&
                                (!fields.EndsWith("," + col.ColumnName)) &&
                                (fields.IndexOf("," + col.ColumnName + ",") < 0)
                              )
                            {
                                fields = col.ColumnName + ", " + fields;
                            }
                        }
                    }
                }

                string sql = "SELECT " + fields + " FROM " + iTabela.TableName;

                using (var adapter = obiekty.CreateDataAdapter(sql, Connection))
                {
                    System.Data.Common.DbCommand insert_command;
                    // The command builder runs only on the first use of a given SELECT text; later
                    // calls take the cached command.
                    if (!m_InsertCommands.TryGetValue(sql, out insert_command))
                    {
                        using (DbCommandBuilder builder = obiekty.CreateCommandBuilder(adapter))
                        {
                            // The clone is stored so the command outlives the builder disposed at
                            // the end of this block.
                            insert_command = (DbCommand) ((ICloneable)builder.GetInsertCommand(true)).Clone();
                        }
                        m_InsertCommands.Add(sql, insert_command);
                    }

                    if (bFix)
                    {
                        List<DataColumn> kolumnyDziesietne = new List<DataColumn>();
                        foreach (DbParameter parametr in insert_command.Parameters)
                        {
                            // Picks parameters typed Decimal, or String parameters whose source
                            // column holds decimals, and forces them all to String so the value is
                            // passed as text.
                            if (parametr.DbType == DbType.Decimal ||
                                (parametr.DbType == DbType.String &&
                                 iTabela.Columns.Contains(parametr.SourceColumn) &&
                                 iTabela.Columns[parametr.SourceColumn].DataType == typeof(decimal)))
                            {
                                kolumnyDziesietne.Add(iTabela.Columns[parametr.SourceColumn]);
                                parametr.DbType = DbType.String;
                            }
                        }

                        foreach (DataRow wiersz in iWiersze)
                        {
                            foreach (DataColumn col in kolumnyDziesietne)
                            {
                                object obj = wiersz[col];
                                if (obj != null)
                                {
                                    if (obj != System.DBNull.Value)
                                    {
                                        // With the culture set above, 12.5 formats as "12.5" and
                                        // becomes "12,5" before it is written back into the row.
                                        wiersz[col] = obj.ToString().Replace(".", ",");
                                    }
                                }
                            }
                        }
                    }

                    m_Log.ZapiszParametr("InsertCommand", insert_command.CommandText);

                    insert_command.Connection = Connection;
                    // The cached command is rebound on every call, since the finally block
                    // detaches its connection and drops its own transaction.
                    insert_command.Transaction = m_Transaction;
                    adapter.InsertCommand = insert_command;

                    try
                    {
                        // Without a stored transaction the method opens its own and commits it
                        // only after all rows are written, so a failure leaves none of them
                        // inserted.
                        if (m_Transaction == null)
                        {
                            insert_command.Transaction = Connection.BeginTransaction();
                        }
                        // The adapter issues INSERT statements for rows in the Added state through
                        // the command assigned above.
                        adapter.Update(iWiersze);
                        if (m_Transaction == null)
                        {
                            insert_command.Transaction.Commit();
                        }
                    }
                    catch
                    {
                        // Only a transaction begun here is rolled back; a caller's transaction is
                        // left for the caller to end, and the exception is rethrown.
                        if (m_Transaction == null && insert_command.Transaction != null)
                        {
                            insert_command.Transaction.Rollback();
                        }
                        throw;
                    }
                    finally
                    {
                        if (m_Transaction == null && insert_command.Transaction != null)
                        {
                            // Clearing the local transaction keeps it from staying on the cached
                            // command for the next call.
                            insert_command.Transaction.Dispose();
                            insert_command.Transaction = null;
                        }
                        //Adapter musimy dezaktywować, gdyż jest to nadal ten sam obiekt
                        if (adapter.InsertCommand != null)
                        {
                            adapter.InsertCommand.Connection = null;
                        }
                        adapter.InsertCommand = null;
                    }
                }
                m_Log.Zapisz("Zakończono ładowanie danych do tabeli.");
            }

            m_Liczniki.Stop(Liczniki.enLicznik.CzasBulkInsert, true);

            m_Log.ZapiszWyjscie();
        }

        private void UstawTabliceDocelowa(SqlBulkCopy iCopy, DataTable iTabela)
        {
            m_Log.ZapiszWejscie(iCopy, iTabela);
            // The destination is the DataTable name, so it must match the server table name.
            iCopy.DestinationTableName = iTabela.TableName;
            m_Log.ZapiszWyjscie();
        }
    }
}
