/*
 * Defines a four-member enum whose explicit integer values run 0 through 3.
 */
namespace SYVAFEN.UZAL
{
    public enum TypMetodyPodpisu
    {
        KWALIFIKOWANY=0,
        EDOWOD=1,
        PROFIL_ZAUFANY=2,
        CERTYFIKAT_EZLA=3,
    }
}
