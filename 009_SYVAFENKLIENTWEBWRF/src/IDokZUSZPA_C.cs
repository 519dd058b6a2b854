/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and nine read-only IBlokC_
 * blocks, opening with the DOZPF block it shares with IDokZUSZFA_C.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000517")]
    [ComVisible(true)]
    public interface IDokZUSZPA_C
    {
        long Id { get; set; }
        /// <summary>
        /// A read-write bool, which COM interop marshals as VARIANT_BOOL by default for dual
        /// interfaces.
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        IBlokC_DOZPF I_C_DOZPF { get; }
        /// <summary>
        /// Block properties have no setter, so a block's identity is fixed by the implementer.
        /// </summary>
        IBlokC_DAIP II_C_DAIP { get; }
        IBlokC_DEWPLP III_C_DEWPLP { get; }
        IBlokC_DORB IV_C_DORB { get; }
        IBlokC_ADSAPAP V_C_ADSAPAP { get; }
        IBlokC_ADKP VI_C_ADKP { get; }
        IBlokC_DOBR VII_C_DOBR { get; }
        IBlokC_OPL2 VIII_C_OPL2 { get; }
        IBlokC_STS IX_C_STS { get; }
    }
}
