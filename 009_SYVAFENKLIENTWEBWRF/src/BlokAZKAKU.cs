/*
 * Defines a COM-visible block of eight address and telephone fields. It has no e-mail field, so
 * its positions end at 8 with the fax. Every field object is built once when the block is created
 * and is handed out by a read-only interface property. The constructor gives false to DaneBloku,
 * stores the caller's symbol and tags the block tbAZKAKU.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// This Guid is the class identifier that COM clients use. IBlokAZKAKU is the default interface
    /// they receive.
    /// </summary>
    [ComVisible(true),
    Guid("AC201206-5732-4A28-9CB8-AAC62A000034"),
    ComDefaultInterface(typeof(IBlokAZKAKU))]
    public class BlokAZKAKU : DaneBloku, IBlokAZKAKU
    {
        /// <summary>
        /// The positions passed as second arguments run 1 to 8 in the order the fields are
        /// declared. With no e-mail field after the fax, this block has no field numbered 9.
        /// </summary>
        private PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5, 1, 0, 0, "");
        /// Kod pocztowy zapisany w postaci "xxxxx"
        public IPole_Liczba PostalCode { get { return m_P1_KodPocztowy; } }

        private T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26, 2, 0, 0, "");
        /// Miejscowość
        public IPole_Tekst P2_Miejscowosc { get { return m_P2_Miejscowosc; } }

        private T_LANCUCH_NAZWA m_P3_Gmina = new T_LANCUCH_NAZWA(26, 3, 0, 0, "");
        /// Gmina
        public IPole_Tekst P3_Gmina { get { return m_P3_Gmina; } }

        private T_LANCUCH_NAZWA m_P4_Ulica = new T_LANCUCH_NAZWA(30, 4, 0, 0, "");
        /// Ulica
        public IPole_Tekst P4_Ulica { get { return m_P4_Ulica; } }

        private T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "");
        /// Numer domu
        public IPole_Tekst P5_NumerDomu { get { return m_P5_NumerDomu; } }

        private T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7, 6, 0, 0, "");
        /// Numer lokalu
        public IPole_Tekst P6_NumerLokalu { get { return m_P6_NumerLokalu; } }

        private T_NR_TELEFONU m_P7_Telefon = new T_NR_TELEFONU(12, 7, 0, 0, "");
        /// Numer telefonu
        public IPole_Tekst P7_Telefon { get { return m_P7_Telefon; } }

        private T_NR_TELEFONU m_P8_Faks = new T_NR_TELEFONU(12, 8, 0, 0, "");
        /// Numer faksu
        public IPole_Tekst P8_Faks { get { return m_P8_Faks; } }

        /// <summary>
        /// The symbol is stored as given and the kind is set to tbAZKAKU. Both come from DaneBloku,
        /// which also receives false through the base call.
        /// </summary>
        public BlokAZKAKU(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbAZKAKU;
        }
    }
}
