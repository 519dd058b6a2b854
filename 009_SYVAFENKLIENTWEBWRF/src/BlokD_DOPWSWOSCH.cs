/*
 * Holds the largest block here: 32 fields in two lettered sections plus two status fields, exposed
 * through IBlokD_DOPWSWOSCH. Every field takes five constructor arguments. The fifth names its
 * section, "A" or "B", and the fourth gives its place inside that section, while the second keeps
 * counting across both sections. Section A holds nine identity fields. Section B holds a title
 * code group and then four repeated groups, each made of a code, a start date, an end date and a
 * pair of fraction fields.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[ComVisible(true), ComDefaultInterface(typeof(IBlokD_DOPWSWOSCH))]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000210")]
	public class BlokD_DOPWSWOSCH: DaneBloku, IBlokD_DOPWSWOSCH
	{		private T_LOGICZNE		     m_PA_1_ZGLDAPRSZW		    = new T_LOGICZNE		    (1,1,0,1,"A");
		private T_LOGICZNE		     m_PA_2_ZGLKORDAPRSZW		= new T_LOGICZNE		    (1,2,0,2,"A");
		/// <summary>
		/// The PESEL, NIP, document and name fields each have their own type, yet each is exposed
		/// only as IPole_Tekst, so callers see only what that interface offers.
		/// </summary>
		private T_PESEL		         m_PA_3_Pesel			    = new T_PESEL		        (11,3,0,3,"A");
		private NipField		         m_PA_4_NIP				    = new NipField		            (10,4,0,4,"A");
		private T_SLOWNIK	         m_PA_5_RodzDok			    = new T_SLOWNIK 	        (1,5,0,5,"A");
		private T_LANCUCH_LICZBYZNAKI m_PA_6_SeriaNrDok			= new T_LANCUCH_LICZBYZNAKI	(9,6,0,6,"A");
		private T_LANCUCH_NAZWISKO   m_PA_7_Nazwisko			= new T_LANCUCH_NAZWISKO    (31,7,0,7,"A");
		private T_LANCUCH_IMIE       m_PA_8_ImiePierw			= new T_LANCUCH_IMIE        (22,8,0,8,"A");
		private T_DATA_DDMMRRRR      m_PA_9_DataUrodz			= new T_DATA_DDMMRRRR	    (8,9,0,9,"A");
		/// <summary>
		/// Section B starts again at 1 in the fourth argument while the second argument carries on
		/// from 10. The three title fields share second argument 10 and fourth argument 1 and
		/// differ only in the third argument: 1, 2 and 3.
		/// </summary>
		private T_SLOWNIK            m_PB_1_1KodTytUb			= new T_SLOWNIK 	        (4,10,1,1,"B");
		private T_SLOWNIK	         m_PB_1_2PrDoEm			    = new T_SLOWNIK 	        (1,10,2,1,"B");
		private T_SLOWNIK	         m_PB_1_3StNiep			    = new T_SLOWNIK 	        (1,10,3,1,"B");
		/// <summary>
		/// This starts the first of four groups with the same shape, each taking five fields over
		/// four positions. The first group uses second arguments 11 to 14 and section places 2 to
		/// 5.
		/// </summary>
		private T_SLOWNIK            m_PB_2_KODPRSZW			= new T_SLOWNIK 	        (3,11,0,2,"B");
		private T_DATA_DDMMRRRR      m_PB_3_KODPRSZWOD			= new T_DATA_DDMMRRRR	    (8,12,0,3,"B");
		private T_DATA_DDMMRRRR      m_PB_4_KODPRSZWDO			= new T_DATA_DDMMRRRR	    (8,13,0,4,"B");
		/// <summary>
		/// The two fraction fields share second argument 14 and fourth argument 5 and differ in the
		/// third argument, 1 and 2. Likewise PB_17_2WymCZPrM passes 26, 2 and 17, matching the B,
		/// 17 and 2 in its name.
		/// </summary>
		private T_ULAMEK33			 m_PB_5_1WymCZPrL			= new T_ULAMEK33		    (3,14,1,5,"B");
		private T_ULAMEK33			 m_PB_5_2WymCZPrM			= new T_ULAMEK33		    (3,14,2,5,"B");
		/// <summary>
		/// The second group uses second arguments 15 to 18 and section places 6 to 9.
		/// </summary>
		private T_SLOWNIK            m_PB_6_KODPRSZW			= new T_SLOWNIK 	        (3,15,0,6,"B");
		private T_DATA_DDMMRRRR      m_PB_7_KODPRSZWOD			= new T_DATA_DDMMRRRR	    (8,16,0,7,"B");
		private T_DATA_DDMMRRRR      m_PB_8_KODPRSZWDO			= new T_DATA_DDMMRRRR	    (8,17,0,8,"B");
		private T_ULAMEK33			 m_PB_9_1WymCZPrL			= new T_ULAMEK33		    (3,18,1,9,"B");
		private T_ULAMEK33			 m_PB_9_2WymCZPrM			= new T_ULAMEK33		    (3,18,2,9,"B");
		/// <summary>
		/// The third group uses second arguments 19 to 22 and section places 10 to 13.
		/// </summary>
		private T_SLOWNIK            m_PB_10_KODPRSZW			= new T_SLOWNIK 	        (3,19,0,10,"B");
		private T_DATA_DDMMRRRR      m_PB_11_KODPRSZWOD			= new T_DATA_DDMMRRRR	    (8,20,0,11,"B");
		private T_DATA_DDMMRRRR      m_PB_12_KODPRSZWDO			= new T_DATA_DDMMRRRR	    (8,21,0,12,"B");
		private T_ULAMEK33			 m_PB_13_1WymCZPrL			= new T_ULAMEK33		    (3,22,1,13,"B");
		private T_ULAMEK33			 m_PB_13_2WymCZPrM			= new T_ULAMEK33		    (3,22,2,13,"B");
		/// <summary>
		/// The fourth group uses second arguments 23 to 26 and section places 14 to 17.
		/// </summary>
		private T_SLOWNIK            m_PB_14_KODPRSZW			= new T_SLOWNIK 	        (3,23,0,14,"B");
		private T_DATA_DDMMRRRR      m_PB_15_KODPRSZWOD			= new T_DATA_DDMMRRRR	    (8,24,0,15,"B");
		private T_DATA_DDMMRRRR      m_PB_16_KODPRSZWDO			= new T_DATA_DDMMRRRR	    (8,25,0,16,"B");
		private T_ULAMEK33			 m_PB_17_1WymCZPrL			= new T_ULAMEK33		    (3,26,1,17,"B");
		private T_ULAMEK33			 m_PB_17_2WymCZPrM			= new T_ULAMEK33		    (3,26,2,17,"B");
		/// <summary>
		/// The two status fields sit apart at positions 101 and 102, outside both sections, with
		/// fourth argument 0 and an empty fifth argument, like the fields of the single-section
		/// blocks.
		/// </summary>
		private UnverifiedTextField    m_PStatusPt			    = new UnverifiedTextField		(1,101,0,0,"");
		private UnverifiedTextField    m_PStatusWr			    = new UnverifiedTextField		(1,102,0,0,"");

		/// <summary>
		/// Unlike every other block in these files, this constructor passes true to DaneBloku. The
		/// symbol and tbD_DOPWSWOSCH are set only after the base constructor has run.
		/// </summary>
		public BlokD_DOPWSWOSCH(string i_symbol) : base(true)
		{
			Symbol   = i_symbol;
			TypBloku = enTypBloku.tbD_DOPWSWOSCH;
		}

		public IPole_WartLogiczna	PA_1_ZGLDAPRSZW		{get{return m_PA_1_ZGLDAPRSZW;}}
		public IPole_WartLogiczna	PA_2_ZGLKORDAPRSZW	{get{return m_PA_2_ZGLKORDAPRSZW;}}
		public IPole_Tekst	PA_3_Pesel				{get{return m_PA_3_Pesel;}}
		public IPole_Tekst	PA_4_NIP				{get{return m_PA_4_NIP;}}
		public IPole_Tekst	PA_5_RodzDok			{get{return m_PA_5_RodzDok;}}
		public IPole_Tekst	PA_6_SeriaNrDok	{get{return m_PA_6_SeriaNrDok;}}
		public IPole_Tekst	PA_7_Nazwisko	{get{return m_PA_7_Nazwisko;}}
		public IPole_Tekst	PA_8_ImiePierw	{get{return m_PA_8_ImiePierw;}}
		public IPole_DataDDMMRRRR	PA_9_DataUrodz			{get{return m_PA_9_DataUrodz;}}
		public IPole_Tekst	PB_1_1KodTytUb			{get{return m_PB_1_1KodTytUb;}}
		public IPole_Tekst	PB_1_2PrDoEm			{get{return m_PB_1_2PrDoEm;}}
		public IPole_Tekst	PB_1_3StNiep			{get{return m_PB_1_3StNiep;}}
		public IPole_Tekst	PB_2_KODPRSZW			{get{return m_PB_2_KODPRSZW;}}
		public IPole_DataDDMMRRRR	PB_3_KODPRSZWOD			{get{return m_PB_3_KODPRSZWOD;}}
		public IPole_DataDDMMRRRR	PB_4_KODPRSZWDO			{get{return m_PB_4_KODPRSZWDO;}}
		/// <summary>
		/// The fraction fields are created as T_ULAMEK33 but exposed through IPole_Liczba, so
		/// callers see them only as number fields.
		/// </summary>
		public IPole_Liczba		PB_5_1WymCZPrL			{get{return m_PB_5_1WymCZPrL;}}
		public IPole_Liczba		PB_5_2WymCZPrM			{get{return m_PB_5_2WymCZPrM;}}
		public IPole_Tekst	PB_6_KODPRSZW			{get{return m_PB_6_KODPRSZW;}}
		public IPole_DataDDMMRRRR	PB_7_KODPRSZWOD			{get{return m_PB_7_KODPRSZWOD;}}
		public IPole_DataDDMMRRRR	PB_8_KODPRSZWDO			{get{return m_PB_8_KODPRSZWDO;}}
		public IPole_Liczba		PB_9_1WymCZPrL			{get{return m_PB_9_1WymCZPrL;}}
		public IPole_Liczba		PB_9_2WymCZPrM			{get{return m_PB_9_2WymCZPrM;}}
		public IPole_Tekst	PB_10_KODPRSZW			{get{return m_PB_10_KODPRSZW;}}
		public IPole_DataDDMMRRRR	PB_11_KODPRSZWOD		{get{return m_PB_11_KODPRSZWOD;}}
		public IPole_DataDDMMRRRR	PB_12_KODPRSZWDO		{get{return m_PB_12_KODPRSZWDO;}}
		public IPole_Liczba		PB_13_1WymCZPrL			{get{return m_PB_13_1WymCZPrL;}}
		public IPole_Liczba		PB_13_2WymCZPrM			{get{return m_PB_13_2WymCZPrM;}}
		public IPole_Tekst	PB_14_KODPRSZW			{get{return m_PB_14_KODPRSZW;}}
		public IPole_DataDDMMRRRR	PB_15_KODPRSZWOD		{get{return m_PB_15_KODPRSZWOD;}}
		public IPole_DataDDMMRRRR	PB_16_KODPRSZWDO		{get{return m_PB_16_KODPRSZWDO;}}
		public IPole_Liczba		PB_17_1WymCZPrL			{get{return m_PB_17_1WymCZPrL;}}
		public IPole_Liczba		PB_17_2WymCZPrM			{get{return m_PB_17_2WymCZPrM;}}
		/// <summary>
		/// The status properties expose the fields at positions 101 and 102 through IPole_Tekst,
		/// like the other text items.
		/// </summary>
		public IPole_Tekst		PStatusPt			{get{return m_PStatusPt;}}
		public IPole_Tekst		PStatusWr			{get{return m_PStatusWr;}}
	}
}
