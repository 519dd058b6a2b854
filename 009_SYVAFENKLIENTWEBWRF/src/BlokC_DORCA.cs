/*
 * Holds the two fields of the tbC_DORCA block, a NumberField and a T_DATA_MMRRRR, and exposes them
 * through IBlokC_DORCA. Its field layout is the same as in BlokC_DORSA and BlokC_DORZA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000096")]
    [ComDefaultInterface(typeof(IBlokC_DORCA))]
    [ComVisible(true)]
    public class BlokC_DORCA : DaneBloku, IBlokC_DORCA
    {// STRUKTURA PLIKU
        #region IBlokC_DORCA Members

        public BlokC_DORCA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DORCA;
        }

        /// <summary>
        /// Both fields share second argument 1 and are told apart by third arguments 1 and 2.
        /// </summary>
        private NumberField m_P1_1IdRapS = new NumberField(2, 1, 1, 0, "");
        private T_DATA_MMRRRR m_P1_2OkrRozl = new T_DATA_MMRRRR(6, 1, 2, 0, "");

        public IPole_Liczba ReportId
        {
            get { return m_P1_1IdRapS; }
        }

        public IPole_DataMMRRRR SettlementPeriod
        {
            get { return m_P1_2OkrRozl; }
        }
        #endregion
    }
}
