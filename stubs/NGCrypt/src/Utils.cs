// Stands in for NGCrypt.Utils of the outside library NGCrypt.dll (only the member 027 calls).
using System.IO;

namespace NGCrypt
{
    public static class Utils
    {
        /// <summary>Copies the rest of one stream into another.</summary>
        public static void CopyStream(Stream zrodlo, Stream cel)
        {
            byte[] bufor = new byte[4096];
            int n;
            while ((n = zrodlo.Read(bufor, 0, bufor.Length)) > 0)
                cel.Write(bufor, 0, n);
        }
    }
}
