/*
 * Single-field block tbDOOU holds one DDMMRRRR date field, built with the same arguments as the
 * date in tbDODU and exposed as IPole_DataDDMMRRRR, and its constructor passes false to DaneBloku
 * and records the symbol.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000336"), ComDefaultInterface(typeof(IBlokDOOU))]
    public class BlokDOOU : DaneBloku, IBlokDOOU
    {
        T_DATA_DDMMRRRR m_P1_DataPowsObUb = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

        public BlokDOOU(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOOU;
            
        }

        public IPole_DataDDMMRRRR P1_DataPowsObUb
        {
            get
            {
                return m_P1_DataPowsObUb;
            }
        }
    }
}
