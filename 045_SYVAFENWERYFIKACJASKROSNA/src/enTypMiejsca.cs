namespace SYVAFEN.WERYFIKACJASKROSNA
{
    /// <summary>
    /// Kind of an error location (MIEJSCE.TYP). Locations of a single block or field carry the
    /// document type number (enTypDokumentu, all above 0); Dokumentu marks a location that is the
    /// whole document.
    /// </summary>
    public enum enTypMiejsca
    {
        Dokumentu = 0
    }
}
