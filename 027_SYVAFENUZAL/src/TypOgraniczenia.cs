/*
 * Defines a two-member enum; the explicit values 0 and 1 fix each member's integer.
 */
namespace SYVAFEN.UZAL
{
    public enum TypOgraniczenia 
    {
        LICZBA_PODPISOW=0,
        OGRANICZENIE_CZASOWE=1,
    }
}
