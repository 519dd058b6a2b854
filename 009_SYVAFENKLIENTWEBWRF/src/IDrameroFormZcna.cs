/*
 * COM-visible contract with the same block order as ITaxFormDrameroZcna, except that every block
 * comes from the IBlokD_ family and the fourth is DCRAP.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients bind by this identifier, so it must not change.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000549")]
    [ComVisible(true)]
    public interface IDrameroFormZcna
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        /// <summary>
        /// Get-only, so callers edit the returned block object rather than replacing it.
        /// </summary>
        IBlokD_DOZCBA SectionI { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_DAU SectionIII { get; }
        IBlokD_DCRAP IV_D_DCRAP { get; }
        IBlokD_OPL1 SectionVi { get; }
        IBlokD_STS SectionVii { get; }
    }
}
