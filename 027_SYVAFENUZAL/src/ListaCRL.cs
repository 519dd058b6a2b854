/*
 * Links a raw CRL to locally configured CDP and OCSP records and to its issuer certificate in a
 * certificate store. The CRL is parsed twice: Mono decodes the issuer DN, and BouncyCastle reads
 * the authority key identifier extension, whose octets are compared in Base64 with the stored AKI.
 * PobierzDane hands back the matched records as objects that UsunDane can later remove and
 * persist. PunktyDystrybucji turns complete CDP records into Lista entries, each with an issuer
 * certificate looked up by OdnajdzCertyfikat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Mono.Security.X509;
using SYVAFEN.KSIZUS.CERT.X509;
using SYVAFEN.KSIZUS.CRL.Definicje;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Asn1;

namespace SYVAFEN.UZAL
{
    using Parametry = KSIZUS.CRL.Definicje.Parametry;

    public class ListaCRL
    {
        private byte[] byListaCrl;
        /// <summary>
        /// The issuer name is decoded in the default X500 format, and this string is compared for
        /// exact equality with stored DNs, so any difference in spelling or spacing prevents a
        /// match.
        /// </summary>
        internal static string DNWystawcy(byte[] rawCrl)
        {
            var crl = new Mono.Security.X509.X509Crl(rawCrl);
            var issuerCRL = new X500DistinguishedName(crl.IssuerName).Decode(X500DistinguishedNameFlags.None);
            return issuerCRL;
        }

        internal static string AKIBase64(byte[] rawCrl)
        {
            var parser = new X509CrlParser();
            var crl = parser.ReadCrl(rawCrl);
            var akiExtension = crl.GetExtensionValue(new DerObjectIdentifier("2.5.29.35"));
            if (akiExtension == null)
                return null;
            var octets = akiExtension.GetOctets();
            return Convert.ToBase64String(octets);
        }

        /// <summary>
        /// Every out value starts as null, so a result that is not set on the path taken comes back
        /// null.
        /// </summary>
        internal static void PobierzDane(ListaParametrow listaParametrowLokalnych, byte[] rawCrl,
            out X509Certificate2 cert, out string adres_crl, out string adres_ocsp, out object obiekt_cdp, out object obiekt_ocsp)
        {
            adres_crl = null;
            adres_ocsp = null;
            cert = null;
            obiekt_cdp = null;
            obiekt_ocsp = null;

            var parser = new X509CrlParser();
            var crl = parser.ReadCrl(rawCrl);

            //AuthorityKeyIdentifier
            var akiExtension = crl.GetExtensionValue(new DerObjectIdentifier("2.5.29.35"));

            var akiBase64 = akiExtension == null ? null : Convert.ToBase64String(akiExtension.GetOctets());
            var dnWystawcy = ListaCRL.DNWystawcy(rawCrl);

            // A CDP record matches on equal AKI or on equal issuer DN, and an empty value on
            // either side never matches. The first match in list order wins, and a null parameter
            // object or list yields null.
            var daneCDP = listaParametrowLokalnych?.ListaCDP?.FirstOrDefault(cdp =>
                    (!string.IsNullOrEmpty(cdp.AKI) && !string.IsNullOrEmpty(akiBase64) && akiBase64.Equals(cdp.AKI)) ||
                    (!string.IsNullOrEmpty(cdp.DNWystawcy) && !string.IsNullOrEmpty(dnWystawcy) && dnWystawcy.Equals(cdp.DNWystawcy))
            );
            // OCSP entries are matched by issuer DN alone.
            var daneOCSP = listaParametrowLokalnych?.ListaOCSP?.FirstOrDefault(ocsp => !string.IsNullOrEmpty(ocsp.DNWystawcy) && !string.IsNullOrEmpty(dnWystawcy) && dnWystawcy.Equals(ocsp.DNWystawcy));

            obiekt_cdp = daneCDP;
            obiekt_ocsp = daneOCSP;

            // In Procesowy mode the matched records are still returned, but the addresses and cert
            // stay null.
            if (Parametry.Magazyn.Tryb == Parametry.Magazyn.enTryb.Procesowy)
            {
                // w trybie odwołaniowym nie dowiążemy certyfikatu wystawcy CRL-a a dotychczasowy program zgłasza w bilecie że nie mamy certyfikatu wystawcy,
                return;
            }

            if (daneCDP != null)
            {
                adres_crl = daneCDP.AdresURL;
                // A stored AKI replaces the one read from the CRL for the certificate search
                // below.
                if (!string.IsNullOrEmpty(daneCDP.AKI)) akiBase64 = daneCDP.AKI;
            }

            if (daneOCSP != null)
            {
                adres_ocsp = daneOCSP.AdresOCSP;
            }

            // The store comes from the matched CDP record (the CA store only for the exact text
            // "CA", otherwise Root); without a record there is no store to search.
            if (daneCDP != null && !string.IsNullOrEmpty(akiBase64))
            {
                cert = KSIZUS.CERT.X509.Certyfikat.Daj(Rozszerzenia.Crl.AuthorityKeyIdentifierFromBase64String(akiBase64), X509FindType.FindBySubjectKeyIdentifier, daneCDP.NazwaMagazynuDocelowego.Equals("CA") ? StoreName.CertificateAuthority : StoreName.Root);
            }

            // Fallback search by subject DN in the record's store; the record's DN, when set,
            // takes precedence over the CRL's decoded issuer.
            if (cert == null)
            {
                if (daneCDP != null && !string.IsNullOrEmpty(daneCDP.DNWystawcy)) dnWystawcy = daneCDP.DNWystawcy;
                if (daneCDP != null && !string.IsNullOrEmpty(dnWystawcy))
                    cert = Certyfikat.ZnajdzWMagazynie(dnWystawcy, TypPolaCertyfikatu.TEMAT, daneCDP.NazwaMagazynuDocelowego, false, true);
            }
        }

        /// <summary>
        /// Removes the records returned by PobierzDane and saves after each removal; a null or
        /// another type is ignored. Neither record type overrides Equals, so Remove only finds the
        /// very instance taken from the list.
        /// </summary>
        internal static void UsunDane(ListaParametrow listaParametrowLokalnych, object obiekt_crl, object obiekt_ocsp)
        {
            if (obiekt_crl != null)
            {
                if (obiekt_crl != null && obiekt_crl is DaneCDP)
                {
                    listaParametrowLokalnych.ListaCDP.Remove((DaneCDP)(obiekt_crl));
                    listaParametrowLokalnych.Zapisz();
                }
            }
            if (obiekt_ocsp != null)
            {
                if (obiekt_ocsp != null && obiekt_ocsp is DaneOCSP)
                {
                    listaParametrowLokalnych.ListaOCSP.Remove((DaneOCSP)(obiekt_ocsp));
                    listaParametrowLokalnych.Zapisz();
                }
            }
        }

        /// <summary>
        /// Skips records lacking an address or store name, so OdnajdzCertyfikat always receives a
        /// store name; a null CDP list yields an empty list.
        /// </summary>
        internal static List<SYVAFEN.KSIZUS.CRL.Lista> PunktyDystrybucji(ListaParametrow listaParametrowLokalnych)
        {
            return listaParametrowLokalnych.ListaCDP == null ?
                new List<KSIZUS.CRL.Lista>() :
                listaParametrowLokalnych.ListaCDP
                .Where(cdp => !string.IsNullOrEmpty(cdp.AdresURL) && !string.IsNullOrEmpty(cdp.NazwaMagazynuDocelowego))
                .Select(cdp =>
                    new SYVAFEN.KSIZUS.CRL.Lista(cdp.AdresURL, cdp.NazwaMagazynuDocelowego)
                    {
                        Certyfikat = OdnajdzCertyfikat(cdp)
                    }).ToList();
        }

        /// <summary>
        /// Metoda ta odszukuje certyfikat na podstawie wartości _cdp.AKI oraz _cdp.DNWystawcy. 
        /// </summary>
        /// <param name="daneCDP">DaneCDP</param>
        /// <returns>X509Certificate2 or null</returns>
        internal static X509Certificate2 OdnajdzCertyfikat(DaneCDP daneCDP)
        {
            X509Certificate2 cert = null;
            // Any exception in either lookup is swallowed and the method returns null, since the
            // DN step only runs when the key step found nothing.
            try
            {
                if (!string.IsNullOrEmpty(daneCDP.AKI))
                {
                    // Searches by key identifier first, in the CA store for the exact text "CA"
                    // and in Root otherwise.
                    cert = KSIZUS.CERT.X509.Certyfikat.Daj(Rozszerzenia.Crl.AuthorityKeyIdentifierFromBase64String(daneCDP.AKI), X509FindType.FindBySubjectKeyIdentifier, daneCDP.NazwaMagazynuDocelowego.Equals("CA")?StoreName.CertificateAuthority:StoreName.Root);
                }

                if (cert == null && !string.IsNullOrEmpty(daneCDP.DNWystawcy))
                    cert = Certyfikat.ZnajdzWMagazynie(daneCDP.DNWystawcy, TypPolaCertyfikatu.TEMAT, daneCDP.NazwaMagazynuDocelowego, false, true);
            }
            catch { }

            return cert;
        }
    }
}
