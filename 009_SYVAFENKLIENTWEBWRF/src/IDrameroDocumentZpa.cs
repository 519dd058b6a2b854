/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and ten read-only blocks,
 * sharing ISectionDozpf, ADKP, DOBR and OPL2 with IDrameroDocumentZfa.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Published identity for COM clients, so altering it makes the interface unreachable to them.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000449")]
    [ComVisible(true)]
    public interface IDrameroDocumentZpa
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Get-only, so callers work on the returned block object and cannot assign a replacement.
        /// </summary>
        ISectionDozpf SectionI { get; }
        IBlokDAIP II_DAIP { get; }
        IBlokDAPL III_DAPL { get; }
        IBlokRCHPL SectionIV { get; }
        IBlokIDO1 SectionV { get; }
        IBlokASZP SectionVI { get; }
        IBlokADKP SectionVII { get; }
        /// <summary>
        /// Adding members in the middle would shift later vtable slots for early-bound clients.
        /// </summary>
        IBlokDOBR VIII_DOBR { get; }
        IBlokOPL2 SectionIX { get; }
        IBlokSTS SectionX { get; }
    }
}
