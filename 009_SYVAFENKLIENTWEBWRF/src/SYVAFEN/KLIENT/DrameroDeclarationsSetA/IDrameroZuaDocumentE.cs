/*
 * Declares a COM-visible document contract with an Id, a WeryfikujWielokrotny flag and fifteen
 * get-only block properties. They are named either BlockN or by Roman numeral and symbol, with
 * ProfessionPeriod in the tenth slot.
 */
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.DrameroDeclarationsSetA
{
    /// <summary>
    /// This interface lives in the DrameroDeclarationsSetA namespace, yet it reuses version-D block
    /// interfaces apart from ProfessionPeriod.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202110-5732-4A28-9CB8-AAC62A000551")]
    public interface IDrameroZuaDocumentE
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokD_DOZUA Block1 { get; }
        IBlokD_DIPL II_D_DIPL { get; }
        IBlokD_DAU Block3 { get; }
        IBlokD_DEOZ Block4 { get; }
        /// <summary>
        /// This is typed IBlokD_TYUB, not IBlokE_TYUBZ from this namespace.
        /// </summary>
        IBlokD_TYUB V_D_TYUB { get; }
        IBlokD_DOWP VI_D_DOWP { get; }
        IBlokD_DOOU VII_D_DOOU { get; }
        IBlokD_DOBU VIII_D_DOBU { get; }
        IBlokD_DODU IX_D_DODU { get; }
        IBlokE_IODZ ProfessionPeriod { get; }
        IBlokD_ADZMAP Block11 { get; }
        IBlokD_ADKRAP Block12 { get; }
        IBlokD_ADKB Block13 { get; }
        IBlokD_OPL1 Block14 { get; }
        /// <summary>
        /// It is named Block16 although it directly follows Block14, and there is no Block15
        /// member.
        /// </summary>
        IBlokD_STS Block16 { get; }
    }
}
