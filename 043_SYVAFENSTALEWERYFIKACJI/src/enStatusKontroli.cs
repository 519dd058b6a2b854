/*
 * Control statuses stored as character codes, compared by code value.
 */
namespace SYVAFEN.STALEWERYFIKACJI
{
    public enum enStatusKontroli
    {
        DoKontroli = 'K',
        /// <summary>
        /// GorszyStatusKontroli keeps the larger code, so 'W' (87) beats 'K' (75) and '0' (48).
        /// </summary>
        Wyjasnienie = 'W',
        BezKontroli = '0'
    }
}
