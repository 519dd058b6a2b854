/*
 * Holds the application's signing and validation settings (TSL and CRL folders, proxy, timeout,
 * trust stores, CDP and OCSP lists, algorithms, signature format and method) and stores them as
 * XML through XmlSerializer. Public properties serve two readers at once: their Browsable,
 * Category, DisplayName, Editor and TypeConverter attributes shape how a PropertyGrid shows them,
 * while XmlSerializer writes every public read/write property not marked XmlIgnore, hidden ones
 * included. Wczytaj applies defaults, deserializes a temporary instance (whose own constructor
 * applies defaults too) and copies its fields in through UstawParametry; Zapisz stamps DataZapisu,
 * serializes and raises the static m_bZapis flag. WczytajCentralne overlays a central
 * configuration, merging the CDP and OCSP lists entry by entry instead of replacing them, and then
 * saves. SprawdzParametry later rebuilds those two lists from the remembered file, but only after
 * some save has happened in the process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Reflection;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Drawing.Text;
using Microsoft.Win32;

namespace SYVAFEN.UZAL
{
	/// <summary>
    /// Lista parametrów służąca do przechowania informacji o konfiguracji aplikacji Płatnik
	/// </summary>
	[Serializable()]
	public class ListaParametrow
	{
		#region Indeksy parametrów
		/// <summary>
		/// Keys for UstawParametr: each key is matched by a case in its switch, and a key with no
		/// case there is ignored without error. They are not written to the XML, which stores
		/// properties by name, so the numbers matter only to callers of UstawParametr.
		/// </summary>
		public const int ADRES_EU_TSL = 0;
		public const int FOLDER_LIST_TSL = 1;
		public const int PROXY_UZYJ = 2;
		public const int PROXY_ADRES_SERWERA = 3;
		public const int PROXY_PORT = 4;
		public const int PROXY_UZYTKOWNIK = 5;
		public const int PROXY_HASLO = 6;
		public const int TIMEOUT = 7;
		public const int LISTA_ZAUFANYCH_WYSTAWCOW = 8;
		public const int LISTA_ADRESOW_CDP = 9;
		public const int NAZWA_PROGRAMU = 10;
		public const int ADRES_SERWERA_ZNAKOWANIA_CZASEM = 11;
		public const int SCIEZKA_DO_PKCS11 = 12;
		public const int ALGORYTM_KRYPROGRAFICZNY = 13;
		public const int ALGORYTM_SKROTU = 14;
		public const int PODPIS_ZEWNETRZNY = 15;
		public const int MAGAZYN_ZAUFANIA_ROOT = 16;
		public const int MAGAZYN_ZAUFANIA_CA = 17;
		public const int FORMAT_PODPISU = 18;
		public const int MAGAZYN_ZAUFANIA_KONCOWY = 19;
		public const int ADRES_SERWERA_OCSP = 20;
		public const int FOLDER_LIST_CRL = 21;
		public const int ALGORYTMY_PROGRAMU = 22;
		public const int POLITYKA_WALIDACJI_CERTYFIKATU = 23;
		public const int POLITYKA_ZNACZNIKA_CZASU = 24;
		public const int LISTA_ADRESOW_OCSP = 25;
		public const int METODA_PODPISU = 26;
		public const int ETYKIETA_METODY_PODPISU = 27;
		public const int MAGAZYN_ZAUFANIA_ROOT_ED = 28;
		public const int MAGAZYN_ZAUFANIA_CA_ED = 29;
		public const int MAGAZYN_ZAUFANIA_KONCOWY_ED = 30;
		public const int NAZWA_METODY_PODPISU = 31;
		#endregion

		#region Pola
		/// <summary>
		/// Path remembered by Wczytaj; Zapisz() writes back to it and SprawdzParametry rereads it.
		/// It is null after the parameterless constructor, and as a private field with no property
		/// it never appears in the XML.
		/// </summary>
		private string sNazwaPlikuXML;
		private string sAdresEUTSL;
		private string sFolderListTSL;
		private string sFolderListCRL;
		private bool bUzyjProxy;
		private string sProxyAdres;
		/// <summary>
		/// Not range-checked anywhere here; BudujAdresProxy prints it as given, so 0 yields an
		/// address ending in ":0".
		/// </summary>
		private int iProxyPort;
		private string sProxyUzytkownik;
		/// <summary>
		/// Plain text in memory only; the XML gets this value solely through
		/// ProxyHasloZaszyfrowane, because ProxyHaslo itself is XmlIgnore.
		/// </summary>
		private string sProxyHaslo;
		/// <summary>
		/// Milliseconds according to the property label; UstawParametryDomyslne sets 15000 and
		/// nothing here checks for zero or negative values.
		/// </summary>
		private int iTimeout;
		private List<ListaNazwDN> lListaWystawcow;
		/// <summary>
		/// The six certificate store lists all start empty in UstawParametryDomyslne, and
		/// UstawParametry and WczytajCentralne replace them as whole lists, never merging entries.
		/// </summary>
		private List<ListaCertyfikatow> lMagazynZaufaniaROOTb64;
		private List<ListaCertyfikatow> lMagazynZaufaniaCAb64;
		private List<ListaCertyfikatow> lMagazynZaufaniaENDb64;
		private List<ListaCertyfikatow> lMagazynZaufaniaROOTEDb64;
		private List<ListaCertyfikatow> lMagazynZaufaniaCAEDb64;
		private List<ListaCertyfikatow> lMagazynZaufaniaENDEDb64;
		/// <summary>
		/// CDP and OCSP are the only collections that WczytajCentralne and SprawdzParametry merge
		/// entry by entry; ZnajdzDaneCDP and ZnajdzDaneOCSP decide what counts as a duplicate.
		/// </summary>
		private List<DaneCDP> lListaCDP;
		private List<DaneOCSP> lListaOCSP;
		private List<AlgorytmProgramu> lListaAlgorytmow;
        private List<MetodaPodpisu> lListaMetodPodpisu;
        /// <summary>
        /// Stays null unless assigned through its property: UstawParametryDomyslne does not create
        /// it, and neither UstawParametry nor WczytajCentralne copies it.
        /// </summary>
        private List<MetodaPodpisu> lListaAktywnychMetodPodpisu;
		private string sNazwaProgramu;
		private string sAdresSerweraZnakowaniaCzasem;
		private string sSciezkaPKCS11;
		/// <summary>
		/// Kept as enums but exposed to the grid and the XML as strings through
		/// DomyslnyAlgorytmKryptograficzny and DomyslnyAlgorytmSkrotu, since these two fields have
		/// no enum-typed property.
		/// </summary>
		private AlgorytmKryptograficzny aKryptAlg;
		private AlgorytmSkrotu aSkrotAlg;
        private bool bPodpisZewnetrzny;
		/// <summary>
		/// Has no property, so it is never serialized; UstawParametryDomyslne is the only place
		/// that sets it and DajKolorTla the only reader.
		/// </summary>
		private Color cKolorTlaOkna;
        private FormatPodpisu eFormatPodpisu;
        /// <summary>
        /// UstawParametryDomyslne creates an object here, so the grid's expandable editor has
        /// something to show before any file is read.
        /// </summary>
        private MetodaPodpisuBase eMetodaPodpisu;

		private string sAdresSerweraOCSP;
		private PolitykaWalidacjiCertyfikatu xPolitykaWalidacjiDlaCertyfikatu;
		private string sOIDPolitykiZnacznikaCzasu;

		/// <summary>
		/// Both are written as attributes of the root element (named "DataZapisu" and "Wersja"),
		/// not as child elements.
		/// </summary>
		private DateTime dtDataZapisu;
		private string sWersjaPliku;

        private string sNazwaMetodyPodpisu;

        /// <summary>
        /// Static, so it is shared by every instance: set by any successful Zapisz(string) and read
        /// by SprawdzParametry, and nothing shown here ever resets it. Being static, it is not
        /// serialized.
        /// </summary>
        public static bool m_bZapis;
		#endregion Pola

		#region Właściwości

		#region TSL
        //Ustawienia dla TSL - EU i PL

        [Browsable(true)]
        [Category("TSL")]
        [DisplayName("Adres europejskiej listy TSL"), Description("Adres europejskiej listy TSL")]
		public string Adres_EU_TSL
		{
			get { return this.sAdresEUTSL; }
			set { this.sAdresEUTSL = value; }
		}

        /// <summary>
        /// The Editor attribute makes the grid open FolderSelector for this value; the value itself
        /// is stored as a plain string.
        /// </summary>
        [Browsable(true)]
        [Category("TSL")]
        [DisplayName("Folder list TSL"), Description("Folder list TSL")]
        [Editor(typeof(FolderSelector), typeof(UITypeEditor))]
        public string FolderListTSL
        {
            get { return this.sFolderListTSL; }
            set { this.sFolderListTSL = value; }
        }
        #endregion TSL

        #region Proxy
        [Browsable(true)]
        [Category("Proxy")]
        [DisplayName("Użyj serwera proxy"), Description("Użyj serwera proxy")]
        public bool UzyjProxy
        {
            get { return this.bUzyjProxy; }
            set { this.bUzyjProxy = value; }
        }

        [Browsable(true)]
        [Category("Proxy")]
        [DisplayName("Adres serwera proxy"), Description("Adres serwera proxy")]
        public string ProxyAdres
        {
            get { return this.sProxyAdres; }
            set { this.sProxyAdres = value; }
        }

        [Browsable(true)]
        [Category("Proxy")]
        [DisplayName("Numer portu serwera proxy"), Description("Numer portu serwera proxy")]
        public int ProxyPort
        {
            get { return this.iProxyPort; }
            set { this.iProxyPort = value; }
        }

        [Browsable(true)]
        [Category("Proxy")]
        [DisplayName("Nazwa użytkownika serwera proxy"), Description("Nazwa użytkownika serwera proxy")]
        public string ProxyUzytkownik
        {
            get { return this.sProxyUzytkownik; }
            set { this.sProxyUzytkownik = value; }
        }

        /// <summary>
        /// XmlIgnore keeps the plain password out of the file; ProxyHasloZaszyfrowane below writes
        /// the same field under the element name "ProxyHaslo".
        /// </summary>
        [Browsable(true)]
        [Category("Proxy")]
        [DisplayName("Hasło użytkownika serwera proxy"), Description("Hasło użytkownika serwera proxy")]
        [XmlIgnore]
        public string ProxyHaslo
        {
            get { return this.sProxyHaslo; }
            set { this.sProxyHaslo = value; }
        }

        /// <summary>
        /// Hasło w pliku XML (element ProxyHaslo), zaszyfrowane DPAPI dla komputera; hasło zapisane jawnie w starszym pliku wczytywane jest bez zmian.
        /// </summary>
        [Browsable(false)]
        [XmlElement("ProxyHaslo")]
        public string ProxyHasloZaszyfrowane
        {
            // Null or empty passwords are written unchanged; any other value is UTF-8 encoded,
            // protected with DPAPI in LocalMachine scope (so it can be read back on the same
            // machine only) and Base64 encoded.
            get { return String.IsNullOrEmpty(this.sProxyHaslo) ? this.sProxyHaslo : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(this.sProxyHaslo), null, DataProtectionScope.LocalMachine)); }
            set
            {
                // A value that is not valid Base64 or cannot be unprotected on this machine ends
                // in the catch and is kept as it stands, so a plain password in an older file
                // loads unchanged and is encrypted on the next save.
                try { this.sProxyHaslo = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.LocalMachine)); }
                catch { this.sProxyHaslo = value; }
            }
        }
        #endregion Proxy

        #region Sieć
        /// <summary>
        /// No validation: any int, including zero or a negative one, is stored and serialized as
        /// given.
        /// </summary>
        [Browsable(true)]
        [Category("Sieć")]
        [DisplayName("Czas oczekiwania na połączenie (ms)"), Description("Czas oczekiwania na połączenie (ms)")]
        public int Timeout
        {
            get { return this.iTimeout; }
            set { this.iTimeout = value; }
        }
        #endregion Sieć

        #region Magazyn zaufania Sprzętowy
        /// <summary>
        /// The getter returns the live list, so edits made in the grid's collection editor change
        /// this object directly without going through the setter.
        /// </summary>
        [Browsable(true)]
        [Category("Magazyn zaufania")]
        [DisplayName("Certyfikaty nadrzędne"), Description("Certyfikaty nadrzędne")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<ListaCertyfikatow> MagazynZaufaniaROOT
        {
            get { return this.lMagazynZaufaniaROOTb64; }
            set { this.lMagazynZaufaniaROOTb64 = value; }
        }

        [Browsable(true)]
        [Category("Magazyn zaufania")]
        [DisplayName("Certyfikaty pośrednie"), Description("Certyfikaty pośrednie")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<ListaCertyfikatow> MagazynZaufaniaCA
        {
            get { return this.lMagazynZaufaniaCAb64; }
            set { this.lMagazynZaufaniaCAb64 = value; }
        }

        [Browsable(true)]
        [Category("Magazyn zaufania")]
        [DisplayName("Certyfikaty końcowe"), Description("Certyfikaty końcowe")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<ListaCertyfikatow> MagazynZaufaniaCertyfikatKoncowy
        {
            get { return this.lMagazynZaufaniaENDb64; }
            set { this.lMagazynZaufaniaENDb64 = value; }
        }

        /// <summary>
        /// WczytajCentralne replaces this list outright with the central one, so local issuer
        /// entries do not survive a central load.
        /// </summary>
        [Browsable(true)]
        [Category("Magazyn zaufania")]
        [DisplayName("Lista zaufanych wystawców (DN)"), Description("Lista zaufanych wystawców (DN)")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<ListaNazwDN> ListaZaufanychWystawcow
        {
            get { return this.lListaWystawcow; }
            set { this.lListaWystawcow = value; }
        }
        #endregion Magazyn zaufania Sprzętowy

        #region Magazyn zaufania Programowy (eDowód)
        /// <summary>
        /// The three ED stores mirror the three stores above, each with its own field and its own
        /// UstawParametr key (28 to 30).
        /// </summary>
        [Browsable(true)]
        [Category("Magazyn eDowód")]
        [DisplayName("Certyfikaty nadrzędne"), Description("Certyfikaty nadrzędne")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<ListaCertyfikatow> MagazynZaufaniaROOTeDowod
        {
            get { return this.lMagazynZaufaniaROOTEDb64; }
            set { this.lMagazynZaufaniaROOTEDb64 = value; }
        }

        [Browsable(true)]
        [Category("Magazyn eDowód")]
        [DisplayName("Certyfikaty pośrednie"), Description("Certyfikaty pośrednie")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<ListaCertyfikatow> MagazynZaufaniaCAeDowod
        {
            get { return this.lMagazynZaufaniaCAEDb64; }
            set { this.lMagazynZaufaniaCAEDb64 = value; }
        }

        [Browsable(true)]
        [Category("Magazyn eDowód")]
        [DisplayName("Certyfikaty końcowe"), Description("Certyfikaty końcowe")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<ListaCertyfikatow> MagazynZaufaniaCertyfikatKoncowyeDowod
        {
            get { return this.lMagazynZaufaniaENDEDb64; }
            set { this.lMagazynZaufaniaENDEDb64 = value; }
        }
        #endregion Magazyn zaufania Programowy (eDowód)

        #region Listy CRL
        /// <summary>
        /// Unlike most lists, this one is merged rather than replaced by WczytajCentralne, and
        /// rebuilt from the file by SprawdzParametry.
        /// </summary>
        [Browsable(true)]
        [Category("Listy CRL")]
        [DisplayName("Lista punktów udostępniania list CRL"), Description("Lista punktów udostępniania list CRL")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<DaneCDP> ListaCDP
        {
            get { return this.lListaCDP; }
            set { this.lListaCDP = value; }
        }
        #endregion Listy CRL

        #region Znacznik czasu
        /// <summary>
        /// Shown under "Ogólne" although it sits in the time-stamp region; UstawParametryDomyslne
        /// also compares it against a fixed name to choose the window colour.
        /// </summary>
        [Browsable(true)]
        [Category("Ogólne")]
        [DisplayName("Nazwa programu"), Description("Nazwa programu")]
        public string NazwaProgramu
        {
            get { return this.sNazwaProgramu; }
            set { this.sNazwaProgramu = value; }
        }

        [Browsable(true)]
        [Category("Znacznik czasu")]
        [DisplayName("Adres serwera znakowania czasem"), Description("Adres serwera znakowania czasem")]
        public string AdresSerweraZnakowaniaCzasem
        {
            get { return this.sAdresSerweraZnakowaniaCzasem; }
            set { this.sAdresSerweraZnakowaniaCzasem = value; }
        }

        /// <summary>
        /// Reset to null by UstawParametryDomyslne, so a file without this element leaves it null.
        /// </summary>
        [Browsable(true)]
        [Category("Znacznik czasu")]
        [DisplayName("OID polityki serwera znakowania czasem"), Description("OID polityki serwera znakowania czasem")]
        public string OIDPolitykiZnacznikaCzasu
        {
            get { return this.sOIDPolitykiZnacznikaCzasu; }
            set { this.sOIDPolitykiZnacznikaCzasu = value; }
        }
        #endregion Znacznik czasu

        #region HSM
        /// <summary>
        /// FileSelector is the grid editor for picking the PKCS#11 library file; the stored value
        /// is just the path string.
        /// </summary>
        [Browsable(true)]
        [Category("Ogólne")]
        [DisplayName("Ścieżka do biblioteki PKCS#11"), Description("Ścieżka do biblioteki PKCS#11")]
        [Editor(typeof(FileSelector), typeof(UITypeEditor))]
        public string SciezkaPKCS11
        {
            get { return this.sSciezkaPKCS11; }
            set { this.sSciezkaPKCS11 = value; }
        }
        #endregion HSM

        #region Podpis, oraz znacznik czasu
        [Browsable(true)]
        [Category("Ogólne")]
        [DisplayName("Domyślny algorytm kryptograficzny"), Description("Domyślny algorytm kryptograficzny")]
        public string DomyslnyAlgorytmKryptograficzny
        {
            // Maps the enum to its name; an enum value with no case here falls back to "RSA".
            get
            {
                string sAlg = "RSA";
                switch (this.aKryptAlg)
                {
                    case AlgorytmKryptograficzny.RSA:
                        sAlg = "RSA";
                        break;
                    case AlgorytmKryptograficzny.ECDSA:
                        sAlg = "ECDSA";
                        break;
                }
                return sAlg;
            }
            set
            {
                // Matching ignores case by upper-casing first, e.g. "ecdsa" becomes "ECDSA" and
                // selects ECDSA. Any other string leaves the current algorithm unchanged, and null
                // throws NullReferenceException.
                string sAlg = value.ToUpper();
                switch (sAlg)
                {
                    case "RSA":
                        this.aKryptAlg = AlgorytmKryptograficzny.RSA;
                        break;
                    case "ECDSA":
                        this.aKryptAlg = AlgorytmKryptograficzny.ECDSA;
                        break;
                }
            }
        }

        /// <summary>
        /// This string form is what the XML stores for the hash algorithm, because the enum field
        /// has no property of its own.
        /// </summary>
        [Browsable(true)]
        [Category("Ogólne")]
        [DisplayName("Domyślny algorytm skrótu"), Description("Domyślny algorytm skrótu")]
        public string DomyslnyAlgorytmSkrotu
        {
            get
            {
                // Fallback for an enum value with no case below, so the getter always returns one
                // of the five names.
                string sAlg = "SHA256";
                switch (this.aSkrotAlg)
                {
                    case AlgorytmSkrotu.SHA1:
                        sAlg = "SHA1";
                        break;
                    case AlgorytmSkrotu.SHA224:
                        sAlg = "SHA224";
                        break;
                    case AlgorytmSkrotu.SHA256:
                        sAlg = "SHA256";
                        break;
                    case AlgorytmSkrotu.SHA384:
                        sAlg = "SHA384";
                        break;
                    case AlgorytmSkrotu.SHA512:
                        sAlg = "SHA512";
                        break;
                }
                return sAlg;
            }
            set
            {
                // Upper-casing first accepts "sha384" as SHA384; an unknown name keeps the
                // previous choice, and null throws.
                string sAlg = value.ToUpper();
                switch (sAlg)
                {
                    case "SHA1":
                        this.aSkrotAlg = AlgorytmSkrotu.SHA1;
                        break;
                    case "SHA224":
                        this.aSkrotAlg = AlgorytmSkrotu.SHA224;
                        break;
                    case "SHA256":
                        this.aSkrotAlg = AlgorytmSkrotu.SHA256;
                        break;
                    case "SHA384":
                        this.aSkrotAlg = AlgorytmSkrotu.SHA384;
                        break;
                    case "SHA512":
                        this.aSkrotAlg = AlgorytmSkrotu.SHA512;
                        break;
                }
            }
        }

        /// <summary>
        /// UstawParametryDomyslne sets XADES_B, so files without this element keep it.
        /// </summary>
        [Browsable(true)]
        [Category("Ogólne")]
        [DisplayName("Domyślny format podpisu"), Description("Domyślny format podpisu")]
        public FormatPodpisu DomyslnyFormatPodpisu
        {
            get { return this.eFormatPodpisu; }
            set { this.eFormatPodpisu = value; }
        }

        /// <summary>
        /// ExpandableObjectConverter lets the grid show the object's own properties as sub-rows
        /// instead of one opaque value.
        /// </summary>
        [Browsable(true)]
        [Category("Ogólne")]
        [DisplayName("Domyślna metoda podpisu"), Description("Domyślna metoda podpisu")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public MetodaPodpisuBase DomyslnaMetodaPodpisu
        {
            get { return this.eMetodaPodpisu; }
            set { this.eMetodaPodpisu = value; }
        }

        /// <summary>
        /// Defaults to false; WczytajCentralne overwrites it with the central value.
        /// </summary>
        [Browsable(true)]
        [Category("Ogólne")]
        [DisplayName("Podpis zewnętrzny"), Description("Podpis zewnętrzny")]
        public bool PodpisZewnetrzny
        {
            get { return this.bPodpisZewnetrzny; }
            set { this.bPodpisZewnetrzny = value; }
        }
        #endregion

        #region OCSP
        /// <summary>
        /// WczytajCentralne does not touch this field, so it keeps the local value during a central
        /// load.
        /// </summary>
        [Browsable(true)]
        [Category("OCSP")]
        [DisplayName("Adres serwera OCSP"), Description("Adres serwera OCSP")]
        public string AdresSerweraOCSP
        {
            get { return this.sAdresSerweraOCSP; }
            set { this.sAdresSerweraOCSP = value; }
        }
        #endregion

		#region folder CRL
		/// <summary>
		/// Like the TSL folder, this is a local-only setting that WczytajCentralne leaves alone.
		/// </summary>
		[Browsable(true)]
		[Category("Listy CRL")]
		[DisplayName("Folder list CRL"), Description("Folder list CRL")]
		[Editor(typeof(FolderSelector), typeof(UITypeEditor))]
		public string FolderListCRL
		{
			get { return this.sFolderListCRL; }
			set { this.sFolderListCRL = value; }
		}
		#endregion

        #region lista algorytmów
        /// <summary>
        /// Replaced as a whole list by UstawParametry and WczytajCentralne.
        /// </summary>
        [Browsable(true)]
        [Category("Algorytmy")]
        [DisplayName("Lista algorytmów programu"), Description("Lista algorytmów programu")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<AlgorytmProgramu> ListaAlgorytmowProgramu
        {
            get { return this.lListaAlgorytmow; }
            set { this.lListaAlgorytmow = value; }
        }
        #endregion

        #region lista metod składania podpisu
        /// <summary>
        /// WczytajCentralne replaces this list with the central one, along with NazwaMetodyPodpisu.
        /// </summary>
        [Browsable(true)]
        [Category("Metody podpisu")]
        [DisplayName("Lista metod składania podpisu"), Description("Lista metod składania podpisu")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<MetodaPodpisu> ListaMetodPodpisu
        {
            get { return this.lListaMetodPodpisu; }
            set { this.lListaMetodPodpisu = value; }
        }
        #endregion

        #region lista aktywnych metod składania podpisu
        /// <summary>
        /// Browsable(false) only hides it in the grid; XmlSerializer still writes and reads it.
        /// </summary>
        [Browsable(false)]
        [Category("Metody podpisu")]
        [DisplayName("Lista aktywnych metod składania podpisu"), Description("Lista aktywnych metod składania podpisu")]
        public List<MetodaPodpisu> ListaAktywnychMetodPodpisu
        {
            get { return this.lListaAktywnychMetodPodpisu; }
            set { this.lListaAktywnychMetodPodpisu = value; }
        }
        #endregion

		#region Polityka walidacji certyfikatu
		[Browsable(true)]
        [Category("Polityki")]
        [DisplayName("Domyślna polityka walidacji certyfikatu"), Description("Domyślna polityka walidacji certyfikatu")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public PolitykaWalidacjiCertyfikatu PolitykaWalidacjiDlaCertyfikatu
        {
            get { return this.xPolitykaWalidacjiDlaCertyfikatu; }
            set { this.xPolitykaWalidacjiDlaCertyfikatu = value; }
        }
		#endregion

		#region Wersja pliku
		/// <summary>
		/// Serialized as the "Wersja" attribute on the root element; UstawParametryDomyslne sets
		/// "1.0" before a file is read.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Wersja")]
		public string WersjaPliku
		{
			get { return this.sWersjaPliku; }
			set { this.sWersjaPliku = value; }
		}
		#endregion

		#region Data zapisu pliku
		/// <summary>
		/// Overwritten with the local DateTime.Now on every Zapisz(string), so a loaded value shows
		/// when the file was last saved, not when it was created.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("DataZapisu")]
		public DateTime DataZapisu
		{
			get { return this.dtDataZapisu; }
			set { this.dtDataZapisu = value; }
		}
        #endregion

        #region Lista adresów OCSP
        /// <summary>
        /// Merged by WczytajCentralne and rebuilt by SprawdzParametry in the same way as ListaCDP.
        /// </summary>
        [Browsable(true)]
        [Category("OCSP")]
        [DisplayName("Lista adresów OCSP"), Description("Lista adresów OCSP")]
        [Editor(typeof(SPCCollectionEditor), typeof(UITypeEditor))]
        public List<DaneOCSP> ListaOCSP
        {
            get { return this.lListaOCSP; }
            set { this.lListaOCSP = value; }
        }
        #endregion

        #region NazwaMetodyPodpisu
        /// <summary>
        /// Hidden in the grid but still serialized, since it has both a getter and a setter.
        /// </summary>
        [Browsable(false)]
        public string NazwaMetodyPodpisu
        {
            get { return this.sNazwaMetodyPodpisu; }
            set { this.sNazwaMetodyPodpisu = value; }
        }
        #endregion

        #endregion Właściwości

		#region Konstruktory
		/// <summary>
		/// Konstruktor bezparametrowy
		/// </summary>
		public ListaParametrow()
		{
            // No file is remembered, so Zapisz() writes next to the executable until Wczytaj sets
            // a path.
            this.sNazwaPlikuXML = null;
			// XmlSerializer also runs this constructor when it deserializes, so elements missing
			// from a file keep these defaults.
			UstawParametryDomyslne();
		}

        /// <summary>
        /// Konstruktor wczytujący plik XML z konfiguracją.
        /// </summary>
        /// <param name="NazwaPlikuXML">Plik z konfiguracją.</param>
        public ListaParametrow(string NazwaPlikuXML)
        {
            // Wczytaj applies the defaults itself before reading; errors opening or parsing the
            // file propagate out of the constructor.
            Wczytaj(NazwaPlikuXML);
        }
		#endregion

		#region Metody publiczne
		/// <summary>
        /// Przekazuje algorytm kryptograficzny, jaki powinien być wykorzystywany przez aplikację UZAL.
		/// </summary>
		/// <returns>Algorytm kryptograficzny.</returns>
		public AlgorytmKryptograficzny DajAlgorytmKryptograficzny()
		{
			return this.aKryptAlg;
		}

		/// <summary>
        /// Przekazuje algorytm skrótu, jaki powinien być wykorzystywany przez aplikację UZAL.
		/// </summary>
		/// <returns>Algorytm skrótu.</returns>
		public AlgorytmSkrotu DajAlgorytmSkrotu()
		{
			return this.aSkrotAlg;
		}

		/// <summary>
		/// Przekazuje kolor tła okna w formacie wymaganym przez klasę Color.
		/// </summary>
		/// <returns>Kolor tła .</returns>
		public Color DajKolorTla()
		{
			// Color.Empty unless UstawParametryDomyslne matched the program name, because no other
			// code shown sets this field.
			return this.cKolorTlaOkna;
		}

		/// <summary>
		/// Metoda służąca do dostępu do wartości parametrów aplikacji Płatnik. 
		/// </summary>
		/// <param name="Typ">Indeks parametru.</param>
		/// <param name="Wartosc">Wartość parametru.</param>
		public void UstawParametr(int Typ, object Wartosc)
		{
			// Each case casts Wartosc to the exact field type, so a wrong type throws
			// InvalidCastException and a null for a bool, int or enum case throws
			// NullReferenceException. Unknown keys fall through and change nothing.
			switch (Typ)
			{
				case ADRES_EU_TSL:
					this.sAdresEUTSL = (string)Wartosc;
					break;
                case FOLDER_LIST_TSL:
					this.sFolderListTSL = (string)Wartosc;
					break;
				case PROXY_UZYJ:
					this.bUzyjProxy = (bool)Wartosc;
					break;
				case PROXY_ADRES_SERWERA:
					this.sProxyAdres = (string)Wartosc;
					break;
				case PROXY_PORT:
					// Unboxing needs a boxed int exactly; a boxed long or short throws even if the
					// value would fit.
					this.iProxyPort = (int)Wartosc;
					break;
				case PROXY_UZYTKOWNIK:
					this.sProxyUzytkownik = (string)Wartosc;
					break;
				case PROXY_HASLO:
					// Goes through the property, which writes the same plain-text field;
					// encryption happens only when ProxyHasloZaszyfrowane is read for
					// serialization.
					this.ProxyHaslo = (string)Wartosc;
					break;
				case TIMEOUT:
					this.iTimeout = (int)Wartosc;
					break;
				case LISTA_ZAUFANYCH_WYSTAWCOW:
					this.lListaWystawcow = (List<ListaNazwDN>)Wartosc; ;
					break;
				case LISTA_ADRESOW_CDP:
					this.lListaCDP = (List<DaneCDP>)Wartosc; ;
					break;
				case NAZWA_PROGRAMU:
					this.sNazwaProgramu = (string)Wartosc;
					break;
				case ADRES_SERWERA_ZNAKOWANIA_CZASEM:
					this.sAdresSerweraZnakowaniaCzasem = (string)Wartosc;
					break;
                case POLITYKA_ZNACZNIKA_CZASU:
                    this.sOIDPolitykiZnacznikaCzasu = (string)Wartosc;
                    break;
                case SCIEZKA_DO_PKCS11:
					this.sSciezkaPKCS11 = (string)Wartosc;
					break;
				case ALGORYTM_KRYPROGRAFICZNY:
					// Expects the algorithm name as a string, not the enum; the property's parsing
					// rules apply, so an unknown name is ignored.
					this.DomyslnyAlgorytmKryptograficzny = (string)Wartosc;
					break;
				case ALGORYTM_SKROTU:
					this.DomyslnyAlgorytmSkrotu = (string)Wartosc;
					break;
				case PODPIS_ZEWNETRZNY:
					this.bPodpisZewnetrzny = (bool)Wartosc;
					break;
				case MAGAZYN_ZAUFANIA_ROOT:
					this.lMagazynZaufaniaROOTb64 = (List<ListaCertyfikatow>)Wartosc;
					break;
				case MAGAZYN_ZAUFANIA_CA:
					this.lMagazynZaufaniaCAb64 = (List<ListaCertyfikatow>)Wartosc;
					break;
                case FORMAT_PODPISU:
                    this.eFormatPodpisu = (FormatPodpisu)Wartosc;
                    break;
				case MAGAZYN_ZAUFANIA_KONCOWY:
					this.lMagazynZaufaniaENDb64 = (List<ListaCertyfikatow>)Wartosc;
					break;
                case METODA_PODPISU:
                    // Assigned through the property, which writes eMetodaPodpisu directly with no
                    // extra logic.
                    this.DomyslnaMetodaPodpisu = (MetodaPodpisuBase)Wartosc;
                    break;
                case NAZWA_METODY_PODPISU:
                    this.sNazwaMetodyPodpisu = (string)Wartosc;
                    break;
				case MAGAZYN_ZAUFANIA_ROOT_ED:
					this.lMagazynZaufaniaROOTEDb64 = (List<ListaCertyfikatow>)Wartosc;
					break;
                case MAGAZYN_ZAUFANIA_CA_ED:
					this.lMagazynZaufaniaCAEDb64 = (List<ListaCertyfikatow>)Wartosc;
					break;
                case MAGAZYN_ZAUFANIA_KONCOWY_ED:
					this.lMagazynZaufaniaENDEDb64 = (List<ListaCertyfikatow>)Wartosc;
					break;
                case ADRES_SERWERA_OCSP:
                    this.sAdresSerweraOCSP = (string)Wartosc;
                    break;
                case FOLDER_LIST_CRL:
                    this.sFolderListCRL = (string)Wartosc;
                    break;
                case ALGORYTMY_PROGRAMU:
                    this.lListaAlgorytmow = (List<AlgorytmProgramu>)Wartosc;
                    break;
                case POLITYKA_WALIDACJI_CERTYFIKATU:
                    this.xPolitykaWalidacjiDlaCertyfikatu = (PolitykaWalidacjiCertyfikatu)Wartosc;
                    break;
                case LISTA_ADRESOW_OCSP:
                    this.lListaOCSP = (List<DaneOCSP>)Wartosc;
                    break;
			}
		}

		/// <summary>
        /// Buduje napis reprezentujący adres serwera proxy w formacie http://<adres>:<port>.
		/// </summary>
        /// <returns>napis reprezentujący adres serwera proxy</returns>
		public string BudujAdresProxy()
		{
			// Returns null when the proxy is switched off or has no address, so callers must treat
			// null as "no proxy".
			if (!this.bUzyjProxy)
				return null;
			if (String.IsNullOrEmpty(this.ProxyAdres))
				return null;
			String sAdres = this.ProxyAdres;
			if (!sAdres.StartsWith("http://") && !sAdres.StartsWith("https://"))
			{
				sAdres = "http://" + this.ProxyAdres;
			}
			return String.Format("{0}:{1}", sAdres, this.ProxyPort);
		}

		/// <summary>
        /// Zapisuje konfigurację do pliku o nazwie utworzonej na podstawie ścieżki do katalogu z binariami aplikacji .exe - 'UZAL.xml'. 
		/// </summary>
		public void Zapisz()
		{
            // jeżeli został podany plik XML z konfiguracją, to zapisujemy do tego pliku
            if (! String.IsNullOrEmpty(this.sNazwaPlikuXML))
            {
                // A path remembered by Wczytaj wins, so a configuration loaded from a file is
                // always written back to that same file.
                Zapisz(this.sNazwaPlikuXML);
            }
            else // jeżeli nie, to zapisujemy plik o nazwie UZAL.xml w katalogu aplikacji
            {
                // Otherwise the file is UZAL.xml in the folder of the executing assembly, which is
                // not necessarily the current directory.
                Zapisz(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UZAL.xml"));
            }
		}

		/// <summary>
        /// Zapisuje informacje o konfiguracji do podanego pliku XML.
		/// </summary>
        /// <param name="NazwaPlikuXML">scieżka do pliku z konfiguacją.</param>
		public void Zapisz(string NazwaPlikuXML)
		{
			XmlWriterSettings wsSettings = new XmlWriterSettings();
			// The writer is told not to close the stream; fsXml.Close() below closes the file
			// instead.
			wsSettings.CloseOutput = false;
			wsSettings.Encoding = Encoding.UTF8;
			wsSettings.OmitXmlDeclaration = false;
			wsSettings.Indent = true;
			// Set before serializing so that the DataZapisu attribute in the file carries this
			// save's time.
			this.DataZapisu = DateTime.Now;
			// FileMode.Create truncates an existing file, and FileShare.None blocks other readers
			// while it is being written.
			FileStream fsXml = new FileStream(NazwaPlikuXML, FileMode.Create, FileAccess.Write, FileShare.None);
			XmlWriter xwXml = XmlWriter.Create(fsXml, wsSettings);
			XmlSerializer xsXml = new XmlSerializer(typeof(ListaParametrow));
			xsXml.Serialize(xwXml, this);
			fsXml.Close();
			// Reached only when serialization returns without throwing; SprawdzParametry waits for
			// this flag before rereading the file.
			m_bZapis = true;
		}

		/// <summary>
		/// Wczytuje informacje o konfiguracji z pliku XML o podanej nazwie.
		/// </summary>
		/// <param name="NazwaPlikuXML">Plik z konfiguracją.</param>
		public void Wczytaj(string NazwaPlikuXML)
		{
            // The path is stored first, so even if the file is missing the object remembers it and
            // has the defaults applied below.
            this.sNazwaPlikuXML = NazwaPlikuXML;
			// Resets every defaulted field so values from an earlier load do not survive when the
			// file lacks an element.
			UstawParametryDomyslne();
			XmlSerializer xsXml = new XmlSerializer(typeof(ListaParametrow));
			// FileMode.Open throws if the file does not exist; FileShare.None makes other opens of
			// the file fail while it is being read.
			Stream stmXml = new FileStream(NazwaPlikuXML, FileMode.Open, FileAccess.Read, FileShare.None);
			// The deserialized object is temporary; UstawParametry moves its field values,
			// including its list references, into this instance.
			UstawParametry((ListaParametrow)xsXml.Deserialize(stmXml));
			stmXml.Close();
		}
		#endregion Metody publiczne

		#region Metody prywatne
		/// <summary>
		/// Ustawia domyślne parametry dla klasy ListaParametrow.
		/// </summary>
		private void UstawParametryDomyslne()
		{
			// Runs from the parameterless constructor (and so for every deserialized temporary)
			// and from Wczytaj before a file is read.
			this.WersjaPliku = "1.0";
			this.sAdresEUTSL = "https://ec.europa.eu/information_society/policy/esignature/trusted-list/tl-mp.xml";
			this.bPodpisZewnetrzny = false;
			this.bUzyjProxy = false;
			// 15000 ms and port 8080 are the values a file without these elements ends up with.
			this.Timeout = 15000;
			this.ProxyPort = 8080;
            this.eFormatPodpisu = FormatPodpisu.XADES_B;
            this.eMetodaPodpisu = new MetodaPodpisuBase();
			this.aKryptAlg = AlgorytmKryptograficzny.RSA;
			this.aSkrotAlg = AlgorytmSkrotu.SHA256;

            // In a freshly built object sNazwaProgramu is still null here, so the colour is set
            // only when the method runs again on an object whose name already matches, as in a
            // repeated Wczytaj.
            if (this.NazwaProgramu == "Płatnik")
            {
                this.cKolorTlaOkna = Color.FromArgb(255, 250, 225);
            }

            //trzeba zainicjowac listy tutek
			this.lListaWystawcow = new List<ListaNazwDN>();
            this.lListaCDP = new List<DaneCDP>();
            this.lMagazynZaufaniaROOTb64 = new List<ListaCertyfikatow>();
			this.lMagazynZaufaniaCAb64 = new List<ListaCertyfikatow>();
			this.lMagazynZaufaniaENDb64 = new List<ListaCertyfikatow>();
			this.lMagazynZaufaniaROOTEDb64 = new List<ListaCertyfikatow>();
			this.lMagazynZaufaniaCAEDb64 = new List<ListaCertyfikatow>();
			this.lMagazynZaufaniaENDEDb64 = new List<ListaCertyfikatow>();
            this.lListaMetodPodpisu = new List<MetodaPodpisu>();
            this.lListaAlgorytmow = new List<AlgorytmProgramu>();
			this.lListaOCSP = new List<DaneOCSP>();
			// Both time-stamp settings go back to null, so an earlier value cannot leak into a
			// file that omits them.
			this.sOIDPolitykiZnacznikaCzasu = null;
			this.sAdresSerweraZnakowaniaCzasem = null;
			this.xPolitykaWalidacjiDlaCertyfikatu = new PolitykaWalidacjiCertyfikatu();
		}

		/// <summary>
		/// Ustawia parametry na podstawie obiektu ListaParametrow
		/// </summary>
		/// <param name="listaParametrow">Lista parametrów</param>
		private void UstawParametry(ListaParametrow listaParametrow)
		{
			// Copies fields straight from the deserialized object. Fields not listed here, such as
			// sNazwaPlikuXML, the window colour and the active method list, keep what they had
			// before the call.
			this.sFolderListTSL = listaParametrow.sFolderListTSL;
			this.bUzyjProxy = listaParametrow.bUzyjProxy;
			this.sProxyAdres = listaParametrow.sProxyAdres;
			this.iProxyPort = listaParametrow.iProxyPort;
			this.sProxyUzytkownik = listaParametrow.sProxyUzytkownik;
			// Already decrypted: the temporary object's ProxyHasloZaszyfrowane setter ran during
			// deserialization.
			this.sProxyHaslo = listaParametrow.sProxyHaslo;
			this.iTimeout = listaParametrow.iTimeout;
			this.sSciezkaPKCS11 = listaParametrow.sSciezkaPKCS11;
			this.sAdresSerweraOCSP = listaParametrow.sAdresSerweraOCSP;
			this.sFolderListCRL = listaParametrow.sFolderListCRL;
			this.sAdresEUTSL = listaParametrow.sAdresEUTSL;
			this.lListaWystawcow = listaParametrow.lListaWystawcow;
			this.lListaCDP = listaParametrow.lListaCDP;
			this.sNazwaProgramu = listaParametrow.sNazwaProgramu;
			this.sAdresSerweraZnakowaniaCzasem = listaParametrow.sAdresSerweraZnakowaniaCzasem;
			this.aKryptAlg = listaParametrow.aKryptAlg;
			this.aSkrotAlg = listaParametrow.aSkrotAlg;
			this.bPodpisZewnetrzny = listaParametrow.bPodpisZewnetrzny;
			this.lMagazynZaufaniaROOTb64 = listaParametrow.lMagazynZaufaniaROOTb64;
			this.lMagazynZaufaniaCAb64 = listaParametrow.lMagazynZaufaniaCAb64;
			this.lMagazynZaufaniaROOTEDb64 = listaParametrow.lMagazynZaufaniaROOTEDb64;
			this.lMagazynZaufaniaCAEDb64 = listaParametrow.lMagazynZaufaniaCAEDb64;
			this.eFormatPodpisu = listaParametrow.eFormatPodpisu;
            this.eMetodaPodpisu = listaParametrow.eMetodaPodpisu;
			this.lMagazynZaufaniaENDb64 = listaParametrow.lMagazynZaufaniaENDb64;
			this.lMagazynZaufaniaENDEDb64 = listaParametrow.lMagazynZaufaniaENDEDb64;
			this.lListaAlgorytmow = listaParametrow.lListaAlgorytmow;
			this.xPolitykaWalidacjiDlaCertyfikatu = listaParametrow.xPolitykaWalidacjiDlaCertyfikatu;
			this.sOIDPolitykiZnacznikaCzasu = listaParametrow.sOIDPolitykiZnacznikaCzasu;
			// Version and save date come from the file's root attributes, not from the defaults.
			this.sWersjaPliku = listaParametrow.sWersjaPliku;
			this.dtDataZapisu = listaParametrow.dtDataZapisu;
			this.lListaOCSP = listaParametrow.lListaOCSP;
            this.lListaMetodPodpisu = listaParametrow.lListaMetodPodpisu;
            // Reads through the property, which returns the same field as the other copies.
            this.sNazwaMetodyPodpisu = listaParametrow.NazwaMetodyPodpisu;
		}
		#endregion Metody prywatne

		#region Metody publiczne / statyczne
		/// <summary>
		/// Flips a property's visibility in the PropertyGrid at run time. The attribute comes from
		/// the type's property descriptors, so the change applies to every object of this type
		/// shown afterwards, not only to prop.
		/// </summary>
		public static void setBrowsableProperty(ListaParametrow prop, string strPropertyName, bool bIsBrowsable)
		{
			// An unknown property name makes the descriptor lookup return null, and the following
			// member access throws NullReferenceException.
			BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(prop.GetType())[strPropertyName].Attributes[typeof(BrowsableAttribute)];
			// Writes the attribute's non-public field through reflection, matching the name
			// case-insensitively, because BrowsableAttribute offers no public setter.
			attr.GetType().GetField("Browsable", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase).SetValue(attr, bIsBrowsable);
		}

        /// <summary>
        /// Wykonuje MERGE dla listy parametrów centralnych oraz aktualnej konfiguracji aplikacji Płatnik.
        /// </summary>
        /// <param name="listaParametrow">Lista parametrów centralnych.</param>
        public void WczytajCentralne(ListaParametrow listaParametrow)
        {
            // Central values overwrite local ones field by field; proxy, timeout, PKCS#11 path,
            // OCSP server address and the TSL and CRL folders are not touched and stay local.
            this.sAdresEUTSL = listaParametrow.sAdresEUTSL;
            this.lListaWystawcow = listaParametrow.lListaWystawcow;
            // An empty or missing local CDP list simply takes the central list object; otherwise
            // only central entries not already present are appended.
            if (this.lListaCDP == null || this.lListaCDP.Count == 0)
                this.lListaCDP = listaParametrow.lListaCDP;
            else
            {
                // The central list must not be null in this branch. Duplicate checks run against
                // the growing local list, so local [A, B] and central [B, C, C] end as [A, B, C].
                foreach (DaneCDP dCDP in listaParametrow.lListaCDP)
                    if (!ZnajdzDaneCDP(dCDP)) this.lListaCDP.Add(dCDP);
            }
            this.sNazwaProgramu = listaParametrow.sNazwaProgramu;
            this.sAdresSerweraZnakowaniaCzasem = listaParametrow.sAdresSerweraZnakowaniaCzasem;
            this.aKryptAlg = listaParametrow.aKryptAlg;
            this.aSkrotAlg = listaParametrow.aSkrotAlg;
            this.bPodpisZewnetrzny = listaParametrow.bPodpisZewnetrzny;
            this.lMagazynZaufaniaROOTb64 = listaParametrow.lMagazynZaufaniaROOTb64;
            this.lMagazynZaufaniaCAb64 = listaParametrow.lMagazynZaufaniaCAb64;
            this.lMagazynZaufaniaROOTEDb64 = listaParametrow.lMagazynZaufaniaROOTEDb64;
            this.lMagazynZaufaniaCAEDb64 = listaParametrow.lMagazynZaufaniaCAEDb64;
            this.eFormatPodpisu = listaParametrow.eFormatPodpisu;
            this.eMetodaPodpisu = listaParametrow.eMetodaPodpisu;
            this.lMagazynZaufaniaENDb64 = listaParametrow.lMagazynZaufaniaENDb64;
            this.lMagazynZaufaniaENDEDb64 = listaParametrow.lMagazynZaufaniaENDEDb64;
            this.lListaMetodPodpisu = listaParametrow.lListaMetodPodpisu;
            this.sNazwaMetodyPodpisu = listaParametrow.sNazwaMetodyPodpisu;
            this.lListaAlgorytmow = listaParametrow.lListaAlgorytmow;
            this.xPolitykaWalidacjiDlaCertyfikatu = listaParametrow.xPolitykaWalidacjiDlaCertyfikatu;
            this.sOIDPolitykiZnacznikaCzasu = listaParametrow.sOIDPolitykiZnacznikaCzasu;
            // Version and save date also come from the central object; the Zapisz call at the end
            // stamps a new save date right away.
            this.sWersjaPliku = listaParametrow.sWersjaPliku;
            this.dtDataZapisu = listaParametrow.dtDataZapisu;
            // OCSP entries are merged the same way as CDP entries: take the central list when
            // local is empty, otherwise append only entries not yet present. The method then saves
            // the result through Zapisz().
            if (this.lListaOCSP == null || this.lListaOCSP.Count == 0)
                this.lListaOCSP = listaParametrow.lListaOCSP;
            else
            {
                foreach (DaneOCSP dOCSP in listaParametrow.lListaOCSP)
                    if (!ZnajdzDaneOCSP(dOCSP)) this.lListaOCSP.Add(dOCSP);
            }

            // przy okazji zapisujemy konfigurację do pliku XML UZAL.xml
            Zapisz();
        }

        /// <summary>
        /// Sprawdza czy w pliku XML nie pojawiły się nowe parametry (np. nowy CDP)
        /// </summary>
        public void SprawdzParametry()
        {
            // Skips the reread until any instance has saved in this process.
            if (!ListaParametrow.m_bZapis)
                return;

            // Any failure while reading or merging is swallowed, and the lists keep whatever state
            // they reached.
            try
            {
                if (!String.IsNullOrEmpty(this.sNazwaPlikuXML))
                {
                    // A second instance reads the same file, with its own defaults and full copy,
                    // so only its CDP and OCSP lists are used.
                    ListaParametrow lp = new ListaParametrow(this.sNazwaPlikuXML);
                    if (lp.ListaCDP != null)
                    {
                        // The list is rebuilt from the file, not merged: memory [A, B] and file
                        // [B, C] give [B, C], and repeated file entries are kept once.
                        this.lListaCDP = new List<DaneCDP>();
                        foreach (DaneCDP dCDP in lp.lListaCDP)
                            if (!ZnajdzDaneCDP(dCDP)) this.lListaCDP.Add(dCDP);
                    }

                    // OCSP follows the same rule: a new list holding the file's entries with
                    // duplicates removed.
                    if (lp.ListaOCSP != null)
                    {
                        this.lListaOCSP = new List<DaneOCSP>();
                        foreach (DaneOCSP dOCSP in lp.lListaOCSP)
                            if (!ZnajdzDaneOCSP(dOCSP)) this.lListaOCSP.Add(dOCSP);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Metoda sprawdza czy aktualna konfiguracja aplikacji zawiera przekazany OCSP
        /// </summary>
        /// <param name="dane">OCSP</param>
        /// <returns>
        ///     <c>TRUE</c> gdy OCSP został odnaleziony <br />
        ///     <c>FALSE</c> gdy OCSP nie został odnaleziony
        /// </returns>
        private bool ZnajdzDaneOCSP(DaneOCSP dane)
        {
            // Linear scan over the current OCSP list, so each merge costs the length of the list
            // for every incoming entry.
            foreach (DaneOCSP dano in this.lListaOCSP)
            {
                // Two entries match only when key thumbprint, OCSP address and issuer DN all
                // compare equal with ==; any difference counts as a new entry.
                if (dano.OdciskKlucza == dane.OdciskKlucza &&
                    dano.AdresOCSP == dane.AdresOCSP &&
                    dano.DNWystawcy == dane.DNWystawcy)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Metoda sprawdza czy aktualna konfiguracja aplikacji zawiera przekazany CDP
        /// </summary>
        /// <param name="dane">CDP</param>
        /// <returns>
        ///     <c>TRUE</c> gdy CDP został odnaleziony <br />
        ///     <c>FALSE</c> gdy CDP nie został odnaleziony
        /// </returns>
        private bool ZnajdzDaneCDP(DaneCDP dane)
        {
            // Scans the live CDP list, which during a merge already includes entries appended
            // earlier in the same loop.
            foreach (DaneCDP dano in this.lListaCDP)
            {
                // All four fields must compare equal with ==; the same URL under another issuer,
                // AKI or target store counts as a distinct entry.
                if (dano.AKI == dane.AKI && dano.DNWystawcy == dane.DNWystawcy && 
                    dano.NazwaMagazynuDocelowego == dane.NazwaMagazynuDocelowego && dano.AdresURL == dane.AdresURL)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sprawdza czy w rejestrze jest parametr ukrycia zaawansowanych parametrów konfiguracyjnych na prawie formularzu.
        /// </summary>
        /// <param name="NazwaParametru">Nazwa parametru konfiguracyjnego.</param>
        /// <returns>
        ///     <c>TRUE</c> : jeżeli parametr znajduje się w rejestrze <br />
        ///     <c>FALSE</c> : jeżeli parametr nie znajduje się w rejestrze
        /// </returns>
        public static bool ParametryUkrytePF(string NazwaParametru)
        {
            // False is the answer whenever the flag cannot be read.
            bool bParametryUkryte = false;
            // Any exception, including one that follows a missing key, ends in the empty catch and
            // leaves the result false.
            try
            {
                // Opens a subkey of HKEY_CURRENT_USER for reading, so the flag is per Windows
                // user.
                RegistryKey rkProgram = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Syvafen Poland SA\\UZAL", RegistryKeyPermissionCheck.ReadSubTree);
                // A missing value comes back as null and converts to 0, so only a value that
                // converts to exactly 1 (such as 1 or "1") returns true; a non-numeric string
                // throws and is caught.
                if (rkProgram != null && Convert.ToInt32(rkProgram.GetValue(NazwaParametru)) == 1)
                {
                    bParametryUkryte = true;
                }
                rkProgram.Close();
            }
            catch
            {
            }
            // True only when the value converted to 1; every other outcome, including exceptions,
            // returns false.
            return bParametryUkryte;
        }
		#endregion Metody publiczne / statyczne
	}
}
