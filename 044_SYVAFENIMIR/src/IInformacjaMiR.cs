/*
 * Defines the COM-visible interface through which COM clients call this library with plain string
 * and integer arguments.
 */
using System.Runtime.InteropServices;

namespace SYVAFEN.IMIR
{
    /// <summary>
    /// A fixed GUID keeps the interface identity stable, so changing it breaks COM clients that are
    /// already registered.
    /// </summary>
    [GuidAttribute("2BE031F2-8916-4883-9366-87399EAF1AB4")]
    [ComVisibleAttribute(true)]
    public interface IInformacjaMiR
    {
        string IMIRXML(string NazwaPliku, int ID_UB_DRAMERO, int ID_PL_DRAMERO, string OKROZLOD, string OKROZLDO, string ROK, string NUMER, string ConnectionString);
        string RIAXML(string PatchIn, string LokalizacjaXslFo, string XML, string NazwaSkrocona, string NazwiskoUbezpieczonego, string ImieUbezpieczonego, string TYP_DOKUMENTU, string SERIANUMWER);
        bool IMIRTEST();
    }
}
