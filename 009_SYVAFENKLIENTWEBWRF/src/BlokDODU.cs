/*
 * Block tbDODU pairs a DDMMRRRR date field with an amount field, exposed as IPole_DataDDMMRRRR and
 * IPole_Kwota, and its constructor passes false to DaneBloku, stores the symbol and sets tbDODU.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000328"), ComDefaultInterface(typeof(IBlokDODU))]
    public class BlokDODU : DaneBloku, IBlokDODU
    {
        T_DATA_DDMMRRRR m_P1_DataPowsObUb = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
        /// <summary>
        /// This amount takes 9 as its first argument, where the tbDNDAKP amount takes 3.
        /// </summary>
        AmountField m_P2_KwPierSk = new AmountField(9, 2, 0, 0, "");
        public BlokDODU(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDODU;
        }

        public IPole_DataDDMMRRRR P1_DataPowsObUb
        {
            get
            {
                return m_P1_DataPowsObUb;
            }
        }

        public IPole_Kwota P2_KwPierSk
        {
            get
            {
                return m_P2_KwPierSk;
            }
        }
    }
}
