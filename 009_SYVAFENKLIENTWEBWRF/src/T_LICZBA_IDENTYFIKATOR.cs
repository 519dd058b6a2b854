using System;
using System.Runtime.InteropServices;

/// \ingroup PolaXML
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Pole z liczbą dla pola identyfikatora
    /// </summary>
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPole))]
    [Guid("AC201206-6479-4430-896A-3928A09F0025")]
    public class T_LICZBA_IDENTYFIKATOR : NumberField, IPole_Liczba
   {
        /// <summary>
        /// Tworzy pole obsługujące liczbę całkowitą dla pola identyfikatora
        /// </summary>
        /// <param name="i_dlugosc">Dlugosc w znakach</param>
        /// <param name="i_nr">Logiczny numer pola</param>
        /// <param name="i_nrSegmentu">Numer segmenut na formularzu</param>
        /// <param name="i_nrWPodbloku">Numer wewnątrz bloku</param>
        /// <param name="i_symbolPodbloku"></param>
       public T_LICZBA_IDENTYFIKATOR(short i_dlugosc, short i_nr, short i_nrSegmentu, short i_nrWPodbloku, string i_symbolPodbloku)
            : base(i_dlugosc, i_nr, i_nrSegmentu, i_nrWPodbloku, i_symbolPodbloku)
        {
        }
    }
}
/// @} <!-- KONIEC NOWEJ TEMATYKI -->
