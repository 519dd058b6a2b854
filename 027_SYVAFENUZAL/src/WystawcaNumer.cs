/*
 * Pairs a certificate serial number with its issuer name; both are stored as given, unchecked and
 * possibly null, and cannot be changed after construction.
 */
namespace SYVAFEN.UZAL
{
    /// <summary>Identyfikacja certyfikatu przez wystawcę (DN) i numer seryjny.</summary>
    public class WystawcaNumer
    {
        private string sNumer;
        private string sWystawca;

        public WystawcaNumer(string numer, string wystawca)
        {
            sNumer = numer;
            sWystawca = wystawca;
        }

        public string NumerSeryjnyCertyfikatu { get { return sNumer; } }

        public string WystawcaCertyfikatu { get { return sWystawca; } }
    }
}
