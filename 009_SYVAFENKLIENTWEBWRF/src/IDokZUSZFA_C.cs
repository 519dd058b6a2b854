/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and eleven read-only
 * IBlokC_ blocks, ending with an OPL2 block and a status block.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// ComVisible(true) exposes this interface even if the assembly's default hides its types from
    /// COM.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000519")]
    [ComVisible(true)]
    public interface IDokZUSZFA_C
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Declaration order sets the dual interface's vtable slots, so reordering members breaks
        /// early-bound clients.
        /// </summary>
        IBlokC_DOZPF I_C_DOZPF { get; }
        IBlokC_DIPL II_C_DIPL { get; }
        IBlokC_DEPL III_C_DEPL { get; }
        IBlokC_PPDB IV_C_PPDB { get; }
        IBlokC_DORB V_C_DORB { get; }
        IBlokC_ADSAPAP VI_C_ADSAPAP { get; }
        IBlokC_ADZMPAP VII_C_ADZMPAP { get; }
        IBlokC_ADKP VIII_C_ADKP { get; }
        IBlokC_DOBR IX_C_DOBR { get; }
        IBlokC_OPL2 X_C_OPL2 { get; }
        IBlokC_STS XII_C_STS { get; }
    }
}
