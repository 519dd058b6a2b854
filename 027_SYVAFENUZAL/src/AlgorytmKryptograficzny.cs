/*
 * Names the key algorithms RSA (0) and ECDSA (1), with NIEZNANY (2) for anything else.
 */
namespace SYVAFEN.UZAL
{
    // Definicja enumeratorów
    public enum AlgorytmKryptograficzny
    {
        RSA = 0,
        ECDSA = 1,
        NIEZNANY = 2
    };
}
