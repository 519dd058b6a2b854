/*
 * Describes a block tagged tbINNI whose number and amount fields match BlokINN7. Its P3 is a
 * dictionary text field instead of a logical flag, and its P4 passes 4 instead of 3 as its first
 * argument.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000382")]
    [ComDefaultInterface(typeof(IBlokINNI))]
    [ComVisible(true)]
    public class BlokINNI : DaneBloku, IBlokINNI
    {

        public BlokINNI(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbINNI;
        }

        private NumberField m_P1_Lubezp = new NumberField(6, 1, 0, 0, "");
        public IPole_Liczba P1_Lubezp
        {
            get { return m_P1_Lubezp; }
        }
        private AmountField m_P2_LPrNaPelnyW = new AmountField(8, 2, 0, 0, "");
        public IPole_Kwota P2_LPrNaPelnyW
        {
            get { return m_P2_LPrNaPelnyW; }
        }
        /// <summary>
        /// Callers reach this field through IPole_Tekst rather than IPole_WartLogiczna, even though
        /// its name matches the flag fields in other blocks.
        /// </summary>
        private T_SLOWNIK m_P3_PlMaStPrChr = new T_SLOWNIK(1, 3, 0, 0, "");
        public IPole_Tekst P3_PlMaStPrChr
        {
            get { return m_P3_PlMaStPrChr; }
        }
        private AmountField m_P4_StopaSklWyp = new AmountField(4, 4, 0, 0, "");
        public IPole_Kwota P4_StopaSklWyp
        {
            get { return m_P4_StopaSklWyp; }
        }
    }
}
