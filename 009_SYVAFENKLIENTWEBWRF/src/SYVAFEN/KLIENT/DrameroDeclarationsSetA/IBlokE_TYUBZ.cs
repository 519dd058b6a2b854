/*
 * Declares a COM-visible block contract with a settable ParentDocument and Id and four get-only
 * IPole_Tekst values. ProfessionCode shares its name and type with the one on IBlokE_IODZ, but the
 * two interfaces are not related by inheritance.
 */
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.DrameroDeclarationsSetA
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC202110-5732-4A28-9CB8-AAC62A000263")]
    public interface IBlokE_TYUBZ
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

        IPole_Tekst TitleCode
        {
            get;
        }

        IPole_Tekst PensionContribution
        {
            get;
        }

        IPole_Tekst P1_3StNiep
        {
            get;
        }
        
        IPole_Tekst ProfessionCode
        {
            get;
        }

    }
}
