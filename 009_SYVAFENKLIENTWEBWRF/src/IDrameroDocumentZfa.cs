/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and eleven read-only
 * blocks, with ISectionDozpf first and OPL2 near the end.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Changing this identifier breaks early-bound and registry-based COM lookups.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000443")]
    [ComVisible(true)]
    public interface IDrameroDocumentZfa
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// The first block is ISectionDozpf rather than an IBlok type, and three other contracts
        /// here share it.
        /// </summary>
        ISectionDozpf SectionI { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDEPL III_DEPL { get; }
        IBlokPPDB SectionIV { get; }
        IBlokRCHPL SectionV { get; }
        IBlokINDNPL VI_INDNPL { get; }
        IBlokASPL VII_ASPL { get; }
        /// <summary>
        /// Member order fixes dual-interface vtable slots, so rearranging members breaks existing
        /// COM callers.
        /// </summary>
        IBlokASZP SectionVIII { get; }
        IBlokADKP SectionIX { get; }
        IBlokDOBR X_DOBR { get; }
        IBlokOPL2 SectionXI { get; }
        IBlokSTS SectionXII { get; }
    }
}
