/*
 * Wraps a document given in one of four forms: file path, byte buffer, stream or XmlDocument. It
 * records in TrybWymianyDanych which form was used, so a consumer can switch on that mode and read
 * the matching property. Each data constructor sets one source and its mode. Only the
 * parameterless constructor sets TypDane, marking both mode and type as BRAK.
 */
using System.IO;
using System.Xml;

namespace SYVAFEN.UZAL
{
    public class EDokument
    {
        private TrybObslugi tTrybObslugi;
        private TypDanych tTypDane;
        private string sSciezkaDoPliku;
        private Stream strStrumienDanych;
        private byte[] byBuforDanych;
        private XmlDocument xDokumentXML;

        public string SciezkaDoPliku { get => sSciezkaDoPliku; set => sSciezkaDoPliku = value; }
        public byte[] BuforDanych { get => byBuforDanych; set => byBuforDanych = value; }
        public Stream StrumienDanych { get => strStrumienDanych; set => strStrumienDanych = value; }
        public TypDanych TypDane { get => tTypDane; set => tTypDane = value; }
        public TrybObslugi TrybWymianyDanych { get => tTrybObslugi; set => tTrybObslugi = value; }
        /// <summary>
        /// The setters are plain, so assigning a source afterwards does not change
        /// TrybWymianyDanych; only the constructors' loaders set the mode.
        /// </summary>
        public XmlDocument DokumentXML { get => xDokumentXML; set => xDokumentXML = value; }

        public EDokument()
        {
            tTrybObslugi = TrybObslugi.BRAK;
            tTypDane = TypDanych.BRAK;
        }

        public EDokument(string strSciezkaDoPliku)
        {
            this.WczytajPlik(strSciezkaDoPliku);
        }

        /// <summary>
        /// The array is stored by reference, not copied, so later changes to it by the caller show
        /// through.
        /// </summary>
        public EDokument(byte[] bufor)
        {
            this.WczytajDane(bufor);
        }

        /// <summary>
        /// The stream is kept as given and is not read, rewound or disposed here; its position and
        /// lifetime stay with the caller.
        /// </summary>
        public EDokument(Stream str)
        {
            this.WczytajStrumien(str);
        }

        public EDokument(XmlDocument doc)
        {
            this.WczytajDane(doc);
        }

        private void WczytajStrumien(Stream str)
        {
            this.TrybWymianyDanych = TrybObslugi.STRUMIEN;
            this.StrumienDanych = str;
        }

        private void WczytajPlik(string strSciezkaDoPliku)
        {
            this.TrybWymianyDanych = TrybObslugi.SCIEZKA;
            this.SciezkaDoPliku = strSciezkaDoPliku;
        }

        private void WczytajDane(byte[] bufor)
        {
            this.TrybWymianyDanych = TrybObslugi.BUFOR;
            this.BuforDanych = bufor;
        }

        private void WczytajDane(XmlDocument doc)
        {
            this.TrybWymianyDanych = TrybObslugi.XMLDOKUMENT;
            this.xDokumentXML = doc;
        }
    }
}
