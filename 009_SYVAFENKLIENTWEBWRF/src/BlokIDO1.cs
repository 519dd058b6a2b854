/*
 * Describes a block tagged tbIDO1 that holds a logical flag, two full dates and a second logical
 * flag. Each is exposed read-only through IBlokIDO1.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000374")]
    [ComDefaultInterface(typeof(IBlokIDO1))]
    [ComVisible(true)]
    public class BlokIDO1 : DaneBloku, IBlokIDO1
    {

        public BlokIDO1(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbIDO1;
        }

        /// <summary>
        /// Same name and arguments as P1 in BlokIDOP and BlokINDNPL. IDO1 lacks their DataPowObUb
        /// date, so its closing flag is P4, not P5.
        /// </summary>
        private T_LOGICZNE m_P1_PlMaStPrChr = new T_LOGICZNE(1, 1, 0, 0, "");
        public IPole_WartLogiczna P1_PlMaStPrChr
        {
            get { return m_P1_PlMaStPrChr; }
        }
        private T_DATA_DDMMRRRR m_P2_DataOtStPChr = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
        public IPole_DataDDMMRRRR P2_DataOtStPChr
        {
            get { return m_P2_DataOtStPChr; }
        }
        private T_DATA_DDMMRRRR m_P3_DataUtrStPrCh = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        public IPole_DataDDMMRRRR P3_DataUtrStPrCh
        {
            get { return m_P3_DataUtrStPrCh; }
        }
        /// <summary>
        /// Its second argument is 4, matching its P4 position.
        /// </summary>
        private T_LOGICZNE m_P4_AdrDzialnSied = new T_LOGICZNE(1, 4, 0, 0, "");
        public IPole_WartLogiczna P4_AdrDzialnSied
        {
            get { return m_P4_AdrDzialnSied; }
        }
    }
}
