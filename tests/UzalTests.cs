// 027 UZAL through UZALCOM, as the host calls it: signing and verification, certificate checks,
// hashes, the CRL repository and the signing-method dialog. Certificates and the CRL are made here
// with BouncyCastle; the signing certificate goes to the user's MY store for the test's duration.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using SYVAFEN.UZAL;
using Xunit;

namespace SYVAFEN.Tests
{
    /// <summary>
    /// Shared by every test of UzalTests through IClassFixture: it is built once before the first
    /// test and disposed after the last one. It creates a temporary folder, a test CA, four end
    /// certificates with private keys, and a parameter file that names the CA as a trusted root.
    /// </summary>
    public class UzalFixture : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each fixture gets its own folder;
        /// Dispose deletes it with everything in it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "uzal-" + Guid.NewGuid().ToString("N"));
        public readonly string Parametry;
        public readonly AsymmetricCipherKeyPair KluczCA;
        public readonly Org.BouncyCastle.X509.X509Certificate CA;
        /// <summary>
        /// Podpisujacy is issued by the CA and is the only certificate put in a store. Wygasly is
        /// self-signed and expired, Uniewazniony has serial 1002 for the CRL test, and Obcy names
        /// the CA as issuer but is signed with its own key.
        /// </summary>
        public readonly X509Certificate2 Podpisujacy, Wygasly, Uniewazniony, Obcy;

        static AsymmetricCipherKeyPair Klucz()
        {
            var g = new RsaKeyPairGenerator();
            // Each call makes a new 1024-bit RSA pair, so every certificate gets a key of its own.
            g.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            return g.GenerateKeyPair();
        }

        /// <summary>
        /// With wystawca null the certificate is self-issued (issuer equals subject), but it is
        /// signed with whatever key is passed as kluczWystawcy; the caller must pair the name and
        /// the key. BasicConstraints is marked critical and carries the ca flag.
        /// </summary>
        static Org.BouncyCastle.X509.X509Certificate Certyfikat(string dn, X509Name wystawca, AsymmetricKeyParameter kluczWystawcy, AsymmetricKeyParameter publiczny, DateTime od, DateTime doDnia, bool ca, long numer)
        {
            var gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(BigInteger.ValueOf(numer));
            gen.SetSubjectDN(new X509Name(dn));
            gen.SetIssuerDN(wystawca ?? new X509Name(dn));
            gen.SetNotBefore(od);
            gen.SetNotAfter(doDnia);
            gen.SetPublicKey(publiczny);
            gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(ca));
            return gen.Generate(new Asn1SignatureFactory("SHA256WITHRSA", kluczWystawcy));
        }

        static X509Certificate2 ZKluczem(Org.BouncyCastle.X509.X509Certificate c, AsymmetricKeyParameter prywatny)
        {
            // Packs the certificate and its private key into a PKCS#12 store in memory, so that
            // X509Certificate2 can load both together.
            var p12 = new Pkcs12StoreBuilder().SetCertAlgorithm(PkcsObjectIdentifiers.PbeWithShaAnd3KeyTripleDesCbc).Build();
            p12.SetKeyEntry("k", new AsymmetricKeyEntry(prywatny), new[] { new X509CertificateEntry(c) });
            var ms = new MemoryStream();
            // The password used to save must be the same string that is passed to the
            // X509Certificate2 constructor on the next line.
            p12.Save(ms, "x".ToCharArray(), new SecureRandom());
            // Exportable lets DoMagazynu export the private parameters under Mono; PersistKeySet
            // keeps the key after the certificate is added to a store.
            return new X509Certificate2(ms.ToArray(), "x", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
        }

        /// <summary>Puts the certificate and its key in the user's MY store; under Mono the key goes to the container the store reads.</summary>
        static X509Certificate2 DoMagazynu(X509Certificate2 cert)
        {
            var mag = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            mag.Open(OpenFlags.ReadWrite);
            // A run stopped before its Dispose leaves its certificate behind; the engine would find it first.
            foreach (X509Certificate2 stary in mag.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, cert.Subject, false))
                mag.Remove(stary);
            mag.Add(cert);
            mag.Close();
            // Type.GetType("Mono.Runtime") is non-null only when running on Mono, so the
            // key-container steps are skipped on .NET Framework.
            if (Type.GetType("Mono.Runtime") != null)
            {
                var csp = new CspParameters { KeyContainerName = Mono.Security.Cryptography.CryptoConvert.ToHex(new Mono.Security.X509.X509Certificate(cert.RawData).Hash) };
                // Opening the container with PersistKeyInCsp false and then calling Clear deletes
                // any key left there earlier, so the import below starts from an empty container.
                new RSACryptoServiceProvider(csp) { PersistKeyInCsp = false }.Clear();
                var rsa = new RSACryptoServiceProvider(csp);
                // This needs the Exportable flag set in ZKluczem; otherwise ExportParameters(true)
                // cannot return the private part.
                rsa.ImportParameters(((RSA)cert.PrivateKey).ExportParameters(true));
                rsa.PersistKeyInCsp = true;
            }
            return cert;
        }

        /// <summary>
        /// Reports whether the store, as read back, holds exactly one certificate with
        /// Podpisujacy's thumbprint and that copy carries a private key. It is false before the
        /// first attempt, because Podpisujacy is still null.
        /// </summary>
        bool MaKluczWMagazynie()
        {
            if (Podpisujacy == null) return false;
            var mag = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            mag.Open(OpenFlags.ReadOnly);
            var znalezione = mag.Certificates.Find(X509FindType.FindByThumbprint, Podpisujacy.Thumbprint, false);
            mag.Close();
            return znalezione.Count == 1 && znalezione[0].HasPrivateKey;
        }

        public UzalFixture()
        {
            Directory.CreateDirectory(Folder);
            KluczCA = Klucz();
            // The CA comes first: the signer, revoked and foreign certificates all take its
            // subject name, and two of them also take its key.
            CA = Certyfikat("CN=Test CA UZAL,O=Test", null, KluczCA.Private, KluczCA.Public, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddYears(1), true, 1);
            // Mono's store leaves the key off a few certificates it reads back (about one key in
            // fifteen, with the key saved where it looks): such a key is made again.
            for (int proba = 0; proba < 10 && !MaKluczWMagazynie(); proba++)
            {
                var k = Klucz();
                // Serial 2, valid from yesterday for 30 days. It is the certificate the signing
                // tests select by thumbprint from the user's store.
                Podpisujacy = DoMagazynu(ZKluczem(Certyfikat("CN=Jan Testowy,O=Test", CA.SubjectDN, KluczCA.Private, k.Public, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(30), false, 2), k.Private));
            }
            var kw = Klucz();
            // Self-signed with a validity that ended 30 days ago. It is never added to a store;
            // CmsSigner uses it directly.
            Wygasly = ZKluczem(Certyfikat("CN=Wygasly,O=Test", null, kw.Private, kw.Public, DateTime.UtcNow.AddDays(-60), DateTime.UtcNow.AddDays(-30), false, 3), kw.Private);
            var ku = Klucz();
            // Serial 1002 is the serial the revocation test lists in its CRL.
            Uniewazniony = ZKluczem(Certyfikat("CN=Uniewazniony,O=Test", CA.SubjectDN, KluczCA.Private, ku.Public, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(30), false, 1002), ku.Private);
            // Issued in the name of the test CA by another CA of the same name (its own key).
            var ko = Klucz();
            // Its issuer name matches the CA, but its signature was made with ko.Private, so only
            // a check of the issuer's key can tell it apart from Podpisujacy.
            Obcy = ZKluczem(Certyfikat("CN=Obcy,O=Test", CA.SubjectDN, ko.Private, ko.Public, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(30), false, 4), ko.Private);

            var lp = new ListaParametrow();
            lp.FolderListCRL = Path.Combine(Folder, "CRL");
            lp.FolderListTSL = Path.Combine(Folder, "TSL");
            // The CA is stored as Base64 DER in the file's own trust store, not in a system store,
            // so certificate checks based on that store trust it while chain checks do not.
            lp.MagazynZaufaniaROOT.Add(new ListaCertyfikatow(Convert.ToBase64String(CA.GetEncoded())));
            // The inactive method STARA and the active EDOW let the dialog test check that only
            // active methods are listed.
            lp.ListaMetodPodpisu.Add(new MetodaPodpisu { Nazwa = "STARA", tMetodaPodpis = TypMetodyPodpisu.KWALIFIKOWANY, Aktywna = false });
            lp.ListaMetodPodpisu.Add(new MetodaPodpisu { Nazwa = "EDOW", tMetodaPodpis = TypMetodyPodpisu.EDOWOD, Etykieta = "e-dowód", Aktywna = true });
            Parametry = Path.Combine(Folder, "uzal.xml");
            lp.Zapisz(Parametry);
        }

        /// <summary>
        /// File.WriteAllBytes overwrites an existing file of the same name; the method returns the
        /// full path, as the engine calls expect.
        /// </summary>
        public string Plik(string nazwa, byte[] dane)
        {
            string p = Path.Combine(Folder, nazwa);
            File.WriteAllBytes(p, dane);
            return p;
        }

        public void Dispose()
        {
            var mag = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            mag.Open(OpenFlags.ReadWrite);
            // Removes Podpisujacy from the MY store so its subject does not linger for the next
            // run; DoMagazynu also clears leftovers of the same subject.
            mag.Remove(Podpisujacy);
            mag.Close();
            if (Type.GetType("Mono.Runtime") != null)
                new RSACryptoServiceProvider(new CspParameters { KeyContainerName = Mono.Security.Cryptography.CryptoConvert.ToHex(new Mono.Security.X509.X509Certificate(Podpisujacy.RawData).Hash) }) { PersistKeyInCsp = false }.Clear();
            Directory.Delete(Folder, true);
        }
    }

    public class UzalTests : IClassFixture<UzalFixture>
    {
        readonly UzalFixture f;
        public UzalTests(UzalFixture f) { this.f = f; }

        IUZALCOM Com()
        {
            // A new UZALCOM each call, so a selected certificate or a verified signature never
            // carries over between calls; Assert.True shows the engine's last error text when it
            // fails.
            IUZALCOM com = new UZALCOM();
            Assert.True(com.UZAL_UstawParametry(f.Parametry), com.UZAL_OstatniKomunikatBladu());
            return com;
        }

        [Theory]
        [InlineData(FormatPodpisu.XADES_B, "<?xml version=\"1.0\"?><deklaracja><pole>123,45</pole></deklaracja>")]
        [InlineData(FormatPodpisu.CADES_B, "dane binarne 123,45 \u0001\u0002")]
        public void Podpis_weryfikuje_sie_a_zmieniony_bajt_nie(FormatPodpisu format, string tresc)
        {
            byte[] dane = System.Text.Encoding.UTF8.GetBytes(tresc);
            // The source goes to a file named after the format, so the two theory cases do not
            // share files.
            string zrodlo = f.Plik("dok-" + format, dane), podpis = zrodlo + ".podpis";
            IUZALCOM com = Com();
            // UZALCOM selects the signing certificate by thumbprint from the current user's store,
            // where the fixture put Podpisujacy.
            Assert.True(com.UZAL_UstawCertyfikat(f.Podpisujacy.Thumbprint, Magazyn.UZYTKOWNIKA), com.UZAL_OstatniKomunikatBladu());
            Assert.True(com.UZAL_Podpisz(zrodlo, podpis, format, true, null), com.UZAL_OstatniKomunikatBladu());

            // Verification records the document and its signer on this object;
            // UZAL_ZapiszDokumentZrodlowy below returns the document from that verification, so
            // the order of the two calls matters.
            Assert.True(com.UZAL_Weryfikuj(podpis, format), com.UZAL_OstatniKomunikatBladu());
            byte[] odzyskane; long dlugosc;
            Assert.True(com.UZAL_ZapiszDokumentZrodlowy(out odzyskane, out dlugosc));
            // Finding the text in the recovered bytes shows that the signature file carries the
            // signed content, which the tampering step below depends on.
            Assert.Contains("123,45", System.Text.Encoding.UTF8.GetString(odzyskane));

            byte[] podpisany = File.ReadAllBytes(podpis);
            // Looks for the first offset of the ASCII bytes "123,45" in the signature file; First
            // throws if the content is not stored there as plain bytes.
            int i = Enumerable.Range(0, podpisany.Length - 6).First(n => podpisany.Skip(n).Take(6).SequenceEqual(System.Text.Encoding.ASCII.GetBytes("123,45")));
            // XOR with 0x01 changes '1' (0x31) to '0' (0x30), so the content reads "023,45" while
            // the file keeps its length and structure.
            podpisany[i] ^= 0x01;
            File.WriteAllBytes(podpis, podpisany);
            // The same object verifies again; a failure must come from the signature check itself,
            // with a message starting "Podpis jest niepoprawny".
            Assert.False(com.UZAL_Weryfikuj(podpis, format));
            Assert.StartsWith("Podpis jest niepoprawny", com.UZAL_OstatniKomunikatBladu());
        }

        [Fact]
        public void Certyfikat_zaufany_w_magazynie_zaufania_niezaufany_w_lancuchu_wygasly_odrzucony()
        {
            IUZALCOM com = Com();
            string zrodlo = f.Plik("cert.bin", new byte[] { 1, 2, 3 });
            Assert.True(com.UZAL_UstawCertyfikat(f.Podpisujacy.Thumbprint, Magazyn.UZYTKOWNIKA));
            Assert.True(com.UZAL_Podpisz(zrodlo, zrodlo + ".p7s", FormatPodpisu.CMS, true, null), com.UZAL_OstatniKomunikatBladu());
            Assert.True(com.UZAL_Weryfikuj(zrodlo + ".p7s", FormatPodpisu.CMS), com.UZAL_OstatniKomunikatBladu());

            // UZAL_WeryfikujCertyfikat checks the signer of the signature verified last, here
            // Podpisujacy. The check based on the parameter file's trust store passes, because the
            // fixture listed the CA there.
            Assert.True(com.UZAL_WeryfikujCertyfikat(TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_MZBEZTSL, false, false), com.UZAL_OstatniKomunikatBladu());
            // The chain check fails, because the fixture puts the CA in no system store; the
            // message names the chain ("łańcucha").
            Assert.False(com.UZAL_WeryfikujCertyfikat(TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_LANCUCH, false, false));
            Assert.Contains("łańcucha", com.UZAL_OstatniKomunikatBladu());

            // A signature by an expired certificate is still a valid signature; its certificate is not.
            var cms = new SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(new byte[] { 4, 5, 6 }));
            // The second argument of ComputeSignature is silent mode, so no prompt appears. The
            // content stays attached, because the SignedCms was built from the ContentInfo alone.
            cms.ComputeSignature(new CmsSigner(f.Wygasly), true);
            Assert.True(com.UZAL_Weryfikuj(f.Plik("wygasly.p7s", cms.Encode()), FormatPodpisu.CMS), com.UZAL_OstatniKomunikatBladu());
            // The signature verified above is now the one checked, so the chain check concerns
            // Wygasly and reports it as not valid.
            Assert.False(com.UZAL_WeryfikujCertyfikat(TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_LANCUCH, false, false));
            Assert.Contains("nie jest ważny", com.UZAL_OstatniKomunikatBladu());
        }

        [Fact]
        public void Skrot_SHA256_w_Base64()
        {
            byte[] dane = System.Text.Encoding.ASCII.GetBytes("abc");
            string skrot;
            Assert.True(Com().UZAL_DajSkrot(AlgorytmSkrotu.SHA256, dane, out skrot));
            // A SHA-256 digest has 32 bytes, and Base64 writes them as 11 groups of four
            // characters, 44 in all, with one padding sign.
            Assert.Equal("ungWv48Bz+pBQUDeXa4iI7ADYaOWF3qctBD/YfIAFa0=", skrot);
        }

        [Fact]
        public void Lista_CRL_wczytana_do_repozytorium_i_usunieta()
        {
            // A version-2 CRL from the test CA, valid for a week, with one entry (serial 2) and a
            // CRL number extension of 7.
            var gen = new X509V2CrlGenerator();
            gen.SetIssuerDN(f.CA.SubjectDN);
            gen.SetThisUpdate(DateTime.UtcNow);
            gen.SetNextUpdate(DateTime.UtcNow.AddDays(7));
            gen.AddCrlEntry(BigInteger.ValueOf(2), DateTime.UtcNow, CrlReason.KeyCompromise);
            gen.AddExtension(X509Extensions.CrlNumber, false, new CrlNumber(BigInteger.ValueOf(7)));
            // Signing with the CA's private key makes the CRL match the CA that the parameter file
            // trusts.
            string plik = f.Plik("test.crl", gen.Generate(new Asn1SignatureFactory("SHA256WITHRSA", f.KluczCA.Private)).GetEncoded());

            IUZALCOMCRL com = new UZALCOM();
            Assert.True(com.UstawParametry(f.Parametry));
            IUZALCOMCRLInfo crl = com.Wczytaj(plik);
            Assert.Contains("CN=Test CA UZAL", crl.Wystawca);
            // Numer comes from the CrlNumber extension set above (7). Wersja reports the CRL
            // format version as 2, which is different from that number.
            Assert.Equal("7", crl.Numer);
            Assert.Equal("2", crl.Wersja);
            // Wczytaj copies the list into the repository directory. Exactly one .crl file is
            // expected, so any CRL left by another test would make this fail; the revocation test
            // removes its own in a finally block.
            Assert.Single(Directory.GetFiles(com.KatalogRepozytorium, "*.crl"));
            // Usun deletes the stored file, so the repository is empty again.
            crl.Usun(false);
            Assert.Empty(Directory.GetFiles(com.KatalogRepozytorium, "*.crl"));
        }

        [Fact]
        public void Lista_CRL_wczytana_trafia_do_sprawdzenia_uniewaznienia()
        {
            var gen = new X509V2CrlGenerator();
            gen.SetIssuerDN(f.CA.SubjectDN);
            // thisUpdate one minute in the past, so the list is already in force when the check
            // runs.
            gen.SetThisUpdate(DateTime.UtcNow.AddMinutes(-1));
            gen.SetNextUpdate(DateTime.UtcNow.AddDays(7));
            // Serial 1002 is Uniewazniony's serial; Podpisujacy (serial 2) is absent from this
            // list.
            gen.AddCrlEntry(BigInteger.ValueOf(1002), DateTime.UtcNow.AddMinutes(-1), CrlReason.KeyCompromise);
            string plik = f.Plik("1002.crl", gen.Generate(new Asn1SignatureFactory("SHA256WITHRSA", f.KluczCA.Private)).GetEncoded());
            // The chain check needs the CA as a trusted root of the user; it and the CRL leave the stores at the end.
            var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            root.Open(OpenFlags.ReadWrite);
            var ca = new X509Certificate2(f.CA.GetEncoded());
            // The CA stays in the user's Root store only until the finally block, so the chain
            // check in the trust-store test still finds it untrusted.
            root.Add(ca);
            IUZALCOMCRL comCrl = new UZALCOM();
            Assert.True(comCrl.UstawParametry(f.Parametry));
            IUZALCOMCRLInfo crl = comCrl.Wczytaj(plik);
            try
            {
                // Signs one byte with the given certificate, verifies that signature with a fresh
                // engine, and runs the chain check with true as the second argument. It returns
                // "poprawny" or the engine's last error text. Naming the file by serial number
                // keeps the two calls from overwriting each other's file.
                Func<X509Certificate2, string> sprawdz = cert =>
                {
                    var cms = new SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(new byte[] { 7 }));
                    cms.ComputeSignature(new CmsSigner(cert), true);
                    IUZALCOM com = Com();
                    Assert.True(com.UZAL_Weryfikuj(f.Plik(cert.SerialNumber + ".p7s", cms.Encode()), FormatPodpisu.CMS), com.UZAL_OstatniKomunikatBladu());
                    return com.UZAL_WeryfikujCertyfikat(TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_LANCUCH, true, false) ? "poprawny" : com.UZAL_OstatniKomunikatBladu();
                };
                // Same CA, serial not listed, so the check passes.
                Assert.Equal("poprawny", sprawdz(f.Podpisujacy));
                // Serial 1002 is on the loaded CRL, so the message reports the certificate as
                // revoked.
                Assert.Contains("certyfikat unieważniony", sprawdz(f.Uniewazniony));
            }
            finally
            {
                // Removing the CRL and the root keeps other tests' repository and chain
                // expectations the same.
                crl.Usun(false);
                root.Remove(ca);
                root.Close();
            }
        }

        [Fact]
        public void Wystawca_z_listy_DN_zaufany_tylko_dla_certyfikatu_podpisanego_jego_kluczem()
        {
            // Reads the fixture's parameters, empties the trusted roots and trusts the CA only by
            // issuer name. The result is written to a separate file, so f.Parametry keeps its
            // trusted root for other tests.
            var lp = new ListaParametrow(f.Parametry);
            lp.MagazynZaufaniaROOT.Clear();
            lp.ListaZaufanychWystawcow.Add(new ListaNazwDN(f.Podpisujacy.Issuer));
            string parametry = Path.Combine(f.Folder, "wystawcy.xml");
            lp.Zapisz(parametry);
            // The issuer's certificate is where the system finds it: the user's CA store.
            var mag = new X509Store(StoreName.CertificateAuthority, StoreLocation.CurrentUser);
            mag.Open(OpenFlags.ReadWrite);
            var ca = new X509Certificate2(f.CA.GetEncoded());
            // The CA certificate must be found here so that the engine can check the issuer's
            // signature, not just match the name.
            mag.Add(ca);
            try
            {
                // A fresh engine loaded with the issuer-list parameters verifies a one-byte
                // signature by cert. It then checks that certificate against the parameter file's
                // trust store without TSL.
                Func<X509Certificate2, bool> zaufany = cert =>
                {
                    var cms = new SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(new byte[] { 8 }));
                    cms.ComputeSignature(new CmsSigner(cert), true);
                    IUZALCOM com = new UZALCOM();
                    Assert.True(com.UZAL_UstawParametry(parametry), com.UZAL_OstatniKomunikatBladu());
                    Assert.True(com.UZAL_Weryfikuj(f.Plik(cert.SerialNumber + "-dn.p7s", cms.Encode()), FormatPodpisu.CMS), com.UZAL_OstatniKomunikatBladu());
                    return com.UZAL_WeryfikujCertyfikat(TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_MZBEZTSL, false, false);
                };
                Assert.True(zaufany(f.Podpisujacy));
                // Obcy carries the same issuer name but was not signed with the CA's key, so
                // matching the name alone must not make it trusted.
                Assert.False(zaufany(f.Obcy));
            }
            finally
            {
                mag.Remove(ca);
                mag.Close();
            }
        }

        [Fact]
        public void Haslo_proxy_zapisane_zaszyfrowane_a_jawne_ze_starszego_pliku_wczytane()
        {
            string parametry = Path.Combine(f.Folder, "proxy.xml");
            // Works on a copy, so the password written here never reaches the file other tests
            // load.
            File.Copy(f.Parametry, parametry, true);
            IUZALCOM com = new UZALCOM();
            Assert.True(com.UZAL_UstawParametry(parametry), com.UZAL_OstatniKomunikatBladu());
            Assert.True(com.UZAL_UstawParametrySpc(true, "proxy.local", 3128, "jan", "tajne haslo", Path.Combine(f.Folder, "TSL"), Path.Combine(f.Folder, "CRL")), com.UZAL_OstatniKomunikatBladu());
            // The save goes to the file last given to UZAL_UstawParametry, here the copy.
            Assert.True(com.UZAL_ZachowajParametryLokalne(), com.UZAL_OstatniKomunikatBladu());
            Assert.DoesNotContain("tajne haslo", File.ReadAllText(parametry));
            // The saved text does not contain the password, yet ListaParametrow yields it as plain
            // text, so the value is decoded on load.
            Assert.Equal("tajne haslo", new ListaParametrow(parametry).ProxyHaslo);

            // Writes the password as a plain ProxyHaslo element just before Timeout. This needs
            // the fixture's file to contain a Timeout element; otherwise Replace changes nothing
            // and the assertion fails.
            File.WriteAllText(parametry, File.ReadAllText(f.Parametry).Replace("<Timeout>", "<ProxyHaslo>stare haslo</ProxyHaslo><Timeout>"));
            Assert.Equal("stare haslo", new ListaParametrow(parametry).ProxyHaslo);
        }

        /// <summary>Answers the next modal window: runs the action on it once it is open.</summary>
        static void GdyOkno<T>(Action<T> akcja) where T : Form
        {
            // A Windows Forms timer fires on the message loop, which ShowDialog keeps running, so
            // the check runs while the modal window is open. It must be started before the
            // blocking call that opens the window.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // Polls every 200 ms until a form of type T is open. Stopping the timer before the
                // action makes the action run only once.
                T okno = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (okno == null) return;
                t.Stop();
                akcja(okno);
            };
            t.Start();
        }

        [Fact]
        public void Okno_metod_podpisu_pokazuje_aktywne_i_ustawia_wybrana()
        {
            IUZALCOM com = Com();
            int pozycji = -1;
            GdyOkno<SYVAFEN.UZAL.MP.oknoWybor>(okno =>
            {
                // Searches the window's controls recursively for the list panel and takes its list
                // items of the MP type.
                var pozycje = okno.Controls.Find("panelMetodyPodpisuLista", true)[0].Controls.OfType<SYVAFEN.UZAL.MP.ListViewItem>().ToList();
                pozycji = pozycje.Count;
                pozycje[0].Wybrany = true;
                // Setting DialogResult on a modal form closes it, so UZAL_PokazOkno returns with
                // this result.
                okno.DialogResult = DialogResult.OK;
            });
            bool anuluj;
            Assert.True(com.UZAL_PokazOkno(TypOkna.LISTA_METOD_PODPISU, out anuluj), com.UZAL_OstatniKomunikatBladu());
            Assert.False(anuluj);
            // The parameters hold two methods, but one is inactive, so a single item means only
            // active methods are shown.
            Assert.Equal(1, pozycji);
            int typ;
            // Reads the type of the method chosen in the dialog; EDOW was the only item, so its
            // type EDOWOD must come back.
            com.UZAL_DajTypMetodyPodpisu(out typ, "");
            Assert.Equal((int)TypMetodyPodpisu.EDOWOD, typ);
        }

        [Fact]
        public void Okno_parametrow_zapisuje_parametry_po_OK()
        {
            IUZALCOM com = Com();
            DateTime przed = File.GetLastWriteTimeUtc(f.Parametry);
            // Waiting more than a second lets the new write time exceed the old one even where
            // file times have one-second resolution.
            System.Threading.Thread.Sleep(1100);
            // With T as Form, any open form is taken, which here is the parameters dialog.
            GdyOkno<Form>(okno => okno.DialogResult = DialogResult.OK);
            bool anuluj;
            Assert.True(com.UZAL_PokazOkno(TypOkna.PARAMETRY_LOKALNE, out anuluj), com.UZAL_OstatniKomunikatBladu());
            Assert.True(File.GetLastWriteTimeUtc(f.Parametry) > przed);
        }
    }
}
