/*
 * Holds the five fields of the tbC_DOWP block, one date and four T_LOGICZNE flags, and exposes
 * them to COM clients through IBlokC_DOWP. The constructor stores the caller's symbol and sets the
 * type tag, and each property returns one field under its interface.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000106")]
    [ComDefaultInterface(typeof(IBlokC_DOWP))]
    [ComVisible(true)]
    public class BlokC_DOWP : DaneBloku, IBlokC_DOWP
    {// STRUKTURA PLIKU
        #region IBlokC_DOWP Members

        public BlokC_DOWP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOWP;
        }

        private T_DATA_DDMMRRRR m_P1_DataPowsObUb = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
        /// <summary>
        /// After the date's second argument of 1, the flags take second arguments 2 to 5, with zero
        /// third and fourth arguments and an empty group string.
        /// </summary>
        private T_LOGICZNE m_P2_OsZgPodlEm = new T_LOGICZNE(1, 2, 0, 0, "");
        private T_LOGICZNE m_P3_OsZgPodRen = new T_LOGICZNE(1, 3, 0, 0, "");
        private T_LOGICZNE m_P4_OsZgPodlCh = new T_LOGICZNE(1, 4, 0, 0, "");
        private T_LOGICZNE m_P5_OsZgPodlWyp = new T_LOGICZNE(1, 5, 0, 0, "");

        public IPole_DataDDMMRRRR P1_DataPowsObUb
        {
            get { return m_P1_DataPowsObUb; }
        }

        public IPole_WartLogiczna P2_OsZgPodlEm
        {
            get { return m_P2_OsZgPodlEm; }
        }

        /// <summary>
        /// The English names map to m_P3_OsZgPodRen here and to m_P5_OsZgPodlWyp below.
        /// </summary>
        public IPole_WartLogiczna PensionerNoticeFlag
        {
            get { return m_P3_OsZgPodRen; }
        }

        public IPole_WartLogiczna P4_OsZgPodlCh
        {
            get { return m_P4_OsZgPodlCh; }
        }

        public IPole_WartLogiczna LayoffNoticeFlag
        {
            get { return m_P5_OsZgPodlWyp; }
        }
        #endregion
    }
}
