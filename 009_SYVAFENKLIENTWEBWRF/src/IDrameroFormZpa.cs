/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and nine read-only IBlokD_
 * blocks, in the same order as IDokZUSZPA_C.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Published COM identity, which must stay unchanged for registered clients.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000545")]
    [ComVisible(true)]
    public interface IDrameroFormZpa
    {
        /// <summary>
        /// A 64-bit value, so COM callers must use an 8-byte integer type.
        /// </summary>
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DOZPF SectionI { get; }
        /// <summary>
        /// Get-only, so the block instance is chosen by the implementer and not by callers.
        /// </summary>
        IBlokD_DAIP II_D_DAIP { get; }
        IBlokD_DEWPLP III_D_DEWPLP { get; }
        IBlokD_DORB IV_D_DORB { get; }
        IBlokD_ADSAPAP V_D_ADSAPAP { get; }
        IBlokD_ADKP SectionVi { get; }
        IBlokD_DOBR VII_D_DOBR { get; }
        IBlokD_OPL2 SectionViii { get; }
        IBlokD_STS SectionIx { get; }
    }
}
