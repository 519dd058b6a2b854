/*
 * Exercises the NUpdater update client and the libraries around it with xUnit tests.
 * UpdaterStanowisko builds a throwaway workspace with a signed manifest and component files, then
 * hands out updater instances aimed at a loopback port. Tests start either a FENLAZA or PUBWEB
 * service object on a port from WolnyPort, or a one-shot raw TCP server, and then drive the
 * client. The download tests follow one order: fetch or pick a manifest, call
 * RozpocznijPobieranie, poll TrwaPobieranie until it returns false, then read DajPostep and
 * DajWynik.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml;
using eCrypt;
using NUpdater_COM;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// A workspace for the update chain: a service folder with component files and a manifest
    /// signed by the test certificate (tests/Data/Updater), konfiguracja.xml naming the test CA
    /// and its CRL, and an install folder.
    /// </summary>
    public class UpdaterStanowisko : IDisposable
    {
        /// <summary>
        /// Resolved against the test run's base directory, so the certificate, CRL and key files
        /// must be copied to TestData/Updater in the output folder.
        /// </summary>
        public static readonly string Dane = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", "Updater");
        /// <summary>
        /// Tymczasowy keeps a trailing separator because the tests build expected paths by plain
        /// concatenation, as in Tymczasowy + "a.dll".
        /// </summary>
        public readonly string Katalog, Usluga, Instalacja, Tymczasowy, Konfiguracja, Metryka;

        public UpdaterStanowisko()
        {
            // A fresh GUID-named folder per instance keeps tests from sharing files even when they
            // run in parallel.
            Katalog = Path.Combine(Path.GetTempPath(), "upd_" + Guid.NewGuid().ToString("N"));
            Usluga = Path.Combine(Katalog, "usluga");
            Instalacja = Path.Combine(Katalog, "instalacja");
            Tymczasowy = Path.Combine(Katalog, "tmp") + Path.DirectorySeparatorChar;
            foreach (string d in new[] { Usluga, Path.Combine(Usluga, "pliki"), Instalacja, Tymczasowy }) Directory.CreateDirectory(d);
            Konfiguracja = Path.Combine(Katalog, "konfiguracja.xml");
            // The CA and CRL are copied next to konfiguracja.xml because that file names them by
            // bare file name only.
            File.Copy(Path.Combine(Dane, "ca.cer"), Path.Combine(Katalog, "ca.cer"));
            File.Copy(Path.Combine(Dane, "ca.crl"), Path.Combine(Katalog, "ca.crl"));
            File.WriteAllText(Konfiguracja, "<konfiguracja><CA plik=\"ca.cer\"/><CRL plik=\"ca.crl\"/></konfiguracja>");
            Metryka = Path.Combine(Usluga, "metryka.xml");
        }

        public static X509Certificate2 Certyfikat()
        {
            // The key is loaded from the PKCS#12 file with the Exportable flag, since
            // ZapiszMetryke signs the manifest with this certificate's private key.
            return new X509Certificate2(Path.Combine(Dane, "podpis.p12"), "test", X509KeyStorageFlags.Exportable);
        }

        /// <summary>Writes the manifest of the given components (name, content, packed) signed
        /// by the test certificate, and the component files into usluga/pliki.</summary>
        public void ZapiszMetryke(params Tuple<string, byte[], bool>[] komponenty)
        {
            // The manifest is built as a string and parsed only once it is complete. For each
            // component the hash is taken over the raw bytes, while the size is the length of the
            // file actually served.
            string xml = "<PUB_METRYKA>";
            foreach (var k in komponenty)
            {
                string nazwa = k.Item1, plik = Path.Combine(Usluga, "pliki", nazwa);
                File.WriteAllBytes(plik, k.Item2);
                // The raw file is written first and hashed before packing. A packed component
                // therefore keeps the hash of its unpacked content in skrot_komponentu, and its
                // zip hash goes in a separate element.
                string skrot = eCryptCMS.SHA1AsB64String(k.Item2), dodatki = "";
                if (k.Item3)
                {
                    // For a packed "b.dll", the URL and file name become pliki/b.dll.zip and the
                    // size is the zip's length. nazwa_komponentu stays "b.dll", and the unpacked
                    // file also stays in pliki.
                    nazwa += ".zip";
                    plik += ".zip";
                    using (var zip = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(plik))
                    {
                        zip.BeginUpdate();
                        // The zip entry is named after the component alone, so unpacking it yields
                        // b.dll rather than a nested path.
                        zip.Add(Path.Combine(Usluga, "pliki", k.Item1), k.Item1);
                        zip.CommitUpdate();
                    }
                    dodatki = "<spakowany/><skrot_komponentu_po_spakowaniu>" + eCryptCMS.SHA1FileAsB64String(plik) + "</skrot_komponentu_po_spakowaniu>";
                }
                xml += "<komponent><nazwa_komponentu>" + k.Item1 + "</nazwa_komponentu><adres_url_komponentu>pliki/" + nazwa
                    + "</adres_url_komponentu><rozmiar_komponentu>" + new FileInfo(plik).Length + "</rozmiar_komponentu><skrot_komponentu>"
                    + skrot + "</skrot_komponentu><nazwa_pliku>" + nazwa + "</nazwa_pliku><typ_komponentu>B</typ_komponentu>" + dodatki + "</komponent>";
            }
            // Whitespace is preserved so that Save writes the document as signed rather than
            // reindenting it, which would change the signed content.
            var xd = new XmlDocument { PreserveWhitespace = true };
            xd.LoadXml(xml + "</PUB_METRYKA>");
            new eCryptXML().Sign(ref xd, Certyfikat());
            xd.Save(Metryka);
        }

        public NUpdater Updater(int port)
        {
            var u = new NUpdater();
            // The address is given as host:port followed by ";100". The LosujAdres test shows that
            // such an entry gets the /FENLAZA/FENLAZA/FENLAZA.svc path appended.
            u.UstawParametryPolaczenia("127.0.0.1:" + port + ";100", 30, false, "", 0, "", "", Konfiguracja);
            return u;
        }

        public static int WolnyPort()
        {
            // Binding to port 0 lets the OS choose an unused loopback port. The listener is
            // stopped at once, so the port is free for the service the caller starts next.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            // Errors are swallowed so that a file still held open does not turn cleanup into a
            // test failure.
            try { Directory.Delete(Katalog, true); } catch { }
        }
    }

    public class UpdaterTests
    {
        /// <summary>
        /// Shorthand for ZapiszMetryke arguments: the content is stored as UTF-8 bytes and
        /// spakowany selects the zipped form.
        /// </summary>
        static Tuple<string, byte[], bool> K(string nazwa, string tresc, bool spakowany = false)
        {
            return Tuple.Create(nazwa, System.Text.Encoding.UTF8.GetBytes(tresc), spakowany);
        }

        [Fact]
        public void NUpdater_fetches_verified_manifest_and_downloads_changed_components()
        {
            using (var s = new UpdaterStanowisko())
            {
                // Three cases are set up. a.dll differs from the installed copy, b.dll is packed
                // and absent from the install folder, and c.dll matches its installed copy byte
                // for byte.
                s.ZapiszMetryke(K("a.dll", "nowa wersja a"), K("b.dll", "nowa wersja b", true), K("c.dll", "bez zmian"));
                File.WriteAllText(Path.Combine(s.Instalacja, "a.dll"), "stara wersja a");
                File.WriteAllText(Path.Combine(s.Instalacja, "c.dll"), "bez zmian");
                int port = UpdaterStanowisko.WolnyPort();
                using (new FENLAZA.Usluga(port, s.Usluga))
                {
                    var u = s.Updater(port);
                    string tymczasowa = Path.Combine(s.Katalog, "metryka_tmp.xml"), blad;
                    int status; long wielkosc; byte[] metryka;
                    // The first path points at a file that does not exist. Status 1 and the
                    // byte-for-byte copy in tymczasowa show that the served manifest was accepted
                    // and stored unchanged.
                    Assert.True(u.DajMetryke("P", "A1", "1.0", "Linux", Path.Combine(s.Katalog, "metryka.xml"), tymczasowa, out status, out wielkosc, out metryka, out blad), blad);
                    Assert.Equal(1, status);
                    Assert.Equal(File.ReadAllBytes(s.Metryka), File.ReadAllBytes(tymczasowa));

                    Assert.True(u.RozpocznijPobieranie(s.Tymczasowy, "B;" + s.Instalacja, tymczasowa, "1", out blad), blad);
                    // Busy-polls until the background download ends; the final out value is the
                    // error text, empty on success.
                    while (u.TrwaPobieranie(out blad)) { }
                    Assert.Equal("", blad);
                    string nazwa; int postep, postepWszystkich;
                    u.DajPostep(out nazwa, out postep, out postepWszystkich);
                    Assert.Equal(100, postepWszystkich);
                    string[] pliki; int[] statusy; int wynik;
                    u.DajWynik(out pliki, out statusy, out wynik);
                    Assert.Equal(0, wynik);
                    // Only a.dll and b.dll are expected, because c.dll's hash matches the
                    // installed file. Each entry carries the "B;" type prefix, matching
                    // typ_komponentu B in the manifest.
                    Assert.Equal(new[] { "B;" + s.Tymczasowy + "a.dll", "B;" + s.Tymczasowy + "b.dll" }, pliki);
                    Assert.Equal(new[] { 0, 0 }, statusy);
                    Assert.Equal("nowa wersja b", File.ReadAllText(Path.Combine(s.Tymczasowy, "b.dll")));
                    // The packed b.dll must arrive unpacked, and the downloaded zip must not be
                    // left behind in the temporary folder.
                    Assert.False(File.Exists(Path.Combine(s.Tymczasowy, "b.dll.zip")));
                }
            }
        }

        /// <summary>
        /// Uses the local signed manifest directly, skipping DajMetryke, and returns the final
        /// error text, which is empty when the download succeeded.
        /// </summary>
        static string Pobierz(NUpdater u, UpdaterStanowisko s)
        {
            string blad;
            Assert.True(u.RozpocznijPobieranie(s.Tymczasowy, "B;" + s.Instalacja, s.Metryka, "1", out blad), blad);
            while (u.TrwaPobieranie(out blad)) { }
            return blad;
        }

        /// <summary>Starts a server that answers one HTTP request with the given raw response,
        /// and returns its port.</summary>
        static int JednaOdpowiedz(string odpowiedz)
        {
            // Port 0 gives a free port, and the listener stays open until its single client is
            // served, so the caller can connect right after this returns.
            var serwer = new TcpListener(IPAddress.Loopback, 0);
            serwer.Start();
            new Thread(() =>
            {
                using (var klient = serwer.AcceptTcpClient())
                {
                    var strumien = klient.GetStream();
                    // The request is read once, up to 4096 bytes, and never parsed; the canned
                    // response is sent whatever was asked.
                    strumien.Read(new byte[4096], 0, 4096);
                    byte[] dane = System.Text.Encoding.ASCII.GetBytes(odpowiedz);
                    strumien.Write(dane, 0, dane.Length);
                }
                serwer.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)serwer.LocalEndpoint).Port;
        }

        [Fact]
        public void NUpdater_download_broken_by_read_error_leaves_no_locked_file_for_next_run()
        {
            using (var s = new UpdaterStanowisko())
            {
                s.ZapiszMetryke(K("a.dll", "nowa wersja a"));
                // The first server breaks the transfer: its second chunk size is not a number.
                Assert.NotEqual("", Pobierz(s.Updater(JednaOdpowiedz("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n4\r\nnowa\r\nxyz\r\n")), s));
                int port = UpdaterStanowisko.WolnyPort();
                using (new FENLAZA.Usluga(port, s.Usluga))
                {
                    // A second updater against the real service must download cleanly. The full
                    // content checked afterwards shows that the partial file from the failed run
                    // was replaced, not kept.
                    Assert.Equal("", Pobierz(s.Updater(port), s));
                }
                Assert.Equal("nowa wersja a", File.ReadAllText(Path.Combine(s.Tymczasowy, "a.dll")));
            }
        }

        [Fact]
        public void NUpdater_downloads_from_https_service_address_over_https()
        {
            using (var s = new UpdaterStanowisko())
            {
                s.ZapiszMetryke(K("a.dll", "a"));
                int port = UpdaterStanowisko.WolnyPort();
                var u = new NUpdater();
                // Nothing listens on this port, so the download fails. The expected message shows
                // the component URL keeps the https scheme and host:port, with pliki/a.dll in
                // place of the service path.
                u.UstawParametryPolaczenia("https://127.0.0.1:" + port + "/FENLAZA/FENLAZA/FENLAZA.svc", 30, false, "", 0, "", "", s.Konfiguracja);
                Assert.StartsWith("Błąd pobierania pliku z zasobu: https://127.0.0.1:" + port + "/pliki/a.dll.", Pobierz(u, s));
            }
        }

        [Fact]
        public void NUpdater_LosujAdres_keeps_https_scheme_of_drawn_address()
        {
            Assert.Equal("https://127.0.0.1:8443/FENLAZA/FENLAZA/FENLAZA.svc", new NUpdater().LosujAdres("https://127.0.0.1:8443;100", null));
        }

        [Fact]
        public void NUpdater_DajMetryke_with_its_only_address_down_reports_connection_error()
        {
            using (var s = new UpdaterStanowisko())
            {
                string blad; int status; long wielkosc; byte[] metryka;
                // The port from WolnyPort is already released with no service started, so the only
                // address refuses the connection.
                Assert.False(s.Updater(UpdaterStanowisko.WolnyPort()).DajMetryke("P", "A1", "1.0", "Linux", Path.Combine(s.Katalog, "metryka.xml"), Path.Combine(s.Katalog, "metryka_tmp.xml"), out status, out wielkosc, out metryka, out blad));
                Assert.StartsWith("Błąd połączenia z usługą.", blad);
            }
        }

        [Fact]
        public void NUpdater_WeryfikujAutentycznosc_reports_changed_file()
        {
            using (var s = new UpdaterStanowisko())
            {
                s.ZapiszMetryke(K("a.dll", "a"), K("b.dll", "b"));
                File.WriteAllText(Path.Combine(s.Instalacja, "a.dll"), "a");
                File.WriteAllText(Path.Combine(s.Instalacja, "b.dll"), "zmieniony");
                var u = s.Updater(1);
                int status; string blad;
                // The call still returns true when a file differs: the mismatch is reported
                // through status 5 and a message listing each failing component after a newline.
                Assert.True(u.WeryfikujAutentycznosc(true, s.Instalacja, s.Metryka, out status, out blad), blad);
                Assert.Equal(5, status);
                Assert.Equal("Błąd walidacji komponentu(ów):\nb.dll", blad);
                // Restoring b.dll's original content brings the status back to 0, so the check
                // reads the current files on each call.
                File.WriteAllText(Path.Combine(s.Instalacja, "b.dll"), "b");
                Assert.True(u.WeryfikujAutentycznosc(true, s.Instalacja, s.Metryka, out status, out blad), blad);
                Assert.Equal(0, status);
            }
        }

        [Fact]
        public void NUpdater_WeryfikujAutentycznosc_takes_configuration_folder()
        {
            using (var s = new UpdaterStanowisko())
            {
                s.ZapiszMetryke(K("a.dll", "a"));
                File.WriteAllText(Path.Combine(s.Instalacja, "a.dll"), "a");
                var u = new NUpdater();
                // The last argument is the folder holding konfiguracja.xml rather than the file
                // path, and verification is still expected to succeed.
                u.UstawParametryPolaczenia("127.0.0.1:1;100", 30, false, "", 0, "", "", s.Katalog);
                int status; string blad;
                Assert.True(u.WeryfikujAutentycznosc(true, s.Instalacja, s.Metryka, out status, out blad), blad);
                Assert.Equal(0, status);
            }
        }

        /// <summary>Runs the call on an STA thread and, once its file window shows, types the
        /// path into the file-name box and presses the window's accept button.</summary>
        static int WybierzPlikWOknie(string plik, Func<int> wywolanie)
        {
            // Mono's file window opens in the folder it remembers in ~/.mono/mwf_config and fails
            // to open when that folder is gone: point it at a folder that stays.
            string konfiguracja = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "mwf_config");
            if (File.Exists(konfiguracja))
            {
                var xml = new XmlDocument();
                xml.Load(konfiguracja);
                var folder = xml.SelectSingleNode("//FileDialog/value[@name='LastFolder']");
                if (folder != null)
                {
                    folder.InnerText = Path.GetTempPath();
                    xml.Save(konfiguracja);
                }
            }
            // -99 is kept if the call never returns a value.
            int wynik = -99;
            var watek = new Thread(() =>
            {
                // A WinForms timer ticks on this thread's message loop, so it fires only while the
                // called method is pumping messages, for example inside its modal file window.
                var t = new System.Windows.Forms.Timer { Interval = 200 };
                t.Tick += (o, e) =>
                {
                    // The window is found by its exact title, polled every 200 ms. Ticks before it
                    // appears do nothing.
                    var okno = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Text == "Wskazanie pliku metryki komponentów.");
                    if (okno == null) return;
                    t.Stop();
                    // The editable combo box is taken as the file-name box, as opposed to the
                    // DropDownList one.
                    okno.Controls.OfType<System.Windows.Forms.ComboBox>().First(c => c.DropDownStyle != System.Windows.Forms.ComboBoxStyle.DropDownList).Text = plik;
                    ((System.Windows.Forms.Button)okno.AcceptButton).PerformClick();
                };
                t.Start();
                wynik = wywolanie();
                t.Dispose();
            });
            // WinForms dialogs need a single-threaded apartment.
            watek.SetApartmentState(ApartmentState.STA);
            watek.IsBackground = true;
            watek.Start();
            // The call must finish within 60 seconds, otherwise the test fails instead of hanging.
            Assert.True(watek.Join(60000));
            return wynik;
        }

        [Fact]
        public void NUpdater_DajMetrykeOffline_takes_manifest_picked_in_window_and_copies_from_its_folder()
        {
            using (var s = new UpdaterStanowisko())
            {
                s.ZapiszMetryke(K("a.dll", "wersja offline"));
                // The picked manifest is copied into pliki, next to a.dll, so the download has to
                // take components from the picked manifest's folder.
                string wybrana = Path.Combine(s.Usluga, "pliki", "metryka.xml"), tymczasowa = Path.Combine(s.Katalog, "metryka_tmp.xml"), blad = null;
                File.Copy(s.Metryka, wybrana);
                var u = s.Updater(1);
                long wielkosc; byte[] metryka;
                // The updater is aimed at port 1 where no service is started, so the manifest can
                // come only from the file picked in the window.
                Assert.Equal(1, WybierzPlikWOknie(wybrana, () => u.DajMetrykeOffline("P", "A1", "1.0", "Linux", Path.Combine(s.Katalog, "metryka.xml"), tymczasowa, out wielkosc, out metryka, out blad)));
                Assert.Equal(File.ReadAllBytes(wybrana), File.ReadAllBytes(tymczasowa));

                // Here the install folder is passed without the "B;" prefix that the other tests
                // use.
                Assert.True(u.RozpocznijPobieranie(s.Tymczasowy, s.Instalacja, tymczasowa, "1", out blad), blad);
                while (u.TrwaPobieranie(out blad)) { }
                Assert.Equal("", blad);
                Assert.Equal("wersja offline", File.ReadAllText(Path.Combine(s.Tymczasowy, "a.dll")));
            }
        }

        [Fact]
        public void NUpdater_Protect_round_trip()
        {
            var u = new NUpdater();
            // The protected form must differ from the input and come back unchanged through
            // Unprotect.
            string zaszyfrowany = u.Protect("haslo proxy");
            Assert.NotEqual("haslo proxy", zaszyfrowany);
            Assert.Equal("haslo proxy", u.Unprotect(zaszyfrowany));
        }
    }
}

namespace SYVAFEN.Tests
{
    public class UpdaterLibTests
    {
        [Fact]
        public void kLog_writes_line_only_when_its_file_exists()
        {
            // The log file sits beside the eLog assembly. Deleting it first sets up the case where
            // no line may be written.
            string plik = Path.Combine(Path.GetDirectoryName(typeof(eLog.kLog).Assembly.Location), "_NUSUSZWatek.log");
            File.Delete(plik);
            eLog.kLog.WriteInfo(eLog.kLog.kTyp.UszczelkaWatek, "Test", "bez pliku");
            Assert.False(File.Exists(plik));
            File.WriteAllText(plik, "");
            try
            {
                eLog.kLog.WritePar(eLog.kLog.kTyp.UszczelkaWatek, "Test", "x", "1");
                // The written line must end with the PARAM marker, the source, "x = 1" and a CRLF,
                // whatever the platform's newline.
                Assert.EndsWith(" PARAM Test - x = 1\r\n", File.ReadAllText(plik));
            }
            finally { File.Delete(plik); }
        }

        [Fact]
        public void eCrypt_error_carries_message_from_its_resource()
        {
            X509Certificate2 c;
            // The file does not exist, so verification must throw eCryptException. Its message
            // starts with the resource text followed by ": ".
            var ex = Assert.Throws<eCryptException>(() => new eCryptXML().VerifySignatureFile(Path.Combine(Path.GetTempPath(), "brak_pliku.xml"), out c));
            Assert.StartsWith("Wystąpił problem z weryfikacją pliku. Sprawdź czy plik posiada podpis i spróbuj ponownie.: ", ex.Message);
        }
    }
}

namespace SYVAFEN.Tests
{
    public class PubwebTests
    {
        [Fact]
        public void PUBWEB_CheckTransmision_and_DajPaczke_against_stand_in()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pubweb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "P1"), "paczka danych");
            int port = UpdaterStanowisko.WolnyPort();
            try
            {
                using (new PUBWEB.Usluga(port, folder))
                {
                    var pub = new NUSZKlient_COM.PUBWEB_Ref.PUBWEB { Url = "http://127.0.0.1:" + port + "/PUBWEB.asmx" };
                    byte[] wyjscie = null; uint dlugosc = 0;
                    // The expected result is the input echoed back: the same three bytes and a
                    // length of 3.
                    pub.CheckTransmision(new byte[] { 1, 2, 3 }, 3, ref wyjscie, ref dlugosc);
                    Assert.Equal(new byte[] { 1, 2, 3 }, wyjscie);
                    Assert.Equal(3u, dlugosc);
                    byte[] paczka = null;
                    // DajPaczke returns 0 with the content of the file named by the last string
                    // argument, and returns 1 when the folder holds no such file.
                    Assert.Equal(0, pub.DajPaczke("P", "A1", "1.0", new byte[] { 0 }, "P1", ref paczka));
                    Assert.Equal("paczka danych", System.Text.Encoding.UTF8.GetString(paczka));
                    Assert.Equal(1, pub.DajPaczke("P", "A1", "1.0", new byte[] { 0 }, "P2", ref paczka));
                }
            }
            finally { Directory.Delete(folder, true); }
        }
    }
}
