/*
 * Reads one country's saved trusted list from the folder in Parametry.Magazyn.Katalog and exposes
 * it as text. The constructor validates the two-letter code, and Wczytaj must be called before any
 * property, because every property reads the loaded document. Elements are matched by
 * local-name(), so any namespace prefix is accepted. Uslugi flattens providers and their services
 * into one row per service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using SYVAFEN.KSIZUS.TSL.Definicje;

namespace SYVAFEN.KSIZUS.TSL
{
    /// <summary>A saved trusted list (ETSI TS 119 612) of one country, read from the TSL folder.</summary>
    public class Lista : IListaInfo
    {
        private readonly string kraj;
        private XmlDocument dokument;

        public Lista(string krajKod)
        {
            // The code must be exactly two characters; "pl" is accepted and becomes "PL".
            if (string.IsNullOrEmpty(krajKod) || krajKod.Length != 2)
                throw new ArgumentException("Nieprawidłowy kod kraju: " + krajKod);
            kraj = krajKod.ToUpper();
        }

        public string Plik
        {
            // With Katalog null the path is just "PL.xml", relative to the current directory.
            get { return Path.Combine(Parametry.Magazyn.Katalog ?? "", kraj + ".xml"); }
        }

        public Lista Wczytaj()
        {
            if (!File.Exists(Plik)) throw new FileNotFoundException("Brak listy TSL kraju " + kraj + " w repozytorium.", Plik);
            var d = new XmlDocument();
            d.Load(Plik);
            // Only the root's local name is checked; its namespace is not.
            if (d.DocumentElement == null || d.DocumentElement.LocalName != "TrustServiceStatusList")
                throw new Exception("Plik nie zawiera listy TSL: " + Plik);
            // The field is set only after the check passes, so a failed load leaves any earlier
            // document in place.
            dokument = d;
            return this;
        }

        private string Pole(string xpath)
        {
            if (dokument == null) throw new InvalidOperationException("Lista TSL nie została wczytana.");
            // Searches only under the root's SchemeInformation child; a missing element yields ""
            // rather than null.
            XmlNode n = dokument.SelectSingleNode("/*/*[local-name()='SchemeInformation']/" + xpath);
            return n == null ? "" : n.InnerText.Trim();
        }

        public string Kraj { get { return Pole("*[local-name()='SchemeTerritory']"); } }
        /// <summary>
        /// [1] takes the first Name, so only one of several names is returned.
        /// </summary>
        public string Wystawca { get { return Pole("*[local-name()='SchemeOperatorName']/*[local-name()='Name'][1]"); } }
        public string Typ { get { return Pole("*[local-name()='TSLType']"); } }
        public string Wersja { get { return Pole("*[local-name()='TSLVersionIdentifier']"); } }
        public string Numer { get { return Pole("*[local-name()='TSLSequenceNumber']"); } }
        public string DataOpublikowania { get { return Pole("*[local-name()='ListIssueDateTime']"); } }
        public string DataWaznosci { get { return Pole("*[local-name()='NextUpdate']/*[local-name()='dateTime']"); } }

        /// <summary>Services of the list: provider, service name, service type, status.</summary>
        public List<string[]> Uslugi
        {
            get
            {
                var wynik = new List<string[]>();
                // Requires Wczytaj first; providers are searched anywhere in the document.
                foreach (XmlNode tsp in dokument.SelectNodes("//*[local-name()='TrustServiceProvider']"))
                {
                    // A provider without a TSPName/Name gets "" in the provider column.
                    XmlNode nazwa = tsp.SelectSingleNode(".//*[local-name()='TSPName']/*[local-name()='Name']");
                    // A provider with no ServiceInformation adds no rows.
                    foreach (XmlNode sv in tsp.SelectNodes(".//*[local-name()='ServiceInformation']"))
                    {
                        // Reads relative to the current service node; missing elements give "".
                        Func<string, string> t = x => { XmlNode n = sv.SelectSingleNode(x); return n == null ? "" : n.InnerText.Trim(); };
                        wynik.Add(new[] { nazwa == null ? "" : nazwa.InnerText.Trim(), t("*[local-name()='ServiceName']/*[local-name()='Name']"),
                            t("*[local-name()='ServiceTypeIdentifier']"), t("*[local-name()='ServiceStatus']") });
                    }
                }
                return wynik;
            }
        }
    }
}
