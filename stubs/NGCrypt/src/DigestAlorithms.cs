// Stands in for NGCryptSign.DigestAlorithms (sic) of the outside library NGCryptSign.dll: the
// digests 027 computes, on BouncyCastle (which also has SHA-224).
using System.IO;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace NGCryptSign
{
    public static class DigestAlorithms
    {
        public enum DigestAlgorithm { SHA1, SHA224, SHA256, SHA384, SHA512 }

        static IDigest Skrot(DigestAlgorithm alg)
        {
            switch (alg)
            {
                case DigestAlgorithm.SHA1: return DigestUtilities.GetDigest("SHA-1");
                case DigestAlgorithm.SHA224: return DigestUtilities.GetDigest("SHA-224");
                case DigestAlgorithm.SHA384: return DigestUtilities.GetDigest("SHA-384");
                case DigestAlgorithm.SHA512: return DigestUtilities.GetDigest("SHA-512");
            }
            return DigestUtilities.GetDigest("SHA-256");
        }

        public static byte[] ComputeHash(DigestAlgorithm alg, byte[] dane)
        {
            return ComputeHash(alg, new MemoryStream(dane), 4096);
        }

        /// <summary>Hashes the rest of the stream, read in blocks of the given size.</summary>
        public static byte[] ComputeHash(DigestAlgorithm alg, Stream strumien, int rozmiarBloku)
        {
            IDigest d = Skrot(alg);
            byte[] bufor = new byte[rozmiarBloku > 0 ? rozmiarBloku : 4096];
            int n;
            while ((n = strumien.Read(bufor, 0, bufor.Length)) > 0)
                d.BlockUpdate(bufor, 0, n);
            byte[] wynik = new byte[d.GetDigestSize()];
            d.DoFinal(wynik, 0);
            return wynik;
        }
    }
}
