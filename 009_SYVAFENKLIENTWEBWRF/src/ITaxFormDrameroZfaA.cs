/*
 * COM-visible contract with an Id, the WeryfikujWielokrotny flag and eleven read-only blocks,
 * starting with ISectionDozpf and including IDOP and OPL2.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Changing this identifier breaks clients already bound to the interface.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000487")]
    [ComVisible(true)]
    public interface ITaxFormDrameroZfaA
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Shares the ISectionDozpf type with three other contracts here, so one object can fill
        /// this slot in each.
        /// </summary>
        ISectionDozpf SectionOne { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDEPL III_DEPL { get; }
        IBlokPPDB SectionFour { get; }
        IBlokDORB V_DORB { get; }
        IBlokIDOP VI_IDOP { get; }
        IBlokADSAPAP VII_ADSAPAP { get; }
        /// <summary>
        /// Member order sets vtable slots, so reordering breaks early-bound COM clients.
        /// </summary>
        IBlokADZMPAP SectionEight { get; }
        IBlokADKP SectionNine { get; }
        IBlokDOBR X_DOBR { get; }
        IBlokOPL2 SectionEleven { get; }
        IBlokSTS SectionTwelve { get; }
    }
}
