/// <summary>
/// Status prezentacji lub żródło informacji o identyfikaji płatnika, ubezpieczonego.
/// </summary>

namespace SYVAFEN.STALEWERYFIKACJI
{
    /// <summary>
    /// Members are backed by char codes, so the stored number is the code of the letter shown.
    /// </summary>
    public enum enStatusIdentyfikacjiPlatnikaUbezpieczonego
    {
        /// <summary>
        /// nazwa i vat są puste odbieramy sugestię
        /// </summary>
        BRAK = 'B',
        /// <summary>
        /// Informacja na podstawie nadanego identyfikatora identyfikującego.
        /// </summary>
        ZIDENTYFIKOWANY = 'I',
        /// <summary>
        /// Po analizie deklaracji i ew. uzupełnieniu danych osoba / firma została zweryfikowana
        /// i potwierdzona.
        /// </summary>
        POTWIERDZONY = 'P'
    }
}
