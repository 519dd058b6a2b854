// Stands in for NGCrypt.NGCryptTSL and NGCrypt.TSL of the outside library NGCrypt.dll: fetches the
// EU list of trusted lists (LOTL) from the address set in UstawParametry (a file, or a server; the
// address is a setting of 027), saves the national lists it points to in the TSL folder, and checks
// a certificate against the service certificates those lists hold. ETSI TS 119 612 XML, read by
// local names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace NGCrypt
{
    /// <summary>Shared TSL state of the library.</summary>
    public static class TSL
    {
        /// <summary>Extra CRL distribution points, "url|store", fetched into the CRL folder with each TSL update.</summary>
        public static List<string> m_CDPs = new List<string>();
    }

    public class NGCryptTSL
    {
        string adres, folderTSL, folderCRL, komunikat = "";
        int timeout = 15000;
        IWebProxy proxy;

        /// <summary>Chain built for the last certificate checked.</summary>
        public X509Chain XChain { get; private set; }

        /// <summary>Certificate thumbprint → OCSP address of its issuing service on the TSL.</summary>
        public Dictionary<string, string> OCSP { get; private set; }

        public NGCryptTSL()
        {
            OCSP = new Dictionary<string, string>();
        }

        public string OstatniKomunikatBladu() { return komunikat; }

        public bool UstawParametry(string sAdresEUTSL, int iTimeout, bool bUzyjProxy, string sProxyAdres, string sProxyUzytkownik, string sProxyHaslo, string sFolderTSL)
        {
            komunikat = "";
            if (string.IsNullOrEmpty(sFolderTSL))
            {
                komunikat = "Nie wskazano folderu list TSL.";
                return false;
            }
            adres = sAdresEUTSL;
            timeout = iTimeout > 0 ? iTimeout : 15000;
            folderTSL = sFolderTSL;
            Directory.CreateDirectory(folderTSL);
            proxy = null;
            if (bUzyjProxy && !string.IsNullOrEmpty(sProxyAdres))
            {
                var wp = new WebProxy(sProxyAdres);
                if (!string.IsNullOrEmpty(sProxyUzytkownik)) wp.Credentials = new NetworkCredential(sProxyUzytkownik, sProxyHaslo);
                proxy = wp;
            }
            return true;
        }

        public void UstawFolderCRL(string sFolderCRL)
        {
            folderCRL = sFolderCRL;
        }

        byte[] Pobierz(string url)
        {
            var req = WebRequest.Create(url);
            req.Timeout = timeout;
            if (proxy != null) req.Proxy = proxy;
            using (var r = req.GetResponse())
            using (var ms = new MemoryStream())
            {
                Utils.CopyStream(r.GetResponseStream(), ms);
                return ms.ToArray();
            }
        }

        static string Tekst(XmlNode n, string xpath)
        {
            XmlNode w = n.SelectSingleNode(xpath);
            return w == null ? null : w.InnerText.Trim();
        }

        /// <summary>
        /// Fetches the LOTL and the national lists it points to; sFiltr (country codes, ';'-separated)
        /// limits which are saved, empty saves all. Then fetches the CRLs of TSL.m_CDPs.
        /// </summary>
        public bool AktualizujTSL(string sFiltr)
        {
            komunikat = "";
            try
            {
                if (string.IsNullOrEmpty(adres)) { komunikat = "Nie ustawiono adresu listy EU TSL."; return false; }
                byte[] lotl = Pobierz(adres);
                var doc = new XmlDocument();
                doc.Load(new MemoryStream(lotl));
                string krajLotl = Tekst(doc, "//*[local-name()='SchemeInformation']/*[local-name()='SchemeTerritory']") ?? "EU";
                File.WriteAllBytes(Path.Combine(folderTSL, krajLotl + ".xml"), lotl);
                var filtr = (sFiltr ?? "").Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.ToUpper()).ToList();
                var bledy = new List<string>();
                foreach (XmlNode wsk in doc.SelectNodes("//*[local-name()='OtherTSLPointer']"))
                {
                    string url = Tekst(wsk, "*[local-name()='TSLLocation']");
                    string kraj = Tekst(wsk, ".//*[local-name()='SchemeTerritory']");
                    string mime = Tekst(wsk, ".//*[local-name()='MimeType']");
                    if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(kraj) || kraj == krajLotl) continue;
                    if (mime != null && !mime.Contains("xml")) continue;
                    if (filtr.Count > 0 && !filtr.Contains(kraj.ToUpper())) continue;
                    try { File.WriteAllBytes(Path.Combine(folderTSL, kraj + ".xml"), Pobierz(url)); }
                    catch (Exception ex) { bledy.Add(kraj + ": " + ex.Message); }
                }
                if (!string.IsNullOrEmpty(folderCRL) && TSL.m_CDPs != null)
                {
                    Directory.CreateDirectory(folderCRL);
                    foreach (string cdp in TSL.m_CDPs)
                    {
                        string url = cdp.Split('|')[0];
                        try { File.WriteAllBytes(Path.Combine(folderCRL, Path.GetFileName(new Uri(url).LocalPath)), Pobierz(url)); }
                        catch (Exception ex) { bledy.Add(url + ": " + ex.Message); }
                    }
                }
                if (bledy.Count > 0) { komunikat = "Nie pobrano: " + string.Join("; ", bledy); return false; }
                return true;
            }
            catch (Exception ex)
            {
                komunikat = "Aktualizacja listy TSL nie powiodła się: " + ex.Message;
                return false;
            }
        }

        class Usluga { public X509Certificate2 Cert; public string Ocsp; }

        /// <summary>Service certificates of every saved national list (the LOTL itself holds none).</summary>
        List<Usluga> Uslugi()
        {
            var wynik = new List<Usluga>();
            if (string.IsNullOrEmpty(folderTSL) || !Directory.Exists(folderTSL)) return wynik;
            foreach (string plik in Directory.GetFiles(folderTSL, "*.xml"))
            {
                var doc = new XmlDocument();
                try { doc.Load(plik); } catch { continue; }
                foreach (XmlNode sv in doc.SelectNodes("//*[local-name()='TSPService']"))
                {
                    string status = Tekst(sv, ".//*[local-name()='ServiceStatus']") ?? "";
                    if (status.EndsWith("/withdrawn")) continue;
                    string ocsp = Tekst(sv, ".//*[local-name()='ServiceSupplyPoint']");
                    foreach (XmlNode x in sv.SelectNodes(".//*[local-name()='ServiceDigitalIdentity']//*[local-name()='X509Certificate']"))
                    {
                        try { wynik.Add(new Usluga { Cert = new X509Certificate2(Convert.FromBase64String(x.InnerText.Trim())), Ocsp = ocsp }); }
                        catch { }
                    }
                }
            }
            return wynik;
        }

        static bool Wystawil(X509Certificate2 wystawca, X509Certificate2 cert)
        {
            if (wystawca.SubjectName.RawData.SequenceEqual(cert.IssuerName.RawData) == false
                && wystawca.Subject != cert.Issuer) return false;
            try
            {
                var p = new Org.BouncyCastle.X509.X509CertificateParser();
                p.ReadCertificate(cert.RawData).Verify(p.ReadCertificate(wystawca.RawData).GetPublicKey());
                return true;
            }
            catch { return false; }
        }

        /// <summary>True when the certificate, or its issuer, is a service certificate of a saved TSL.</summary>
        public bool WeryfikujCertyfikat(byte[] dane)
        {
            komunikat = "";
            OCSP.Clear();
            var cert = new X509Certificate2(dane);
            if (DateTime.Now < cert.NotBefore || DateTime.Now > cert.NotAfter)
            {
                komunikat = "Certyfikat wygasł lub nie jest jeszcze ważny.";
                return false;
            }
            var uslugi = Uslugi();
            Usluga u = uslugi.FirstOrDefault(s => s.Cert.Thumbprint == cert.Thumbprint) ?? uslugi.FirstOrDefault(s => Wystawil(s.Cert, cert));
            XChain = new X509Chain();
            XChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            XChain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
            foreach (var s in uslugi) XChain.ChainPolicy.ExtraStore.Add(s.Cert);
            XChain.Build(cert);
            if (u == null)
            {
                komunikat = "Certyfikat wystawcy nie występuje na listach TSL.";
                return false;
            }
            if (!string.IsNullOrEmpty(u.Ocsp)) OCSP[cert.Thumbprint] = u.Ocsp;
            return true;
        }

        /// <summary>Puts the TSL service certificate that issued the certificate into the user's CA store.</summary>
        public bool ZnajdzLancuchDlaCertyfikatuNaTSL(byte[] dane)
        {
            komunikat = "";
            var cert = new X509Certificate2(dane);
            Usluga u = Uslugi().FirstOrDefault(s => Wystawil(s.Cert, cert));
            if (u == null)
            {
                komunikat = "Nie znaleziono wystawcy certyfikatu na listach TSL.";
                return false;
            }
            var mag = new X509Store(StoreName.CertificateAuthority, StoreLocation.CurrentUser);
            mag.Open(OpenFlags.ReadWrite);
            mag.Add(u.Cert);
            mag.Close();
            return true;
        }
    }
}
