using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using SYVAFEN.UZAL;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// 001 run as a program on a package written by AktualizacjaPlikow.Start: product folders and
    /// their registry entries (Mono's registry files in a folder the program is pointed at through
    /// MONO_REGISTRY_PATH), UZAL parameters trusting the test CA, and a PUB_METRYKA manifest signed
    /// (XAdES) by the test certificate through 027's engine.
    /// </summary>
    public class AktualizujPPTests
    {
        const string Odinstaluj = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        readonly string Katalog = Path.Combine(Path.GetTempPath(), "pp_" + Guid.NewGuid().ToString("N"));
        string Dir(string n) { return Path.Combine(Katalog, n); }
        string Rejestr { get { return Dir("rejestr"); } }

        /// <summary>A HKEY_LOCAL_MACHINE key with string values, in Mono's registry file layout.</summary>
        void Klucz(string klucz, params string[] nazwaWartosc)
        {
            string d = Path.Combine(new[] { Rejestr, "LocalMachine" }.Concat(klucz.ToLowerInvariant().Split('\\')).ToArray());
            Directory.CreateDirectory(d);
            var x = new System.Xml.Linq.XElement("values");
            for (int i = 0; i < nazwaWartosc.Length; i += 2)
                x.Add(new System.Xml.Linq.XElement("value", new System.Xml.Linq.XAttribute("name", nazwaWartosc[i]), new System.Xml.Linq.XAttribute("type", "string"), nazwaWartosc[i + 1]));
            x.Save(Path.Combine(d, "values.xml"));
        }

        void Przygotuj()
        {
            foreach (string d in new[] { "a1", "wrf", "wrfkl", "wrfsl", "dane", "slowniki", "zrodlo", "TSL", "CRL" }) Directory.CreateDirectory(Dir(d));
            foreach (var p in new[] { Tuple.Create("{05381030-963D-4779-BECA-0D7D49268EDB}", "a1"), Tuple.Create("{460BE803-88CF-4FD2-9082-2450A5959959}", "wrf"),
                                      Tuple.Create("{A98C53C1-D7D5-43FE-82F4-EACD66292004}", "wrfkl"), Tuple.Create("{98A95680-71E0-4C6B-B3D0-384193FCA4F6}", "wrfsl") })
                Klucz(Odinstaluj + p.Item1, "InstallLocation", Dir(p.Item2), "DisplayVersion", "1.0", "DisplayName", "Płatnik");
            Klucz(@"SOFTWARE\Syvafen Poland SA\Płatnik\1.0\Lokalizacja", "LokalizacjaDaneProgramu", Dir("dane"));
            Klucz(@"SOFTWARE\KSI\WRFSL\1.0\Lokalizacja", "LokalizacjaSlowniki", Dir("slowniki"));

            X509Certificate2 ca = new X509Certificate2(Path.Combine(UpdaterStanowisko.Dane, "ca.cer"));
            var zaufane = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            zaufane.Open(OpenFlags.ReadWrite);
            zaufane.Add(ca);
            zaufane.Close();
            var lp = new ListaParametrow();
            lp.FolderListTSL = Dir("TSL");
            lp.FolderListCRL = Dir("CRL");
            lp.Adres_EU_TSL = new Uri(Dir("TSL/eu-lotl.xml")).AbsoluteUri;
            lp.MagazynZaufaniaROOT.Add(new ListaCertyfikatow(Convert.ToBase64String(ca.RawData)));
            lp.Zapisz(Path.Combine(Dir("dane"), "uzal.xml"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "aktupd.exe"), Path.Combine(Dir("a1"), "aktupd.exe"));
        }

        void Sprzatnij()
        {
            var zaufane = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            zaufane.Open(OpenFlags.ReadWrite);
            zaufane.Remove(new X509Certificate2(Path.Combine(UpdaterStanowisko.Dane, "ca.cer")));
            zaufane.Close();
            try { Directory.Delete(Katalog, true); } catch { }
        }

        /// <summary>Writes the components into zrodlo and their manifest, signed XAdES-B.</summary>
        string Metryka(params Tuple<string, string>[] pliki)
        {
            var uzal = new SYVAFEN.UZAL.UZAL(Path.Combine(Dir("dane"), "uzal.xml"));
            string xml = "<PUB_METRYKA xmlns=\"http://www.dramero.pl/2013/PUB_METRYKA\"><komponenty>";
            foreach (var p in pliki)
            {
                byte[] dane = System.Text.Encoding.UTF8.GetBytes(p.Item2);
                File.WriteAllBytes(Path.Combine(Dir("zrodlo"), p.Item1), dane);
                string skrot;
                uzal.UZAL_DajSkrot(AlgorytmSkrotu.SHA256, dane, out skrot);
                xml += "<komponent><nazwa_pliku>" + p.Item1 + "</nazwa_pliku><skrot_komponentu>" + skrot + "</skrot_komponentu></komponent>";
            }
            var parametry = new ParametryPodpisu { CertyfikatDoPodpisu = new Certyfikat(UpdaterStanowisko.Certyfikat()), Format = FormatPodpisu.XADES_B, Skrot = AlgorytmSkrotu.SHA256 };
            EDokument podpisany = null;
            Wynik w = uzal.UZAL_PodpiszDokument(parametry, new EDokument(System.Text.Encoding.UTF8.GetBytes(xml + "</komponenty></PUB_METRYKA>")), ref podpisany);
            Assert.True(w.Poprawny, w.Przyczyna);
            string metryka = Path.Combine(Dir("zrodlo"), "metryka.xml");
            File.WriteAllBytes(metryka, podpisany.BuforDanych);
            return metryka;
        }

        /// <summary>AktualizacjaPlikow.Start as the host calls it; the service it then starts
        /// does not exist here, so the package it wrote is picked up from %TEMP%.</summary>
        string Paczka(string metryka, params string[] pliki)
        {
            var przed = Directory.GetFiles(Path.GetTempPath(), "pp.*.dset");
            string katalogi = "A1|B;" + Dir("a1") + ";K;" + Dir("dane");
            Assert.ThrowsAny<Exception>(() => new SYVAFEN.AKTUALIZUJ.PP.AktualizacjaPlikow().Start(metryka, katalogi, "A1|" + string.Join(";", pliki.Select(p => "B;" + Path.Combine(Dir("zrodlo"), p)))));
            string paczka = Directory.GetFiles(Path.GetTempPath(), "pp.*.dset").Except(przed).Single();
            string cel = Path.Combine(Katalog, "aktualizacja.dset");
            File.Move(paczka, cel);
            return cel;
        }

        DataSet Uruchom(string paczka)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SYVAFEN.AKTUALIZUJ.PP.exe") + "\" \"" + paczka + "\" 0")
            { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Rejestr;
            using (var p = Process.Start(psi))
            {
                string wyjscie = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, wyjscie);
            }
            var ds = new DataSet();
            ds.ReadXml(Directory.GetFiles(Path.GetDirectoryName(paczka), "aktualizacja.dset.*.dset").Single());
            return ds;
        }

        [Fact]
        public void Package_is_written_and_update_copies_verified_files()
        {
            try
            {
                Przygotuj();
                File.WriteAllText(Path.Combine(Dir("a1"), "a.dll"), "stara a");
                string paczka = Paczka(Metryka(Tuple.Create("a.dll", "nowa a"), Tuple.Create("b.dll", "nowa b")), "a.dll", "b.dll");
                DataSet ds = Uruchom(paczka);
                Assert.Equal("ok", ds.Tables["aktualizacja"].Rows[0]["status"]);
                Assert.Equal(new[] { "zastąpiony", "skopiowany" }, ds.Tables["pliki"].Rows.Cast<DataRow>().Select(r => r["StatusAktualizacji"]));
                Assert.Equal("nowa a", File.ReadAllText(Path.Combine(Dir("a1"), "a.dll")));
                Assert.Equal("nowa b", File.ReadAllText(Path.Combine(Dir("a1"), "b.dll")));
                Assert.False(File.Exists(paczka));
            }
            finally { Sprzatnij(); }
        }

        [Fact]
        public void Update_runs_when_the_products_own_version_key_is_missing()
        {
            try
            {
                Przygotuj();
                // No SOFTWARE\Syvafen Poland SA\Płatnik\1.0: the data folder falls back to its default
                // and the UZAL parameters are taken from the install folder.
                Directory.Delete(Path.Combine(Rejestr, "LocalMachine", "software", "syvafen poland sa"), true);
                File.Copy(Path.Combine(Dir("dane"), "uzal.xml"), Path.Combine(Dir("a1"), "uzal.xml"));
                string paczka = Paczka(Metryka(Tuple.Create("a.dll", "nowa a")), "a.dll");
                DataSet ds = Uruchom(paczka);
                Assert.Equal("ok", ds.Tables["aktualizacja"].Rows[0]["status"]);
                Assert.Equal("nowa a", File.ReadAllText(Path.Combine(Dir("a1"), "a.dll")));
            }
            finally { Sprzatnij(); }
        }

        [Fact]
        public void Update_leaves_file_with_bad_hash_and_reports_it()
        {
            try
            {
                Przygotuj();
                File.WriteAllText(Path.Combine(Dir("a1"), "a.dll"), "stara a");
                string metryka = Metryka(Tuple.Create("a.dll", "nowa a"));
                File.WriteAllText(Path.Combine(Dir("zrodlo"), "a.dll"), "podmieniona a");
                DataSet ds = Uruchom(Paczka(metryka, "a.dll"));
                Assert.Equal("restart", ds.Tables["aktualizacja"].Rows[0]["status"]);
                Assert.Contains("Skróty są niezgodne", (string)ds.Tables["pliki"].Rows[0]["Opis"]);
                Assert.Equal("stara a", File.ReadAllText(Path.Combine(Dir("a1"), "a.dll")));
            }
            finally { Sprzatnij(); }
        }
    }
}
