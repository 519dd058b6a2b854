using System;
using System.Runtime.InteropServices;


namespace SYVAFEN.KLIENT.WEBWRF 
{
    /// <summary>
    /// Klasa pola standardowego "T_ULAMEK33" - traktowany jako NumberField<see cref="SYVAFEN.KLIENT.WEBWRF.IPole_Liczba"/>.
    /// </summary>
	[Guid("AC201206-6479-4430-896A-3928A09F0013")]
	[ComVisible(true)]
    [ComDefaultInterface(typeof(IPole))]
    public class T_ULAMEK33 : NumberField, IPole_Liczba, IPole
	{
        /// <summary>
        /// Konstruktor pola
        /// </summary>
        /// <param name="i_dlugosc">D³ugoœæ pola (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nr">Numer pola w bloku (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nrSegmentu">Numer segmentu PŒR (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nrWPodbloku">Numer podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_symbolPodbloku">Symbol podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR)</param>
        public T_ULAMEK33(Int16 i_dlugosc, Int16 i_nr, Int16 i_nrSegmentu, Int16 i_nrWPodbloku, string i_symbolPodbloku) : base(i_dlugosc, i_nr, i_nrSegmentu, i_nrWPodbloku, i_symbolPodbloku)
		{
		}
	}
}
