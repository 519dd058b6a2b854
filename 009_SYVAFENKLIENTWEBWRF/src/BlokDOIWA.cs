/*
 * Block tbDOIWA has seven fields: a NumberField, an RRRR date, a dictionary code, two DDMMRRRR
 * dates and two UnverifiedTextField fields. Each is returned through a getter typed to the
 * matching field interface. The constructor passes false to DaneBloku, keeps the symbol and fixes
 * the block type.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [ComVisible(true), Guid("AC201206-5732-4A28-9CB8-AAC62A000330"), ComDefaultInterface(typeof(IBlokDOIWA))]
    public class BlokDOIWA : DaneBloku, IBlokDOIWA
    {
        /// <summary>
        /// P1 is split into two parts that share running number 1 and are told apart by the third
        /// argument, 1 for P1_1 and 2 for P1_2, while every later field has 0 there.
        /// </summary>
        NumberField m_P1_1IdInfor = new NumberField(2, 1, 1, 0, "");
        T_DATA_RRRR m_P1_2OkrInfor = new T_DATA_RRRR(4, 1, 2, 0, "");
        T_SLOWNIK m_P2_KodJednTer = new T_SLOWNIK(6, 2, 0, 0, "");
        T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
        /// <summary>
        /// P4 and P6 use UnverifiedTextField with first arguments 20 and 12, but they are exposed
        /// as plain IPole_Tekst like the typed text fields.
        /// </summary>
        UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");
        T_DATA_DDMMRRRR m_P5_DataWpl = new T_DATA_DDMMRRRR(8, 5, 0, 0, "");
        UnverifiedTextField m_P6_ZnakINrDecPok = new UnverifiedTextField(12, 6, 0, 0, "");
        public BlokDOIWA(string i_symbol) : base(false)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDOIWA;
        }

        public IPole_Liczba P1_1IdInfor
        {
            get
            {
                return m_P1_1IdInfor;
            }
        }

        public IPole_DataRRRR P1_2OkrInfor
        {
            get
            {
                return m_P1_2OkrInfor;
            }
        }

        public IPole_Tekst P2_KodJednTer
        {
            get
            {
                return m_P2_KodJednTer;
            }
        }

        public IPole_DataDDMMRRRR P3_DataNadania
        {
            get
            {
                return m_P3_DataNadania;
            }
        }

        public IPole_Tekst P4_NalepkaR
        {
            get
            {
                return m_P4_NalepkaR;
            }
        }

        public IPole_DataDDMMRRRR P5_DataWpl
        {
            get
            {
                return m_P5_DataWpl;
            }
        }

        public IPole_Tekst P6_ZnakINrDecPok
        {
            get
            {
                return m_P6_ZnakINrDecPok;
            }
        }
    }
}
