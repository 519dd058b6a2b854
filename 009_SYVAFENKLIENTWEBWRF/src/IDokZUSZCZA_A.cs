/*
 * COM-visible contract with an Id, the WeryfikujWielokrotny flag and six get-only blocks,
 * including IBlokDOCRBA as its fourth entry.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000493")]
    [ComVisible(true)]
    public interface IDokZUSZCZA_A
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Get-only, so a caller edits the returned block object rather than replacing it.
        /// </summary>
        IBlokDOZCBA I_DOZCBA { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU III_DAU { get; }
        IBlokDOCRBA IV_DOCRBA { get; }
        IBlokOPL1 VIII_OPL1 { get; }
        IBlokSTS IX_STS { get; }
    }
}
