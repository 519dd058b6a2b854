/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and five read-only blocks,
 * with APDG as its third.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Fixed COM identifier, and changing it breaks existing bindings.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000437")]
    [ComVisible(true)]
    public interface IDrameroZaaDocument
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZCBA SectionI { get; }
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        /// Typed as IBlokAPDG, while ITaxFormDrameroZaaA uses IBlokADPGAP in the same position.
        /// </summary>
        IBlokAPDG SectionIII { get; }
        IBlokOPL1 SectionIX { get; }
        IBlokSTS SectionX { get; }
    }
}
