/*
 * Defines the section blocks V to VIII and X to XII, plus a document that builds all twelve
 * sections for COM clients. Every block declares its typed fields as initializers, so they exist
 * before the constructor body, which only records the symbol and block type. DrameroRiaDocument
 * creates each block with a Roman-numeral symbol and points the block's ParentDocument back at
 * itself. Once every block field is set, it calls ZbierzPolaDokumentu. Callers reach a field
 * through a document Section property and then a block interface property, which returns the live
 * field object.
 */
using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.WEBWRF7
{
	#region Bloki
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000371")]
	[ComDefaultInterface(typeof(IBlokRIA_E_V))]
	public class BlokRIA_E_V : DaneBloku, IBlokRIA_E_V
	{
		/// <summary>
		/// Fields are numbered 1 to 3 by the second argument. BlokRIA_E_VI and BlokRIA_E_VII repeat
		/// exactly this field layout and differ from this block only in class, GUID, block type and
		/// property names.
		/// </summary>
		private T_DATA_RRRR m_PV_ROKWYPLAT = new T_DATA_RRRR(4,1,0,0,"");
		private T_DATA_RRRR m_PV_PRZYZAROK = new T_DATA_RRRR(4,2,0,0,"");
		private AmountField m_PV_KWOTAPRZY = new AmountField(17,3,0,0,"");
		/// <summary>
		/// Passes true to DaneBloku, as do the blocks through BlokRIA_E_XI; BlokRIA_E_XII passes
		/// false.
		/// </summary>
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
		/// Both work-time fields share field number 3 and are told apart only by the third
		/// argument: 1 for m_PVIII_LWYMCZASUPR and 2 for this one. The same pairing appears in
		/// block X (number 5) and block XI (number 4).
		/// </summary>
		private NumberField m_PVIII_LWYMCZASUPR = new NumberField(3,3,1,0,"");
		private NumberField m_PVIII_MWYMCZASUPR = new NumberField(3,3,2,0,"");
		public BlokRIA_E_VIII(string i_symbol):base(true)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbRIA_E_VIII;
		}
		/// <summary>
		/// Property names mix two styles: PVIII_OKRESOD keeps the field's name, while
		/// PartVIIIPeriodTo and the work-time properties use other names. Match a property to its
		/// field by the member it returns, not by spelling.
		/// </summary>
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
		/// <summary>
		/// Fields are numbered 1 to 14 in declaration order, with 5 used twice for the two
		/// work-time numbers, so the block holds fifteen fields.
		/// </summary>
		private T_LOGICZNE m_PX_STATUS_PODM = new T_LOGICZNE(1,1,0,0,"");
		private T_DATA_DDMMRRRR m_PX_OKRESOD = new T_DATA_DDMMRRRR(8,2,0,0,"");
		private T_DATA_DDMMRRRR m_PX_OKRESDO = new T_DATA_DDMMRRRR(8,3,0,0,"");
		private T_LOGICZNE m_PX_PRACAWPELWYM= new T_LOGICZNE(1,4,0,0,"");
		private NumberField m_PX_LWYMCZASUPRACY= new NumberField(3,5,1,0,"");
		private NumberField m_PX_MWYMCZASUPRACY= new NumberField(3,5,2,0,"");
		/// <summary>
		/// The T_SLOWNIK and T_LANCUCH_OGOLNY fields are exposed as IPole_Tekst below, so COM
		/// clients see all seven as plain text fields.
		/// </summary>
		private T_SLOWNIK m_PX_KODPRACYSZCHAR= new T_SLOWNIK(3,6,0,0,"");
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
		/// <summary>
		/// Field 1 is a T_SLOWNIK returned as IPole_Tekst. The two work-time numbers share field
		/// number 4 and differ in the third argument.
		/// </summary>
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
		/// <summary>
		/// Unlike blocks V to XI in this file, this block passes false to DaneBloku.
		/// </summary>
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
		/// <summary>
		/// The fields, the construction order and the Section properties all place IX between IV
		/// and V. Each block's symbol comes from the string passed to its constructor, not from
		/// this order.
		/// </summary>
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

		public DrameroRiaDocument()
		{
			this.Typ = enTypDokumentu.tdZUSRIA_E;
			
			this.m_I = new BlokRIA_E_I("I");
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
			// This is the last step of construction. Any block field assigned after this call
			// would still be null when ZbierzPolaDokumentu receives the document, so new blocks
			// must be created and parented above it.
			ZbierzPolaDokumentu(this);
		}
		/// <summary>
		/// Each getter returns the block created in the constructor, typed as its COM interface, so
		/// clients change field values in place through it.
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
