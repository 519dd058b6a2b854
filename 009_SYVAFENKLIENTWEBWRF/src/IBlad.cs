using System;
using System.Runtime.InteropServices;
/// \ingroup Bledy
/// @{
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Opis błędu wygenerowanego podczas weryfikacji dokumentu.
    /// </summary>
    [ComVisible(true)]
    [Guid("AC201206-2D22-431D-A4B5-4DD3E028BC28")]
    public interface IBlad
    {
        /// <summary>
        /// Kod błędu
        /// </summary>
        int KodBledu { get; set; }
        /// <summary>
        /// Klasa błędu, na ile jest on ważny
        /// </summary>
        int KlasaBledu { get; set; }
        /// <summary>
        /// Miejsce wystąpienia błędu definiowane na podstawie dokumentu 
        /// w reprezentacji WWW.
        /// </summary>
        IMiejsceWystBledu Miejsce { get; set; }
        /// <summary>
        /// Kolekcja wszystkich miejsc wystąpienia błędu. Dokument może być sumą logiczną 
        /// kilku i-dokumentów.
        /// Miejsca powinny być przechowywane w kolekcji IMiejsceWystBledu.
        /// </summary>
        IObjectCollection WszystkieMiejsca { get; }

        /// <summary>
        /// Reprezentacja rzeczywistego błędu jako wartosci liczbowej
        /// </summary>
        int IDMiejscaBledu { get; set; }

        /// <summary>
        /// True jeśli błąd jest kontekstowy, tj. związany z danym rekordem
        /// </summary>
        bool BladKontekstowy { get; set; }
    }
}
/// @}
