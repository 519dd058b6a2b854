/*
 * Holds the three fields of the tbC_INNI block, a NumberField, a T_SLOWNIK and an AmountField, and
 * exposes them to COM clients through IBlokC_INNI. The constructor stores the caller's symbol and
 * the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000122")]
    [ComDefaultInterface(typeof(IBlokC_INNI))]
    [ComVisible(true)]
    public class BlokC_INNI : DaneBloku, IBlokC_INNI
    {// STRUKTURA PLIKU
        #region IBlokC_INNI Members

        public BlokC_INNI(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_INNI;
        }

        private NumberField m_P1_Lubezp = new NumberField(6, 1, 0, 0, "");
        private T_SLOWNIK m_P2_PlMaStPrChr = new T_SLOWNIK(1, 2, 0, 0, "");
        private AmountField m_P3_StopaSklWyp = new AmountField(4, 3, 0, 0, "");

        public IPole_Liczba InsuranceCode
        {
            get { return m_P1_Lubezp; }
        }

        public IPole_Tekst PayerRightCode
        {
            get { return m_P2_PlMaStPrChr; }
        }

        /// <summary>
        /// This is the only AmountField among these blocks, and it is exposed as IPole_Kwota.
        /// </summary>
        public IPole_Kwota P3_StopaSklWyp
        {
            get { return m_P3_StopaSklWyp; }
        }
        #endregion
    }
}
