/*
 * Defines one block of nine identification fields, exposed to COM clients through IBlokADIP. Each
 * field is a specialised field type, numbered 1 to 9 by its second constructor argument.
 */
using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.WEBWRF
{
	#region Bloki
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000002")]
	[ComDefaultInterface(typeof(IBlokADIP))]
	public class BlokADIP : DaneBloku, IBlokADIP
	{
		private NipField m_P1_NIP = new NipField(10,1,0,0,"");
		private T_REGON m_P2_Regon = new T_REGON(14,2,0,0,"");
		private T_PESEL m_P3_Pesel = new T_PESEL(11,3,0,0,"");
		private T_SLOWNIK m_P4_RodzDok = new T_SLOWNIK(1,4,0,0,"");
		private T_LANCUCH_LICZBYZNAKI m_P5_SeriaNrDok = new T_LANCUCH_LICZBYZNAKI(9,5,0,0,"");
		private T_LANCUCH_NAZWASKROCONA m_P6_NazwaSkr = new T_LANCUCH_NAZWASKROCONA(31,6,0,0,"");
		private T_LANCUCH_NAZWISKO m_P7_Nazwisko = new T_LANCUCH_NAZWISKO(31,7,0,0,"");
		private T_LANCUCH_IMIE m_P8_ImiePierw = new T_LANCUCH_IMIE(22,8,0,0,"");
		private T_DATA_DDMMRRRR m_P9_DataUrodz = new T_DATA_DDMMRRRR(8,9,0,0,"");

		/// <summary>
		/// Passes false to DaneBloku and only sets the symbol and block type, because the fields
		/// already exist from their initializers.
		/// </summary>
		public BlokADIP(string i_symbol):base(false)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbADIP;
		}

		/// <summary>
		/// Most properties return IPole_Tekst whatever the field's own type, so TaxId, P2_Regon and
		/// P3_Pesel reach their specialised field objects through the text interface. Only
		/// P9_DataUrodz is a date.
		/// </summary>
		public IPole_Tekst TaxId{get{return m_P1_NIP;}}
		public IPole_Tekst P2_Regon{get{return m_P2_Regon;}}
		public IPole_Tekst P3_Pesel{get{return m_P3_Pesel;}}
		public IPole_Tekst DocumentType{get{return m_P4_RodzDok;}}
		public IPole_Tekst P5_SeriaNrDok{get{return m_P5_SeriaNrDok;}}
		public IPole_Tekst ShortName{get{return m_P6_NazwaSkr;}}
		public IPole_Tekst Surname{get{return m_P7_Nazwisko;}}
		public IPole_Tekst P8_ImiePierw{get{return m_P8_ImiePierw;}}
		public IPole_DataDDMMRRRR P9_DataUrodz{get{return m_P9_DataUrodz;}}
	}
	#endregion
}
