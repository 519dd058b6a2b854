/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and five read-only blocks,
 * with ADPGAP third.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Unique COM identifier, which must not collide with any sibling's final digits.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000481")]
    [ComVisible(true)]
    public interface ITaxFormDrameroZaaA
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZCBA SectionOne { get; }
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        /// Typed as IBlokADPGAP, unlike IDrameroZaaDocument's IBlokAPDG in the same place.
        /// </summary>
        IBlokADPGAP SectionThree { get; }
        IBlokOPL1 SectionNine { get; }
        IBlokSTS SectionTen { get; }
    }
}
