/*
 * COM-visible contract exposing an Id, the WeryfikujWielokrotny flag and five read-only unprefixed
 * blocks, including ADIP.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Must remain unique among this family's identifiers, which differ only in their final digits.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000445")]
    [ComVisible(true)]
    public interface IDrameroDocumentZipa
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Get-only, so a caller cannot swap this block for another object through the interface.
        /// </summary>
        IBlokDOZIPA I_DOZIPA { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokADIP III_ADIP { get; }
        IBlokOPL1 SectionIV { get; }
        IBlokSTS SectionV { get; }
    }
}
