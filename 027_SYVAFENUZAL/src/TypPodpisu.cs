/*
 * Defines a three-member enum whose explicit values run 0 to 2.
 */
namespace SYVAFEN.UZAL
{
    public enum TypPodpisu
    {
        WEWNETRZNY=0,
        ZEWNETRZNY=1,
        BRAK=2,
    }
}
