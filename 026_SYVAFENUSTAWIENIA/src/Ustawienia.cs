using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Configuration;
using System.Diagnostics;


namespace SYVAFEN.USTAWIENIA
{
    /// <summary>
    /// Parametry, które mogą być zapisane w pliku konfiguracyjnym oraz przekazane jako argumenty
    /// podczas uruchomienia programu (argumenty do Main).
    /// </summary>
    /// <remarks>
    /// Zamiast argumentów do Main można pobrać argumenty do programu używając metody
    /// System.Environment.GetCommandLineArgs(). Można wykorzystać dowolny sposób przekazania parametrów do
    /// programu: dodatkowy typ pliku, plik aplikacji (na końcu programu), zmienne środowiskowe.
    /// Mimo iż zastosowanie plików konfiguracyjnych nie jest konieczne, to podpowiem, że można samemu
    /// określić lokalizcję pliku konfiguracyjnego. Można też zdefiniować sekcję <configSections>, zapisać
    /// parametry w samym pliku exe (na końcu pliku exe).
    /// </remarks>
    public class Ustawienia
    {
        /// <summary>
        /// Wskazanie lokalizacji pliku konfiguracyjnego dla programu, w przypadku gdy nie
        /// jest on przekazany obok pliku z programem. Lokalizacja tak ustawiana, musi
        /// uwzględniać nazwę pliku config.
        /// </summary>
        private static Configuration m_Konfiguracja;

        /// <summary>
        /// Podgląd i modyfikacja lokalizacji pliku konfiguracyjnego.
        /// </summary>
        public static Configuration Konfiguracja
        {
            // Reading this triggers the lazy load of the file beside the library. It can still
            // return null when that file does not exist.
            get
            {
                Inicjuj();
                return m_Konfiguracja;
            }
            // A non-null value set here stops Inicjuj from loading the default file. Setting null
            // makes the next access load it again.
            set
            {
                lock (m_object)
                {
                    m_Konfiguracja = value;
                }
            }
        }

        /// <summary>
        /// Loads "app.config" from the folder of this library, with a double-checked lock so only
        /// one thread opens it. If the file does not exist, the field is reset to null, so every
        /// later call tries to open it again.
        /// </summary>
        private static void Inicjuj()
        {
            if (m_Konfiguracja == null)
            {
                lock (m_object)
                {
                    if (m_Konfiguracja == null)
                    {
                        Assembly exeAssembly = Assembly.GetExecutingAssembly();
                        String codeBase = exeAssembly.CodeBase;
                        String dir = Path.GetDirectoryName(codeBase);
                        
                        if (dir.StartsWith("file:\\"))
                            dir = dir.Remove(0, 6);

                        dir = Path.Combine(dir, "app.config");
                        ExeConfigurationFileMap configMap;
                        configMap = new ExeConfigurationFileMap();
                        configMap.ExeConfigFilename = dir;
                        m_Konfiguracja = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
                        
                        // A missing file leaves m_Konfiguracja null. PobierzWartosc then uses only
                        // the application's own settings.
                        if (m_Konfiguracja.HasFile == false)
                            m_Konfiguracja = null;
                    }
                }
            }
        }

        /// <summary>
        /// Pomocnicza metoda do pobierania wartości ustawienia
        /// </summary>
        /// <param name="i_Klucz"></param>
        /// <returns></returns>
        private static String PobierzWartosc(String i_Klucz)
        {
            // Lookup order: values already cached or set through UstawWartosc, then the process's
            // own AppSettings, then the file beside the library. The first non-null value wins.
            Inicjuj();
            String value;
            lock (m_object)
            {
                value = m_Parametry[i_Klucz];
                if (value != null) return value;

                value = ConfigurationManager.AppSettings[i_Klucz];

                if (value == null)
                {
                    if (m_Konfiguracja != null)
                    {
                        KeyValueConfigurationElement kvconf;
                        kvconf = m_Konfiguracja.AppSettings.Settings[i_Klucz];

                        if (kvconf != null)
                            value = kvconf.Value;
                    }
                }

                // A key found in neither source throws. Callers that need an optional value must
                // catch this, as LOG and WeryfikacjaLokalna do.
                if (value == null)
                    throw new Exception("Brak parametru konfiguracyjnego: " + i_Klucz);
                
                // Found values are cached for the life of the process, so later edits to either
                // configuration file are not seen.
                m_Parametry[i_Klucz] = value;
                return value;
            }
        }

        /// <summary>
        /// Overrides any configured value, because PobierzWartosc checks this cache before either
        /// configuration source.
        /// </summary>
        private static void UstawWartosc(String i_Klucz, String i_Wartosc)
        {
            lock (m_object)
            {
                m_Parametry[i_Klucz] = i_Wartosc;
            }
        }

        /// <summary>
        /// Parametr określający miejsce pobrania danych
        /// </summary>
        public static String WEJSCIE
        {
            get 
            {
                return PobierzWartosc("WEJSCIE");
            }
        }

        /// <summary>
        /// Parametr określający miejsce zapisania danych
        /// </summary>
        public static String WYJSCIE
        {
            get 
            {
                return PobierzWartosc("WYJSCIE");
            }
        }

        /// <summary>
        /// Parametr określający miejsce skąd mogą być pobierane dane (deklaracje, załączniki, informacje uzupełniające, certyfikaty)
        /// </summary>
        public static String DANE
        {
            get
            {
                return PobierzWartosc("DANE");
            }
            set
            {
                m_Parametry["DANE"] = value;
            }
        }

        /// <summary>
        /// Parametr określający lokalizację pliku PARAMETRY.DAT 
        /// </summary>
        public static String PARAMETRY_DAT
        {
            get
            {
                return PobierzWartosc("PARAMETRY.DAT");
            }
        }

        /// <summary>
        /// Parametr określający miejsce zapisu plików dziennika (logów) 
        /// </summary>
        public static String LOG
        {
            get
            {
                // LOG is optional: when the key is missing, the result is null instead of an
                // exception.
                try
                {
                    return PobierzWartosc("LOG");
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public static String ZapisujPliki
        {
            get
            {
                return PobierzWartosc("ZapisujPliki");
            }
        }

        public static String ZapisujPlikiPelne
        {
            get
            {
                return PobierzWartosc("ZapisujPlikiPelne");
            }
        }
        
        /// <summary>
        /// Parametr określający czy należy kasować pliki tymczasowe
        /// </summary>
        public static String KasujPlikiTymczasowe
        {
            get
            {
                return PobierzWartosc("KasujPlikiTymczasowe");
            }
        }

        /// <summary>
        /// Metoda zwraca ciąg znaków zawierających informacje o czasie wytworzeniu oraz identyfikator procesu i wątku.
        /// Ciąg znaków może być używany jako przyrostek plików (np. plików tymczasowych, plików pobierających swoją treść z bazy danych)
        /// </summary>
        public static String PrzyrostekPlikuTymczasowego
        {
            // Built as "yyyyMMdd.HHmmss" plus seven fraction-of-second digits, then the process id
            // and the managed thread id. Threads and processes that run at the same moment get
            // different suffixes. Two calls on one thread within one clock tick can give the same
            // text.
            get
            {
                String result = "";

                result += DateTime.Now.ToString("yyyyMMdd.HHmmss.fffffff");
                result += "." + Process.GetCurrentProcess().Id + "." + System.Threading.Thread.CurrentThread.ManagedThreadId;

                return result;
            }
        }

        /// <summary>
        /// Parametr określający połączenie z bazą danych
        /// </summary>
        public static String BazaDanych
        {
            get
            {
                return PobierzWartosc("BAZADANYCH");
            }
        }

        public static String BazaDanychFabryka
        {
            get
            {
                return PobierzWartosc("BazaDanychFabryka");
            }
        }

        /// <summary>
        /// Parametr określający nazwę źródła połączenia
        /// </summary>
        public static String BazaDanychPolaczenie
        {
            // The key "BazaDanych" differs from the one in BazaDanych only by case.
            // NameValueCollection and AppSettings compare keys without regard to case, so both
            // properties read the same entry.
            get
            {
                return PobierzWartosc("BazaDanych");
            }
        }


        public static String ParseryKEDU
        {
            get
            {
                return PobierzWartosc("ParseryKEDU");
            }
        }

        public static String ZapisyDoBazy
        {
            get
            {
                return PobierzWartosc("ZapisyDoBazy");
            }
        }

        public static String ZrodlaDanych
        {
            get
            {
                return PobierzWartosc("ZrodlaDanych");
            }
        }

        public static String ZapisyDoKEDU
        {
            get
            {
                return PobierzWartosc("ZapisyDoKEDU");
            }
        }

        public static String ZapisyDoBledyWer
        {
            get
            {
                return PobierzWartosc("ZapisyDoBledyWer");
            }
        }

        public static String SchematyXML
        {
            get
            {
                return PobierzWartosc("SchematyXML");
            }
        }

        public static String SkryptBazySqLite
        {
            get
            {
                return PobierzWartosc("SkryptBazySqLite");
            }
        }

        public static String UrlWebWer
        {
            get
            {
                return PobierzWartosc("UrlWebWer");
            }
        }

        public static String UrlWebCalc
        {
            get
            {
                return PobierzWartosc("UrlWebCalc");
            }
        }

        public static String UrlWerDok
        {
            get
            {
                return PobierzWartosc("UrlWerDok");
            }
        }

        public static String UrlWylDok
        {
            get
            {
                return PobierzWartosc("UrlWylDok");
            }
        }

        public static String UrlA6Zadania
        {
            get
            {
                return PobierzWartosc("UrlA6Zadania");
            }
        }

        /// <summary>
        /// The default of 60000 applies only when the value is present but is not an integer. A
        /// missing key still throws.
        /// </summary>
        public static int TimeoutDlaUslug
        {
            get 
            {
                int timeoutDlaUslug;
                // The lock taken here is the same one PobierzWartosc takes. Monitor locks are
                // reentrant, so the nested lock does not deadlock.
                lock (m_object)
                {
                    if (!Int32.TryParse(PobierzWartosc("TimeoutDlaUslug"), out timeoutDlaUslug))
                        timeoutDlaUslug = 60000;

                    return timeoutDlaUslug;
                }
            }
        }


        // Timeout podany w sekundach
        public static int CommandTimeout
        {
            get
            {
                int timeoutDlaUslug;
                lock (m_object)
                {
                    if (!Int32.TryParse(PobierzWartosc("CommandTimeout"), out timeoutDlaUslug))
                        timeoutDlaUslug = 600;

                    return timeoutDlaUslug;
                }
            }
        }

        /// <summary>
        /// Parametr określający, czy ma być zastosowane proxy do komunikacji z usługami Tuxedo
        /// </summary>
        public static Boolean ProxyTuxedo
        {
            // Boolean.TryParse accepts "true" or "false" in any case, with surrounding spaces. Any
            // other text gives false, and a missing key throws.
            get
            {
                Boolean parametr;
                lock (m_object)
                {
                    if (!Boolean.TryParse(PobierzWartosc("ProxyTuxedo"), out parametr))
                        parametr = false;

                    return parametr;
                }
            }
        }

        /// <summary>
        /// Parametr określający, czy ma być zastosowana kompresja danych
        /// </summary>
        public static Boolean KompresujDane
        {
            get
            {
                Boolean parametr;
                lock (m_object)
                {
                    if (!Boolean.TryParse(PobierzWartosc("KompresjaDanych"), out parametr))
                        parametr = false;

                    return parametr;
                }
            }
        }

        public static Boolean WRFLokalny
        {
            get
            {
                Boolean parametr;

                if (!Boolean.TryParse(PobierzWartosc("WRFLokalny"), out parametr))
                    parametr = false;

                return parametr;
            }

            // Stores "True" or "False", which Boolean.TryParse in the getter reads back unchanged.
            set
            {
                UstawWartosc("WRFLokalny", value.ToString());
            }
        }

        public static String WRFCodeBase
        {
            get
            {
                String wrfCodeBase;
                
                lock (m_object)
                {
                    wrfCodeBase = PobierzWartosc("WRFCodeBase");

                    return wrfCodeBase;
                }
            }
        }

        public static string BazaAdresowa
        {
            get
            {
                string value;
                lock (m_object)
                {
                    value = PobierzWartosc("BazaAdresowa");
                    return value;
                }
            }
        }

        /// <summary>
        /// Unlike the other switches, a missing key gives false here instead of an exception.
        /// </summary>
        public static Boolean WeryfikacjaLokalna
        {
            get
            {
                Boolean parametr;
                try
                {
                    if (!Boolean.TryParse(PobierzWartosc("WeryfikacjaLokalna"), out parametr))
                        parametr = false;

                    return parametr;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            set
            {
                UstawWartosc("WeryfikacjaLokalna", value.ToString());
            }
        }

        /// TimeOut podany w milisekundach
        public static int TimeoutDlaUslugAsync
        {
            get
            {
                int timeoutDlaUslug;
                lock (m_object)
                {
                    if (!Int32.TryParse(PobierzWartosc("TimeoutDlaUslugAsync"), out timeoutDlaUslug))
                        timeoutDlaUslug = 15000;

                    return timeoutDlaUslug;
                }
            }
        }

        /// <summary>
        /// Guards both the configuration field and the value cache. Every method that touches
        /// either of them locks on this object.
        /// </summary>
        private static Object m_object = new Object();
        /// <summary>
        /// Holds both cached values and overrides set in code. Keys are compared without regard to
        /// case.
        /// </summary>
        private static NameValueCollection m_Parametry = new NameValueCollection();
    }
}
