using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace SYVAFEN.USTAWIENIA
{
    /// <summary>
    /// Zarządza ustawieniami pochodzącymi z konfiguracji aplikacji oraz z pliku app.config w katalogu podzespołu.
    /// </summary>
    public class Ustawienia
    {
        /// <summary>
        /// Guards both the opened configuration and the value cache. Monitor locks are re-entrant,
        /// so getters that lock here can still call PobierzWartosc, which locks again.
        /// </summary>
        private static readonly object m_object = new object();
        private static Configuration m_Konfiguracja = null;
        /// <summary>
        /// The default NameValueCollection compares keys case-insensitively, so keys that differ
        /// only by case share one cache entry.
        /// </summary>
        private static NameValueCollection m_Parametry = new NameValueCollection();

        /// <summary>
        /// Udostępnia konfigurację otwartą w obiekcie typu <see cref="T:Configuration"/>.
        /// </summary>
        public static Configuration Konfiguracja
        {
            get
            {
                Inicjuj();

                return m_Konfiguracja;
            }
            set
            {
                lock (m_object)
                {
                    m_Konfiguracja = value;
                }
            }
        }

        private static void Inicjuj()
        {
            // Double-checked: the outer test skips the lock once a configuration is loaded, and
            // the inner test stops two threads from both opening it.
            if ( m_Konfiguracja == null )
            {
                lock ( m_object )
                {
                    if ( m_Konfiguracja == null )
                    {
                        // Szukamy lokalizacji załadowanego podzespołu.
                        var m = Assembly.GetExecutingAssembly();
                        var sciezka = new Uri( m.CodeBase ).LocalPath;
                        var sciezkaKatalogu = Path.GetDirectoryName( sciezka );

                        if ( sciezkaKatalogu.StartsWith( "file:\\" ) )
                        {
                            // Usuwamy "file:\".
                            sciezkaKatalogu = sciezkaKatalogu.Remove( 0, 6 );
                        }

                        // Nazwa pliku zawierającego konfigurację.
                        var plikApp = Path.Combine( sciezkaKatalogu, "app.config" );

                        // Mapujemy plik jako plik konfiguracyjny.
                        var mapKonfiguracji = new ExeConfigurationFileMap();
                        mapKonfiguracji.ExeConfigFilename = plikApp;

                        // Otwieramy konfigurację.
                        m_Konfiguracja = ConfigurationManager.OpenMappedExeConfiguration( mapKonfiguracji, ConfigurationUserLevel.None );

                        // With no app.config beside the assembly the field goes back to null.
                        // Every later call then tries to open the file again, and lookups use only
                        // the environment and the application's own AppSettings.
                        if ( !m_Konfiguracja.HasFile )
                        {
                            // Brak pliku konfiguracyjnego.
                            m_Konfiguracja = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zwraca wartość parametru konfiguracyjnego
        /// </summary>
        /// <param name="i_Klucz">klucz parametru konfiguracyjnego</param>
        /// <param name="iWymagana">czy brak parametru powoduje wyjątek</param>
        private static string PobierzWartosc( string i_Klucz, bool iWymagana = true )
        {
            // Opens the side file first so the last fallback below can use it.
            Inicjuj();

            lock ( m_object )
            {
                // Sprawdza czy parametr był juz wcześniej odczytany z pliku konfiguracyjnego.
                var parametr = m_Parametry[ i_Klucz ];

                // A cached value wins over every source, including values put there by the
                // setters. Changes to the environment or files after the first read are not seen.
                if ( parametr != null )
                {
                    return parametr;
                }

                // Najpierw zmienne środowiskowe: z przedrostkiem nazwy produktu, a potem bez przedrostka.
                var asmName = SYVAFEN.NARZEDZIA.Narzedzia.WersjaProduktu().ProductName;
                // Environment names are the key in upper case, first with the product name as
                // prefix. For product "ABC" and key "MiniLog" this tries "ABC_MINILOG", then
                // "MINILOG". For "PARAMETRY.DAT" the dot stays in the variable name.
                parametr = Environment.GetEnvironmentVariable( asmName + "_" + i_Klucz.ToUpper() ) ?? Environment.GetEnvironmentVariable( i_Klucz.ToUpper() );

                // The application's own configuration outranks the app.config beside this
                // assembly.
                if ( parametr == null )
                {
                    // Spróbuj odczytać wartość z statycznej konfiguracji.
                    parametr = ConfigurationManager.AppSettings[ i_Klucz ];
                }

                if ( ( parametr == null ) && ( m_Konfiguracja != null ) )
                {
                    // Spróbuj odczytać wartość z otwartej konfiguracji.
                    var element = m_Konfiguracja.AppSettings.Settings[ i_Klucz ];

                    if ( element != null )
                    {
                        parametr = element.Value;
                    }
                }

                // A required key that is missing throws before anything is cached, so each later
                // call searches all sources again.
                if ( parametr == null )
                {
                    // Nie znaleziono parametru - wydaj wyjątek lub użyj domyślnej wartości, zależnie od istotności parametru.
                    if ( iWymagana )
                    {
                        throw new Exception( "Brak parametru konfiguracyjnego: " + i_Klucz );
                    }
                }

                // Only an optional key can reach here as null. It is cached as "", so an empty
                // result means "not found" and stops further searches for that key.
                if ( parametr == null )
                {
                    // Ustaw wartość domyślną jako "".
                    parametr = "";
                }

                // Pozostaw wartość w obiekcie NameValueCollection w celu przyspieszenia dostępu do niej.
                m_Parametry[ i_Klucz ] = parametr;

                return parametr;
            }
        }

        /// <summary>
        /// Zwraca wartość parametru konfiguracyjnego
        /// </summary>
        /// <param name="i_Klucz">klucz parametru konfiguracyjnego</param>
        private static string PobierzWartosc2( string i_Klucz )
        {
            return PobierzWartosc( i_Klucz, false );
        }

        /// <summary>
        /// Zmienia wartośc parametru konfiguracyjnego
        /// </summary>
        /// <param name="i_Klucz">klucz parametru konfiguracyjnego</param>
        /// <param name="i_Wartosc">nowa wartość parametru konfiguracyjnego</param>
        private static void UstawWartosc( string i_Klucz, string i_Wartosc )
        {
            // A value set here overrides the environment and both configurations for the rest of
            // the process, because lookups read the cache first.
            lock ( m_object )
            {
                m_Parametry[ i_Klucz ] = i_Wartosc;
            }
        }

        /// <summary>
        /// Pobiera ścieżkę dla informacji wejściowych zgodnie z konfiguracją.
        /// Ścieżka  - względna lub pełna, wskazująca katalog gdzie odczytywane będą dane z plików wejściowych.
        /// </summary>
        public static string WEJSCIE
        {
            get { return PobierzWartosc( "WEJSCIE" ); }
        }

        /// <summary>
        /// Pobiera ścieżkę dla informacji wyjściowych zgodnie z konfiguracją.
        /// Ścieżka  - względna lub pełna, wskazująca katalog gdzie zapisywane będą wyniki pracy w postaci plików wyjściowych.
        /// </summary>
        public static string WYJSCIE
        {
            get { return PobierzWartosc( "WYJSCIE" ); }
        }

        /// <summary>
        /// Pobiera lub ustawia ścieżkę dla danych zgodnie z konfiguracją.
        /// Ścieżka  - pełna lub względna, wskazująca katalog, gdzie zapisane będą dane
        /// </summary>
        public static string DANE
        {
            get { return PobierzWartosc( "DANE" ); }
            // Replaces the cached DANE directly, so later reads return this value instead of
            // searching any source.
            set { m_Parametry[ "DANE" ] = value; }
        }

        /// <summary>
        /// Pobiera ścieżkę dla plików typu .DAT zgodnie z konfiguracją.
        /// </summary>
        public static string PARAMETRY_DAT
        {
            get { return PobierzWartosc( "PARAMETRY.DAT" ); }
        }

        /// <summary>
        /// Pobiera ścieżkę dla informacji typu LOG zgodnie z konfiguracją.
        /// W razie braku parametru zwraca null.
        /// </summary>
        public static string LOG
        {
            get
            {
                try
                {
                    // The key is required, so a missing LOG surfaces as an exception and is turned
                    // into null here.
                    return PobierzWartosc( "LOG" );
                }
                catch ( Exception )
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Pobiera ścieżkę dla skróconego logu zgodnie z konfiguracją.
        /// W razie braku parametru zwraca pusty napis.
        /// </summary>
        public static string MiniLog
        {
            get
            {
                try
                {
                    // The optional lookup never throws for a missing key and returns "" instead.
                    // The catch only covers other failures, such as reading the product name.
                    return PobierzWartosc2( "MiniLog" );
                }
                catch ( Exception )
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Określa czy pliki procesu weryfikacji i/lub modelowania są zapisywane.
        /// </summary>
        public static string ZapisujPliki
        {
            get { return PobierzWartosc( "ZapisujPliki" ); }
        }

        /// <summary>
        /// Określa czy pliki wynikowe procesu weryfikacji i/lub modelowania są zapisywane w pełnej postaci.
        /// </summary>
        public static string ZapisujPlikiPelne
        {
            get { return PobierzWartosc( "ZapisujPlikiPelne" ); }
        }

        /// <summary>
        /// Określa czy pliki wynikowe procesu weryfikacji  i/lub modelowania mają zostać usunięte podczas inicjacji nowego  procesu
        /// weryfikacji i/lub modelowania.
        /// </summary>
        public static string KasujPlikiTymczasowe
        {
            get { return PobierzWartosc( "KasujPlikiTymczasowe" ); }
        }

        /// <summary>
        /// Zwraca dla danej chwili przyrostek do nazwy, stanowiący znacznik czasowy (rok, miesiąc, dzień, godzina, minuta, sekunda, ułamek sekundy)
        /// oraz numer procesu i numer wątku oddzielone kropkami.
        /// </summary>
        public static string PrzyrostekPlikuTymczasowego
        {
            get
            {
                string przyrostek = "";
                // Format "yyyyMMdd.HHmmss.fffffff" gives down to 100 ns. The process and thread
                // ids below keep suffixes apart when two threads or processes hit the same tick,
                // e.g. process 4120 on thread 7 ends in ".4120.7".
                przyrostek += DateTime.Now.ToString( "yyyyMMdd.HHmmss.fffffff" );
                przyrostek = przyrostek + "." + Process.GetCurrentProcess().Id + "." + Thread.CurrentThread.ManagedThreadId;
                return przyrostek;
            }
        }

        /// <summary>
        /// Pobiera sparametryzowany typ bazy danych.
        /// </summary>
        public static string BazaDanych
        {
            // Its own key; "BazaDanych" holds the connection parameters (BazaDanychPolaczenie).
            get { return PobierzWartosc( "BazaDanychTyp" ); }
        }

        /// <summary>
        /// Pobiera nazwę fabryki bazy danych.
        /// </summary>
        public static string BazaDanychFabryka
        {
            get { return PobierzWartosc( "BazaDanychFabryka" ); }
        }

        /// <summary>
        /// Pobiera parametry połączenia z bazą danych.
        /// </summary>
        public static string BazaDanychPolaczenie
        {
            get { return PobierzWartosc( "BazaDanych" ); }
        }

        /// <summary>
        /// Określa poziom uruchomienia parserów dokumentów KEDU.
        /// </summary>
        public static string ParseryKEDU
        {
            get { return PobierzWartosc( "ParseryKEDU" ); }
        }

        /// <summary>
        /// Określa poziom uruchomienia zapisów do bazy danych.
        /// </summary>
        public static string ZapisyDoBazy
        {
            get { return PobierzWartosc( "ZapisyDoBazy" ); }
        }

        /// <summary>
        /// Określa źródło danych dla procesu weryfikacji dokumentów KEDU.
        /// </summary>
        public static string ZrodlaDanych
        {
            get { return PobierzWartosc( "ZrodlaDanych" ); }
        }

        /// <summary>
        /// Określa poziom uruchomienia zapisów plików KEDU.
        /// </summary>
        public static string ZapisyDoKEDU
        {
            get { return PobierzWartosc( "ZapisyDoKEDU" ); }
        }

        /// <summary>
        /// Określa poziom uruchomienia zapisów błędów weryfikacji.
        /// </summary>
        public static string ZapisyDoBledyWer
        {
            get { return PobierzWartosc( "ZapisyDoBledyWer" ); }
        }

        /// <summary>
        /// Pobiera ścieżkę dla schematów xml dokumentów zgodnie z konfiguracją.
        /// Ścieżka  - względna lub pełna, wskazująca katalog gdzie znajdują się schematy do odczytu dokumentów.
        /// </summary>
        public static string SchematyXML
        {
            get { return PobierzWartosc( "SchematyXML" ); }
        }

        /// <summary>
        /// Dostarcza skryptu bazy danych SQLite.
        /// </summary>
        public static string SkryptBazySqLite
        {
            get { return PobierzWartosc( "SkryptBazySqLite" ); }
        }

        /// <summary>
        /// Dostarcza adres usług usług sieciowych weryfikatora na serwerze.
        /// </summary>
        public static string UrlWebWer
        {
            get { return PobierzWartosc( "UrlWebWer" ); }
        }

        /// <summary>
        /// Dostarcza adres usług usług sieciowych obliczeń na serwerze.
        /// </summary>
        public static string UrlWebCalc
        {
            get { return PobierzWartosc( "UrlWebCalc" ); }
        }

        /// <summary>
        /// Dostarcza adres usług usług sieciowych archiwizacji dokumentów na serwerze.
        /// </summary>
        public static string UrlWerDok
        {
            get { return PobierzWartosc( "UrlWerDok" ); }
        }

        /// <summary>
        /// Dostarcza adres usług usług sieciowych pobierania dokumentów na serwerze.
        /// </summary>
        public static string UrlWylDok
        {
            get { return PobierzWartosc( "UrlWylDok" ); }
        }

        /// <summary>
        /// Dostarcza adres usług usług sieciowych zadań asynchronicznych na serwerze.
        /// </summary>
        public static string UrlA6Zadania
        {
            get { return PobierzWartosc( "UrlA6Zadania" ); }
        }

        /// <summary>
        /// Zwraca czas oczekiwania w milisekundach na odpowiedź podczas połączania z usługą sieciową. Standardowa wartość wynosi 60000 czyli 1 minuta.
        /// </summary>
        public static int TimeoutDlaUslug
        {
            get
            {
                int wynik;

                lock ( m_object )
                {
                    // Ustaw na 1 minutę jeżeli nie można odczytać wartości z pliku konfigurującego.
                    if ( !int.TryParse( PobierzWartosc2( "TimeoutDlaUslug" ), out wynik ) )
                    {
                        wynik = 60000;
                    }

                    return wynik;
                }
            }
        }

        /// <summary>
        /// Liczba sekund oczekiwania na polecenie fabryki bazodanowej. Standardowa wartość wynosi 600 czyli 10 minut.
        /// </summary>
        public static int CommandTimeout
        {
            get
            {
                int wynik;

                lock ( m_object )
                {
                    // Ustaw na 10 minut jeżeli nie można odczytać wartości z pliku konfigurującego.
                    if ( !int.TryParse( PobierzWartosc2( "CommandTimeout" ), out wynik ) )
                    {
                        wynik = 600;
                    }

                    return wynik;
                }
            }
        }

        /// <summary>
        /// Zwraca wartość logiczną określającą czy wywołania Tuxedo wykorzystują mechanizm serwera pośredniczącego.
        /// </summary>
        public static bool ProxyTuxedo
        {
            get
            {
                bool wynik;

                lock ( m_object )
                {
                    // Ustaw na wartość "false" jeżeli nie można odczytać wartości z pliku konfigurującego.
                    if ( !Boolean.TryParse( PobierzWartosc2( "ProxyTuxedo" ), out wynik ) )
                    {
                        wynik = false;
                    }

                    return wynik;
                }
            }
        }

        /// <summary>
        /// Zwraca wartość logiczną określającą czy przesyłane dane mają być kompresowane.
        /// </summary>
        public static bool KompresujDane
        {
            get
            {
                bool wynik;

                lock ( m_object )
                {
                    // Ustaw na wartość "false" jeżeli nie można odczytać wartości z pliku konfigurującego.
                    if ( !Boolean.TryParse( PobierzWartosc2( "KompresjaDanych" ), out wynik ) )
                    {
                        wynik = false;
                    }

                    return wynik;
                }
            }
        }

        /// <summary>
        /// Określa czy weryfikacja i przeliczenia odbywają się lokalnie.
        /// </summary>
        public static bool WRFLokalny
        {
            get
            {
                // Ustaw na false jeżeli nie można odczytać wartości z pliku konfigurującego.
                if ( !Boolean.TryParse( PobierzWartosc2( "WRFLokalny" ), out bool wynik ) )
                {
                    wynik = false;
                }

                return wynik;
            }
            set
            {
                // bool.ToString gives "True"/"False", which the getter's TryParse reads back.
                UstawWartosc( "WRFLokalny", value.ToString() );
            }
        }

        /// <summary>
        /// Zwraca lokację programów dostarczających usługę sieciową.
        /// </summary>
        public static string WRFCodeBase
        {
            get
            {
                lock ( m_object )
                {
                    var wartosc = PobierzWartosc( "WRFCodeBase" );

                    return wartosc;
                }
            }
        }

        public static string BazaAdresowa
        {
            get
            {
                lock (m_object)
                {
                    // The key is required, so a missing value throws.
                    var wartoscVar = PobierzWartosc("BazaAdresowa");

                    return wartoscVar;
                }
            }
        }

        /// <summary>
        /// Określa czy weryfikacja odbywa się lokalnie.
        /// Wartość domyślna - false.
        /// </summary>
        public static bool WeryfikacjaLokalna
        {
            get
            {
                try
                {
                    // Ustaw na false jeżeli nie można odczytać wartości z pliku konfigurującego.
                    if ( !Boolean.TryParse( PobierzWartosc( "WeryfikacjaLokalna" ), out bool wynik ) )
                    {
                        wynik = false;
                    }

                    return wynik;
                }
                catch ( Exception )
                {
                    // Ustaw na false w razie kłopotów.
                    return false;
                }
            }
            set
            {
                // Stored as "True"/"False", which TryParse reads back.
                UstawWartosc( "WeryfikacjaLokalna", value.ToString() );
            }
        }

        /// <summary>
        /// Zwraca czas oczekiwania w milisekundach na odpowiedź podczas połączania z usługą sieciową. Standardowa wartość wynosi 15000 czyli 15 sekund.
        /// </summary>
        public static int TimeoutDlaUslugAsync
        {
            get
            {
                int wynik;

                lock ( m_object )
                {
                    // Ustaw na 15 sekund jeżeli nie można odczytać wartości z pliku konfigurującego.
                    if ( !Int32.TryParse( PobierzWartosc2( "TimeoutDlaUslugAsync" ), out wynik ) )
                    {
                        wynik = 15000;
                    }

                    return wynik;
                }
            }
        }

        /// <summary>
        /// Wartość określająca czy program pracuje w wersji serwerowej. Jeżeli tak to unikamy puszczania ramek przez ekran a także próby ich otwierania.
        /// </summary>
        public static bool WersjaSerwerowa
        {
            get
            {
                try
                {
                    // Ustaw na false jeżeli nie można odczytać wartości z pliku konfigurującego.
                    if ( !Boolean.TryParse( PobierzWartosc( "WersjaSerwerowa" ), out bool wynik ) )
                    {
                        wynik = false;
                    }

                    return wynik;
                }
                catch ( Exception )
                {
                    // Ustaw na false w razie kłopotów.
                    return false;
                }
            }
        }
    }
}
