using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// This GUID identifies the class to COM clients and must stay stable for registered consumers.
    /// </summary>
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000298")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokDDOURGA))]

    public class BlokDDOURGA : DaneBloku, IBlokDDOURGA
    {
        /// <summary>
        /// Lines through PB_7 match the DDORSA block argument for argument, second argument 1 to
        /// 11.
        /// </summary>
        T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31,1,0,1,"A");
        T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22,2,0,2,"A");
        T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1,3,0,3,"A");
        T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11,4,0,4,"A");
        T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4,5,1,1,"B");
        T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1,5,2,1,"B");
        T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1,5,3,1,"B");
        T_SLOWNIK m_PB_2_KodSwPrzer = new T_SLOWNIK(3,6,0,2,"B");
        T_DATA_DDMM m_PB_3_OkrOd_RSA = new T_DATA_DDMM(4,7,0,3,"B");
        T_DATA_DDMM m_PB_4_OkrDo_RSA = new T_DATA_DDMM(4,8,0,4,"B");
        NumberField m_PB_5_LDniZasilk = new NumberField(3,9,0,5,"B");
        UnverifiedTextField m_PB_6_KodChoroby = new UnverifiedTextField(2,10,0,6,"B");
        AmountField m_PB_7_KwotaSw = new AmountField(7,11,0,7,"B");
        /// <summary>
        /// Section "C" continues the second-argument run from 12 to 24, while its fourth argument
        /// restarts at 1 and runs to 13 in declaration order.
        /// </summary>
        T_SLOWNIK m_PC_1_KodOkrPGor = new T_SLOWNIK(2,12,0,1,"C");
        /// <summary>
        /// Dates here come in from/to pairs, such as second arguments 13 and 14, and use the same
        /// DDMM field type and first argument 4 as the section "B" dates.
        /// </summary>
        T_DATA_DDMM m_PC_2_OkrPrGorOd = new T_DATA_DDMM(4,13,0,2,"C");
        T_DATA_DDMM m_PC_3_OkrPrGorDo = new T_DATA_DDMM(4,14,0,3,"C");
        T_SLOWNIK m_PC_4_KodDrRatow = new T_SLOWNIK(1,15,0,4,"C");
        T_DATA_DDMM m_PC_5_OkrDrRatOd = new T_DATA_DDMM(4,16,0,5,"C");
        T_DATA_DDMM m_PC_6_OkrDrRatDo = new T_DATA_DDMM(4,17,0,6,"C");
        /// <summary>
        /// The three numeric fields in this section pass 2 as their first argument, where the
        /// section "B" numeric field passes 3.
        /// </summary>
        NumberField m_PC_7_LDniObPr = new NumberField(2,18,0,7,"C");
        NumberField m_PC_8_DniPrzepr = new NumberField(2,19,0,8,"C");
        NumberField m_PC_9_LDniZjazd = new NumberField(2,20,0,9,"C");
        T_SLOWNIK m_PC_10_KodDniZja = new T_SLOWNIK(1,21,0,10,"C");
        T_SLOWNIK m_PC_11_KodUNUsp = new T_SLOWNIK(1,22,0,11,"C");
        /// <summary>
        /// The last from/to date pair ends the run at 23 and 24; a new field would continue from 25
        /// to keep the sequence unbroken.
        /// </summary>
        T_DATA_DDMM m_PC_12_OkUrNobOd = new T_DATA_DDMM(4,23,0,12,"C");
        T_DATA_DDMM m_PC_13_OkrUrlNDo = new T_DATA_DDMM(4,24,0,13,"C");
        
        /// <summary>
        /// The status fields use 101 and 102 with an empty section letter, outside the 1–24 run of
        /// data fields.
        /// </summary>
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
        /// <summary>
        /// base(true) is passed, as for the other blocks with status fields.
        /// </summary>
        public BlokDDOURGA(string i_symbol)
            : base(true)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDDOURGA;
        }
        #region IBlokDDOURGA
        public IPole_Tekst PA_1_Nazwisko
        {
            get { return m_PA_1_Nazwisko; }
        }
        public IPole_Tekst PA_2_ImiePierw
        {
            get { return m_PA_2_ImiePierw; }
        }
        public IPole_Tekst PA_3_TypId
        {
            get { return m_PA_3_TypId; }
        }
        public IPole_Tekst PA_4_Identyfik
        {
            get { return m_PA_4_Identyfik; }
        }
        public IPole_Tekst PB_1_1KodTytUb
        {
            get { return m_PB_1_1KodTytUb; }
        }
        public IPole_Tekst PB_1_2PrDoEm
        {
            get { return m_PB_1_2PrDoEm; }
        }
        public IPole_Tekst PB_1_3StNiep
        {
            get { return m_PB_1_3StNiep; }
        }
        public IPole_Tekst PB_2_KodSwPrzer
        {
            get { return m_PB_2_KodSwPrzer; }
        }
        public IPole_DataDDMM PB_3_OkrOd_RSA
        {
            get { return m_PB_3_OkrOd_RSA; }
        }
        public IPole_DataDDMM PB_4_OkrDo_RSA
        {
            get { return m_PB_4_OkrDo_RSA; }
        }
        public IPole_Liczba PB_5_LDniZasilk
        {
            get { return m_PB_5_LDniZasilk; }
        }
        public IPole_Tekst PB_6_KodChoroby
        {
            get { return m_PB_6_KodChoroby; }
        }
        public IPole_Kwota PB_7_KwotaSw
        {
            get { return m_PB_7_KwotaSw; }
        }
        /// <summary>
        /// Dictionary fields are exposed as IPole_Tekst, DDMM dates as IPole_DataDDMM and numeric
        /// fields as IPole_Liczba, so the property type follows the field class.
        /// </summary>
        public IPole_Tekst PC_1_KodOkrPGor
        {
            get { return m_PC_1_KodOkrPGor; }
        }
        public IPole_DataDDMM PC_2_OkrPrGorOd
        {
            get { return m_PC_2_OkrPrGorOd; }
        }
        public IPole_DataDDMM PC_3_OkrPrGorDo
        {
            get { return m_PC_3_OkrPrGorDo; }
        }
        public IPole_Tekst PC_4_KodDrRatow
        {
            get { return m_PC_4_KodDrRatow; }
        }
        public IPole_DataDDMM PC_5_OkrDrRatOd
        {
            get { return m_PC_5_OkrDrRatOd; }
        }
        public IPole_DataDDMM PC_6_OkrDrRatDo
        {
            get { return m_PC_6_OkrDrRatDo; }
        }
        public IPole_Liczba PC_7_LDniObPr
        {
            get { return m_PC_7_LDniObPr; }
        }
        public IPole_Liczba PC_8_DniPrzepr
        {
            get { return m_PC_8_DniPrzepr; }
        }
        public IPole_Liczba PC_9_LDniZjazd
        {
            get { return m_PC_9_LDniZjazd; }
        }
        public IPole_Tekst PC_10_KodDniZja
        {
            get { return m_PC_10_KodDniZja; }
        }
        public IPole_Tekst PC_11_KodUNUsp
        {
            get { return m_PC_11_KodUNUsp; }
        }
        public IPole_DataDDMM PC_12_OkUrNobOd
        {
            get { return m_PC_12_OkUrNobOd; }
        }
        public IPole_DataDDMM PC_13_OkrUrlNDo
        {
            get { return m_PC_13_OkrUrlNDo; }
        }

        /// <summary>
        /// The status getters return the live field objects, so they are written through the
        /// interface like any data field.
        /// </summary>
        public IPole_Tekst PStatusWr
        {
            get { return m_PStatusWr; }
        }

        public IPole_Tekst PStatusPt
        {
            get { return m_PStatusPt; }
        }
        #endregion

    }

}
