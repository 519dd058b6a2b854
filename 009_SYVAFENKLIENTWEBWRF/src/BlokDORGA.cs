/*
 * Block tbDORGA has the same five-field layout as tbDORCA, a two-part P1, a number and two
 * amounts, under its own block type and COM Guid, with each field returned through an
 * interface-typed getter. The constructor passes false to DaneBloku and stores the symbol.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000342"), ComDefaultInterface(typeof(IBlokDORGA))]
    public class BlokDORGA : DaneBloku, IBlokDORGA
    {
        /// <summary>
        /// Both halves of P1 use running number 1, and the third argument, 1 or 2, selects the
        /// half; it is 0 for P2 to P4.
        /// </summary>
        NumberField m_P1_1IdRapS = new NumberField(2, 1, 1, 0, "");
        T_DATA_MMRRRR m_P1_2OkrRozl = new T_DATA_MMRRRR(6, 1, 2, 0, "");
        /// <summary>
        /// This number field takes 4 as its first argument, one less than the matching field in
        /// tbDORCA and tbDORNA, while the amounts keep 9.
        /// </summary>
        NumberField m_P2_NrKartki_RGA = new NumberField(4, 2, 0, 0, "");
        AmountField m_P3_SKwNaStr_1_9 = new AmountField(9, 3, 0, 0, "");
        AmountField m_P4_SKwNaStr_2_9 = new AmountField(9, 4, 0, 0, "");
        public BlokDORGA(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDORGA;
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

        public IPole_Liczba P2_NrKartki_RGA
        {
            get
            {
                return m_P2_NrKartki_RGA;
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
