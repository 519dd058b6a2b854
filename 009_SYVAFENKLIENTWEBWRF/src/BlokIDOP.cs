/*
 * Describes a block tagged tbIDOP: a logical flag, three full dates and a closing logical flag,
 * exposed to COM through IBlokIDOP. It is BlokIDO1's layout plus one date, P4_DataPowObUb, which
 * pushes the closing flag to P5.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000376")]
    [ComDefaultInterface(typeof(IBlokIDOP))]
    [ComVisible(true)]
    public class BlokIDOP : DaneBloku, IBlokIDOP
    {

        public BlokIDOP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbIDOP;
        }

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
        /// The added date takes position 4, so the flag after it passes 5 as its second argument.
        /// </summary>
        private T_DATA_DDMMRRRR m_P4_DataPowObUb = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");
        public IPole_DataDDMMRRRR P4_DataPowObUb
        {
            get { return m_P4_DataPowObUb; }
        }
        /// <summary>
        /// Field 5, the last one; setting it does not depend on the dates above within this class.
        /// </summary>
        private T_LOGICZNE m_P5_AdrDzialnSied = new T_LOGICZNE(1, 5, 0, 0, "");
        public IPole_WartLogiczna P5_AdrDzialnSied
        {
            get { return m_P5_AdrDzialnSied; }
        }
    }
}
