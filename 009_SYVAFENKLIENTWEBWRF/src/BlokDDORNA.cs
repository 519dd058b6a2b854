/*
 * Defines a COM-visible data block that repeats sections A, B and C of BlokDDORCA with the same
 * constructor arguments and adds a section D. Section D has two leading number entries, then ten
 * repeated groups of a dictionary field, two date fields and an amount, and finally a closing
 * amount entry. As in the other block, every field object is built by its initializer before the
 * base constructor runs. The constructor then records the caller's symbol and this block's type,
 * and getter-only properties expose the field objects through interface types. The three status
 * entries sit outside the lettered sections, just as they do in BlokDDORCA.
 */
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Registers the class for COM under its own class GUID, with IBlokDDORNA as the default
    /// interface. The GUID must not be reused by another class such as BlokDDORCA.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("AC201206-5732-4A28-9CB8-AAC62A000292")]
    [ComDefaultInterface(typeof(IBlokDDORNA))]
    public class BlokDDORNA : DaneBloku, IBlokDDORNA
    {
        /// <summary>
        /// Sections A to C below match BlokDDORCA argument for argument, so each of these fields
        /// carries the same position values in both blocks. A change to one list needs the same
        /// change in the other to keep them matching.
        /// </summary>
        T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31, 1, 0, 1, "A");
        T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22, 2, 0, 2, "A");
        T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1, 3, 0, 3, "A");
        T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11, 4, 0, 4, "A");

        /// <summary>
        /// Second argument 5 is shared by the three B.1 fields, which differ only in the third
        /// argument, and 7 is shared by the B.3 pair. All other fields use 0 as the third argument.
        /// </summary>
        T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4, 5, 1, 1, "B");
        T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1, 5, 2, 1, "B");
        T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1, 5, 3, 1, "B");
        T_SLOWNIK m_PB_2_InfOPrRPod = new T_SLOWNIK(1, 6, 0, 2, "B");
        T_ULAMEK33 m_PB_3_1WymCZPrL = new T_ULAMEK33(3, 7, 1, 3, "B");
        T_ULAMEK33 m_PB_3_2WymCZPrM = new T_ULAMEK33(3, 7, 2, 3, "B");
        AmountField m_PB_4_PodWymER = new AmountField(8, 8, 0, 4, "B");
        AmountField m_PB_5_PodWymCIW = new AmountField(8, 9, 0, 5, "B");
        AmountField m_PB_6_PodWymZdr = new AmountField(8, 10, 0, 6, "B");
        AmountField m_PB_7_KwSklEU_r = new AmountField(7, 11, 0, 7, "B");
        AmountField m_PB_8_KwSklRU_r = new AmountField(7, 12, 0, 8, "B");
        AmountField m_PB_9_KwSklCh_r = new AmountField(7, 13, 0, 9, "B");
        AmountField m_PB_10_KwSklZdr = new AmountField(7, 14, 0, 10, "B");
        AmountField m_PB_11_KwSklEP_r = new AmountField(7, 15, 0, 11, "B");
        AmountField m_PB_12_KwSklRP_r = new AmountField(7, 16, 0, 12, "B");
        AmountField m_PB_13_KwSklWyp = new AmountField(7, 17, 0, 13, "B");
        AmountField m_PB_14_KwObProgE = new AmountField(7, 18, 0, 14, "B");
        AmountField m_PB_15_LKwSkl = new AmountField(8, 19, 0, 15, "B");
        /// <summary>
        /// The running count in the second argument continues from section B into C, going from 19
        /// to 20, while the fourth argument starts again at 1.
        /// </summary>
        NumberField m_PC_1_LOsZasRodz = new NumberField(2, 20, 0, 1, "C");
        AmountField m_PC_2_KwWypZRodO = new AmountField(7, 21, 0, 2, "C");
        AmountField m_PC_3_KwWypZWych = new AmountField(7, 22, 0, 3, "C");
        NumberField m_PC_4_LOsZasPiel = new NumberField(2, 23, 0, 4, "C");
        AmountField m_PC_5_KwWypZPieO = new AmountField(7, 24, 0, 5, "C");
        AmountField m_PC_6_LKwWypZ = new AmountField(8, 25, 0, 6, "C");

        /// <summary>
        /// Section D continues the running count at 26 and restarts the fourth argument at 1, so
        /// here the fourth argument is always the second minus 25. For example, PD_43 gets 68 - 25
        /// = 43.
        /// </summary>
        NumberField m_PD_1_DniPrzepr = new NumberField(2, 26, 0, 1, "D");
        NumberField m_PD_2_LDniObPr = new NumberField(2, 27, 0, 2, "D");
        /// <summary>
        /// From here the entries come in ten groups of four: a T_SLOWNIK, two T_DATA_DDMMRRRR and
        /// an AmountField. Group k starts at second argument 28 + 4(k-1), so group 3 takes 36 to 39
        /// and group 10 takes 64 to 67.
        /// </summary>
        T_SLOWNIK m_PD_3_KodSkl_1 = new T_SLOWNIK(2, 28, 0, 3, "D");
        /// <summary>
        /// In every group both date fields and the amount field are created with first argument 8,
        /// while the dictionary field uses 2. The pairing of an OkrOd field with the OkrDo field
        /// after it comes only from name and order.
        /// </summary>
        T_DATA_DDMMRRRR m_PD_4_OkrOd_1 = new T_DATA_DDMMRRRR(8, 29, 0, 4, "D");
        T_DATA_DDMMRRRR m_PD_5_OkrDo_1 = new T_DATA_DDMMRRRR(8, 30, 0, 5, "D");
        AmountField m_PD_6_Kw_RNA_1 = new AmountField(8, 31, 0, 6, "D");
        T_SLOWNIK m_PD_7_KodSkl_2 = new T_SLOWNIK(2, 32, 0, 7, "D");
        T_DATA_DDMMRRRR m_PD_8_OkrOd_2 = new T_DATA_DDMMRRRR(8, 33, 0, 8, "D");
        T_DATA_DDMMRRRR m_PD_9_OkrDo_2 = new T_DATA_DDMMRRRR(8, 34, 0, 9, "D");
        AmountField m_PD_10_Kw_RNA_2 = new AmountField(8, 35, 0, 10, "D");
        T_SLOWNIK m_PD_11_KodSkl_3 = new T_SLOWNIK(2, 36, 0, 11, "D");
        T_DATA_DDMMRRRR m_PD_12_OkrOd_3 = new T_DATA_DDMMRRRR(8, 37, 0, 12, "D");
        T_DATA_DDMMRRRR m_PD_13_OkrDo_3 = new T_DATA_DDMMRRRR(8, 38, 0, 13, "D");
        AmountField m_PD_14_Kw_RNA_3 = new AmountField(8, 39, 0, 14, "D");
        T_SLOWNIK m_PD_15_KodSkl_4 = new T_SLOWNIK(2, 40, 0, 15, "D");
        T_DATA_DDMMRRRR m_PD_16_OkrOd_4 = new T_DATA_DDMMRRRR(8, 41, 0, 16, "D");
        T_DATA_DDMMRRRR m_PD_17_OkrDo_4 = new T_DATA_DDMMRRRR(8, 42, 0, 17, "D");
        AmountField m_PD_18_Kw_RNA_4 = new AmountField(8, 43, 0, 18, "D");
        T_SLOWNIK m_PD_19_KodSkl_5 = new T_SLOWNIK(2, 44, 0, 19, "D");
        T_DATA_DDMMRRRR m_PD_20_OkrOd_5 = new T_DATA_DDMMRRRR(8, 45, 0, 20, "D");
        T_DATA_DDMMRRRR m_PD_21_OkrDo_5 = new T_DATA_DDMMRRRR(8, 46, 0, 21, "D");
        AmountField m_PD_22_Kw_RNA_5 = new AmountField(8, 47, 0, 22, "D");
        T_SLOWNIK m_PD_23_KodSkl_6 = new T_SLOWNIK(2, 48, 0, 23, "D");
        T_DATA_DDMMRRRR m_PD_24_OkrOd_6 = new T_DATA_DDMMRRRR(8, 49, 0, 24, "D");
        T_DATA_DDMMRRRR m_PD_25_OkrDo_6 = new T_DATA_DDMMRRRR(8, 50, 0, 25, "D");
        AmountField m_PD_26_Kw_RNA_6 = new AmountField(8, 51, 0, 26, "D");
        T_SLOWNIK m_PD_27_KodSkl_7 = new T_SLOWNIK(2, 52, 0, 27, "D");
        T_DATA_DDMMRRRR m_PD_28_OkrOd_7 = new T_DATA_DDMMRRRR(8, 53, 0, 28, "D");
        T_DATA_DDMMRRRR m_PD_29_OkrDo_7 = new T_DATA_DDMMRRRR(8, 54, 0, 29, "D");
        AmountField m_PD_30_Kw_RNA_7 = new AmountField(8, 55, 0, 30, "D");
        T_SLOWNIK m_PD_31_KodSkl_8 = new T_SLOWNIK(2, 56, 0, 31, "D");
        T_DATA_DDMMRRRR m_PD_32_OkrOd_8 = new T_DATA_DDMMRRRR(8, 57, 0, 32, "D");
        T_DATA_DDMMRRRR m_PD_33_OkrDo_8 = new T_DATA_DDMMRRRR(8, 58, 0, 33, "D");
        AmountField m_PD_34_Kw_RNA_8 = new AmountField(8, 59, 0, 34, "D");
        T_SLOWNIK m_PD_35_KodSkl_9 = new T_SLOWNIK(2, 60, 0, 35, "D");
        T_DATA_DDMMRRRR m_PD_36_OkrOd_9 = new T_DATA_DDMMRRRR(8, 61, 0, 36, "D");
        T_DATA_DDMMRRRR m_PD_37_OkrDo_9 = new T_DATA_DDMMRRRR(8, 62, 0, 37, "D");
        AmountField m_PD_38_Kw_RNA_9 = new AmountField(8, 63, 0, 38, "D");
        T_SLOWNIK m_PD_39_KodSkl_10 = new T_SLOWNIK(2, 64, 0, 39, "D");
        T_DATA_DDMMRRRR m_PD_40_OkrOd_10 = new T_DATA_DDMMRRRR(8, 65, 0, 40, "D");
        T_DATA_DDMMRRRR m_PD_41_OkrDo_10 = new T_DATA_DDMMRRRR(8, 66, 0, 41, "D");
        AmountField m_PD_42_Kw_RNA_10 = new AmountField(8, 67, 0, 42, "D");
        /// <summary>
        /// The closing amount entry follows group 10 at running count 68 and section number 43. It
        /// is the only field in either block created with first argument 9.
        /// </summary>
        AmountField m_PD_43_SumaKwot = new AmountField(9, 68, 0, 43, "D");

        /// <summary>
        /// The status entries are numbered 101 to 103 with an empty section letter, well clear of
        /// the 1 to 68 used by sections A to D.
        /// </summary>
        UnverifiedTextField m_PStatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
        UnverifiedTextField m_PStatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
        UnverifiedTextField m_PNrSciezWyl = new UnverifiedTextField(2, 103, 0, 0, "");

        /// <summary>
        /// Field initializers run before base(true) is entered, so all field objects exist while
        /// the base constructor runs. Symbol and TypBloku are assigned only after it returns.
        /// </summary>
        public BlokDDORNA(string i_symbol) : base(true)
        {
            Symbol = i_symbol;
            TypBloku = enTypBloku.tbDDORNA;
        }

        /// <summary>
        /// Each property has no setter and returns the object held in its backing field, so callers
        /// cannot replace a field. Every read yields the same instance that was created with the
        /// block.
        /// </summary>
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

        public IPole_Tekst PB_2_InfOPrRPod
        {
            get { return m_PB_2_InfOPrRPod; }
        }

        public IPole_Liczba PB_3_1WymCZPrL
        {
            get { return m_PB_3_1WymCZPrL; }
        }

        public IPole_Liczba PB_3_2WymCZPrM
        {
            get { return m_PB_3_2WymCZPrM; }
        }

        public IPole_Kwota PB_4_PodWymER
        {
            get { return m_PB_4_PodWymER; }
        }

        public IPole_Kwota PB_5_PodWymCIW
        {
            get { return m_PB_5_PodWymCIW; }
        }

        public IPole_Kwota PB_6_PodWymZdr
        {
            get { return m_PB_6_PodWymZdr; }
        }

        public IPole_Kwota PB_7_KwSklEU_r
        {
            get { return m_PB_7_KwSklEU_r; }
        }

        public IPole_Kwota PB_8_KwSklRU_r
        {
            get { return m_PB_8_KwSklRU_r; }
        }

        public IPole_Kwota PB_9_KwSklCh_r
        {
            get { return m_PB_9_KwSklCh_r; }
        }

        public IPole_Kwota PB_10_KwSklZdr
        {
            get { return m_PB_10_KwSklZdr; }
        }

        public IPole_Kwota PB_11_KwSklEP_r
        {
            get { return m_PB_11_KwSklEP_r; }
        }

        public IPole_Kwota PB_12_KwSklRP_r
        {
            get { return m_PB_12_KwSklRP_r; }
        }

        public IPole_Kwota PB_13_KwSklWyp
        {
            get { return m_PB_13_KwSklWyp; }
        }

        public IPole_Kwota PB_14_KwObProgE
        {
            get { return m_PB_14_KwObProgE; }
        }

        public IPole_Kwota PB_15_LKwSkl
        {
            get { return m_PB_15_LKwSkl; }
        }

        public IPole_Liczba PC_1_LOsZasRodz
        {
            get { return m_PC_1_LOsZasRodz; }
        }

        public IPole_Kwota PC_2_KwWypZRodO
        {
            get { return m_PC_2_KwWypZRodO; }
        }

        public IPole_Kwota PC_3_KwWypZWych
        {
            get { return m_PC_3_KwWypZWych; }
        }

        public IPole_Liczba PC_4_LOsZasPiel
        {
            get { return m_PC_4_LOsZasPiel; }
        }

        public IPole_Kwota PC_5_KwWypZPieO
        {
            get { return m_PC_5_KwWypZPieO; }
        }

        public IPole_Kwota PC_6_LKwWypZ
        {
            get { return m_PC_6_LKwWypZ; }
        }

        /// <summary>
        /// The two leading D entries are NumberField objects exposed as IPole_Liczba, like the
        /// counts in section C.
        /// </summary>
        public IPole_Liczba PD_1_DniPrzepr
        {
            get { return m_PD_1_DniPrzepr; }
        }

        public IPole_Liczba PD_2_LDniObPr
        {
            get { return m_PD_2_LDniObPr; }
        }

        /// <summary>
        /// Dictionary fields in section D are exposed as IPole_Tekst, the same interface used for
        /// plain text fields, so a caller cannot tell them apart by property type.
        /// </summary>
        public IPole_Tekst PD_3_KodSkl_1
        {
            get { return m_PD_3_KodSkl_1; }
        }

        /// <summary>
        /// The date properties use IPole_DataDDMMRRRR, the one interface in this block that
        /// BlokDDORCA does not use.
        /// </summary>
        public IPole_DataDDMMRRRR PD_4_OkrOd_1
        {
            get { return m_PD_4_OkrOd_1; }
        }

        public IPole_DataDDMMRRRR PD_5_OkrDo_1
        {
            get { return m_PD_5_OkrDo_1; }
        }

        /// <summary>
        /// The amount property closes its group of four, and the next group's dictionary field
        /// follows at the next second argument: 31 here, then 32 for PD_7_KodSkl_2.
        /// </summary>
        public IPole_Kwota PD_6_Kw_RNA_1
        {
            get { return m_PD_6_Kw_RNA_1; }
        }

        public IPole_Tekst PD_7_KodSkl_2
        {
            get { return m_PD_7_KodSkl_2; }
        }

        public IPole_DataDDMMRRRR PD_8_OkrOd_2
        {
            get { return m_PD_8_OkrOd_2; }
        }

        public IPole_DataDDMMRRRR PD_9_OkrDo_2
        {
            get { return m_PD_9_OkrDo_2; }
        }

        public IPole_Kwota PD_10_Kw_RNA_2
        {
            get { return m_PD_10_Kw_RNA_2; }
        }

        public IPole_Tekst PD_11_KodSkl_3
        {
            get { return m_PD_11_KodSkl_3; }
        }

        public IPole_DataDDMMRRRR PD_12_OkrOd_3
        {
            get { return m_PD_12_OkrOd_3; }
        }

        public IPole_DataDDMMRRRR PD_13_OkrDo_3
        {
            get { return m_PD_13_OkrDo_3; }
        }

        public IPole_Kwota PD_14_Kw_RNA_3
        {
            get { return m_PD_14_Kw_RNA_3; }
        }

        public IPole_Tekst PD_15_KodSkl_4
        {
            get { return m_PD_15_KodSkl_4; }
        }

        public IPole_DataDDMMRRRR PD_16_OkrOd_4
        {
            get { return m_PD_16_OkrOd_4; }
        }

        public IPole_DataDDMMRRRR PD_17_OkrDo_4
        {
            get { return m_PD_17_OkrDo_4; }
        }

        public IPole_Kwota PD_18_Kw_RNA_4
        {
            get { return m_PD_18_Kw_RNA_4; }
        }

        public IPole_Tekst PD_19_KodSkl_5
        {
            get { return m_PD_19_KodSkl_5; }
        }

        public IPole_DataDDMMRRRR PD_20_OkrOd_5
        {
            get { return m_PD_20_OkrOd_5; }
        }

        public IPole_DataDDMMRRRR PD_21_OkrDo_5
        {
            get { return m_PD_21_OkrDo_5; }
        }

        public IPole_Kwota PD_22_Kw_RNA_5
        {
            get { return m_PD_22_Kw_RNA_5; }
        }

        public IPole_Tekst PD_23_KodSkl_6
        {
            get { return m_PD_23_KodSkl_6; }
        }

        public IPole_DataDDMMRRRR PD_24_OkrOd_6
        {
            get { return m_PD_24_OkrOd_6; }
        }

        public IPole_DataDDMMRRRR PD_25_OkrDo_6
        {
            get { return m_PD_25_OkrDo_6; }
        }

        public IPole_Kwota PD_26_Kw_RNA_6
        {
            get { return m_PD_26_Kw_RNA_6; }
        }

        public IPole_Tekst PD_27_KodSkl_7
        {
            get { return m_PD_27_KodSkl_7; }
        }

        public IPole_DataDDMMRRRR PD_28_OkrOd_7
        {
            get { return m_PD_28_OkrOd_7; }
        }

        public IPole_DataDDMMRRRR PD_29_OkrDo_7
        {
            get { return m_PD_29_OkrDo_7; }
        }

        public IPole_Kwota PD_30_Kw_RNA_7
        {
            get { return m_PD_30_Kw_RNA_7; }
        }

        public IPole_Tekst PD_31_KodSkl_8
        {
            get { return m_PD_31_KodSkl_8; }
        }

        public IPole_DataDDMMRRRR PD_32_OkrOd_8
        {
            get { return m_PD_32_OkrOd_8; }
        }

        public IPole_DataDDMMRRRR PD_33_OkrDo_8
        {
            get { return m_PD_33_OkrDo_8; }
        }

        public IPole_Kwota PD_34_Kw_RNA_8
        {
            get { return m_PD_34_Kw_RNA_8; }
        }

        public IPole_Tekst PD_35_KodSkl_9
        {
            get { return m_PD_35_KodSkl_9; }
        }

        public IPole_DataDDMMRRRR PD_36_OkrOd_9
        {
            get { return m_PD_36_OkrOd_9; }
        }

        public IPole_DataDDMMRRRR PD_37_OkrDo_9
        {
            get { return m_PD_37_OkrDo_9; }
        }

        public IPole_Kwota PD_38_Kw_RNA_9
        {
            get { return m_PD_38_Kw_RNA_9; }
        }

        public IPole_Tekst PD_39_KodSkl_10
        {
            get { return m_PD_39_KodSkl_10; }
        }

        public IPole_DataDDMMRRRR PD_40_OkrOd_10
        {
            get { return m_PD_40_OkrOd_10; }
        }

        public IPole_DataDDMMRRRR PD_41_OkrDo_10
        {
            get { return m_PD_41_OkrDo_10; }
        }

        public IPole_Kwota PD_42_Kw_RNA_10
        {
            get { return m_PD_42_Kw_RNA_10; }
        }

        /// <summary>
        /// Exposes the only section D field that sits after the ten groups, with section number 43.
        /// Like the per-group amounts, it is typed as IPole_Kwota.
        /// </summary>
        public IPole_Kwota PD_43_SumaKwot
        {
            get { return m_PD_43_SumaKwot; }
        }

        /// <summary>
        /// The status properties return IPole_Tekst like the other text properties, although their
        /// fields lie outside the numbered sections.
        /// </summary>
        public IPole_Tekst PStatusWr
        {
            get { return m_PStatusWr; }
        }

        public IPole_Tekst PStatusPt
        {
            get { return m_PStatusPt; }
        }

        public IPole_Tekst PNrSciezWyl
        {
            get { return m_PNrSciezWyl; }
        }
    }
}
