/*
 * Implements IZasWer2 members for COM in a partial class. Every method here ignores its inputs and
 * sets fixed out values: the block methods report both flags false, SaRaportyDlaDRA reports false,
 * and StopaWyp reports 1.
 */
using System;
using System.Runtime.InteropServices;
using System.Transactions;
using SYVAFEN.WRF.INTERFEJSY;
using System.Data.SqlClient;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region Zastepczy Weryfikator 2
    [ComVisible(true), Guid("AC201206-2D22-431D-A4B5-5D957CC2C601")]
    public partial class ZasWer2 : IZasWer2
    {
        #region Implementacja interfejsu IZasWer2
        /// <summary>
        /// Both flags are false whatever the inputs are. C# requires every out parameter to be
        /// assigned before returning, so these assignments must stay.
        /// </summary>
        public void BlokRCA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        { o_pbSaDane = false; o_pbNowyDok = false; }

        /// <summary>
        /// Same fixed result as BlokRCA; no argument is read.
        /// </summary>
        public void BlokRNA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        { o_pbSaDane = false; o_pbNowyDok = false; }

        /// <summary>
        /// Same fixed result as BlokRCA; no argument is read.
        /// </summary>
        public void BlokRSA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        { o_pbSaDane = false; o_pbNowyDok = false; }

        /// <summary>
        /// Same fixed result as BlokRCA; no argument is read.
        /// </summary>
        public void BlokRGA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        { o_pbSaDane = false; o_pbNowyDok = false; }

        /// <summary>
        /// Same fixed result as BlokRCA; no argument is read.
        /// </summary>
        public void BlokRZA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok)
        { o_pbSaDane = false; o_pbNowyDok = false; }

        /// <summary>
        /// Always false, whatever document, id or period is passed.
        /// </summary>
        public void SaRaportyDlaDRA(enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, out bool o_pbWynik)
        { o_pbWynik = false; }

        /// <summary>
        /// Always 1. No argument is read, so even a null document yields 1.
        /// </summary>
        public void StopaWyp(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 1; }

        #endregion
    }
    #endregion
}
