/*
 * Mirrors IDokZUSZIPA_C member for member, but every block is typed with the IBlokD_ family.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Kept distinct from IDokZUSZIPA_C's identifier so COM can tell the two contracts apart.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000533")]
    [ComVisible(true)]
    public interface IDokZUSZIPA_D
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DOZIPA I_D_DOZIPA { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_ADIP III_D_ADIP { get; }
        IBlokD_OPL1 IV_D_OPL1 { get; }
        IBlokD_STS V_D_STS { get; }
    }
}
