/*
 * COM-visible contract that gives an Id, the WeryfikujWielokrotny flag and six read-only
 * unprefixed blocks, with DOCRA fourth.
 */
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients bind through this identifier, so it must stay fixed.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000469")]
    [ComVisible(true)]
    public interface ITaxFormDrameroZcna
    {
        long Id { get; set; }
        bool WeryfikujWielokrotny { get; set; }
        IBlokDOZCBA SectionOne { get; }
        IBlokDIPL II_DIPL { get; }
        IBlokDAU SectionThree { get; }
        /// <summary>
        /// IBlokDOCRA here, while IDokZUSZCNA_A puts IBlokDCRAP in the same slot.
        /// </summary>
        IBlokDOCRA IV_DOCRA { get; }
        IBlokOPL1 SectionSix { get; }
        IBlokSTS SectionSeven { get; }
    }
}
