/*
 * Defines a COM-visible block of ten address and contact fields. Its layout is the ASKPA layout
 * without the voivodeship: a telephone field at 6 comes before the post-box, the main telephone,
 * the fax and the e-mail. Each field object is created once and exposed through a read-only
 * interface property. The constructor passes false to DaneBloku, then stores the caller's symbol
 * and the tag tbC_ADKP.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// COM clients reach this class through the fixed Guid and bind to IBlokC_ADKP by default. Each
    /// block class needs a distinct Guid.
    /// </summary>
    [ComVisible(true),
    Guid("AC201206-5732-4A28-9CB8-AAC62A000044"),
    ComDefaultInterface(typeof(IBlokC_ADKP))]
    public class BlokC_ADKP : DaneBloku, IBlokC_ADKP
    {
        /// <summary>
        /// Every field's second argument equals its P-number, from 1 here up to 10 for the e-mail.
        /// Keep that pairing when you edit the list.
        /// </summary>
        private PostalCodeNumber m_P1_KodPocztowy = new PostalCodeNumber(5, 1, 0, 0, "");
        /// Kod pocztowy zapisany w postaci "xxxxx"
        public IPole_Liczba PostalCode { get { return m_P1_KodPocztowy; } }

        private T_LANCUCH_NAZWA m_P2_Miejscowosc = new T_LANCUCH_NAZWA(26, 2, 0, 0, "");
        /// Miejscowość
        public IPole_Tekst P2_Miejscowosc { get { return m_P2_Miejscowosc; } }

        private T_LANCUCH_NAZWA m_P3_Ulica = new T_LANCUCH_NAZWA(30, 3, 0, 0, "");
        /// Ulica
        public IPole_Tekst P3_Ulica { get { return m_P3_Ulica; } }

        private T_LANCUCH_LICZBYZNAKI m_P4_NumerDomu = new T_LANCUCH_LICZBYZNAKI(7, 4, 0, 0, "");
        /// Numer domu
        public IPole_Tekst P4_NumerDomu { get { return m_P4_NumerDomu; } }

        private T_LANCUCH_LICZBYZNAKI m_P5_NumerLokalu = new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "");
        /// Numer lokalu
        public IPole_Tekst P5_NumerLokalu { get { return m_P5_NumerLokalu; } }

        /// <summary>
        /// This first telephone field takes position 6, which moves the post-box, the main
        /// telephone, the fax and the e-mail each one place later than in the C_ADKB block.
        /// </summary>
        private T_NR_TELEFONU m_P6_TelDoTeletr = new T_NR_TELEFONU(12, 6, 0, 0, "");
        /// Numer telefonu do teleteletu
        public IPole_Tekst P6_TelDoTeletr { get { return m_P6_TelDoTeletr; } }

        private T_LANCUCH_LICZBYZNAKISEPARATORY m_P7_SkrPocztowa = new T_LANCUCH_LICZBYZNAKISEPARATORY(5, 7, 0, 0, "");
        /// Skrzynka pocztowa UP
        public IPole_Tekst PostalAbbreviation { get { return m_P7_SkrPocztowa; } }

        private T_NR_TELEFONU m_P8_Telefon = new T_NR_TELEFONU(12, 8, 0, 0, "");
        /// Numer telefonu
        public IPole_Tekst P8_Telefon { get { return m_P8_Telefon; } }

        private T_NR_TELEFONU m_P9_Faks = new T_NR_TELEFONU(12, 9, 0, 0, "");
        /// Numer faksu
        public IPole_Tekst P9_Faks { get { return m_P9_Faks; } }

        private T_EMAIL m_P10_AdrPocztyEl = new T_EMAIL(30, 10, 0, 0, "");
        /// Adres poczty elektronicznej
        public IPole_Tekst Email { get { return m_P10_AdrPocztyEl; } }

        /// <summary>
        /// The symbol is passed on without a check. The tag tbC_ADKP is set after it.
        /// </summary>
        public BlokC_ADKP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_ADKP;
        }
    }
}
