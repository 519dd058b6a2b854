/*
 * Finds certificates in a store at CRL.Lista.MagazynPolozenie, and turns a Base64 DER
 * AuthorityKeyIdentifier into the uppercase hex key identifier in the form a subject key
 * identifier search takes.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;

namespace SYVAFEN.KSIZUS.CERT.X509
{
    public static class Certyfikat
    {
        /// <summary>First certificate of the store (at CRL.Lista.MagazynPolozenie) matching the value, or null.</summary>
        public static X509Certificate2 Daj(object wartosc, X509FindType typ, StoreName magazyn)
        {
            if (wartosc == null) return null;
            var mag = new X509Store(magazyn, SYVAFEN.KSIZUS.CRL.Lista.MagazynPolozenie);
            mag.Open(OpenFlags.ReadOnly);
            try
            {
                // With validOnly false, expired or untrusted certificates match too; of several
                // matches the first is returned.
                var znalezione = mag.Certificates.Find(typ, wartosc, false);
                return znalezione.Count > 0 ? znalezione[0] : null;
            }
            finally { mag.Close(); }
        }
    }

    public static class Rozszerzenia
    {
        public static class Crl
        {
            /// <summary>Key identifier (hex, for FindBySubjectKeyIdentifier) of a Base64 DER AuthorityKeyIdentifier.</summary>
            public static string AuthorityKeyIdentifierFromBase64String(string aki)
            {
                byte[] der = Convert.FromBase64String(aki);
                var obj = Asn1Object.FromByteArray(der);
                // A value still wrapped in an OCTET STRING, as extension values are, is unwrapped
                // once before parsing.
                if (obj is Asn1OctetString) obj = Asn1Object.FromByteArray(((Asn1OctetString)obj).GetOctets());
                byte[] id = AuthorityKeyIdentifier.GetInstance(obj).GetKeyIdentifier();
                // Bytes 0A BC become "0A-BC" and then "0ABC"; an identifier without keyIdentifier
                // gives null.
                return id == null ? null : BitConverter.ToString(id).Replace("-", "");
            }
        }
    }
}
