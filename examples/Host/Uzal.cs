// Electronic signature through 027 UZALCOM, as the host calls it over COM (ProgId UZAL.UZALCOM).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SYVAFEN.UZAL;

namespace Host
{
    public static partial class Program
    {
        /// <summary>
        /// uzal-import &lt;plik.p12&gt; &lt;hasło&gt;: puts a PKCS#12 certificate with its key in the user's
        /// MY store, where the host's user keeps signing certificates. Under Mono the key goes to
        /// the key container the store reads it from.
        /// </summary>
        public static int Cmd_uzal_import(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("uzal-import <plik.p12> <hasło>"); return 1; }
            var cert = UmiescWMagazynie(new X509Certificate2(a[0], a[1], X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet));
            Console.WriteLine("Zapisano w magazynie MY: " + cert.Subject + ", odcisk " + cert.Thumbprint);
            return 0;
        }

        public static X509Certificate2 UmiescWMagazynie(X509Certificate2 cert)
        {
            var mag = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            mag.Open(OpenFlags.ReadWrite);
            mag.Add(cert);
            mag.Close();
            if (Type.GetType("Mono.Runtime") != null)
            {
                var csp = new CspParameters { KeyContainerName = Mono.Security.Cryptography.CryptoConvert.ToHex(new Mono.Security.X509.X509Certificate(cert.RawData).Hash) };
                var stary = new RSACryptoServiceProvider(csp) { PersistKeyInCsp = false };
                stary.Clear();
                var rsa = new RSACryptoServiceProvider(csp);
                rsa.ImportParameters(((RSA)cert.PrivateKey).ExportParameters(true));
                rsa.PersistKeyInCsp = true;
            }
            return cert;
        }

        /// <summary>
        /// uzal-parametry &lt;uzal.xml&gt; &lt;folder&gt; [&lt;zaufany CA.cer&gt;] [&lt;Nazwa:TYP:Etykieta&gt;...]: writes the
        /// UZAL parameters file the host ships: TSL/CRL folders under &lt;folder&gt;, the EU TSL address
        /// as a local file, the trusted CA and the signing methods.
        /// </summary>
        public static int Cmd_uzal_parametry(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("uzal-parametry <uzal.xml> <folder> [<ca.cer>] [<Nazwa:TYP:Etykieta>...]"); return 1; }
            var lp = new ListaParametrow();
            lp.NazwaProgramu = "Host";
            lp.FolderListTSL = Path.Combine(Path.GetFullPath(a[1]), "TSL");
            lp.FolderListCRL = Path.Combine(Path.GetFullPath(a[1]), "CRL");
            lp.Adres_EU_TSL = new Uri(Path.Combine(Path.GetFullPath(a[1]), "eu-lotl.xml")).AbsoluteUri;
            for (int i = 2; i < a.Length; i++)
            {
                if (File.Exists(a[i]))
                    lp.MagazynZaufaniaROOT.Add(new ListaCertyfikatow(Convert.ToBase64String(new X509Certificate2(a[i]).RawData)));
                else
                {
                    string[] m = a[i].Split(':');
                    lp.ListaMetodPodpisu.Add(new MetodaPodpisu { Nazwa = m[0], tMetodaPodpis = (TypMetodyPodpisu)Enum.Parse(typeof(TypMetodyPodpisu), m[1]), Etykieta = m.Length > 2 ? m[2] : m[0], Aktywna = true });
                }
            }
            lp.Zapisz(a[0]);
            Console.WriteLine("Zapisano parametry: " + a[0]);
            return 0;
        }

        static UZALCOM Uzal(string parametry)
        {
            var com = new UZALCOM();
            if (!com.UZAL_UstawParametry(parametry)) throw new Exception(com.UZAL_OstatniKomunikatBladu());
            return com;
        }

        static int Wynik(UZALCOM com, bool ok, string co)
        {
            Console.WriteLine(co + ": " + (ok ? "TAK" : "NIE - " + com.UZAL_OstatniKomunikatBladu()));
            return ok ? 0 : 3;
        }

        /// <summary>uzal-podpisz &lt;uzal.xml&gt; &lt;odcisk&gt; &lt;dokument&gt; &lt;podpis&gt; &lt;format&gt; (XADES_B, XMLSig, CADES_B, CMS, ASIC_S_CADES_B)</summary>
        public static int Cmd_uzal_podpisz(string[] a)
        {
            if (a.Length < 5) { Console.WriteLine("uzal-podpisz <uzal.xml> <odcisk> <dokument> <podpis> <format>"); return 1; }
            IUZALCOM com = Uzal(a[0]);
            if (!com.UZAL_UstawCertyfikat(a[1], Magazyn.UZYTKOWNIKA)) return Wynik((UZALCOM)com, false, "Certyfikat");
            return Wynik((UZALCOM)com, com.UZAL_Podpisz(a[2], a[3], (FormatPodpisu)Enum.Parse(typeof(FormatPodpisu), a[4]), true, null), "Podpisano " + a[3]);
        }

        /// <summary>uzal-weryfikuj &lt;uzal.xml&gt; &lt;podpis&gt; &lt;format&gt; [&lt;zapisz dokument źródłowy&gt;]</summary>
        public static int Cmd_uzal_weryfikuj(string[] a)
        {
            if (a.Length < 3) { Console.WriteLine("uzal-weryfikuj <uzal.xml> <podpis> <format> [<dokument źródłowy>]"); return 1; }
            IUZALCOM com = Uzal(a[0]);
            bool ok = com.UZAL_Weryfikuj(a[1], (FormatPodpisu)Enum.Parse(typeof(FormatPodpisu), a[2]));
            if (ok)
            {
                string temat;
                com.UZAL_CertyfikatDajTemat(out temat);
                Console.WriteLine("Podpisał: " + temat);
                if (a.Length > 3) ok = com.UZAL_ZapiszDokumentZrodlowy(a[3]);
            }
            return Wynik((UZALCOM)com, ok, "Podpis poprawny");
        }

        /// <summary>uzal-certyfikat &lt;uzal.xml&gt; &lt;podpis&gt; &lt;format&gt; &lt;tryb&gt; [crl]: verifies the signature, then its certificate.</summary>
        public static int Cmd_uzal_certyfikat(string[] a)
        {
            if (a.Length < 4) { Console.WriteLine("uzal-certyfikat <uzal.xml> <podpis> <format> <tryb: W_OPARCIU_O_LANCUCH, W_OPARCIU_O_MZBEZTSL, ...> [crl]"); return 1; }
            IUZALCOM com = Uzal(a[0]);
            if (!com.UZAL_Weryfikuj(a[1], (FormatPodpisu)Enum.Parse(typeof(FormatPodpisu), a[2]))) return Wynik((UZALCOM)com, false, "Podpis poprawny");
            string temat, dataDo;
            com.UZAL_CertyfikatDajTemat(out temat);
            com.UZAL_CertyfikatDajDataDo("yyyy-MM-dd", out dataDo);
            Console.WriteLine("Certyfikat: " + temat + ", ważny do " + dataDo);
            var tryb = (TrybWeryfikacjiCertyfikatu)Enum.Parse(typeof(TrybWeryfikacjiCertyfikatu), a[3]);
            return Wynik((UZALCOM)com, com.UZAL_WeryfikujCertyfikat(tryb, a.Length > 4 && a[4] == "crl", false), "Certyfikat poprawny (" + tryb + ")");
        }

        /// <summary>uzal-skrot &lt;uzal.xml&gt; &lt;plik&gt; [algorytm, domyślnie SHA256]</summary>
        public static int Cmd_uzal_skrot(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("uzal-skrot <uzal.xml> <plik> [SHA1|SHA224|SHA256|SHA384|SHA512]"); return 1; }
            IUZALCOM com = Uzal(a[0]);
            string skrot;
            var alg = a.Length > 2 ? (AlgorytmSkrotu)Enum.Parse(typeof(AlgorytmSkrotu), a[2]) : AlgorytmSkrotu.SHA256;
            bool ok = com.UZAL_DajSkrot(alg, File.ReadAllBytes(a[1]), out skrot);
            if (ok) Console.WriteLine(alg + " (Base64): " + skrot);
            return Wynik((UZALCOM)com, ok, "Skrót");
        }

        /// <summary>uzal-crl &lt;uzal.xml&gt; &lt;plik.crl&gt; [pokaz]: loads a CRL into the repository and lists it.</summary>
        public static int Cmd_uzal_crl(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("uzal-crl <uzal.xml> <plik.crl> [pokaz]"); return 1; }
            IUZALCOMCRL com = new UZALCOM();
            if (!com.UstawParametry(a[0])) return Wynik((UZALCOM)com, false, "Parametry");
            IUZALCOMCRLInfo crl = com.Wczytaj(a[1]);
            Console.WriteLine("Repozytorium: " + com.KatalogRepozytorium);
            Console.WriteLine("Wystawca:     " + crl.Wystawca);
            Console.WriteLine("Wersja:       " + crl.Wersja);
            Console.WriteLine("Numer:        " + crl.Numer);
            Console.WriteLine("Wydana:       " + crl.DataWydania);
            Console.WriteLine("Ważna do:     " + crl.DataWaznosci);
            Console.WriteLine("Adres:        " + crl.Adres);
            foreach (string p in Directory.GetFiles(com.KatalogRepozytorium, "*.crl")) Console.WriteLine("  w repozytorium: " + Path.GetFileName(p));
            if (a.Length > 2 && a[2] == "pokaz") crl.Przegladaj(IntPtr.Zero);
            return 0;
        }

        /// <summary>uzal-okno &lt;uzal.xml&gt; &lt;TypOkna&gt; (LISTA_METOD_PODPISU, PARAMETRY_LOKALNE, ...)</summary>
        public static int Cmd_uzal_okno(string[] a)
        {
            if (a.Length < 2) { Console.WriteLine("uzal-okno <uzal.xml> <TypOkna>"); return 1; }
            IUZALCOM com = Uzal(a[0]);
            bool anuluj;
            bool ok = com.UZAL_PokazOkno((TypOkna)Enum.Parse(typeof(TypOkna), a[1]), out anuluj);
            if (ok && a[1] == "LISTA_METOD_PODPISU")
            {
                int typ;
                string etykieta, nazwa;
                com.UZAL_DajDaneMetodyPodpisu(out typ, out etykieta, out nazwa, "");
                Console.WriteLine("Metoda podpisu: " + nazwa + " (" + (TypMetodyPodpisu)typ + ")");
            }
            Console.WriteLine("Anulowano: " + anuluj);
            return Wynik((UZALCOM)com, ok, "Okno " + a[1]);
        }
    }
}
