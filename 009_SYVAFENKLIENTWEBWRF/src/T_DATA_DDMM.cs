using System;
using System.Runtime.InteropServices;
/// \ingroup PolaXML
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Data w formacie DDMM
    /// </summary>
    [ComDefaultInterface(typeof(IPole))]
    [ComVisible(true)]
    [Guid("AC201206-6479-4430-896A-3928A09F0020")]
    public class T_DATA_DDMM : DanePola, IPole_DataDDMM
    {
        /// <summary>
        /// Tworzy pole obsługujące datę w formacie DDMM 
        /// </summary>
        /// <param name="i_dlugosc">Dlugosc w znakach</param>
        /// <param name="i_nr">Logiczny numer pola</param>
        /// <param name="i_nrSegmentu">Numer segmenut na formularzu</param>
        /// <param name="i_nrWPodbloku">Numer wewnątrz bloku</param>
        /// <param name="i_symbolPodbloku"></param>
        public T_DATA_DDMM(short i_dlugosc, short i_nr, short i_nrSegmentu, short i_nrWPodbloku, string i_symbolPodbloku)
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
        /// Konwertuje reprezentację wewnętrzmą pola (SGML) na reprezentację XML
        /// </summary>
        /// <param name="i_sgml"></param>
        private void KonwertujSGML2XML(string i_sgml)
        {            
            // A null or blank value clears the field.
            if (string.IsNullOrWhiteSpace(i_sgml))
            {
                KasujDane();
                return;
            }
            if (i_sgml.Length != this.Dlugosc)
            {
                throw new Exception("Nieprawdłowa długość danych SGML");
            }

            // Builds the XML gMonthDay form "--MM-DD", e.g. "3112" becomes "--12-31". It assigns
            // through XML, so the conversion back to the internal form is left to the inherited
            // XML setter.
            this.XML = "--" + i_sgml.Substring(2, 2) + "-" + i_sgml.Substring(0, 2);
        }       
       
        IPole_DataDDMM IPole_DataDDMM.Wartosc
        {
            get
            {
                return this;
            }
        }

    }
}
/// @} <!-- KONIEC NOWEJ TEMATYKI -->
