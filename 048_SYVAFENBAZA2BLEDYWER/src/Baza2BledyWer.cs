/*
 * Picks an IBAZA2BLEDYWER implementation by the KEDU version string, creates it by reflection and
 * forwards calls to it. The map from versions to assembly and class comes from an XML file under
 * Ustawienia.DANE. That file is read on first lookup, unless FabrykaKlas was assigned beforehand.
 * Each created instance is cached per version for the life of this object. Start hands the held
 * Connection to the implementation and then starts it. ZapiszBledy forwards directly, and both
 * calls are timed with the same counter.
 */
using System;
using System.Collections.Generic;

using System.Collections.Specialized;
using System.IO;
using System.Data;
using System.Reflection;
using System.Data.Common;

using SYVAFEN.LOGOWANIE;
using SYVAFEN.LICZNIKI;

using SYVAFEN.USTAWIENIA;


namespace SYVAFEN.BAZA2BLEDYWER
{
    public class Baza2BledyWer
    {
        LOG log = new LOG();

        private Liczniki m_Liczniki = new Liczniki(null);

        /// <summary>
        /// Maps a version string to a collection with ASSEMBLY and KLASA keys; stays null until the
        /// first lookup or an outside assignment.
        /// </summary>
        private Dictionary<string, NameValueCollection> m_FabrykaKlas = null;
        /// <summary>
        /// Cache of created implementations keyed by version; it is created just before the
        /// configuration is read, so the file is parsed at most once per instance.
        /// </summary>
        private Dictionary<string, object> m_InterfejsKlas = null;

        /// <summary>
        /// Fabryka klas
        /// uzupełniana plikiem konfiguracyjnym
        /// </summary>
        public Dictionary<string, NameValueCollection> FabrykaKlas
        {
            get
            {
                return this.m_FabrykaKlas;
            }
            set
            {
                m_FabrykaKlas = value;
            }
        }

        private IBAZA2BLEDYWER m_ZapisXML;
        public IBAZA2BLEDYWER ZapisXML
        {
            get
            {
                // Every read resolves the implementation again for the current WersjaKEDU. The
                // cache makes repeated reads return the same object, while changing WersjaKEDU
                // switches to another one.
                Inicjuj();
                return m_ZapisXML;
            }
        }

        /// <summary>
        /// Wersja KEDU, wg której wybierana jest implementacja IBAZA2BLEDYWER
        /// </summary>
        public string WersjaKEDU
        {
            get
            {
                return this.m_WersjaKedu;
            }

            set
            {
                this.m_WersjaKedu = value;
            }
        }

        private System.Guid m_GuidKEDU;

        /// <summary>
        /// Guid archiwum KEDU, z którego załadowany został zestaw
        /// </summary>
        public System.Guid GuidKEDU
        {
            get
            {
                return this.m_GuidKEDU;
            }
            set
            {
                this.m_GuidKEDU = value;
            }
        }

        private System.IO.BufferedStream m_KEDUStream;

        /// <summary>
        /// Strumień, z którego ma zostać załadowany plik KEDU
        /// </summary>
        public System.IO.BufferedStream KEDUStream
        {
            get
            {
                return this.m_KEDUStream;
            }
            set
            {
                this.m_KEDUStream = value;
            }
        }

        private DbConnection m_Connection;
        /// <summary>
        /// Połączenie do baz danych
        /// </summary>
        public DbConnection Connection
        {
            get
            {
                return this.m_Connection;
            }
            set
            {
                this.m_Connection = value;
            }
        }


        /// <summary>
        /// Default used when WersjaKEDU is never set; it must appear as a WERSJA value in the
        /// configuration or the lookup fails.
        /// </summary>
        private string m_WersjaKedu = "4_1";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Baza2BledyWer(DbConnection iConnection = null)
        {
            // A null argument leaves Connection unset; it can still be assigned through the
            // property before Start.
            if (iConnection == null) return;
            m_Connection = iConnection;
        }

        public void Start(System.Guid iIdKEDU, System.IO.Stream iKEDUWyjscie)
        {
            m_Liczniki.Start(Liczniki.enLicznik.CzasZapisuBledowDoXML, true);// tylko do logu

            // The buffered wrapper is kept only in KEDUStream; the implementation receives the
            // unwrapped stream.
            KEDUStream = new System.IO.BufferedStream(iKEDUWyjscie);
            this.GuidKEDU = iIdKEDU;

            // The connection is copied to the implementation before its Start, so Connection must
            // be set on this object before calling Start.
            this.ZapisXML.Connection = Connection;
            this.ZapisXML.Start(iIdKEDU, iKEDUWyjscie);

            m_Liczniki.Stop(Liczniki.enLicznik.CzasZapisuBledowDoXML, true);// tylko do logu
        }


        public void ZapiszBledy()
        {
            m_Liczniki.Start(Liczniki.enLicznik.CzasZapisuBledowDoXML, true);// tylko do logu

            ZapisXML.ZapiszBledy();

            m_Liczniki.Stop(Liczniki.enLicznik.CzasZapisuBledowDoXML, true);// tylko do logu
        }


        /// <summary>
        /// Uruchomienie inicjuje odpowiednie biblioteki
        /// wg. wersji KEDU ze zmiennej globalnej
        /// </summary>
        private void Inicjuj()
        {
            m_ZapisXML = PobierzInterfejsKlasy(WersjaKEDU);
        }

        /// <summary>
        /// Pobranie odpowiedniego interfejsu
        /// wg. wersji KEDU ze zmiennej globalnej
        /// </summary>
        private IBAZA2BLEDYWER PobierzInterfejsKlasy(string iWersjaKEDU)
        {
            log.Zapisz(enTypZdarzenia.WartoscZmiennej, "PobierzInterfejsKlasy", iWersjaKEDU);

            IBAZA2BLEDYWER l_Interfejs = null;
            // The first lookup creates the cache and loads the version map.
            if (m_InterfejsKlas == null)
            {
                m_InterfejsKlas = new Dictionary<string, object>();
                WczytajKonfiguracjeKlas();
            }

            object o;
            if (!m_InterfejsKlas.TryGetValue(iWersjaKEDU, out o))
            {
                // A version missing from FabrykaKlas makes the dictionary indexer throw
                // KeyNotFoundException.
                NameValueCollection l_Struktura = FabrykaKlas[iWersjaKEDU];
                Assembly l_Assembly = Assembly.Load(l_Struktura["ASSEMBLY"]);
                log.Zapisz(enTypZdarzenia.WartoscZmiennej, "ASSEMBLY", l_Struktura["ASSEMBLY"].ToString());

                if (l_Assembly == null)
                {
                    throw new Exception("Nie udało się załadować assembly: " + l_Struktura["ASSEMBLY"].ToString());
                }
                // CreateInstance needs the full type name from KLASA and returns null when that
                // type is not in the assembly, which the next check turns into an error.
                o = l_Assembly.CreateInstance(l_Struktura["KLASA"]);
                log.Zapisz(enTypZdarzenia.WartoscZmiennej, "KLASA", l_Struktura["KLASA"].ToString());

                if (o == null)
                {
                    throw new Exception("Nie udało się załadować klasy: " + l_Struktura["KLASA"].ToString());
                }
                // Only created objects are cached, so a version that failed is tried again on the
                // next lookup.
                m_InterfejsKlas.Add(iWersjaKEDU, o);
            }
            // The cast throws InvalidCastException when the configured class does not implement
            // IBAZA2BLEDYWER.
            l_Interfejs = (IBAZA2BLEDYWER)o;

            if (l_Interfejs == null)
            {
                throw new Exception("Nie udało się pobrać interfejsu IZrodloDanych.");
            }
            log.Zapisz(enTypZdarzenia.WyjscieZMetody, "PobierzInterfejsKlasy");

            return l_Interfejs;
        }

        private void WczytajKonfiguracjeKlas()
        {
            //Odczytanie pliku konfiguracyjnego
            //Uzupełnienie kolekcji struktur z infomacjami
            log.Zapisz(enTypZdarzenia.WejscieDoMetody, "WczytajKonfiguracjeKlas");
            // A map assigned through FabrykaKlas takes precedence: the file is parsed only when
            // the map is still null.
            if (m_FabrykaKlas == null)
            {
                m_FabrykaKlas = new Dictionary<string, NameValueCollection>();

                // sparsowanie pliku konfiguracyjnego do obiektu z danymi
                string pathFile = System.IO.Path.Combine(Ustawienia.DANE, Ustawienia.ZapisyDoBledyWer);
                log.Zapisz(enTypZdarzenia.WartoscZmiennej, "pathZapisyDoBledyWer", pathFile);
                System.Data.DataSet l_konfiguracja = new System.Data.DataSet();
                // ReadXml infers tables from element names, so entries must form a table named
                // BAZA2BLEDYWER with WERSJA, ASSEMBLY and KLASA columns.
                l_konfiguracja.ReadXml(pathFile);

                string nazwaTabeli = "BAZA2BLEDYWER";
                System.Data.DataTable lista = l_konfiguracja.Tables[nazwaTabeli];
                if (lista == null)
                {
                    throw new Exception("Błędny plik konfiguracyjny. Brak tablicy - " + nazwaTabeli);
                }
                if (lista.Rows.Count == 0)
                {
                    throw new Exception("Błędny plik konfiguracyjny. Brak wpisów dla tablicy - " + nazwaTabeli);
                }
                foreach (System.Data.DataRow row in lista.Rows)
                {
                    NameValueCollection l_Element = new NameValueCollection();
                    l_Element["ASSEMBLY"] = row["ASSEMBLY"].ToString();
                    l_Element["KLASA"] = row["KLASA"].ToString();
                    // Rows with the same WERSJA overwrite each other, so the last one wins.
                    m_FabrykaKlas[row["WERSJA"].ToString()] = l_Element;
                }
            }
            log.Zapisz(enTypZdarzenia.WyjscieZMetody, "WczytajKonfiguracjeKlas");
        }

    }
}
