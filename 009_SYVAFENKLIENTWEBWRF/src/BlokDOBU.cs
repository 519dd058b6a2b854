/*
 * Block tbDOBU is made of three pairs, each a logical field followed by a DDMMRRRR date field,
 * exposed through IPole_WartLogiczna and IPole_DataDDMMRRRR getters. The field objects exist from
 * construction, and the constructor only passes false to DaneBloku, stores the symbol and sets
 * tbDOBU.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000322"), ComDefaultInterface(typeof(IBlokDOBU))]
    public class BlokDOBU : DaneBloku, IBlokDOBU
    {
        /// <summary>
        /// The pairs sit at running numbers 1 and 2, 3 and 4, and 5 and 6. Each flag takes 1 as its
        /// first argument and each date takes 8, as does every DDMMRRRR field in these blocks.
        /// </summary>
        T_LOGICZNE m_P1_WnOObjEm = new T_LOGICZNE(1, 1, 0, 0, "");
        T_DATA_DDMMRRRR m_P2_OdDniaUbEm = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");
        T_LOGICZNE m_P3_WnOObjR = new T_LOGICZNE(1, 3, 0, 0, "");
        T_DATA_DDMMRRRR m_P4_OdDniaUbR = new T_DATA_DDMMRRRR(8, 4, 0, 0, "");
        T_LOGICZNE m_P5_WnOObjCh = new T_LOGICZNE(1, 5, 0, 0, "");
        T_DATA_DDMMRRRR m_P6_OdDniaUbCh = new T_DATA_DDMMRRRR(8, 6, 0, 0, "");
        public BlokDOBU(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOBU;
        }

        public IPole_WartLogiczna P1_WnOObjEm
        {
            get
            {
                return m_P1_WnOObjEm;
            }
        }

        public IPole_DataDDMMRRRR P2_OdDniaUbEm
        {
            get
            {
                return m_P2_OdDniaUbEm;
            }
        }

        public IPole_WartLogiczna P3_WnOObjR
        {
            get
            {
                return m_P3_WnOObjR;
            }
        }

        public IPole_DataDDMMRRRR P4_OdDniaUbR
        {
            get
            {
                return m_P4_OdDniaUbR;
            }
        }

        public IPole_WartLogiczna P5_WnOObjCh
        {
            get
            {
                return m_P5_WnOObjCh;
            }
        }

        public IPole_DataDDMMRRRR P6_OdDniaUbCh
        {
            get
            {
                return m_P6_OdDniaUbCh;
            }
        }
    }
}
