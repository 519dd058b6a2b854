using System;
using System.Runtime.InteropServices;

/// \ingroup PolaXML
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Skrócona nazwa podatnika
    /// </summary>
    [ComDefaultInterface(typeof(IPole))]
    [ComVisible(true)]
    [Guid("AC201206-6479-4430-896A-3928A09F0026")]
    public class T_LANCUCH_NAZWASKROCONA : DanePola, IPole_Tekst
    {
        /// <summary>
        /// Tworzy pole obsługujące łańcuch znaków dla skróconej nazwy podatnika
        /// </summary>
        /// <param name="i_dlugosc">Dlugosc w znakach</param>
        /// <param name="i_nr">Logiczny numer pola</param>
        /// <param name="i_nrSegmentu">Numer segmenut na formularzu</param>
        /// <param name="i_nrWPodbloku">Numer wewnątrz bloku</param>
        /// <param name="i_symbolPodbloku"></param>
        public T_LANCUCH_NAZWASKROCONA(short i_dlugosc, short i_nr, short i_nrSegmentu, short i_nrWPodbloku, string i_symbolPodbloku)
            : base(i_dlugosc, i_nr, i_nrSegmentu, i_nrWPodbloku, i_symbolPodbloku)
        {
        }

        IPole_Tekst IPole_Tekst.Wartosc
        {
            get
            {
                return this;
            }
        }
    }
}
/// @} <!-- KONIEC NOWEJ TEMATYKI -->
