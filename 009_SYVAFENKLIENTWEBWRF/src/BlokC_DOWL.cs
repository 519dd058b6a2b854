/*
 * Holds the two fields of the tbC_DOWL block, a T_SLOWNIK and a T_DATA_DDMMRRRR, and exposes them
 * to COM clients through IBlokC_DOWL. The constructor stores the caller's symbol and the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000104")]
    [ComDefaultInterface(typeof(IBlokC_DOWL))]
    [ComVisible(true)]
    public class BlokC_DOWL : DaneBloku, IBlokC_DOWL
    {// STRUKTURA PLIKU
        #region IBlokC_DOWL Members

        public BlokC_DOWL(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOWL;
        }

        private T_SLOWNIK m_P1_KodTytWyrPl = new T_SLOWNIK(3, 1, 0, 0, "");
        private T_DATA_DDMMRRRR m_P2_DataWyrejest = new T_DATA_DDMMRRRR(8, 2, 0, 0, "");

        /// <summary>
        /// Returns m_P1_KodTytWyrPl, the T_SLOWNIK, as IPole_Tekst.
        /// </summary>
        public IPole_Tekst IssuerTitleCode
        {
            get { return m_P1_KodTytWyrPl; }
        }

        public IPole_DataDDMMRRRR P2_DataWyrejest
        {
            get { return m_P2_DataWyrejest; }
        }
        #endregion
    }
}
