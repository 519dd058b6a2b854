/*
 * Describes a block tagged tbINN7 that holds a number field, an amount, a logical flag and a
 * second amount. All are exposed read-only through IBlokINN7.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000380")]
    [ComDefaultInterface(typeof(IBlokINN7))]
    [ComVisible(true)]
    public class BlokINN7 : DaneBloku, IBlokINN7
    {

        public BlokINN7(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbINN7;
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
        /// A T_LOGICZNE exposed as IPole_WartLogiczna. The same-named field in BlokINNI is a
        /// T_SLOWNIK exposed as text.
        /// </summary>
        private T_LOGICZNE m_P3_PlMaStPrChr = new T_LOGICZNE(1, 3, 0, 0, "");
        public IPole_WartLogiczna P3_PlMaStPrChr
        {
            get { return m_P3_PlMaStPrChr; }
        }
        /// <summary>
        /// The first argument here is 3, where BlokINNI's P4_StopaSklWyp passes 4.
        /// </summary>
        private AmountField m_P4_StopaSklWyp = new AmountField(3, 4, 0, 0, "");
        public IPole_Kwota P4_StopaSklWyp
        {
            get { return m_P4_StopaSklWyp; }
        }
    }
}
