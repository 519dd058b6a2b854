/*
 * COM-visible contract with an Id, the WeryfikujWielokrotny flag and six get-only unprefixed
 * blocks, with the same block types as IDokZUSZCZA_A.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients locate the interface through this identifier, so it must stay stable.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000441")]
    [ComVisible(true)]
    public interface IDrameroCzaDocument
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Same block type as IDokZUSZCZA_A's first block, so one object can serve both contracts.
        /// </summary>
        IBlokDOZCBA SectionI { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU SectionIII { get; }
        IBlokDOCRBA IV_DOCRBA { get; }
        IBlokOPL1 SectionVIII { get; }
        IBlokSTS SectionIX { get; }
    }
}
