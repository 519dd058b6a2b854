using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.WEBWRF7
{
	#region Bloki

	// I. Identyfikator
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000348")]
	public interface IBlokRIA_E_I
	{
		// Pola wyliczone
		T_INTEGER P1_ZNAKI {get;}

		IPole_Tekst P2_KodIdenUrzedu {get;}
		IPole_Tekst P3_NIP {get;}
		IPole_Tekst P4_Regon {get;}
		IPole_Tekst P5_Pesel {get;}
		IPole_Tekst P6_RodzDok {get;}
		IPole_Tekst P7_SeriaNrDok {get;}
		IPole_Tekst P8_Nazwisko {get;}
		IPole_Tekst P9_ImiePierw {get;}
		IPole_DataDDMMRRRR P10_DataUrodz {get;}
		IPole_Tekst P11_NazwaSkr {get;}
	}

	// II. Płatnik
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000353")]
	public interface IBlokRIA_E_II
	{
		// Pola wyliczone
		T_INTEGER PII_ZNAKI {get;}

		IPole_Tekst PII_NIP {get;}
		IPole_Tekst PII_REGON {get;}
		IPole_Tekst PII_PESEL {get;}
		IPole_WartLogiczna PII_PLATNIK {get;}
	}

	// III. Rodzaj obsługi
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000356")]
	public interface IBlokRIA_E_III
	{
		IPole_Slownik_CWartUwagowy PIII_RODZOB {get;}
	}

	// IV. Osoba zgłaszana
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000363")]
	public interface IBlokRIA_E_IV
	{
		// Pola wyliczone
		T_INTEGER PIV_ZNAKI {get;}

		IPole_Tekst PIV_NIP {get;}
		IPole_Tekst PIV_REGON {get;}
		IPole_Tekst PIV_PESEL {get;}
		IPole_Tekst PIV_RODZDOK {get;}
		IPole_Tekst PIV_SERIANRDOK {get;}
		IPole_Tekst PIV_NAZWISKO {get;}
		IPole_Tekst PIV_IMIEPIERW {get;}
		IPole_Tekst PIV_NAZWISKORODOWE {get;}
		IPole_Tekst PIV_IMIMATKI {get;}
		IPole_Tekst PIV_IMIOJCA {get;}
		IPole_DataDDMMRRRR PIV_DATAUROD {get;}
		IPole_Slownik_CWartUwagowy PIV_PLEC {get;}
		IPole_Slownik_CWartUwagowy PIV_OBSTAT {get;}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000370")]
	public interface IBlokRIA_E_IX
	{
		IPole_Slownik_CWartUwagowy PIX_WYKSZTALC {get;}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000372")]
	public interface IBlokRIA_E_V
	{
		IPole_DataRRRR PV_ROKWYPLAT {get;}
		IPole_DataRRRR PV_PRZYZAROK {get;}
		IPole_Kwota PartVGrantAmount {get;}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000374")]
	public interface IBlokRIA_E_VI
	{
		IPole_DataRRRR PVI_ROKWYPLAT {get;}
		IPole_DataRRRR PVI_PRZYZAROK {get;}
		IPole_Kwota PartVIGrantAmount {get;}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000376")]
	public interface IBlokRIA_E_VII
	{
		IPole_DataRRRR PVII_ROKWYPLAT {get;}
		IPole_DataRRRR PVII_PRZYZAROK {get;}
		IPole_Kwota PartVIIGrantAmount {get;}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000378")]
	public interface IBlokRIA_E_VIII
	{
		IPole_DataDDMMRRRR PVIII_OKRESOD {get;}
		IPole_DataDDMMRRRR PartVIIIPeriodTo {get;}
		IPole_Liczba PartVIIIWorkTimeL {get;}
		IPole_Liczba PartVIIIWorkTimeM {get;}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000380")]
	public interface IBlokRIA_E_X
	{
		IPole_WartLogiczna PX_STATUS_PODM {get;}
		IPole_DataDDMMRRRR PX_OKRESOD {get;}
		IPole_DataDDMMRRRR PX_OKRESDO {get;}
		IPole_WartLogiczna PX_PRACAWPELWYM {get;}
		IPole_Liczba PartXWorkTimeL {get;}
		IPole_Liczba PartXWorkTimeM {get;}
		IPole_Tekst PX_KODPRACYSZCHAR {get;}
		IPole_Tekst PartXConditionCode1 {get;}
		IPole_Tekst PX_NAZWASTANSZWAR1 {get;}
		IPole_Tekst PartXChangedConditionName1 {get;}
		IPole_Tekst PartXConditionCode2 {get;}
		IPole_Tekst PX_NAZWASTANSZWAR2 {get;}
		IPole_Tekst PartXChangedConditionName2 {get;}
		IPole_WartLogiczna PX_DEPUTATWEGLOWY {get;}
		IPole_WartLogiczna PX_ZATRUDNAKOLEI {get;}		
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000384")]
	public interface IBlokRIA_E_XI
	{
		IPole_Tekst PXI_KODPRACY {get;}
		IPole_DataDDMMRRRR PXI_OKRESOD {get;}
		IPole_DataDDMMRRRR PXI_OKRESDO {get;}
		IPole_Liczba PartXIWorkTimeL {get;}
		IPole_Liczba PartXIWorkTimeM {get;}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000386")]
	public interface IBlokRIA_E_XII
	{
		IPole_DataDDMMRRRR PXII_DATAWYPELN {get;}
	}
	#endregion

	#region Dokumenty
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000349")]
	public interface IDrameroRiaDocument
	{
		IBlokRIA_E_I SectionOne {get;}
		IBlokRIA_E_II SectionTwo {get;}
		IBlokRIA_E_III SectionThree {get;}
		IBlokRIA_E_IV SectionFour {get;}
		IBlokRIA_E_IX SectionNine {get;}
		IBlokRIA_E_V SectionFive {get;}
		IBlokRIA_E_VI SectionSix {get;}
		IBlokRIA_E_VII SectionSeven {get;}
		IBlokRIA_E_VIII SectionEight {get;}
		IBlokRIA_E_X SectionTen {get;}
		IBlokRIA_E_XI SectionEleven {get;}
		IBlokRIA_E_XII SectionTwelve {get;}
	}
	#endregion

	#region Bloki
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000346")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IBlokRIA_E_I))]
	public class BlokRIA_E_I : DaneBloku, IBlokRIA_E_I
	{
		#region Pola wyliczone
		// Pola wyliczone
		private T_INTEGER m_P1_ZNAKI = new T_INTEGER(1,1,0,0);
		#endregion
		
		/// <summary>
		/// The second constructor argument runs 1, 2, 3… in declaration order across this block,
		/// with ZNAKI taking 1 and the entered fields continuing from 2.
		/// </summary>
		private T_SLOWNIK m_P2_KodIdenUrzedu = new T_SLOWNIK(9,2,0,0,"");
		private NipField m_P3_NIP = new NipField(10,3,0,0,"");
		private T_REGON m_P4_Regon = new T_REGON(14,4,0,0,"");
		private T_PESEL m_P5_Pesel = new T_PESEL(11,5,0,0,"");
		private T_SLOWNIK m_P6_RodzDok = new T_SLOWNIK(1,6,0,0,"");
		private T_LANCUCH_LICZBYZNAKI m_P7_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9,7,0,0,"");
		private T_LANCUCH_NAZWISKO m_P8_Nazwisko = new T_LANCUCH_NAZWISKO(31,8,0,0,"");
		private T_LANCUCH_IMIE m_P9_ImiePierw = new T_LANCUCH_IMIE(22,9,0,0,"");
		private T_DATA_DDMMRRRR m_P10_DataUrodz = new T_DATA_DDMMRRRR(8,10,0,0,"");
		private T_LANCUCH_NAZWASKROCONA m_P11_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31, 11,0,0,"");
		/// <summary>
		/// Every Blok constructor stores the symbol and the block type; DrameroRiaDocument passes the
		/// Roman numeral of the section as the symbol.
		/// </summary>
		public BlokRIA_E_I(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_I;
		}
		/// <summary>
		/// Each getter returns the same field instance on every call, so a COM client writes into
		/// the block's own field and the value stays with the document.
		/// </summary>
		public T_INTEGER P1_ZNAKI {get{return m_P1_ZNAKI;}}
		public IPole_Tekst P2_KodIdenUrzedu {get{return m_P2_KodIdenUrzedu;}}
		/// <summary>
		/// The property is typed as IPole_Tekst while the field is a NipField, so callers see only
		/// the text interface and not the field's own members.
		/// </summary>
		public IPole_Tekst P3_NIP {get{return m_P3_NIP;}}
		public IPole_Tekst P4_Regon {get{return m_P4_Regon;}}
		public IPole_Tekst P5_Pesel {get{return m_P5_Pesel;}}
		public IPole_Tekst P6_RodzDok {get{return m_P6_RodzDok;}}
		public IPole_Tekst P7_SeriaNrDok {get{return m_P7_SeriaNrDok;}}
		public IPole_Tekst P8_Nazwisko {get{return m_P8_Nazwisko;}}
		public IPole_Tekst P9_ImiePierw {get{return m_P9_ImiePierw;}}
		public IPole_DataDDMMRRRR P10_DataUrodz {get{return m_P10_DataUrodz;}}
		public IPole_Tekst P11_NazwaSkr {get{return m_P11_NazwaSkr;}}
	}

	// II. Płatnik
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000352")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IBlokRIA_E_II))]
	public class BlokRIA_E_II : DaneBloku, IBlokRIA_E_II
	{
		#region Pola wyliczone
		// Pola wyliczone
		private T_INTEGER m_PII_ZNAKI = new T_INTEGER(1,1,0,0);
		#endregion
		
		private NipField m_PII_NIP = new NipField(10,2,0,0,"");
		private T_REGON m_PII_REGON = new T_REGON(14,3,0,0,"");
		private T_PESEL m_PII_PESEL = new T_PESEL(11,4,0,0,"");
		private T_LOGICZNE m_PII_PLATNIK = new T_LOGICZNE(1,5,0,0,"");
		public BlokRIA_E_II(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_II;
		}
		public T_INTEGER PII_ZNAKI {get{return m_PII_ZNAKI;}}
		public IPole_Tekst PII_NIP {get{return m_PII_NIP;}}
		public IPole_Tekst PII_REGON {get{return m_PII_REGON;}}
		public IPole_Tekst PII_PESEL {get{return m_PII_PESEL;}}
		public IPole_WartLogiczna PII_PLATNIK {get{return m_PII_PLATNIK;}}
	}

	// III. Rodzaj obsługi
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000355")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IBlokRIA_E_III))]
	public class BlokRIA_E_III : DaneBloku, IBlokRIA_E_III
	{
		/// <summary>
		/// Unlike most fields in this file, this one is built with four arguments and no trailing
		/// string.
		/// </summary>
		private T_SLOWNIK_CWARTUWAGOWY m_PIII_RODZOB = new T_SLOWNIK_CWARTUWAGOWY(19,1,0,0);
		public BlokRIA_E_III(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_III;
		}
		public IPole_Slownik_CWartUwagowy PIII_RODZOB {get{return m_PIII_RODZOB;}}
	}

	// IV. Osoba zgłaszana
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000362")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IBlokRIA_E_IV))]
	public class BlokRIA_E_IV : DaneBloku, IBlokRIA_E_IV
	{
		#region Pola wyliczone
		// Pola wyliczone
		private T_INTEGER m_PIV_ZNAKI = new T_INTEGER(1,1,0,0);
		#endregion
		private NipField m_PIV_NIP = new NipField(10,2,0,0,"");
		private T_REGON m_PIV_REGON = new T_REGON(14,3,0,0,"");
		private T_PESEL m_PIV_PESEL = new T_PESEL(11,4,0,0,"");
		private T_SLOWNIK m_PIV_RODZDOK = new T_SLOWNIK(1,5,0,0,"");
		private T_LANCUCH_LICZBYZNAKI m_PIV_SERIANRDOK= new T_LANCUCH_LICZBYZNAKI(9,6,0,0,"");
		private T_LANCUCH_NAZWISKO m_PIV_NAZWISKO= new T_LANCUCH_NAZWISKO(31,7,0,0,"");
		private T_LANCUCH_IMIE m_PIV_IMIEPIERW= new T_LANCUCH_IMIE(22,8,0,0,"");
		private T_LANCUCH_NAZWISKO m_PIV_NAZWISKORODOWE= new T_LANCUCH_NAZWISKO(31,9,0,0,"");
		private T_LANCUCH_IMIE m_PIV_IMIMATKI= new T_LANCUCH_IMIE(22,10,0,0,"");
		private T_LANCUCH_IMIE m_PIV_IMIOJCA= new T_LANCUCH_IMIE(22,11,0,0,"");
		private T_DATA_DDMMRRRR m_PIV_DATAUROD= new T_DATA_DDMMRRRR(8,12,0,0,"");
		/// <summary>
		/// Sex and the status code use the dictionary field with a remarks value, not the plain
		/// T_SLOWNIK used for the document type above.
		/// </summary>
		private T_SLOWNIK_CWARTUWAGOWY m_PIV_PLEC= new T_SLOWNIK_CWARTUWAGOWY(1,13,0,0);
		private T_SLOWNIK_CWARTUWAGOWY m_PIV_OBSTAT = new T_SLOWNIK_CWARTUWAGOWY(3,14,0,0);
		public BlokRIA_E_IV(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_IV;
		}
		public T_INTEGER PIV_ZNAKI {get{return m_PIV_ZNAKI;}}
		public IPole_Tekst PIV_NIP {get{return m_PIV_NIP;}}
		public IPole_Tekst PIV_REGON {get{return m_PIV_REGON;}}
		public IPole_Tekst PIV_PESEL {get{return m_PIV_PESEL;}}
		public IPole_Tekst PIV_RODZDOK {get{return m_PIV_RODZDOK;}}
		public IPole_Tekst PIV_SERIANRDOK {get{return m_PIV_SERIANRDOK;}}
		public IPole_Tekst PIV_NAZWISKO {get{return m_PIV_NAZWISKO;}}
		public IPole_Tekst PIV_IMIEPIERW {get{return m_PIV_IMIEPIERW;}}
		public IPole_Tekst PIV_NAZWISKORODOWE {get{return m_PIV_NAZWISKORODOWE;}}
		public IPole_Tekst PIV_IMIMATKI {get{return m_PIV_IMIMATKI;}}
		public IPole_Tekst PIV_IMIOJCA {get{return m_PIV_IMIOJCA;}}
		public IPole_DataDDMMRRRR PIV_DATAUROD {get{return m_PIV_DATAUROD;}}
		public IPole_Slownik_CWartUwagowy PIV_PLEC {get{return m_PIV_PLEC;}}
		public IPole_Slownik_CWartUwagowy PIV_OBSTAT {get{return m_PIV_OBSTAT;}}
	}

	/// <summary>
	/// Section IX sits between IV and V in this file, in the document interface and in the
	/// constructor; the Section properties keep that order.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A00036F")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IBlokRIA_E_IX))]
	public class BlokRIA_E_IX : DaneBloku, IBlokRIA_E_IX
	{
		private T_SLOWNIK_CWARTUWAGOWY m_PIX_WYKSZTALC = new T_SLOWNIK_CWARTUWAGOWY(1,1,0,0);
		public BlokRIA_E_IX(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_IX;
		}
		public IPole_Slownik_CWartUwagowy PIX_WYKSZTALC {get{return m_PIX_WYKSZTALC;}}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000371")]
	[ComDefaultInterface(typeof(IBlokRIA_E_V))]
	public class BlokRIA_E_V : DaneBloku, IBlokRIA_E_V
	{
		private T_DATA_RRRR m_PV_ROKWYPLAT = new T_DATA_RRRR(4,1,0,0,"");
		private T_DATA_RRRR m_PV_PRZYZAROK = new T_DATA_RRRR(4,2,0,0,"");
		private AmountField m_PV_KWOTAPRZY = new AmountField(17,3,0,0,"");
		public BlokRIA_E_V(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_V;
		}
		public IPole_DataRRRR PV_ROKWYPLAT {get{return m_PV_ROKWYPLAT;}}
		public IPole_DataRRRR PV_PRZYZAROK {get{return m_PV_PRZYZAROK;}}
		public IPole_Kwota PartVGrantAmount {get{return m_PV_KWOTAPRZY;}}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000373")]
	[ComDefaultInterface(typeof(IBlokRIA_E_VI))]
	public class BlokRIA_E_VI : DaneBloku, IBlokRIA_E_VI
	{
		private T_DATA_RRRR m_PVI_ROKWYPLAT = new T_DATA_RRRR(4,1,0,0,"");
		private T_DATA_RRRR m_PVI_PRZYZAROK = new T_DATA_RRRR(4,2,0,0,"");
		private AmountField m_PVI_KWOTAPRZY = new AmountField(17,3,0,0,"");
		public BlokRIA_E_VI(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_VI;
		}
		public IPole_DataRRRR PVI_ROKWYPLAT {get{return m_PVI_ROKWYPLAT;}}
		public IPole_DataRRRR PVI_PRZYZAROK {get{return m_PVI_PRZYZAROK;}}
		public IPole_Kwota PartVIGrantAmount {get{return m_PVI_KWOTAPRZY;}}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000375")]
	[ComDefaultInterface(typeof(IBlokRIA_E_VII))]
	public class BlokRIA_E_VII : DaneBloku, IBlokRIA_E_VII
	{
		private T_DATA_RRRR m_PVII_ROKWYPLAT = new T_DATA_RRRR(4,1,0,0,"");
		private T_DATA_RRRR m_PVII_PRZYZAROK = new T_DATA_RRRR(4,2,0,0,"");
		private AmountField m_PVII_KWOTAPRZY = new AmountField(17,3,0,0,"");
		public BlokRIA_E_VII(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_VII;
		}
		public IPole_DataRRRR PVII_ROKWYPLAT {get{return m_PVII_ROKWYPLAT;}}
		public IPole_DataRRRR PVII_PRZYZAROK {get{return m_PVII_PRZYZAROK;}}
		public IPole_Kwota PartVIIGrantAmount {get{return m_PVII_KWOTAPRZY;}}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000377")]
	[ComDefaultInterface(typeof(IBlokRIA_E_VIII))]
	public class BlokRIA_E_VIII : DaneBloku, IBlokRIA_E_VIII
	{
		private T_DATA_DDMMRRRR m_PVIII_OKRESOD = new T_DATA_DDMMRRRR(8,1,0,0,"");
		private T_DATA_DDMMRRRR m_PVIII_OKRESDO = new T_DATA_DDMMRRRR(8,2,0,0,"");
		/// <summary>
		/// Both work-time parts share the same second argument and differ only in the third (1 and
		/// 2). They form one pair exposed as WorkTimeL and WorkTimeM.
		/// </summary>
		private NumberField m_PVIII_LWYMCZASUPR = new NumberField(3,3,1,0,"");
		private NumberField m_PVIII_MWYMCZASUPR = new NumberField(3,3,2,0,"");
		public BlokRIA_E_VIII(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_VIII;
		}
		public IPole_DataDDMMRRRR PVIII_OKRESOD {get{return m_PVIII_OKRESOD;}}
		public IPole_DataDDMMRRRR PartVIIIPeriodTo {get{return m_PVIII_OKRESDO;}}
		public IPole_Liczba PartVIIIWorkTimeL {get{return m_PVIII_LWYMCZASUPR;}}
		public IPole_Liczba PartVIIIWorkTimeM {get{return m_PVIII_MWYMCZASUPR;}}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000379")]
	[ComDefaultInterface(typeof(IBlokRIA_E_X))]
	public class BlokRIA_E_X : DaneBloku, IBlokRIA_E_X
	{
		private T_LOGICZNE m_PX_STATUS_PODM = new T_LOGICZNE(1,1,0,0,"");
		private T_DATA_DDMMRRRR m_PX_OKRESOD = new T_DATA_DDMMRRRR(8,2,0,0,"");
		private T_DATA_DDMMRRRR m_PX_OKRESDO = new T_DATA_DDMMRRRR(8,3,0,0,"");
		private T_LOGICZNE m_PX_PRACAWPELWYM= new T_LOGICZNE(1,4,0,0,"");
		/// <summary>
		/// The two work-time parts share second argument 5 and differ only in the third (1 and 2),
		/// as in section VIII.
		/// </summary>
		private NumberField m_PX_LWYMCZASUPRACY= new NumberField(3,5,1,0,"");
		private NumberField m_PX_MWYMCZASUPRACY= new NumberField(3,5,2,0,"");
		private T_SLOWNIK m_PX_KODPRACYSZCHAR= new T_SLOWNIK(3,6,0,0,"");
		/// <summary>
		/// The two condition groups repeat the same shape: a code from T_SLOWNIK, then two
		/// 36-character-wide general text fields.
		/// </summary>
		private T_SLOWNIK m_PX_KODPRACYSZWAR1 = new T_SLOWNIK(3,7,0,0,"");
		private T_LANCUCH_OGOLNY m_PX_NAZWASTANSZWAR1= new T_LANCUCH_OGOLNY(36,8,0,0,"");
		private T_LANCUCH_OGOLNY m_PX_ZMNAZWASTANSZWAR1= new T_LANCUCH_OGOLNY(36,9,0,0,"");
		private T_SLOWNIK m_PX_KODPRACYSZWAR2= new T_SLOWNIK(3,10,0,0,"");
		private T_LANCUCH_OGOLNY m_PX_NAZWASTANSZWAR2= new T_LANCUCH_OGOLNY(36,11,0,0,"");
		private T_LANCUCH_OGOLNY m_PX_ZMNAZWASTANSZWAR2= new T_LANCUCH_OGOLNY(36,12,0,0,"");
		private T_LOGICZNE m_PX_DEPUTATWEGLOWY= new T_LOGICZNE(1,13,0,0,"");
		private T_LOGICZNE m_PX_ZATRUDNAKOLEI= new T_LOGICZNE(1,14,0,0,"");

		public BlokRIA_E_X(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_X;
		}
		public IPole_WartLogiczna PX_STATUS_PODM{get{return m_PX_STATUS_PODM;}}
		public IPole_DataDDMMRRRR PX_OKRESOD{get{return m_PX_OKRESOD;}}
		public IPole_DataDDMMRRRR PX_OKRESDO{get{return m_PX_OKRESDO;}}
		public IPole_WartLogiczna PX_PRACAWPELWYM{get{return m_PX_PRACAWPELWYM;}}
		public IPole_Liczba PartXWorkTimeL{get{return m_PX_LWYMCZASUPRACY;}}
		public IPole_Liczba PartXWorkTimeM{get{return m_PX_MWYMCZASUPRACY;}}
		public IPole_Tekst PX_KODPRACYSZCHAR{get{return m_PX_KODPRACYSZCHAR;}}
		public IPole_Tekst PartXConditionCode1{get{return m_PX_KODPRACYSZWAR1;}}
		public IPole_Tekst PX_NAZWASTANSZWAR1{get{return m_PX_NAZWASTANSZWAR1;}}
		public IPole_Tekst PartXChangedConditionName1{get{return m_PX_ZMNAZWASTANSZWAR1;}}
		public IPole_Tekst PartXConditionCode2{get{return m_PX_KODPRACYSZWAR2;}}
		public IPole_Tekst PX_NAZWASTANSZWAR2{get{return m_PX_NAZWASTANSZWAR2;}}
		public IPole_Tekst PartXChangedConditionName2{get{return m_PX_ZMNAZWASTANSZWAR2;}}
		public IPole_WartLogiczna PX_DEPUTATWEGLOWY{get{return m_PX_DEPUTATWEGLOWY;}}
		public IPole_WartLogiczna PX_ZATRUDNAKOLEI{get{return m_PX_ZATRUDNAKOLEI;}}		
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000383")]
	[ComDefaultInterface(typeof(IBlokRIA_E_XI))]
	public class BlokRIA_E_XI : DaneBloku, IBlokRIA_E_XI
	{
		private T_SLOWNIK m_PXI_KODPRACY= new T_SLOWNIK(3,1,0,0,"");
		private T_DATA_DDMMRRRR m_PXI_OKRESOD= new T_DATA_DDMMRRRR(8,2,0,0,"");
		private T_DATA_DDMMRRRR m_PXI_OKRESDO= new T_DATA_DDMMRRRR(8,3,0,0,"");
		private NumberField m_PXI_LWYMCZASUPRACY= new NumberField(3,4,1,0,"");
		private NumberField m_PXI_MWYMCZASUPRACY= new NumberField(3,4,2,0,"");

		public BlokRIA_E_XI(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_XI;
		}
		public IPole_Tekst PXI_KODPRACY{get{return m_PXI_KODPRACY;}}
		public IPole_DataDDMMRRRR PXI_OKRESOD{get{return m_PXI_OKRESOD;}}
		public IPole_DataDDMMRRRR PXI_OKRESDO{get{return m_PXI_OKRESDO;}}
		public IPole_Liczba PartXIWorkTimeL{get{return m_PXI_LWYMCZASUPRACY;}}
		public IPole_Liczba PartXIWorkTimeM{get{return m_PXI_MWYMCZASUPRACY;}}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000385")]
	[ComDefaultInterface(typeof(IBlokRIA_E_XII))]
	public class BlokRIA_E_XII : DaneBloku, IBlokRIA_E_XII
	{
		private T_DATA_DDMMRRRR m_PXII_DATAWYPELN= new T_DATA_DDMMRRRR(8,1,0,0,"");
		public BlokRIA_E_XII(string i_symbol):base(false)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_XII;
		}
		public IPole_DataDDMMRRRR PXII_DATAWYPELN{get{return m_PXII_DATAWYPELN;}}
	}
	#endregion

	#region Dokumenty
	/// <summary>
	/// Builds the DRAMERO RIA document with all twelve sections created once in the constructor. The
	/// fields hold references that never change afterwards, so the Section getters never return
	/// null.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000347")]
	[ComDefaultInterface(typeof(IDrameroRiaDocument))]
	public class DrameroRiaDocument : Dokument, IDrameroRiaDocument
	{
		private BlokRIA_E_I m_I;
		private BlokRIA_E_II m_II;
		private BlokRIA_E_III m_III;
		private BlokRIA_E_IV m_IV;
		private BlokRIA_E_IX m_IX;
		private BlokRIA_E_V m_V;
		private BlokRIA_E_VI m_VI;
		private BlokRIA_E_VII m_VII;
		private BlokRIA_E_VIII m_VIII;
		private BlokRIA_E_X m_X;
		private BlokRIA_E_XI m_XI;
		private BlokRIA_E_XII m_XII;

		/// <summary>
		/// Sets the document type first, then creates each block and points it back to this
		/// document before the fields are gathered.
		/// </summary>
		public DrameroRiaDocument()
		{
			this.Typ = enTypDokumentu.tdZUSRIA_E;
			
			this.m_I = new BlokRIA_E_I("I");
			// Each block gets its parent set right after creation, so every block is linked before
			// ZbierzPolaDokumentu runs.
			this.m_I.ParentDocument = this;
			
			this.m_II = new BlokRIA_E_II("II");
			this.m_II.ParentDocument = this;
			
			this.m_III = new BlokRIA_E_III("III");
			this.m_III.ParentDocument = this;

			this.m_IV = new BlokRIA_E_IV("IV");
			this.m_IV.ParentDocument = this;

			this.m_IX = new BlokRIA_E_IX("IX");
			this.m_IX.ParentDocument = this;

			this.m_V = new BlokRIA_E_V("V");
			this.m_V.ParentDocument = this;

			this.m_VI = new BlokRIA_E_VI("VI");
			this.m_VI.ParentDocument = this;

			this.m_VII = new BlokRIA_E_VII("VII");
			this.m_VII.ParentDocument = this;

			this.m_VIII = new BlokRIA_E_VIII("VIII");
			this.m_VIII.ParentDocument = this;

			this.m_X = new BlokRIA_E_X("X");
			this.m_X.ParentDocument = this;

			this.m_XI = new BlokRIA_E_XI("XI");
			this.m_XI.ParentDocument = this;

			this.m_XII = new BlokRIA_E_XII("XII");
			this.m_XII.ParentDocument = this;
			// Must stay last: it is given this document once every block field is assigned. A
			// block created after this call would not be covered by it.
			ZbierzPolaDokumentu(this);
		}
		/// <summary>
		/// The Section names follow the section numbers, not the order of the fields; SectionNine
		/// returns m_IX, which is built between IV and V.
		/// </summary>
		public IBlokRIA_E_I SectionOne {get{return m_I;}}
		public IBlokRIA_E_II SectionTwo {get{return m_II;}}
		public IBlokRIA_E_III SectionThree {get{return m_III;}}
		public IBlokRIA_E_IV SectionFour {get{return m_IV;}}
		public IBlokRIA_E_IX SectionNine {get{return m_IX;}}
		public IBlokRIA_E_V SectionFive {get{return m_V;}}
		public IBlokRIA_E_VI SectionSix {get{return m_VI;}}
		public IBlokRIA_E_VII SectionSeven {get{return m_VII;}}
		public IBlokRIA_E_VIII SectionEight {get{return m_VIII;}}
		public IBlokRIA_E_X SectionTen {get{return m_X;}}
		public IBlokRIA_E_XI SectionEleven {get{return m_XI;}}
		public IBlokRIA_E_XII SectionTwelve {get{return m_XII;}}
	}
	#endregion
}
