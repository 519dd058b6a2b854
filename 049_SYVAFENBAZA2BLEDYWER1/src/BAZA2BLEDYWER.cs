/*
 * Writes a verification report in XML for one KEDU package, reading every value through a
 * ZrodloDanych source over the shared database connection. Connection must be set and Start called
 * before ZapiszBledy: Start fills the attribute templates, wraps the caller's stream in a UTF-8
 * StreamWriter and an XmlTextWriter, and sets up the data source. ZapiszBledy writes a header
 * built from the KEDU row and the version of WRF_About.exe. It then writes a section for each
 * document that has a verification status, followed by package-level errors. Error and location
 * fragments are built in separate StringWriters and inserted with WriteRaw. The query methods
 * share m_Zrodlo.GuidDokumentu, which each sets before its loop, and the finished output can also
 * be copied to files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Reflection;
using System.IO;

using System.Xml;

using SYVAFEN.USTAWIENIA;
using SYVAFEN.STALEWERYFIKACJI;

using SYVAFEN.KOMUNIKATYBLEDOW;

using SYVAFEN.ZRODLODANYCH;


using SYVAFEN.NARZEDZIA;

using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.BAZA2BLEDYWER1
    {
    /// <summary>
    /// Zapisuje wyniki z bazy do pliku wyjściowego XML. 
    /// </summary>
    public class Baza2BledyWer : SYVAFEN.BAZA2BLEDYWER.IBAZA2BLEDYWER
        {
        /// <summary>
        /// Its SymbolAplikacji is set from the KEDU row in ZapiszBledy before any error description
        /// is looked up by code.
        /// </summary>
        private SYVAFEN.KOMUNIKATYBLEDOW.KomunikatBledu m_KomunikatBledu = new KomunikatBledu();
        private LOG m_log = new LOG();

        /// <summary>
        /// Maps a column name to an attribute template. ZapiszAtrybutyDoKEDU replaces the "XXX"
        /// placeholder with the row's value.
        /// </summary>
        private Dictionary<string, string> m_ListaAtrybutow = new Dictionary<string,string>();
        /// <summary>
        /// Maps a column name to an element template, read by ZapiszPolaSpecjalneDoKEDU, which
        /// replaces "XXX" the same way.
        /// </summary>
        private Dictionary<string, string> m_ListaPolSpecjalnych = new Dictionary<string, string>();


        private Guid m_GuidKEDU;
        private DbConnection m_Connection;

        /// <summary>
        /// Both writers sit on the same output stream. ZapiszBledyDokumentu writes through
        /// m_StreamWriter directly, so it must flush this writer first to keep the two in order.
        /// </summary>
        private XmlTextWriter m_XMLStream;
        private StreamWriter m_StreamWriter;

        /// <summary>
        /// Successive PobierzDokument/PobierzDane calls return the next row, or null when none are
        /// left. GuidDokumentu selects which child rows PobierzDane returns.
        /// </summary>
        private ZrodloDanych m_Zrodlo;


        /// <summary>
        /// Start copies this value into the data source, so it must be set before Start. Setting it
        /// later does not reach m_Zrodlo.
        /// </summary>
        public DbConnection Connection
            {
            get { return m_Connection; }
            set { m_Connection = value; }
            }

        public Guid GuidKEDU
            {
            get { return m_GuidKEDU; }
            set { m_GuidKEDU = value; }
            }

        public void Start(Guid iIdKEDU, Stream iXMLWyjscie)
            {

            // Without this guard, a second Start on the same instance would call Dictionary.Add
            // with existing keys and throw ArgumentException.
            if (m_ListaAtrybutow.Count == 0)
                {
                m_ListaAtrybutow.Add("ID_DOKUMENTU", "id_dokumentu=\"XXX\"");
                m_ListaAtrybutow.Add("ID_BLOKU", "id_bloku=\"XXX\"");
                m_ListaAtrybutow.Add("STATUS_KONTROLI", "status_kontroli=\"XXX\"");
                m_ListaAtrybutow.Add("STATUS_WERYFIKACJI", "status_weryfikacji=\"XXX\"");
                m_ListaAtrybutow.Add("STATUS_WYLICZENIA", "status_wyliczenia=\"XXX\"");
                m_ListaAtrybutow.Add("KOLEJNOSC", "kolejnosc=\"XXX\"");
                }



            // Neither writer is closed in this class, so the caller keeps ownership of
            // iXMLWyjscie.
            m_StreamWriter = new StreamWriter(iXMLWyjscie, Encoding.UTF8);
            m_XMLStream = new XmlTextWriter(m_StreamWriter);
            GuidKEDU = iIdKEDU;

            // A fresh data source is made on each Start, so row iteration begins anew for the
            // given package.
            m_Zrodlo = new ZrodloDanych();
            m_Zrodlo.GuidKEDU = GuidKEDU;
            m_Zrodlo.Connection = Connection;
            }

        public void ZapiszBledy()
            {
            m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "Baza2BledyWer.ZapiszBledy");

            // Formatting has to be set before the first write to take effect on the whole
            // document.
            m_XMLStream.Formatting = Formatting.Indented;
            m_XMLStream.WriteStartDocument();

            m_XMLStream.WriteStartElement("WEBWRF");
            m_XMLStream.WriteStartAttribute("wersja_schematu");
            m_XMLStream.WriteValue("1");
            m_XMLStream.WriteEndAttribute();
            m_XMLStream.WriteStartAttribute("xmlns");
            m_XMLStream.WriteValue("http://www.dramero.pl/2013/WEBWRF_2");
            m_XMLStream.WriteEndAttribute();
            m_XMLStream.WriteStartAttribute("xmlns:xsi");
            m_XMLStream.WriteValue("http://www.w3.org/2001/XMLSchema-instance");
            m_XMLStream.WriteEndAttribute();
            m_XMLStream.WriteStartAttribute("xsi:schemaLocation");
            m_XMLStream.WriteValue("http://www.dramero.pl/2013/WEBWRF_2 webwrf_2.xsd");
            m_XMLStream.WriteEndAttribute();





            DataRow row;
            // The package row supplies the header values, the application symbol and, later, the
            // GUIDKEDU used for context errors and file names.
            DataRow rowKEDU = m_Zrodlo.PobierzDokument("KEDU", false);
            m_KomunikatBledu.SymbolAplikacji = rowKEDU["SYMBOL"].ToString();


            // CodeBase is a URI, so Uri.LocalPath turns it into a file path before the directory
            // is taken. GetVersionInfo throws FileNotFoundException if WRF_About.exe is not next
            // to the assembly.
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string path = executingAssembly.CodeBase;
            path = Path.GetDirectoryName(new Uri(path).LocalPath);
            path = Path.Combine(path, @"WRF_About.exe");
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);

            m_XMLStream.WriteStartElement("naglowek.WEBWRF");
            m_XMLStream.WriteStartElement("produkt");
            m_XMLStream.WriteValue(info.ProductName);
            m_XMLStream.WriteEndElement();
            m_XMLStream.WriteStartElement("wersja");
            m_XMLStream.WriteValue(info.ProductVersion);
            m_XMLStream.WriteEndElement();
            m_XMLStream.WriteStartElement("skrot_KEDU");
            // The unbox to Int64 needs the column to hold a long. The cast to UInt64 keeps the
            // bits, so -1 is written as 18446744073709551615.
            m_XMLStream.WriteValue(((UInt64)(Int64)rowKEDU["SKROT"]).ToString());
            m_XMLStream.WriteEndElement();
            m_XMLStream.WriteStartElement("data_weryfikacji");
            // Local time with the literal T and a zzz offset such as +01:00. The colons are quoted
            // so the culture's time separator is not used.
            m_XMLStream.WriteValue(System.DateTime.Now.ToString("yyyy-MM-ddTHH':'mm':'sszzz"));
            m_XMLStream.WriteEndElement();
            m_XMLStream.WriteStartElement("status_weryfikacji");
            m_XMLStream.WriteValue(rowKEDU["STATUS_WERYFIKACJI"]);
            m_XMLStream.WriteEndElement();
            m_XMLStream.WriteStartElement("status_kontroli");
            m_XMLStream.WriteValue(rowKEDU["STATUS_KONTROLI"]);
            m_XMLStream.WriteEndElement();
            m_XMLStream.WriteEndElement();

            // The bledy_dokumentow wrapper is opened only for the first document with a known
            // status, so no empty wrapper is written.
            Boolean bledyDokumentu = false;
            foreach (string t in m_Zrodlo.ObslugiwaneDokumenty)
                {
                // The loop for each document type ends after PobierzDokument returns null. A null
                // row falls through both checks.
                do
                    {
                    row = m_Zrodlo.PobierzDokument(t, false);
                    if (row != null)
                        {
                        Object statusWeryfikacji = row["STATUS_WERYFIKACJI"];
                        enStatusWeryfikacji status = enStatusWeryfikacji.Nieznany;
                        // Only the first character of the status is used, cast to the enum. For
                        // "ABC" the status becomes 'A'. Null, DBNull or empty values leave
                        // Nieznany, and that document is skipped.
                        if (statusWeryfikacji != null && statusWeryfikacji != DBNull.Value && statusWeryfikacji.ToString().Length > 0)
                            status = (enStatusWeryfikacji)statusWeryfikacji.ToString()[0];

                        if (status != enStatusWeryfikacji.Nieznany)
                            {
                            if (!bledyDokumentu)
                                {
                                m_XMLStream.WriteStartElement("bledy_dokumentow");
                                bledyDokumentu = true;
                                }
                            ZapiszBledyDokumentu(row, ((char)status).ToString());
                            }
                        }
                    } while (row != null);
                }
            if (bledyDokumentu)
                m_XMLStream.WriteEndElement();

            // Package-level errors follow the documents, still inside the root element that is
            // closed next.
            ZapiszBledyKontekstowe(rowKEDU);


            m_XMLStream.WriteEndElement();
            // Flush pushes buffered text into the base stream before it is rewound and copied.
            m_XMLStream.Flush();

            // zapisanie tempów XMLStream
            Stream str = m_XMLStream.BaseStream;
            // XmlTextWriter built on a StreamWriter exposes that writer's stream here. For other
            // TextWriters it is null and the copy is skipped.
            if (str != null)
                {
                try
                    {
                    // The settings are string flags; only the exact value "1" turns a copy on.
                    if (Ustawienia.ZapisujPliki == "1" || Ustawienia.ZapisujPlikiPelne == "1")
                        {
                        string outDir = Ustawienia.WYJSCIE;

                        // The GUID, a timestamp down to microseconds, the process id and the
                        // thread id make names unique across concurrent runs.
                        string fileName = Path.Combine(outDir, @"WRFSET." + rowKEDU["GUIDKEDU"].ToString() + "." +
                            System.DateTime.Now.ToString("yyyMMdd.HHmmss.ffffff.") +
                            Process.GetCurrentProcess().Id + "." +
                            System.Threading.Thread.CurrentThread.ManagedThreadId +
                            ".xml");
                        if (Ustawienia.ZapisujPliki == "1")
                            {
                            m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "Baza2BledyWer.ZapiszBledy.ZapisujPliki");
                            // Rewinding needs a seekable stream. If it is not seekable, the
                            // exception is caught below.
                            str.Position = 0L;
                            using (FileStream StrFile = File.Create(fileName))
                                Narzedzia.StreamCopy(str, StrFile);
                            m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "Baza2BledyWer.ZapiszBledy.ZapisujPliki");
                            }

                        if (Ustawienia.ZapisujPlikiPelne == "1")
                            {
                            m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "Baza2BledyWer.ZapiszBledy.ZapisujPlikiPelne");
                            // The full dump holds the whole database with its schema, written to a
                            // name ending in _FULL.xml.
                            using (DataSet ds = this.m_Zrodlo.ZapiszCalaBazeDoDataSet())
                                {
                                using (MemoryStream memStr = new MemoryStream())
                                    {
                                    ds.WriteXml(memStr, XmlWriteMode.WriteSchema);
                                    memStr.Position = 0L;
                                    using (FileStream StrFile = System.IO.File.Create(fileName.Replace(".xml", "_FULL.xml")))
                                        Narzedzia.StreamCopy(memStr, StrFile);
                                    }
                                }
                            m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "Baza2BledyWer.ZapiszBledy.ZapisujPlikiPelne");
                            }
                        }
                    }
                catch (Exception e)
                    {
                    // File-copy failures are only logged, so the report in the caller's stream is
                    // still produced.
                    m_log.ZapiszBlad(e, null);
                    }
                // Leaves the caller's stream at its start, ready to be read.
                str.Position = 0L;
                }
            m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "Baza2BledyWer.ZapiszBledy");
            }

        /// <summary>
        /// Writes one bledy_dokumentu element holding the document's errors and its repeating-block
        /// statuses.
        /// </summary>
        private void ZapiszBledyDokumentu(DataRow iRowDokument, string iStatusWeryfikacji)
            {
            m_XMLStream.WriteStartElement("bledy_dokumentu");
            // The start tag is still open. Flushing writes "<bledy_dokumentu" out, the attribute
            // text is appended inside the tag, and the next XML write closes it with ">". Without
            // the flush the attributes would precede the element name.
            m_XMLStream.Flush();
            StringWriter atrybutyStrWrt = ZapiszAtrybutyDoKEDU(iRowDokument);
            m_StreamWriter.Write(atrybutyStrWrt.ToString());

                {
                ZapiszBledy(iRowDokument);
                ZapiszStatusyBlokowPowtarzalnych(iRowDokument);
                }
            m_XMLStream.WriteEndElement();
            }

        /// <summary>
        /// Same loop as ZapiszBledy(DataRow), keyed by the package GUID, with the wrapper opened
        /// only if at least one error exists.
        /// </summary>
        private void ZapiszBledyKontekstowe(DataRow rowKEDU)
            {
            Boolean start = false;
            m_Zrodlo.GuidDokumentu = (Guid)rowKEDU["GUIDKEDU"];
            DataRow row;
            do
                {
                row = m_Zrodlo.PobierzDane("BLAD", false);
                if (row != null)
                    {
                    if (!start)
                        {
                        start = true;
                        m_XMLStream.WriteStartElement("bledy_kontekstowe");
                        }
                    String s = ZapiszBladDoXML(row);
                    // WriteRaw inserts the finished blad fragment without escaping.
                    m_XMLStream.WriteRaw(s);
                    }
                } while (row != null);

            if(start)
                m_XMLStream.WriteEndElement();

            }

        /// <summary>
        /// Selects this document's errors by GUIDDOKUMENT and writes each one directly into the
        /// open bledy_dokumentu element.
        /// </summary>
        private void ZapiszBledy(DataRow iRow)
            {
            m_Zrodlo.GuidDokumentu = (Guid)iRow["GUIDDOKUMENT"];
            DataRow row;
            do
                {
                row = m_Zrodlo.PobierzDane("BLAD", false);
                if (row != null)
                    {
                    String s = ZapiszBladDoXML(row);
                    m_XMLStream.WriteRaw(s);
                    }
                } while (row != null);

            }

        /// <summary>
        /// Writes into the error's own writer rather than m_XMLStream, so each miejsce ends up
        /// nested in its blad element.
        /// </summary>
        private void ZapiszMiejscaBledu(XmlTextWriter iXmlWriter, DataRow iRow)
            {
            m_Zrodlo.GuidDokumentu = (Guid)iRow["GUIDBLAD"];
            DataRow row;
            do
                {
                row = m_Zrodlo.PobierzDane("MIEJSCE", false);
                if (row != null)
                    {
                    String s = ZapiszMiejsceBleduDoXML(row);
                    if (s.Length > 0)
                        iXmlWriter.WriteRaw(s);
                    }
                } while (row != null);
            }

        /// <summary>
        /// Produces one miejsce element with a child for each column, using the lower-cased column
        /// name. Key columns and SEGMENT are left out.
        /// </summary>
        private String ZapiszMiejsceBleduDoXML(DataRow iRow)
            {
            if (iRow == null)
                return "";

            StringWriter strWrt = new StringWriter();
            using (System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(strWrt))
                {
                xmlWriter.WriteStartElement("miejsce");

                foreach (DataColumn col in iRow.Table.Columns)
                    {
                    String colName = col.ColumnName;

                    if (colName == "GUIDMIEJSCE" || colName == "GUIDBLAD" || colName == "SEGMENT")
                        continue;

                    var o = iRow[col.Ordinal];
                    if (colName == "ID_BLOKU")
                        {
                        // Block ids of zero, negative, DBNull or non-int values are omitted.
                        if (o is int && (int)o > 0)
                            ZapiszElementXML(xmlWriter, colName.ToLower(), o);
                        }
                    else if (colName == "TYP")
                        {
                        if (o is String)
                            {
                            // The numeric text becomes enTypDokumentu. Its name is parsed as
                            // enTypDokumentuKEDU, whose numeric value is written, so the two enums
                            // are matched by name. A name with no match makes Enum.Parse throw. A
                            // non-string TYP writes nothing.
                            enTypDokumentu typ = (enTypDokumentu)(short)int.Parse(o.ToString());
                            enTypDokumentuKEDU newEnumType = (enTypDokumentuKEDU)Enum.Parse(typeof(enTypDokumentuKEDU), typ.ToString());
                            ZapiszElementXML(xmlWriter, colName.ToLower(), (int)newEnumType);
                            }
                        }
                    else
                        ZapiszElementXML(xmlWriter, colName.ToLower(), iRow[col.Ordinal]);
                    }

                xmlWriter.WriteEndElement();
                }
            return strWrt.ToString();
            }
        /// <summary>
        /// Builds one blad element with code, class, document, block, field, optional block id,
        /// description and locations.
        /// </summary>
        private String ZapiszBladDoXML(DataRow rowBlad)
            {
            if (rowBlad == null)
                return "";

            StringWriter strWrt = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(strWrt);
            xmlWriter.WriteStartElement("blad");
            ZapiszElementXML(xmlWriter, "kod", rowBlad["KOD"]);
            ZapiszElementXML(xmlWriter, "klasa", rowBlad["KLASA"]);
            ZapiszElementXML(xmlWriter, "id_dokumentu", rowBlad["ID_DOKUMENTU"]);
            ZapiszElementXML(xmlWriter, "blok", rowBlad["BLOK"]);
            ZapiszElementXML(xmlWriter, "pole", rowBlad["POLE"]);
            // The (Int32) cast needs the column to hold a boxed int.
            if (rowBlad["ID_BLOKU"] != null && rowBlad["ID_BLOKU"] != DBNull.Value && (Int32)rowBlad["ID_BLOKU"] > 0)
                ZapiszElementXML(xmlWriter, "id_bloku", rowBlad["ID_BLOKU"]);

            // An empty OPIS is filled from the message catalog by KOD. Any exception, such as a
            // non-numeric KOD, puts its message in the description instead.
            if (rowBlad["OPIS"].ToString() == "")
                {
                String opis;
                try
                    {
                    opis = m_KomunikatBledu.Pobierz(int.Parse(rowBlad["KOD"].ToString()));
                    }
                catch (Exception e)
                    { opis = e.Message; }

                ZapiszElementXML(xmlWriter, "opis", opis);

                }
            else
                ZapiszElementXML(xmlWriter, "opis", rowBlad["OPIS"]);

            ZapiszMiejscaBledu(xmlWriter, rowBlad);

            xmlWriter.WriteEndElement();
            // The writer must be flushed before the StringWriter holds the full fragment.
            xmlWriter.Flush();
            return strWrt.ToString();
            }


        /// <summary>
        /// Writes nothing for values whose text is empty, so DBNull values produce no element. dane
        /// must not be null.
        /// </summary>
        private void ZapiszElementXML(XmlWriter iXmlWrt, string nazwa_pola, Object dane)
            {
            if (dane.ToString().Length > 0)
                {
                iXmlWrt.WriteStartElement(nazwa_pola);
                iXmlWrt.WriteString(dane.ToString());
                iXmlWrt.WriteEndElement();
                }
            }

        private void ZapiszStatusyBlokowPowtarzalnych(DataRow i_RowDokument)
            {
            m_Zrodlo.GuidDokumentu = (Guid)i_RowDokument["GUIDDOKUMENT"];
            DataRow row;

            // true starts the block-row iteration for this document, and false continues it until
            // null.
            row = m_Zrodlo.PobierzDaneBloku(i_RowDokument, true);
            while (row != null)
                {
                String s = ZapiszStatusyBlokuPowtarzalnego(i_RowDokument, row);
                m_XMLStream.WriteRaw(s);
                row = m_Zrodlo.PobierzDaneBloku(i_RowDokument, false);
                }

            }

        private String ZapiszStatusyBlokuPowtarzalnego(DataRow i_RowDokument, DataRow i_RowBlok)
            {
            // The table name must contain an underscore. The part after the first one goes to
            // Narzedzia.Rzym2Arab, and its result is written as blok.
            String[] tmp = i_RowBlok.Table.TableName.Split('_');
            int blok = Narzedzia.Rzym2Arab(tmp[1]);

            // Built by string concatenation as a self-closing status_bloku element with the
            // block's and document's ids and statuses.
            String s = "<status_bloku id_bloku=\"" + i_RowBlok["ID_BLOKU"].ToString() + "\" status_weryfikacji=\"" + i_RowBlok["STATUS_WERYFIKACJI"].ToString() + "\" status_kontroli=\"" + i_RowBlok["STATUS_KONTROLI"].ToString() +
                "\" id_dokumentu=\"" + i_RowDokument["ID_DOKUMENTU"] + "\" blok=\"" + blok + "\"" +
                "/>";

            return s;
            }


        /// <summary>
        /// Returns the attribute text for the document's start tag, each attribute preceded by a
        /// space. Absent columns and blank values are skipped. For ID_DOKUMENTU 5 it adds `
        /// id_dokumentu="5"`.
        /// </summary>
        private StringWriter ZapiszAtrybutyDoKEDU(DataRow iRowDokument)
            {
            StringWriter lcTmpStrWrt = new StringWriter();
            foreach (String key in this.m_ListaAtrybutow.Keys)
                {
                if (iRowDokument.Table.Columns.Contains(key))
                    {
                    String atrybut = this.m_ListaAtrybutow[key];
                    String val = iRowDokument[key].ToString();
                    if (val.Trim().Length > 0)
                        lcTmpStrWrt.Write(" " + atrybut.Replace("XXX", val));
                    }
                }
            return lcTmpStrWrt;
            }

        /// <summary>
        /// Gathers templated fragments into PL and UB identification texts. A null row writes
        /// nothing.
        /// </summary>
        private void ZapiszPolaSpecjalneDoKEDU(DataRow iRowDokument)
        { 
            if(iRowDokument!=null)
            {
            StringWriter tmpStrWrt = new StringWriter();
            StringWriter UZUSStrWrt = new StringWriter();
            String element;

            foreach(String key in this.m_ListaPolSpecjalnych.Keys)
                {
                if(iRowDokument.Table.Columns.Contains(key))
                    {
                    String code = this.m_ListaPolSpecjalnych[key];
                    String val = iRowDokument[key].ToString();
                    if (val.Length > 0)
                        {
                        element = code.Replace("XXX", val);
                        // Only templates starting with "<id_pl_dramero" go to the PL identification.
                        if (code.ToLower().StartsWith("<id_pl_dramero")) 
                            tmpStrWrt.Write(element);
                        // "<id_ub_dramero" templates feed the UB identification, except for the ZUSDRA
                        // table.
                        if (iRowDokument.Table.TableName != "ZUSDRA" && code.ToLower().StartsWith("<id_ub_dramero")) 
                            UZUSStrWrt.Write(element);
                        }
                    }
                }

            // Trimmed texts that are empty are skipped. WriteValue writes the collected fragments
            // as escaped element text.
            element = tmpStrWrt.ToString().Trim();
            if (element.Length > 0)
                {
                m_XMLStream.WriteStartElement("identyfikacja.PL");
                m_XMLStream.WriteValue(element);
                m_XMLStream.WriteEndElement();
                }
            element = UZUSStrWrt.ToString().Trim();
            if (element.Length > 0)
                {
                m_XMLStream.WriteStartElement("identyfikacja.UB");
                m_XMLStream.WriteValue(element);
                m_XMLStream.WriteEndElement();
                }
            }
        }
        }
    }
