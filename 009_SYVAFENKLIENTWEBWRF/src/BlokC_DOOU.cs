/*
 * Holds the two fields of the tbC_DOOU block and exposes them to COM clients through IBlokC_DOOU.
 * The constructor stores the caller's symbol and the type tag, and each property returns one field
 * object created with the instance.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000090")]
    [ComDefaultInterface(typeof(IBlokC_DOOU))]
    [ComVisible(true)]
    public class BlokC_DOOU : DaneBloku, IBlokC_DOOU
    {// STRUKTURA PLIKU
        #region IBlokC_DOOU Members

        public BlokC_DOOU(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOOU;
        }

        private T_DATA_DDMMRRRR m_P1_DataPowsObUb = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");
        private T_SLOWNIK m_P2_KodNFZ = new T_SLOWNIK(3, 2, 0, 0, "");

        public IPole_DataDDMMRRRR P1_DataPowsObUb
        {
            get { return m_P1_DataPowsObUb; }
        }

        /// <summary>
        /// Returns m_P2_KodNFZ, a T_SLOWNIK, typed only as IPole_Tekst.
        /// </summary>
        public IPole_Tekst FundCode
        {
            get { return m_P2_KodNFZ; }
        }
        #endregion
    }
}
