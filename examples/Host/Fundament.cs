// The foundation parts as the host calls them: settings (050), log (015), product version (016).
using System;
using SYVAFEN.USTAWIENIA;

namespace Host
{
    public static partial class Program
    {
        /// <summary>ustawienia [klucz...]: prints settings read from app.config beside the assemblies.</summary>
        public static int Cmd_ustawienia(string[] a)
        {
            Console.WriteLine("DANE=" + Ustawienia.DANE);
            Console.WriteLine("BazaDanychPolaczenie=" + Ustawienia.BazaDanychPolaczenie);
            Console.WriteLine("BazaDanychFabryka=" + Ustawienia.BazaDanychFabryka);
            Console.WriteLine("SchematyXML=" + Ustawienia.SchematyXML);
            Console.WriteLine("CommandTimeout=" + Ustawienia.CommandTimeout);
            Console.WriteLine("WeryfikacjaLokalna=" + Ustawienia.WeryfikacjaLokalna);
            Console.WriteLine("Produkt: " + SYVAFEN.NARZEDZIA.Narzedzia.WersjaProduktu("WRF").ProductName + " " + SYVAFEN.NARZEDZIA.Narzedzia.WersjaProduktu("WRF").ProductVersion);
            return 0;
        }
    }
}
