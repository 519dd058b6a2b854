/*
 * Gives CBazaWyliczenDRAzRSA a concrete type for RSA input that adds no members, and its public
 * constructor forwards the DRA document row by ref and the block row to the base constructor
 * unchanged.
 */
using System.Data;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.XMLINFO;
using SYVAFEN.REGWER;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TABLEINDEX;

namespace SYVAFEN.WYLICZENIE
// ******************************************************************************************
// *** wyliczenia dla DRA z formularza RSA
// ******************************************************************************************
{
    public class CWyliczeniaDRAzRSA : CBazaWyliczenDRAzRSA
    {
        /// <summary>
        /// Private, so callers must supply both rows to build an instance.
        /// </summary>
        private CWyliczeniaDRAzRSA() { }
// ***** konstruktor
        public CWyliczeniaDRAzRSA(ref DataRow pInDokumentDRA, DataRow pInBlok)
            : base(ref pInDokumentDRA, pInBlok)
        {
        }
    }
}
