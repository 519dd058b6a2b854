/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and eleven read-only
 * IBlokD_ blocks, mirroring IDokZUSZFA_C's layout.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Distinct from IDokZUSZFA_C's identifier, so COM treats the two as separate contracts.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000547")]
    [ComVisible(true)]
    public interface IDrameroFormZfa
    {
        long Id { get; set; }
        /// <summary>
        /// A read-write bool, marshalled as VARIANT_BOOL by default in COM interop.
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DOZPF SectionI { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_DEPL III_D_DEPL { get; }
        IBlokD_PPDB SectionIv { get; }
        IBlokD_DORB V_D_DORB { get; }
        IBlokD_ADSAPAP VI_D_ADSAPAP { get; }
        IBlokD_ADZMPAP SectionVii { get; }
        /// <summary>
        /// Member order fixes vtable slots, so reordering breaks early-bound clients.
        /// </summary>
        IBlokD_ADKP SectionViii { get; }
        IBlokD_DOBR IX_D_DOBR { get; }
        IBlokD_OPL2 SectionX { get; }
        IBlokD_STS SectionXii { get; }
    }
}
