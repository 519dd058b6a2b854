/*
 * Holds a month and year as two linked strings in the base class fields: the internal KEDU form
 * MMyyyy and the XML form yyyy-MM. Each property setter resets Pusty, KorektaPola and both backing
 * fields, then converts between the forms by moving substrings. It checks the XML form with
 * DateTime.TryParseExact against yyyy-MM. Input that fails the check empties both forms and is
 * kept raw in KorektaPola. A non-blank KEDU value of the wrong length throws after KorektaPola is
 * recorded.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
/// \ingroup PolaXML
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Data w formacie MMRRRR
    /// </summary>
    [ComDefaultInterface(typeof(IPole))]
    [ComVisible(true)]
    [Guid("AC201206-6479-4430-896A-3928A09F0019")]
    public class T_DATA_MMRRRR : DanePola, IPole_DataMMRRRR
    {
        /// <summary>
        /// Tworzy pole obsługujące datę w formacie MMRRRR 
        /// </summary>
        /// <param name="i_dlugosc">Dlugosc w znakach</param>
        /// <param name="i_nr">Logiczny numer pola</param>
        /// <param name="i_nrSegmentu">Numer segmenut na formularzu</param>
        /// <param name="i_nrWPodbloku">Numer wewnątrz bloku</param>
        /// <param name="i_symbolPodbloku"></param>
        public T_DATA_MMRRRR(short i_dlugosc, short i_nr, short i_nrSegmentu, short i_nrWPodbloku, string i_symbolPodbloku)
            : base(i_dlugosc, i_nr, i_nrSegmentu, i_nrWPodbloku, i_symbolPodbloku)
        {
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

            // Null or all-whitespace input leaves the field empty and records no correction.
            if (i_sgml == null)
            {
                return;
            }
            if (i_sgml.Trim().Length == 0)
            {
                return;
            }

            // Positions are fixed, so the input must be exactly Dlugosc characters. Leading or
            // trailing spaces count toward the length, because only the blank test trims.
            if (i_sgml.Length != Dlugosc)
            {
                KorektaPola = tmpVal;
                throw new Exception("Nieprawdłowa długość danych SGML");
            }
            m_wartoscPolaKEDU = i_sgml;

            // Characters 0-1 are the month and 2-5 the year, so MMyyyy becomes yyyy-MM.
            m_wartoscPolaXML = i_sgml.Substring(2, 4) + "-" + i_sgml.Substring(0, 2);

            DateTime dummyDate;
            // A month outside 01-12 or non-digit characters fail here, and the field is emptied.
            if (DateTime.TryParseExact(m_wartoscPolaXML, "yyyy-MM",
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
            // The XML input is trimmed before use, but KorektaPola still receives the untrimmed
            // original held in tmpVal.
            i_xml = i_xml == null ? null : i_xml.Trim();
            if (i_xml == null)
            {
                return;
            }
            if (i_xml.Length == 0)
            {
                return;
            }
            Pusty = false;
            var tmpval = i_xml;
            // A value longer than six characters is read as yyyy-MM and reordered to MMyyyy. A
            // shorter one is copied unchanged and left to the check below.
            if (tmpval.Length > 6)
            {
                tmpval = tmpval.Substring(5, 2) + tmpval.Substring(0, 4);
            }
            m_wartoscPolaKEDU = tmpval;
            m_wartoscPolaXML = i_xml;
            DateTime dummyDate;
            if (DateTime.TryParseExact(m_wartoscPolaXML, "yyyy-MM",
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
        /// The typed interface's Wartosc is this object itself, so it always reflects the latest
        /// assignment.
        /// </summary>
        IPole_DataMMRRRR IPole_DataMMRRRR.Wartosc
        {
            get
            {
                return this;
            }
        }
    }
}
/// @} <!-- KONIEC NOWEJ TEMATYKI -->
