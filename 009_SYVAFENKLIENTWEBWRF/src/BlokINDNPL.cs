/*
 * Describes a block tagged tbINDNPL whose fields, types and constructor arguments match BlokIDOP
 * one for one. It differs in its interface, IBlokINDNPL, its Guid and its block type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000378")]
    [ComDefaultInterface(typeof(IBlokINDNPL))]
    [ComVisible(true)]
    public class BlokINDNPL : DaneBloku, IBlokINDNPL
    {

        /// <summary>
        /// Only the enTypBloku value set here and the COM attributes above tell this block apart
        /// from BlokIDOP.
        /// </summary>
        public BlokINDNPL(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbINDNPL;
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
        /// Date field 4, matching P4 in the name.
        /// </summary>
        private T_DATA_DDMMRRRR m_P4_DataPowObUb = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");
        public IPole_DataDDMMRRRR P4_DataPowObUb
        {
            get { return m_P4_DataPowObUb; }
        }
        private T_LOGICZNE m_P5_AdrDzialnSied = new T_LOGICZNE(1, 5, 0, 0, "");
        public IPole_WartLogiczna P5_AdrDzialnSied
        {
            get { return m_P5_AdrDzialnSied; }
        }
    }
}
