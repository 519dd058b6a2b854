/*
 * Defines a four-member enum with explicit values 0 to 3.
 */
namespace SYVAFEN.UZAL
{
    public enum TypPolityki
    {
        KWALIFIKOWANA=0,
        ZAAWANSOWANA=1,
        INNA=2,
        /// <summary>
        /// BRAK is 3 here but 2 in TypPodpisu, so integer casts between the two enums do not match.
        /// </summary>
        BRAK=3,
    }
}
