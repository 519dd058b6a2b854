/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and five read-only IBlokC_
 * blocks.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000505")]
    [ComVisible(true)]
    public interface IDokZUSZIPA_C
    {
        /// <summary>
        /// A 64-bit value, so COM callers must use an 8-byte integer type to read or write it.
        /// </summary>
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokC_DOZIPA I_C_DOZIPA { get; }
        IBlokC_DIPL II_C_DIPL { get; }
        IBlokC_ADIP III_C_ADIP { get; }
        IBlokC_OPL1 IV_C_OPL1 { get; }
        IBlokC_STS V_C_STS { get; }
    }
}
