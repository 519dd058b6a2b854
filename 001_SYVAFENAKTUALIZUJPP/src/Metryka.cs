/*
 * Wraps an XML metric document that is loaded lazily from a file path or a stream. Its root
 * element's namespace is registered under the prefix "k" so XPath queries can match elements in
 * it. It reads the metric version and turns the komponent elements into a DataTable.
 */
using System;
using System.Xml;
using System.Data;

namespace SYVAFEN.AKTUALIZUJ.PP
{
    class Metryka
    {
        private string fileName;
        private System.IO.Stream fileStream;
        private XmlDocument docMetryka;
        private XmlNamespaceManager docMetrykaNSM;

        public Metryka(string fileName)
        {
            this.fileName = fileName;
        }

        public Metryka(System.IO.Stream fileStream)
        {
            this.fileStream = fileStream;
        }

        public XmlDocument DocMetryka
        {
            // The getter loads the document on first access.
            get { Init(); return docMetryka; }
            set { docMetryka = value; }
        }

        private void Init()
        {
            // Loads only once; a file name takes precedence over the stream.
            if (docMetryka == null)
            {
                docMetryka = new XmlDocument();
                if (fileName != null)
                    docMetryka.Load(fileName);
                else
                    docMetryka.Load(fileStream);
                docMetrykaNSM = new XmlNamespaceManager(docMetryka.NameTable);
                // Binds "k" to the root element's namespace, so the "k:" XPath queries below match
                // elements in that namespace.
                docMetrykaNSM.AddNamespace("k", docMetryka.DocumentElement.NamespaceURI);
            }

        }

        public String PobierzWersjeMetryki()
        {
            {
                // Takes the first wersja_metryki anywhere in the document and returns "" when
                // there is none.
                XmlNode nodeWM =
                    DocMetryka.SelectSingleNode("//k:wersja_metryki", docMetrykaNSM);
                if (nodeWM != null)
                    return nodeWM.InnerText;
                else
                    return "";
            }
        }

        public DataTable pobierzListePlikow()
        {
            // Each komponent element is read into the same DataSet, so rows accumulate in one
            // "komponent" table. With no components, Tables["komponent"] returns null.
            XmlNodeList list = DocMetryka.SelectNodes("//k:komponent", docMetrykaNSM);
            DataSet ds = new DataSet();
            foreach (XmlNode nodeKomponent in list)
            {
                ds.ReadXml(new System.IO.StringReader(nodeKomponent.OuterXml));
            }
            DataTable t = ds.Tables["komponent"];
            return t;
        }
    }
}
