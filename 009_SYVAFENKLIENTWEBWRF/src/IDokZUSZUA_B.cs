/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and fourteen read-only
 * unprefixed blocks, ending with OPL1 and STS.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM callers bind to this identifier, so it must stay unchanged once published.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000495")]
    [ComVisible(true)]
    public interface IDokZUSZUA_B
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Each block is get-only, so callers work on the object returned rather than assigning a
        /// new one.
        /// </summary>
        IBlokDOZUA I_DOZUA { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU III_DAU { get; }
        IBlokDEOZ IV_DEOZ { get; }
        IBlokTYUB V_TYUB { get; }
        IBlokDOWP VI_DOWP { get; }
        /// <summary>
        /// Adding, removing or reordering members here shifts vtable slots seen by early-bound COM
        /// clients.
        /// </summary>
        IBlokDOOU VII_DOOU { get; }
        IBlokDOBU VIII_DOBU { get; }
        IBlokDODU IX_DODU { get; }
        IBlokIODZ X_IODZ { get; }
        IBlokDNFZ XI_DNFZ { get; }
        IBlokADZMAP XII_ADZMAP { get; }
        IBlokADKRAP XIII_ADKRAP { get; }
        IBlokADKB XIV_ADKB { get; }
        IBlokOPL1 XV_OPL1 { get; }
        IBlokSTS XVI_STS { get; }
    }
}
