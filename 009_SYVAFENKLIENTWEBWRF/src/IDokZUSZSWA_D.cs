/*
 * Same layout as IDokZUSZSWA_C, with each block typed from the IBlokD_ family, so objects of one
 * contract do not satisfy the other.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000559")]
    [ComVisible(true)]
    public interface IDokZUSZSWA_D
    {
        /// <summary>
        /// Read-write and 64-bit, unlike the block properties, which are read-only.
        /// </summary>
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DORG I_D_DORG { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_DOPWSWOSCH III_D_DOPWSWOSCH { get; }
        IBlokD_OPL1 VII_D_OPL1 { get; }
        IBlokD_STS VIII_D_STS { get; }
    }
}
