using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Address block whose nine fields are created once per instance by the field initializers
	/// below and handed out through get-only properties typed as IPole_* interfaces. ComVisible and
	/// ComDefaultInterface expose the class to COM with IBlokD_ADKB as its default interface. The
	/// Guid fixes the class identity that COM clients bind to, so changing it breaks existing
	/// registrations.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_ADKB))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000162")]
	[ComVisible(true)]
	public class BlokD_ADKB : DaneBloku, IBlokD_ADKB
	{

		/// <summary>
		/// Field initializers run before the DaneBloku constructor, so every field object exists
		/// before base(false) runs and before Symbol and TypBloku are assigned. In this block the
		/// second argument matches the P number in each member name (1 to 9), the third and fourth
		/// are always 0, and the last is an empty string. The first argument varies by field kind,
		/// for example 5 for the postal code, 26 for the town and 30 for the street.
		/// </summary>
		PostalCodeNumber m_P1_KodPocztowy =  new PostalCodeNumber(5, 1, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P2_Miejscowosc =  new T_LANCUCH_NAZWA(26, 2, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P3_Ulica       =  new T_LANCUCH_NAZWA(30, 3, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P4_NumerDomu  =  new T_LANCUCH_LICZBYZNAKI(7, 4, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P5_NumerLokalu  =  new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKISEPARATORY m_P6_SkrPocztowa  =  new T_LANCUCH_LICZBYZNAKISEPARATORY(5, 6, 0, 0, "") ;
		T_NR_TELEFONU        m_P7_Telefon     =  new T_NR_TELEFONU(12, 7, 0, 0, "") ;
		T_NR_TELEFONU        m_P8_Faks        =  new T_NR_TELEFONU(12, 8, 0, 0, "") ;
		T_EMAIL              m_P9_AdrPocztyEl =  new T_EMAIL(30, 9, 0, 0, "") ;

		/// <summary>
		/// The symbol comes from the caller and is stored unchanged; this constructor does not
		/// check it for null or empty.
		/// </summary>
		public BlokD_ADKB ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			// Each block class in this file sets its own enTypBloku member here. A constructor
			// copied without changing this line would tag the new block with the wrong type.
			TypBloku = enTypBloku.tbD_ADKB;
		}

		/// <summary>
		/// The postal code is the only address field exposed as IPole_Liczba; the rest are read
		/// through IPole_Tekst. All properties are get-only, so callers cannot swap in a different
		/// field object.
		/// </summary>
		public IPole_Liczba P1_KodPocztowy { get { return m_P1_KodPocztowy; } }
		public IPole_Tekst P2_Miejscowosc { get { return m_P2_Miejscowosc; } }
		public IPole_Tekst P3_Ulica { get { return m_P3_Ulica; } }
		public IPole_Tekst P4_NumerDomu { get { return m_P4_NumerDomu; } }
		public IPole_Tekst P5_NumerLokalu { get { return m_P5_NumerLokalu; } }
		public IPole_Tekst P6_SkrPocztowa { get { return m_P6_SkrPocztowa; } }
		public IPole_Tekst P7_Telefon { get { return m_P7_Telefon; } }
		public IPole_Tekst P8_Faks { get { return m_P8_Faks; } }
		public IPole_Tekst P9_AdrPocztyEl { get { return m_P9_AdrPocztyEl; } }

	}

	/// <summary>
	/// Same layout as BlokD_ADKB except that a T_NR_TELEFONU field takes position 6. The postal
	/// abbreviation moves to 7, phone and fax to 8 and 9, and the e-mail address to 10.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_ADKP))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000164")]
	[ComVisible(true)]
	public class BlokD_ADKP : DaneBloku, IBlokD_ADKP
	{

		PostalCodeNumber m_P1_KodPocztowy  =  new PostalCodeNumber(5, 1, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P2_Miejscowosc  =  new T_LANCUCH_NAZWA(26, 2, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P3_Ulica        =  new T_LANCUCH_NAZWA(30, 3, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P4_NumerDomu  =  new T_LANCUCH_LICZBYZNAKI(7, 4, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P5_NumerLokalu  =  new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "") ;
		/// <summary>
		/// The second argument, 6, agrees with the P6 prefix in the name, as in every other field.
		/// In BlokD_ADKB, position 6 holds the postal abbreviation instead.
		/// </summary>
		T_NR_TELEFONU        m_P6_TelDoTeletr  =  new T_NR_TELEFONU(12, 6, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKISEPARATORY m_P7_SkrPocztowa  =  new T_LANCUCH_LICZBYZNAKISEPARATORY(5, 7, 0, 0, "") ;
		T_NR_TELEFONU        m_P8_Telefon      =  new T_NR_TELEFONU(12, 8, 0, 0, "") ;
		T_NR_TELEFONU        m_P9_Faks         =  new T_NR_TELEFONU(12, 9, 0, 0, "") ;
		T_EMAIL              m_P10_AdrPocztyEl  =  new T_EMAIL(30, 10, 0, 0, "") ;

		/// <summary>
		/// Differs from the other address constructors only in the enTypBloku value, tbD_ADKP.
		/// </summary>
		public BlokD_ADKP ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_ADKP;
		}

		public IPole_Liczba P1_KodPocztowy { get { return m_P1_KodPocztowy; } }
		public IPole_Tekst P2_Miejscowosc { get { return m_P2_Miejscowosc; } }
		public IPole_Tekst P3_Ulica { get { return m_P3_Ulica; } }
		public IPole_Tekst P4_NumerDomu { get { return m_P4_NumerDomu; } }
		public IPole_Tekst P5_NumerLokalu { get { return m_P5_NumerLokalu; } }
		public IPole_Tekst P6_TelDoTeletr { get { return m_P6_TelDoTeletr; } }
		public IPole_Tekst P7_SkrPocztowa { get { return m_P7_SkrPocztowa; } }
		public IPole_Tekst P8_Telefon { get { return m_P8_Telefon; } }
		public IPole_Tekst P9_Faks { get { return m_P9_Faks; } }
		public IPole_Tekst P10_AdrPocztyEl { get { return m_P10_AdrPocztyEl; } }

	}

	/// <summary>
	/// Address block that adds a municipality field, P3_Gmina, ahead of the street, with the same
	/// first argument (26) as the town. It has no postal abbreviation or e-mail, which leaves eight
	/// fields numbered 1 to 8.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_ADKRAP))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000166")]
	[ComVisible(true)]
	public class BlokD_ADKRAP : DaneBloku, IBlokD_ADKRAP
	{

		PostalCodeNumber m_P1_KodPocztowy  =  new PostalCodeNumber(5, 1, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P2_Miejscowosc  =  new T_LANCUCH_NAZWA(26, 2, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P3_Gmina        =  new T_LANCUCH_NAZWA(26, 3, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P4_Ulica        =  new T_LANCUCH_NAZWA(30, 4, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu  =  new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu  =  new T_LANCUCH_LICZBYZNAKI(7, 6, 0, 0, "") ;
			/// <summary>
			/// Phone and fax close this block, and their numbering continues straight on from the
			/// flat number as 7 and 8.
			/// </summary>
			T_NR_TELEFONU      m_P7_Telefon    =  new T_NR_TELEFONU(12, 7, 0, 0, "") ;
			T_NR_TELEFONU      m_P8_Faks       =  new T_NR_TELEFONU(12, 8, 0, 0, "") ;

		public BlokD_ADKRAP ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_ADKRAP;
		}

		public IPole_Liczba P1_KodPocztowy { get { return m_P1_KodPocztowy; } }
		public IPole_Tekst P2_Miejscowosc { get { return m_P2_Miejscowosc; } }
		public IPole_Tekst P3_Gmina { get { return m_P3_Gmina; } }
		public IPole_Tekst P4_Ulica { get { return m_P4_Ulica; } }
		public IPole_Tekst P5_NumerDomu { get { return m_P5_NumerDomu; } }
		public IPole_Tekst P6_NumerLokalu { get { return m_P6_NumerLokalu; } }
		public IPole_Tekst P7_Telefon { get { return m_P7_Telefon; } }
		public IPole_Tekst P8_Faks { get { return m_P8_Faks; } }
	}

	/// <summary>
	/// Ten fields: the BlokD_ADKRAP layout plus an e-mail at 9 and a T_LOGICZNE flag at 10, which
	/// is exposed as IPole_WartLogiczna.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_ADSAPAP))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000168")]
	[ComVisible(true)]
	public class BlokD_ADSAPAP : DaneBloku, IBlokD_ADSAPAP
	{

		PostalCodeNumber 	m_P1_KodPocztowy  =  new PostalCodeNumber(5, 1, 0, 0, "") ;
		T_LANCUCH_NAZWA       	m_P2_Miejscowosc  =  new T_LANCUCH_NAZWA(26, 2, 0, 0, "") ;
		T_LANCUCH_NAZWA       	m_P3_Gmina        =  new T_LANCUCH_NAZWA(26, 3, 0, 0, "") ;
		T_LANCUCH_NAZWA       	m_P4_Ulica        =  new T_LANCUCH_NAZWA(30, 4, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI 	m_P5_NumerDomu  =  new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI 	m_P6_NumerLokalu  =  new T_LANCUCH_LICZBYZNAKI(7, 6, 0, 0, "") ;
		T_NR_TELEFONU         	m_P7_Telefon    =  new T_NR_TELEFONU(12, 7, 0, 0, "") ;
		T_NR_TELEFONU         	m_P8_Faks       =  new T_NR_TELEFONU(12, 8, 0, 0, "") ;
		T_EMAIL               	m_P9_AdrPocztyEl  =  new T_EMAIL(30, 9, 0, 0, "") ;
		/// <summary>
		/// The only T_LOGICZNE field of this block; its first argument is 1.
		/// </summary>
		T_LOGICZNE            	m_P10_AdrDzialnSied =  new T_LOGICZNE(1, 10, 0, 0, "") ;

		public BlokD_ADSAPAP ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_ADSAPAP;
		}

		public IPole_Liczba   P1_KodPocztowy{ get { return m_P1_KodPocztowy; } }
		public IPole_Tekst      P2_Miejscowosc{ get { return m_P2_Miejscowosc; } }
		public IPole_Tekst      P3_Gmina{ get { return m_P3_Gmina; } }
		public IPole_Tekst      P4_Ulica{ get { return m_P4_Ulica; } }
		public IPole_Tekst      P5_NumerDomu{ get { return m_P5_NumerDomu; } }
		public IPole_Tekst      P6_NumerLokalu{ get { return m_P6_NumerLokalu; } }
		public IPole_Tekst      P7_Telefon{ get { return m_P7_Telefon; } }
		public IPole_Tekst      P8_Faks{ get { return m_P8_Faks; } }
		public IPole_Tekst      P9_AdrPocztyEl{ get { return m_P9_AdrPocztyEl; } }
		/// <summary>
		/// Returned as IPole_WartLogiczna rather than IPole_Tekst, so COM callers see this member
		/// through a different interface from the other nine.
		/// </summary>
		public IPole_WartLogiczna P10_AdrDzialnSied{ get { return m_P10_AdrDzialnSied; } }

	}

	/// <summary>
	/// Field layout identical to BlokD_ADKRAP and BlokD_ADZMPAP, with the same types, arguments and
	/// property names. The classes differ only in their interface, Guid and enTypBloku value.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_ADZMAP))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000170")]
	[ComVisible(true)]
	public class BlokD_ADZMAP : DaneBloku, IBlokD_ADZMAP
	{

		PostalCodeNumber m_P1_KodPocztowy  =  new PostalCodeNumber(5, 1, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P2_Miejscowosc  =  new T_LANCUCH_NAZWA(26, 2, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P3_Gmina        =  new T_LANCUCH_NAZWA(26, 3, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P4_Ulica        =  new T_LANCUCH_NAZWA(30, 4, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu  =  new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu  =  new T_LANCUCH_LICZBYZNAKI(7, 6, 0, 0, "") ;
		T_NR_TELEFONU        m_P7_Telefon    =  new T_NR_TELEFONU(12, 7, 0, 0, "") ;
		T_NR_TELEFONU        m_P8_Faks       =  new T_NR_TELEFONU(12, 8, 0, 0, "") ;

		public BlokD_ADZMAP ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_ADZMAP;
		}

		public IPole_Liczba P1_KodPocztowy { get { return m_P1_KodPocztowy; } }
		public IPole_Tekst P2_Miejscowosc { get { return m_P2_Miejscowosc; } }
		public IPole_Tekst P3_Gmina { get { return m_P3_Gmina; } }
		public IPole_Tekst P4_Ulica { get { return m_P4_Ulica; } }
		public IPole_Tekst P5_NumerDomu { get { return m_P5_NumerDomu; } }
		public IPole_Tekst P6_NumerLokalu { get { return m_P6_NumerLokalu; } }
		public IPole_Tekst P7_Telefon { get { return m_P7_Telefon; } }
		public IPole_Tekst P8_Faks { get { return m_P8_Faks; } }
	}

	/// <summary>
	/// Same eight fields as BlokD_ADZMAP; the two classes are told apart only by their COM identity
	/// and by the TypBloku value set in the constructor.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_ADZMPAP))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000172")]
	[ComVisible(true)]
	public class BlokD_ADZMPAP : DaneBloku, IBlokD_ADZMPAP
	{

		PostalCodeNumber m_P1_KodPocztowy  =  new PostalCodeNumber(5, 1, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P2_Miejscowosc  =  new T_LANCUCH_NAZWA(26, 2, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P3_Gmina        =  new T_LANCUCH_NAZWA(26, 3, 0, 0, "") ;
		T_LANCUCH_NAZWA      m_P4_Ulica        =  new T_LANCUCH_NAZWA(30, 4, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P5_NumerDomu  =  new T_LANCUCH_LICZBYZNAKI(7, 5, 0, 0, "") ;
		T_LANCUCH_LICZBYZNAKI m_P6_NumerLokalu  =  new T_LANCUCH_LICZBYZNAKI(7, 6, 0, 0, "") ;
		T_NR_TELEFONU        m_P7_Telefon    =  new T_NR_TELEFONU(12, 7, 0, 0, "") ;
		T_NR_TELEFONU        m_P8_Faks       =  new T_NR_TELEFONU(12, 8, 0, 0, "") ;

		public BlokD_ADZMPAP ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_ADZMPAP;
		}

		public IPole_Liczba P1_KodPocztowy { get { return m_P1_KodPocztowy; } }
		public IPole_Tekst P2_Miejscowosc { get { return m_P2_Miejscowosc; } }
		public IPole_Tekst P3_Gmina { get { return m_P3_Gmina; } }
		public IPole_Tekst P4_Ulica { get { return m_P4_Ulica; } }
		public IPole_Tekst P5_NumerDomu { get { return m_P5_NumerDomu; } }
		public IPole_Tekst P6_NumerLokalu { get { return m_P6_NumerLokalu; } }
		public IPole_Tekst P7_Telefon { get { return m_P7_Telefon; } }
		public IPole_Tekst P8_Faks { get { return m_P8_Faks; } }


	}

	/// <summary>
	/// Block mixing a dictionary field, a two-part item 2, a send date and two fields of type
	/// UnverifiedTextField.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_DADRA))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000174")]
	[ComVisible(true)]
	public class BlokD_DADRA : DaneBloku, IBlokD_DADRA
	{

		/// <summary>
		/// This T_SLOWNIK has first argument 1 and is exposed as IPole_Tekst, so its value is read
		/// as text.
		/// </summary>
		T_SLOWNIK            m_P1_TerminDekiRap  =  new T_SLOWNIK(1, 1, 0, 0, "") ;
		/// <summary>
		/// Items 2_1 and 2_2 share the second argument 2 and are told apart by the third argument,
		/// 1 and 2. In this file, a third argument above 0 appears only on such split items.
		/// </summary>
		NumberField             m_P2_1IdDeklS    =  new NumberField(2, 2, 1, 0, "") ;
		/// <summary>
		/// The period is held as T_DATA_MMRRRR with first argument 6 and exposed as
		/// IPole_DataMMRRRR. P3 below uses T_DATA_DDMMRRRR with 8 and its own date interface.
		/// </summary>
		T_DATA_MMRRRR        m_P2_2OkresDeklar  =  new T_DATA_MMRRRR(6, 2, 2, 0, "") ;
		T_DATA_DDMMRRRR      m_P3_DataNadania  =  new T_DATA_DDMMRRRR(8, 3, 0, 0, "") ;
		/// <summary>
		/// Two UnverifiedTextField items, with first arguments 20 and 12, both exposed as
		/// IPole_Tekst.
		/// </summary>
		UnverifiedTextField    m_P4_NalepkaR   =  new UnverifiedTextField(20, 4, 0, 0, "") ;
		UnverifiedTextField    m_P5_ZnakINrDecPok  =  new UnverifiedTextField(12, 5, 0, 0, "") ;

		public BlokD_DADRA ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DADRA;
		}

		public IPole_Tekst P1_TerminDekiRap{ get { return m_P1_TerminDekiRap; } }
		public IPole_Liczba P2_1IdDeklS{ get { return m_P2_1IdDeklS; } }
		public IPole_DataMMRRRR P2_2OkresDeklar{ get { return m_P2_2OkresDeklar; } }
		public IPole_DataDDMMRRRR P3_DataNadania{ get { return m_P3_DataNadania; } }
		public IPole_Tekst P4_NalepkaR{ get { return m_P4_NalepkaR; } }
		public IPole_Tekst P5_ZnakINrDecPok{ get { return m_P5_ZnakINrDecPok; } }
	}

	/// <summary>
	/// Three identifier fields, NipField, T_REGON and a shortened-name string, each exposed as
	/// IPole_Tekst.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_DAIP))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000176")]
	[ComVisible(true)]
	public class BlokD_DAIP : DaneBloku, IBlokD_DAIP
	{
		/// <summary>
		/// The first arguments are 10 for the NIP, 14 for the REGON and 31 for the short name.
		/// </summary>
		NipField             m_P1_NIP  =  new NipField(10, 1, 0, 0, "") ;
		T_REGON           m_P2_Regon  =  new T_REGON(14, 2, 0, 0, "") ;
		T_LANCUCH_NAZWASKROCONA m_P3_NazwaSkr  =  new T_LANCUCH_NAZWASKROCONA(31, 3, 0, 0, "") ;

		public BlokD_DAIP ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DAIP;
		}

		public IPole_Tekst P1_NIP{ get { return m_P1_NIP; } }
		public IPole_Tekst P2_Regon{ get { return m_P2_Regon; } }
		public IPole_Tekst P3_NazwaSkr{ get { return m_P3_NazwaSkr; } }
	}

	/// <summary>
	/// Person block holding PESEL, NIP, a document-kind dictionary with its series and number,
	/// surname, first name and birth date.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_DAU))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000178")]
	[ComVisible(true)]
	public class BlokD_DAU : DaneBloku, IBlokD_DAU
	{

		T_PESEL              m_P1_Pesel  =  new T_PESEL(11, 1, 0, 0, "") ;
			NipField              m_P2_NIP  =  new NipField(10, 2, 0, 0, "") ;
			/// <summary>
			/// RodzDok is a T_SLOWNIK like the other dictionary fields. P4 beside it uses
			/// T_LANCUCH_LICZBYZNAKI with first argument 9, instead of the 7 used for house and
			/// flat numbers.
			/// </summary>
			T_SLOWNIK          m_P3_RodzDok  =  new T_SLOWNIK(1, 3, 0, 0, "") ;
			T_LANCUCH_LICZBYZNAKI m_P4_SeriaNrDok  =  new T_LANCUCH_LICZBYZNAKI(9, 4, 0, 0, "") ;
		T_LANCUCH_NAZWISKO   m_P5_Nazwisko    =  new T_LANCUCH_NAZWISKO(31, 5, 0, 0, "") ;
		T_LANCUCH_IMIE       m_P6_ImiePierw   =  new T_LANCUCH_IMIE(22, 6, 0, 0, "") ;
		T_DATA_DDMMRRRR      m_P7_DataUrodz   =  new T_DATA_DDMMRRRR(8, 7, 0, 0, "") ;

		public BlokD_DAU ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DAU;
		}

		public IPole_Tekst P1_Pesel { get { return m_P1_Pesel; } }
		public IPole_Tekst P2_NIP { get { return m_P2_NIP; } }
		public IPole_Tekst P3_RodzDok{ get { return m_P3_RodzDok; } }
		public IPole_Tekst P4_SeriaNrDok { get { return m_P4_SeriaNrDok; } }
		public IPole_Tekst P5_Nazwisko { get { return m_P5_Nazwisko; } }
		public IPole_Tekst P6_ImiePierw { get { return m_P6_ImiePierw; } }
		/// <summary>
		/// The birth date is the only member of this block not exposed as IPole_Tekst.
		/// </summary>
		public IPole_DataDDMMRRRR P7_DataUrodz { get { return m_P7_DataUrodz; } }
	}

	/// <summary>
	/// Two-section block. Section A carries the BlokD_DAU person fields with the same types and
	/// first arguments, plus dictionary, date and flag items. Section B carries the BlokD_ADKRAP
	/// address fields, and two status fields follow.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_DCRAP))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000180")]
	[ComVisible(true)]
	public class BlokD_DCRAP : DaneBloku, IBlokD_DCRAP
	{

		/// <summary>
		/// In this block the second argument runs through both sections (1 to 20). The fourth
		/// argument restarts at 1 in each section and equals the number after PA_ or PB_, and the
		/// last argument names the section, A or B.
		/// </summary>
		T_SLOWNIK 		m_PA_1_ZglCzlWerA  =  new T_SLOWNIK(1, 1, 0, 1, "A") ;
		T_DATA_DDMMRRRR m_PA_2_DataUzUprZd  =  new T_DATA_DDMMRRRR(8, 2, 0, 2, "A") ;
		T_PESEL         m_PA_3_Pesel    =  new T_PESEL(11, 3, 0, 3, "A") ;
		NipField           m_PA_4_NIP      =  new NipField(10, 4, 0, 4, "A") ;
		T_SLOWNIK       m_PA_5_RodzDok  =  new T_SLOWNIK(1, 5, 0, 5, "A") ;
			T_LANCUCH_LICZBYZNAKI m_PA_6_SeriaNrDok  =  new T_LANCUCH_LICZBYZNAKI(9, 6, 0, 6, "A") ;
			T_LANCUCH_NAZWISKO m_PA_7_Nazwisko  =  new T_LANCUCH_NAZWISKO(31, 7, 0, 7, "A") ;
			T_LANCUCH_IMIE m_PA_8_ImiePierw  =  new T_LANCUCH_IMIE(22, 8, 0, 8, "A") ;
			T_DATA_DDMMRRRR m_PA_9_DataUrodz  =  new T_DATA_DDMMRRRR(8, 9, 0, 9, "A") ;
		/// <summary>
		/// The only T_SLOWNIK in this file with first argument 2. The other dictionary fields use
		/// 1, except KodTytUb in BlokD_DDDU, which uses 4.
		/// </summary>
		T_SLOWNIK 		m_PA_10_KodStPokr  =  new T_SLOWNIK(2, 10, 0, 10, "A") ;
		T_LOGICZNE 		m_PA_11_PoGospZUb  =  new T_LOGICZNE(1, 11, 0, 11, "A") ;
		T_SLOWNIK 		m_PA_12_StNiep  =  new T_SLOWNIK(1, 12, 0, 12, "A") ;
		/// <summary>
		/// Section B starts here. The second argument continues at 13 after section A's 12 items,
		/// while the fourth resets to 1, so this field gets 13, 1 and "B".
		/// </summary>
		PostalCodeNumber m_PB_1_KodPocztowy  =  new PostalCodeNumber(5, 13, 0, 1, "B") ;
		T_LANCUCH_NAZWA 	m_PB_2_Miejscowosc  =  new T_LANCUCH_NAZWA(26, 14, 0, 2, "B") ;
		T_LANCUCH_NAZWA 	m_PB_3_Gmina  =  new T_LANCUCH_NAZWA(26, 15, 0, 3, "B") ;
		T_LANCUCH_NAZWA 	m_PB_4_Ulica  =  new T_LANCUCH_NAZWA(30, 16, 0, 4, "B") ;
		T_LANCUCH_LICZBYZNAKI m_PB_5_NumerDomu  =  new T_LANCUCH_LICZBYZNAKI(7, 17, 0, 5, "B") ;
		T_LANCUCH_LICZBYZNAKI m_PB_6_NumerLokalu  =  new T_LANCUCH_LICZBYZNAKI(7, 18, 0, 6, "B") ;
		T_NR_TELEFONU 	m_PB_7_Telefon  =  new T_NR_TELEFONU(12, 19, 0, 7, "B") ;
		T_NR_TELEFONU 	m_PB_8_Faks  =  new T_NR_TELEFONU(12, 20, 0, 8, "B") ;
		/// <summary>
		/// The two status fields sit outside both sections: their section name is empty, their
		/// fourth argument is 0 and their second arguments are 101 and 102, well clear of the 1 to
		/// 20 range used by the section items.
		/// </summary>
		UnverifiedTextField m_PStatusWr  =  new UnverifiedTextField(1, 101, 0, 0, "") ;
		UnverifiedTextField m_PStatusPt  =  new UnverifiedTextField(1, 102, 0, 0, "") ;

		/// <summary>
		/// The only constructor in this file that passes true to DaneBloku; the Symbol and TypBloku
		/// steps match the other blocks.
		/// </summary>
		public BlokD_DCRAP ( string i_symbol ) :
			base ( true )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DCRAP;
		}

		/// <summary>
		/// Property names keep the section letter and item number of their fields, so PA_n and PB_n
		/// map directly to the nth item of section A or B.
		/// </summary>
		public IPole_Tekst PA_1_ZglCzlWerA{ get { return m_PA_1_ZglCzlWerA; } }
		public IPole_DataDDMMRRRR PA_2_DataUzUprZd{ get { return m_PA_2_DataUzUprZd; } }
		public IPole_Tekst PA_3_Pesel{ get { return m_PA_3_Pesel; } }
		public IPole_Tekst PA_4_NIP{ get { return m_PA_4_NIP; } }
		public IPole_Tekst PA_5_RodzDok{ get { return m_PA_5_RodzDok; } }
		public IPole_Tekst PA_6_SeriaNrDok{ get { return m_PA_6_SeriaNrDok; } }
		public IPole_Tekst PA_7_Nazwisko{ get { return m_PA_7_Nazwisko; } }
		public IPole_Tekst PA_8_ImiePierw{ get { return m_PA_8_ImiePierw; } }
		public IPole_DataDDMMRRRR PA_9_DataUrodz{ get { return m_PA_9_DataUrodz; } }
		public IPole_Tekst PA_10_KodStPokr{ get { return m_PA_10_KodStPokr; } }
		public IPole_WartLogiczna PA_11_PoGospZUb{ get { return m_PA_11_PoGospZUb; } }
		public IPole_Tekst PA_12_StNiep{ get { return m_PA_12_StNiep; } }
		public IPole_Liczba PB_1_KodPocztowy{ get { return m_PB_1_KodPocztowy; } }
		public IPole_Tekst PB_2_Miejscowosc{ get { return m_PB_2_Miejscowosc; } }
		public IPole_Tekst PB_3_Gmina{ get { return m_PB_3_Gmina; } }
		public IPole_Tekst PB_4_Ulica{ get { return m_PB_4_Ulica; } }
		public IPole_Tekst PB_5_NumerDomu{ get { return m_PB_5_NumerDomu; } }
		public IPole_Tekst PB_6_NumerLokalu{ get { return m_PB_6_NumerLokalu; } }
		public IPole_Tekst PB_7_Telefon{ get { return m_PB_7_Telefon; } }
		public IPole_Tekst PB_8_Faks{ get { return m_PB_8_Faks; } }
		/// <summary>
		/// The status fields are exposed as IPole_Tekst with getters only, like the text items
		/// above.
		/// </summary>
		public IPole_Tekst PStatusWr{ get { return m_PStatusWr; } }
		public IPole_Tekst PStatusPt{ get { return m_PStatusPt; } }
	}

	/// <summary>
	/// Block built around a three-part item 1 and four amounts, closed by another dictionary item.
	/// </summary>
	[ComDefaultInterface(typeof(IBlokD_DDDU))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000182")]
	[ComVisible(true)]
	public class BlokD_DDDU : DaneBloku, IBlokD_DDDU
	{

		/// <summary>
		/// The three parts of item 1 share second argument 1 and take 1, 2 and 3 as the third
		/// argument. KodTytUb has first argument 4, the largest of any T_SLOWNIK here.
		/// </summary>
		T_SLOWNIK 		m_P1_1KodTytUb  =  new T_SLOWNIK(4, 1, 1, 0, "") ;
		T_SLOWNIK 		m_P1_2PrDoEm    =  new T_SLOWNIK(1, 1, 2, 0, "") ;
		T_SLOWNIK 		m_P1_3StNiep    =  new T_SLOWNIK(1, 1, 3, 0, "") ;
		/// <summary>
		/// Four AmountField items, all with first argument 10 and exposed through IPole_Kwota;
		/// these are the only amount fields in this file.
		/// </summary>
		AmountField       	m_P2_PodstWymEiR  =  new AmountField(10, 2, 0, 0, "") ;
		AmountField       	m_P3_PodstWymCh   =  new AmountField(10, 3, 0, 0, "") ;
		AmountField       	m_P4_PodstWymWyp  =  new AmountField(10, 4, 0, 0, "") ;
		AmountField       	m_P5_PodstWymZdr  =  new AmountField(10, 5, 0, 0, "") ;
		/// <summary>
		/// Item 6 returns to a single T_SLOWNIK with first argument 1.
		/// </summary>
		T_SLOWNIK 		m_P6_InfOPrRPod   =  new T_SLOWNIK(1, 6, 0, 0, "") ;

		public BlokD_DDDU ( string i_symbol ) :
			base ( false )
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DDDU;
		}

		/// <summary>
		/// The dictionary parts are read as text through IPole_Tekst, and the amounts through
		/// IPole_Kwota.
		/// </summary>
		public IPole_Tekst P1_1KodTytUb{ get { return m_P1_1KodTytUb; } }
		public IPole_Tekst P1_2PrDoEm{ get { return m_P1_2PrDoEm; } }
		public IPole_Tekst P1_3StNiep{ get { return m_P1_3StNiep; } }
		public IPole_Kwota P2_PodstWymEiR{ get { return m_P2_PodstWymEiR; } }
		public IPole_Kwota P3_PodstWymCh{ get { return m_P3_PodstWymCh; } }
		public IPole_Kwota P4_PodstWymWyp{ get { return m_P4_PodstWymWyp; } }
		public IPole_Kwota P5_PodstWymZdr{ get { return m_P5_PodstWymZdr; } }
		public IPole_Tekst P6_InfOPrRPod{ get { return m_P6_InfOPrRPod; } }


	}
}
