using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Klasa pola standardowego "T_LANCUCH_IMIE" - pole tekstowe z imieniem <see cref="SYVAFEN.KLIENT.WEBWRF.IPole_Tekst"/>.
    /// </summary>
	[Guid("AC201206-6479-4430-896A-3928A09F0011")]
	[ComVisible(true)]
    [ComDefaultInterface(typeof(IPole))]
    public class T_LANCUCH_IMIE : DanePola, IPole_Tekst, IPole
	{
        /// <summary>
        /// W³asnoœæ zwracaj¹ca interfejs pola
        /// </summary>
		IPole_Tekst IPole_Tekst.Wartosc
		{
			// The explicit interface property returns the field itself; the first name is stored
			// as text in all three forms, and length is not enforced when it is set.
			get
			{
                return this;
			}
		}

        /// <summary>
        /// Konstruktor pola
        /// </summary>
        /// <param name="i_dlugosc">D³ugoœæ pola (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nr">Numer pola w bloku (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nrSegmentu">Numer segmentu PŒR (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nrWPodbloku">Numer podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_symbolPodbloku">Symbol podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR)</param>
        public T_LANCUCH_IMIE(Int16 i_dlugosc, Int16 i_nr, Int16 i_nrSegmentu, Int16 i_nrWPodbloku, string i_symbolPodbloku)
			: base(i_dlugosc, i_nr, i_nrSegmentu, i_nrWPodbloku, i_symbolPodbloku)
		{
		}
	}
}
