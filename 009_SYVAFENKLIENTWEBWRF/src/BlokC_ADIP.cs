/*
 * Defines a COM-visible block of nine identification fields: tax number, REGON, PESEL, document
 * type and number, short name, surname, first name and birth date. Each field is a typed object
 * created once with its position and exposed through a read-only interface property. The birth
 * date is exposed as IPole_DataDDMMRRRR. The constructor passes false to DaneBloku, stores the
 * caller's symbol and tags the block tbC_ADIP.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The Guid identifies this class to COM, and IBlokC_ADIP is the interface clients get by
    /// default.
    /// </summary>
    [ComVisible(true),
    Guid("AC201206-5732-4A28-9CB8-AAC62A000040"),
    ComDefaultInterface(typeof(IBlokC_ADIP))]
    public class BlokC_ADIP : DaneBloku, IBlokC_ADIP
    {
        /// <summary>
        /// The second argument of each field is its position, running 1 to 9 in declaration order.
        /// </summary>
        private NipField m_P1_NIP = new NipField(10, 1, 0, 0, "");
        /// Numer identyfikacji podatkowej
        public IPole_Tekst TaxId { get { return m_P1_NIP; } }

        private T_REGON m_P2_Regon = new T_REGON(14, 2, 0, 0, "");
        /// REGON
        public IPole_Tekst P2_Regon { get { return m_P2_Regon; } }

        private T_PESEL m_P3_Pesel = new T_PESEL(11, 3, 0, 0, "");
        /// PESEL
        public IPole_Tekst P3_Pesel { get { return m_P3_Pesel; } }

        /// <summary>
        /// The document type is held in a T_SLOWNIK field, unlike the free-text fields around it.
        /// </summary>
        private T_SLOWNIK m_P4_RodzDok = new T_SLOWNIK(1, 4, 0, 0, "");
        /// RZD - Rodzaj dokumentu identyfikującego osobę, np. paszport (0)
        public IPole_Tekst DocumentType { get { return m_P4_RodzDok; } }

        private T_LANCUCH_LICZBYZNAKI m_P5_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 5, 0, 0, "");
        /// NRD - Seria i numer dokumentu identyfikującego osobę
        public IPole_Tekst P5_SeriaNrDok { get { return m_P5_SeriaNrDok; } }

        private T_LANCUCH_NAZWASKROCONA m_P6_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 6, 0, 0, "");
        /// Nazwa skrócona
        public IPole_Tekst ShortName { get { return m_P6_NazwaSkr; } }

        private T_LANCUCH_NAZWISKO m_P7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 0, "");
        /// Nazwisko
        public IPole_Tekst Surname { get { return m_P7_Nazwisko; } }

        private T_LANCUCH_IMIE m_P8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 0, "");
        /// Imię pierwsze
        public IPole_Tekst P8_ImiePierw { get { return m_P8_ImiePierw; } }

        /// <summary>
        /// This is the one field in the block that is typed as a date, using T_DATA_DDMMRRRR,
        /// rather than exposed as text.
        /// </summary>
        private T_DATA_DDMMRRRR m_P9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 0, "");
        /// DTU - Data urodzenia
        public IPole_DataDDMMRRRR P9_DataUrodz { get { return m_P9_DataUrodz; } }

        /// <summary>
        /// The symbol is taken unchecked. The block kind is fixed to tbC_ADIP.
        /// </summary>
        public BlokC_ADIP(string i_symbol)
            : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbC_ADIP;
        }
    }
}
