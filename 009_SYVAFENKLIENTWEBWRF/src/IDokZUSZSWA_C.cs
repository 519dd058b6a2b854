/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and five get-only IBlokC_
 * blocks, starting with DORG.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Changing this identifier makes existing COM clients fail to find the interface.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000531")]
    [ComVisible(true)]
    public interface IDokZUSZSWA_C
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokC_DORG I_C_DORG { get; }
        IBlokC_DIPL II_C_DIPL { get; }
        IBlokC_DOPWSWOSCH III_C_DOPWSWOSCH { get; }
        IBlokC_OPL1 VII_C_OPL1 { get; }
        IBlokC_STS VIII_C_STS { get; }
    }
}
