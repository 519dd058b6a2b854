/*
 * Declares the COM interface of one document form and of the block for its third section. The
 * block is a flat list of field objects grouped by name prefix, PA, PB, PIII, PC, PD and P10x,
 * mixing text, number and amount types. The document combines blocks from the WEBWRF namespace
 * with this block under mixed naming styles.
 */
namespace SYVAFEN.KLIENT.WEBWRF.DrameroFormsSet3
{
	using SYVAFEN.KLIENT.WEBWRF;
	using System.Runtime.InteropServices;
	/// <summary>
	/// The Guid is the COM identity, and member order sets the COM vtable slots. Inserting,
	/// removing or reordering members breaks early-bound clients compiled against the current
	/// layout.
	/// </summary>
	[Guid("AC202003-5732-4A28-9CB8-AAC62A000185")]
	[ComVisible(true)]
	public interface IBlokRCA_E_III
	{
		SYVAFEN.KLIENT.WEBWRF.IDokument ParentDocument { get; set; }
		/// <summary>
		/// long and Int64 are the same System.Int64 type, so this matches the Id of the other block
		/// interfaces over COM.
		/// </summary>
		long Id { get; set; }
		/// <summary>
		/// PA group: four text fields for a surname, a first name, an identifier type and the
		/// identifier.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PA_1_Nazwisko { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PA_2_ImiePierw { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PA_3_TypId { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PA_4_Identyfik { get; }
		/// <summary>
		/// The PB group opens with three code fields and an information field, all held as text
		/// rather than numbers.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PB_1_1KodTytUb { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PB_1_2PrDoEm { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PB_1_3StNiep { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PB_2_InfOPrRPod { get; }
		/// <summary>
		/// Two number fields, typed IPole_Liczba rather than IPole_Kwota, which the rest of PB
		/// uses.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_Liczba PB_3_1WymCZPrL { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Liczba PB_3_2WymCZPrM { get; }
		/// <summary>
		/// Amount fields from PB_4 through PB_27 follow in order.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_4_PodWymER { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_5_PodWymCh { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_6_PodWymWy { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_7_KwSklEU_r_N { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_8_KwSklRU_r_N { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_9_KwSklCHU_r_N { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_10_KwSklWYU_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_11_KwSklEP_r_N { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_12_KwSklRP_r_N { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_13_KwSklCHP_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_14_KwSklWYP_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_15_KwSklEBP_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_16_KwSklRBP_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_17_KwSklCHBP_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_18_KwSklWYBP_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_19_KwSklEPFRON_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_20_KwSklRPFRON_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_21_KwSklCHPFRON_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_22_KwSklWYPFRON_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_23_KwSklEFK_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_24_KwSklRFK_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_25_KwSklCHFK_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_26_KwSklWYFK_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PB_27_KwObProgE { get; }
		/// <summary>
		/// These two PIII-prefixed amounts sit between the PB and PC groups. Their position here,
		/// not their prefix, fixes their vtable slots.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PPK { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_LACZKWOTASKLAD { get; }
		/// <summary>
		/// The PC group has five amount fields, and the PD group that follows has four.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PC_1_PodWymZdr { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PC_2_KwSklZP_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PC_3_KwSklZBP_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PC_4_KwSklZU_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PC_5_KwSklZFK_r { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PD_1_KwWypZRodO { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PD_2_KwWypZWych { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PD_3_KwWypZPieO { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PD_4_LKwWypZ { get; }
		/// <summary>
		/// Three text fields close the block.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst P101_StatusWr { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst P102_StatusPt { get; }
		SYVAFEN.KLIENT.WEBWRF.IPole_Tekst P103_NrSciezWyl { get; }

	}
	[Guid("AC202003-5732-4A28-9CB8-AAC62A000537")]
	[ComVisible(true)]
	public interface IDrameroRcaDocument
	{
		/// <summary>
		/// The document has no ParentDocument. Only its blocks point back to it.
		/// </summary>
		long Id { get; set; }
		bool WeryfikujWielokrotny { get; set; }
		/// <summary>
		/// Property names are what late-bound COM clients call by name, so renaming I_D_DORCA or
		/// SectionEight breaks such scripts.
		/// </summary>
		SYVAFEN.KLIENT.WEBWRF.IBlokD_DORCA I_D_DORCA { get; }
		SYVAFEN.KLIENT.WEBWRF.IBlokD_DIPL II_D_DIPL { get; }
		IBlokRCA_E_III SectionThree { get; }
		SYVAFEN.KLIENT.WEBWRF.IBlokD_OPLR V_D_OPLR { get; }
		SYVAFEN.KLIENT.WEBWRF.IBlokD_STS SectionEight { get; }

	}

}
