/*
 * Supplies fixed numeric answers for ZasWer2. Every method here ignores all of its inputs and
 * reports zero through its out parameter, and DajStatusZPCH also returns false.
 */
using System;

namespace SYVAFEN.KLIENT.WEBWRF
{
    public partial class ZasWer2
    {
        /// <summary>
        /// The rest of the substitute answers: no insured on the report, no rates, no tolerance and
        /// no ZPCH status for the payer.
        /// </summary>
        public void LiczbaUbNaRap(enTypDokumentu i_enTypDok, IDokument i_pDokDRA, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        /// <summary>
        /// Each rate method from here down to WspKPWx has the same signature. Each one answers 0
        /// for any document type, document, ID, number or period.
        /// </summary>
        public void StopaEmer(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        public void StopaRent(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        public void StopaChor(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        public void StopaZdrow(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        public void StopaWynZdrow(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        public void StopaWynChor(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        public void KPWB(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        public void WspKPWx(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        /// <summary>
        /// A zero tolerance is returned without reading the period or the number.
        /// </summary>
        public void TolerSchemFin(enTypDokumentu i_enTypDok, IDokument i_pDokument, long i_lDokID, string i_sNr, string i_sOkres, out long o_plWynik)
        { o_plWynik = 0; }

        /// <summary>
        /// Returns false together with a status of 0 for any payer, period and number. A caller
        /// that checks the bool first therefore never treats the 0 as a real status.
        /// </summary>
        public bool DajStatusZPCH(Int64 i_IdPlatnik, String i_IdentyfikatorOkres, String i_IdentyfikatorNr, out Int32 o_StatusZakladu)
        { o_StatusZakladu = 0; return false; }
    }
}
