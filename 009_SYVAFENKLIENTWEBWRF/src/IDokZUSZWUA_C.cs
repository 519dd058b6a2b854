/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and six read-only IBlokC_
 * blocks, including WUBD.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Fixed identity for COM binding, and it must not collide with any sibling interface's
    /// identifier.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000515")]
    [ComVisible(true)]
    public interface IDokZUSZWUA_C
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// No setter, so callers reach and edit this block only through the returned object.
        /// </summary>
        IBlokC_DOZWUA I_C_DOZWUA { get; }
        IBlokC_DIPL II_C_DIPL { get; }
        IBlokC_DAU III_C_DAU { get; }
        IBlokC_WUBD IV_C_WUBD { get; }
        IBlokC_OPL1 V_C_OPL1 { get; }
        IBlokC_STS VII_C_STS { get; }
    }
}
