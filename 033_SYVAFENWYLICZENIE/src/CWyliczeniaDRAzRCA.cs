/*
 * Makes CBazaWyliczenDRAzRCA instantiable for RCA input without adding members of its own, since
 * the public constructor passes the DRA document row by ref and the block row straight to the
 * base.
 */
using System.Data;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.XMLINFO;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.REGWER;
using SYVAFEN.TABLEINDEX;


namespace SYVAFEN.WYLICZENIE
// ******************************************************************************************
// *** wyliczenia dla DRA z formularza RCA
// ******************************************************************************************
{
    public class CWyliczeniaDRAzRCA : CBazaWyliczenDRAzRCA
    {
        /// <summary>
        /// Being private, it leaves outside code no way to create an instance without both rows.
        /// </summary>
        private CWyliczeniaDRAzRCA(){}
// ***** konstruktor
        public CWyliczeniaDRAzRCA(ref DataRow pInDokumentDRA, DataRow pInBlok)
            : base(ref pInDokumentDRA, pInBlok)
        {
        }
    }
}
