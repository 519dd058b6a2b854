/*
 * Renders XML reports to PDF by running an XSLT stylesheet to get XSL-FO text and passing that
 * text to Apache FOP through Java interop, and builds database connections for SQL Server, Jet or
 * SQLite from one connection string. RIAXML ties the PDF path together: CreateFO produces the
 * XSL-FO text, ProcessXslFo turns it into PDF bytes, and CreateFile writes them under a per-person
 * folder. For connections, CreateConnectionString rewrites the string first and CreateFactory then
 * picks the provider from the rewritten string. WersjaSQL is shared state: UstawCommandTimeout
 * fills it from the open connection, and only afterwards can CreateConnectionString add
 * MultipleActiveResultSets.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Security.Cryptography;
using org.apache.fop.apps;
using javax.xml.transform;
using javax.xml.transform.sax;
using com.sun.org.apache.xalan.@internal.xsltc.trax;
using java.io;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Reflection.Emit;

namespace SYVAFEN.IMIR
{
    [Guid("41FA8213-2819-49C1-BC56-7DB3341E7ED2")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IInformacjaMiR))]
    public partial class InformacjaMiR : IInformacjaMiR
    {
        //zmienne prywatne
        private DbConnection m_Connection;
        private XmlTextWriter xml = null;
        private StreamWriter log = null;

        private bool msAccess = false;
        private bool msSQL = false;
        /// <summary>
        /// Major SQL Server version, parsed by UstawCommandTimeout; while it stays 0 (or below 9)
        /// CreateConnectionString never adds MultipleActiveResultSets.
        /// </summary>
        int WersjaSQL = 0;

        /// <summary>
        /// Static, so the stylesheet folder is shared by every instance in the process.
        /// </summary>
        private static String m_lokalizacjaXSL;
        /// <summary>
        /// Static backing field behind the instance property Statusy, so setting Statusy on one
        /// instance changes it for all instances.
        /// </summary>
        private static String m_Statusy;
        private int iMaxRZA = 1;
        private int iMaxRCA = 1;
        private int iMAXRSA = 1;

        #region Właściwości
        public DbConnection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }
        public Boolean IMIRTEST()
        {
            return true;
        }
        public static String LokalizacjaKataloguXSL
        {
            get { return m_lokalizacjaXSL; }
            set { m_lokalizacjaXSL = value; }
        }
        //uszczelka
        public Boolean Uszczelka
        {
            get { return m_Uszczelka; }
            set { m_Uszczelka = value; }
        }
        //statusy dokumentu
        public string Statusy
        {
            get { return m_Statusy; }
            set { m_Statusy = value; }
        }

        #endregion
        /// <summary>
        /// Strips every character that is invalid in a file name or a path, then trims. Because
        /// path separators are invalid file-name characters, only single name parts may be passed
        /// here, never full paths; for example " a&lt;b&gt;/c " becomes "abc".
        /// </summary>
        private static string WyczyscZnaki(string SciezkaPlik)
        {
            string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            Regex removeInvalidChars = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
            SciezkaPlik = removeInvalidChars.Replace(SciezkaPlik, "");

            return SciezkaPlik.Trim();
        }

        /// <summary>
        /// The returned value only reports whether the target file exists afterwards. The
        /// transform output goes to the .fo file, which FOP renders into the PDF with the
        /// fop-config.xml lying beside the stylesheet.
        /// </summary>
        public static Boolean XMLToPDF(string pXmlFile, string pXslFile, string pFoFile, string pPdfFile)
        {
            // The stylesheet's folder is where ProcessXslFo looks for fop-config.xml.
            string LokalizacjaXslFo = System.IO.Path.GetDirectoryName(pXslFile);
            //Load XML and XLT files
            var xslt = new XslCompiledTransform();
            xslt.Load(pXslFile);

            // The XSL-FO output is written to disk and then read back in full as text below.
            xslt.Transform(pXmlFile, pFoFile);

            FileStream fsFormattingObject = new FileStream(pFoFile, FileMode.Open);
            FileStream fsPDF = new FileStream(pPdfFile, FileMode.Create);
            byte[] pdf = ProcessXslFo(new System.IO.StreamReader(fsFormattingObject).ReadToEnd(), System.IO.Path.GetFileNameWithoutExtension(pPdfFile), LokalizacjaXslFo);
            fsPDF.Write(pdf, 0, pdf.Length);

            fsFormattingObject.Close();
            fsPDF.Close();

            return System.IO.File.Exists(pPdfFile);
        }

        /// <summary>
        /// Builds the folder chain parent-of-PatchIn\Raporty
        /// RIA\NazwaSkrocona\surname_name_type_serial, renders XML through DRAMERO_RIA.xsl and FOP,
        /// and returns the full PDF path, or "" when FOP yields no bytes. For PatchIn C:\Dane\In,
        /// the reports land under C:\Dane\Raporty RIA.
        /// </summary>
        public string RIAXML(string PatchIn, string LokalizacjaXslFo, string XML, string NazwaSkrocona, string NazwiskoUbezpieczonego, string ImieUbezpieczonego, string TYP_DOKUMENTU, string SERIANUMWER)
        {

            //przygotuj środowisko
            if (!Directory.Exists(PatchIn))
            {
                // PatchIn itself is created even though the reports go into a sibling folder
                // beside it.
                Directory.CreateDirectory(PatchIn);
            }
            DirectoryInfo di = new DirectoryInfo(PatchIn);

            DirectoryInfo ParentDir = di.Parent;

            if (!Directory.Exists(Path.Combine(ParentDir.FullName, "Raporty RIA")))
            {
                ParentDir.CreateSubdirectory(WyczyscZnaki("Raporty RIA"));
            }
            ParentDir = new DirectoryInfo(Path.Combine(ParentDir.FullName, "Raporty RIA"));

            // With a null or empty NazwaSkrocona the per-person folders sit directly in "Raporty
            // RIA"; CreateSubdirectory also returns an existing folder without error.
            if (NazwaSkrocona != null && NazwaSkrocona.Length > 0)
            {
                ParentDir = ParentDir.CreateSubdirectory(WyczyscZnaki(NazwaSkrocona).Trim());
            }
            ParentDir.ToString();
            //tworzenie plików pdf
            XmlDocument doc = new XmlDocument();
            XslCompiledTransform xslt = new XslCompiledTransform();

            // A null XML falls back to the sample TestRIA.xml beside the stylesheets.
            if (XML == null)
            {
                   if (System.IO.File.Exists(System.IO.Path.Combine(LokalizacjaXslFo, "TestRIA.xml")))
                    {
                        doc.Load(System.IO.Path.Combine(LokalizacjaXslFo, "TestRIA.xml"));
                    }
            }
            else
            {
                doc.LoadXml(XML);
            }
            // If DRAMERO_RIA.xsl is missing, xslt is never loaded and the Transform call inside
            // CreateFO throws.
            if (System.IO.File.Exists(System.IO.Path.Combine(LokalizacjaXslFo, "DRAMERO_RIA.xsl")))
            {
                xslt.Load(System.IO.Path.Combine(LokalizacjaXslFo, "DRAMERO_RIA.xsl"));
            }
            string strXslFo = CreateFO(doc, xslt);

            byte[] pdf = ProcessXslFo(strXslFo, "DRAMERO RIA", LokalizacjaXslFo);
            // An empty result stops before any per-person folder or file is created.
            if (pdf == null || pdf.Length == 0)
            {
                return "";
            }

            // The folder and the file name are built from the same four values, and each value is
            // trimmed, so none of them may be null.
            string KatalogPDF = CreateRIAPDFDirectory(ParentDir, NazwiskoUbezpieczonego, ImieUbezpieczonego, TYP_DOKUMENTU, SERIANUMWER);
            string NazwaPDF = CreateRIAPDFFileName(NazwiskoUbezpieczonego, ImieUbezpieczonego, TYP_DOKUMENTU, SERIANUMWER);
            CreateFile(pdf, System.IO.Path.Combine(KatalogPDF, NazwaPDF));

            return System.IO.Path.Combine(KatalogPDF, NazwaPDF);
        }
        private string CreateRIAPDFFileName(string NazwiskoUbezpieczonego, string ImieUbezpieczonego, string TYP_DOKUMENTU, string SERIANUMWER)
        {
            // The sanitising runs before the timestamp is added; the prefix holds only digits and
            // underscores, so the final name has the shape
            // yyyy_MM_dd_HH_mm_ss_RIA_surname_name_type_serial.PDF.
            string NazwaPliku = WyczyscZnaki("RIA_" + NazwiskoUbezpieczonego.Trim() + "_" + ImieUbezpieczonego.Trim() + "_" + TYP_DOKUMENTU.Trim() + "_" + SERIANUMWER.Trim() + ".PDF");
            // A timestamp prefix gives a new file name on each run, so repeated reports for one
            // person do not overwrite each other.
            NazwaPliku = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "_" + NazwaPliku;
            return NazwaPliku;
        }
        private string CreateRIAPDFDirectory(DirectoryInfo di, string NazwiskoUbezpieczonego, string ImieUbezpieczonego, string TYP_DOKUMENTU, string SERIANUMWER)
        {
            // The returned string is used by RIAXML as the folder part of Path.Combine.
            DirectoryInfo Katalog = di.CreateSubdirectory(WyczyscZnaki(NazwiskoUbezpieczonego.Trim() + "_" + ImieUbezpieczonego.Trim() + "_" + TYP_DOKUMENTU.Trim() + "_" + SERIANUMWER.Trim()));
            return Katalog.ToString();
        }
        /// <summary>
        /// Serialises the document to a string, reparses it and runs the stylesheet entirely in
        /// memory; the returned string is the XSL-FO text that ProcessXslFo expects.
        /// </summary>
        public static string CreateFO(XmlDocument doc, XslCompiledTransform xslt)
        {
            string strXslFo = null;
            using (System.IO.StringReader reader = new System.IO.StringReader(doc.OuterXml))
            {
                using (XmlTextReader xmlReader = new XmlTextReader(reader))
                {
                    using (System.IO.StringWriter writer = new System.IO.StringWriter())
                    {
                        using (XmlTextWriter xmlWriter = new XmlTextWriter(writer))
                        {
                            xslt.Transform(xmlReader, xmlWriter);
                            writer.Flush();
                            strXslFo = writer.ToString();
                        }
                    }
                }
            }
            return strXslFo;
        }
        /// <summary>
        /// FileMode.Create replaces any existing file at path.
        /// </summary>
        public static void CreateFile(byte[] buffer, string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    bw.Write(buffer);
                    bw.Flush();
                }
            }
        }
        /// <summary>
        /// Configures a FOP factory from fop-config.xml in LokalizacjaXslFo, sets name as the PDF
        /// title, and collects the PDF bytes in an in-memory stream.
        /// </summary>
        public static byte[] ProcessXslFo(String xslfo, String name, string LokalizacjaXslFo)
        {
            FopFactory factory = FopFactory.newInstance(new java.io.File(System.IO.Path.Combine(LokalizacjaXslFo, "fop-config.xml")));
            FOUserAgent userAgent = factory.newFOUserAgent();
            userAgent.setCreator("Crispin (Apache FOP 2.1 via IKVM)");
            userAgent.setTitle(name);
            userAgent.setAuthor("Northwind Systems");
            ByteArrayOutputStream outStream = new ByteArrayOutputStream();
            //Step 2: Setup output format
            Fop fop = factory.newFop("application/pdf", userAgent, outStream);
            //Step 3: Formatting and transforming XSL-FO to output format (PDF)
            TransformerFactoryImpl tranFactory = new TransformerFactoryImpl();
            // A transformer created without a stylesheet is an identity copy: it only replays the
            // XSL-FO text as SAX events into FOP's handler, which renders the PDF.
            Transformer transformer = tranFactory.newTransformer();
            Source src = new javax.xml.transform.stream.StreamSource(new java.io.StringReader(xslfo));
            Result res = new SAXResult(fop.getDefaultHandler());
            transformer.transform(src, res);
            //Return the byte array of the result
            outStream.close();
            return outStream.toByteArray();
        }
        /// <summary>
        /// For SQLOLEDB or MSOLEDBSQL strings, returns a new string that keeps only data source,
        /// initial catalog, integrated security, user id, password and Persist Security Info, so
        /// that SqlClient accepts it. Any other string comes back as the builder re-serialises it,
        /// so Jet strings keep their provider.
        /// </summary>
        private string CreateConnectionString(string iConnectionString)
        {
            DbConnectionStringBuilder cstr_builder = new DbConnectionStringBuilder();
            cstr_builder.ConnectionString = iConnectionString;

            // Should we use SqlClient?
            object idbProvider;
            // Key lookups in DbConnectionStringBuilder ignore case, so "Provider=" matches too; a
            // null input becomes an empty builder and returns "".
            if (cstr_builder.TryGetValue("provider", out idbProvider))
                if (idbProvider.ToString().Trim().ToUpper().StartsWith("SQLOLEDB") ||
                    idbProvider.ToString().Trim().ToUpper().StartsWith("MSOLEDBSQL"))
                {
                    // Spacial case because SQLOLEDB supports only SSPI authentication
                    cstr_builder["provider2"] = cstr_builder["provider"];
                    cstr_builder.Remove("provider");

                    // impersonate SQLCLIENT connection parameters
                    DbConnectionStringBuilder cstr_builder2 = new DbConnectionStringBuilder();
                    if (cstr_builder.ContainsKey("data source"))
                        cstr_builder2["data source"] = cstr_builder["data source"];
                    if (cstr_builder.ContainsKey("initial catalog"))
                        cstr_builder2["initial catalog"] = cstr_builder["initial catalog"];
                    if (cstr_builder.ContainsKey("integrated security"))
                        cstr_builder2["integrated security"] = cstr_builder["integrated security"];
                    if (cstr_builder.ContainsKey("user id"))
                        cstr_builder2["user id"] = cstr_builder["user id"];
                    if (cstr_builder.ContainsKey("password"))
                        cstr_builder2["Password"] = cstr_builder["Password"];
                    if (cstr_builder.ContainsKey("Persist Security Info"))
                        cstr_builder2["Persist Security Info"] = cstr_builder["Persist Security Info"];
                    // wersja SQL 7 nie wspiera MIltipleActiveRecordSet zawsze steruję tym anawt w wersji 7 nic to nie da ale informacja jest inna :)
                    if (WersjaSQL >= 9)
                        if (cstr_builder.ContainsKey("MultipleActiveResultSets"))
                            cstr_builder2["MultipleActiveResultSets"] = "true";
                        else
                        {
                            // Whenever WersjaSQL is 9 or more, both branches end with
                            // MultipleActiveResultSets=true, whatever value the original string
                            // had.
                            cstr_builder2.Add("MultipleActiveResultSets", "true");
                        }
                    return cstr_builder2.ConnectionString;


                }
            return cstr_builder.ConnectionString;
        }

        /// <summary>
        /// Returns SqlClient for SQLOLEDB or MSOLEDBSQL providers and OleDb for Jet. A string with
        /// no provider but with a data source that is neither ":memory:" nor a .sqlite file is also
        /// treated as SQL Server. Any other string gets SQLite; a null string gives null.
        /// </summary>
        private DbProviderFactory CreateFactory(string iConnectionString = null)
        {
            // Returns SqlClient for SQLOLEDB or MSOLEDBSQL providers and OleDb for Jet. A string
            // with no provider is treated as SQL Server when its data source is neither ":memory:"
            // nor a .sqlite file. Any other string gets SQLite, and a null string gives null.
            Boolean MSACCESS = false;
            Boolean bMSSQL = false;
            Object o = null;
            DbProviderFactory factory = null;
            // Must we use old System.Data.OleDb using Microsoft JET OLEDB 4
            if (iConnectionString != null)
            {
                DbConnectionStringBuilder cstr_builder = new DbConnectionStringBuilder();
                cstr_builder.ConnectionString = iConnectionString;

                // Should we use SqlClient?
                object idbProvider;
                if (cstr_builder.TryGetValue("provider", out idbProvider))
                {
                    if (idbProvider.ToString().ToUpper().StartsWith("SQLOLEDB") ||
                        idbProvider.ToString().ToUpper().StartsWith("MSOLEDBSQL"))
                        bMSSQL = true;
                    if (idbProvider.ToString().ToUpper().StartsWith("MICROSOFT.JET.OLEDB"))
                        MSACCESS = true;
                }
                else
                {
                    object odataSOurce;
                    // jak nie jest to baza w pamięci (:memory:) ani plik .sqlite to przyjmujemy że jest to połączenie z MS SQL
                    if ((cstr_builder.TryGetValue("data source", out odataSOurce)))
                    {
                        // ":memory:" is compared without regard to case but ".sqlite" is
                        // case-sensitive, so "Data Source=db.SQLITE" is treated as SQL Server.
                        if ((odataSOurce).ToString().ToLower() != ":memory:" && !(odataSOurce).ToString().EndsWith(".sqlite"))
                            bMSSQL = true;
                    }
                }
            }

            if (bMSSQL)
                o = SqlClientFactory.Instance; // Use System.Data.SqlClient
            else if (MSACCESS)
                o = OleDbFactory.Instance; // Use System.Data.OleDb
            else if (iConnectionString != null)
                o = SQLiteFactory.Instance; // ":memory:" or a .sqlite file: System.Data.SQLite
            // When iConnectionString is null, o stays null and so does the returned factory.
            factory = o as DbProviderFactory;
            return factory;
        }


        public DbConnection CreateConnection(string iConnectionString = null)
        {
            // After this rewrite a SQLOLEDB string has lost its provider key, so CreateFactory
            // picks SqlClient through its data-source rule. A null argument comes back as "",
            // which is not null, so it selects SQLite with an empty connection string.
            iConnectionString = CreateConnectionString(iConnectionString);
            DbProviderFactory factory = CreateFactory(iConnectionString);
            // This throws NullReferenceException when CreateFactory returns null. The returned
            // connection carries the rewritten connection string.
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = iConnectionString;
            return connection;
        }



        /// <summary>
        /// Needs m_Connection to be open. Reads the major server version, for example "15.00.2000"
        /// gives 15, and raises IMIR_CommandTimeOut to the server's configured remote query timeout
        /// when that is larger.
        /// </summary>
        private void UstawCommandTimeout()
        {
            try
            {
                // wykryj wersję
                string SQLWersja = m_Connection.ServerVersion;
                string[] SQLWersja1 = SQLWersja.Split(new string[]{"."},StringSplitOptions.None);
                WersjaSQL = int.Parse(SQLWersja1[0]);

                DbCommand cmdSQLConfigure = m_Connection.CreateCommand();
                cmdSQLConfigure.CommandText = "EXEC sp_configure 'remote query timeout'";
                // sp_configure returns name, minimum, maximum, config_value and run_value, so
                // column 3 read below is config_value.
                DbDataReader srwSQLConfigure = cmdSQLConfigure.ExecuteReader();
                srwSQLConfigure.Read();
                // When Read finds no row, HasRows is false and the timeout is left unchanged.
                if (srwSQLConfigure.HasRows)
                {
                    object o = srwSQLConfigure.GetValue(3);
                    if (o != null)
                    {
                        if (o.ToString() != "")
                        {
                            Int32 _config_value = (Int32)srwSQLConfigure.GetInt32(3);
                            if (_config_value > this.IMIR_CommandTimeOut)
                                this.IMIR_CommandTimeOut = _config_value;

                        }
                    }
                }
                srwSQLConfigure.Close();
            }
            catch (Exception) { this.IMIR_CommandTimeOut = 1200; };
        }
    }
}
