/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and sixteen read-only
 * unprefixed blocks, the longest layout in this family.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients locate the interface by this identifier, so it must stay unchanged.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000477")]
    [ComVisible(true)]
    public interface ITaxFormDrameroZuaA
    {
        /// <summary>
        /// A 64-bit integer, so callers need an 8-byte integer type to read it without loss.
        /// </summary>
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZUA SectionOne { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU SectionThree { get; }
        IBlokDEOZ SectionFour { get; }
        IBlokTYUB V_TYUB { get; }
        IBlokDOWP VI_DOWP { get; }
        IBlokDOOU VII_DOOU { get; }
        IBlokDOBU VIII_DOBU { get; }
        IBlokDODU IX_DODU { get; }
        IBlokIODZ SectionTen { get; }
        /// <summary>
        /// Includes IBlokDOKC where IDokZUSZUA_B has IBlokDNFZ, so their block sets differ.
        /// </summary>
        IBlokDOKC XI_DOKC { get; }
        IBlokADZMAP SectionTwelve { get; }
        IBlokADKRAP SectionThirteen { get; }
        IBlokADKB SectionFourteen { get; }
        /// <summary>
        /// Adding members before this one shifts later vtable slots for early-bound clients.
        /// </summary>
        IBlokOPL1 SectionFifteen { get; }
        IBlokSTS SectionSixteen { get; }
    }
}
