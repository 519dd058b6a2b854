/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and five read-only blocks,
 * including DOWL.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Fixed COM identifier, and it must differ from every sibling in this family.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000451")]
    [ComVisible(true)]
    public interface IDrameroDocumentZwpa
    {
        /// <summary>
        /// A 64-bit integer, so COM callers need an 8-byte integer type to access it.
        /// </summary>
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZWPA SectionI { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDOWL III_DOWL { get; }
        IBlokOPL1 SectionIV { get; }
        IBlokSTS SectionV { get; }
    }
}
