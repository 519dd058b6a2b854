/*
 * Chooses the writer for the current target document version and passes the start and write calls
 * to it. On the first read of ZapisKEDU, the version from SchematyXML is looked up in a table that
 * maps versions to an assembly and class. That table is read once from an XML file. The assembly
 * is then loaded and the class is instantiated by reflection, and the instance is cached per
 * version. Start hands the subject identifier, the output stream and Connection to that instance,
 * and ZapiszKEDU then asks it to write.
 */
using SYVAFEN.LOGOWANIE;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.XMLINFO;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
namespace SYVAFEN.BAZA2KEDU
{
    public class Baza2KEDU
    {
        private LOG m_Log = new LOG();

        /// <summary>
        /// WczytajKonfiguracjeKlas fills this only while it is null, so a dictionary assigned
        /// through FabrykaKlas beforehand is used instead of the XML file.
        /// </summary>
        private Dictionary<string, NameValueCollection> m_FabrykaKlas;
        /// <summary>
        /// Reprezentuje kolekcje konfiguracyjn, w ktorej informacje o klasach z plikiem zrodlowy sa zgrupowane kluczami bedącymi: 
        ///  wersja dokumentu docelowego.
        /// </summary>
        public Dictionary<string, NameValueCollection> FabrykaKlas
        {
            get { return m_FabrykaKlas; }
            set { m_FabrykaKlas = value; }
        }

        /// <summary>
        /// Instances created so far, keyed by version, so each version's class is instantiated at
        /// most once per Baza2KEDU object.
        /// </summary>
        private Dictionary<string, object> m_InterfejsKlas;

        private IBaza2KEDU m_ZapisKEDU;
        public IBaza2KEDU ZapisKEDU
        {
            get
            {
                // The implementation is created on the first read, so any read of this property
                // can throw when the configuration or reflection fails.
                Inicjuj();
                return m_ZapisKEDU;
            }
        }

        SchematyXML m_XmlInfo = new SchematyXML();
        public string WersjaKEDU
        {
            get { return m_XmlInfo.AktualnaWersja; }
        }


        private Guid m_GuidKEDU;
        public Guid GuidKEDU
        {
            get { return m_GuidKEDU; }
            set { m_GuidKEDU = value; }
        }

        private BufferedStream m_KEDUStream;
        public BufferedStream KEDUStream
        {
            get { return m_KEDUStream; }
            set { m_KEDUStream = value; }
        }

        private DbConnection m_Connection;

        public DbConnection Connection
        {
            get { return m_Connection; }
            set
            {
                // The new connection is stored only when the reference differs, so assigning the
                // same connection again does nothing.
                if (m_Connection != value)
                {
                    OnConnectionChanged(value);
                }
            }
        }

        private void OnConnectionChanged(DbConnection value)
        {
            m_Connection = value;
        }

        /// <summary>
        /// Konstruktor domyślny; połączenie z bazą danych należy przypisać do pola: Connection.
        /// </summary>
        public Baza2KEDU()
        { }


        /// <summary>
        /// Konstruktor przyjmujący połączenie z bazą danych.
        /// </summary>
        /// <param name="iConnection">Połączenie z bazą danych.</param>
        public Baza2KEDU(DbConnection iConnection)
        {
            m_Log.ZapiszWejscie(iConnection);

            m_Connection = iConnection;

            m_Log.ZapiszWyjscie();
        }

        /// <summary>Ustawia informacje o podmiocie, strumień pliku docelowego a następnie inicjuje, rozpoczyna przetwarzanie.
        /// </summary>
        /// <param name="iIdKEDU">Indentyfikator podmiotu.</param>
        /// <param name="iKEDUWyjscie">Strumień pliku docelowego.</param>
        public void Start(Guid iIdKEDU, Stream iKEDUWyjscie)
        {
            m_Log.ZapiszWejscie(iIdKEDU, iKEDUWyjscie);

            // The buffered wrapper is only stored here; the implementation receives the unwrapped
            // iKEDUWyjscie, not KEDUStream.
            KEDUStream = new BufferedStream(iKEDUWyjscie);
            GuidKEDU = iIdKEDU;

            // Reading ZapisKEDU here creates the version-specific implementation if it does not
            // exist yet.
            ZapisKEDU.Start(iIdKEDU, iKEDUWyjscie, Connection);
                      
            m_Log.ZapiszWyjscie(iKEDUWyjscie);
        }

        /// <summary>
        /// Realizuje utworzenie pliku docelowego.
        /// </summary>
        public void ZapiszKEDU()
        {
            m_Log.ZapiszWejscie();

            ZapisKEDU.ZapiszKEDU();

            m_Log.ZapiszWyjscie();
        }

        /// <summary>
        /// Wykonuje inicjacje obiektu służącego do kreowania informacji wyjściowej.
        /// </summary>
        private void Inicjuj()
        {
            // The implementation is resolved once, so a later change of WersjaKEDU does not
            // replace it for this object.
            if (m_ZapisKEDU == null)
            {
                m_ZapisKEDU = PobierzInterfejsKlasy(WersjaKEDU);
            }
        }

        /// <summary>
        /// Zwraca obiekt klasy reprezentujacej konkretna wersje dokumentu docelowego.
        /// </summary>
        /// <param name="iWersjaKEDU">Wersja dokumentu docelowego podmiotu.</param>
        private IBaza2KEDU PobierzInterfejsKlasy(string iWersjaKEDU)
        {
            m_Log.Zapisz(enTypZdarzenia.WartoscZmiennej, "PobierzInterfejsKlasy", iWersjaKEDU);

            IBaza2KEDU result = null;
            // The cache and the class configuration are both loaded on the first call.
            if (m_InterfejsKlas == null)
            {
                m_InterfejsKlas = new Dictionary<string, object>();
                WczytajKonfiguracjeKlas();
            }

            object result0;
            if (!m_InterfejsKlas.TryGetValue(iWersjaKEDU, out result0))
            {
                // The indexer throws KeyNotFoundException when no configuration row exists for
                // this version.
                NameValueCollection oNVC = FabrykaKlas[iWersjaKEDU];

                // Assembly.Load resolves the display name taken from ASSEMBLY and throws if that
                // assembly cannot be found.
                Assembly oAssembly = Assembly.Load(oNVC["ASSEMBLY"]);
                m_Log.Zapisz(enTypZdarzenia.WartoscZmiennej, "ASSEMBLY", oNVC["ASSEMBLY"].ToString());
                if (oAssembly == null)
                {
                    throw new Exception("Nie udało się załadować assembly: " + oNVC["ASSEMBLY"].ToString());
                }

                // CreateInstance needs the full type name, including its namespace, and a public
                // parameterless constructor; it returns null when the assembly has no type of that
                // name.
                result0 = oAssembly.CreateInstance(oNVC["KLASA"]);
                m_Log.Zapisz(enTypZdarzenia.WartoscZmiennej, "KLASA", oNVC["KLASA"].ToString());

                if (result0 == null)
                {
                    throw new Exception("Nie udało się załadować klasy: " + oNVC["KLASA"].ToString());
                }
                m_InterfejsKlas.Add(iWersjaKEDU, result0);
            }

            // The cast throws InvalidCastException when the created class does not implement
            // IBaza2KEDU.
            result = (IBaza2KEDU)(result0);

            if (result == null)
            {
                throw new Exception("Nie udało się pobrać interfejsu IZrodloDanych.");
            }
            m_Log.Zapisz(enTypZdarzenia.WyjscieZMetody, "PobierzInterfejsKlasy");
            return result;
        }

        private void WczytajKonfiguracjeKlas()
        {
            m_Log.Zapisz(enTypZdarzenia.WejscieDoMetody, "WczytajKonfiguracjeKlas");
            if (m_FabrykaKlas == null)
            {
                m_FabrykaKlas = new Dictionary<string, NameValueCollection>();

                // The path combines the data folder and the file name, both taken from the
                // settings.
                string path = Path.Combine(Ustawienia.DANE, Ustawienia.ZapisyDoKEDU);
                m_Log.Zapisz(enTypZdarzenia.WartoscZmiennej, "pathZrodlaDanych", path);
                DataSet oPlikInfo = new DataSet();
                // ReadXml infers tables from repeated elements, so each BAZA2KEDU element becomes
                // one row with WERSJA, ASSEMBLY and KLASA columns.
                oPlikInfo.ReadXml(path);

                string sTableName = "BAZA2KEDU";
                DataTable Table = oPlikInfo.Tables[sTableName];

                if (Table == null)
                {
                    throw new Exception("Błędny plik konfiguracyjny. Brak tablicy - " + sTableName);
                }

                if (Table.Rows.Count == 0)
                {
                    throw new Exception("Błędny plik konfiguracyjny. Brak wpisów dla tablicy - " + sTableName);
                }

                foreach (DataRow row in Table.Rows)
                {
                    NameValueCollection oNVC = new NameValueCollection();
                    oNVC["ASSEMBLY"] = row["ASSEMBLY"].ToString();
                    oNVC["KLASA"] = row["KLASA"].ToString();

                    // Rows that share a WERSJA value overwrite each other, so the last one wins; a
                    // row without one of the three columns makes the indexer throw.
                    m_FabrykaKlas[row["WERSJA"].ToString()] = oNVC;
                }

            }
            m_Log.Zapisz(enTypZdarzenia.WyjscieZMetody, "WczytajKonfiguracjeKlas");
        }
    }
}
