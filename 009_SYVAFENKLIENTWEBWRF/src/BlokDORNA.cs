/*
 * Block tbDORNA follows the tbDORCA layout, with a number and an MMRRRR period forming P1, a
 * further number and two amounts, all exposed through IPole_Liczba, IPole_DataMMRRRR or
 * IPole_Kwota getters. The constructor passes false to DaneBloku, stores the symbol and sets
 * tbDORNA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000344"), ComDefaultInterface(typeof(IBlokDORNA))]
    public class BlokDORNA : DaneBloku, IBlokDORNA
    {
        /// <summary>
        /// P1_1 and P1_2 share running number 1 and carry 1 and 2 as their third argument.
        /// </summary>
        NumberField m_P1_1IdRapS = new NumberField(2, 1, 1, 0, "");
        T_DATA_MMRRRR m_P1_2OkrRozl = new T_DATA_MMRRRR(6, 1, 2, 0, "");
        NumberField m_P2_NrKartki_RNA = new NumberField(5, 2, 0, 0, "");
        /// <summary>
        /// Only in this block do the amounts take 10 as their first argument, with property names
        /// ending in _10 to match, where tbDORCA and tbDORGA use 9 and _9.
        /// </summary>
        AmountField m_P3_SKwNaStr_1_10 = new AmountField(10, 3, 0, 0, "");
        AmountField m_P4_SKwNaStr_2_10 = new AmountField(10, 4, 0, 0, "");
        public BlokDORNA(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDORNA;
        }

        public IPole_Liczba P1_1IdRapS
        {
            get
            {
                return m_P1_1IdRapS;
            }
        }

        public IPole_DataMMRRRR P1_2OkrRozl
        {
            get
            {
                return m_P1_2OkrRozl;
            }
        }

        public IPole_Liczba P2_NrKartki_RNA
        {
            get
            {
                return m_P2_NrKartki_RNA;
            }
        }

        public IPole_Kwota P3_SKwNaStr_1_10
        {
            get
            {
                return m_P3_SKwNaStr_1_10;
            }
        }

        public IPole_Kwota P4_SKwNaStr_2_10
        {
            get
            {
                return m_P4_SKwNaStr_2_10;
            }
        }
    }
}
