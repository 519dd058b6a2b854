/*
 * Opens a KEDU XML document from a file or a caller's stream as a forward-only reader that is
 * validated against XSD schemas. Start loads the parser configuration and the schema set listed in
 * it, then creates the reader. Callers then step through nodes with Nastepny and through
 * attributes with PierwszyAtrybut and NastepnyAtrybut, and read the current node through the
 * properties. Every property and navigation method uses the same Reader, so Start must succeed
 * first; until then they throw NullReferenceException.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.PARSER;
using SYVAFEN.LOGOWANIE;

namespace SYVAFEN.PARSERKEDU32
{
    public class ParserKEDU : IParserKEDU
    {
        #region Składowe

        private LOG log = new LOG();

        /// <summary>
        /// Replaced on every call to Start. The previous reader is not disposed here.
        /// </summary>
        private XmlReader m_Reader;
        public XmlReader Reader
        {
            get { return m_Reader; }
            set { m_Reader = value; }
        }
        public String Nazwa { get { return Reader.Name; } }
        public XmlNodeType TypElementu { get { return Reader.NodeType; } }
        /// <summary>
        /// Leading and trailing whitespace is removed, so a whitespace-only text node yields an
        /// empty string.
        /// </summary>
        public String Wartosc { get { return Reader.Value.Trim(); } }
        public Type WartoscTyp { get { return Reader.ValueType; } }
        public bool MaAtrybuty { get { return Reader.HasAttributes; } }

        #endregion


        #region Nawigacja atrybutami

        /// <summary>
        /// Returns false and leaves the position unchanged when the current node has no attributes.
        /// </summary>
        public bool PierwszyAtrybut()
        {
            return Reader.MoveToFirstAttribute();
        }
        public bool NastepnyAtrybut()
        {
            return Reader.MoveToNextAttribute();
        }

        #endregion


        #region Nawigacja elementami

        /// <summary>
        /// Returns false at the end of the document. A schema error raised during the read surfaces
        /// here as an exception.
        /// </summary>
        public bool Nastepny()
        {
            return Reader.Read();
        }

        #endregion


        #region Startowanie

        /// <summary>
        /// Only schema-validation events reach this handler. An error is logged and rethrown, so
        /// reading stops at the first invalid node. A warning is only logged, and reading
        /// continues.
        /// </summary>
        private void settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            string lKomunikat = e.Message;
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    {
                        log.Zapisz(enTypZdarzenia.Blad, lKomunikat);
                        throw new XmlSchemaValidationException(lKomunikat);
                    }
                default:
                    {
                        log.Zapisz(enTypZdarzenia.Informacja, lKomunikat);
                        break;
                    }
            }
        }
        private void Inicjuj(Stream iStreamKEDU, bool iZamknijStrumien = false)
        {
            log.ZapiszWejscie();
            //wczytanie pliku parserów
            DataSet lDataSet = new DataSet();
            string lPathParseryKEDU = Path.Combine(Ustawienia.DANE, Ustawienia.ParseryKEDU);
            log.Zapisz(enTypZdarzenia.Debug, "pathParseryKEDU", lPathParseryKEDU);
            lDataSet.ReadXml(lPathParseryKEDU);
            // The table is named after the runtime type's full name, so a derived class would look
            // for its own table in the same file.
            string nazwaTabeli = this.GetType().FullName;
            DataTable lDataTable = lDataSet.Tables[nazwaTabeli];
            if (lDataTable == null)
            {
                throw new Exception("Błędny plik konfiguracyjny parserów. Brak tablicy - " + nazwaTabeli + " ");
            }
            if (lDataTable.Rows.Count == 0)
            {
                throw new Exception("Błędny plik konfiguracyjny parserów. Brak wpisów dla tablicy - " + nazwaTabeli + " ");
            }

            //Wczytanie wszystkich schematów xsd komunikatu KEDU
            XmlSchemaSet lEduschemas = new XmlSchemaSet();
            // With no resolver, includes and imports inside the schemas are not fetched.
            lEduschemas.XmlResolver = null;

            var xmlReaderSettings = new XmlReaderSettings();
            xmlReaderSettings.XmlResolver = null;

            xmlReaderSettings.ValidationType = ValidationType.Schema;
            // The stored int is cast directly to the flag enum, so any combination of bits set in
            // the configuration is used as is.
            var ls = Properties.Settings.Default.ValidationFlags;
            xmlReaderSettings.ValidationFlags = (XmlSchemaValidationFlags)ls;
            xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(settings_ValidationEventHandler);

            xmlReaderSettings.DtdProcessing = DtdProcessing.Parse;
            xmlReaderSettings.MaxCharactersFromEntities = 10000000;
            xmlReaderSettings.Schemas = lEduschemas;
            // A file opened by Start(string) is closed together with the reader.
            xmlReaderSettings.CloseInput = iZamknijStrumien;

            // These plain settings, with no validation, are used only to read the schema files
            // themselves.
            var xmlSettings = new XmlReaderSettings();
            xmlSettings.XmlResolver = null;
            xmlSettings.DtdProcessing = DtdProcessing.Parse;
            xmlSettings.MaxCharactersFromEntities = 10000000;

            log.Zapisz(enTypZdarzenia.Informacja, "Wczytujemy schematy XSD");
            // Each row gives a schema path relative to Ustawienia.DANE and its target namespace. A
            // missing or invalid file throws and aborts initialisation.
            foreach (DataRow row in lDataTable.Rows)
            {
                string lXsd = row["XSD"].ToString();
                string lNamespace = row["NAMESPACE"].ToString();
                log.Zapisz(enTypZdarzenia.Debug, "schemat", lXsd);
                log.Zapisz(enTypZdarzenia.Debug, "lNamespace", lNamespace);

                string plikSchematu = Path.Combine(Ustawienia.DANE, lXsd);
                log.Zapisz(enTypZdarzenia.Debug, "plikSchematu", plikSchematu);

                using (var eduReader = XmlReader.Create(plikSchematu, xmlSettings))
                    lEduschemas.Add(lNamespace, eduReader);
            }

            // Created only after the loop has filled the schema set that these settings point to.
            Reader = XmlReader.Create(iStreamKEDU, xmlReaderSettings);
            log.ZapiszWyjscie();
        }
        public void Start(string iNazwaPliku)
        {
            log.ZapiszWejscie(iNazwaPliku);
            // FileShare.ReadWrite lets other processes keep the file open for writing while it is
            // parsed.
            FileStream lStreamKEDU = File.Open(iNazwaPliku, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                Inicjuj(lStreamKEDU, true);
            }
            catch
            {
                // If initialisation fails, no reader owns the stream, so it is closed here before
                // the exception is rethrown.
                lStreamKEDU.Dispose();
                throw;
            }
            log.ZapiszWyjscie();
        }
        /// <summary>
        /// The caller keeps ownership of the stream. CloseInput stays false, so disposing the
        /// reader leaves the stream open.
        /// </summary>
        public void Start(Stream iStreamKEDU)
        {
            log.ZapiszWejscie();
            Inicjuj(iStreamKEDU);
            log.ZapiszWyjscie();
        }
        #endregion
    }
}
