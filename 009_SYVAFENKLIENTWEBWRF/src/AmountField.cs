/*
 * Holds a money amount in two linked forms kept in the base class fields: the internal KEDU text,
 * a signed whole number of hundredths with no separator, and the XML text, a decimal with a point
 * and two fractional digits. Assigning either property runs the matching private conversion. That
 * conversion resets Pusty and KorektaPola and fills both backing fields. On unparsable input it
 * empties both forms and keeps the raw text in KorektaPola. Getters return the stored base values
 * unchanged.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

/// \ingroup PolaXML
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Kwota
    /// </summary>
    [Guid("AC201206-6479-4430-896A-3928A09F0023")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPole))]
    public class AmountField : DanePola, IPole_Kwota
    {
        /// <summary>
        /// Tworzy pole obsługujące kwotę
        /// </summary>
        /// <param name="i_dlugosc">Dlugosc w znakach</param>
        /// <param name="i_nr">Logiczny numer pola</param>
        /// <param name="i_nrSegmentu">Numer segmenut na formularzu</param>
        /// <param name="i_nrWPodbloku">Numer wewnątrz bloku</param>
        /// <param name="i_symbolPodbloku"></param>
        public AmountField(short i_dlugosc, short i_nr, short i_nrSegmentu, short i_nrWPodbloku, string i_symbolPodbloku)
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
                // Assigning the internal form rebuilds the XML form too, so both stay in step
                // without callers touching the backing fields.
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
                // Assigning the XML form rebuilds the internal KEDU form in the same call.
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
            // The raw input is stored before trimming. If it is only whitespace, it stays stored
            // while XML remains empty and Pusty stays true.
            m_wartoscPolaKEDU = i_sgml;
            m_wartoscPolaXML = "";
            if (i_sgml != null)
            {
                i_sgml = i_sgml.Trim();
                if (i_sgml.Length > 0)
                {
                    long tempVal;
                    if (long.TryParse(i_sgml, out tempVal))
                    {
                        // Padding to at least three digits guarantees two digits after the
                        // inserted point: 5 becomes 005 and then 0.05, 12345 becomes 123.45, and
                        // -12 becomes -012 and then -0.12.
                        string tmpValString = tempVal.ToString("000");
                        tmpValString = tmpValString.Insert(tmpValString.Length - 2, ".");
                        m_wartoscPolaXML = tmpValString;
                        Pusty = false;
                    }
                    else
                    {
                        // Rejected text is kept in KorektaPola as it arrived, before trimming,
                        // while both representations are emptied.
                        KorektaPola = tmpVal;
                        m_wartoscPolaKEDU = "";
                        m_wartoscPolaXML = "";
                    }
                }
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
            m_wartoscPolaKEDU = "";
            m_wartoscPolaXML = i_xml;

            if (i_xml != null)
            {
                i_xml = i_xml.Trim();
                if (i_xml.Length > 0)
                {
                    decimal tempVal;
                    // The current culture's currency decimal separator is swapped for the
                    // invariant point, so 12,5 typed under a comma culture parses as 12.5.
                    // NumberStyles.Any also admits signs, group separators and currency symbols.
                    if (decimal.TryParse(i_xml.Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.CurrencyDecimalSeparator),
                        System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tempVal))
                    {
                        // Formatting to two places and dropping the point gives whole hundredths:
                        // 12.5 becomes 12.50 and then 1250, and 3 becomes 300.
                        string tmpValString = tempVal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                        m_wartoscPolaKEDU = tmpValString.Replace(".", "");
                        Pusty = false;
                    }
                    else
                    {
                        KorektaPola = tmpVal;
                        m_wartoscPolaKEDU = "";
                        m_wartoscPolaXML = "";
                    }
                }
            }
        }

        /// <summary>
        /// The typed interface's Wartosc is this same object, so reads through it see the current
        /// KEDU and XML values.
        /// </summary>
        IPole_Kwota IPole_Kwota.Wartosc
        {
            get
            {
                return this;
            }
        }
    }
}
/// @} <!-- KONIEC NOWEJ TEMATYKI -->
