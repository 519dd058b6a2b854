/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and five read-only IBlokD_
 * blocks, including DDORZA and OPLR.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Fixed COM identifier, unique within this family's shared prefix.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000541")]
    [ComVisible(true)]
    public interface IDrameroFormRza
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DORZA I_D_DORZA { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_DDORZA SectionIII { get; }
        /// <summary>
        /// Typed as IBlokD_OPLR, while most contracts here use OPL1 or OPL2 blocks.
        /// </summary>
        IBlokD_OPLR VIII_D_OPLR { get; }
        IBlokD_STS SectionXiv { get; }
    }
}
