/*
 * Declares a COM-visible block interface made of get-only typed field objects grouped by prefix: a
 * year field, two logical flags, then SKALA, LIN and RYCZ groups that each open with a logical
 * _JEST field followed by amounts, and a closing LACZ pair. Only ParentDocument and Id can be
 * reassigned, so callers change values through the returned field objects and cannot replace them.
 */
namespace SYVAFEN.KLIENT.DrameroDeclarations
{
    using SYVAFEN.KLIENT.WEBWRF;

    /// <summary>
    /// The GUID is the fixed COM interface ID, and declaration order sets the COM slot layout, so
    /// changing the GUID or reordering, inserting or removing members breaks clients already built
    /// against it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202210-5732-4A28-9CB8-AAC62A000252")]

    public interface IBlokG_ZDRR
    {
        IDokument ParentDocument { get; set; }
        long Id { get; set; }
        IPole_DataRRRR YearField { get; }
        IPole_WartLogiczna ChangeJan2022Flag { get; }
        IPole_WartLogiczna ChangeJul2022Flag { get; }
        IPole_WartLogiczna PXII_SKALA_JEST { get; }
        IPole_Kwota PXII_SKALA_DOCHOD { get; }
        IPole_Kwota PXII_SKALA_PODATEK { get; }
        IPole_Kwota PXII_SKALA_PODSTAWA { get; }
        IPole_Kwota PXII_SKALA_SKLADKA { get; }
        IPole_Kwota PXII_SKALA_SUMA_Z_DOK { get; }
        IPole_Kwota PXII_SKALA_DOPLATA { get; }
        IPole_Kwota PXII_SKALA_ZWROT { get; }
        IPole_WartLogiczna PXII_LIN_JEST { get; }
        IPole_Kwota PXII_LIN_DOCHOD { get; }
        IPole_Kwota PXII_LIN_PODSTAWA { get; }
        IPole_Kwota PXII_LIN_SKLADKA { get; }
        IPole_Kwota PXII_LIN_SUMA_Z_DOK { get; }
        IPole_Kwota PXII_LIN_DOPLATA { get; }
        IPole_Kwota FlatRefund { get; }
        IPole_WartLogiczna PXII_RYCZ_JEST { get; }
        IPole_Kwota PXII_RYCZ_PRZYCHOD { get; }
        IPole_Kwota PXII_RYCZ_PODSTAWA { get; }
        IPole_Kwota PXII_RYCZ_SKLADKA { get; }
        IPole_Kwota PXII_RYCZ_SUMA_Z_DOK { get; }
        IPole_Kwota PXII_RYCZ_DOPLATA { get; }
        IPole_Kwota LumpSumRefund { get; }
        IPole_Kwota PXII_LACZ_DOPLATA { get; }
        IPole_Kwota PXII_LACZ_ZWROT { get; }
    }
}
