/*
 * Holds the four fields of the tbC_DOZWUA block, with the same field types and numbering as
 * BlokC_DOZWPA: two T_LOGICZNE flags, a date and an UnverifiedTextField. It exposes them to COM
 * clients through IBlokC_DOZWUA after the constructor stores the caller's symbol and the type tag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000118")]
    [ComDefaultInterface(typeof(IBlokC_DOZWUA))]
    [ComVisible(true)]
    public class BlokC_DOZWUA : DaneBloku, IBlokC_DOZWUA
    {// STRUKTURA PLIKU
        #region IBlokC_DOZWUA Members

        public BlokC_DOZWUA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_DOZWUA;
        }

        private T_LOGICZNE m_P1_WyrSpoIZdr = new T_LOGICZNE(1, 1, 0, 0, "");
        private T_LOGICZNE m_P2_ZglKorDaWyrZUb = new T_LOGICZNE(1, 2, 0, 0, "");
        private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");

        /// <summary>
        /// The two flags are exposed under English names, while the date and the
        /// UnverifiedTextField keep field-style names.
        /// </summary>
        public IPole_WartLogiczna PartnerWithdrawalFlag
        {
            get { return m_P1_WyrSpoIZdr; }
        }

        public IPole_WartLogiczna CorrectionNoticeFlag
        {
            get { return m_P2_ZglKorDaWyrZUb; }
        }

        public IPole_DataDDMMRRRR P3_DataNadania
        {
            get { return m_P3_DataNadania; }
        }

        public IPole_Tekst P4_NalepkaR
        {
            get { return m_P4_NalepkaR; }
        }
        #endregion
    }
}
