/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and ten read-only blocks,
 * from ISectionDozpf to STS.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Fixed COM identity, unique within the shared prefix.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000485")]
    [ComVisible(true)]
    public interface ITaxFormDrameroZpaA
    {
        long Id { get; set; }
        /// <summary>
        /// A read-write bool, marshalled as VARIANT_BOOL by default for COM callers.
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        ISectionDozpf SectionOne { get; }
        IBlokDAIP II_DAIP { get; }
        IBlokDEWPLP III_DEWPLP { get; }
        IBlokDORB IV_DORB { get; }
        /// <summary>
        /// Typed as IBlokIDO1, the same type as IDrameroDocumentZpa's fifth block.
        /// </summary>
        IBlokIDO1 SectionFive { get; }
        IBlokADSAPAP VI_ADSAPAP { get; }
        IBlokADKP SectionSeven { get; }
        IBlokDOBR VIII_DOBR { get; }
        IBlokOPL2 SectionNine { get; }
        IBlokSTS SectionTen { get; }
    }
}
