/*
 * COM-visible contract with the same layout as IDrameroZaaDocument, except that the third block is
 * IORB.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients bind by this identifier, so it must stay stable.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000439")]
    [ComVisible(true)]
    public interface IDrameroZbaDocument
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZCBA SectionI { get; }
        IBlokDIPL II_DIPL { get; }
        /// <summary>
        /// Get-only, so callers cannot substitute a different block object through the interface.
        /// </summary>
        IBlokIORB III_IORB { get; }
        IBlokOPL1 SectionIX { get; }
        IBlokSTS SectionX { get; }
    }
}
