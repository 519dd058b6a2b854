/*
 * Describes one block of form data as a fixed set of typed field objects and exposes it to COM
 * clients through IBlokDORSA. Field initializers build the objects, then the constructor gives the
 * block its symbol and the tbDORSA type. Read-only properties return the fields through their
 * interface types.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000346")]
    [ComDefaultInterface(typeof(IBlokDORSA))]
    [ComVisible(true)]
    public class BlokDORSA : DaneBloku, IBlokDORSA
    {

        /// <summary>
        /// C# runs the field initializers below before base(false), so every field object already
        /// exists when the base constructor and these assignments run.
        /// </summary>
        public BlokDORSA(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDORSA;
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
        private NumberField m_P2_NrKartki_RSA = new NumberField(3, 2, 0, 0, "");
        public IPole_Liczba P2_NrKartki_RSA
        {
            get { return m_P2_NrKartki_RSA; }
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
