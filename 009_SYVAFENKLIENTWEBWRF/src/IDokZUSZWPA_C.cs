/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and five get-only IBlokC_
 * blocks, including DOWL.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000507")]
    [ComVisible(true)]
    public interface IDokZUSZWPA_C
    {
        /// <summary>
        /// A 64-bit integer, so scripting hosts without 8-byte integer support may not handle large
        /// values.
        /// </summary>
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokC_DOZWPA I_C_DOZWPA { get; }
        IBlokC_DIPL II_C_DIPL { get; }
        IBlokC_DOWL III_C_DOWL { get; }
        IBlokC_OPL1 IV_C_OPL1 { get; }
        IBlokC_STS V_C_STS { get; }
    }
}
