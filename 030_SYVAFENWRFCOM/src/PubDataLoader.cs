/*
 * Loads an XML document, whose records sit under a PUB_DRC element, from a file or a stream into
 * database tables, and exposes this to COM through ILadujPUBDB. The file overload opens a
 * read-only stream and passes it to the stream overload. If Connection is null, the stream
 * overload opens its own connection from ConnectionString and calls CreateDatabase on it. It then
 * parses the XML into a DataSet and passes the DataSet to ZaladujDataSet, which adds missing
 * required columns and bulk-inserts each table. A connection this class opened is closed after the
 * load; a connection the caller supplied is left open.
 */
#region USINGS
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Xml;
using System.IO;
#endregion

namespace SYVAFEN.WRFCOM
{
    /// <summary>
    /// The fixed Guid gives COM clients a stable class identifier, and ComDefaultInterface makes
    /// ILadujPUBDB the interface they see by default.
    /// </summary>
    [Guid("AC201206-E6D1-42EC-9925-4A3C384E7693")]
    [ComDefaultInterface(typeof(ILadujPUBDB))]
    [ComVisible(true)]
    public class PubDataLoader : ILadujPUBDB
    {
        #region VARIABLES

        /// <summary>
        /// Records the entry, the exit and any error of each Zaladuj call.
        /// </summary>
        SYVAFEN.LOGOWANIE.LOG m_log = new SYVAFEN.LOGOWANIE.LOG();
        SYVAFEN.TABLEINDEX.MapowaniePol m_MapowaniePol = new SYVAFEN.TABLEINDEX.MapowaniePol();
        SYVAFEN.XMLINFO.SchematyXML m_XmlInfo = new SYVAFEN.XMLINFO.SchematyXML();

        /// <summary>
        /// Created only when Zaladuj must open its own connection, then kept and reused by later
        /// calls.
        /// </summary>
        private SYVAFEN.BAZAINFO.Obiekty m_ObiektyBazy = null;
        private string m_sConnectionString = null;
        private DbConnection m_Connection = null;
        private long m_IdPlatnik = 0;
        private bool m_bScigajWszystkoZKont = false;
        private bool m_bKolejka = false;

        #endregion

        #region public PROPETIES

        /// <summary>
        /// Setting a new string clears Connection, so the next Zaladuj opens a connection from that
        /// string.
        /// </summary>
        public string ConnectionString
        {
            get { return m_sConnectionString; }
            set 
            {
                m_sConnectionString = value;
                Connection = null;
            }
        }

        /// <summary>
        /// If a caller sets an open connection here, Zaladuj uses it as it is and leaves it open;
        /// otherwise Zaladuj sets and clears this property itself.
        /// </summary>
        public DbConnection Connection
        {
            get { return m_Connection; }
            set
            {
                m_Connection = value;
            }
        }

        public long IdPlatnik
        {
            get { return m_IdPlatnik; }
            set { m_IdPlatnik = value; }
        }

        public bool bScigajWszystkoZKont
        {
            get { return m_bScigajWszystkoZKont; }
            set { m_bScigajWszystkoZKont = value; }
        }

        /// <summary>
        /// When true, ZaladujDataSet adds a KOLEJKA column with value "1" to DOKROZL_ and UBEZP_S
        /// tables if their database shape has that column.
        /// </summary>
        public bool UseQueue
        {
            get { return m_bKolejka; }
            set { m_bKolejka = value; }
        }

        #endregion

        #region EXTRA VARIABLES

        public DataRow[] m_wierszeUbezpieczonych = null;
        public DataRow m_zakresUbezpieczonego = null;
        public DataRow m_zakresPlatnika = null;
        public DataRow[] m_wierszeOkresow = null;

        #endregion

        #region METHODS

        /// <summary>
        /// Opens the file read-only and loads it; any failure is logged and rethrown with its
        /// original stack.
        /// </summary>
        public void Zaladuj(String iSciezkaDoPliku)
        {
            try
            {
                m_log.ZapiszWejscie(iSciezkaDoPliku);

                // The using block closes the file before the exit is logged, even if loading
                // throws.
                using (FileStream sXmlInput = new FileStream(iSciezkaDoPliku, FileMode.Open, FileAccess.Read))
                {
                    Zaladuj(sXmlInput);
                }

                m_log.ZapiszWyjscie();
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
                throw;
            }
        }

        public void Zaladuj(Stream rdr)
        {
            try
            {
                m_log.ZapiszWejscie(rdr);

                // Records whether this call opened the connection, so the finally block closes
                // only its own connection.
                bool bNowePolaczenie = false;

                try
                {
                    if (Connection == null)
                    {
                        bNowePolaczenie = true;

                        if (m_ObiektyBazy == null)
                            m_ObiektyBazy = new SYVAFEN.BAZAINFO.Obiekty();

                        Connection = m_ObiektyBazy.CreateConnection(ConnectionString);
                        Connection.Open();

                        m_ObiektyBazy.CreateDatabase(Connection);
                    }

                    // Rewinds before parsing, so the stream must be seekable; Length is read just
                    // below.
                    rdr.Position = 0;

                    using (DataSet ds = new DataSet())
                    {
                        // Length counts bytes. Above 10,000,000 the document is parsed node by
                        // node in batches instead of being read into the DataSet in one piece.
                        if (rdr.Length > 10000000L) //około 10.000.000 znaków
                        {
                            DataTable sDataTable = null;
                            int licznik = 0;

                            DataRow sDr = null;
                            int level = 0;

                            XmlTextReader reader = new XmlTextReader(rdr);
                            // A null resolver means external resources the document refers to are
                            // not fetched.
                            reader.XmlResolver = null;

                            // level tracks depth: 1 inside PUB_DRC and 2 inside a record. For
                            // <PUB_DRC><UBEZP><NAZWISKO>X</NAZWISKO></UBEZP></PUB_DRC>, UBEZP
                            // creates table UBEZP and a new row, and NAZWISKO adds a string column
                            // holding "X". The UBEZP end tag adds the row, and the PUB_DRC end tag
                            // brings level back to 0.
                            while ((reader.Read()))
                            {
                                switch (reader.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        {
                                            // Empty elements such as <X/> produce no EndElement,
                                            // so skipping them keeps level balanced. They add no
                                            // column and no row.
                                            if (!reader.IsEmptyElement)
                                            {
                                                if (reader.Name == "PUB_DRC")
                                                {
                                                    level = 1;
                                                }
                                                else if (level == 1)
                                                {
                                                    // A table is created on the first record with that
                                                    // element name, and its columns grow as new field
                                                    // names appear. Every value is stored as a string.
                                                    sDataTable = ds.Tables[reader.Name];
                                                    if (sDataTable == null)
                                                    {
                                                        sDataTable = new DataTable(reader.Name);
                                                        ds.Tables.Add(sDataTable);
                                                    }
                                                    sDr = sDataTable.NewRow();
                                                    level = 2;
                                                }
                                                else if (level == 2)
                                                {
                                                    if (!sDr.Table.Columns.Contains(reader.Name))
                                                    {
                                                        sDr.Table.Columns.Add(reader.Name, typeof(string));
                                                    }

                                                    string sColName = reader.Name;
                                                    sDr[sColName] = reader.ReadString();
                                                }
                                            }
                                        }
                                        break;
                                    case XmlNodeType.EndElement:
                                        {
                                            if (level == 2)
                                            {
                                                sDr.Table.Rows.Add(sDr);

                                                licznik++;

                                                // The count covers rows in all tables. Once it
                                                // passes 1000 (at 1001 rows), the batch is inserted
                                                // and the DataSet is emptied, tables included, so
                                                // later records rebuild their tables and columns.
                                                if (licznik > 1000)
                                                {
                                                    ZaladujDataSet(Connection, ds);
                                                    ds.Clear();
                                                    ds.Tables.Clear();
                                                    licznik = 0;
                                                }
                                            }
                                            level--;
                                        }
                                        break;
                                }
                            }

                            // Inserts whatever is left after the last full batch.
                            ZaladujDataSet(Connection, ds);
                        }
                        else
                        {
                            // Smaller documents are read whole, and ReadXml infers the tables and
                            // columns from the document.
                            ds.ReadXml(rdr);
                            ZaladujDataSet(Connection, ds);
                        }

                    }
                }
                finally
                {
                    // Nulls Connection after disposing it, so the next load opens a fresh
                    // connection.
                    if (bNowePolaczenie && Connection != null)
                    {
                        Connection.Close();
                        Connection.Dispose();
                        Connection = null;
                    }
                }

                m_log.ZapiszWyjscie();
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// For each loaded table, gets the database-side shape of the table with the same name,
        /// fills in columns the data lacks, then bulk-inserts the rows.
        /// </summary>
        private void ZaladujDataSet(DbConnection i_Connection, DataSet i_DataSet)
        {
            SYVAFEN.BULKINSERT.WkladanieDoBAZY wdb = new SYVAFEN.BULKINSERT.WkladanieDoBAZY(i_Connection, null);
            SYVAFEN.BAZAINFO.BazaStruktura bazaStruktura = new SYVAFEN.BAZAINFO.BazaStruktura(i_Connection);
            wdb.DodajKluczeGlowne = true;

            foreach (DataTable dt in i_DataSet.Tables)
            {
                // Stays -1 for tables outside the DOKROZL_ and UBEZP_S prefixes, so KOLEJKA is
                // never added to them.
                int kolejka_ind = -1;

                using (DataTable table = bazaStruktura.StworzObiektBazodanowy(dt.TableName))
                {
                    if (dt.TableName.StartsWith("DOKROZL_") || dt.TableName.StartsWith("UBEZP_S"))
                    {
                        kolejka_ind = table.Columns.IndexOf("KOLEJKA");
                    }


                    foreach (DataColumn dc in table.Columns)
                    {
                        // A database column is added to the data if it is missing, not
                        // auto-increment, and either non-nullable or one of ID_PLATNIK,
                        // ID_UBEZPIECZONY or GUIDDOKUMENT. Each existing row gets a new Guid if
                        // the column is a Guid, otherwise 0. For example, a missing ID_PLATNIK
                        // becomes 0 in every row.
                        if ((!dc.AllowDBNull) || (dc.ColumnName == "ID_PLATNIK") || (dc.ColumnName == "ID_UBEZPIECZONY") || 
                            (dc.ColumnName == "GUIDDOKUMENT"))
                        {
                            if (!dt.Columns.Contains(dc.ColumnName))
                                if (!dc.AutoIncrement)
                                {
                                    DataColumn dcNew = dt.Columns.Add(dc.ColumnName, dc.DataType);
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        if (dc.DataType.Name.ToUpper() == "GUID")
                                            dr[dcNew] = Guid.NewGuid();
                                        else
                                            dr[dcNew] = 0;
                                    }
                                }
                        }
                    }
                }

                // The column is added only when UseQueue is set, the database table has KOLEJKA at
                // an index above 0, and the loaded data has no KOLEJKA. DefaultValue "1" also
                // fills the rows already present.
                if (this.UseQueue && kolejka_ind > 0 && dt.Columns.IndexOf("KOLEJKA")<0)
                {
                    DataColumn dc_kolejka = new DataColumn("KOLEJKA",typeof(string));
                    dc_kolejka.DefaultValue = "1";
                    dt.Columns.Add(dc_kolejka);
                }
                try
                {
                    wdb.InsertBulk(dt);
                }
                catch (Exception Ex)
                {
                    // Wraps the failure in a message naming the table, with the inner message and
                    // stack, and keeps the original as InnerException. Tables after the failing
                    // one are not inserted.
                    String sBlad = "Wystąpił błąd podczas wstawiania danych do tabeli: " + dt.TableName +
                                    "\r\n" + Ex.Message + "\r\n" + Ex.StackTrace;
                    throw new Exception(sBlad, Ex);
                }
            }
        }

        #endregion
    }
}
