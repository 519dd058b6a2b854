/*
 * Block tbDORCA has five fields: a two-part P1 made of a number and an MMRRRR period, a further
 * number, and two amounts. Each is exposed through a getter typed IPole_Liczba, IPole_DataMMRRRR
 * or IPole_Kwota. The constructor passes false to DaneBloku and fixes the type to tbDORCA.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000340"), ComDefaultInterface(typeof(IBlokDORCA))]
    public class BlokDORCA : DaneBloku, IBlokDORCA
    {
        /// <summary>
        /// P1_1 and P1_2 share running number 1 and differ in the third argument, 1 and 2, while
        /// all other fields pass 0 there.
        /// </summary>
        NumberField m_P1_1IdRapS = new NumberField(2, 1, 1, 0, "");
        T_DATA_MMRRRR m_P1_2OkrRozl = new T_DATA_MMRRRR(6, 1, 2, 0, "");
        /// <summary>
        /// The first arguments here are 5 for the number and 9 for both amounts, whereas tbDORGA
        /// uses 4 and 9 and tbDORNA uses 5 and 10.
        /// </summary>
        NumberField m_P2_NrKartki_RCA = new NumberField(5, 2, 0, 0, "");
        AmountField m_P3_SKwNaStr_1_9 = new AmountField(9, 3, 0, 0, "");
        AmountField m_P4_SKwNaStr_2_9 = new AmountField(9, 4, 0, 0, "");
        public BlokDORCA(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDORCA;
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

        public IPole_Liczba P2_NrKartki_RCA
        {
            get
            {
                return m_P2_NrKartki_RCA;
            }
        }

        public IPole_Kwota P3_SKwNaStr_1_9
        {
            get
            {
                return m_P3_SKwNaStr_1_9;
            }
        }

        public IPole_Kwota P4_SKwNaStr_2_9
        {
            get
            {
                return m_P4_SKwNaStr_2_9;
            }
        }
    }
}
