/*
 * Holds one block's worth of 27 typed field objects and exposes each through a read-only,
 * COM-visible property. The fields are built once, as the instance is initialised, and are never
 * replaced, because no member assigns them again. Each getter hands out the same object every
 * time, so callers read and write values through it. The fields fall into three parallel groups,
 * each headed by a logical flag, plus one year field, two more flags and two closing amounts.
 */
namespace SYVAFEN.KLIENT.DrameroDeclarations {
    using System;
    
    
    /// <summary>
    /// COM clients reach the class through IBlokG_ZDRR, the default interface named below. The
    /// fixed GUID is the class identity COM registration relies on, so changing it breaks clients
    /// already bound to the old one.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC202210-5732-4A28-9CB8-AAC62A000183")]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokG_ZDRR))]
    public class BlokG_ZDRR : SYVAFEN.KLIENT.WEBWRF.DaneBloku, IBlokG_ZDRR {
        /// <summary>
        /// Every field passes 0, 0 and an empty string after its first two arguments. The second
        /// argument runs 1 to 27 without gaps, in declaration order. The first is 4 here, 1 for
        /// each T_LOGICZNE and 11 for each AmountField.
        /// </summary>
        private SYVAFEN.KLIENT.WEBWRF.T_DATA_RRRR m_XII_ROK = new SYVAFEN.KLIENT.WEBWRF.T_DATA_RRRR(4, 1, 0, 0, "");
        /// <summary>
        /// The two change flags that follow the year sit outside the three groups, as numbers 2 and
        /// 3.
        /// </summary>
        private SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE m_XII_ZMIANA_012022 = new SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE(1, 2, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE m_XII_ZMIANA_072022 = new SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE(1, 3, 0, 0, "");
        /// <summary>
        /// Numbers 4 to 11 form the first group: a flag followed by seven amounts. It is the only
        /// group with a PODATEK field.
        /// </summary>
        private SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE m_XII_SKALA_JEST = new SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE(1, 4, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_SKALA_DOCHOD = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 5, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_SKALA_PODATEK = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 6, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_SKALA_PODSTAWA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 7, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_SKALA_SKLADKA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 8, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_SKALA_SUMA_Z_DOK = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 9, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_SKALA_DOPLATA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 10, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_SKALA_ZWROT = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 11, 0, 0, "");
        /// <summary>
        /// Numbers 12 to 18 form the second group: a flag followed by six amounts.
        /// </summary>
        private SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE m_XII_LIN_JEST = new SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE(1, 12, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_LIN_DOCHOD = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 13, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_LIN_PODSTAWA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 14, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_LIN_SKLADKA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 15, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_LIN_SUMA_Z_DOK = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 16, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_LIN_DOPLATA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 17, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_LIN_ZWROT = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 18, 0, 0, "");
        /// <summary>
        /// Numbers 19 to 25 form the third group: a flag followed by six amounts.
        /// </summary>
        private SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE m_XII_RYCZ_JEST = new SYVAFEN.KLIENT.WEBWRF.T_LOGICZNE(1, 19, 0, 0, "");
        /// <summary>
        /// This group opens with PRZYCHOD, where the other two open with DOCHOD.
        /// </summary>
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_RYCZ_PRZYCHOD = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 20, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_RYCZ_PODSTAWA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 21, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_RYCZ_SKLADKA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 22, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_RYCZ_SUMA_Z_DOK = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 23, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_RYCZ_DOPLATA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 24, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_RYCZ_ZWROT = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 25, 0, 0, "");
        /// <summary>
        /// The last two amounts, numbers 26 and 27, have no flag of their own.
        /// </summary>
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_LACZ_DOPLATA = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 26, 0, 0, "");
        private SYVAFEN.KLIENT.WEBWRF.AmountField m_XII_LACZ_ZWROT = new SYVAFEN.KLIENT.WEBWRF.AmountField(11, 27, 0, 0, "");
        /// <summary>
        /// The base constructor runs first with false. Only after that are the symbol and the block
        /// type set, so DaneBloku sees neither during its own construction.
        /// </summary>
        public BlokG_ZDRR(string i_symbol) : 
                base(false) {
            this.Symbol = i_symbol;
            // The block type is fixed for this class and does not depend on i_symbol.
            this.TypBloku = SYVAFEN.KLIENT.WEBWRF.enTypBloku.tbG_ZDRR;
        }
        
        /// <summary>
        /// The property name and the field name differ. The value returned is the m_XII_ROK date
        /// field, number 1.
        /// </summary>
        public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR YearField {
            get {
                return m_XII_ROK;
            }
        }
        
        /// <summary>
        /// Each getter returns its private field typed as an interface, never a copy. A value
        /// changed through the result is stored in this block.
        /// </summary>
        public SYVAFEN.KLIENT.WEBWRF.IPole_WartLogiczna ChangeJan2022Flag {
            get {
                return m_XII_ZMIANA_012022;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_WartLogiczna ChangeJul2022Flag {
            get {
                return m_XII_ZMIANA_072022;
            }
        }
        
        /// <summary>
        /// Getters follow declaration order, so the group flags and amounts appear in the same
        /// sequence as numbers 4 to 27.
        /// </summary>
        public SYVAFEN.KLIENT.WEBWRF.IPole_WartLogiczna PXII_SKALA_JEST {
            get {
                return m_XII_SKALA_JEST;
            }
        }
        
        /// <summary>
        /// IPole_Kwota is the view given to all 21 AmountField members, and IPole_WartLogiczna to
        /// all five T_LOGICZNE members.
        /// </summary>
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_SKALA_DOCHOD {
            get {
                return m_XII_SKALA_DOCHOD;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_SKALA_PODATEK {
            get {
                return m_XII_SKALA_PODATEK;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_SKALA_PODSTAWA {
            get {
                return m_XII_SKALA_PODSTAWA;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_SKALA_SKLADKA {
            get {
                return m_XII_SKALA_SKLADKA;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_SKALA_SUMA_Z_DOK {
            get {
                return m_XII_SKALA_SUMA_Z_DOK;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_SKALA_DOPLATA {
            get {
                return m_XII_SKALA_DOPLATA;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_SKALA_ZWROT {
            get {
                return m_XII_SKALA_ZWROT;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_WartLogiczna PXII_LIN_JEST {
            get {
                return m_XII_LIN_JEST;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_LIN_DOCHOD {
            get {
                return m_XII_LIN_DOCHOD;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_LIN_PODSTAWA {
            get {
                return m_XII_LIN_PODSTAWA;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_LIN_SKLADKA {
            get {
                return m_XII_LIN_SKLADKA;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_LIN_SUMA_Z_DOK {
            get {
                return m_XII_LIN_SUMA_Z_DOK;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_LIN_DOPLATA {
            get {
                return m_XII_LIN_DOPLATA;
            }
        }
        
        /// <summary>
        /// Unlike its neighbours, this property does not follow the PXII_ pattern. It returns
        /// m_XII_LIN_ZWROT, number 18, the last amount of the second group.
        /// </summary>
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota FlatRefund {
            get {
                return m_XII_LIN_ZWROT;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_WartLogiczna PXII_RYCZ_JEST {
            get {
                return m_XII_RYCZ_JEST;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_RYCZ_PRZYCHOD {
            get {
                return m_XII_RYCZ_PRZYCHOD;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_RYCZ_PODSTAWA {
            get {
                return m_XII_RYCZ_PODSTAWA;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_RYCZ_SKLADKA {
            get {
                return m_XII_RYCZ_SKLADKA;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_RYCZ_SUMA_Z_DOK {
            get {
                return m_XII_RYCZ_SUMA_Z_DOK;
            }
        }
        
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_RYCZ_DOPLATA {
            get {
                return m_XII_RYCZ_DOPLATA;
            }
        }
        
        /// <summary>
        /// This one also breaks the PXII_ pattern. It returns m_XII_RYCZ_ZWROT, number 25, the last
        /// amount of the third group.
        /// </summary>
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota LumpSumRefund {
            get {
                return m_XII_RYCZ_ZWROT;
            }
        }
        
        /// <summary>
        /// Returns m_XII_LACZ_DOPLATA, number 26, one of the two amounts that follow the groups.
        /// </summary>
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_LACZ_DOPLATA {
            get {
                return m_XII_LACZ_DOPLATA;
            }
        }
        
        /// <summary>
        /// Returns m_XII_LACZ_ZWROT, number 27, the highest number in the block.
        /// </summary>
        public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PXII_LACZ_ZWROT {
            get {
                return m_XII_LACZ_ZWROT;
            }
        }
    }
}
