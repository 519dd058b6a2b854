/*
 * COM-visible contract with an Id, the WeryfikujWielokrotny flag and six get-only blocks,
 * including DIOP and ADIU.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM callers bind to this identifier, so it must stay the same across builds.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000447")]
    [ComVisible(true)]
    public interface IDrameroDocumentZiua
    {
        long Id { get; set; }
        /// <summary>
        /// A read-write bool, marshalled as VARIANT_BOOL by default across the COM boundary.
        /// </summary>
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZIUA SectionI { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDIOP III_DIOP { get; }
        IBlokADIU SectionIV { get; }
        IBlokOPL1 SectionV { get; }
        IBlokSTS SectionVI { get; }
    }
}
