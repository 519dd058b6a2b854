/*
 * Holds a year as the same text in both representations kept in the base class fields, KEDU and
 * XML. Either property setter resets Pusty, KorektaPola and both backing fields, copies the input
 * into both, and accepts it only if DateTime.TryParseExact reads it with the yyyy format. Rejected
 * input leaves both forms empty with Pusty true and the raw text in KorektaPola. A non-blank KEDU
 * value whose length differs from Dlugosc throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
/// \ingroup PolaXML
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Data w formacie RRRR
    /// </summary>
    [Guid("AC201206-6479-4430-896A-3928A09F0021")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPole))]
    public class T_DATA_RRRR : DanePola, IPole_DataRRRR
    {
        /// <summary>
        /// Tworzy pole obsługujące datę w formacie RRRR 
        /// </summary>
        /// <param name="i_dlugosc">Dlugosc w znakach</param>
        /// <param name="i_nr">Logiczny numer pola</param>
        /// <param name="i_nrSegmentu">Numer segmenut na formularzu</param>
        /// <param name="i_nrWPodbloku">Numer wewnątrz bloku</param>
        /// <param name="i_symbolPodbloku"></param>
        public T_DATA_RRRR(short i_dlugosc, short i_nr, short i_nrSegmentu, short i_nrWPodbloku, string i_symbolPodbloku)        
            : base(i_dlugosc, i_nr, i_nrSegmentu, i_nrWPodbloku, i_symbolPodbloku)
        {                        
        }

        /// <summary>
        /// Wartosc on the typed interface is this object itself, so reads through it see the latest
        /// assignment.
        /// </summary>
        IPole_DataRRRR IPole_DataRRRR.Wartosc
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Reprezentacja wewnetrzna
        /// </summary>
        public new string KEDU
        {
            get
            {
                return base.KEDU;
            }
            set
            {
                // Setting KEDU also refreshes XML, since the conversion writes both backing
                // fields.
                KonwertujSGML2XML(value);
            }
        }
        /// <summary>
        /// Reprezentacja XML pola
        /// </summary>
        public new string XML
        {
            get
            {
                return base.XML;
            }
            set
            {
                KonwertujXML2SGML(value);
            }
        }
        /// <summary>
        /// Konwertuje reprezentację wewnętrzmą pola (SGML) na reprezentację XML
        /// </summary>
        /// <param name="i_sgml"></param>
        private void KonwertujSGML2XML(string i_sgml)
        {
            Pusty = true;
            string tmpVal = i_sgml;
            KorektaPola = null;
            m_wartoscPolaXML = "";
            m_wartoscPolaKEDU = "";

            // Null or all-whitespace input leaves the field empty without recording a correction.
            if (i_sgml == null)
            {
                return;
            }
            if (i_sgml.Trim().Length == 0)
            {
                return;
            }

            // The length check uses the untrimmed input, so a value padded with spaces throws
            // after KorektaPola is set.
            if (i_sgml.Length != this.Dlugosc)
            {
                KorektaPola = tmpVal;
                throw new Exception("Nieprawdłowa długość danych SGML");
            }
            m_wartoscPolaKEDU = i_sgml;

            // No reordering is needed for a year; both forms hold identical text.
            m_wartoscPolaXML = i_sgml;

            DateTime dummyDate;
            // The exact yyyy pattern rejects text that is not a plain year, such as letters, and
            // then the field is emptied.
            if (DateTime.TryParseExact(m_wartoscPolaXML, "yyyy",
            CultureInfo.CurrentCulture, DateTimeStyles.None, out dummyDate))
            {
                Pusty = false;
            }
            else
            {
                Pusty = true;
                m_wartoscPolaKEDU = "";
                m_wartoscPolaXML = "";
                KorektaPola = tmpVal;
            }

        }

        /// <summary>
        /// Konwertuje reprezentację XML pola na reprezentację wewnętrznąs (SGML)
        /// </summary>
        /// <param name="i_xml"></param>
        private void KonwertujXML2SGML(string i_xml)
        {
            Pusty = true;
            var tmpVal = i_xml;
            KorektaPola = null;
            m_wartoscPolaXML = "";
            m_wartoscPolaKEDU = "";
            // XML input is trimmed first, unlike the KEDU path, so surrounding spaces are
            // tolerated here. KorektaPola still gets the untrimmed original.
            i_xml = i_xml == null ? null : i_xml.Trim();
            if (i_xml == null)
            {
                return;
            }
            if (i_xml.Length == 0)
            {
                return;
            }
            // Pusty is cleared provisionally; the yyyy check below sets its final value.
            Pusty = false;
            m_wartoscPolaKEDU = i_xml;
            m_wartoscPolaXML = i_xml;
            DateTime dummyDate;
            if (DateTime.TryParseExact(m_wartoscPolaXML, "yyyy",
            CultureInfo.CurrentCulture, DateTimeStyles.None, out dummyDate))
            {
                Pusty = false;
            }
            else
            {
                Pusty = true;
                m_wartoscPolaKEDU = "";
                m_wartoscPolaXML = "";
                KorektaPola = tmpVal;
            }

        }

    }
}
/// @} <!-- KONIEC NOWEJ TEMATYKI -->
