/*
 * Wraps Windows performance counters and per-counter stopwatches behind one enum, so callers can
 * count events and time stages by enum value. The constructor copies the bAktywne application
 * setting into a static flag. When the flag is set, it picks a category name and runs
 * DodajLiczniki, which builds a type-and-description table for every enum value and recreates the
 * category if it or any named counter is missing. After that, Zwieksz and Stop add to counters
 * that PobierzLicznik opens lazily under instance "1", and Start/Stop share one stopwatch per enum
 * value. With the flag off, every public method returns null or does nothing.
 */
using SYVAFEN.LOGOWANIE;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Reflection;

namespace SYVAFEN.LICZNIKI
{
    /// <summary>
    /// Each instance holds its own counter and stopwatch caches, but the on/off flag is static and
    /// shared by all instances.
    /// </summary>
    public class Liczniki
    {
        /// <summary>
        /// The member names, not their numbers, become the counter names in the category (via
        /// ToString in DodajLiczniki and PobierzLicznik), so renaming a member creates a new
        /// counter. Every member must also get an entry in DodajLiczniki, or recreating the
        /// category throws when it reaches that member.
        /// </summary>
        public enum enLicznik
        {
            //licznikli ogólne (nie dodawać ponownie, co dodane usunąc lub wykorzystac tylko dla kompatybilności!!!)
            CzasPracy = 0,
            LiczbaWywolan = 1,
            LiczbaZapisanychKEDUDoBazy = 2,
            CzasZapisuKEDUiDanychDoBazy = 6,
            CzasParsowaniaKEDUiZapisuDoBazy = 7,
            CzasZapisuBledowDoXML = 8,
            CzasParsowaniaKEDU = 9,

            //bibiloteka bazowa, procesy weryfikacji, procesy wyliczania, procesy identyfikacji, 
            CzasBulkInsert = 100,
            CzasWeryfikacji = 101,
            CzasWeryfikacji_ParsujKEDU = 102,
            CzasWeryfikacji_Weryfikuj = 103,
            CzasWeryfikacji_Weryfikuj_Wyliczenia = 104,
            CzasWeryfikacji_Weryfikuj_PobierzDane = 107,
            CzasWeryfikacji_Weryfikuj_Weryfikacja = 108,
            CzasWeryfikacji_Weryfikuj_Skrosna = 109,
            CzasWeryfikacji_ZapiszBledy = 110,
            CzasWeryfikacji_Weryfikuj_AktualizacjaStatusuWeryfikacji = 111,
            CzasWeryfikacji_Weryfikuj_AktualizacjaStatusuKontroli = 112,
            CzasWeryfikacji_Weryfikuj_Dokumenty = 113,
            CzasWeryfikacji_ZapisuDoKEDU = 114,

            CzasPobieraniaDanychDokumentuZBazy = 120,
            CzasPobieraniaDanychDokumentuZBazy_BlokiPowtarzalne = 121,

            CzasZapisuDoBazy_Bledow = 141,
            CzasZapisuDoBazy_ZapiszZmiany = 142,


            CzasWyliczenia = 201,
            CzasWyliczenia_ParsujKEDU = 202,
            CzasWyliczenia_Wylicz = 203,
            CzasWyliczenia_ZapisuDoKEDU = 204,

            //LIBWRF

            CzasLIBWRF = 301,
            CzasLIBWRF_Weryfikuj = 302,
            CzasLIBWRF_Weryfikuj_Reguly = 303,
            CzasLIBWRF_Weryfikuj_Wystapienia = 304,
            CzasLIBWRF_Weryfikuj_Bledy = 305,
            CzasLIBWRF_Weryfikuj_Korekta = 306,
            CzasLIBWRF_Weryfikuj_WartosciSGML = 307,
            CzasLIBWRF_Weryfikuj_ListaPol = 308,

            CzasREGWER_Wyszukaj = 360,
            

            CzasIdentyfikacji = 400,
            CzasIdentyfikacjiPlatnikow = 401,
            CzasIdentyfikacjiPlatnikow_PUBDB = 402,
            CzasIdentyfikacjiUbezpieczonych = 403,
            CzasIdentyfikacjiUbezpieczonych_PUBDB = 405,
            CzasIdentyfikacji_SIT_RUPESEL = 406,

            CzasPobieraniaDanychZKont = 501,
            CzasPobieraniaDanychZKont_PUBDB = 502,
            CzasPobieraniaDanychZKont_LadowanieDoBazy = 503,
            CzasPobieraniaDokumentowZKolejki = 504,
            CzasPobieraniaDokumentowZKolejki_PUBDB = 505,
            CzasPobieraniaDokumentowZKolejki_LadowanieDoBazy = 506,

            CzasKonwersjiDokumentow = 601,
            CzasTworzeniaTKL = 611,

            CzasSprawdzaniaAdresowPocztowych = 621,
            CzasSprawdzaniaAdresowPocztowych_SIT_ADRESY = 622

            
            
        }

        /// <summary>
        /// Static, so the last constructor to run sets it for every instance; it comes from the
        /// bAktywne setting, whose default is False, so counters stay off unless configuration
        /// turns them on.
        /// </summary>
        private static Boolean m_bAktywne = false;

        private LOG m_Log = new LOG();
        /// <summary>
        /// Category name under which all counters live; set once in Inicjuj and never changed
        /// afterwards.
        /// </summary>
        private String m_Kategoria;
        public Boolean Aktywne { get { return m_bAktywne; } }
        /// <summary>
        /// Maps each counter to a collection with "typ" (a PerformanceCounterType name) and "opis"
        /// (help text); it stays null while inactive, and a non-null value tells Inicjuj that setup
        /// has already run.
        /// </summary>
        private Dictionary<enLicznik, System.Collections.Specialized.NameValueCollection> m_LicznikiLista = null;

        /// <summary>
        /// Cache of writable counter objects opened by PobierzLicznik, so each counter is opened
        /// and zeroed only once per instance.
        /// </summary>
        private Dictionary<enLicznik, System.Diagnostics.PerformanceCounter> m_Liczniki = new Dictionary<enLicznik, PerformanceCounter>();
        
        //dodatkowe licznki używające stopera
        private Dictionary<enLicznik, System.Diagnostics.Stopwatch> m_LicznikiStopwatch = new Dictionary<enLicznik, Stopwatch>();

        /// <summary>
        /// A null iKategoria makes Inicjuj fall back to the assembly name of this library.
        /// </summary>
        public Liczniki(string iKategoria = null)
        {
            m_Log.ZapiszWejscie();

            // The flag must be read before Inicjuj, because Inicjuj and DodajLiczniki return at
            // once when it is false.
            m_bAktywne = SYVAFEN.LICZNIKI.Properties.Settings.Default.bAktywne;
            Inicjuj(iKategoria);
            m_Log.ZapiszWyjscie();
        }

        /// <summary>
        /// Returns null when counters are inactive; otherwise opens the counter on first access, so
        /// callers must test for null.
        /// </summary>
        public PerformanceCounter this[enLicznik iLicznik]
        {
            get {
                return PobierzLicznik(iLicznik);
            }
        }

        /// <summary>
        /// Adds iOIle (default 1) to the counter's raw value; when inactive the indexer yields null
        /// and the call does nothing.
        /// </summary>
        public void Zwieksz(enLicznik iLicznik, Int64 iOIle = 1)
        {
            System.Diagnostics.PerformanceCounter licznik = this[iLicznik];
            if (licznik != null)
                licznik.IncrementBy(iOIle);
        }

        /// <summary>
        /// With bReset true the stopwatch restarts from zero; with false it resumes and keeps the
        /// time of earlier intervals. Returns null when inactive, otherwise the shared stopwatch
        /// for this counter.
        /// </summary>
        public Stopwatch Start(enLicznik iLicznik, bool bReset = true)
        {
            // Checked here because GetStopWatch itself has no activity check and would otherwise
            // create stopwatches even when counters are off.
            if (!Aktywne) return null;

            Stopwatch oLicznik = GetStopWatch(iLicznik); ;
            // Reset must come before Start; Stopwatch.Start on its own only resumes and keeps
            // earlier elapsed time.
            if (bReset)
                oLicznik.Reset();

            oLicznik.Start();

            return oLicznik;
        }

        /// <summary>
        /// Adds the stopwatch's whole elapsed time, not just the last interval, to the counter.
        /// Example: Start(reset) then Stop after 30 ms adds 30; Start(iLicznik, false) then Stop
        /// after 20 more ms adds 50, giving 80. To count both intervals once, pass
        /// bAktualizujLicznik false on the first Stop so that only 50 is added.
        /// </summary>
        public Stopwatch Stop(enLicznik iLicznik, bool bAktualizujLicznik = true)
        {
            if (!Aktywne) return null;

            // Without a prior Start this creates a fresh stopwatch; stopping it is harmless and
            // its elapsed time is 0, so 0 is added.
            Stopwatch oLicznik = GetStopWatch(iLicznik); 
            oLicznik.Stop(); 

            // ElapsedMilliseconds is truncated to whole milliseconds, so intervals under 1 ms add
            // 0.
            if (bAktualizujLicznik)
            {
                System.Diagnostics.PerformanceCounter licznik = this[iLicznik];
                if (licznik != null)
                    licznik.IncrementBy(oLicznik.ElapsedMilliseconds);
            }

            return oLicznik;
        }


        #region Inicjalizacje liczników

        /// <summary>
        /// Runs at most once per instance: once m_LicznikiLista is built, further calls do nothing.
        /// </summary>
        private void Inicjuj(string iKategoria = null)
        {
            if (!Aktywne) return;

            if (m_LicznikiLista == null)
            {
                // A category name already set is kept, so a later iKategoria cannot change it.
                if (m_Kategoria == null)
                {
                    // Without an argument the name comes from Assembly.GetExecutingAssembly, which
                    // is the assembly containing this class, not the caller's.
                    if (iKategoria != null)
                        m_Kategoria = iKategoria;
                    else
                        m_Kategoria = Assembly.GetExecutingAssembly().GetName().Name;
                }

                m_Log.Zapisz("Nazwa instancji liczników: " + m_Kategoria);
            
                // Builds the descriptions and makes sure the category exists before any counter is
                // opened; PobierzLicznik needs the category and counter names to exist.
                DodajLiczniki();
            }
        }

        /// <summary>
        /// First fills m_LicznikiLista with one entry per counter, then compares the machine's
        /// category with the enum and recreates it if anything is missing, and finally sets the
        /// start time of CzasPracy. Dictionary.Add throws on a duplicate key, so adding the same
        /// counter twice fails here.
        /// </summary>
        private void DodajLiczniki()
        {
            
            if (!Aktywne) return;

            m_Log.ZapiszWejscie();

            // Replaced on every run, so it always reflects the entries below rather than earlier
            // contents.
            m_LicznikiLista = new Dictionary<enLicznik, System.Collections.Specialized.NameValueCollection>();
            
            // Collects the creation data passed to PerformanceCounterCategory.Create; it is used
            // only when the category is recreated.
            CounterCreationDataCollection oLicznikiUtworzone = new System.Diagnostics.CounterCreationDataCollection();

            NameValueCollection oLicznik;



            // Each block builds a fresh collection, because the dictionary stores the reference
            // and reusing one object would make every counter share the last type and description.
            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Liczba wywołań usługi";
            m_LicznikiLista.Add(enLicznik.LiczbaWywolan, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Liczba wywolan parsowania i zapisu KEDU do bazy danych";
            m_LicznikiLista.Add(enLicznik.LiczbaZapisanychKEDUDoBazy, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas zapisu KEDU i pobranych danych do bazy";
            m_LicznikiLista.Add(enLicznik.CzasZapisuKEDUiDanychDoBazy, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems32.ToString();
            oLicznik["opis"] = "Czas parsowania i analizy KEDU (parsowanie,identyfikacja, dane z kont, dokumenty z kolejki, zapis do bazy)";
            m_LicznikiLista.Add(enLicznik.CzasParsowaniaKEDUiZapisuDoBazy, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems32.ToString();
            oLicznik["opis"] = "Czas parsowania KEDU ";
            m_LicznikiLista.Add(enLicznik.CzasParsowaniaKEDU, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems32.ToString();
            oLicznik["opis"] = "Czas zapisuj błedów weryfikacji do pliku XML";
            m_LicznikiLista.Add(enLicznik.CzasZapisuBledowDoXML, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wkładania danych do tabel (bulk insert)";
            m_LicznikiLista.Add(enLicznik.CzasBulkInsert, oLicznik);



            




            // ElapsedTime counters hold a start timestamp rather than a count; the value is set at
            // the end of this method.
            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.ElapsedTime.ToString();
            oLicznik["opis"] = "Czas pracy usługi";
            m_LicznikiLista.Add(enLicznik.CzasPracy, oLicznik);


            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wykonania reguł LIBWRF";
            m_LicznikiLista.Add(enLicznik.CzasLIBWRF, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wykonania reguł LIBWRF";
            m_LicznikiLista.Add(enLicznik.CzasLIBWRF_Weryfikuj, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wykonania reguł LIBWRF";
            m_LicznikiLista.Add(enLicznik.CzasLIBWRF_Weryfikuj_Reguly, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wykonania reguł LIBWRF i wybrania wystąpień";
            m_LicznikiLista.Add(enLicznik.CzasLIBWRF_Weryfikuj_Wystapienia, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wyszukiwania w słownikach w reguł weryfikacji";
            m_LicznikiLista.Add(enLicznik.CzasREGWER_Wyszukaj, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wyszukiwania w słownikach w reguł weryfikacji";
            m_LicznikiLista.Add(enLicznik.CzasLIBWRF_Weryfikuj_Bledy, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas pobierania korekt wartości pól";
            m_LicznikiLista.Add(enLicznik.CzasLIBWRF_Weryfikuj_Korekta, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas przekształcania wartości z XML do formatu SGML";
            m_LicznikiLista.Add(enLicznik.CzasLIBWRF_Weryfikuj_WartosciSGML, oLicznik);

            oLicznik= new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wyszukiwania listy pól dl reguły";
            m_LicznikiLista.Add(enLicznik.CzasLIBWRF_Weryfikuj_ListaPol, oLicznik);

            


            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (parsowanie, zapis, weryfikacja, zapis błedów do pliku XML)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (parsowanie i zapis do bazy)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_ParsujKEDU, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (weryfikacja danych w bazie)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_Weryfikuj, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (weryfikacja wyliczen w bazie)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_Weryfikuj_Wyliczenia, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas zapisu do bazy wpisów z błędami (dopisanie błedów do bazy)";
            m_LicznikiLista.Add(enLicznik.CzasZapisuDoBazy_Bledow, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas zapisu do bazy wpisów nowych i zmienionych (utrwalenie zmian w bazie)";
            m_LicznikiLista.Add(enLicznik.CzasZapisuDoBazy_ZapiszZmiany, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (pobieranie danych z bazy)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_Weryfikuj_PobierzDane, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (zapis błedów weryfikacji do pliku XML)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_ZapiszBledy, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (weryfikacja REGWER)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_Weryfikuj_Weryfikacja, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (aktulizacja statusu weryfikacji dokumentu)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_Weryfikuj_AktualizacjaStatusuWeryfikacji, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (aktulizacja statusu kontroli dokumentu)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_Weryfikuj_AktualizacjaStatusuKontroli, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji KEDU (weryfikacja poszczególnych dokumentów i bloków powtarzalnych)";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_Weryfikuj_Dokumenty, oLicznik);




            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wyliczenia KEDU (parsowanie, zapis, wyliczanie, zapis KEDU)";
            m_LicznikiLista.Add(enLicznik.CzasWyliczenia, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wyliczenia KEDU (parsowanie i zapis do bazy)";
            m_LicznikiLista.Add(enLicznik.CzasWyliczenia_ParsujKEDU, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wyliczenia KEDU (wyliczenie danych w bazie)";
            m_LicznikiLista.Add(enLicznik.CzasWyliczenia_Wylicz, oLicznik);
            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas weryfikacji skrośnej";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_Weryfikuj_Skrosna, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas wyliczenia KEDU (zapis do pliku KEDU)";
            m_LicznikiLista.Add(enLicznik.CzasWyliczenia_ZapisuDoKEDU, oLicznik);


            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas identyfikacji";
            m_LicznikiLista.Add(enLicznik.CzasIdentyfikacji, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas identyfikacji (identyfikacja płatników)";
            m_LicznikiLista.Add(enLicznik.CzasIdentyfikacjiPlatnikow, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas identyfikacji (identyfikacja ubezpieczonych)";
            m_LicznikiLista.Add(enLicznik.CzasIdentyfikacjiUbezpieczonych, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas usługi PUBDB - identyfikacja płatnika";
            m_LicznikiLista.Add(enLicznik.CzasIdentyfikacjiPlatnikow_PUBDB, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas usługi PUBDB - identyfikacja ubezpieczonych";
            m_LicznikiLista.Add(enLicznik.CzasIdentyfikacjiUbezpieczonych_PUBDB, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas usługi PUBDB - pobieranie danych z kont";
            m_LicznikiLista.Add(enLicznik.CzasPobieraniaDanychZKont_PUBDB, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas usługi PUBDB - pobieranie dokumentów z kolejki";
            m_LicznikiLista.Add(enLicznik.CzasPobieraniaDokumentowZKolejki_PUBDB, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas pobierania danych z kont (usługa PUBDB + ładowanie do bazy)";
            m_LicznikiLista.Add(enLicznik.CzasPobieraniaDanychZKont, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas pobierania dokumentów z kolejki (usługa PUBDB + ładowanie do bazy)";
            m_LicznikiLista.Add(enLicznik.CzasPobieraniaDokumentowZKolejki, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas zapisu danych z kont do bazy";
            m_LicznikiLista.Add(enLicznik.CzasPobieraniaDanychZKont_LadowanieDoBazy, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas zapisu dokumentów z kolejki do bazy";
            m_LicznikiLista.Add(enLicznik.CzasPobieraniaDokumentowZKolejki_LadowanieDoBazy, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas usługi RUPESEL";
            m_LicznikiLista.Add(enLicznik.CzasIdentyfikacji_SIT_RUPESEL, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas konwersji dokumentów";
            m_LicznikiLista.Add(enLicznik.CzasKonwersjiDokumentow, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas tworzenia tymczasowego kompletu logicznego";
            m_LicznikiLista.Add(enLicznik.CzasTworzeniaTKL, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas sprawdzania adresów pocztowych";
            m_LicznikiLista.Add(enLicznik.CzasSprawdzaniaAdresowPocztowych, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas sprawdzania adresów pocztowych (wywołanie usługi)";
            m_LicznikiLista.Add(enLicznik.CzasSprawdzaniaAdresowPocztowych_SIT_ADRESY, oLicznik);
            
            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas pobierania danych dokumentu z bazy danych";
            m_LicznikiLista.Add(enLicznik.CzasPobieraniaDanychDokumentuZBazy, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas pobierania danych bloków powtarzalnych z bazy danych";
            m_LicznikiLista.Add(enLicznik.CzasPobieraniaDanychDokumentuZBazy_BlokiPowtarzalne, oLicznik);

            oLicznik = new NameValueCollection();
            oLicznik["typ"] = System.Diagnostics.PerformanceCounterType.NumberOfItems64.ToString();
            oLicznik["opis"] = "Czas zapisu danych z bazu do KEDU";
            m_LicznikiLista.Add(enLicznik.CzasWeryfikacji_ZapisuDoKEDU, oLicznik);

            






            // Only counter names are compared, so changing a "typ" or "opis" below has no effect
            // on a machine whose category already has every name; there the category is neither
            // deleted nor recreated.
            Boolean bTworzenieNowych = false;
            if (!PerformanceCounterCategory.Exists(m_Kategoria))
            {
                bTworzenieNowych = true;
            }
            else
            {
                // Counters in the category that no longer match an enum member do not trigger
                // recreation; only missing names do.
                foreach (enLicznik e in Enum.GetValues(typeof(enLicznik)))
                {

                    if (!PerformanceCounterCategory.CounterExists(e.ToString(), m_Kategoria))
                        bTworzenieNowych = true;
                }
            }

            if (bTworzenieNowych)
            {
                // Categories cannot be extended in place, so the whole category is deleted and
                // built again with the full set, which also drops the values held in the old
                // counters.
                if (PerformanceCounterCategory.Exists(m_Kategoria))
                    PerformanceCounterCategory.Delete(m_Kategoria);


                foreach (enLicznik e in Enum.GetValues(typeof(enLicznik)))
                {
                    CounterCreationData cNowyLicznik = new CounterCreationData();
                    // TryGetValue also puts the found collection into oLicznik; a member with no
                    // entry above stops creation through ZapiszIRzucWyjatek.
                    if (!m_LicznikiLista.TryGetValue(e, out oLicznik))
                        m_Log.ZapiszIRzucWyjatek("Nie znaleziono danych dla licznika.");

                    // Parses back the enum name stored by PerformanceCounterType.ToString above; a
                    // misspelled "typ" would make Enum.Parse throw.
                    cNowyLicznik.CounterType = (PerformanceCounterType)Enum.Parse(typeof(PerformanceCounterType), oLicznik["typ"]);
                    cNowyLicznik.CounterName = e.ToString();
                    cNowyLicznik.CounterHelp = oLicznik["opis"];
                    oLicznikiUtworzone.Add(cNowyLicznik);


                }


                // MultiInstance is required because PobierzLicznik opens every counter under a
                // named instance; the second argument is only the category help text.
                PerformanceCounterCategory.Create(m_Kategoria,
                            "Liczniki WEBWRF",
                            PerformanceCounterCategoryType.MultiInstance,
                            oLicznikiUtworzone);


            }

            // Runs on every activation, even when the category was not recreated. PobierzLicznik
            // has just set the raw value to 0, so adding the current Stopwatch timestamp leaves
            // the raw value equal to that timestamp, which an ElapsedTime counter uses as its
            // start time.
            Zwieksz(Liczniki.enLicznik.CzasPracy, Stopwatch.GetTimestamp());
            m_Log.ZapiszWyjscie();
        }

        #endregion

        /// <summary>
        /// Opens a writable counter on first use, sets its raw value to 0 and caches it; returns
        /// null when inactive. The category and counter must already exist, which DodajLiczniki
        /// ensures during construction.
        /// </summary>
        private PerformanceCounter PobierzLicznik(enLicznik iLicznik)
        {
            if (!Aktywne) return null;

            PerformanceCounter oLicznik;

            if (!m_Liczniki.TryGetValue(iLicznik, out oLicznik))
            {
                // All counters use this single instance name, so every object using the same
                // category writes to the same instance.
                string sNazwaInstancjiDomyslna = "1";
                oLicznik = new PerformanceCounter(m_Kategoria, iLicznik.ToString(), sNazwaInstancjiDomyslna, false);
                // Zeroing happens only when this instance first opens the counter; a counter
                // shared by several objects is reset each time one of them opens it.
                oLicznik.RawValue = 0;

                m_Liczniki.Add(iLicznik, oLicznik);
            }

            return oLicznik;
        }

        /// <summary>
        /// Returns the stopwatch for this counter, creating and caching a stopped one on first
        /// request, so Start and Stop on the same enum value operate on the same object.
        /// </summary>
        private Stopwatch GetStopWatch(enLicznik iLicznik)
        {
            Stopwatch oLicznik;

            // There is no activity check here; Start and Stop return before calling it when
            // counters are inactive.
            if (!m_LicznikiStopwatch.TryGetValue(iLicznik, out oLicznik))
            {
                oLicznik = new Stopwatch();
                m_LicznikiStopwatch.Add(iLicznik, oLicznik);
            }

            return oLicznik;
        }

        
    }





}
