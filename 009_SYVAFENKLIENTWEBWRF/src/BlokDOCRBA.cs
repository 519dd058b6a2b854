/*
 * Block tbDOCRBA repeats section "A" of the tbDOCRA block field for field, with the same thirteen
 * classes and constructor arguments, plus the same two status fields, but it has no section "B".
 * Each field is exposed through a getter typed as a field interface. Like tbDOCRA, the constructor
 * passes true to DaneBloku before storing the symbol and fixing the block type.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000326"), ComDefaultInterface(typeof(IBlokDOCRBA))]
    public class BlokDOCRBA : DaneBloku, IBlokDOCRBA
    {
        /// <summary>
        /// The running numbers and section indexes both count 1 to 13 here, since section A is the
        /// only section, and any change to one of these arguments has a matching line in the
        /// tbDOCRA block.
        /// </summary>
        T_SLOWNIK m_PA_1_ZglCzlWerA = new T_SLOWNIK(1, 1, 0, 1, "A");
        T_DATA_DDMMRRRR m_PA_2_DataUzUprZd = new T_DATA_DDMMRRRR(8, 2, 0, 2, "A");
        T_PESEL m_PA_3_Pesel = new T_PESEL(11, 3, 0, 3, "A");
        NipField m_PA_4_NIP = new NipField(10, 4, 0, 4, "A");
        T_SLOWNIK m_PA_5_RodzDok = new T_SLOWNIK(1, 5, 0, 5, "A");
        T_LANCUCH_LICZBYZNAKI m_PA_6_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9, 6, 0, 6, "A");
        T_LANCUCH_NAZWISKO m_PA_7_Nazwisko = new T_LANCUCH_NAZWISKO(31, 7, 0, 7, "A");
        T_LANCUCH_IMIE m_PA_8_ImiePierw = new T_LANCUCH_IMIE(22, 8, 0, 8, "A");
        T_DATA_DDMMRRRR m_PA_9_DataUrodz = new T_DATA_DDMMRRRR(8, 9, 0, 9, "A");
        T_SLOWNIK m_PA_10_KodStPokr = new T_SLOWNIK(2, 10, 0, 10, "A");
        T_LOGICZNE m_PA_11_NaUtrzOsUb = new T_LOGICZNE(1, 11, 0, 11, "A");
        T_LOGICZNE m_PA_12_PoGospZUb = new T_LOGICZNE(1, 12, 0, 12, "A");
        T_SLOWNIK m_PA_13_StNiep = new T_SLOWNIK(1, 13, 0, 13, "A");

        /// <summary>
        /// The status fields keep running numbers 101 and 102, the same as in tbDOCRA, with a zero
        /// index and no section label.
        /// </summary>
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");

        /// <summary>
        /// The true flag matches tbDOCRA, and the symbol is stored as given.
        /// </summary>
        public BlokDOCRBA(string i_symbol) : base(true)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOCRBA;
        }

        /// <summary>
        /// Getters return the private fields under interface types, and with no setters and no
        /// other assignments the field objects are never replaced after construction.
        /// </summary>
        public IPole_Tekst PA_1_ZglCzlWerA
        {
            get
            {
                return m_PA_1_ZglCzlWerA;
            }
        }

        public IPole_DataDDMMRRRR PA_2_DataUzUprZd
        {
            get
            {
                return m_PA_2_DataUzUprZd;
            }
        }

        public IPole_Tekst PA_3_Pesel
        {
            get
            {
                return m_PA_3_Pesel;
            }
        }

        public IPole_Tekst PA_4_NIP
        {
            get
            {
                return m_PA_4_NIP;
            }
        }

        public IPole_Tekst PA_5_RodzDok
        {
            get
            {
                return m_PA_5_RodzDok;
            }
        }

        public IPole_Tekst PA_6_SeriaNrDok
        {
            get
            {
                return m_PA_6_SeriaNrDok;
            }
        }

        public IPole_Tekst PA_7_Nazwisko
        {
            get
            {
                return m_PA_7_Nazwisko;
            }
        }

        public IPole_Tekst PA_8_ImiePierw
        {
            get
            {
                return m_PA_8_ImiePierw;
            }
        }

        public IPole_DataDDMMRRRR PA_9_DataUrodz
        {
            get
            {
                return m_PA_9_DataUrodz;
            }
        }

        public IPole_Tekst PA_10_KodStPokr
        {
            get
            {
                return m_PA_10_KodStPokr;
            }
        }

        public IPole_WartLogiczna PA_11_NaUtrzOsUb
        {
            get
            {
                return m_PA_11_NaUtrzOsUb;
            }
        }

        public IPole_WartLogiczna PA_12_PoGospZUb
        {
            get
            {
                return m_PA_12_PoGospZUb;
            }
        }

        public IPole_Tekst PA_13_StNiep
        {
            get
            {
                return m_PA_13_StNiep;
            }
        }

        public IPole_Tekst PStatusWr
        {
            get
            {
                return m_PStatusWr;
            }
        }

        public IPole_Tekst PStatusPt
        {
            get
            {
                return m_PStatusPt;
            }
        }
    }
}
