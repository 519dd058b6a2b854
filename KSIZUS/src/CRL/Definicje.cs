using System.Security.Cryptography.X509Certificates;

namespace SYVAFEN.KSIZUS.CRL.Definicje
{
    /// <summary>What a loaded CRL tells about itself, as text.</summary>
    public interface IListaInfo
    {
        string Wystawca { get; }
        string Wersja { get; }
        string Numer { get; }
        string DataWydania { get; }
        string DataWaznosci { get; }
        string Adres { get; }
    }

    public static class Parametry
    {
        /// <summary>The CRL repository: a folder, and whether CRLs also go to the certificate stores.</summary>
        public static class Magazyn
        {
            public enum enTryb
            {
                /// <summary>CRLs are kept in the folder and put in the certificate stores, where chain checks find them.</summary>
                Systemowy,
                /// <summary>CRLs are kept in the folder only, for this process.</summary>
                Procesowy
            }

            public static string Katalog;
            public static enTryb Tryb = enTryb.Systemowy;
        }
    }

    public static class Delegaty
    {
        /// <summary>Tells, for the raw CRL, the issuer certificate, its addresses and the caller's CDP/OCSP records.</summary>
        public delegate void PobierzDaneDelegate(byte[] crl, out X509Certificate2 certyfikat, out string adresCrl, out string adresOcsp, out object cdp, out object ocsp);

        /// <summary>Drops the caller's CDP/OCSP records of a CRL removed from the repository.</summary>
        public delegate void UsunDaneDelegate(object cdp, object ocsp);
    }
}
