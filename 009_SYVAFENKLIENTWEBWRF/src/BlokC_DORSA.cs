/*
 * Holds the two fields of the tbC_DORSA block and exposes them to COM clients through
 * IBlokC_DORSA. The constructor stores the caller's symbol and the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000100")]
    [ComDefaultInterface(typeof(IBlokC_DORSA))]
    [ComVisible(true)]
    public class BlokC_DORSA : DaneBloku, IBlokC_DORSA
    {// STRUKTURA PLIKU
        #region IBlokC_DORSA Members

        public BlokC_DORSA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DORSA;
        }

        /// <summary>
        /// The fields are built as in BlokC_DORCA: one second argument, 1, with third arguments 1
        /// and 2.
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
