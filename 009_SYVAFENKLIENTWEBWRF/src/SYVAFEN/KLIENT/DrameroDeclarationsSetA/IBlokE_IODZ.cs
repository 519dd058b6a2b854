/*
 * Declares a COM-visible block contract with a settable ParentDocument of type IDokument, a
 * settable Id, two get-only IPole_Tekst values and the IPole_DataDDMMRRRR pair WorkplacePeriodFrom
 * and WorkplacePeriodTo. IDrameroZuaDocumentE exposes it as ProfessionPeriod.
 */
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.DrameroDeclarationsSetA
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202110-5732-4A28-9CB8-AAC62A000243")]
    public interface IBlokE_IODZ
    {
        IDokument ParentDocument
        {
            get;
            set;
        }

        long Id
        {
            get;
            set;
        }

        IPole_Tekst ProfessionCode
        {
            get;
        }

        IPole_Tekst WorkplaceCode
        {
            get;
        }

        IPole_DataDDMMRRRR WorkplacePeriodFrom
        {
            get;
        }

        IPole_DataDDMMRRRR WorkplacePeriodTo
        {
            get;
        }

    }
}
