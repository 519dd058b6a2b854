// A KEDU file read by 017 Parser (with 018's validating reader), as the loaders walk it.
using System;
using SYVAFEN.PARSER;

namespace Host
{
    public static partial class Program
    {
        /// <summary>parsuj &lt;plik KEDU&gt;: prints the version, the header and each document with its blocks and fields.</summary>
        public static int Cmd_parsuj(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("parsuj <plik KEDU>"); return 1; }
            Parser parser = new Parser();
            parser.Parsuj(a[0]);
            Console.WriteLine("Wersja KEDU: " + parser.WersjaKEDU);
            foreach (var p in parser.AtrybutyKEDU)
                Console.WriteLine("  " + p.Key + " = " + p.Value);
            DaneDok dok, blok;
            while ((dok = parser.RozpocznijParsowanieDokumentu()) != null)
            {
                Console.WriteLine(dok.Nazwa + " " + string.Join(" ", dok.Atrybuty));
                while ((blok = parser.ParsujBlok()) != null)
                    Wypisz(blok, "  ");
                parser.RozpocznijParsowanieStopkiDP();
                parser.ZakonczParsowanieDokumentu();
            }
            return 0;
        }

        static void Wypisz(DaneDok blok, string wciecie)
        {
            Console.WriteLine(wciecie + blok.Nazwa + " " + string.Join(" ", blok.Atrybuty) + " " + string.Join(" ", blok.Pola));
            foreach (DaneDok b in blok.Bloki.Values)
                Wypisz(b, wciecie + "  ");
        }
    }
}
