/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and fifteen read-only
 * IBlokD_ blocks, in the same order as IDokZUSZUA_C.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients bind through this identifier, so it must stay fixed.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000551")]
    [ComVisible(true)]
    public interface IDrameroFormZua
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Read-only, so callers work on the returned block object and cannot assign a new one.
        /// </summary>
        IBlokD_DOZUA SectionI { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_DAU SectionIII { get; }
        IBlokD_DEOZ SectionIv { get; }
        IBlokD_TYUB V_D_TYUB { get; }
        IBlokD_DOWP VI_D_DOWP { get; }
        IBlokD_DOOU VII_D_DOOU { get; }
        IBlokD_DOBU VIII_D_DOBU { get; }
        IBlokD_DODU IX_D_DODU { get; }
        /// <summary>
        /// From here on the names switch to the SectionX style, but member order, not the name,
        /// sets the vtable slot.
        /// </summary>
        IBlokD_IODZ SectionX { get; }
        IBlokD_ADZMAP SectionXi { get; }
        IBlokD_ADKRAP SectionXii { get; }
        IBlokD_ADKB SectionXiii { get; }
        IBlokD_OPL1 SectionXiv { get; }
        /// <summary>
        /// Adding a member before this one would shift its slot for early-bound COM callers.
        /// </summary>
        IBlokD_STS SectionXvi { get; }
    }
}
