namespace SYVAFEN.KLIENT.WEBWRF7 {

	using System;
	using System.Runtime.InteropServices;
	using SYVAFEN.KLIENT.WEBWRF;
	
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000265")]
	[ComDefaultInterface(typeof(IBlokRPA_E_III))]
	public class BlokRPA_E_III:DaneBloku , IBlokRPA_E_III
	{
		
		/// <summary>
		/// Unlike the other blocks, every field here has a nonzero fourth argument, and that
		/// argument restarts at 1 inside each lettered group. Group A runs 1 to 5; groups B, C, E
		/// and F each run 1 to 6; group D has only 1. The second argument keeps counting across all
		/// groups, from 1 to 30.
		/// </summary>
		T_LANCUCH_OGOLNY m_PIII_NAZWISKO = new T_LANCUCH_OGOLNY(31,1,0,1,"A");
		T_LANCUCH_OGOLNY m_PIII_IMIEPIERWSZE = new T_LANCUCH_OGOLNY(22,2,0,2,"A");
		T_LANCUCH_OGOLNY m_PIII_TYPIDENTYFIKAT = new T_LANCUCH_OGOLNY(1,3,0,3,"A");
		T_LANCUCH_OGOLNY m_PIII_IDENTYFIKATOR = new T_LANCUCH_OGOLNY(11,4,0,4,"A");
		/// <summary>
		/// These three dictionary fields share second argument 5 and fourth argument 5. They are
		/// split by the third argument, 1, 2 and 3, the only three-way split in this block.
		/// </summary>
		T_SLOWNIK m_PIII_KODTYTUB = new T_SLOWNIK(4,5,1,5,"A");
		T_SLOWNIK m_PIII_KODPREMRE = new T_SLOWNIK(1,5,2,5,"A");
		T_SLOWNIK m_PIII_KODSTNIEP = new T_SLOWNIK(1,5,3,5,"A");
		/// <summary>
		/// Each B pair is a T_DATA_RRRR year followed by its AmountField. Pair k takes fourth
		/// arguments 2k-1 and 2k, so pair 2 uses 3 and 4.
		/// </summary>
		T_DATA_RRRR m_PIII_PRZY_ROK_E_1 = new T_DATA_RRRR(4,6,0,1,"B");
		AmountField m_PIII_PRZY_KWOTA_E_1 = new AmountField(8,7,0,2,"B");
		T_DATA_RRRR m_PIII_PRZY_ROK_E_2 = new T_DATA_RRRR(4,8,0,3,"B");
		AmountField m_PIII_PRZY_KWOTA_E_2 = new AmountField(8,9,0,4,"B");
		T_DATA_RRRR m_PIII_PRZY_ROK_E_3 = new T_DATA_RRRR(4,10,0,5,"B");
		AmountField m_PIII_PRZY_KWOTA_E_3 = new AmountField(8,11,0,6,"B");
		/// <summary>
		/// Group C repeats the B layout exactly, with second arguments 12 to 17 instead of 6 to 11.
		/// </summary>
		T_DATA_RRRR m_PIII_PRZY_ROK_W_1 = new T_DATA_RRRR(4,12,0,1,"C");
		AmountField m_PIII_PRZY_KWOTA_W_1 = new AmountField(8,13,0,2,"C");
		T_DATA_RRRR m_PIII_PRZY_ROK_W_2 = new T_DATA_RRRR(4,14,0,3,"C");
		AmountField m_PIII_PRZY_KWOTA_W_2 = new AmountField(8,15,0,4,"C");
		T_DATA_RRRR m_PIII_PRZY_ROK_W_3 = new T_DATA_RRRR(4,16,0,5,"C");
		AmountField m_PIII_PRZY_KWOTA_W_3 = new AmountField(8,17,0,6,"C");
		/// <summary>
		/// Group D is the only group of one field, and the only amount with no year beside it. Its
		/// second argument, 18, sits between groups C and E.
		/// </summary>
		AmountField m_PIII_PRZY_KWOTA_N_B = new AmountField(8,18,0,1,"D");
		/// <summary>
		/// Group E again follows the B layout, with second arguments 19 to 24.
		/// </summary>
		T_DATA_RRRR m_PIII_PRZY_ROK_N_1 = new T_DATA_RRRR(4,19,0,1,"E");
		AmountField m_PIII_PRZY_KWOTA_N_1 = new AmountField(8,20,0,2,"E");
		T_DATA_RRRR m_PIII_PRZY_ROK_N_2 = new T_DATA_RRRR(4,21,0,3,"E");
		AmountField m_PIII_PRZY_KWOTA_N_2 = new AmountField(8,22,0,4,"E");
		T_DATA_RRRR m_PIII_PRZY_ROK_N_3 = new T_DATA_RRRR(4,23,0,5,"E");
		AmountField m_PIII_PRZY_KWOTA_N_3 = new AmountField(8,24,0,6,"E");
		/// <summary>
		/// Group F holds two sets. Set 1 uses second arguments 25, 26 and 27 with fourth arguments
		/// 1, 2 and 3; set 2 uses 28, 29 and 30 with fourth arguments 4, 5 and 6.
		/// </summary>
		T_DATA_DDMMRRRR m_PIII_NAU_OKRES_OD_1 = new T_DATA_DDMMRRRR(8,25,0,1,"F");
		T_DATA_DDMMRRRR m_PIII_NAU_OKRES_DO_1 = new T_DATA_DDMMRRRR(8,26,0,2,"F");
		/// <summary>
		/// The LICZ and MIAN fields of one set share both their second and fourth arguments and
		/// differ only by the third, 1 or 2. For example, set 1 uses 27/3 for both fields.
		/// </summary>
		T_LANCUCH_OGOLNY m_PIII_NAU_LICZ_W_C_1 = new T_LANCUCH_OGOLNY(3,27,1,3,"F");
		T_LANCUCH_OGOLNY m_PIII_NAU_MIAN_W_C_1 = new T_LANCUCH_OGOLNY(3,27,2,3,"F");
		T_DATA_DDMMRRRR m_PIII_NAU_OKRES_OD_2 = new T_DATA_DDMMRRRR(8,28,0,4,"F");
		T_DATA_DDMMRRRR m_PIII_NAU_OKRES_DO_2 = new T_DATA_DDMMRRRR(8,29,0,5,"F");
		T_LANCUCH_OGOLNY m_PIII_NAU_LICZ_W_C_2 = new T_LANCUCH_OGOLNY(3,30,1,6,"F");
		T_LANCUCH_OGOLNY m_PIII_NAU_MIAN_W_C_2 = new T_LANCUCH_OGOLNY(3,30,2,6,"F");
		
		/// <summary>
		/// The symbol passed in is stored unchanged, and the block type is fixed to tbRPA_E_III
		/// whatever symbol is given.
		/// </summary>
		public BlokRPA_E_III(string i_symbol)
		: base( true )
		{
			
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbRPA_E_III;
			}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAZWISKO
		{
			get
			{
				return m_PIII_NAZWISKO;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_IMIEPIERWSZE
		{
			get
			{
				return m_PIII_IMIEPIERWSZE;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_TYPIDENTYFIKAT
		{
			get
			{
				return m_PIII_TYPIDENTYFIKAT;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_IDENTYFIKATOR
		{
			get
			{
				return m_PIII_IDENTYFIKATOR;
				}
		}
		
		/// <summary>
		/// The three dictionary codes are returned as IPole_Tekst, so callers use the same text
		/// interface as for the name fields.
		/// </summary>
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_KODTYTUB
		{
			get
			{
				return m_PIII_KODTYTUB;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_KODPREMRE
		{
			get
			{
				return m_PIII_KODPREMRE;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_KODSTNIEP
		{
			get
			{
				return m_PIII_KODSTNIEP;
				}
		}
		
		/// <summary>
		/// Years are exposed as IPole_DataRRRR and amounts as IPole_Kwota. The same pattern holds
		/// for the W and N pairs further down.
		/// </summary>
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_E_1
		{
			get
			{
				return m_PIII_PRZY_ROK_E_1;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_E_1
		{
			get
			{
				return m_PIII_PRZY_KWOTA_E_1;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_E_2
		{
			get
			{
				return m_PIII_PRZY_ROK_E_2;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_E_2
		{
			get
			{
				return m_PIII_PRZY_KWOTA_E_2;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_E_3
		{
			get
			{
				return m_PIII_PRZY_ROK_E_3;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_E_3
		{
			get
			{
				return m_PIII_PRZY_KWOTA_E_3;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_W_1
		{
			get
			{
				return m_PIII_PRZY_ROK_W_1;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_W_1
		{
			get
			{
				return m_PIII_PRZY_KWOTA_W_1;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_W_2
		{
			get
			{
				return m_PIII_PRZY_ROK_W_2;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_W_2
		{
			get
			{
				return m_PIII_PRZY_KWOTA_W_2;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_W_3
		{
			get
			{
				return m_PIII_PRZY_ROK_W_3;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_W_3
		{
			get
			{
				return m_PIII_PRZY_KWOTA_W_3;
				}
		}
		
		/// <summary>
		/// This getter has no year partner; it serves the single group D field.
		/// </summary>
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_N_B
		{
			get
			{
				return m_PIII_PRZY_KWOTA_N_B;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_N_1
		{
			get
			{
				return m_PIII_PRZY_ROK_N_1;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_N_1
		{
			get
			{
				return m_PIII_PRZY_KWOTA_N_1;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_N_2
		{
			get
			{
				return m_PIII_PRZY_ROK_N_2;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_N_2
		{
			get
			{
				return m_PIII_PRZY_KWOTA_N_2;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataRRRR PIII_PRZY_ROK_N_3
		{
			get
			{
				return m_PIII_PRZY_ROK_N_3;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZY_KWOTA_N_3
		{
			get
			{
				return m_PIII_PRZY_KWOTA_N_3;
				}
		}
		
		/// <summary>
		/// Group F dates use IPole_DataDDMMRRRR, the full day-month-year form, not the year-only
		/// type of groups B, C and E.
		/// </summary>
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PIII_NAU_OKRES_OD_1
		{
			get
			{
				return m_PIII_NAU_OKRES_OD_1;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PIII_NAU_OKRES_DO_1
		{
			get
			{
				return m_PIII_NAU_OKRES_DO_1;
				}
		}
		
		/// <summary>
		/// LICZ and MIAN are plain text fields (IPole_Tekst), not number fields, even though they
		/// come as a pair.
		/// </summary>
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAU_LICZ_W_C_1
		{
			get
			{
				return m_PIII_NAU_LICZ_W_C_1;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAU_MIAN_W_C_1
		{
			get
			{
				return m_PIII_NAU_MIAN_W_C_1;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PIII_NAU_OKRES_OD_2
		{
			get
			{
				return m_PIII_NAU_OKRES_OD_2;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_DataDDMMRRRR PIII_NAU_OKRES_DO_2
		{
			get
			{
				return m_PIII_NAU_OKRES_DO_2;
				}
		}
		
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAU_LICZ_W_C_2
		{
			get
			{
				return m_PIII_NAU_LICZ_W_C_2;
				}
		}
		
		/// <summary>
		/// This is the last group F getter: the second-set MIAN field, third argument 2 of the
		/// shared second argument 30.
		/// </summary>
		public SYVAFEN.KLIENT.WEBWRF.IPole_Tekst PIII_NAU_MIAN_W_C_2
		{
			get
			{
				return m_PIII_NAU_MIAN_W_C_2;
				}
		}
		}
	}
