/*
 * Defines a fourteen-member enum numbered 0 to 13 in declaration order, with no gaps or repeats.
 */
namespace SYVAFEN.UZAL
{
    public enum TypOkna
    {
        LISTA_CERTYFIKATOW=0,
        LISTA_CERTYFIKATOW_KWALIFIKOWANYCH=1,
        LISTA_CERTYFIKATOW_DRAMERO=2,
        LISTA_CERTYFIKATOW_EDOWOD=3,
        LISTA_CERTYFIKATOW_EZLA=4,
        CERTYFIKAT=5,
        WERYFIKACJA_CERTYFIKATU=6,
        PUNKTY_DYSTRYBUCJI_LIST_CRL=7,
        LISTY_CRL=8,
        LISTY_TSL=9,
        LISTA_TSL_SZCZEGOLY=10,
        PARAMETRY_LOKALNE=11,
        PARAMETRY_UZAL_KONSOLA=12,
        /// <summary>
        /// This is the highest value, 13, so a new member needs a distinct explicit number.
        /// </summary>
        LISTA_METOD_PODPISU=13,
    }
}
