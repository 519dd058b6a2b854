/*
 * Describes a COM-visible block of typed field objects exposed through IBlokDORZA and tagged
 * tbDORZA. Its shape matches BlokDORSA, but P2 here is named NrKartki_RZA and passes 4 rather than
 * 3 as its first constructor argument.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000348")]
    [ComDefaultInterface(typeof(IBlokDORZA))]
    [ComVisible(true)]
    public class BlokDORZA : DaneBloku, IBlokDORZA
    {

        /// <summary>
        /// The symbol comes from the caller. The type tag is fixed, so one instance always reports
        /// tbDORZA whatever symbol it gets.
        /// </summary>
        public BlokDORZA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDORZA;
        }

        private NumberField m_P1_1IdRapS = new NumberField(2, 1, 1, 0, "");
        public IPole_Liczba P1_1IdRapS
        {
            get { return m_P1_1IdRapS; }
        }
        private T_DATA_MMRRRR m_P1_2OkrRozl = new T_DATA_MMRRRR(6, 1, 2, 0, "");
        public IPole_DataMMRRRR P1_2OkrRozl
        {
            get { return m_P1_2OkrRozl; }
        }
        /// <summary>
        /// The second and third arguments follow the P numbering in the name: 2 and 0 here, against
        /// 1,1 and 1,2 for the P1_1 and P1_2 fields above.
        /// </summary>
        private NumberField m_P2_NrKartki_RZA = new NumberField(4, 2, 0, 0, "");
        public IPole_Liczba P2_NrKartki_RZA
        {
            get { return m_P2_NrKartki_RZA; }
        }
        private AmountField m_P3_SKwNaStr_1_8 = new AmountField(8, 3, 0, 0, "");
        public IPole_Kwota P3_SKwNaStr_1_8
        {
            get { return m_P3_SKwNaStr_1_8; }
        }
        private AmountField m_P4_SKwNaStr_2_8 = new AmountField(8, 4, 0, 0, "");
        public IPole_Kwota P4_SKwNaStr_2_8
        {
            get { return m_P4_SKwNaStr_2_8; }
        }
    }
}
