/*
 * Declares a COM-visible data block that holds a fixed set of typed field objects, grouped by a
 * letter tag from "A" to "F" plus three untagged fields. Each field is handed out through a
 * read-only property typed as a WEBWRF field interface. Every field object is built by its
 * initializer when the block is constructed, so all of them exist before the constructor body sets
 * Symbol and TypBloku. Getters return the stored instance, not a copy, so whatever a caller does
 * through the interface acts on the block's own field object. The class does no calculation or
 * checking of its own.
 */
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.DrameroDeclarations
{
  /// <summary>
  /// COM clients see IBlokRCA_G_III as the default interface, and the fixed Guid gives the class a
  /// stable COM identity. Changing either one alters what existing COM callers bind to.
  /// </summary>
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(IBlokRCA_G_III))]
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.Guid("AC202210-5732-4A28-9CB8-AAC62A000184")]
  public class BlokRCA_G_III : WEBWRF.DaneBloku, IBlokRCA_G_III
  {
    /// <summary>
    /// Each initializer passes four numbers and a letter tag. The second number rises from 1 to 89
    /// through sections A to F. The fourth number restarts at 1 in each new letter group, and in
    /// section A it equals the second. Nothing here renumbers fields, so an inserted or removed
    /// field leaves every later number as written.
    /// </summary>
    T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31, 1, 0, 1, "A");
    T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22, 2, 0, 2, "A");
    /// <summary>
    /// m_PA_3_TypId is the only T_SLOWNIK in section A, and the only field there with first number
    /// 1; its neighbours are text-typed fields.
    /// </summary>
    T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1, 3, 0, 3, "A");
    T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11, 4, 0, 4, "A");
    /// <summary>
    /// The three PB_1 fields share second number 5 and fourth number 1, and differ only in the
    /// third number (1, 2, 3). The PB_3 pair below does the same with second number 7 and fourth
    /// number 3. Every other field in the file has third number 0.
    /// </summary>
    T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4, 5, 1, 1, "B");
    T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1, 5, 2, 1, "B");
    T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1, 5, 3, 1, "B");
    T_SLOWNIK m_PB_2_InfOPrRPod = new T_SLOWNIK(1, 6, 0, 2, "B");
    /// <summary>
    /// Both T_ULAMEK33 fields use first number 3 and share one second number, split only by their
    /// third numbers 1 and 2.
    /// </summary>
    T_ULAMEK33 m_PB_3_1WymCZPrL = new T_ULAMEK33(3, 7, 1, 3, "B");
    T_ULAMEK33 m_PB_3_2WymCZPrM = new T_ULAMEK33(3, 7, 2, 3, "B");
    /// <summary>
    /// Section B amounts use two first-number sizes: 8 for PB_4 to PB_6 and for
    /// m_PIII_LACZKWOTASKLAD, and 7 for every other amount in the group.
    /// </summary>
    AmountField m_PB_4_PodWymER = new AmountField(8, 8, 0, 4, "B");
    AmountField m_PB_5_PodWymCh = new AmountField(8, 9, 0, 5, "B");
    AmountField m_PB_6_PodWymWy = new AmountField(8, 10, 0, 6, "B");
    AmountField m_PB_7_KwSklEU_r_N = new AmountField(7, 11, 0, 7, "B");
    AmountField m_PB_8_KwSklRU_r_N = new AmountField(7, 12, 0, 8, "B");
    AmountField m_PB_9_KwSklCHU_r_N = new AmountField(7, 13, 0, 9, "B");
    AmountField m_PB_10_KwSklWYU_r = new AmountField(7, 14, 0, 10, "B");
    AmountField m_PB_11_KwSklEP_r_N = new AmountField(7, 15, 0, 11, "B");
    AmountField m_PB_12_KwSklRP_r_N = new AmountField(7, 16, 0, 12, "B");
    AmountField m_PB_13_KwSklCHP_r = new AmountField(7, 17, 0, 13, "B");
    AmountField m_PB_14_KwSklWYP_r = new AmountField(7, 18, 0, 14, "B");
    AmountField m_PB_15_KwSklEBP_r = new AmountField(7, 19, 0, 15, "B");
    AmountField m_PB_16_KwSklRBP_r = new AmountField(7, 20, 0, 16, "B");
    AmountField m_PB_17_KwSklCHBP_r = new AmountField(7, 21, 0, 17, "B");
    AmountField m_PB_18_KwSklWYBP_r = new AmountField(7, 22, 0, 18, "B");
    AmountField m_PB_19_KwSklEPFRON_r = new AmountField(7, 23, 0, 19, "B");
    AmountField m_PB_20_KwSklRPFRON_r = new AmountField(7, 24, 0, 20, "B");
    AmountField m_PB_21_KwSklCHPFRON_r = new AmountField(7, 25, 0, 21, "B");
    AmountField m_PB_22_KwSklWYPFRON_r = new AmountField(7, 26, 0, 22, "B");
    AmountField m_PB_23_KwSklEFK_r = new AmountField(7, 27, 0, 23, "B");
    AmountField m_PB_24_KwSklRFK_r = new AmountField(7, 28, 0, 24, "B");
    AmountField m_PB_25_KwSklCHFK_r = new AmountField(7, 29, 0, 25, "B");
    AmountField m_PB_26_KwSklWYFK_r = new AmountField(7, 30, 0, 26, "B");
    AmountField m_PB_27_KwObProgE = new AmountField(7, 31, 0, 27, "B");
    /// <summary>
    /// m_PIII_PPK and m_PIII_LACZKWOTASKLAD carry tag "B" and continue its fourth-number run as 28
    /// and 29. Their PIII prefix does not place them with the PIII fields of sections E and F.
    /// </summary>
    AmountField m_PIII_PPK = new AmountField(7, 32, 0, 28, "B");
    AmountField m_PIII_LACZKWOTASKLAD = new AmountField(8, 33, 0, 29, "B");
    /// <summary>
    /// Section C restarts the fourth number at 1, while the second number keeps counting from 34.
    /// The same happens for D at 39, E at 43 and F at 63.
    /// </summary>
    AmountField m_PC_1_PodWymZdr = new AmountField(8, 34, 0, 1, "C");
    AmountField m_PC_2_KwSklZP_r = new AmountField(7, 35, 0, 2, "C");
    AmountField m_PC_3_KwSklZBP_r = new AmountField(7, 36, 0, 3, "C");
    AmountField m_PC_4_KwSklZU_r = new AmountField(7, 37, 0, 4, "C");
    AmountField m_PC_5_KwSklZFK_r = new AmountField(7, 38, 0, 5, "C");
    /// <summary>
    /// m_PD_4_LKwWypZ uses first number 8, while the other three D amounts use 7. Nothing in this
    /// class adds the other D amounts into it; the block only stores each field object.
    /// </summary>
    AmountField m_PD_1_KwWypZRodO = new AmountField(7, 39, 0, 1, "D");
    AmountField m_PD_2_KwWypZWych = new AmountField(7, 40, 0, 2, "D");
    AmountField m_PD_3_KwWypZPieO = new AmountField(7, 41, 0, 3, "D");
    AmountField m_PD_4_LKwWypZ = new AmountField(8, 42, 0, 4, "D");
    /// <summary>
    /// Section E fields are public, unlike the rest, so outside code can read them directly or
    /// replace the instance. Each getter reads its field at call time, so after a replacement the
    /// getter returns the new object. In this section flags use first number 1 and amounts use 10.
    /// </summary>
    public T_LOGICZNE m_III_CZYOPODATK_SKALA = new T_LOGICZNE(1, 43, 0, 1, "E");
    public AmountField m_III_KWOTADOCHODUMP_SKALA = new AmountField(10, 44, 0, 2, "E");
    public AmountField m_III_PODSTWYMSKLZDR_SKALA = new AmountField(10, 45, 0, 3, "E");
    public AmountField m_III_KWOTASKLADKI_SKALA = new AmountField(10, 46, 0, 4, "E");
    public T_LOGICZNE m_III_CZYOPODATK_LINIOWY = new T_LOGICZNE(1, 47, 0, 5, "E");
    public AmountField m_III_KWOTADOCHODUMP_LINIOWY = new AmountField(10, 48, 0, 6, "E");
    public AmountField m_III_PODSTWYMSKLZDR_LINIOWY = new AmountField(10, 49, 0, 7, "E");
    public AmountField m_III_KWOTASKLADKI_LINIOWY = new AmountField(10, 50, 0, 8, "E");
    public T_LOGICZNE m_III_CZYOPODATK_KARTA = new T_LOGICZNE(1, 51, 0, 9, "E");
    public AmountField m_III_PODSTWYMSKLZDR_KARTA = new AmountField(10, 52, 0, 10, "E");
    public AmountField m_III_KWOTASKLADKI_KARTA = new AmountField(10, 53, 0, 11, "E");
    public T_LOGICZNE m_III_CZYOPODATK_RYCZALT = new T_LOGICZNE(1, 54, 0, 12, "E");
    public AmountField m_III_SUMAPRZYCHODOWBRK = new AmountField(10, 55, 0, 13, "E");
    public T_LOGICZNE m_III_CZYOPLACANIESKLPRK = new T_LOGICZNE(1, 56, 0, 14, "E");
    public AmountField m_III_KWOTAPRZYCHODOWURK = new AmountField(10, 57, 0, 15, "E");
    public AmountField m_III_PODSTWYMSKLZDR_RYCZALT = new AmountField(10, 58, 0, 16, "E");
    public AmountField m_III_KWOTASKLADKI_RYCZALT = new AmountField(10, 59, 0, 17, "E");
    public T_LOGICZNE m_III_CZY_BEZ_OPODATK = new T_LOGICZNE(1, 60, 0, 18, "E");
    public AmountField m_III_PODSTWYMSKLZDR_BEZOP = new AmountField(10, 61, 0, 19, "E");
    public AmountField m_III_KWOTASKLADKI_BEZOP = new AmountField(10, 62, 0, 20, "E");
    /// <summary>
    /// Section F is private again. It holds one T_DATA_RRRR year field with first number 4, flags
    /// with first number 1, and amounts with first number 11.
    /// </summary>
    T_DATA_RRRR m_III_ROK = new T_DATA_RRRR(4, 63, 0, 1, "F");
    T_LOGICZNE m_III_ZMIANA_012022 = new T_LOGICZNE(1, 64, 0, 2, "F");
    T_LOGICZNE m_III_ZMIANA_072022 = new T_LOGICZNE(1, 65, 0, 3, "F");
    T_LOGICZNE m_III_SKALA_JEST = new T_LOGICZNE(1, 66, 0, 4, "F");
    AmountField m_III_SKALA_DOCHOD = new AmountField(11, 67, 0, 5, "F");
    AmountField m_III_SKALA_PODATEK = new AmountField(11, 68, 0, 6, "F");
    AmountField m_III_SKALA_PODSTAWA = new AmountField(11, 69, 0, 7, "F");
    AmountField m_III_SKALA_SKLADKA = new AmountField(11, 70, 0, 8, "F");
    AmountField m_III_SKALA_SUMA_Z_DOK = new AmountField(11, 71, 0, 9, "F");
    AmountField m_III_SKALA_DOPLATA = new AmountField(11, 72, 0, 10, "F");
    AmountField m_III_SKALA_ZWROT = new AmountField(11, 73, 0, 11, "F");
    T_LOGICZNE m_III_LIN_JEST = new T_LOGICZNE(1, 74, 0, 12, "F");
    AmountField m_III_LIN_DOCHOD = new AmountField(11, 75, 0, 13, "F");
    AmountField m_III_LIN_PODSTAWA = new AmountField(11, 76, 0, 14, "F");
    AmountField m_III_LIN_SKLADKA = new AmountField(11, 77, 0, 15, "F");
    AmountField m_III_LIN_SUMA_Z_DOK = new AmountField(11, 78, 0, 16, "F");
    AmountField m_III_LIN_DOPLATA = new AmountField(11, 79, 0, 17, "F");
    AmountField m_III_LIN_ZWROT = new AmountField(11, 80, 0, 18, "F");
    T_LOGICZNE m_III_RYCZ_JEST = new T_LOGICZNE(1, 81, 0, 19, "F");
    AmountField m_III_RYCZ_PRZYCHOD = new AmountField(11, 82, 0, 20, "F");
    AmountField m_III_RYCZ_PODSTAWA = new AmountField(11, 83, 0, 21, "F");
    AmountField m_III_RYCZ_SKLADKA = new AmountField(11, 84, 0, 22, "F");
    AmountField m_III_RYCZ_SUMA_Z_DOK = new AmountField(11, 85, 0, 23, "F");
    AmountField m_III_RYCZ_DOPLATA = new AmountField(11, 86, 0, 24, "F");
    AmountField m_III_RYCZ_ZWROT = new AmountField(11, 87, 0, 25, "F");
    /// <summary>
    /// The two LACZ amounts close section F with fourth numbers 26 and 27 and second numbers 88 and
    /// 89. That is the last value of the 1 to 89 run.
    /// </summary>
    AmountField m_III_LACZ_DOPLATA = new AmountField(11, 88, 0, 26, "F");
    AmountField m_III_LACZ_ZWROT = new AmountField(11, 89, 0, 27, "F");
    /// <summary>
    /// The three untagged fields use an empty tag, fourth number 0 and second numbers 101 to 103,
    /// set apart from the 1 to 89 run above. m_P103_NrSciezWyl is the only one of them with first
    /// number 2.
    /// </summary>
    UnverifiedTextField m_P101_StatusWr = new UnverifiedTextField(1, 101, 0, 0, "");
    UnverifiedTextField m_P102_StatusPt = new UnverifiedTextField(1, 102, 0, 0, "");
    UnverifiedTextField m_P103_NrSciezWyl = new UnverifiedTextField(2, 103, 0, 0, "");

    /// <summary>
    /// C# runs all the field initializers above before the base(true) call, so every field object
    /// already exists while the DaneBloku constructor runs. The body then fills in the block's
    /// identity.
    /// </summary>
    public BlokRCA_G_III(string i_symbol) : base(true)
    {
      // i_symbol is assigned to Symbol without any check here, so a null or empty value goes
      // straight to the base member.
      Symbol = i_symbol;
      // Every instance of this class gets the same block type, tbRCA_G_III, whatever symbol was
      // passed.
      TypBloku = WEBWRF.enTypBloku.tbRCA_G_III;
    }

    /// <summary>
    /// Property names do not always match field names; for example, PartASurname returns
    /// m_PA_1_Nazwisko. When tracing a value, follow the field the getter returns rather than the
    /// property name.
    /// </summary>
    public WEBWRF.IPole_Tekst PartASurname
    {
      get { return m_PA_1_Nazwisko; }
    }
    public WEBWRF.IPole_Tekst PA_2_ImiePierw
    {
      get { return m_PA_2_ImiePierw; }
    }
    /// <summary>
    /// m_PA_3_TypId is a T_SLOWNIK but is exposed as IPole_Tekst, so callers reach it through the
    /// text interface. The T_SLOWNIK fields of section B are handed out the same way.
    /// </summary>
    public WEBWRF.IPole_Tekst PartAIdType
    {
      get { return m_PA_3_TypId; }
    }
    public WEBWRF.IPole_Tekst PA_4_Identyfik
    {
      get { return m_PA_4_Identyfik; }
    }
    public WEBWRF.IPole_Tekst PartBTitleCode
    {
      get { return m_PB_1_1KodTytUb; }
    }
    public WEBWRF.IPole_Tekst PartBEmploymentRight
    {
      get { return m_PB_1_2PrDoEm; }
    }
    public WEBWRF.IPole_Tekst PB_1_3StNiep
    {
      get { return m_PB_1_3StNiep; }
    }
    public WEBWRF.IPole_Tekst PartBInsuranceInfo
    {
      get { return m_PB_2_InfOPrRPod; }
    }
    /// <summary>
    /// The two T_ULAMEK33 fields are exposed as IPole_Liczba, not IPole_Kwota, so callers must use
    /// the number interface for them.
    /// </summary>
    public WEBWRF.IPole_Liczba PartBRequiredTimeL
    {
      get { return m_PB_3_1WymCZPrL; }
    }
    public WEBWRF.IPole_Liczba PartBRequiredTimeM
    {
      get { return m_PB_3_2WymCZPrM; }
    }
    /// <summary>
    /// From here through PartDTotalPaid, every getter exposes an AmountField as IPole_Kwota. The
    /// English property names are the only link to the PB_, PC_ and PD_ field names, so check the
    /// returned field when editing.
    /// </summary>
    public WEBWRF.IPole_Kwota PartBBaseEmployeePension
    {
      get { return m_PB_4_PodWymER; }
    }
    public WEBWRF.IPole_Kwota PartBBaseSickness
    {
      get { return m_PB_5_PodWymCh; }
    }
    public WEBWRF.IPole_Kwota PartBBaseAccident
    {
      get { return m_PB_6_PodWymWy; }
    }
    public WEBWRF.IPole_Kwota PartBContribEmployeePension
    {
      get { return m_PB_7_KwSklEU_r_N; }
    }
    public WEBWRF.IPole_Kwota PartBContribEmployeeDisability
    {
      get { return m_PB_8_KwSklRU_r_N; }
    }
    public WEBWRF.IPole_Kwota PartBContribEmployeeSickness
    {
      get { return m_PB_9_KwSklCHU_r_N; }
    }
    public WEBWRF.IPole_Kwota PartBContribEmployeeAccident
    {
      get { return m_PB_10_KwSklWYU_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribEmployerPension
    {
      get { return m_PB_11_KwSklEP_r_N; }
    }
    public WEBWRF.IPole_Kwota PartBContribEmployerDisability
    {
      get { return m_PB_12_KwSklRP_r_N; }
    }
    public WEBWRF.IPole_Kwota PartBContribEmployerSickness
    {
      get { return m_PB_13_KwSklCHP_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribEmployerAccident
    {
      get { return m_PB_14_KwSklWYP_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribPensionBasic
    {
      get { return m_PB_15_KwSklEBP_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribDisabilityBasic
    {
      get { return m_PB_16_KwSklRBP_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribSicknessBasic
    {
      get { return m_PB_17_KwSklCHBP_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribAccidentBasic
    {
      get { return m_PB_18_KwSklWYBP_r; }
    }
    public WEBWRF.IPole_Kwota PB_19_KwSklEPFRON_r
    {
      get { return m_PB_19_KwSklEPFRON_r; }
    }
    public WEBWRF.IPole_Kwota PB_20_KwSklRPFRON_r
    {
      get { return m_PB_20_KwSklRPFRON_r; }
    }
    public WEBWRF.IPole_Kwota PB_21_KwSklCHPFRON_r
    {
      get { return m_PB_21_KwSklCHPFRON_r; }
    }
    public WEBWRF.IPole_Kwota PB_22_KwSklWYPFRON_r
    {
      get { return m_PB_22_KwSklWYPFRON_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribPensionFund
    {
      get { return m_PB_23_KwSklEFK_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribDisabilityFund
    {
      get { return m_PB_24_KwSklRFK_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribSicknessFund
    {
      get { return m_PB_25_KwSklCHFK_r; }
    }
    public WEBWRF.IPole_Kwota PartBContribAccidentFund
    {
      get { return m_PB_26_KwSklWYFK_r; }
    }
    public WEBWRF.IPole_Kwota PB_27_KwObProgE
    {
      get { return m_PB_27_KwObProgE; }
    }
    /// <summary>
    /// PartIIIEmployeeCapitalPlan returns m_PIII_PPK, which belongs to tag "B", although the
    /// property name starts with PartIII.
    /// </summary>
    public WEBWRF.IPole_Kwota PartIIIEmployeeCapitalPlan
    {
      get { return m_PIII_PPK; }
    }
    public WEBWRF.IPole_Kwota PIII_LACZKWOTASKLAD
    {
      get { return m_PIII_LACZKWOTASKLAD; }
    }
    public WEBWRF.IPole_Kwota PartCBaseHealth
    {
      get { return m_PC_1_PodWymZdr; }
    }
    public WEBWRF.IPole_Kwota PartCContribHealthEmployer
    {
      get { return m_PC_2_KwSklZP_r; }
    }
    public WEBWRF.IPole_Kwota PartCContribHealthBasic
    {
      get { return m_PC_3_KwSklZBP_r; }
    }
    public WEBWRF.IPole_Kwota PartCContribHealthEmployee
    {
      get { return m_PC_4_KwSklZU_r; }
    }
    public WEBWRF.IPole_Kwota PartCContribHealthFund
    {
      get { return m_PC_5_KwSklZFK_r; }
    }
    public WEBWRF.IPole_Kwota PartDPaidParental
    {
      get { return m_PD_1_KwWypZRodO; }
    }
    public WEBWRF.IPole_Kwota PartDPaidChildcare
    {
      get { return m_PD_2_KwWypZWych; }
    }
    public WEBWRF.IPole_Kwota PartDPaidCare
    {
      get { return m_PD_3_KwWypZPieO; }
    }
    public WEBWRF.IPole_Kwota PartDTotalPaid
    {
      get { return m_PD_4_LKwWypZ; }
    }
    /// <summary>
    /// Section E getters switch between IPole_WartLogiczna for the T_LOGICZNE flags and IPole_Kwota
    /// for the amounts. Since the backing fields are public, these getters are not the only way to
    /// reach them.
    /// </summary>
    public WEBWRF.IPole_WartLogiczna PIII_CZYOPODATK_SKALA
    {
      get { return m_III_CZYOPODATK_SKALA; }
    }
    public WEBWRF.IPole_Kwota PIII_KWOTADOCHODUMP_SKALA
    {
      get { return m_III_KWOTADOCHODUMP_SKALA; }
    }
    public WEBWRF.IPole_Kwota PIII_PODSTWYMSKLZDR_SKALA
    {
      get { return m_III_PODSTWYMSKLZDR_SKALA; }
    }
    public WEBWRF.IPole_Kwota PIII_KWOTASKLADKI_SKALA
    {
      get { return m_III_KWOTASKLADKI_SKALA; }
    }
    public WEBWRF.IPole_WartLogiczna PIII_CZYOPODATK_LINIOWY
    {
      get { return m_III_CZYOPODATK_LINIOWY; }
    }
    public WEBWRF.IPole_Kwota PIII_KWOTADOCHODUMP_LINIOWY
    {
      get { return m_III_KWOTADOCHODUMP_LINIOWY; }
    }
    public WEBWRF.IPole_Kwota PIII_PODSTWYMSKLZDR_LINIOWY
    {
      get { return m_III_PODSTWYMSKLZDR_LINIOWY; }
    }
    public WEBWRF.IPole_Kwota PIII_KWOTASKLADKI_LINIOWY
    {
      get { return m_III_KWOTASKLADKI_LINIOWY; }
    }
    public WEBWRF.IPole_WartLogiczna PIII_CZYOPODATK_KARTA
    {
      get { return m_III_CZYOPODATK_KARTA; }
    }
    public WEBWRF.IPole_Kwota PIII_PODSTWYMSKLZDR_KARTA
    {
      get { return m_III_PODSTWYMSKLZDR_KARTA; }
    }
    public WEBWRF.IPole_Kwota PIII_KWOTASKLADKI_KARTA
    {
      get { return m_III_KWOTASKLADKI_KARTA; }
    }
    public WEBWRF.IPole_WartLogiczna PIII_CZYOPODATK_RYCZALT
    {
      get { return m_III_CZYOPODATK_RYCZALT; }
    }
    public WEBWRF.IPole_Kwota PIII_SUMAPRZYCHODOWBRK
    {
      get { return m_III_SUMAPRZYCHODOWBRK; }
    }
    public WEBWRF.IPole_WartLogiczna PIII_CZYOPLACANIESKLPRK
    {
      get { return m_III_CZYOPLACANIESKLPRK; }
    }
    public WEBWRF.IPole_Kwota PIII_KWOTAPRZYCHODOWURK
    {
      get { return m_III_KWOTAPRZYCHODOWURK; }
    }
    public WEBWRF.IPole_Kwota PIII_PODSTWYMSKLZDR_RYCZALT
    {
      get { return m_III_PODSTWYMSKLZDR_RYCZALT; }
    }
    public WEBWRF.IPole_Kwota PIII_KWOTASKLADKI_RYCZALT
    {
      get { return m_III_KWOTASKLADKI_RYCZALT; }
    }
    public WEBWRF.IPole_WartLogiczna PIII_CZY_BEZ_OPODATK
    {
      get { return m_III_CZY_BEZ_OPODATK; }
    }
    public WEBWRF.IPole_Kwota PIII_PODSTWYMSKLZDR_BEZOP
    {
      get { return m_III_PODSTWYMSKLZDR_BEZOP; }
    }
    public WEBWRF.IPole_Kwota PIII_KWOTASKLADKI_BEZOP
    {
      get { return m_III_KWOTASKLADKI_BEZOP; }
    }

    /// <summary>
    /// PartIIIYear exposes the T_DATA_RRRR field through IPole_DataRRRR. The two change getters
    /// after it expose T_LOGICZNE fields through IPole_WartLogiczna.
    /// </summary>
    public WEBWRF.IPole_DataRRRR PartIIIYear { get { return m_III_ROK; } }
    public WEBWRF.IPole_WartLogiczna PartIIIChangeJan2022 { get { return m_III_ZMIANA_012022; } }
    public WEBWRF.IPole_WartLogiczna PartIIIChangeJul2022 { get { return m_III_ZMIANA_072022; } }
    /// <summary>
    /// Section F repeats one shape for SKALA, LIN and RYCZ: a JEST flag, then amount getters ending
    /// in DOPLATA and ZWROT. Only SKALA has a PODATEK field, and RYCZ has PRZYCHOD where the other
    /// two have DOCHOD.
    /// </summary>
    public WEBWRF.IPole_WartLogiczna PIII_SKALA_JEST          { get { return m_III_SKALA_JEST; } }
    public WEBWRF.IPole_Kwota PIII_SKALA_DOCHOD          { get { return m_III_SKALA_DOCHOD; } }
    public WEBWRF.IPole_Kwota PIII_SKALA_PODATEK         { get { return m_III_SKALA_PODATEK; } }
    public WEBWRF.IPole_Kwota PIII_SKALA_PODSTAWA        { get { return m_III_SKALA_PODSTAWA; } }
    public WEBWRF.IPole_Kwota PIII_SKALA_SKLADKA         { get { return m_III_SKALA_SKLADKA; } }
    public WEBWRF.IPole_Kwota PIII_SKALA_SUMA_Z_DOK      { get { return m_III_SKALA_SUMA_Z_DOK; } }
    public WEBWRF.IPole_Kwota PIII_SKALA_DOPLATA         { get { return m_III_SKALA_DOPLATA; } }
    public WEBWRF.IPole_Kwota PIII_SKALA_ZWROT           { get { return m_III_SKALA_ZWROT; } }
    public WEBWRF.IPole_WartLogiczna PIII_LIN_JEST         { get { return m_III_LIN_JEST; } }
    public WEBWRF.IPole_Kwota PIII_LIN_DOCHOD            { get { return m_III_LIN_DOCHOD; } }
    public WEBWRF.IPole_Kwota PIII_LIN_PODSTAWA          { get { return m_III_LIN_PODSTAWA; } }
    public WEBWRF.IPole_Kwota PIII_LIN_SKLADKA           { get { return m_III_LIN_SKLADKA; } }
    public WEBWRF.IPole_Kwota PIII_LIN_SUMA_Z_DOK        { get { return m_III_LIN_SUMA_Z_DOK; } }
    public WEBWRF.IPole_Kwota PIII_LIN_DOPLATA           { get { return m_III_LIN_DOPLATA; } }
    /// <summary>
    /// PartIIIFlatRefund returns m_III_LIN_ZWROT; its name does not follow the PIII_LIN_ pattern of
    /// its neighbours.
    /// </summary>
    public WEBWRF.IPole_Kwota PartIIIFlatRefund          { get { return m_III_LIN_ZWROT; } }
    public WEBWRF.IPole_WartLogiczna PIII_RYCZ_JEST          { get { return m_III_RYCZ_JEST; } }
    public WEBWRF.IPole_Kwota PIII_RYCZ_PRZYCHOD         { get { return m_III_RYCZ_PRZYCHOD; } }
    public WEBWRF.IPole_Kwota PIII_RYCZ_PODSTAWA         { get { return m_III_RYCZ_PODSTAWA; } }
    public WEBWRF.IPole_Kwota PIII_RYCZ_SKLADKA          { get { return m_III_RYCZ_SKLADKA; } }
    public WEBWRF.IPole_Kwota PIII_RYCZ_SUMA_Z_DOK       { get { return m_III_RYCZ_SUMA_Z_DOK; } }
    public WEBWRF.IPole_Kwota PIII_RYCZ_DOPLATA          { get { return m_III_RYCZ_DOPLATA; } }
    /// <summary>
    /// PartIIILumpSumRefund returns m_III_RYCZ_ZWROT. It sits between the RYCZ getters and the two
    /// LACZ getters that close section F.
    /// </summary>
    public WEBWRF.IPole_Kwota PartIIILumpSumRefund       { get { return m_III_RYCZ_ZWROT; } }
    public WEBWRF.IPole_Kwota PIII_LACZ_DOPLATA          { get { return m_III_LACZ_DOPLATA; } }
    public WEBWRF.IPole_Kwota PIII_LACZ_ZWROT            { get { return m_III_LACZ_ZWROT; } }

    /// <summary>
    /// P101_StatusWr and P102_StatusPt are backed by UnverifiedTextField but exposed as
    /// IPole_Tekst, the same interface the section A text fields use.
    /// </summary>
    public WEBWRF.IPole_Tekst P101_StatusWr { get { return m_P101_StatusWr; } }
    public WEBWRF.IPole_Tekst P102_StatusPt { get { return m_P102_StatusPt; } }
    /// <summary>
    /// Field103CalcPathNumber returns m_P103_NrSciezWyl; search by the field name, not the property
    /// name, when tracing it.
    /// </summary>
    public WEBWRF.IPole_Tekst Field103CalcPathNumber { get { return m_P103_NrSciezWyl; } }
  }
}
