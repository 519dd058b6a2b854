namespace SYVAFEN.KSIZUS.TSL.Definicje
{
    /// <summary>The scheme information of a trusted list, as text.</summary>
    public interface IListaInfo
    {
        string Kraj { get; }
        string Wystawca { get; }
        string Typ { get; }
        string Wersja { get; }
        string Numer { get; }
        string DataOpublikowania { get; }
        string DataWaznosci { get; }
    }

    public static class Parametry
    {
        public static class Magazyn
        {
            /// <summary>Folder of the saved trusted lists, one "&lt;country code&gt;.xml" each.</summary>
            public static string Katalog;
        }
    }
}
