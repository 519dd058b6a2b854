/*
 * Writes a KEDU XML report into a caller-supplied stream, using rows served one at a time by a
 * ZrodloDanych data source over a database connection. Start must run first: it fills the
 * attribute and special-field templates, wraps the stream in a UTF-8 StreamWriter and passes the
 * connection and report Guid to the data source. ZapiszKEDU then writes the header from the "KEDU"
 * row and reads each document table until the source returns null. For each document it writes
 * attributes, identification elements, column blocks, repeated child blocks and errors, and it
 * ends the report with a footer of report-level errors. Underscore-separated column names become
 * nested elements through the recursive ZapiszPolaDoKEDU, and PobierzDanePola formats each value,
 * checking the XSD schema for dates and integers. Depending on settings, the finished report and a
 * full dump of the source can also be copied to files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Security;

using SYVAFEN.USTAWIENIA;

using SYVAFEN.XMLINFO;
using SYVAFEN.NARZEDZIA;
using System.Data.Common;

using SYVAFEN.LOGOWANIE;
using SYVAFEN.ZRODLODANYCH;
using SYVAFEN.KOMUNIKATYBLEDOW;
using SYVAFEN.BAZAINFO;
using SYVAFEN.STALEWERYFIKACJI;

namespace SYVAFEN.BAZA2KEDU4_1
{
    public class Baza2KEDU : SYVAFEN.BAZA2KEDU.IBaza2KEDU
    {
        LOG m_log = new LOG();
        SchematyXML m_XmlInfo = new SchematyXML();
        /// <summary>
        /// Attribute templates keyed by column name, filled once in Start; "XXX" is replaced by the
        /// escaped column value. ZapiszKolumnyDoKEDU also uses these keys to keep such columns out
        /// of the block output, because they appear on the element tag instead.
        /// </summary>
        Dictionary<string, string> m_ListaAtrybutow = new Dictionary<string, string>();
        /// <summary>
        /// Identification templates keyed by column name, filled once in Start. The PL templates
        /// end in CRLF and the UB ones do not; ZapiszPolaSpecjalneDoKEDU groups them by the start
        /// of each template.
        /// </summary>
        Dictionary<string, string> m_ListaPolSpecjalnych = new Dictionary<string, string>();
        /// <summary>
        /// ZapiszKEDU sets SymbolAplikacji from the header row before any error is written. The
        /// object then supplies descriptions for errors that have no OPIS text.
        /// </summary>
        KomunikatBledu m_KomunikatBledu = new KomunikatBledu();

        /// <summary>
        /// Set in Start and copied into Zrodlo.GuidKEDU, so the data source serves rows for this
        /// report.
        /// </summary>
        private Guid m_GuidKEDU;
        /// <summary>
        /// Identyfikator raportu do utworzenia
        /// </summary>
        public System.Guid GuidKEDU
        {
            get { return m_GuidKEDU; }
            set { m_GuidKEDU = value; }
        }

        /// <summary>
        /// Created in Start around the caller's stream. Every writer method in the class appends to
        /// it, and ZapiszKEDU rewinds its BaseStream at the end.
        /// </summary>
        private StreamWriter m_KEDUStream;
        public StreamWriter KEDUStream
        {
            get
            {
                return m_KEDUStream;
            }
            set
            {
                m_KEDUStream = value;
            }
        }

        private ZrodloDanych m_Zrodlo;
        private BazaStruktura m_BazaInfo;

        /// <summary>
        /// Created on first read if nothing was assigned. Start sets its connection.
        /// </summary>
        public BazaStruktura BazaInfo
        {
            get
            {
                if (m_BazaInfo == null)
                {
                    m_BazaInfo = new BazaStruktura();
                }
                return m_BazaInfo;
            }
            set
            {
                m_BazaInfo = value;
            }
        }

        /// <summary>
        /// The getter creates a default data source on first access, so reads never return null. A
        /// source set before Start is kept and only has its connection and Guid replaced.
        /// </summary>
        public ZrodloDanych Zrodlo
        {
            get
            {
                this.InicjujZrodlo();
                return m_Zrodlo;
            }
            set
            {
                m_Zrodlo = value;
            }
        }

        private void InicjujZrodlo()
        {
            if (m_Zrodlo == null)
            {
                m_Zrodlo = new SYVAFEN.ZRODLODANYCH.ZrodloDanych();

            }
        }

        private string m_FiltrMiejscBledow;

        /// <summary>
        /// Read once from the FiltrujMiejscaBledow setting, trimmed and cached. An empty value
        /// turns filtering off. ZapiszBladDoKEDU matches by substring on the whole string, so with
        /// a filter "1001,1002" an error code "100" also passes.
        /// </summary>
        public string FiltrMiejscBledow
        {
            get
            {
                if (m_FiltrMiejscBledow == null)
                {
                    m_FiltrMiejscBledow = SYVAFEN.BAZA2KEDU4_1.Properties.Settings.Default.FiltrujMiejscaBledow.Trim();

                }
                return m_FiltrMiejscBledow;
            }
            set
            {
                m_FiltrMiejscBledow = value;
            }
        }

        public void Start(Guid iIdKEDU, Stream iKEDUWyjscie, DbConnection iConnection)
        {
            // The templates are added only when the dictionaries are empty, so a second Start on
            // the same instance does not throw on duplicate keys.
            if (m_ListaAtrybutow.Count == 0)
            {
                this.m_ListaAtrybutow.Add("ID_DOKUMENTU", "id_dokumentu=\"XXX\"");
                this.m_ListaAtrybutow.Add("ID_BLOKU", "id_bloku=\"XXX\"");
                this.m_ListaAtrybutow.Add("STATUS_KONTROLI", "status_kontroli=\"XXX\"");
                this.m_ListaAtrybutow.Add("STATUS_WERYFIKACJI", "status_weryfikacji=\"XXX\"");
                this.m_ListaAtrybutow.Add("STATUS_WYLICZENIA", "status_wyliczenia=\"XXX\"");
                this.m_ListaAtrybutow.Add("KOLEJNOSC", "kolejnosc=\"XXX\"");
            }
            if (m_ListaPolSpecjalnych.Count == 0)
            {
                this.m_ListaPolSpecjalnych.Add("ID_PL_DRAMERO", "<id_PL_DRAMERO>XXX</id_PL_DRAMERO>\r\n");
                this.m_ListaPolSpecjalnych.Add("ID_PL_DRAMERO_STATUS", "<id_PL_DRAMERO_status>XXX</id_PL_DRAMERO_status>\r\n");
                this.m_ListaPolSpecjalnych.Add("ID_UB_DRAMERO", "<id_UB_DRAMERO>XXX</id_UB_DRAMERO>");
                this.m_ListaPolSpecjalnych.Add("ID_UB_DRAMERO_STATUS", "<id_UB_DRAMERO_status>XXX</id_UB_DRAMERO_status>");
            }
            // Must run before ZapiszKEDU, which writes only through KEDUStream. The writer is not
            // disposed here, so the caller's stream stays open and can be read after ZapiszKEDU
            // rewinds it.
            KEDUStream = new StreamWriter(iKEDUWyjscie, System.Text.Encoding.UTF8);
            BazaInfo.Connection = iConnection;
            this.GuidKEDU = iIdKEDU;
            // Reading Zrodlo creates the data source if needed before the connection and Guid are
            // passed to it.
            this.Zrodlo.Connection = iConnection;
            this.Zrodlo.GuidKEDU = GuidKEDU;
        }

        /// <summary>
        /// Funkcja przepisuje dane z danej bazy danych do postaci pliku xml
        /// </summary>
        public void ZapiszKEDU()
        {
            m_log.Zapisz(enTypZdarzenia.Info, "Baza2KEDU.ZapiszKEDU");

            KEDUStream.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            KEDUStream.WriteLine(@"<KEDU wersja_schematu=""1"" xmlns=""http://www.dramero.pl/2022/KEDU_5_5"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:schemaLocation=""http://www.dramero.pl/2022/KEDU_5_5 kedu_5_5.xsd""> ");

            KEDUStream.WriteLine("<naglowek.KEDU>");
            KEDUStream.WriteLine("<program>");
            // The single header row comes from the "KEDU" table. Its SYMBOL goes to the
            // error-message catalog before any error is written.
            DataRow rowNaglowek = Zrodlo.PobierzDokument("KEDU", false);

            m_KomunikatBledu.SymbolAplikacji = rowNaglowek["SYMBOL"].ToString();

            KEDUStream.WriteLine("<producent>" + rowNaglowek["PRODUCENT"].ToString() + "</producent>");
            KEDUStream.WriteLine("<symbol>" + rowNaglowek["SYMBOL"].ToString() + "</symbol>");
            KEDUStream.WriteLine("<wersja>" + rowNaglowek["WERSJA"].ToString() + "</wersja>");
            KEDUStream.WriteLine("</program>");
            // The creation date is the current local date and is not read from the database.
            KEDUStream.WriteLine("<data_utworzenia_KEDU>" + DateTime.Now.ToString("yyyy-MM-dd") + "</data_utworzenia_KEDU>");

            // Optional header fields are written only when the column is not DBNull. The same
            // variable is reused for each of the four fields.
            object objSkrot = rowNaglowek["SKROT"];
            if (!(objSkrot == System.DBNull.Value))
            {
                KEDUStream.WriteLine("<skrot_KEDU>" + objSkrot + "</skrot_KEDU>");
            }

            objSkrot = rowNaglowek["STATUS_WERYFIKACJI"];
            if (!(objSkrot == System.DBNull.Value))
            {
                KEDUStream.WriteLine("<status_weryfikacji>" + objSkrot + "</status_weryfikacji>");
            }

            objSkrot = rowNaglowek["STATUS_KONTROLI"];
            if (!(objSkrot == System.DBNull.Value))
            {
                KEDUStream.WriteLine("<status_kontroli>" + objSkrot + "</status_kontroli>");
            }

            objSkrot = rowNaglowek["STATUS_WYLICZENIA"];
            if (!(objSkrot == System.DBNull.Value))
            {
                KEDUStream.WriteLine("<status_wyliczenia>" + objSkrot + "</status_wyliczenia>");
            }
            KEDUStream.WriteLine("</naglowek.KEDU>");

            // For each document table, repeated PobierzDokument(name, false) calls return the next
            // row until null, so each table is fully written before the next one starts.
            foreach (string nazwaTabeli in Zrodlo.ListaDokumentow)
            {
                DataRow rowDokument;
                do
                {
                    rowDokument = Zrodlo.PobierzDokument(nazwaTabeli, false);
                    if (rowDokument != null)
                    {
                        ZapiszDokumentDoKEDU(rowDokument);
                    }
                } while (rowDokument != null);
            }
            // Errors tied to the report itself (looked up by GUIDKEDU) are written after all
            // documents, inside stopka.KEDU.
            this.ZapiszBledy("stopka.KEDU", rowNaglowek);
            KEDUStream.WriteLine("</KEDU>");
            // Flushing is needed before the base stream is read or copied below; otherwise
            // buffered text would be missing.
            this.KEDUStream.Flush();

            Stream ioPomoc = KEDUStream.BaseStream;
            if (ioPomoc != null)
            {
                try
                {
                    // Both settings are compared to the string "1". Either one being "1" triggers
                    // building the file name.
                    if (Ustawienia.ZapisujPliki == "1" || Ustawienia.ZapisujPlikiPelne == "1") //jeœli w main.ini w sekcji Logi jest to zapisz plik
                    {
                        string strSciezkaKatalog = Ustawienia.WYJSCIE;
                        //REV 2010-12-08 GUID w nazwie pliku
                        string strNazwaPliku = Path.Combine(strSciezkaKatalog,
                            "kedu."
                            + rowNaglowek["GUIDKEDU"].ToString() + "."
                            + System.DateTime.Now.ToString("yyyMMdd.HHmmss.ffffff.")
                            + System.Diagnostics.Process.GetCurrentProcess().Id + "."
                            + System.Threading.Thread.CurrentThread.ManagedThreadId + ".xml"
                            );

                        if (Ustawienia.ZapisujPliki == "1")
                        {
                            m_log.Zapisz(enTypZdarzenia.Info, "Baza2KEDU.ZapiszKEDU.ZapisujPliki");

                            // Copying starts at position 0, so the base stream must be seekable.
                            // This is why the writer was flushed first.
                            ioPomoc.Position = 0;
                            using (FileStream tmpFileStr = File.Create(strNazwaPliku))
                            {
                                Narzedzia.StreamCopy(ioPomoc, tmpFileStr);
                            }
                            m_log.Zapisz(enTypZdarzenia.Info, "Baza2KEDU.ZapiszKEDU.ZapisujPliki");

                        }

                        if (Ustawienia.ZapisujPlikiPelne == "1")
                        {
                            m_log.Zapisz(enTypZdarzenia.Info, "Baza2KEDU.ZapiszKEDU.ZapisujPlikiPelne");

                            // Dumps the whole data source, with its schema, into a file named
                            // after the report file with "_FULL.xml" replacing ".xml".
                            using (DataSet ds = this.Zrodlo.ZapiszCalaBazeDoDataSet())
                            using (MemoryStream tmpMStr = new MemoryStream())
                            {
                                ds.WriteXml(tmpMStr, XmlWriteMode.WriteSchema);
                                tmpMStr.Position = 0;
                                using (FileStream tmpFileStr = File.Create(strNazwaPliku.Replace(".xml", "_FULL.xml")))
                                {
                                    Narzedzia.StreamCopy(tmpMStr, tmpFileStr);
                                }
                            }
                            m_log.Zapisz(enTypZdarzenia.Info, "Baza2KEDU.ZapiszKEDU.ZapisujPliki");
                        }

                    }
                    // In debug mode the full dump and the report stream are passed to the debug
                    // log.
                    if (m_log.isDebug())
                    {
                        using (DataSet ds = this.Zrodlo.ZapiszCalaBazeDoDataSet())
                        using (MemoryStream tmpMStr = new MemoryStream())
                        {
                            ds.WriteXml(tmpMStr, XmlWriteMode.WriteSchema);
                            m_log.debug("DSET wyjscie full: {0}", tmpMStr);
                        }
                        m_log.debug("KEDU wyjscie: {0}", ioPomoc);
                    }

                }
                catch (Exception exc)
                {
                    // Failures while copying files or logging are logged and swallowed, so the
                    // report already written to the stream is still returned.
                    m_log.ZapiszBlad(exc);
                }
                // The source's connection is cleared after each report, so another report needs a
                // new Start. Rewinding lets the caller read the report from the beginning.
                Zrodlo.Connection = null;
                ioPomoc.Position = 0;
            }
            m_log.Zapisz(enTypZdarzenia.Info, "Baza2KEDU.ZapiszKEDU");

        }

        /// <summary>
        /// Writes one document element named after its table. The order is: the tag with
        /// attributes, identification elements, columns up to the first repeated block, child block
        /// rows, the "X" block, columns from the last repeated block onward, errors, then the
        /// closing tag. For example, with repeated blocks {"III","V"}, the first pass writes blocks
        /// up to III, each child row is written whole, and the last pass writes blocks from V
        /// upward.
        /// </summary>
        private void ZapiszDokumentDoKEDU(DataRow iRowDokument)
        {
            string nazwaTabeli = iRowDokument.Table.TableName;
            KEDUStream.Write("<" + iRowDokument.Table.TableName);
            this.KEDUStream.Write(this.ZapiszAtrybutyDoKEDU(iRowDokument).ToString());
            KEDUStream.WriteLine(">");

            ZapiszPolaSpecjalneDoKEDU(iRowDokument);
            // May return null or an empty array. In that case blokOd stays "" and the first
            // ZapiszKolumnyDoKEDU call uses the upper bound 999, so the whole row is written in
            // one pass.
            string[] blokDaneWielokrotne = Zrodlo.SymbolBlokuWielokrotnego(iRowDokument.Table.TableName);
            string blokOd = "";
            string blokDo = "";
            List<string> lstWielokrotnosci = new List<string>();
            if (blokDaneWielokrotne != null && blokDaneWielokrotne.Length > 0)
            {
                lstWielokrotnosci.AddRange(blokDaneWielokrotne);
                blokOd = blokDaneWielokrotne[0];
                blokDo = blokDaneWielokrotne[blokDaneWielokrotne.Length - 1];
            }
            //REV 2010-12-29 Fix: Gdy nie mamy bloków wielokrotnoœci
            ZapiszKolumnyDoKEDU(iRowDokument, "", blokOd);
            bool hdrOznaczDaneWielokrotneDopiero = true;
            if (blokOd.Length > 0)
            {
                //REV:2007-10-01 K00763 - Rozdzial podrzedny
                DataRow rowBlok;
                do
                {
                    // Each call returns the next child block row of this document. The break stops
                    // the loop before a null row is used.
                    rowBlok = Zrodlo.PobierzBlok(iRowDokument, false);
                    if (rowBlok == null) break;
                    //REV 2010-12-29 Fix: Gdy nie mamy bloków wielokrotnoœci
                    if (hdrOznaczDaneWielokrotneDopiero)
                    {
                        // The "X" block of the document row goes right before the first child row
                        // whose block number is above 9.
                        if (NumerBloku(rowBlok) > 9)
                        {
                            hdrOznaczDaneWielokrotneDopiero = false;
                            ZapiszKolumnyDoKEDU(iRowDokument, "X", "X");
                        }
                    }
                    ZapiszKolumnyDoKEDU(rowBlok, "", "");
                } while (rowBlok != null);
                //REV 2010-12-29 Fix: Gdy nie mamy bloków wielokrotnoœci
                if (hdrOznaczDaneWielokrotneDopiero) ZapiszKolumnyDoKEDU(iRowDokument, "X", "X");
                // Writes the document's remaining columns, from the last repeated block number up
                // to 999.
                ZapiszKolumnyDoKEDU(iRowDokument, blokDo, "");
            }

            // Document-level errors are looked up by GUIDDOKUMENT and written inside stopka.DP
            // before the element closes.
            this.ZapiszBledy("stopka.DP", iRowDokument);

            KEDUStream.WriteLine("</" + iRowDokument.Table.TableName + ">");
            this.KEDUStream.Flush();
        }

        private void ZapiszBledy(string iXmlZnacznik, DataRow iRow)
        {
            System.IO.StringWriter tmpStringWriter = new System.IO.StringWriter();

            bool initSZYKBlad = false;

            // Points the source at the row's own GUID. The header row uses GUIDKEDU and documents
            // use GUIDDOKUMENT. Either column must hold a Guid, or the cast throws.
            // ZapiszMiejscaBledu overwrites this shared GuidDokumentu with each error's GUIDBLAD
            // between BLAD reads.
            if (iRow.Table.TableName == "KEDU") { Zrodlo.GuidDokumentu = (Guid)iRow["GUIDKEDU"]; } else { Zrodlo.GuidDokumentu = (Guid)iRow["GUIDDOKUMENT"]; }

            DataRow rowBlad;
            do
            {
                // Reads BLAD rows until null. The null row yields "" from ZapiszBladDoKEDU, so
                // nothing is written for it.
                rowBlad = Zrodlo.PobierzDane("BLAD", false);

                string t = this.ZapiszBladDoKEDU(rowBlad);
                if (t.Length > 0)
                {
                    // The wrapper element opens only when the first non-empty error arrives, so a
                    // row without errors gets no empty footer element.
                    if (!initSZYKBlad) { initSZYKBlad = true; this.KEDUStream.WriteLine("<" + iXmlZnacznik + ">"); }
                    this.KEDUStream.WriteLine(t);
                }

            } while (rowBlad != null);

            if (initSZYKBlad) this.KEDUStream.WriteLine("</" + iXmlZnacznik + ">");

        }

        private void ZapiszMiejscaBledu(XmlTextWriter iXmlWriter, DataRow iRow)
        {
            System.IO.StringWriter tmpStringWriter = new System.IO.StringWriter();

            // Location rows belong to the error, so the source is keyed by GUIDBLAD before MIEJSCE
            // rows are read.
            Zrodlo.GuidDokumentu = (Guid)iRow["GUIDBLAD"];

            DataRow rowBlad;
            do
            {
                rowBlad = Zrodlo.PobierzDane("MIEJSCE", false);

                string t = this.ZapiszMiejsceBleduDoKEDU(rowBlad);
                if (t.Length > 0)
                {
                    // Each location is written raw into the writer of the open blad element, so it
                    // ends up nested inside that element.
                    iXmlWriter.WriteRaw(t);
                }
            } while (rowBlad != null);
        }

        private string ZapiszMiejsceBleduDoKEDU(DataRow iRow)
        {
            // Returns "" for the null row that ends the reading loop in ZapiszMiejscaBledu.
            if (iRow == null) return "";

            System.IO.StringWriter sw = new System.IO.StringWriter();

            using (System.Xml.XmlTextWriter xmlWrt = new System.Xml.XmlTextWriter(sw))
            {
                xmlWrt.WriteStartElement("miejsce");

                foreach (DataColumn colNrKolumny in iRow.Table.Columns)
                {
                    string strNazwaPola = colNrKolumny.ColumnName;

                    // Key columns and SEGMENT are left out. Every other column becomes a
                    // lower-case child of miejsce.
                    if (strNazwaPola != "GUIDMIEJSCE" && strNazwaPola != "GUIDBLAD" && strNazwaPola != "SEGMENT")
                    {
                        if (strNazwaPola == "ID_BLOKU")
                        {
                            object od = iRow[colNrKolumny.Ordinal];
                            // ID_BLOKU is written only when it is an Int32 above zero. DBNull and
                            // zero are skipped.
                            if (od is Int32 && (Int32)od > 0)
                            {
                                this.ZapiszElementXML(xmlWrt, strNazwaPola.ToLower(), od);
                            }
                        }
                        else if (strNazwaPola == "TYP")
                        {
                            object od = iRow[colNrKolumny.Ordinal];
                            if (od is string)
                            {
                                // TYP holds a number as text. The number selects a member of
                                // enTypDokumentu, and the member's name selects the member of
                                // enTypDokumentuKEDU whose integer is written. Parsing throws if
                                // the text is not a number or the name has no match.
                                enTypDokumentu dt = (enTypDokumentu)Int16.Parse(od.ToString());
                                enTypDokumentuKEDU kt = (enTypDokumentuKEDU)Enum.Parse(typeof(enTypDokumentuKEDU), dt.ToString());
                                this.ZapiszElementXML(xmlWrt, strNazwaPola.ToLower(), (int)kt);
                            }
                        }
                        else
                        {
                            ZapiszElementXML(xmlWrt, strNazwaPola.ToLower(), iRow[colNrKolumny.Ordinal]);
                        }
                    }

                }
                xmlWrt.WriteEndElement();
            }
            return sw.ToString();
        }

        private string ZapiszBladDoKEDU(DataRow rowBlad)
        {
            // Returns "" for the null row that ends the loop in ZapiszBledy.
            if (rowBlad == null) return "";

            System.IO.StringWriter sw = new System.IO.StringWriter();

            XmlTextWriter xmlWrt = new XmlTextWriter(sw);
            xmlWrt.WriteStartElement("blad");

            ZapiszElementXML(xmlWrt, "kod", rowBlad["KOD"]);
            ZapiszElementXML(xmlWrt, "klasa", rowBlad["KLASA"]);
            ZapiszElementXML(xmlWrt, "id_dokumentu", rowBlad["ID_DOKUMENTU"]);
            ZapiszElementXML(xmlWrt, "blok", rowBlad["BLOK"]);
            ZapiszElementXML(xmlWrt, "pole", rowBlad["POLE"]);
            // ID_BLOKU is cast to int, so a non-null value must be an Int32. It is written only
            // when positive.
            if (rowBlad["ID_BLOKU"] != null && rowBlad["ID_BLOKU"] != System.DBNull.Value && (int)rowBlad["ID_BLOKU"] > 0)
            {
                ZapiszElementXML(xmlWrt, "id_bloku", rowBlad["ID_BLOKU"]);
            }
            // When OPIS is empty, the description comes from the message catalog by the numeric
            // KOD. Any exception, such as a non-numeric KOD, is caught and its message is written
            // as the description instead.
            if (rowBlad["OPIS"].ToString() == "")
            {
                string opis;
                try
                { opis = m_KomunikatBledu.Pobierz(int.Parse(rowBlad["KOD"].ToString())); }
                catch (Exception exc)
                { opis = exc.Message; }

                ZapiszElementXML(xmlWrt, "opis", opis);
            }
            else
            { ZapiszElementXML(xmlWrt, "opis", rowBlad["OPIS"]); }

            bool bZapiszMiejscaBledow = SYVAFEN.BAZA2KEDU4_1.Properties.Settings.Default.bZapisujMiejscaBledow;
            // Locations are written only when the bZapisujMiejscaBledow setting is true and the
            // filter is empty or contains the error code.
            if (bZapiszMiejscaBledow && FiltrMiejscBledow.Length > 0 && !FiltrMiejscBledow.Contains(rowBlad["KOD"].ToString()))
            {
                bZapiszMiejscaBledow = false;
            }
            if (bZapiszMiejscaBledow)
            {
                this.ZapiszMiejscaBledu(xmlWrt, rowBlad);
            }

            xmlWrt.WriteEndElement();
            xmlWrt.Flush();
            return sw.ToString();
        }

        private void ZapiszElementXML(XmlWriter iXmlWrt, string nazwa_pola, object dane)
        {
            // Elements whose text is empty are left out. DBNull gives "", so null database values
            // produce no element.
            if (dane.ToString().Length > 0)
            {
                iXmlWrt.WriteStartElement(nazwa_pola);
                iXmlWrt.WriteString(dane.ToString());
                iXmlWrt.WriteEndElement();
            }
        }

        /// <summary>
        /// Builds the attribute text for an element tag, one entry per template column that exists
        /// in the row and has a non-blank value, escaped for XML. For example, ID_BLOKU = 2 gives `
        /// id_bloku="2"`. Callers read the result through ToString.
        /// </summary>
        private System.IO.StringWriter ZapiszAtrybutyDoKEDU(DataRow iRowDokument)
        {
            System.IO.StringWriter tmpStrWriter = new System.IO.StringWriter();
            foreach (string strAtrybut in this.m_ListaAtrybutow.Keys)
            {
                if (iRowDokument.Table.Columns.Contains(strAtrybut))
                {
                    string strWzorzec = this.m_ListaAtrybutow[strAtrybut];
                    string strWartoscAtrybutu = iRowDokument[strAtrybut].ToString();
                    if (strWartoscAtrybutu.Trim().Length > 0)
                    {
                        tmpStrWriter.Write(" " + strWzorzec.Replace("XXX", SecurityElement.Escape(strWartoscAtrybutu)));
                    }
                }
            }
            return tmpStrWriter;
        }

        private void ZapiszPolaSpecjalneDoKEDU(DataRow iRowDokument)
        {
            if (iRowDokument != null)
            {
                System.IO.StringWriter oStrWriterPL = new System.IO.StringWriter();
                System.IO.StringWriter oStrWriterUB = new System.IO.StringWriter();
                string pppp;
                // PL templates go into one buffer. UB templates go into another, except for the
                // three named tables, which get no UB element.
                foreach (string strAtrybut in this.m_ListaPolSpecjalnych.Keys)
                {
                    if (iRowDokument.Table.Columns.Contains(strAtrybut))
                    {
                        string strWzorzec = this.m_ListaPolSpecjalnych[strAtrybut];
                        string strWartoscAtrybutu = iRowDokument[strAtrybut].ToString();
                        if (strWartoscAtrybutu.Length > 0)
                        {
                            pppp = strWzorzec.Replace("XXX", strWartoscAtrybutu);
                            if (strWzorzec.ToLower().StartsWith("<id_pl_dramero"))
                            {
                                oStrWriterPL.Write(pppp);
                            }
                            if (((iRowDokument.Table.TableName != "ZUSDRA") & (iRowDokument.Table.TableName != "ZUSDRA2") & (iRowDokument.Table.TableName != "ZUSRCA2") & strWzorzec.ToLower().StartsWith("<id_ub_dramero")))
                            {
                                oStrWriterUB.Write(pppp);
                            }
                        }
                    }
                }
                // Each group is trimmed and written as identyfikacja.PL or identyfikacja.UB only
                // when it is not empty.
                pppp = oStrWriterPL.ToString().Trim();
                if (pppp.Length > 0) KEDUStream.Write("<identyfikacja.PL>" + pppp + "</identyfikacja.PL>");

                pppp = oStrWriterUB.ToString().Trim();
                if (pppp.Length > 0) KEDUStream.Write("<identyfikacja.UB>" + pppp + "</identyfikacja.UB>");
            }
        }

        private int NumerBloku(DataRow iRowDokument)
        {
            // The block numeral is the second underscore-separated part of the table name, passed
            // to Narzedzia.Rzym2Arab. Names without an underscore give -1.
            string[] nazwa = iRowDokument.Table.TableName.Split('_');
            if (nazwa.Length > 1)
            {
                return Narzedzia.Rzym2Arab(nazwa[1]);
            }
            return -1;
        }

        /// <summary>
        /// Funkcja przepisuje zawarte wewn¹trz tabeli kolumny do pliku wyjœciowego
        /// </summary>
        /// <param name="iRowDokument">Wiersz tabeli pod³¹czonej do schematu</param>
        private void ZapiszKolumnyDoKEDU(DataRow iRowDokument, string iBlokOd, string iBlokDo)
        {
            // A null row writes nothing, so callers can pass rows straight from the data source.
            if (iRowDokument == null) return;

            Stack<string> KrotkiTree = new Stack<string>();

            System.IO.StringWriter tmpStrWriterBlokBuff = new System.IO.StringWriter();
            System.IO.StringWriter tmpStrWriterAtrybutyBlokBuff = new System.IO.StringWriter();

            // An empty bound means no limit on that side: 0 below and 999 above.
            int numBlokOd = 0;
            if (iBlokOd.Length > 0) numBlokOd = Narzedzia.Rzym2Arab(iBlokOd);
            int numBlokDo = 999;
            if (iBlokDo.Length > 0) numBlokDo = Narzedzia.Rzym2Arab(iBlokDo);

            string blokRzyskRZYM;
            bool zapiszPolaSpecBlok = false;

            string[] nazwaTN = iRowDokument.Table.TableName.Split('_');
            bool isBlokWielokrotny = false;

            // A table name containing an underscore marks a child block row. Only such rows can
            // enable identification elements inside each block.
            if (nazwaTN.Length > 1)
            {
                isBlokWielokrotny = true;
            }

            for (int colNrKolumny = 0; colNrKolumny < iRowDokument.Table.Columns.Count; colNrKolumny++)
            {
                DataColumn colKolumna = iRowDokument.Table.Columns[colNrKolumny];
                string XmlTag;

                //przepisanie do pliku wyjœciowego atrybutów
                if (!this.m_ListaAtrybutow.TryGetValue(colKolumna.ColumnName, out XmlTag))
                {
                    //przepisanie do pliku wyjœciowego pól specjalnych
                    if (this.m_ListaPolSpecjalnych.TryGetValue(colKolumna.ColumnName, out XmlTag))
                    {
                        if (colKolumna.ColumnName == "ID_UB_DRAMERO" && isBlokWielokrotny)
                        {
                            zapiszPolaSpecBlok = true;
                        }
                        if (colKolumna.ColumnName == "ID_UB_DRAMERO_STATUS" && isBlokWielokrotny)
                        {
                            zapiszPolaSpecBlok = true;
                        }
                    }
                    else if (colKolumna.ColumnName == "NUMER_SCHEMATU")
                    {
                        //Nie w KEDU
                    }
                    else if (colKolumna.ColumnName == "PODNR_KOMPLETU")
                    {
                        //Nie w KEDU
                    }
                    else
                    {
                        // Only columns with at least one underscore are written. Their first part
                        // is the block numeral, and the rest describes nesting and the field.
                        string[] tableSplit = colKolumna.ColumnName.Split('_');
                        if (tableSplit.Length >= 2)
                        {
                            blokRzyskRZYM = tableSplit[0];

                            int numNrKolumny = Narzedzia.Rzym2Arab(blokRzyskRZYM);


                            // Columns below the range are skipped. The first column above the
                            // range ends the whole method, so columns must be ordered by block
                            // number or later columns are lost.
                            if (numNrKolumny >= numBlokOd)
                            {
                                if ((numNrKolumny > numBlokDo))
                                    return;

                                // Reads all consecutive columns of this block and moves
                                // colNrKolumny to the last of them. The loop's increment then
                                // continues with the next block.
                                System.IO.StringWriter tmStrWrtData = ZapiszPolaDoKEDU(blokRzyskRZYM, 1, iRowDokument, ref colNrKolumny);

                                System.IO.StringWriter tmStrWrtAtrybutyBlok = new System.IO.StringWriter();
                                // Table names without an underscore give -1 here, so document rows
                                // get no block attributes. Child rows with an underscore after
                                // position 3 repeat their attributes on every block.
                                if (iRowDokument.Table.TableName.IndexOf("_") > 3)
                                {
                                    //maj¹ siê pokazaæ w ka¿dym przypadku
                                    tmStrWrtAtrybutyBlok = ZapiszAtrybutyDoKEDU(iRowDokument);
                                }

                                // A block element is written only if it has field data or
                                // attributes, so empty blocks are left out.
                                if (tmStrWrtData.ToString().Length > 0 || tmStrWrtAtrybutyBlok.ToString().Length > 0)
                                {
                                    KEDUStream.Write("<" + blokRzyskRZYM);
                                    if (tmStrWrtAtrybutyBlok.ToString().Length > 0)
                                    {
                                        KEDUStream.Write(tmStrWrtAtrybutyBlok.ToString());
                                    }
                                    KEDUStream.Write(">");

                                    // Set once an ID_UB_DRAMERO or ID_UB_DRAMERO_STATUS column is passed
                                    // in a row whose table name has an underscore; the
                                    // identification elements then go inside every later block
                                    // element of that row.
                                    if (zapiszPolaSpecBlok)
                                    {
                                        ZapiszPolaSpecjalneDoKEDU(iRowDokument);
                                    }

                                    KEDUStream.Write(tmStrWrtData.ToString());

                                    KEDUStream.WriteLine("</" + blokRzyskRZYM + ">"); // blok

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Funkcja przepisuje dany blok do pliku wyjœciowego w postaci zrozumia³ej przez XML-a
        /// </summary>
        /// <param name="blokRzym">Rzymska nazwa bloku</param>
        /// <param name="poziom">Definiuje poziom bloku</param>
        private System.IO.StringWriter ZapiszPolaDoKEDU(string blokRzym, int poziom, DataRow iRowDokument, ref int idxKolumny)
        {
            // Recursive: poziom is the 1-based part of the column name that must equal blokRzym.
            // Columns are read while they match. On the first column that does not match, or that
            // has too few parts, the index steps back one so the caller's increment lands on it.
            // For example, "II_1","II_A_1","II_A_2","III_1" with blokRzym "II" give
            // <p1/><A><p1/><p2/></A> and stop on "III_1".
            System.IO.StringWriter tmpStringWriter = new System.IO.StringWriter();
            XmlTextWriter xmlWrt = new XmlTextWriter(tmpStringWriter);

            for (; idxKolumny < iRowDokument.Table.Columns.Count; idxKolumny++)
            {
                DataColumn colKolumna = iRowDokument.Table.Columns[idxKolumny];

                string[] nazwaKol = colKolumna.ColumnName.Split('_');


                if (poziom >= nazwaKol.Length)
                {
                    idxKolumny--;
                    return tmpStringWriter;
                }
                if (nazwaKol[poziom - 1] != blokRzym)
                {
                    idxKolumny--;
                    return tmpStringWriter;
                }

                // A column with exactly poziom + 1 parts is a leaf. Its last part, prefixed with
                // "p", names the element holding the value. Empty values are left out.
                if ((poziom == (nazwaKol.Length - 1)))
                {
                    //OSTANI POZIOM - dodaje dane do pliku xml
                    string danePola = PobierzDanePola(iRowDokument, colKolumna.ColumnName);
                    if (danePola.Length > 0)
                    {
                        string tagBlokuRzym = "p" + nazwaKol[poziom];
                        xmlWrt.WriteStartElement(tagBlokuRzym);
                        xmlWrt.WriteValue(danePola);
                        xmlWrt.WriteEndElement();
                    }
                }
                else
                {
                    //kolejny podpoziom - idŸ w g³¹b
                    System.IO.StringWriter podBlok = ZapiszPolaDoKEDU(nazwaKol[poziom], poziom + 1, iRowDokument, ref idxKolumny);

                    if (podBlok.ToString().Length > 0)
                    {
                        string nazwaTaguBloku;
                        if (char.IsDigit(nazwaKol[poziom][0]))
                        {
                            nazwaTaguBloku = "p" + nazwaKol[poziom];
                        }
                        else
                        {
                            nazwaTaguBloku = nazwaKol[poziom];
                        }
                        xmlWrt.WriteStartElement(nazwaTaguBloku);
                        xmlWrt.WriteRaw(podBlok.ToString());
                        xmlWrt.WriteEndElement();
                    }
                }
            }
            xmlWrt.Flush();

            return tmpStringWriter;
        }

        private string PobierzDanePola(DataRow iRowDokument, string iKolumna)
        {
            // Sprawdza poprawnoœci wpisanej liczby - jak zwyk³a liczba - zmienia przecinek na kropkê wr stringu, jak tek - wpisuje na plik tak jak jest (" 12")
            
            object ppppValue = iRowDokument[iKolumna];
            DataColumn ppppColumn = iRowDokument.Table.Columns[iKolumna];
            string version = iRowDokument.Table.TableName;

            // DBNull becomes "", which makes the callers leave out the element.
            if (ppppValue is DBNull)
            {
                return "";
            }
            var xsde = (System.Xml.Schema.XmlSchemaElement)null;
            object val;

            // Only dates and 16- or 32-bit integers check the schema. The key is AktualnaWersja,
            // the table name without its last "_" suffix, and the column name. For example, table
            // "ABC_II" and column "III_1" give "<version>_ABC_III_1".
            if (ppppValue is DateTime || ppppValue is Int32 || ppppValue is Int16)
            {
                version = iRowDokument.Table.TableName;
                if (version.LastIndexOf("_") > 0)
                {
                    version = version.Remove(version.LastIndexOf("_"));
                }
                string indeks = m_XmlInfo.AktualnaWersja + "_" + version + "_" + ppppColumn.ColumnName;
                m_XmlInfo.SchematKEDU.TryGetValue(indeks, out val);
                if (val is System.Xml.Schema.XmlSchemaElement)
                {
                    xsde = (System.Xml.Schema.XmlSchemaElement)val;
                }
            }
            if (ppppValue is DateTime)
            {
                DateTime dt = (DateTime)ppppValue;

				if ( xsde != null )
				{
					// Schema types for month or year fields shorten the date to yyyy-MM or yyyy.
					if (xsde.SchemaTypeName.Name == "t_Data_MMRRRR_6")
					{
						return dt.ToString("yyyy-MM");
					}
					if (xsde.SchemaTypeName.Name == "t_Data_RRRR_4" || xsde.SchemaTypeName.Name == "t_Data_RRRR_2003_4" || xsde.SchemaTypeName.Name == "t_Data_RRRR_2009_4" )
					{
						return dt.ToString("yyyy");
					}
				}
                // Otherwise a date at midnight is written without a time, and any other date as
                // yyyy-MM-ddTHH:mm:ss.
                if (dt.TimeOfDay.Ticks == 0)
                {
                    return dt.ToString("yyyy-MM-dd");
                }
                else
                {
                        return dt.ToString("yyyy-MM-ddTHH:mm:ss");
                }
            }
            if (ppppValue is Int32 || ppppValue is Int16)
            {
                int li = ppppValue is Int32 ? (Int32)ppppValue : (Int16)ppppValue;
				if ( xsde != null )
				{
					// These identifier types are zero-padded: 7 becomes "07" for the two-digit
					// types and "007" for t_IdentZgl_3.
					if (xsde.SchemaTypeName.Name == "t_IdentDeklRap_2" || xsde.SchemaTypeName.Name == "t_IdentInf_2")
					{
						return li.ToString("00");
					}
					if (xsde.SchemaTypeName.Name == "t_IdentZgl_3")
					{
						return li.ToString("000");
					}
				}
                return li.ToString();
            }
            if (ppppValue is Decimal)
            {
                decimal ld = (Decimal)ppppValue;
                // Decimals always get two decimals with a dot, independent of culture. For
                // example, 1234.5 becomes "1234.50".
                return ld.ToString("0.00", CultureInfo.InvariantCulture);
            }
            // All other types use their own ToString under the current culture.
            return ppppValue.ToString();
        }
    }
}
