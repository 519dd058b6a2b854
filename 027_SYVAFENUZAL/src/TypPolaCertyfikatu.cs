/*
 * Defines an eight-member enum numbered 0 to 7, one distinct value per member.
 */
namespace SYVAFEN.UZAL
{
    public enum TypPolaCertyfikatu
    {
        ODCISK_KLUCZA = 0,
        TEMAT = 1,
        TEMAT_NAZWA = 2,
        WYSTAWCA = 3,
        WYSTAWCA_NAZWA = 4,
        DANE = 5,
        DANE_BASE64=6,
        WYSTAWCA_I_NUMER = 7,
    }
}
