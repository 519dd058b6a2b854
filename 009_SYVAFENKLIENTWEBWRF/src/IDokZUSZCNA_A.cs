/*
 * COM-visible contract that exposes a record's Id, the WeryfikujWielokrotny flag and six read-only
 * block objects for COM callers.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients bind to this fixed identifier, so changing it breaks already registered
    /// consumers.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000491")]
    [ComVisible(true)]
    public interface IDokZUSZCNA_A
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZCBA SectionOne { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU SectionThree { get; }
        IBlokDCRAP IV_DCRAP { get; }
        IBlokOPL1 PaymentSection { get; }
        IBlokSTS StatusSection { get; }
    }
}
