/*
 * Fixed codes for signature formats: bare CMS and XMLSig, XAdES at B, T and LT and CAdES at B and
 * T, the same again inside ASiC-S or ASiC-E containers, and NIEZNANY at 17.
 */
namespace SYVAFEN.UZAL
{
    // Definicja enumeratorów
    public enum FormatPodpisu
    {
        CMS = 0,
        XMLSig = 1,
        XADES_B = 2,
        XADES_T = 3,
        XADES_LT = 4,
        CADES_B = 5,
        CADES_T = 6,
        ASIC_S_XADES_B = 7,
        ASIC_S_XADES_T = 8,
        ASIC_S_XADES_LT = 9,
        ASIC_S_CADES_B = 10,
        ASIC_S_CADES_T = 11,
        ASIC_E_XADES_B = 12,
        ASIC_E_XADES_T = 13,
        ASIC_E_XADES_LT = 14,
        ASIC_E_CADES_B = 15,
        ASIC_E_CADES_T = 16,
        NIEZNANY = 17
    };
}
