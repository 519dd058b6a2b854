/*
 * IBlokC_ counterpart of IDokZUSZUA_B, holding an Id, the WeryfikujWielokrotny flag and thirteen
 * read-only blocks.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Its final digits differ from IDokZUSZUA_B's, so COM treats the two contracts as separate
    /// interfaces.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000523")]
    [ComVisible(true)]
    public interface IDokZUSZUA_C
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Block order matches IDokZUSZUA_B up to the ADZMAP entry, but there is no DNFZ
        /// counterpart.
        /// </summary>
        IBlokC_DOZUA I_C_DOZUA { get; }
        IBlokC_DIPL II_C_DIPL { get; }
        IBlokC_DAU III_C_DAU { get; }
        IBlokC_DEOZ IV_C_DEOZ { get; }
        IBlokC_TYUB V_C_TYUB { get; }
        IBlokC_DOWP VI_C_DOWP { get; }
        IBlokC_DOOU VII_C_DOOU { get; }
        IBlokC_DOBU VIII_C_DOBU { get; }
        IBlokC_DODU IX_C_DODU { get; }
        IBlokC_IODZ X_C_IODZ { get; }
        IBlokC_ADZMAP XI_C_ADZMAP { get; }
        IBlokC_ADKRAP XII_C_ADKRAP { get; }
        IBlokC_ADKB XIII_C_ADKB { get; }
        /// <summary>
        /// Members surface in declaration order in the vtable, so new members belong at the end.
        /// </summary>
        IBlokC_OPL1 XIV_C_OPL1 { get; }
        IBlokC_STS XVI_C_STS { get; }
    }
}
