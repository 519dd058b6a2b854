/*
 * Mirrors IDokZUSZWPA_C member for member, with every block typed from the IBlokD_ family.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Distinct from IDokZUSZWPA_C's identifier, which lets both contracts be registered together.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000535")]
    [ComVisible(true)]
    public interface IDokZUSZWPA_D
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DOZWPA I_D_DOZWPA { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_DOWL III_D_DOWL { get; }
        IBlokD_OPL1 IV_D_OPL1 { get; }
        IBlokD_STS V_D_STS { get; }
    }
}
