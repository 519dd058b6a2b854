/*
 * Holds one COM-visible block of type RCA_F_III as a fixed set of 73 field objects, each created
 * once per instance by a field initializer. Each field is reached through a get-only property of
 * IBlokRCA_F_III. A caller builds the block with a symbol, which the constructor stores, together
 * with the block type, on the DaneBloku base. After that, values are read or filled through the
 * field interfaces the getters return. Any behaviour of an individual field lives in its own
 * class. This class only creates the fields with positional constructor arguments, grouped by the
 * letters A to F plus three unlettered entries, and exposes them.
 */
using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

/*
Klasa BlokRCA_F_III realizuje interfejs IBlokRCA_F_III, który zawiera definicję właściwości:
	SurnameField	- 		m_PA_1_Nazwisko
	PA_2_ImiePierw	- 		m_PA_2_ImiePierw
	IdTypeField	- 		m_PA_3_TypId
	PA_4_Identyfik	- 		m_PA_4_Identyfik
	TitleCodeField	- 		m_PB_1_1KodTytUb
	PensionRightField	- 		m_PB_1_2PrDoEm
	PB_1_3StNiep	- 		m_PB_1_3StNiep
	RightInfoField	- 		m_PB_2_InfOPrRPod
	LeftCountField	- 		m_PB_3_1WymCZPrL
	RightCountField	- 		m_PB_3_2WymCZPrM
	BasisEmployeeRetirementField	- 		m_PB_4_PodWymER
	BasisSicknessField	- 		m_PB_5_PodWymCh
	BasisDisabilityField	- 		m_PB_6_PodWymWy
	ContribEmployeeRetirementField	- 		m_PB_7_KwSklEU_r_N
	ContribFarmerRetirementField	- 		m_PB_8_KwSklRU_r_N
	ContribSicknessField	- 		m_PB_9_KwSklCHU_r_N
	ContribDisabilityField	- 		m_PB_10_KwSklWYU_r
	ContribEmployeePensionField	- 		m_PB_11_KwSklEP_r_N
	ContribFarmerPensionField	- 		m_PB_12_KwSklRP_r_N
	ContribSicknessPensionField	- 		m_PB_13_KwSklCHP_r
	ContribDisabilityPensionField	- 		m_PB_14_KwSklWYP_r
	ContribEmployeeBenefitField	- 		m_PB_15_KwSklEBP_r
	ContribFarmerBenefitField	- 		m_PB_16_KwSklRBP_r
	ContribSicknessBenefitField	- 		m_PB_17_KwSklCHBP_r
	ContribDisabilityBenefitField	- 		m_PB_18_KwSklWYBP_r
	PB_19_KwSklEPFRON_r	- 		m_PB_19_KwSklEPFRON_r
	PB_20_KwSklRPFRON_r	- 		m_PB_20_KwSklRPFRON_r
	PB_21_KwSklCHPFRON_r	- 		m_PB_21_KwSklCHPFRON_r
	PB_22_KwSklWYPFRON_r	- 		m_PB_22_KwSklWYPFRON_r
	ContribEmployeeFundField	- 		m_PB_23_KwSklEFK_r
	ContribFarmerFundField	- 		m_PB_24_KwSklRFK_r
	ContribSicknessFundField	- 		m_PB_25_KwSklCHFK_r
	ContribDisabilityFundField	- 		m_PB_26_KwSklWYFK_r
	PB_27_KwObProgE	- 		m_PB_27_KwObProgE
	CapitalPlanField	- 		m_PIII_PPK
	PIII_LACZKWOTASKLAD	- 		m_PIII_LACZKWOTASKLAD
	HealthBasisField	- 		m_PC_1_PodWymZdr
	HealthContribPensionField	- 		m_PC_2_KwSklZP_r
	HealthContribBenefitField	- 		m_PC_3_KwSklZBP_r
	HealthContribSicknessField	- 		m_PC_4_KwSklZU_r
	HealthContribFundField	- 		m_PC_5_KwSklZFK_r
	FamilyBenefitField	- 		m_PD_1_KwWypZRodO
	ParentalBenefitField	- 		m_PD_2_KwWypZWych
	CareBenefitField	- 		m_PD_3_KwWypZPieO
	TotalBenefitField	- 		m_PD_4_LKwWypZ
	PIII_CZYOPODATK_SKALA	- 		m_III_CZYOPODATK_SKALA
	PIII_KWOTADOCHODUMP_SKALA	- 		m_III_KWOTADOCHODUMP_SKALA
	PIII_PODSTWYMSKLZDR_SKALA	- 		m_III_PODSTWYMSKLZDR_SKALA
	PIII_KWOTASKLADKI_SKALA	- 		m_III_KWOTASKLADKI_SKALA
	PIII_CZYOPODATK_LINIOWY	- 		m_III_CZYOPODATK_LINIOWY
	PIII_KWOTADOCHODUMP_LINIOWY	- 		m_III_KWOTADOCHODUMP_LINIOWY
	PIII_PODSTWYMSKLZDR_LINIOWY	- 		m_III_PODSTWYMSKLZDR_LINIOWY
	PIII_KWOTASKLADKI_LINIOWY	- 		m_III_KWOTASKLADKI_LINIOWY
	PIII_CZYOPODATK_KARTA	- 		m_III_CZYOPODATK_KARTA
	PIII_PODSTWYMSKLZDR_KARTA	- 		m_III_PODSTWYMSKLZDR_KARTA
	PIII_KWOTASKLADKI_KARTA	- 		m_III_KWOTASKLADKI_KARTA
	PIII_CZYOPODATK_RYCZALT	- 		m_III_CZYOPODATK_RYCZALT
	PIII_SUMAPRZYCHODOWBRK	- 		m_III_SUMAPRZYCHODOWBRK
	PIII_CZYOPLACANIESKLPRK	- 		m_III_CZYOPLACANIESKLPRK
	PIII_KWOTAPRZYCHODOWURK	- 		m_III_KWOTAPRZYCHODOWURK
	PIII_PODSTWYMSKLZDR_RYCZALT	- 		m_III_PODSTWYMSKLZDR_RYCZALT
	PIII_KWOTASKLADKI_RYCZALT	- 		m_III_KWOTASKLADKI_RYCZALT
	PIII_CZY_BEZ_OPODATK	- 		m_III_CZY_BEZ_OPODATK
	PIII_PODSTWYMSKLZDR_BEZOP	- 		m_III_PODSTWYMSKLZDR_BEZOP
	PIII_KWOTASKLADKI_BEZOP	- 		m_III_KWOTASKLADKI_BEZOP
	SettlementYear	- 		m_III_ROKROZLICZENIASKLZD
	PIII_KWOTAPRZYCHODOWRR	- 		m_III_KWOTAPRZYCHODOWRR
	AnnualContribution	- 		m_III_ROCZNASKLADKA
	PIII_SUMAMIESNALEZSKLADEK	- 		m_III_SUMAMIESNALEZSKLADEK
	PIII_KWOTADODOPLATY	- 		m_III_KWOTADODOPLATY
	P101_StatusWr	- 		m_P101_StatusWr
	P102_StatusPt	- 		m_P102_StatusPt
	DeductionPathField	- 		m_P103_NrSciezWyl

 */
namespace SYVAFEN.KLIENT.WEBWRF11
{
    /// <summary>
    /// The fixed Guid identifies this class to COM, and ComDefaultInterface makes IBlokRCA_F_III
    /// the interface COM clients get by default. Changing the Guid breaks registrations and clients
    /// already bound to it.
    /// </summary>
    [ComVisible(true)]
    [Guid("AC202111-5732-4A28-9CB8-AAC62A000184")]
    [ComDefaultInterface(typeof(IBlokRCA_F_III))]
    public class BlokRCA_F_III : DaneBloku,IBlokRCA_F_III
    {
        #region Pole prywatne

	
	/// <summary>
	/// Fields are declared in the order of their second constructor argument, which runs from 1 to
	/// 67 here. The fourth argument counts positions within the section named by the last argument
	/// and restarts at 1 for each letter: A ends at 4, B at 29, C at 5, D at 4, E at 20 and F at 5.
	/// The first argument differs by field, for example 31 here, 22 for the first name and 11 for
	/// the identifier.
	/// </summary>
	T_LANCUCH_NAZWISKO m_PA_1_Nazwisko = new T_LANCUCH_NAZWISKO(31, 1,0,1,"A");
	
	T_LANCUCH_IMIE m_PA_2_ImiePierw = new T_LANCUCH_IMIE(22, 2,0,2,"A");
	
	T_SLOWNIK m_PA_3_TypId = new T_SLOWNIK(1, 3,0,3,"A");
	
	T_LANCUCH_LICZBYZNAKI m_PA_4_Identyfik = new T_LANCUCH_LICZBYZNAKI(11, 4,0,4,"A");
	
	/// <summary>
	/// These three T_SLOWNIK fields share second argument 5 and fourth argument 1. Only the third
	/// argument (1, 2, 3) tells them apart. Apart from this group and the pair under 7, every field
	/// has third argument 0.
	/// </summary>
	T_SLOWNIK m_PB_1_1KodTytUb = new T_SLOWNIK(4, 5,1,1,"B");
	
	T_SLOWNIK m_PB_1_2PrDoEm = new T_SLOWNIK(1, 5,2,1,"B");
	
	T_SLOWNIK m_PB_1_3StNiep = new T_SLOWNIK(1, 5,3,1,"B");
	
	T_SLOWNIK m_PB_2_InfOPrRPod = new T_SLOWNIK(1, 6,0,2,"B");
	
	/// <summary>
	/// This pair shares second argument 7 and position 3, with third arguments 1 and 2. It is the
	/// only use of T_ULAMEK33 in the block.
	/// </summary>
	T_ULAMEK33 m_PB_3_1WymCZPrL = new T_ULAMEK33(3, 7,1,3,"B");
	
	T_ULAMEK33 m_PB_3_2WymCZPrM = new T_ULAMEK33(3, 7,2,3,"B");
	
	/// <summary>
	/// Among the section B amounts, the three PodWym entries and the combined PIII_LACZKWOTASKLAD
	/// take first argument 8, and the rest take 7. Sections C and D use the same split, with 8 for
	/// the first C entry and the last D entry.
	/// </summary>
	AmountField m_PB_4_PodWymER = new AmountField(8, 8,0,4,"B");
	
	AmountField m_PB_5_PodWymCh = new AmountField(8, 9,0,5,"B");
	
	AmountField m_PB_6_PodWymWy = new AmountField(8, 10,0,6,"B");
	
	AmountField m_PB_7_KwSklEU_r_N = new AmountField(7, 11,0,7,"B");
	
	AmountField m_PB_8_KwSklRU_r_N = new AmountField(7, 12,0,8,"B");
	
	AmountField m_PB_9_KwSklCHU_r_N = new AmountField(7, 13,0,9,"B");
	
	AmountField m_PB_10_KwSklWYU_r = new AmountField(7, 14,0,10,"B");
	
	AmountField m_PB_11_KwSklEP_r_N = new AmountField(7, 15,0,11,"B");
	
	AmountField m_PB_12_KwSklRP_r_N = new AmountField(7, 16,0,12,"B");
	
	AmountField m_PB_13_KwSklCHP_r = new AmountField(7, 17,0,13,"B");
	
	AmountField m_PB_14_KwSklWYP_r = new AmountField(7, 18,0,14,"B");
	
	AmountField m_PB_15_KwSklEBP_r = new AmountField(7, 19,0,15,"B");
	
	AmountField m_PB_16_KwSklRBP_r = new AmountField(7, 20,0,16,"B");
	
	AmountField m_PB_17_KwSklCHBP_r = new AmountField(7, 21,0,17,"B");
	
	AmountField m_PB_18_KwSklWYBP_r = new AmountField(7, 22,0,18,"B");
	
	AmountField m_PB_19_KwSklEPFRON_r = new AmountField(7, 23,0,19,"B");
	
	AmountField m_PB_20_KwSklRPFRON_r = new AmountField(7, 24,0,20,"B");
	
	AmountField m_PB_21_KwSklCHPFRON_r = new AmountField(7, 25,0,21,"B");
	
	AmountField m_PB_22_KwSklWYPFRON_r = new AmountField(7, 26,0,22,"B");
	
	AmountField m_PB_23_KwSklEFK_r = new AmountField(7, 27,0,23,"B");
	
	AmountField m_PB_24_KwSklRFK_r = new AmountField(7, 28,0,24,"B");
	
	AmountField m_PB_25_KwSklCHFK_r = new AmountField(7, 29,0,25,"B");
	
	AmountField m_PB_26_KwSklWYFK_r = new AmountField(7, 30,0,26,"B");
	
	AmountField m_PB_27_KwObProgE = new AmountField(7, 31,0,27,"B");
	
	/// <summary>
	/// m_PIII_PPK continues section B at position 28 despite its PIII prefix. In this class the
	/// name prefix does not follow the letter argument, so read the section from the last argument.
	/// </summary>
	AmountField m_PIII_PPK = new AmountField(7, 32,0,28,"B");
	
	AmountField m_PIII_LACZKWOTASKLAD = new AmountField(8, 33,0,29,"B");
	
	AmountField m_PC_1_PodWymZdr = new AmountField(8, 34,0,1,"C");
	
	AmountField m_PC_2_KwSklZP_r = new AmountField(7, 35,0,2,"C");
	
	AmountField m_PC_3_KwSklZBP_r = new AmountField(7, 36,0,3,"C");
	
	AmountField m_PC_4_KwSklZU_r = new AmountField(7, 37,0,4,"C");
	
	AmountField m_PC_5_KwSklZFK_r = new AmountField(7, 38,0,5,"C");
	
	AmountField m_PD_1_KwWypZRodO = new AmountField(7, 39,0,1,"D");
	
	AmountField m_PD_2_KwWypZWych = new AmountField(7, 40,0,2,"D");
	
	AmountField m_PD_3_KwWypZPieO = new AmountField(7, 41,0,3,"D");
	
	AmountField m_PD_4_LKwWypZ = new AmountField(8, 42,0,4,"D");
	
	/// <summary>
	/// Unlike every other field, the section E fields are public, so other code can reach them
	/// directly as well as through the interface getters. Each taxation variant opens with a
	/// T_LOGICZNE flag with first argument 1, followed by amounts with first argument 10.
	/// </summary>
	public T_LOGICZNE m_III_CZYOPODATK_SKALA = new T_LOGICZNE(1, 43,0,1,"E");
	
	public AmountField m_III_KWOTADOCHODUMP_SKALA = new AmountField(10, 44,0,2,"E");
	
	public AmountField m_III_PODSTWYMSKLZDR_SKALA = new AmountField(10, 45,0,3,"E");
	
	public AmountField m_III_KWOTASKLADKI_SKALA = new AmountField(10, 46,0,4,"E");
	
	public T_LOGICZNE m_III_CZYOPODATK_LINIOWY = new T_LOGICZNE(1, 47,0,5,"E");
	
	public AmountField m_III_KWOTADOCHODUMP_LINIOWY = new AmountField(10, 48,0,6,"E");
	
	public AmountField m_III_PODSTWYMSKLZDR_LINIOWY = new AmountField(10, 49,0,7,"E");
	
	public AmountField m_III_KWOTASKLADKI_LINIOWY = new AmountField(10, 50,0,8,"E");
	
	public T_LOGICZNE m_III_CZYOPODATK_KARTA = new T_LOGICZNE(1, 51,0,9,"E");
	
	public AmountField m_III_PODSTWYMSKLZDR_KARTA = new AmountField(10, 52,0,10,"E");
	
	public AmountField m_III_KWOTASKLADKI_KARTA = new AmountField(10, 53,0,11,"E");
	
	/// <summary>
	/// The ryczalt group holds two flags, at positions 12 and 14, with an amount between them. It
	/// does not match the single-flag-then-amounts shape of the other variants.
	/// </summary>
	public T_LOGICZNE m_III_CZYOPODATK_RYCZALT = new T_LOGICZNE(1, 54,0,12,"E");
	
	public AmountField m_III_SUMAPRZYCHODOWBRK = new AmountField(10, 55,0,13,"E");
	
	public T_LOGICZNE m_III_CZYOPLACANIESKLPRK = new T_LOGICZNE(1, 56,0,14,"E");
	
	public AmountField m_III_KWOTAPRZYCHODOWURK = new AmountField(10, 57,0,15,"E");
	
	public AmountField m_III_PODSTWYMSKLZDR_RYCZALT = new AmountField(10, 58,0,16,"E");
	
	public AmountField m_III_KWOTASKLADKI_RYCZALT = new AmountField(10, 59,0,17,"E");
	
	public T_LOGICZNE m_III_CZY_BEZ_OPODATK = new T_LOGICZNE(1, 60,0,18,"E");
	
	public AmountField m_III_PODSTWYMSKLZDR_BEZOP = new AmountField(10, 61,0,19,"E");
	
	public AmountField m_III_KWOTASKLADKI_BEZOP = new AmountField(10, 62,0,20,"E");
	
	/// <summary>
	/// Section F is private again. It starts with a T_DATA_RRRR field with first argument 4,
	/// followed by four amounts with first argument 11, the largest first argument in the block.
	/// </summary>
	T_DATA_RRRR m_III_ROKROZLICZENIASKLZD = new T_DATA_RRRR(4, 63,0,1,"F");
	
	AmountField m_III_KWOTAPRZYCHODOWRR = new AmountField(11, 64,0,2,"F");
	
	AmountField m_III_ROCZNASKLADKA = new AmountField(11, 65,0,3,"F");
	
	AmountField m_III_SUMAMIESNALEZSKLADEK = new AmountField(11, 66,0,4,"F");
	
	AmountField m_III_KWOTADODOPLATY = new AmountField(11, 67,0,5,"F");
	
	/// <summary>
	/// The last three fields break the pattern. They take second arguments 101, 102 and 103, zero
	/// for the third and fourth arguments and an empty letter argument, and they are the only
	/// UnverifiedTextField instances here.
	/// </summary>
	UnverifiedTextField m_P101_StatusWr = new UnverifiedTextField(1, 101,0,0,"");
	
	UnverifiedTextField m_P102_StatusPt = new UnverifiedTextField(1, 102,0,0,"");
	
	UnverifiedTextField m_P103_NrSciezWyl = new UnverifiedTextField(2, 103,0,0,"");
        #endregion

        /// <summary>
        /// This is the only constructor, so every block needs a symbol. The symbol is stored as
        /// given with no check, so a null value reaches Symbol unchanged. All field initializers
        /// above run before the base constructor and this body, so the fields already exist when
        /// these lines execute.
        /// </summary>
        public BlokRCA_F_III(string i_symbol):base(true)
        {
            Symbol = i_symbol;
            // The block type is fixed by the class and does not depend on the symbol passed in.
            TypBloku = enTypBloku.tbRCA_F_III;
        }

	#region Właściwości interfejsu IBlokRCA_F_III
	
	/// <summary>
	/// Each getter returns the field created at construction, typed as a field interface. There are
	/// no setters, so callers work through the returned interface but cannot swap the field itself.
	/// Getter names mix English names and the fields' own codes, so a search by property name may
	/// not find the matching field.
	/// </summary>
	public IPole_Tekst SurnameField
	{
		get
		{
			return m_PA_1_Nazwisko;
		}
	}
	
	public IPole_Tekst PA_2_ImiePierw
	{
		get
		{
			return m_PA_2_ImiePierw;
		}
	}
	
	/// <summary>
	/// Dictionary fields such as this one are exposed as IPole_Tekst, the same interface as the
	/// name and identifier fields.
	/// </summary>
	public IPole_Tekst IdTypeField
	{
		get
		{
			return m_PA_3_TypId;
		}
	}
	
	public IPole_Tekst PA_4_Identyfik
	{
		get
		{
			return m_PA_4_Identyfik;
		}
	}
	
	public IPole_Tekst TitleCodeField
	{
		get
		{
			return m_PB_1_1KodTytUb;
		}
	}
	
	public IPole_Tekst PensionRightField
	{
		get
		{
			return m_PB_1_2PrDoEm;
		}
	}
	
	public IPole_Tekst PB_1_3StNiep
	{
		get
		{
			return m_PB_1_3StNiep;
		}
	}
	
	public IPole_Tekst RightInfoField
	{
		get
		{
			return m_PB_2_InfOPrRPod;
		}
	}
	
	/// <summary>
	/// LeftCountField and RightCountField expose the two T_ULAMEK33 parts as IPole_Liczba. They are
	/// the only number-typed getters in the block.
	/// </summary>
	public IPole_Liczba LeftCountField
	{
		get
		{
			return m_PB_3_1WymCZPrL;
		}
	}
	
	public IPole_Liczba RightCountField
	{
		get
		{
			return m_PB_3_2WymCZPrM;
		}
	}
	
	/// <summary>
	/// From here through PIII_KWOTADODOPLATY, every AmountField is exposed as IPole_Kwota, whatever
	/// its first constructor argument.
	/// </summary>
	public IPole_Kwota BasisEmployeeRetirementField
	{
		get
		{
			return m_PB_4_PodWymER;
		}
	}
	
	public IPole_Kwota BasisSicknessField
	{
		get
		{
			return m_PB_5_PodWymCh;
		}
	}
	
	public IPole_Kwota BasisDisabilityField
	{
		get
		{
			return m_PB_6_PodWymWy;
		}
	}
	
	public IPole_Kwota ContribEmployeeRetirementField
	{
		get
		{
			return m_PB_7_KwSklEU_r_N;
		}
	}
	
	public IPole_Kwota ContribFarmerRetirementField
	{
		get
		{
			return m_PB_8_KwSklRU_r_N;
		}
	}
	
	public IPole_Kwota ContribSicknessField
	{
		get
		{
			return m_PB_9_KwSklCHU_r_N;
		}
	}
	
	public IPole_Kwota ContribDisabilityField
	{
		get
		{
			return m_PB_10_KwSklWYU_r;
		}
	}
	
	public IPole_Kwota ContribEmployeePensionField
	{
		get
		{
			return m_PB_11_KwSklEP_r_N;
		}
	}
	
	public IPole_Kwota ContribFarmerPensionField
	{
		get
		{
			return m_PB_12_KwSklRP_r_N;
		}
	}
	
	public IPole_Kwota ContribSicknessPensionField
	{
		get
		{
			return m_PB_13_KwSklCHP_r;
		}
	}
	
	public IPole_Kwota ContribDisabilityPensionField
	{
		get
		{
			return m_PB_14_KwSklWYP_r;
		}
	}
	
	public IPole_Kwota ContribEmployeeBenefitField
	{
		get
		{
			return m_PB_15_KwSklEBP_r;
		}
	}
	
	public IPole_Kwota ContribFarmerBenefitField
	{
		get
		{
			return m_PB_16_KwSklRBP_r;
		}
	}
	
	public IPole_Kwota ContribSicknessBenefitField
	{
		get
		{
			return m_PB_17_KwSklCHBP_r;
		}
	}
	
	public IPole_Kwota ContribDisabilityBenefitField
	{
		get
		{
			return m_PB_18_KwSklWYBP_r;
		}
	}
	
	public IPole_Kwota PB_19_KwSklEPFRON_r
	{
		get
		{
			return m_PB_19_KwSklEPFRON_r;
		}
	}
	
	public IPole_Kwota PB_20_KwSklRPFRON_r
	{
		get
		{
			return m_PB_20_KwSklRPFRON_r;
		}
	}
	
	public IPole_Kwota PB_21_KwSklCHPFRON_r
	{
		get
		{
			return m_PB_21_KwSklCHPFRON_r;
		}
	}
	
	public IPole_Kwota PB_22_KwSklWYPFRON_r
	{
		get
		{
			return m_PB_22_KwSklWYPFRON_r;
		}
	}
	
	public IPole_Kwota ContribEmployeeFundField
	{
		get
		{
			return m_PB_23_KwSklEFK_r;
		}
	}
	
	public IPole_Kwota ContribFarmerFundField
	{
		get
		{
			return m_PB_24_KwSklRFK_r;
		}
	}
	
	public IPole_Kwota ContribSicknessFundField
	{
		get
		{
			return m_PB_25_KwSklCHFK_r;
		}
	}
	
	public IPole_Kwota ContribDisabilityFundField
	{
		get
		{
			return m_PB_26_KwSklWYFK_r;
		}
	}
	
	public IPole_Kwota PB_27_KwObProgE
	{
		get
		{
			return m_PB_27_KwObProgE;
		}
	}
	
	/// <summary>
	/// CapitalPlanField returns m_PIII_PPK, the section B amount at position 28.
	/// </summary>
	public IPole_Kwota CapitalPlanField
	{
		get
		{
			return m_PIII_PPK;
		}
	}
	
	public IPole_Kwota PIII_LACZKWOTASKLAD
	{
		get
		{
			return m_PIII_LACZKWOTASKLAD;
		}
	}
	
	public IPole_Kwota HealthBasisField
	{
		get
		{
			return m_PC_1_PodWymZdr;
		}
	}
	
	public IPole_Kwota HealthContribPensionField
	{
		get
		{
			return m_PC_2_KwSklZP_r;
		}
	}
	
	public IPole_Kwota HealthContribBenefitField
	{
		get
		{
			return m_PC_3_KwSklZBP_r;
		}
	}
	
	public IPole_Kwota HealthContribSicknessField
	{
		get
		{
			return m_PC_4_KwSklZU_r;
		}
	}
	
	public IPole_Kwota HealthContribFundField
	{
		get
		{
			return m_PC_5_KwSklZFK_r;
		}
	}
	
	public IPole_Kwota FamilyBenefitField
	{
		get
		{
			return m_PD_1_KwWypZRodO;
		}
	}
	
	public IPole_Kwota ParentalBenefitField
	{
		get
		{
			return m_PD_2_KwWypZWych;
		}
	}
	
	public IPole_Kwota CareBenefitField
	{
		get
		{
			return m_PD_3_KwWypZPieO;
		}
	}
	
	public IPole_Kwota TotalBenefitField
	{
		get
		{
			return m_PD_4_LKwWypZ;
		}
	}
	
	/// <summary>
	/// The six section E flags, at positions 1, 5, 9, 12, 14 and 18, come back as
	/// IPole_WartLogiczna.
	/// </summary>
	public IPole_WartLogiczna PIII_CZYOPODATK_SKALA
	{
		get
		{
			return m_III_CZYOPODATK_SKALA;
		}
	}
	
	public IPole_Kwota PIII_KWOTADOCHODUMP_SKALA
	{
		get
		{
			return m_III_KWOTADOCHODUMP_SKALA;
		}
	}
	
	public IPole_Kwota PIII_PODSTWYMSKLZDR_SKALA
	{
		get
		{
			return m_III_PODSTWYMSKLZDR_SKALA;
		}
	}
	
	public IPole_Kwota PIII_KWOTASKLADKI_SKALA
	{
		get
		{
			return m_III_KWOTASKLADKI_SKALA;
		}
	}
	
	public IPole_WartLogiczna PIII_CZYOPODATK_LINIOWY
	{
		get
		{
			return m_III_CZYOPODATK_LINIOWY;
		}
	}
	
	public IPole_Kwota PIII_KWOTADOCHODUMP_LINIOWY
	{
		get
		{
			return m_III_KWOTADOCHODUMP_LINIOWY;
		}
	}
	
	public IPole_Kwota PIII_PODSTWYMSKLZDR_LINIOWY
	{
		get
		{
			return m_III_PODSTWYMSKLZDR_LINIOWY;
		}
	}
	
	public IPole_Kwota PIII_KWOTASKLADKI_LINIOWY
	{
		get
		{
			return m_III_KWOTASKLADKI_LINIOWY;
		}
	}
	
	public IPole_WartLogiczna PIII_CZYOPODATK_KARTA
	{
		get
		{
			return m_III_CZYOPODATK_KARTA;
		}
	}
	
	public IPole_Kwota PIII_PODSTWYMSKLZDR_KARTA
	{
		get
		{
			return m_III_PODSTWYMSKLZDR_KARTA;
		}
	}
	
	public IPole_Kwota PIII_KWOTASKLADKI_KARTA
	{
		get
		{
			return m_III_KWOTASKLADKI_KARTA;
		}
	}
	
	public IPole_WartLogiczna PIII_CZYOPODATK_RYCZALT
	{
		get
		{
			return m_III_CZYOPODATK_RYCZALT;
		}
	}
	
	public IPole_Kwota PIII_SUMAPRZYCHODOWBRK
	{
		get
		{
			return m_III_SUMAPRZYCHODOWBRK;
		}
	}
	
	public IPole_WartLogiczna PIII_CZYOPLACANIESKLPRK
	{
		get
		{
			return m_III_CZYOPLACANIESKLPRK;
		}
	}
	
	public IPole_Kwota PIII_KWOTAPRZYCHODOWURK
	{
		get
		{
			return m_III_KWOTAPRZYCHODOWURK;
		}
	}
	
	public IPole_Kwota PIII_PODSTWYMSKLZDR_RYCZALT
	{
		get
		{
			return m_III_PODSTWYMSKLZDR_RYCZALT;
		}
	}
	
	public IPole_Kwota PIII_KWOTASKLADKI_RYCZALT
	{
		get
		{
			return m_III_KWOTASKLADKI_RYCZALT;
		}
	}
	
	public IPole_WartLogiczna PIII_CZY_BEZ_OPODATK
	{
		get
		{
			return m_III_CZY_BEZ_OPODATK;
		}
	}
	
	public IPole_Kwota PIII_PODSTWYMSKLZDR_BEZOP
	{
		get
		{
			return m_III_PODSTWYMSKLZDR_BEZOP;
		}
	}
	
	public IPole_Kwota PIII_KWOTASKLADKI_BEZOP
	{
		get
		{
			return m_III_KWOTASKLADKI_BEZOP;
		}
	}
	
	/// <summary>
	/// SettlementYear is the only getter typed IPole_DataRRRR.
	/// </summary>
	public IPole_DataRRRR SettlementYear
	{
		get
		{
			return m_III_ROKROZLICZENIASKLZD;
		}
	}
	
	public IPole_Kwota PIII_KWOTAPRZYCHODOWRR
	{
		get
		{
			return m_III_KWOTAPRZYCHODOWRR;
		}
	}
	
	public IPole_Kwota AnnualContribution
	{
		get
		{
			return m_III_ROCZNASKLADKA;
		}
	}
	
	public IPole_Kwota PIII_SUMAMIESNALEZSKLADEK
	{
		get
		{
			return m_III_SUMAMIESNALEZSKLADEK;
		}
	}
	
	public IPole_Kwota PIII_KWOTADODOPLATY
	{
		get
		{
			return m_III_KWOTADODOPLATY;
		}
	}

	/// <summary>
	/// P101_StatusWr, P102_StatusPt and DeductionPathField expose the UnverifiedTextField entries
	/// numbered 101 to 103 as IPole_Tekst, like the section A text fields.
	/// </summary>
	public IPole_Tekst P101_StatusWr
	{
		get
		{
			return m_P101_StatusWr;
		}
	}	
	public IPole_Tekst P102_StatusPt
	{
		get
		{
			return m_P102_StatusPt;
		}
	}	
	public IPole_Tekst DeductionPathField
	{
		get
		{
			return m_P103_NrSciezWyl;
		}
	}
	#endregion


    }
}
