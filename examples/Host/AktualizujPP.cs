// 001 AktualizacjaPlikow as the host calls it over COM once 051 has downloaded the files.
using System;
using System.IO;
using System.Linq;

namespace Host
{
    public static partial class Program
    {
        /// <summary>pakiet &lt;metryka&gt; &lt;katalogi APP|typ;folder;...&gt; &lt;pliki APP|typ;plik;...&gt;: AktualizacjaPlikow.Start</summary>
        public static int Cmd_pakiet(string[] a)
        {
            if (a.Length < 3) { Console.WriteLine("pakiet <metryka> <katalogi APP|typ;folder;...> <pliki APP|typ;plik;...>"); return 1; }
            var przed = Directory.GetFiles(Path.GetTempPath(), "pp.*.dset");
            int wynik = 0;
            try
            {
                new SYVAFEN.AKTUALIZUJ.PP.AktualizacjaPlikow().Start(a[0], a[1], a[2]);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Start: " + ex.Message);
                wynik = 3;
            }
            foreach (string p in Directory.GetFiles(Path.GetTempPath(), "pp.*.dset").Except(przed)) Console.WriteLine("Pakiet: " + p);
            return wynik;
        }
    }
}
