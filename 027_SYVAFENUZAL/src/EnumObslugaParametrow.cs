/*
 * Gives named, typed aliases for ListaParametrow parameter indexes. Each member's value is the
 * matching ListaParametrow constant, so UZAL.UZAL_UstawParametr casts a member to int and passes
 * it on without any mapping.
 */
namespace SYVAFEN.UZAL
{
    /// <summary>
    /// Parametry ustawiane przez UZAL.UZAL_UstawParametr; wartości to indeksy ListaParametrow
    /// (ListaParametrow.UstawParametr).
    /// </summary>
    public enum EnumObslugaParametrow
    {
        URL_EUTSL = ListaParametrow.ADRES_EU_TSL,
        FOLDER_LIST_TSL = ListaParametrow.FOLDER_LIST_TSL,
        USE_PROXY = ListaParametrow.PROXY_UZYJ,
        PROXY_ADDRESS = ListaParametrow.PROXY_ADRES_SERWERA,
        PROXY_PORT = ListaParametrow.PROXY_PORT,
        PROXY_USER = ListaParametrow.PROXY_UZYTKOWNIK,
        PROXY_PASSWORD = ListaParametrow.PROXY_HASLO,
        FOLDER_LIST_CRL = ListaParametrow.FOLDER_LIST_CRL,
        NAZWA_METODY_PODPISU = ListaParametrow.NAZWA_METODY_PODPISU,
    }
}
