/*
 * Declares a COM-visible interface and a COM-visible enumeration. Every interface member except
 * the last takes a document type, a document reference, its numeric id, a number string and a
 * period string, and gives its results only through out parameters. The first five members also
 * take a previous block id, a block type and a block object, and they report two flags.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region Zastepczy Weryfikator 2
    [ComVisible(true), Guid("AC201206-2D22-431D-A4B5-8D954108D306")]
    public interface IZasWer2
    {
        /// <summary>
        /// The five block methods share this signature. x_pBlok is passed in with the ids, and the
        /// two out flags are the only results.
        /// </summary>
        void BlokRCA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok);
        void BlokRNA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok);
        void BlokRSA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok);
        void BlokRGA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok);
        void BlokRZA(long i_lID_PoprzBloku, enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, enTypBloku i_enTypBloku, IBlok x_pBlok, out bool o_pbSaDane, out bool o_pbNowyDok);
        /// <summary>
        /// A single boolean result comes back through o_pbWynik.
        /// </summary>
        void SaRaportyDlaDRA(enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, out bool o_pbWynik);
        /// <summary>
        /// From here on, each method returns one long through o_plWynik instead of a return value,
        /// so COM callers read the result from the out argument.
        /// </summary>
        void LiczbaUbNaRap(enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void StopaWyp(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void StopaEmer(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void StopaRent(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void StopaChor(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void StopaZdrow(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void StopaWynZdrow(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void StopaWynChor(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void KPWB(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void WspKPWx(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);
        void TolerSchemFin(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik);

        /// <summary>
        /// Unlike the other members, this one returns a value directly and also sets an Int32 out
        /// parameter. It takes an Int64 and two strings instead of a document reference.
        /// </summary>
        bool DajStatusZPCH(Int64 i_IdPlatnik, String i_IdentyfikatorOkres, String i_IdentyfikatorNr, out Int32 o_StatusZakladu);
    }
    #endregion

    #region Wyliczenia uzywane w zastepczym weryfikatoze

    /// <summary>
    /// An explicit int backing type with fixed numbers keeps the values stable for COM clients.
    /// </summary>
    [Guid("AC201206-D869-42ED-8EFD-8715C39FBD28")]
    [ComVisible(true)]
    public enum enKlasaBledu : int
    {
        /// <summary>
        /// The numbers skip 3 and 6, so only these five integers map to named members. Comparing
        /// them numerically orders them as declared.
        /// </summary>
        KRYTYCZNY = 1,
        POWAZNY = 2,
        ZWYKLY = 4,
        OSTRZEZENIE = 5,
        INFORMACJA = 7
    }

    #endregion
}
