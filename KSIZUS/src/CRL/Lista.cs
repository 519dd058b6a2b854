using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using SYVAFEN.KSIZUS.CRL.Definicje;

namespace SYVAFEN.KSIZUS.CRL
{
    /// <summary>
    /// One CRL of the repository: where it is fetched from (a CDP address, a setting of the caller),
    /// which store it belongs to ("ROOT"/"CA"), and, once read, its contents.
    /// </summary>
    public class Lista : IListaInfo
    {
        /// <summary>Stores (user or machine) where CRLs and issuer certificates are looked up.</summary>
        public static StoreLocation MagazynPolozenie = StoreLocation.CurrentUser;

        /// <summary>Set by the caller: maps a raw CRL to its issuer certificate and CDP/OCSP records.</summary>
        public static Delegaty.PobierzDaneDelegate PobierzDane;

        /// <summary>Set by the caller: drops the CDP/OCSP records of a removed CRL.</summary>
        public static Delegaty.UsunDaneDelegate UsunDane;

        private readonly string adres;
        private readonly string nazwaMagazynu;
        private byte[] dane;
        private X509Crl crl;
        private object cdp, ocsp;

        /// <summary>Certificate of the CRL issuer; when known, the CRL signature is checked with it.</summary>
        public X509Certificate2 Certyfikat { get; set; }

        public string NazwaMagazynu { get { return nazwaMagazynu; } }

        public Lista(string adres, string magazyn)
        {
            this.adres = adres;
            this.nazwaMagazynu = magazyn;
        }

        /// <summary>Reads a CRL file and keeps it in the repository folder and, in system mode, in the store.</summary>
        public static Lista Wczytaj(string plik, X509Certificate2 wystawca)
        {
            var lista = new Lista(null, null) { Certyfikat = wystawca };
            lista.Przyjmij(File.ReadAllBytes(plik), plik);
            lista.ZapiszWKatalogu();
            lista.ZapiszWMagazynie();
            return lista;
        }

        /// <summary>Fetches the CRL from its address, keeps it in the folder and, in system mode, in the store.</summary>
        public void Uaktualnij()
        {
            byte[] pobrane;
            var req = WebRequest.Create(adres);
            using (var r = req.GetResponse())
            using (var ms = new MemoryStream())
            {
                r.GetResponseStream().CopyTo(ms);
                pobrane = ms.ToArray();
            }
            Przyjmij(pobrane, adres);
            ZapiszWKatalogu();
            ZapiszWMagazynie();
        }

        private void ZapiszWMagazynie()
        {
            if (Parametry.Magazyn.Tryb == Parametry.Magazyn.enTryb.Systemowy)
                MagazynMono().Import(new Mono.Security.X509.X509Crl(dane));
        }

        private string adresWczytany;

        /// <summary>Parses the CRL, asks the caller for its data and checks its signature when the issuer is known.</summary>
        private void Przyjmij(byte[] surowe, string zrodlo)
        {
            if (surowe.Length > 0 && surowe[0] != 0x30)
                surowe = PemNaDer(surowe);
            var c = new X509CrlParser().ReadCrl(surowe);
            if (c == null) throw new Exception("Plik nie zawiera listy CRL: " + zrodlo);
            dane = surowe;
            crl = c;
            adresWczytany = adres ?? zrodlo;
            if (PobierzDane != null)
            {
                X509Certificate2 cert; string adresCrl, adresOcsp;
                PobierzDane(dane, out cert, out adresCrl, out adresOcsp, out cdp, out ocsp);
                if (Certyfikat == null) Certyfikat = cert;
                if (!string.IsNullOrEmpty(adresCrl)) adresWczytany = adresCrl;
            }
            if (Certyfikat != null)
            {
                try { crl.Verify(new X509CertificateParser().ReadCertificate(Certyfikat.RawData).GetPublicKey()); }
                catch (Exception ex) { throw new Exception("Podpis listy CRL jest niepoprawny (wystawca " + Certyfikat.Subject + ").", ex); }
            }
        }

        static byte[] PemNaDer(byte[] pem)
        {
            string t = System.Text.Encoding.ASCII.GetString(pem);
            int a = t.IndexOf("-----BEGIN"), b = t.IndexOf("-----END");
            if (a < 0 || b < 0) return pem;
            a = t.IndexOf('\n', a);
            return Convert.FromBase64String(t.Substring(a, b - a));
        }

        /// <summary>Repository file: one per issuer, so a newer CRL replaces the older one.</summary>
        public string Plik
        {
            get
            {
                if (string.IsNullOrEmpty(Parametry.Magazyn.Katalog) || crl == null) return null;
                using (var sha = SHA1.Create())
                {
                    string id = BitConverter.ToString(sha.ComputeHash(crl.IssuerDN.GetDerEncoded())).Replace("-", "");
                    return Path.Combine(Parametry.Magazyn.Katalog, id + ".crl");
                }
            }
        }

        private void ZapiszWKatalogu()
        {
            string p = Plik;
            if (p == null) return;
            Directory.CreateDirectory(Parametry.Magazyn.Katalog);
            File.WriteAllBytes(p, dane);
        }

        private Mono.Security.X509.X509Store MagazynMono()
        {
            var stores = MagazynPolozenie == StoreLocation.LocalMachine ? Mono.Security.X509.X509StoreManager.LocalMachine : Mono.Security.X509.X509StoreManager.CurrentUser;
            return string.Equals(nazwaMagazynu, "ROOT", StringComparison.OrdinalIgnoreCase) ? stores.TrustedRoot : stores.IntermediateCA;
        }

        /// <summary>Removes the CRL from the repository (and the store); with czyCDP also the caller's CDP/OCSP records.</summary>
        public void Usun(bool czyCDP)
        {
            string p = Plik;
            if (p != null && File.Exists(p)) File.Delete(p);
            if (Parametry.Magazyn.Tryb == Parametry.Magazyn.enTryb.Systemowy && dane != null)
            {
                try { MagazynMono().Remove(new Mono.Security.X509.X509Crl(dane)); } catch { }
            }
            if (czyCDP && UsunDane != null)
                UsunDane(cdp, ocsp);
        }

        #region IListaInfo

        private X509Crl Crl
        {
            get
            {
                if (crl == null) throw new InvalidOperationException("Lista CRL nie została wczytana.");
                return crl;
            }
        }

        public string Wystawca { get { return Crl.IssuerDN.ToString(); } }

        public string Wersja { get { return Crl.Version.ToString(); } }

        public string Numer
        {
            get
            {
                Asn1OctetString n = Crl.GetExtensionValue(Org.BouncyCastle.Asn1.X509.X509Extensions.CrlNumber);
                return n == null ? "" : DerInteger.GetInstance(X509ExtensionUtilities.FromExtensionValue(n)).Value.ToString();
            }
        }

        public string DataWydania { get { return Crl.ThisUpdate.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"); } }

        public string DataWaznosci { get { return Crl.NextUpdate == null ? "" : Crl.NextUpdate.Value.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"); } }

        public string Adres { get { return adresWczytany ?? adres; } }

        #endregion

        /// <summary>Revoked certificates: serial number (hex) and revocation date.</summary>
        public List<KeyValuePair<string, DateTime>> Pozycje
        {
            get
            {
                var wynik = new List<KeyValuePair<string, DateTime>>();
                var wpisy = Crl.GetRevokedCertificates();
                if (wpisy != null)
                    foreach (X509CrlEntry w in wpisy)
                        wynik.Add(new KeyValuePair<string, DateTime>(w.SerialNumber.ToString(16).ToUpper(), w.RevocationDate.ToLocalTime()));
                return wynik;
            }
        }
    }
}

namespace SYVAFEN.KSIZUS.CRL.Narzedzia
{
    public static class Proces
    {
        /// <summary>Fetches every CRL the caller lists; failures are gathered and reported together.</summary>
        public static void Uaktualnij(Func<List<SYVAFEN.KSIZUS.CRL.Lista>> listy)
        {
            var bledy = new List<string>();
            foreach (var lista in listy())
            {
                try { lista.Uaktualnij(); }
                catch (Exception ex) { bledy.Add(lista.Adres + ": " + ex.Message); }
            }
            if (bledy.Count > 0)
                throw new Exception("Nie udało się pobrać list CRL: " + string.Join("; ", bledy));
        }
    }
}
