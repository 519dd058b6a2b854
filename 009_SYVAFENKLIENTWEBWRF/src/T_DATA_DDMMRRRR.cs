/*
 * Holds a full date as two linked strings in the base class fields: the internal KEDU form
 * ddMMyyyy and the XML form yyyy-MM-dd. Assigning either property runs a private conversion that
 * first resets Pusty, KorektaPola and both backing fields. It then rebuilds both forms by
 * reordering substrings and validates the XML form with DateTime.TryParseExact. A value that fails
 * validation leaves both forms empty, Pusty true and the raw input in KorektaPola. A KEDU value
 * whose length differs from Dlugosc throws instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
/// \ingroup PolaXML
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Data w formacie DDMMRRRR
    /// </summary>
    [ComDefaultInterface(typeof(IPole))]
    [ComVisible(true)]
    [Guid("AC201206-6479-4430-896A-3928A09F0018")]
    public class T_DATA_DDMMRRRR : DanePola, IPole_DataDDMMRRRR
    {
        /// <summary>
        /// Tworzy pole obsługujące datę w formacie DDMMRRRR 
        /// </summary>
        /// <param name="i_dlugosc">Dlugosc w znakach</param>
        /// <param name="i_nr">Logiczny numer pola</param>
        /// <param name="i_nrSegmentu">Numer segmenut na formularzu</param>
        /// <param name="i_nrWPodbloku">Numer wewnątrz bloku</param>
        /// <param name="i_symbolPodbloku"></param>
        public T_DATA_DDMMRRRR(short i_dlugosc, short i_nr, short i_nrSegmentu, short i_nrWPodbloku, string i_symbolPodbloku)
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
                // Setting XML also rebuilds KEDU, so the two forms are always written together.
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

            // Null or blank input simply leaves the field cleared and empty, with no correction
            // recorded.
            if (i_sgml == null)
            {
                return;
            }
            if (i_sgml.Trim().Length == 0)
            {
                return;
            }

            // The reordering below depends on fixed positions, so the length must match Dlugosc
            // exactly. By the time the exception is thrown, the field is already cleared and
            // KorektaPola holds the input.
            if (i_sgml.Length != this.Dlugosc)
            {
                KorektaPola = tmpVal;
                throw new Exception("Nieprawdłowa długość danych SGML");
            }
            m_wartoscPolaKEDU = i_sgml;

            // Characters 0-1 are the day, 2-3 the month and 4-7 the year, so ddMMyyyy becomes
            // yyyy-MM-dd.
            m_wartoscPolaXML = i_sgml.Substring(4, 4) + "-"+i_sgml.Substring(2,2)+"-"+i_sgml.Substring(0,2);

            DateTime dummyDate;
            // Validating the rebuilt XML form rejects impossible values such as month 13 or a day
            // past the month's end, even when the length was right.
            if (DateTime.TryParseExact(m_wartoscPolaXML, "yyyy-MM-dd",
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
            string tmpVal = i_xml;
            KorektaPola = null;
            m_wartoscPolaXML = "";
            m_wartoscPolaKEDU = "";

            if (i_xml == null)
            {
                return;
            }
            // Unlike the KEDU path, only null or zero length counts as empty here. Whitespace goes
            // on to validation and fails there.
            if (i_xml.Length == 0)
            {
                return;
            }
            // Pusty is set provisionally; the validation below decides its final value.
            Pusty = false;
            var tmpval = i_xml;
            if (tmpval.Length == 10)
            {
                // Only a ten-character value is reordered, from yyyy-MM-dd into ddMMyyyy. Any
                // other length is copied as is and left to the parse below.
                tmpval = tmpval.Substring(8, 2) + tmpval.Substring(5, 2) + tmpval.Substring(0, 4);
            }
            m_wartoscPolaKEDU = tmpval;
            m_wartoscPolaXML = i_xml;
            DateTime dummyDate;
            if (DateTime.TryParseExact(m_wartoscPolaXML, "yyyy-MM-dd",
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
        /// Returning this lets callers reach the field through its typed interface without a
        /// separate value object.
        /// </summary>
        IPole_DataDDMMRRRR IPole_DataDDMMRRRR.Wartosc
        {
            get
            {
                return this;
            }
        }

    }
}
/// @} <!-- KONIEC NOWEJ TEMATYKI -->
