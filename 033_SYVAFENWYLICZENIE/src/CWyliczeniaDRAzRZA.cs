/*
 * Provides a concrete type over CBazaWyliczenDRAzRZA for RZA input, adding nothing beyond a
 * constructor that forwards both rows to the base.
 */
using System.Data;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.XMLINFO;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TABLEINDEX;

namespace SYVAFEN.WYLICZENIE
// ******************************************************************************************
// *** wyliczenia dla DRA z formularza RZA
// ******************************************************************************************
{
    public class CWyliczeniaDRAzRZA : CBazaWyliczenDRAzRZA
    {
        /// <summary>
        /// Private, so no instance can be made from outside without the two rows.
        /// </summary>
        private CWyliczeniaDRAzRZA() { }

        /// <summary>
        /// The DRA row arrives by ref, so the base constructor gets the caller's variable itself,
        /// while the block row comes in as a plain reference.
        /// </summary>
        public CWyliczeniaDRAzRZA(ref DataRow pInDokumentDRA, DataRow pInBlok)
            : base(ref pInDokumentDRA, pInBlok)
        {
        }
    }
}
