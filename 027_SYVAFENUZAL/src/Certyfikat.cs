using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Collections.Generic;

using System.Security.Cryptography;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.X509.Store;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Asn1.X509;
using SYVAFEN.KSIZUS.GUI.CERT.oknoWybor;

namespace SYVAFEN.UZAL
{
    public class Certyfikat
    {
        #region Pola prywatne

        private X509Certificate2 XCertyfikat;       // Pole przechowuje obiekt certyfikatu dostarczany przez system

        private Byte[] byCertyfikat;                // Dane certyfikatu
        private string odciskKlucza;                // Odcisk klucza
        private string numerSeryjny;                // Numer seryjny
        private string wystawca;                    // Wystawca
        private string temat;                       // Podmiot
        private string tematCN;                     // Nazwa podmiotu
        private string wystawcaCN;                  // Nazwa wystawcy
        private Byte[] aki;                         // Identyfikator wystawcy (AKI)
        private DateTime wazny_Od;                  // Data wystawienia certyfikatu
        private DateTime wazny_Do;                  // Data wygaśnięcia certyfikatu
        private TypCertyfikatu typCertyfikatu;      // Typ certyfikatu (od operatora kwal., operatora niekwal czy urzędu CA)

        // Dodatkowe parametry certyfikatu
        private bool bCertyfikatCA;                 // Definiuje czy wskazany certyfikat jest certyfikatem CA lub ROOT (trust anchor)
        private bool bCertyfikatROOT;               // Definiuje czy wskazany certyfikat jest certyfikatem ROOT (trust anchor)
        private bool bCertyfikatKoncowy;            // Definiuje czy wskazany certyfikat jest certyfikatem końcowym (służy do wykorzystania w podpisie). Każdy certyfikat nie ROOT i nie CA jest certyfikatem końcowym
        private bool bZnacznikKwalifikacji;         // Definiuje czy w certyfikacie występuje znacznik kwalifikowany (OID = 0.4.0.1862.1.1)
        private bool bZnacznikEDowod;               // Definiuje czy w certyfikacie występuje znacznik e-Dowód (OID = 2.16.616.1.113672.1)
        private bool bZnacznikEZLA;                 // Definiuje czy w certyfikacie występuje znacznik e-ZŁA (OID = 1.2.616.1.113768.1.3.1)
        
        private List<DaneCDP> lCDP;                 // Lista CDPów dla certyfikatu
        private string sKomunikatBledu;             // Zmienna przechowuje ostatni komunikat błędu wykonania procesu
        private string sAdresOCSPNaTSL;             // Zmienna przechowuje adres OCSP dla certyfikatu występujący na liście TSL

        private X509Chain lancuchcertyfikatow;      // Przechowuje łancuch zweryfikowanych certyfikatów utworzony licząc od końcowego

        #endregion

        #region Eksportowane dane

        /// <summary>
        /// Właściwość opisuje dane certyfikatu w postaci tablicy Byte.
        /// </summary>
        public Byte[] DaneCertyfikat
        {
            get { return byCertyfikat; }
            set { byCertyfikat = value; }
        }

        /// <summary>
        /// Właściwość opisuje odcisk klucza certyfikatu.
        /// </summary>
        public string OdciskKlucza
        {
            get { return odciskKlucza; }
        }

        /// <summary>
        /// Właściwość opisuje numer seryjny certyfikatu.
        /// </summary>
        public string NumerSeryjny
        {
             get { return numerSeryjny; }
        }

        /// <summary>
        /// Właściwość opisuje dane wystawcy certyfikatu.
        /// </summary>
        public string Wystawca
        {
             get { return wystawca; }
        }

        /// <summary>
        /// Właściwość opisuje temat (podmiot) certyfikatu.
        /// </summary>
        public string Temat
        {
             get { return temat; }
        }

        /// <summary>
        /// Właściwość opisuje datę początkową ważności certyfikatu.
        /// </summary>
        public DateTime Wazny_Od
        {
             get { return wazny_Od; }
        }

        /// <summary>
        /// Właściwość opisuje datę końcową ważności certyfikatu.
        /// </summary>
        public DateTime Wazny_Do
        {
            get { return wazny_Do; }
        }

        /// <summary>
        /// Właściwość opisuje obiekt klasy X509Certificate2, pochodzący od systemu.
        /// </summary>
        public X509Certificate2 CertyfikatX509
        {
            get { return XCertyfikat; }
            set { XCertyfikat = value; }
        }

        /// <summary>
        /// Właściwość opisuje typ certyfikatu (zdefiniowany przez wystawcę).
        /// </summary>
        public TypCertyfikatu TypCertyfikatu
        {
            get { return typCertyfikatu; }
            set { typCertyfikatu = value; }
        }

        /// <summary>
        /// Właściwość definiuje czy certyfikat jest certyfikatem urzędu CA. Częstość wykorzystywania znacznika jest bardzo mała.
        /// </summary>
        public bool CA
        {
            get { return bCertyfikatCA; }
            set { bCertyfikatCA = value; }
        }

        /// <summary>
        /// Właściwość definiuje czy certyfikat jest certyfikatem samopodpisywalnym (ROOT, trust anchor)
        /// </summary>
        public bool ROOT
        {
            get { return bCertyfikatROOT; }
            set { bCertyfikatROOT = value; }
        }

        /// <summary>
        /// Właściwość definiuje czy certyfikat jest certyfikatem końcowym. Tego typu certyfikaty są zazwyczaj używane do podpisywania danych.
        /// </summary>
        public bool Koncowy
        {
            get { return bCertyfikatKoncowy; }
            set { bCertyfikatKoncowy = value; }
        }

        /// <summary>
        /// Właściwość definiuje czy w certyfikacie osadzony został znacznik kwalifikacji. Dla operatorów kwalifikowanych powinien być ustawiony.
        /// </summary>
        public bool ZnacznikKwalifikacji
        {
            get { return bZnacznikKwalifikacji; }
            set { bZnacznikKwalifikacji = value; }
        }
      

        /// <summary>
        /// Właściwość definiuje komunikat wyjątku wygenerowany w procesie weryfikacji (lub budowania) certyfikatu. 
        /// Wykorzystać wyłącznie na potrzeby zrozumienia źródła komunikatu wyjątku i ewentualnego raportowania. 
        /// Nigdy nie można polegać na treści komunikatu w procesie obsługi błędów, ponieważ wersja oraz język komunikatu
        /// zmienna jest w zależności od środowiska.
        /// </summary>
        public string KomunikatBledu
        {
            get { return sKomunikatBledu; }
            set { sKomunikatBledu = value; }
        }

        /// <summary>
        /// Lista punktów dystrybucji listy unieważnień (CDP - CRL Distribution Points)
        /// </summary>
        public List<DaneCDP> CDPy
        {
            get { return lCDP; }
            set { lCDP = value; }
        }

        /// <summary>
        /// Adres odpytywania OCSP dla certyfikatu, opisany jako występujący na liście TSL.
        /// </summary>
        public string AdresOCSPNaLiscieTSL
        {
            get { return sAdresOCSPNaTSL; }
            set { sAdresOCSPNaTSL = value; }
        }

        /// <summary>
        /// Skrócona nazwa podmiotu (CN) - bez stringa CN=
        /// </summary>
        public string TematCN
        {
            get { return tematCN; }
            set { tematCN = value; }
        }

        /// <summary>
        /// Skrócona nazwa wystawcy (CN) - bez stringa CN=
        /// </summary>
        public string WystawcaCN
        {
            get { return wystawcaCN; }
            set { wystawcaCN = value; }
        }

        /// <summary>
        /// Właściwość definiuje Authority Key Identifier (AKI) certyfikatu (przechowywane w postaci tablicy Byte).
        /// </summary>
        public Byte[] AKI
        {
            get { return aki; }
            set { aki = value; }
        }

        /// <summary>
        /// Łańcuch zweryfikowanych certyfikatów wraz z certyfikatem podstawowym i kolejnymi wystawcami certyfikatów
        /// </summary>
        public X509Chain LancuchCertyfikatow
        {
            get { return lancuchcertyfikatow; }
            set { lancuchcertyfikatow = value; }
        }

        /// <summary>
        /// Flaga znacznika officium (oznaczającego certyfikat e-Dowód)
        /// </summary>
        public bool ZnacznikEDowod
        {
            get { return bZnacznikEDowod; }
            set { bZnacznikEDowod = value; }
        }

        /// <summary>
        /// Flaga znacznika e-ZLA.
        /// </summary>
        public bool ZnacznikEZLA
        {
            get { return bZnacznikEZLA; }
            set { bZnacznikEZLA = value; }
        }

        #endregion

        #region Konstruktory

        /// <summary>
        /// Konstruktor domyślny. Wykorzystywany do całkowitej ręcznej inicjalizacji certyfikatu.
        /// </summary>
        public Certyfikat()
        {            
        }

        /// <summary>
        /// Konstruktor ten przyjmuje jako jedyny parametr tablicę Byte będącą informacją (funkcji) o danych certyfikatu
        /// oraz sprawdza, czy istnieje taki certyfikat w magazynie (wskazanym). A to nam umożliwiać będzie później wyszukanie jego magazynu.
        /// </summary>
        /// <param name="bufor">Tablica Byte przechowująca informację (funkcję) o identyfikacji certyfikatu</param>
        public Certyfikat(Byte[] bufor)
        {
            this.PobierzZMagazynu(bufor);
        }

        /// <summary>
        /// Konstruktor ten przyjmuje jako parametr tablicę Byte będącą informacją (funkcję) o danych certyfikatu
        /// oraz sprawdza, czy istnieje taki certyfikat w magazynie (wskazanym). A to nam umożliwiać będzie później wyszukanie jego magazynu.
        /// </summary>
        /// <param name="bufor">Tablica Byte przechowująca informację (funkcję) o identyfikacji certyfikatu</param>
        /// <param name="sNazwaMagazynu">Nazwa magazynu certyfikatów (np. My, Root, upoważnione warianty)</param>
        /// <param name="bMagazynLokalnejMaszyny">Flaga określająca czy magazyn jest magazynem systemu operacyjnego (true) czy magazynem użytkownika (false)</param>
        public Certyfikat(Byte[] bufor, string sNazwaMagazynu, bool bMagazynLokalnejMaszyny)
        {
            this.PobierzZMagazynu(bufor, sNazwaMagazynu, bMagazynLokalnejMaszyny);
        }

       /// <summary>
        /// Konstruktor ten przyjmuje jako parametr certyfikat (specyficzny dla klasy X509Cerificate2) i na jego podstawie buduje obiekt certyfikatu zapisując jego dane.
        /// </summary>
        /// <param name="certyfikat">Obiekt klasy X509Certyficate2 wprost od systemu operacyjnego.</param>
        public Certyfikat(X509Certificate2 certyfikat)
        {
            // Przeniesienie opisanego certyfikatu do zmiennej wewnętrznej
            this.CertyfikatX509 = certyfikat;

            // Pobranie danych certyfikatu z systemu operacyjnego
            this.PobierzDane();
        }

        /// <summary>
        /// Konstruktor ten przyjmuje jako parametr odcisk klucza i sprawdza, czy istnieje taki certyfikat 
        /// (w magazynie osobistym użytkownika).
        /// </summary>
        /// <param name="sOdciskKlucza">Łańcuch szesnastkowy odcisku klucza certyfikatu</param>
        public Certyfikat(string sOdciskKlucza)
        {
            this.PobierzZMagazynuOsobistyUzytkownika(sOdciskKlucza);
        }

        /// <summary>
        /// Konstruktor ten przyjmuje jako parametr odcisk klucza i sprawdza, czy istnieje taki certyfikat 
        /// (we wskazanym magazynie).
        /// </summary>
        /// <param name="sOdciskKlucza">Łańcuch szesnastkowy odcisku klucza certyfikatu</param>
        /// <param name="sNazwaMagazynu">Nazwa magazynu certyfikatów (np. My, Root, upoważnione warianty)</param>
        /// <param name="bMagazynLokalnejMaszyny">Flaga określająca czy magazyn jest magazynem systemu operacyjnego (true) czy magazynem użytkownika (false)</param>
        public Certyfikat(string sOdciskKlucza, string sNazwaMagazynu, bool bMagazynLokalnejMaszyny)
        {
            this.PobierzZMagazynu(sOdciskKlucza, sNazwaMagazynu, bMagazynLokalnejMaszyny);
        }

        /// <summary>
        /// Publiczny konstruktor obiektu patrzący certyfikat określony wartością prostego typu TypPole
        /// </summary>
        /// <param name="Wartosc">Wartość</param>
        /// <param name="Typ">Typ pola (np. odcisk klucza, temat certyfikatu)</param>
        /// <param name="sNazwaMagazynu">Nazwa magazynu certyfikatów (np. My, Root, upoważnione warianty)</param>
        /// <param name="bMagazynLokalnejMaszyny">Flaga określająca czy magazyn jest magazynem systemu operacyjnego (true) czy magazynem użytkownika (false)</param>
        public Certyfikat(Object Wartosc, TypPolaCertyfikatu Typ, string sNazwaMagazynu, bool bMagazynLokalnejMaszyny)
        {
            this.PobierzZMagazynu(Wartosc, Typ, sNazwaMagazynu, bMagazynLokalnejMaszyny);
        }
       
        /// <summary>
        /// Udostępnienie funkcjonalności określenia czy certyfikat końcowy znajduje się w magazynie zaufania (pieczęci lub podpisów końcowych)
        /// </summary>
        /// <param name="magazynZaufaniaROOT">Lista certyfikatów zaufania ROOT</param>
        /// <param name="magazynZaufaniaCA">Lista certyfikatów zaufania CA</param>
        /// <param name="magazynZauwaniaKoncowy">Lista certyfikatów zaufania Końcowych (podpisy, pieczęcie)</param>
        /// <returns>true - gdy certyfikat istnieje, false - w przeciwnym przypadku</returns>
        public bool ZnajdzWMagazynieZaufania(List<ListaCertyfikatow> magazynZaufaniaROOT, List<ListaCertyfikatow> magazynZaufaniaCA, List<ListaCertyfikatow> magazynZauwaniaKoncowy, List<ListaNazwDN> listaZaufanychWystawcow, List<ListaCertyfikatow> magazynZaufaniaROOT_ED, List<ListaCertyfikatow> magazynZaufaniaCA_ED, List<ListaCertyfikatow> magazynZauwaniaKoncowy_ED)
        {
            try
            {
                string sTematRaw;  
                
                if (this.CertyfikatX509 == null)
                {
                    this.KomunikatBledu = "Nie zainicjowano certyfikatu lub wskazany certyfikat nie został znaleziony w magazynie.";
                    return false;
                }
                

                // 1. Sprawdzanie listy zaufania od usługodawców i sieci e-Dowód dla certyfikatów końcowych
                if (magazynZauwaniaKoncowy != null)
                {
                    foreach (ListaCertyfikatow certyfikaty in magazynZauwaniaKoncowy)
                    {
                        if (!String.IsNullOrEmpty(certyfikaty.CertyfikatX509))
                        {
                            X509Certificate2 certTmp = new X509Certificate2(Convert.FromBase64String(certyfikaty.CertyfikatX509));

                            if (certTmp != null)
                            {
                                // Porównanie odcisków klucza (musi być 100% zgodność)
                                if (this.CertyfikatX509.Thumbprint == certTmp.Thumbprint)
                                {
                                        return true;
                                }

                            }
                        }

                    }
                }

                // 1.1 Sprawdzanie listy zaufania od usługodawców dla sieci e-Dowód dla certyfikatów końcowych
                if (magazynZauwaniaKoncowy_ED != null)
                {
                    foreach (ListaCertyfikatow certyfikaty in magazynZauwaniaKoncowy_ED)
                    {
                        if (!String.IsNullOrEmpty(certyfikaty.CertyfikatX509))
                        {
                            X509Certificate2 certTmp = new X509Certificate2(Convert.FromBase64String(certyfikaty.CertyfikatX509));

                            if (certTmp != null)
                            {
                                // Porównanie odcisków klucza (musi być 100% zgodność)
                                if (this.CertyfikatX509.Thumbprint == certTmp.Thumbprint)
                                {
                                    return true;
                                }

                            }
                        }

                    }
                }

                /*
                 *  2. W przypadku braku dopasowania powyżej następujące przegnadanie - zgodność certyfikatów
                 *  celem dopasowania dla certyfikatów, któe weryfikowane są w innych miejscach (np. w PZ WCA) i włączone na stałe do listy
                 */
                sTematRaw = this.CertyfikatX509.IssuerName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);
               
                // 2.1 Sprawdzanie czy w liście dzaufanych wystawców istnieje zgodność dla tworzonego certyfikatu
                if (listaZaufanychWystawcow != null)
                {

                    foreach (ListaNazwDN liniaDN in listaZaufanychWystawcow)
                    {      
                        if (!String.IsNullOrEmpty(liniaDN.DNWystawcy))
                        {
                            X500DistinguishedName distinguishedName = new X500DistinguishedName(liniaDN.DNWystawcy);
                            string sTematRawTSL = distinguishedName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);
                            // Podpis certyfikatu sprawdzany kluczem certyfikatu wystawcy (innego niż sam certyfikat) ze ścieżki w magazynach systemu
                            Certyfikat certWystawcy = (sTematRaw == sTematRawTSL) ? this.DajCertyfikatWystawcy() : null;
                            if ((certWystawcy != null) && (certWystawcy.CertyfikatX509.Thumbprint != this.CertyfikatX509.Thumbprint) && PodpisanyPrzez(this.CertyfikatX509, certWystawcy.CertyfikatX509))
                            {
                                return true;
                            }
                        }
                    }
                }

                // 2.2 Sprawdzanie czy w liście zaufanych certyfikatów dla certyfikatów ROOT istnieje zgodność dla tworzonego certyfikatu
                if (magazynZaufaniaROOT != null)
                {
                    foreach (ListaCertyfikatow certyfikaty in magazynZaufaniaROOT)
                    {
                        if (!String.IsNullOrEmpty(certyfikaty.CertyfikatX509))
                        {
                            X509Certificate2 certTmp = new X509Certificate2(Convert.FromBase64String(certyfikaty.CertyfikatX509));

                            if (certTmp != null)
                            {
                                string sTematRawTSL = certTmp.SubjectName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);

                                // Certyfikat na liście 
                                if ((sTematRaw == sTematRawTSL) && PodpisanyPrzez(this.CertyfikatX509, certTmp))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

                // 2.3 Sprawdzanie czy w liście zaufanych certyfikatów dla certyfikatów CA istnieje zgodność dla tworzonego certyfikatu
                if (magazynZaufaniaCA != null)
                {
                    foreach (ListaCertyfikatow certyfikaty in magazynZaufaniaCA)
                    {
                        if (!String.IsNullOrEmpty(certyfikaty.CertyfikatX509))
                        {
                            X509Certificate2 certTmp = new X509Certificate2(Convert.FromBase64String(certyfikaty.CertyfikatX509));

                            if (certTmp != null)
                            {
                                string sTematRawTSL = certTmp.SubjectName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);

                                // Certyfikat na liście 
                                if ((sTematRaw == sTematRawTSL) && PodpisanyPrzez(this.CertyfikatX509, certTmp))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }


                // 2.23 Sprawdzanie czy w liście zaufanych certyfikatów z sieci e-Dowód dla certyfikatów ROOT istnieje zgodność dla tworzonego certyfikatu
                if (magazynZaufaniaROOT_ED != null)
                {
                    foreach (ListaCertyfikatow certyfikaty in magazynZaufaniaROOT_ED)
                    {
                        if (!String.IsNullOrEmpty(certyfikaty.CertyfikatX509))
                        {
                            X509Certificate2 certTmp = new X509Certificate2(Convert.FromBase64String(certyfikaty.CertyfikatX509));

                            if (certTmp != null)
                            {
                                string sTematRawTSL = certTmp.SubjectName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);

                                // Certyfikat na liście 
                                if ((sTematRaw == sTematRawTSL) && PodpisanyPrzez(this.CertyfikatX509, certTmp))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }


                // 2.23 Sprawdzanie czy w liście zaufanych certyfikatów z sieci e-Dowód dla certyfikatów CA istnieje zgodność dla tworzonego certyfikatu
                if (magazynZaufaniaCA_ED != null)
                {
                    foreach (ListaCertyfikatow certyfikaty in magazynZaufaniaCA_ED)
                    {
                        if (!String.IsNullOrEmpty(certyfikaty.CertyfikatX509))
                        {
                            X509Certificate2 certTmp = new X509Certificate2(Convert.FromBase64String(certyfikaty.CertyfikatX509));

                            if (certTmp != null)
                            {
                                string sTematRawTSL = certTmp.SubjectName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);

                                // Certyfikat na liście 
                                if ((sTematRaw == sTematRawTSL) && PodpisanyPrzez(this.CertyfikatX509, certTmp))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

                if (String.IsNullOrEmpty(this.sKomunikatBledu))
                {
                    this.sKomunikatBledu = "Certyfikat nie znajduje się na liście zaufanych certyfikatów (brak na liście TSL oraz w magazynie zaufanych certyfikatów).";
                }
                    
            }
            catch (Exception ex)
            {
                this.sKomunikatBledu = "Certyfikat nie znajduje się na liście zaufanych certyfikatów (brak na liście TSL oraz w magazynie zaufanych certyfikatów). Wyjątek: " + ex.Message;
            }

            return false;
        }
        
        /// <summary>
        /// Metoda rejestruje certyfikaty z listy magazynu zaufania w magazynach certyfikatów systemu operacyjnego na potrzeby wyszukiwania
        /// certyfikatów pośrednich
        /// </summary>
        /// <param name="magazynZaufaniaROOT">Łista certyfikatów zaufania typu ROOT</param>
        /// <param name="magazynZaufaniaCA">Łista certyfikatów zaufania typu CA</param>
        /// <param name="magazynZauwaniaKoncowy">Łista certyfikatów zaufania typu końcowy</param>
        public static void RejestrujCertyfikatyZMagazynuZaufania(List<ListaCertyfikatow> magazynZaufaniaROOT, List<ListaCertyfikatow> magazynZaufaniaCA, List<ListaCertyfikatow> magazynZauwaniaKoncowy)
        {
            // Zapisanie listy zaufania od usługodawców do AddressBook (certyfikaty końcowe)
            if (magazynZauwaniaKoncowy != null)
            {
                foreach (ListaCertyfikatow certyfikaty in magazynZauwaniaKoncowy)
                {
                    if (!String.IsNullOrEmpty(certyfikaty.CertyfikatX509))
                    {
                        X509Certificate2 certTmp = new X509Certificate2(Convert.FromBase64String(certyfikaty.CertyfikatX509));

                        if (certTmp != null)
                        {
                            // Zapisanie danych w Addressbook
                            X509Store xMagazyn = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                            xMagazyn.Open(OpenFlags.ReadWrite);
                            xMagazyn.Add(certTmp);
                            xMagazyn.Close();
                        }
                    }
                }
            }


            // Zapisanie magazynu zaufania - certyfikaty root (certyfikaty trust anchor)
            if (magazynZaufaniaROOT != null)
            {
                foreach (ListaCertyfikatow certyfikaty in magazynZaufaniaROOT)
                {
                    if (!String.IsNullOrEmpty(certyfikaty.CertyfikatX509))
                    {
                        X509Certificate2 certTmp = new X509Certificate2(Convert.FromBase64String(certyfikaty.CertyfikatX509));

                        if (certTmp != null)
                        {
                            // Zapisanie danych w magazynie Root
                            X509Store xMagazyn = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
                            xMagazyn.Open(OpenFlags.ReadWrite);
                            xMagazyn.Add(certTmp);
                            xMagazyn.Close();
                        }
                    }
                }
            }


            // Zapisanie magazynu zaufania - certyfikaty CA
            if (magazynZaufaniaCA != null)
            {
                foreach (ListaCertyfikatow certyfikaty in magazynZaufaniaCA)
                {
                    if (!String.IsNullOrEmpty(certyfikaty.CertyfikatX509))
                    {
                        X509Certificate2 certTmp = new X509Certificate2(Convert.FromBase64String(certyfikaty.CertyfikatX509));

                        if (certTmp != null)
                        {
                            // Zapisanie danych w magazynie CertificateAuthority
                            X509Store xMagazyn = new X509Store(StoreName.CertificateAuthority, StoreLocation.CurrentUser);
                            xMagazyn.Open(OpenFlags.ReadWrite);
                            xMagazyn.Add(certTmp);
                            xMagazyn.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Konstruktor ten przyjmuje jako parametr numer seryjny i wystawcę, sprawdzając, czy certyfikat taki istnieje w magazynie.
        /// </summary>
        /// <param name="sNumerSeryjny">Numer seryjny certyfikatu</param>
        /// <param name="sWystawca">Wystawca certyfikatu (Distinguished Name)</param>
        public Certyfikat(string sNumerSeryjny, string sWystawca)
        {
            this.PobierzZMagazynu(sNumerSeryjny, sWystawca);
        }

        /// <summary>
        /// Konstruktor ten przyjmuje jako parametr numer seryjny i wystawcę, sprawdzając, czy certyfikat taki istnieje w magazynie.
        /// </summary>
        /// <param name="sNumerSeryjny">Numer seryjny certyfikatu</param>
        /// <param name="sWystawca">Wystawca certyfikatu (Distinguished Name)</param>
        /// <param name="sNazwaMagazynu">Nazwa magazynu certyfikatów (np. My, Root, upoważnione warianty)</param>
        /// <param name="bMagazynLokalnejMaszyny">Flaga określająca czy magazyn jest magazynem systemu operacyjnego (true) czy magazynem użytkownika (false)</param>
        public Certyfikat(string sNumerSeryjny, string sWystawca, string sNazwaMagazynu, bool bMagazynLokalnejMaszyny)
        {
            this.PobierzZMagazynu(sNumerSeryjny, sWystawca, sNazwaMagazynu, bMagazynLokalnejMaszyny);
        }

        #endregion

        #region Metody prywatne

        /// <summary>
        /// Metoda prywatna - pobiera certyfikat na podstawie danych przechowywanych w zmiennej XCertyfikat. Na jego podstawie wypełnia dodatkowe pola.
        /// </summary>
        private void PobierzDane()
        {
            if (this.CertyfikatX509 == null)
            {
                this.sKomunikatBledu = "Nie udało się zbudować obiektu certyfikatu. Brak danych.";                
                throw new Exception(this.sKomunikatBledu);
            }

            this.DaneCertyfikat = this.CertyfikatX509.GetRawCertData();

            this.odciskKlucza = this.CertyfikatX509.Thumbprint;
            this.numerSeryjny = this.CertyfikatX509.SerialNumber;
            this.wystawca = this.CertyfikatX509.Issuer;
            this.temat = this.CertyfikatX509.Subject;
            this.wazny_Od = this.CertyfikatX509.NotBefore;
            this.wazny_Do = this.CertyfikatX509.NotAfter;
            this.TypCertyfikatu = TypCertyfikatu.NIEZNANY;
            this.sKomunikatBledu = "";

            // Obsługa danych osadzonych w certyfikacie
            this.tematCN = NGCrypt.NGCryptX509.GetCertCN(this.CertyfikatX509);
            this.wystawcaCN = NGCrypt.NGCryptX509.GetIssuerCN(this.CertyfikatX509);
            X509ExtensionEnumerator oExtension = CertyfikatX509.Extensions.GetEnumerator();
            while (oExtension.MoveNext())
            {
                System.Security.Cryptography.X509Certificates.X509Extension ext = oExtension.Current;

                if (ext.Oid.Value == "2.5.29.35")     // AKI
                {
                    this.AKI = ext.RawData;
                }

            }

            // CA Certyfikatu
            if (!NGCrypt.NGCryptX509.IsCA(this.CertyfikatX509, out bCertyfikatCA, out bCertyfikatROOT, out this.sKomunikatBledu))
            {
                throw new Exception(this.KomunikatBledu);
            }

            // Kwalifikacja
            if (!NGCrypt.NGCryptX509.IsQualified(this.CertyfikatX509, out this.bZnacznikKwalifikacji, out this.sKomunikatBledu))
            {
                throw new Exception(this.KomunikatBledu);
            }

            // Sprawdzenie znacznika e-Dowód
            if (!NGCrypt.NGCryptX509.IsED(this.CertyfikatX509, out this.bZnacznikEDowod, out this.sKomunikatBledu))
            {
                throw new Exception(this.KomunikatBledu);
            }

            // Sprawdzenie znacznika e-ZLA
            if (!NGCrypt.NGCryptX509.IsEZLA(this.CertyfikatX509, out this.bZnacznikEZLA, out this.sKomunikatBledu))
            {
                throw new Exception(this.KomunikatBledu);
            }

            // Obsługa CDP
            List<string> lCDPTmp = null;
            if (!NGCrypt.NGCryptX509.GetCDP(this.CertyfikatX509, out lCDPTmp, out this.sKomunikatBledu, "CA"))
            {
                throw new Exception(this.KomunikatBledu);
            }

            // Obsługa przydatności CDP
            if ((lCDPTmp != null) && (lCDPTmp.Count > 0))
            {
                this.CDPy = new List<DaneCDP>();
                
                foreach (string lnCDP in lCDPTmp)
                {
                    string[] rozbija = lnCDP.Split(new Char[] { '|' });

                    // Sprawdzenie czy wszystkei dane wystepmuja - niemozliwe by brakowalo
                    string sWystawcaCRLTmp = null;
                    string sAdresCRLTmp = null;

                    if (rozbija.Length < 2)
                    {
                        throw new Exception("Błędna struktura logiczna listy CDP (źródło błędu: GetCDP).");
                    }


                    if (rozbija.Length == 2)
                    {
                        sWystawcaCRLTmp = rozbija[0];
                        sAdresCRLTmp = rozbija[1];
                    }
                    else
                    {
                        sWystawcaCRLTmp = "";
                        for (int i = 0; i < (rozbija.Length - 1); i++)
                        {
                            sWystawcaCRLTmp += rozbija[i];
                        }
                        sAdresCRLTmp = rozbija[(rozbija.Length - 1)];

                    }                   

                    DaneCDP cdpTmp = new DaneCDP(sWystawcaCRLTmp, sAdresCRLTmp, this.wystawca, (AKI != null) ? Convert.ToBase64String(AKI) : "");
                    this.CDPy.Add(cdpTmp);
                }
            }

            if (this.CA == true)
            {
                this.bCertyfikatKoncowy = false;
            }
            else
            {
                this.bCertyfikatKoncowy = true;
            }

        }

        /// <summary>
        /// Sprawdza, czy podpis certyfikatu został złożony kluczem wskazanego wystawcy.
        /// </summary>
        /// <param name="certyfikat">Certyfikat sprawdzany</param>
        /// <param name="wystawca">Certyfikat wystawcy</param>
        /// <returns>true - gdy podpis jest poprawny, false w przeciwnym wypadku</returns>
        private static bool PodpisanyPrzez(X509Certificate2 certyfikat, X509Certificate2 wystawca)
        {
            try
            {
                X509CertificateParser parser = new X509CertificateParser();
                Org.BouncyCastle.X509.X509Certificate bcCertyfikat = parser.ReadCertificate(certyfikat.RawData);
                Org.BouncyCastle.X509.X509Certificate bcWystawca = parser.ReadCertificate(wystawca.RawData);
                bcCertyfikat.Verify(bcWystawca.GetPublicKey());
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Metoda publiczna - pobiera certyfikat z magazynu. Wykorzystywany jest do tego jako identyfikator odcisk klucza (magazyn systemowy "My")
        /// </summary>
        /// <param name="sOdciskKlucza">Odcisk klucza w formie łańcucha szesnastkowego</param>
        public void PobierzZMagazynuOsobistyUzytkownika(string sOdciskKlucza)
        {
            this.CertyfikatX509 = Certyfikat.ZnajdzWMagazynie(sOdciskKlucza, TypPolaCertyfikatu.ODCISK_KLUCZA, "My", false);
            this.PobierzDane();
        }

        /// <summary>
        /// Metoda publiczna - pobiera certyfikat na podstawie wskazanego odcisku klucza z wskazanego magazynu.
        /// </summary>
        /// <param name="sOdciskKlucza">Odcisk klucza w formie łańcucha szesnastkowego</param>
        /// <param name="sNazwaMagazynu">Nazwa magazynu certyfikatów (np. My, Root, upoważnione warianty)</param>
        /// <param name="bMagazynLokalnejMaszyny">Flaga określająca czy magazyn jest magazynem systemu operacyjnego (true) czy magazynem użytkownika (false)</param>
        public void PobierzZMagazynu(string sOdciskKlucza, string sNazwaMagazynu, bool bMagazynLokalnejMaszyny)
        {
            this.CertyfikatX509 = Certyfikat.ZnajdzWMagazynie(sOdciskKlucza, TypPolaCertyfikatu.ODCISK_KLUCZA, sNazwaMagazynu, bMagazynLokalnejMaszyny);
            this.PobierzDane();
        }

       /// <summary>
        /// Metoda pobiera certyfikat z magazynu. Wykorzystywany jest do tego jako identyfikator wystawca+numer seryjny
        /// </summary>
        /// <param name="sNumerSeryjny">Numer seryjny certyfikatu</param>
        /// <param name="sWystawca">Wystawca certyfikatu (Distinguished Name)</param>
        public void PobierzZMagazynu(string sNumerSeryjny, string sWystawca)
        {
            this.CertyfikatX509 = Certyfikat.ZnajdzWMagazynie(new WystawcaNumer(sNumerSeryjny, sWystawca), TypPolaCertyfikatu.WYSTAWCA_I_NUMER, "My", false);
            this.PobierzDane();
        }

        /// <summary>
        /// Metoda pobiera certyfikat z magazynu. Wykorzystywany jest do tego jako identyfikator wystawca+numer seryjny
        /// </summary>
        /// <param name="sNumerSeryjny">Numer seryjny certyfikatu</param>
        /// <param name="sWystawca">Wystawca certyfikatu (Distinguished Name)</param>
        /// <param name="sNazwaMagazynu">Nazwa magazynu certyfikatów (np. My, Root, upoważnione warianty)</param>
        /// <param name="bMagazynLokalnejMaszyny">Flaga określająca czy magazyn jest magazynem systemu operacyjnego (true) czy magazynem użytkownika (false)</param>
        public void PobierzZMagazynu(string sNumerSeryjny, string sWystawca, string sNazwaMagazynu, bool bMagazynLokalnejMaszyny)
        {
            this.CertyfikatX509 = Certyfikat.ZnajdzWMagazynie(new WystawcaNumer(sNumerSeryjny, sWystawca), TypPolaCertyfikatu.WYSTAWCA_I_NUMER, sNazwaMagazynu, bMagazynLokalnejMaszyny);
            this.PobierzDane();
        }

        /// <summary>
        /// Metoda pobiera certyfikat z magazynu. Wykorzystywany jest do tego jako identyfikator tablica Byte (funkcja identyfikująca certyfikat)
        /// </summary>
        /// <param name="bufor">Tablica Byte przechowująca informację (funkcję) o identyfikacji certyfikatu</param>
        public void PobierzZMagazynu(Byte[] bufor)
        {
            this.CertyfikatX509 = Certyfikat.ZnajdzWMagazynie(bufor, TypPolaCertyfikatu.DANE, "My", false);
            this.PobierzDane();
        }

        /// <summary>
        /// Metoda pobiera certyfikat z magazynu. Wykorzystywany jest do tego jako identyfikator tablica Byte (funkcja identyfikująca certyfikat)
        /// </summary>
        /// <param name="bufor">Tablica Byte przechowująca informację (funkcję) o identyfikacji certyfikatu</param>
        /// <param name="sNazwaMagazynu">Nazwa magazynu certyfikatów (np. My, Root, upoważnione warianty)</param>
        /// <param name="bMagazynLokalnejMaszyny">Flaga określająca czy magazyn jest magazynem systemu operacyjnego (true) czy magazynem użytkownika (false)</param>
        public void PobierzZMagazynu(Byte[] bufor, string sNazwaMagazynu, bool bMagazynLokalnejMaszyny)
        {
            this.CertyfikatX509 = Certyfikat.ZnajdzWMagazynie(bufor, TypPolaCertyfikatu.DANE, sNazwaMagazynu, bMagazynLokalnejMaszyny);
            this.PobierzDane();
        }

        /// <summary>
        /// Publiczna metoda pobierająca certyfikat na podstawie wartości pola definiowanego w bifurkacji
        /// </summary>
        /// <param name="Wartosc">Wartość</param>
        /// <param name="Typ">Typ pola</param>
        /// <param name="sNazwaMagazynu">Nazwa magazynu certyfikatów (np. My, Root, upoważnione warianty)</param>
        /// <param name="bMagazynLokalnejMaszyny">Flaga określająca czy magazyn jest magazynem systemu operacyjnego (true) czy magazynem użytkownika (false)</param>
        public void PobierzZMagazynu(Object Wartosc, TypPolaCertyfikatu Typ, string sNazwaMagazynu, bool bMagazynLokalnejMaszyny)
        {
            this.CertyfikatX509 = Certyfikat.ZnajdzWMagazynie(Wartosc, Typ, sNazwaMagazynu, bMagazynLokalnejMaszyny);
            this.PobierzDane();
        }

        /// <summary>
        /// Metoda publiczna - weryfikuje certyfikat w sposób lokalny. Sprawdzane są listy CRL, bez odpytywania OCSP.
        /// </summary>
        /// <returns>true - gdy certyfikat poprawnie zweryfikowany przez API systemu operacyjnego, false w przeciwnym wypadku</returns>
        public bool Weryfikuj()
        {
            return this.Weryfikuj(true, false, null, DateTime.MinValue);
        }

        /// <summary>
        /// Metoda publiczna - weryfikuje certyfikat w sposób lokalny.
        /// </summary>
        /// <param name="bSprawdzCRL">Flaga określająca czy należy sprawdzać CRL w procesie weryfikacji</param>
        /// <param name="bSprawdzOCSP">Flaga określająca czy należy sprawdzać OCSP w procesie weryfikacji</param>
        /// <returns>true - gdy certyfikat poprawnie zweryfikowany przez API systemu operacyjnego, false w przeciwnym wypadku</returns>
        public bool Weryfikuj(bool bSprawdzCRL, bool bSprawdzOCSP)
        {
            return this.Weryfikuj(bSprawdzCRL, bSprawdzOCSP, null, DateTime.MinValue);
        }

        /// <summary>
        /// Metoda publiczna - weryfikuje certyfikat w sposób lokalny.
        /// </summary>
        /// <param name="bSprawdzCRL">Flaga określająca czy należy sprawdzać CRL w procesie weryfikacji</param>
        /// <param name="bSprawdzOCSP">Flaga określająca czy należy sprawdzać OCSP w procesie weryfikacji</param>
        /// <param name="dDataWeryfikacjiCertyfikatu">Data walidacji certyfikatu (data nie jako DateTime.Now), np. najwcześniejsza dla znacznika czasu</param>
        /// <returns>true - gdy certyfikat poprawnie zweryfikowany przez API systemu operacyjnego, false w przeciwnym wypadku</returns>
        public bool Weryfikuj(bool bSprawdzCRL, bool bSprawdzOCSP, DateTime dDataWeryfikacjiCertyfikatu)
        {
            return this.Weryfikuj(bSprawdzCRL, bSprawdzOCSP, null, dDataWeryfikacjiCertyfikatu);
        }

        /// <summary>
        /// Metoda publiczna - weryfikuje certyfikat w sposób lokalny.
        /// </summary>
        /// <param name="bSprawdzCRL">Flaga określająca czy należy sprawdzać CRL w procesie weryfikacji</param>
        /// <param name="bSprawdzOCSP">Flaga określająca czy należy sprawdzać OCSP w procesie weryfikacji</param>
        /// <param name="dDataWeryfikacjiCertyfikatu">Data walidacji certyfikatu (data nie jako DateTime.Now), np. najwcześniejsza dla znacznika czasu</param>
        /// <param name="sAdresOCSP">Adres odpytywania OCSP (weryfikatora statusu certyfikatu).</param>
        /// <returns>true - gdy certyfikat poprawnie zweryfikowany przez API systemu operacyjnego, false w przeciwnym wypadku</returns>
        public bool Weryfikuj(bool bSprawdzCRL, bool bSprawdzOCSP, string sAdresOCSP, DateTime dDataWeryfikacjiCertyfikatu)
        {
            bool bStatus = false;

            try
            {
                NGCrypt.NGCryptX509 NGCertyfikat = new NGCrypt.NGCryptX509();
                NGCertyfikat.ValidateDateTime = dDataWeryfikacjiCertyfikatu;
                NGCertyfikat.Init(this.DaneCertyfikat);
                NGCertyfikat.IncludeCRL = bSprawdzCRL;
                NGCertyfikat.IncludeOCSP = bSprawdzOCSP;
                if (!String.IsNullOrEmpty(sAdresOCSP) && (bSprawdzOCSP == true))
                {
                    NGCertyfikat.OCSP_Url = sAdresOCSP;
                }
                bStatus = NGCertyfikat.VerifyCertificate();
                if (!bStatus)
                {
                    this.KomunikatBledu = NGCertyfikat.GetErrorMessage();
                }
                
            }
            catch(Exception blad)
            {
                this.KomunikatBledu = blad.Message;
                throw new Exception(this.KomunikatBledu, blad);
            }
            return bStatus;
        }

        /// <summary>
        /// Metoda weryfikuje wskazany certyfikat na podstawie listy TSL wskazanej w parametrze
        /// </summary>
        /// <param name="sAdresEUTSL">Adres listy EU TSL (dowód Polski)</param>
        /// <param name="iTimeout">Czas oczekiwania na wykonanie operacji pobierania listy TSL</param>
        /// <param name="bUzyjProxy">Flaga definiuje czy jest wymagane użycie proxy na potrzeby pobrania listy TSL</param>
        /// <param name="sProxyAdres">Adres proxy</param>
        /// <param name="sProxyUzytkownik">nazwa użytkownika proxy</param>
        /// <param name="sProxyHaslo">hasło użytkownika proxy</param>
        /// <param name="sTSLFolder">Folder, w którym ma zostać zapisana lista TSL</param>
        /// <returns>true - jeżeli weryfikacja poprawna, false - jeżeli nie</returns>
        public bool WeryfikujNaTSL(string sAdresEUTSL, int iTimeout, bool bUzyjProxy, string sProxyAdres, string sProxyUzytkownik, string sProxyHaslo, string sTSLFolder)
        {
            bool bStatus = false;

            try
            {
                NGCrypt.NGCryptTSL NGCertyfikat = new NGCrypt.NGCryptTSL();
                NGCertyfikat.UstawParametry(sAdresEUTSL, iTimeout, bUzyjProxy, sProxyAdres, sProxyUzytkownik, sProxyHaslo, sTSLFolder);

                bStatus = NGCertyfikat.WeryfikujCertyfikat(this.DaneCertyfikat);
                this.LancuchCertyfikatow = NGCertyfikat.XChain;
                if (!bStatus)
                {
                    this.KomunikatBledu = NGCertyfikat.OstatniKomunikatBladu();
                }
                else
                {
                    if ((NGCertyfikat.OCSP != null) && (NGCertyfikat.OCSP.Count > 0))
                    {
                        foreach (string thumbprintTMP in NGCertyfikat.OCSP.Keys)
                        {
                            if (thumbprintTMP == this.odciskKlucza)
                            {
                                this.sAdresOCSPNaTSL = NGCertyfikat.OCSP[thumbprintTMP];
                            }
                        }
                    }
                }
                
            }
            catch (Exception blad)
            {
                this.KomunikatBledu = blad.Message;
                throw new Exception(this.KomunikatBledu, blad);
            }
            return bStatus;
        }


        /// <summary>
        /// Metoda publiczna - wyszukuje certyfikat w magazynie na podstawie podanych wartości.
        /// </summary>
        /// <param name="Wartosc">certyfikat wyszukiwany w postaci obiektu</param>
        /// <param name="TypPola">Identyfikator pola wyszukiwania</param>
        /// <param name="NazwaMagazynu">Nazwa magazynu certyfikatów (np. My, Root, upoważnione warianty)</param>
        /// <param name="MaszynaLokalna">Flaga określająca czy magazyn jest magazynem systemu operacyjnego (true) czy magazynem użytkownika (false)</param>
        /// <param name="bTylkoWazne">Flaga definiuje czy przeszukiwane będę tylko ważne certyfikaty (true - tylko ważne certyfikaty, false - wszystkie, nawet nieważne jeszcze i przedawnione).</param>
        /// <returns>Znaleziony certyfikat</returns>
        public static X509Certificate2 ZnajdzWMagazynie(object Wartosc, TypPolaCertyfikatu TypPola, string NazwaMagazynu, bool MaszynaLokalna, bool bTylkoWazne = true)
        {
            X509Certificate2 certTmp = null;

            try
            {

                if (Wartosc != null)
                {
                    X509Store mag = null;

                    if (MaszynaLokalna)
                        mag = Certyfikat.Magazyn(NazwaMagazynu, StoreLocation.LocalMachine);
                    else
                        mag = Certyfikat.Magazyn(NazwaMagazynu, StoreLocation.CurrentUser);

                    mag.Open(OpenFlags.ReadOnly);


                    string sWartosc = null;
                    X509Certificate2 certToVerify = null;

                    if ((TypPola == TypPolaCertyfikatu.ODCISK_KLUCZA) || (TypPola == TypPolaCertyfikatu.WYSTAWCA) || (TypPola == TypPolaCertyfikatu.WYSTAWCA_NAZWA) || (TypPola == TypPolaCertyfikatu.TEMAT) || (TypPola == TypPolaCertyfikatu.TEMAT_NAZWA))
                    {
                        sWartosc = (string)Wartosc;
                        if (String.IsNullOrEmpty(sWartosc))
                        {
                            throw new Exception("Pole wyszukiwania dla certyfikatu nie zostało poprawnie ustawione (pusta zawartość).");
                        }
                    }
                    else if (TypPola == TypPolaCertyfikatu.DANE_BASE64)
                    {
                        sWartosc = (string)Wartosc;
                        if (String.IsNullOrEmpty(sWartosc))
                            throw new Exception("Bufor z danymi certyfikatu jest pusty.");

                        certToVerify = new X509Certificate2(Convert.FromBase64String(sWartosc));

                        if (certToVerify == null)
                            throw new Exception("Nie można sparsować danych certyfikatu.");
                    }
                    else if (TypPola == TypPolaCertyfikatu.DANE)
                    {
                        Byte[] bWartosc = (Byte[])Wartosc;
                        if (bWartosc == null)
                            throw new Exception("Bufor z danymi certyfikatu jest pusty.");

                        certToVerify = new X509Certificate2(bWartosc);

                        if (certToVerify == null)
                            throw new Exception("Nie można sparsować danych certyfikatu.");
                    }

                    X509Certificate2Enumerator e = mag.Certificates.GetEnumerator();
                    while (e.MoveNext())
                    {
                        X509Certificate2 cert = e.Current;

                        if ((!bTylkoWazne) || ((cert.NotBefore <= DateTime.Now) && (cert.NotAfter >= DateTime.Now)))
                        {
                            if (TypPola == TypPolaCertyfikatu.ODCISK_KLUCZA)
                            {
                                if (cert.Thumbprint.ToUpper() != sWartosc.ToUpper()) continue;
                                certTmp = cert;
                                break;
                            }
                            else if (TypPola == TypPolaCertyfikatu.TEMAT)
                            {
                                X500DistinguishedName X500Temat = new X500DistinguishedName(sWartosc);
                                string rawTematTMP = X500Temat.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);

                                string rawTematCertyfikatu = cert.SubjectName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);
                                if (rawTematTMP != rawTematCertyfikatu) continue;

                                certTmp = cert;
                                break;

                            }
                            else if (TypPola == TypPolaCertyfikatu.TEMAT_NAZWA)
                            {
                                string rawTematCertyfikatu = cert.SubjectName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);
                                if (rawTematCertyfikatu.Contains(sWartosc) == false) continue;

                                certTmp = cert;
                                break;
                            }
                            else if (TypPola == TypPolaCertyfikatu.WYSTAWCA)
                            {
                                X500DistinguishedName X500Wystawca = new X500DistinguishedName(sWartosc);
                                string rawWystawcaTMP = X500Wystawca.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);

                                string rawWystawcaCertyfikatu = cert.IssuerName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);
                                if (rawWystawcaTMP != rawWystawcaCertyfikatu) continue;

                                certTmp = cert;
                                break;
                            }
                            else if (TypPola == TypPolaCertyfikatu.WYSTAWCA_NAZWA)
                            {
                                string rawWystawcaCertyfikatu = cert.IssuerName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);
                                if (rawWystawcaCertyfikatu.Contains(sWartosc) == false) continue;

                                certTmp = cert;
                                break;
                            }
                            else if ((TypPola == TypPolaCertyfikatu.DANE) || (TypPola == TypPolaCertyfikatu.DANE_BASE64))
                            {
                                // Dokonywanie weryfikacji za pomocą odcisku klucza
                                if (certToVerify.Thumbprint != cert.Thumbprint) continue;

                                certTmp = cert;
                                break;
                            }
                            else if (TypPola == TypPolaCertyfikatu.WYSTAWCA_I_NUMER)
                            {
                                WystawcaNumer wystawcaINumer = (WystawcaNumer)Wartosc;
                                if (wystawcaINumer == null)
                                    throw new Exception("Bufor z danymi certyfikatu jest pusty.");

                                // Dokonywanie weryfikacji za pomocą wystawcy i numeru seryjnego
                                X500DistinguishedName X500WystawcaAlt = new X500DistinguishedName(wystawcaINumer.WystawcaCertyfikatu);
                                string rawWystawcaTMPAlt = X500WystawcaAlt.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);

                                string rawWystawcaCertyfikatu = cert.IssuerName.Decode(X500DistinguishedNameFlags.UseCommas | X500DistinguishedNameFlags.UseUTF8Encoding);

                                if ((rawWystawcaTMPAlt == rawWystawcaCertyfikatu) && (cert.SerialNumber == wystawcaINumer.NumerSeryjnyCertyfikatu))
                                {
                                    certTmp = cert;
                                    break;
                                }
                            }
                        }
                    }

                    mag.Close();

                }
                else
                {
                    throw new Exception("Przekazano pustą wartość pola.");
                }

            }
            catch (Exception blad)
            {
                throw new Exception("Nie można znaleźć wskazanego certyfikatu w magazynie.", blad);
            }

            if (certTmp == null)
            {
                throw new Exception("Nie można znaleźć wskazanego certyfikatu w magazynie.");
            }

            return certTmp;
        }

        /// <summary>
        /// Magazyn o nazwie jak w Windows ("MY", "ROOT", "CA", "AddressBook"), gdzie wielkość liter nie ma znaczenia;
        /// pod Mono nazwa magazynu jest nazwą folderu, więc nazwy znane StoreName idą przez to wyliczenie.
        /// </summary>
        private static X509Store Magazyn(string NazwaMagazynu, StoreLocation Polozenie)
        {
            StoreName nazwa;
            if (String.Equals(NazwaMagazynu, "CA", StringComparison.OrdinalIgnoreCase))
                return new X509Store(StoreName.CertificateAuthority, Polozenie);
            return Enum.TryParse(NazwaMagazynu, true, out nazwa) ? new X509Store(nazwa, Polozenie) : new X509Store(NazwaMagazynu, Polozenie);
        }

        /// <summary>
        /// Metoda umożliwiająca pobranie informacji (certyfikatu) o wystawcy certyfikatu. Metoda dokonuje zautomatyzowanej 
        /// próby dostarczenia kompletnego łańcucha certyfikatów, na podstawie certyfikatu wskazanego w zmiennej CertyfikatX509.
        /// </summary>
        /// <returns>Obiekt certyfikatu (wystawcy) - zwraca null, gdy certyfikat wystawcy nie znajduje się na ścieżce</returns>
        public Certyfikat DajCertyfikatWystawcy()
        {
            X509Certificate2 certTmp = null;

            // Sprawdzenie czy certyfikat wskazany jest
            if(this.CertyfikatX509 == null)
            {
                this.sKomunikatBledu = "Nie znaleziono (lub nie wskazano) certyfikatu podstawowego (dla którego wyszykiwany jest wystawca).";
                return null;
            }

            // Budowanie łańcucha dla wskazanego certyfikatu (certyfikatu podstawowego)
            try
            {
                X509Chain lanCertyfikatow = new X509Chain();
                lanCertyfikatow.Build(this.CertyfikatX509);

                // Metoda iteracyjnego poszukiwania certyfikatu w łańcuchu
                if (lanCertyfikatow.ChainElements.Count > 1)
                {
                    for (int i = 0; i < lanCertyfikatow.ChainElements.Count; i++)
                    {
                        if (lanCertyfikatow.ChainElements[i] != null)
                        {
                            if (lanCertyfikatow.ChainElements[i].Certificate.Thumbprint == this.CertyfikatX509.Thumbprint)
                            {
                                int iWystawca = i + 1;
                                if (iWystawca < lanCertyfikatow.ChainElements.Count)
                                {
                                    certTmp = lanCertyfikatow.ChainElements[iWystawca].Certificate;
                                }
                                else
                                {
                                    this.sKomunikatBledu = "Nie można znaleźć certyfikatu wystawcy (ścieżka jest niekompletna).";
                                }
                                break;
                            }
                        }
                    }
                }
                else if (lanCertyfikatow.ChainElements.Count == 1)
                {
                    if (lanCertyfikatow.ChainElements[0].Certificate.Thumbprint == this.CertyfikatX509.Thumbprint)
                    {
                        certTmp = this.CertyfikatX509;
                    }
                    else
                    {
                        this.sKomunikatBledu = "Nie można znaleźć certyfikatu wystawcy (ścieżka zawiera inny certyfikat).";
                    }
                }
            }
            catch (Exception wyj)
            {
                this.sKomunikatBledu = wyj.Message;
            }

            if (certTmp == null)
            {
                return null;
            }
            return new Certyfikat(certTmp);
        }


        /// <summary>
        /// Metoda buduje ciąg certyfikatów górnych. Łańcuch zapisywany jest do właściwości LancuchCertyfikatow.
        /// </summary>
        /// <param name="bIncludeCrl">Flaga definiuje czy lista certyfikatów ma być zweryfikowana pod kątem CRL.</param>
        /// <returns>true - gdy poprawnie zbudowany łańcuch, false w przeciwnym wypadku</returns>
        public bool BudujLancuch(bool bIncludeCrl)
        {
            try
            {
                this.lancuchcertyfikatow = new X509Chain();
                this.lancuchcertyfikatow.ChainPolicy.RevocationMode = (bIncludeCrl ? X509RevocationMode.Online : X509RevocationMode.NoCheck);

                return this.lancuchcertyfikatow.Build(this.CertyfikatX509);
            }
            catch
            {   
                return false;
            }
        }

        /// <summary>
        /// Metoda buduje ciąg certyfikatów górnych dla certyfikatu podpisanego TST. 
        /// </summary>
        /// <param name="bIncludeCrl">Flaga definiuje czy lista certyfikatów ma być zweryfikowana pod kątem CRL.</param>
        /// <returns>true - gdy poprawnie zbudowany łańcuch, false w przeciwnym wypadku</returns>
        public bool BudujLancuchTst(bool bIncludeCrl)
        {
            try
            {

                X509ChainPolicy xcp = new X509ChainPolicy();
                xcp.RevocationMode = (bIncludeCrl ? X509RevocationMode.Online : X509RevocationMode.NoCheck);

                X509Chain lancuchcertyfikatow = new X509Chain(false);
                lancuchcertyfikatow.ChainPolicy = xcp;

                bool wynik = lancuchcertyfikatow.Build(this.CertyfikatX509);
                return wynik;
            }
            catch
            {
                return false;
            }
        }

        #endregion
        #region Udostępnione delegaty certyfikatów
        public static class Wybor
        {
            /// <summary>
            /// Delegat umożliwiający ustawienie kryteriów dla pokazywania certyfikatu.
            /// Wymaga przekazania obiektu UZAL oraz polityki walidacji certyfikatu.
            /// Po weryfikacji certyfikatu w oknie wyboru widać tylko poprawnie zweryfikowane certyfikaty końcowe typu kwalifikowanego.
            /// </summary>
            /// <returns>Delegat dla okna wyboru certyfikatu</returns>
            public static CzyPokazacCertyfikatDelegat DelegatCzyPokazacCertyfikat(UZAL uzal, PolitykaWalidacjiCertyfikatu PolitykaWalidacjiCertyfikat)
            {
                return (certyfikat) =>
                {
                    try
                    {
                        RaportWeryfikacjiCertyfikatu raport = uzal.UZAL_WeryfikujCertyfikat(new Certyfikat(certyfikat), new PolitykaWalidacjiCertyfikatu(PolitykaWalidacjiCertyfikat.TrybWeryfikacji, PolitykaWalidacjiCertyfikat.UzyjListCRL, PolitykaWalidacjiCertyfikat.UzyjOCSP));

                        return (raport.OgolnyWynikWalidacji.Poprawny && (!raport.WalidowanyCertyfikat.bCertyfikatCA &&
                        !raport.WalidowanyCertyfikat.bCertyfikatROOT) && (raport.WalidowanyCertyfikat.TypCertyfikatu == TypCertyfikatu.KWALIFIKOWANY));
                    }
                    catch
                    {
                        // W przypadku jakiegokolwiek błędu w weryfikacji KC - pokazuje cały czas
                        return true;
                    }
                };
            }

            /// <summary>
            /// Delegat umożliwiający ustawienie kryteriów dla pokazywania certyfikatu e-Dowód.
            /// Wymaga przekazania obiektu UZAL oraz polityki walidacji certyfikatu.
            /// Po weryfikacji certyfikatu w oknie wyboru zobaczymy tylko certyfikaty e-Dowód, a inne certyfikaty których znacznik nie jest ustawiony będą ukryte.
            /// </summary>
            /// <returns>Delegat dla okna wyboru certyfikatu</returns>
            public static CzyPokazacCertyfikatDelegat DelegatCzyPokazacCertyfikatEDOWOD(UZAL uzal, PolitykaWalidacjiCertyfikatu politykaWalidacjiCertyfikatu)
            {
                return (certyfikat) =>
                {
                    try
                    {
                        RaportWeryfikacjiCertyfikatu raport = uzal.UZAL_WeryfikujCertyfikat(new Certyfikat(certyfikat), new PolitykaWalidacjiCertyfikatu(politykaWalidacjiCertyfikatu.TrybWeryfikacji, politykaWalidacjiCertyfikatu.UzyjListCRL, politykaWalidacjiCertyfikatu.UzyjOCSP));

                        return (raport.OgolnyWynikWalidacji.Poprawny && (raport.WalidowanyCertyfikat.bZnacznikEDowod &&
                            !raport.WalidowanyCertyfikat.bCertyfikatCA && !raport.WalidowanyCertyfikat.bCertyfikatROOT));
                    }
                    catch
                    {
                        // W przypadku jakiegokolwiek błędu w weryfikacji KC - pokazuje cały czas
                        return true;
                    }

                };
            }

            /// <summary>
            /// Delegat umożliwiający ustawienie kryteriów dla pokazywania certyfikatu e-ZLA.
            /// Wymaga przekazania obiektu UZAL oraz polityki walidacji certyfikatu.
            /// Po weryfikacji certyfikatu w oknie wyboru zobaczymy tylko certyfikaty e-ZLA, a inne certyfikaty których znacznik nie jest ustawiony będą ukryte.
            /// </summary>
            /// <returns>Delegat dla okna wyboru certyfikatu</returns>
            public static CzyPokazacCertyfikatDelegat DelegatCzyPokazacCertyfikatEZLA(UZAL uzal, PolitykaWalidacjiCertyfikatu politykaWalidacjiCertyfikatu)
            {
                return (certyfikat) =>
                {
                    try
                    {
                        RaportWeryfikacjiCertyfikatu raport = uzal.UZAL_WeryfikujCertyfikat(new Certyfikat(certyfikat), new PolitykaWalidacjiCertyfikatu(politykaWalidacjiCertyfikatu.TrybWeryfikacji, politykaWalidacjiCertyfikatu.UzyjListCRL, politykaWalidacjiCertyfikatu.UzyjOCSP));

                        return (raport.OgolnyWynikWalidacji.Poprawny && (raport.WalidowanyCertyfikat.bZnacznikEZLA &&
                            !raport.WalidowanyCertyfikat.bCertyfikatCA && !raport.WalidowanyCertyfikat.bCertyfikatROOT));
                    }
                    catch
                    {
                        // W przypadku jakiegokolwiek błędu w weryfikacji KC - pokazuje cały czas
                        return true;
                    }

                };
            }

            /// <summary>
            /// Delegat umożliwiający ustawienie kryteriów dla pokazywania certyfikatu w oparciu o weryfikację offline
            /// </summary>
            /// <returns>Delegat dla okna wyboru certyfikatu</returns>
            public static CzyPokazacCertyfikatDelegat DelegatCzyPokazacCertyfikatKwOffline(UZAL uzal)
            {
                return (certyfikat) =>
                {
                    try
                    {
                        RaportWeryfikacjiCertyfikatu raport = uzal.UZAL_WeryfikujCertyfikat(new Certyfikat(certyfikat), new PolitykaWalidacjiCertyfikatu(TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_LANCUCH, false, false));

                        return (raport.OgolnyWynikWalidacji.Poprawny && (!raport.WalidowanyCertyfikat.bCertyfikatCA &&
                            !raport.WalidowanyCertyfikat.bCertyfikatROOT && raport.WalidowanyCertyfikat.bZnacznikKwalifikacji));
                    }
                    catch
                    {
                        // W przypadku jakiegokolwiek błędu w weryfikacji KC - pokazuje cały czas
                        return true;
                    }

                };
            }
        }
        #endregion
    }
}
