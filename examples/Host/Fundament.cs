// The foundation parts as the host's jobs call them: settings (050), product version (016), error
// messages (011), the KEDU schema (035), rule control (021) and the KEDU checksum (031).
using System;
using System.IO;
using SYVAFEN.USTAWIENIA;

namespace Host
{
    public static partial class Program
    {
        /// <summary>ustawienia: prints settings read from app.config beside the assemblies.</summary>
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

        /// <summary>komunikat &lt;kod błędu&gt; [symbol aplikacji]: the short and full message of an error code.</summary>
        public static int Cmd_komunikat(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("komunikat <kod błędu> [symbol aplikacji]"); return 1; }
            var komunikat = new SYVAFEN.KOMUNIKATYBLEDOW.KomunikatBledu();
            if (a.Length > 1) komunikat.SymbolAplikacji = a[1];
            Console.WriteLine(komunikat.PobierzKrotki(int.Parse(a[0])));
            Console.WriteLine(komunikat.PobierzPelny(int.Parse(a[0])));
            return 0;
        }

        /// <summary>schemat &lt;dokument&gt; &lt;pole&gt;: type and lengths of a KEDU field in the current schema version.</summary>
        public static int Cmd_schemat(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("schemat <dokument> <pole>, np. schemat ZUSDRA II_1"); return 1; }
            var schematy = new SYVAFEN.XMLINFO.SchematyXML();
            string wersja = schematy.AktualnaWersja;
            Console.WriteLine("Wersja " + wersja + ", typ " + schematy.PodajTypPola(wersja, a[0], a[1])
                + ", długość " + schematy.PodajMinDlugoscPola(wersja, a[0], a[1]) + ".." + schematy.PodajMaxDlugoscPola(wersja, a[0], a[1])
                + ", blok powtarzalny dokumentu: " + schematy.PodajNazweBlokuPowtarzalnego(a[0]));
            return 0;
        }

        /// <summary>reguly &lt;dokument&gt; [symbol aplikacji]: the rule occurrences of a form with error class and parameters.</summary>
        public static int Cmd_reguly(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("reguly <dokument> [symbol aplikacji]"); return 1; }
            var dane = new SYVAFEN.REGWER.DaneRegwer();
            if (a.Length > 1) dane.SymbolAplikacji = a[1];
            var wystapienia = dane.ListaWystapienDedykowanych(SYVAFEN.REGWER.enTypReguly.PLASKA, a[0]) ?? new System.Data.DataRow[0];
            foreach (var w in wystapienia)
            {
                string klasa;
                dane.DajKrytycznoscBledu(w, out klasa);
                Console.Write(w["REGULA"] + "/" + w["WYSTAPIENIE"] + " błąd " + w["KODBLEDU"] + " klasa " + klasa + " parametry:");
                foreach (var p in dane.ListaParametrow(w["REGULA"].ToString(), w["WYSTAPIENIE"].ToString()))
                    Console.Write(" " + p["NRPARAMETRU"] + "=" + p["SYMBOLBLOKU"] + "_" + p["NRPOLA"] + (p["NRSEGMENTU"].ToString() != "0" ? "_" + p["NRSEGMENTU"] : ""));
                Console.WriteLine();
            }
            Console.WriteLine("Wystąpień: " + wystapienia.Length);
            return 0;
        }

        /// <summary>skrot &lt;plik KEDU&gt;: the checksum (SKROT) of a KEDU file.</summary>
        public static int Cmd_skrot(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("skrot <plik KEDU>"); return 1; }
            using (var plik = File.OpenRead(a[0]))
                Console.WriteLine(new SYVAFEN.WYLICZCRC.CRC().WyliczCRC(plik));
            return 0;
        }
    }
}
