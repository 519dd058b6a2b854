/*
 * COM-visible shape matching IDokZUSZCNA_A's layout, but every block is typed with the IBlokC_
 * family instead of the unprefixed blocks.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Each interface here shares the same GUID prefix and differs only in its final digits, which
    /// must stay unique.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000521")]
    [ComVisible(true)]
    public interface IDokZUSZCNA_C
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokC_DOZCBA I_C_DOZCBA { get; }
        IBlokC_DIPL II_C_DIPL { get; }
        IBlokC_DAU III_C_DAU { get; }
        IBlokC_DCRAP IV_C_DCRAP { get; }
        IBlokC_OPL1 VI_C_OPL1 { get; }
        IBlokC_STS VII_C_STS { get; }
    }
}
