/*
 * COM-visible contract with an Id, the WeryfikujWielokrotny flag and six get-only IBlokD_ blocks,
 * mirroring IDokZUSZWUA_C.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Unique identifier, kept separate from IDokZUSZWUA_C's.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000543")]
    [ComVisible(true)]
    public interface IDrameroFormZwua
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DOZWUA SectionI { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_DAU SectionIII { get; }
        /// <summary>
        /// Get-only, so callers edit the returned block object in place.
        /// </summary>
        IBlokD_WUBD SectionIv { get; }
        IBlokD_OPL1 SectionV { get; }
        IBlokD_STS SectionVii { get; }
    }
}
