/*
 * Describes a block tagged tbDPS that groups eight typed fields, exposed read-only to COM through
 * IBlokDPS. These are a bank account number, a short name, a NIP field, a dictionary type code, an
 * identifier of digits and characters, a month-year period, a number field and free text.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000370")]
    [ComDefaultInterface(typeof(IBlokDPS))]
    [ComVisible(true)]
    public class BlokDPS : DaneBloku, IBlokDPS
    {

        public BlokDPS(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDPS;
        }

        /// <summary>
        /// First argument 36 for the account field and 31 for the short name below.
        /// </summary>
        private T_NR_RACH_BANKOWEGO m_P1_NrRachZleceniodawcy = new T_NR_RACH_BANKOWEGO(36, 1, 0, 0, "");
        public IPole_Tekst P1_NrRachZleceniodawcy
        {
            get { return m_P1_NrRachZleceniodawcy; }
        }
        private T_LANCUCH_NAZWASKROCONA m_P2_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 2, 0, 0, "");
        public IPole_Tekst P2_NazwaSkr
        {
            get { return m_P2_NazwaSkr; }
        }
        /// <summary>
        /// NipField takes 10 as its first argument. P4 and P5 below pair a one-length dictionary
        /// field with a 14-length identifier field.
        /// </summary>
        private NipField m_P3_NIP = new NipField(10, 3, 0, 0, "");
        public IPole_Tekst P3_NIP
        {
            get { return m_P3_NIP; }
        }
        private T_SLOWNIK m_P4_TypId = new T_SLOWNIK(1, 4, 0, 0, "");
        public IPole_Tekst P4_TypId
        {
            get { return m_P4_TypId; }
        }
        private T_LANCUCH_LICZBYZNAKI m_P5_Identyfik = new T_LANCUCH_LICZBYZNAKI(14, 5, 0, 0, "");
        public IPole_Tekst P5_Identyfik
        {
            get { return m_P5_Identyfik; }
        }
        /// <summary>
        /// A month-year field, so its first argument is 6, the letter count of MMRRRR, rather than
        /// the 8 used by DDMMRRRR dates.
        /// </summary>
        private T_DATA_MMRRRR m_P6_OkresDeklar = new T_DATA_MMRRRR(6, 6, 0, 0, "");
        public IPole_DataMMRRRR P6_OkresDeklar
        {
            get { return m_P6_OkresDeklar; }
        }
        private NumberField m_P7_IdDeklS = new NumberField(2, 7, 0, 0, "");
        public IPole_Liczba P7_IdDeklS
        {
            get { return m_P7_IdDeklS; }
        }
        /// <summary>
        /// UnverifiedTextField of length argument 15, smaller than the 20 used by the NalepkaR
        /// fields in the DOZ blocks.
        /// </summary>
        private UnverifiedTextField m_P8_NrDecyzji = new UnverifiedTextField(15, 8, 0, 0, "");
        public IPole_Tekst P8_NrDecyzji
        {
            get { return m_P8_NrDecyzji; }
        }
    }
}
