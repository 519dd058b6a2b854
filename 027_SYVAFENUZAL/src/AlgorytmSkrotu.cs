/*
 * Fixed codes for the SHA-1 and SHA-2 digests, 0 to 4, with NIEZNANY as 5.
 */
namespace SYVAFEN.UZAL
{
    // Definicja enumeratorów
    public enum AlgorytmSkrotu
    {
        SHA1 = 0,
        SHA224 = 1,
        SHA256 = 2,
        SHA384 = 3,
        SHA512 = 4,
        NIEZNANY = 5
    };
}
