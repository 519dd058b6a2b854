// The update chain as the host program calls it over COM: 051 NUpdater (manifest, download,
// verification, DPAPI) and 052's PUBWEB client.
using System;
using System.Threading;
using NUpdater_COM;

namespace Host
{
    public static partial class Program
    {
        /// <summary>
        /// This builds an NUpdater with the service addresses and configuration file. The other
        /// connection arguments are fixed values.
        /// </summary>
        static INUpdater Updater(string adresy, string konfiguracja)
        {
            INUpdater u = new NUpdater();
            u.UstawParametryPolaczenia(adresy, 30, false, "", 0, "", "", konfiguracja);
            return u;
        }

        /// <summary>aktualizuj &lt;adresy usługi&gt; &lt;konfiguracja.xml&gt; &lt;metryka obecna&gt; &lt;metryka tymczasowa&gt; &lt;folder tymczasowy&gt; &lt;katalogi typ;folder;...&gt;</summary>
        public static int Cmd_aktualizuj(string[] a)
        {
            if (a.Length < 6) { Console.WriteLine("aktualizuj <adresy usługi> <konfiguracja.xml> <metryka obecna> <metryka tymczasowa> <folder tymczasowy> <katalogi typ;folder;...>"); return 1; }
            INUpdater u = Updater(a[0], a[1]);
            int status; long wielkosc; byte[] metryka; string blad;
            // a[2] and a[3] are the current and temporary metric paths. The call reports success,
            // a metric status, a size, the metric bytes and error text.
            bool ok = u.DajMetryke("SYVAFEN", "A1", "1.0", Environment.OSVersion.ToString(), a[2], a[3], out status, out wielkosc, out metryka, out blad);
            Console.WriteLine("DajMetryke: " + ok + ", StatusMetryki " + status + ", " + wielkosc + " B " + blad);
            // A failed call exits with 3 and status 1 goes on to download. For example, ok = true
            // with status 0 exits with 0 without downloading.
            if (!ok || status != 1) return ok ? 0 : 3;
            // The download uses the temporary folder a[4], the catalog list a[5] and the temporary
            // metric a[3].
            if (!u.RozpocznijPobieranie(a[4], a[5], a[3], "1", out blad)) { Console.WriteLine("RozpocznijPobieranie: " + blad); return 3; }
            string nazwa; int postep, postepWszystkich;
            // This polls every 100 ms while the download runs. blad keeps the text from the last
            // call, the one that returned false.
            while (u.TrwaPobieranie(out blad))
            {
                u.DajPostep(out nazwa, out postep, out postepWszystkich);
                Console.WriteLine("DajPostep: " + nazwa + " " + postep + "% / " + postepWszystkich + "%");
                Thread.Sleep(100);
            }
            if (blad.Length > 0) Console.WriteLine("TrwaPobieranie: " + blad);
            string[] pliki; int[] statusy; int wynik;
            u.DajWynik(out pliki, out statusy, out wynik);
            // pliki may be null, which skips the listing. statusy is indexed in step with pliki.
            for (int i = 0; pliki != null && i < pliki.Length; i++) Console.WriteLine("DajWynik: " + pliki[i] + " status " + statusy[i]);
            Console.WriteLine("StatusPobraniaPlikow: " + wynik);
            // Any non-zero overall result maps to exit code 3.
            return wynik == 0 ? 0 : 3;
        }

        /// <summary>weryfikuj_pliki &lt;konfiguracja.xml&gt; &lt;katalogi: folder lub typ;folder;...&gt; &lt;metryka&gt;</summary>
        public static int Cmd_weryfikuj_pliki(string[] a)
        {
            if (a.Length < 3) { Console.WriteLine("weryfikuj_pliki <konfiguracja.xml> <katalogi: folder lub typ;folder;...> <metryka>"); return 1; }
            int status; string blad;
            // No service addresses are passed, only the configuration file. Success needs both ok
            // and status 0.
            bool ok = Updater("", a[0]).WeryfikujAutentycznosc(true, a[1], a[2], out status, out blad);
            Console.WriteLine("WeryfikujAutentycznosc: " + ok + ", StatusWeryfikacji " + status + " " + blad);
            return ok && status == 0 ? 0 : 3;
        }

        /// <summary>metrykaoffline &lt;konfiguracja.xml&gt; &lt;metryka obecna&gt; &lt;metryka tymczasowa&gt; (okno wyboru pliku)</summary>
        public static int Cmd_metrykaoffline(string[] a)
        {
            if (a.Length < 3) { Console.WriteLine("metrykaoffline <konfiguracja.xml> <metryka obecna> <metryka tymczasowa>"); return 1; }
            int wynik = -1;
            // The call runs on its own thread set to STA, because it opens a file selection
            // window. Windows dialogs need a single-threaded apartment.
            Thread t = new Thread(() =>
            {
                long wielkosc; byte[] metryka; string blad;
                wynik = Updater("", a[0]).DajMetrykeOffline("SYVAFEN", "A1", "1.0", Environment.OSVersion.ToString(), a[1], a[2], out wielkosc, out metryka, out blad);
                Console.WriteLine("DajMetrykeOffline: " + wynik + ", " + wielkosc + " B " + blad);
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Join waits for the thread, so wynik is set before it is read below.
            t.Join();
            // wynik starts at -1, so only a returned 0 or 1 yields exit code 0.
            return wynik == 0 || wynik == 1 ? 0 : 3;
        }

        /// <summary>protect &lt;tekst&gt;: Protect, then Unprotect of the result</summary>
        public static int Cmd_protect(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("protect <tekst>"); return 1; }
            INUpdater u = new NUpdater();
            // The text is protected and the result unprotected on the same instance, so a matching
            // line shows the round trip works.
            string z = u.Protect(a[0]);
            Console.WriteLine("Protect: " + z);
            Console.WriteLine("Unprotect: " + u.Unprotect(z));
            return 0;
        }

        /// <summary>pubweb &lt;adres usługi&gt; &lt;identyfikator paczki&gt; &lt;plik wyjściowy&gt;</summary>
        public static int Cmd_pubweb(string[] a)
        {
            if (a.Length < 3) { Console.WriteLine("pubweb <adres usługi> <identyfikator paczki> <plik wyjściowy>"); return 1; }
            var pub = new NUSZKlient_COM.PUBWEB_Ref.PUBWEB { Url = a[0] };
            // Ten known bytes are sent and checked on return.
            byte[] dane = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, wyjscie = null;
            uint dlugosc = 0;
            pub.CheckTransmision(dane, (uint)dane.Length, ref wyjscie, ref dlugosc);
            // The reply counts as matching only when it has exactly the sent bytes. Both are
            // compared as hex strings.
            Console.WriteLine("CheckTransmision: " + dlugosc + " B, " + (wyjscie != null && BitConverter.ToString(wyjscie) == BitConverter.ToString(dane) ? "zgodne" : "niezgodne"));
            byte[] paczka = null;
            // A result of 0 means the package arrived. Only then is paczka read and written, and
            // any other result becomes the exit code.
            int wynik = pub.DajPaczke("SYVAFEN", "A1", "1.0", new byte[0], a[1], ref paczka);
            Console.WriteLine("DajPaczke: " + wynik + (wynik == 0 ? ", " + paczka.Length + " B -> " + a[2] : ""));
            if (wynik == 0) System.IO.File.WriteAllBytes(a[2], paczka);
            return wynik;
        }
    }
}
