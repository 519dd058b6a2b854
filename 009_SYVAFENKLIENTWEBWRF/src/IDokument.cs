/*
 * Declares six COM-visible interfaces: IDokument, IMiejsceWystBledu, IIdentyfikatory with its
 * IIdentyfikator values, IObjectCollection and IPlatnik. They define members only, with no
 * behaviour. Each carries a fixed Guid, and early-bound COM clients depend on that ID together
 * with each interface's member order and signatures, so reordering or changing members under the
 * same Guid breaks them.
 */
using System;
using System.Collections.Generic;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// IPole values are offered both as the string-keyed Pola and PolaPap dictionaries and through
    /// PobierzPole, which takes either a name or short block, pole and segment numbers.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-2D22-431D-A4B5-C3F72FF88501")]
    public interface IDokument
    {
        /// <summary>
        /// Reading a Dictionary by a missing key throws KeyNotFoundException, so use TryGetValue
        /// when a name may be absent.
        /// </summary>
        Dictionary<string, IPole> Pola { get; }
        Dictionary<string, IPole> PolaPap { get; }
        Dictionary<string, IBlok> Bloki { get; }
        enTypDokumentu Typ { get; set; }
        string NazwaDokumentu { get; }
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }

        /// <summary>
        /// COM exports overloads under decorated names in declaration order (PobierzPole,
        /// PobierzPole_2, PobierzPole_3), so reordering these three changes which one a COM caller
        /// reaches.
        /// </summary>
        IPole PobierzPole(string i_nazwaPola);
        IPole PobierzPole(short i_blok, short i_pole);
        IPole PobierzPole(short i_blok, short i_pole, short i_segment);

        bool DodajBlokWielokrotny { get; set; }
    }

    /// <summary>
    /// Obiekt reprezentuje miejsce występowania błędu w dokumencie.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-2D22-431D-A4B5-4DD3E028BC26")]
    public interface IMiejsceWystBledu
    {
        enTypDokumentu Dokument { get; set; }
        long IdDokumentu { get; set; }
        /// <summary>
        /// These are int, while PobierzPole takes short, so passing them back to it needs a
        /// narrowing cast.
        /// </summary>
        int NrBloku { get; set; }
        int IdBloku { get; set; }
        int NrPola { get; set; }
        int NrSegmentu { get; set; }
    }

    //* interfejs dla identyfikator‘ów*/
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-2D22-431D-A4B5-C3F72FF88506")]
    public interface IIdentyfikatory
    {
        IIdentyfikator IdPlatnikCRP{ get; }
        IIdentyfikator InsuredCruId { get; }
        UInt64 PayerDrameroId { get; set; }
        string Id_PL_DRAMERO_Status { get; set; }
        UInt64 InsuredDrameroId { get; set; }
        string Id_UB_DRAMERO_Status { get; set; }
        UInt64 NumerSchematu { get; set; }
        UInt64 Order { get; set; }
        UInt64 PodnumerKompletu { get; set; }
        IIdentyfikator IdDokumentu { get; }
        IIdentyfikator IdDokumentAtr { get; }
        IIdentyfikator IdBlokAtr { get; }
        IIdentyfikator IdTechniczny { get; }
        IIdentyfikator IdPlatnika { get; }
        IIdentyfikator IdBloku { get; }
        IIdentyfikator IdKEDU { get; }
        IIdentyfikator IdZestawu { get; }
        UInt64 StatusKontroli { get; set; }
        UInt64 StatusWeryfikacji { get; set; }
    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-2D22-431D-A4B5-C3F72FF88505")]
    public interface IIdentyfikator
    {
        /// <summary>
        /// JestPodany and Id are set independently, and nothing here ties one to the other.
        /// </summary>
        bool JestPodany { get; set; }
        UInt64 Id { get; set; }
    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-2D22-431D-A4B5-4DD3E028BC27")]
    public interface IObjectCollection
    {
        void Item(object iIndeks, out object pItem);
        object Item2(int iIndeks);
        int Count { get; }
        void Add(object pNowyElement);
        void Remove(int iIndeks);
        void UsunWszystkie();
    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-2D22-431D-A4B5-C3F72FF88502")]
    public interface IPlatnik
    {
        long IdCRP { get; set; }

    }
}
