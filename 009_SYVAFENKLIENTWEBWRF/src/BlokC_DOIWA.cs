/*
 * Holds seven fields of a DOIWA block for COM clients. The constructor stores the symbol, passes
 * false to DaneBloku and sets TypBloku to tbC_DOIWA. Getters expose number, year, text and date
 * fields through the matching IPole_ interface.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    [Guid("AC201206-5732-4A28-9CB8-AAC62A000086")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IBlokC_DOIWA))]
	public class BlokC_DOIWA : DaneBloku, IBlokC_DOIWA
	{
		/// <summary>
		/// The two P1 fields share second argument 1 and differ in the third (1 and 2), as the PB_1
		/// group does in the DDOR blocks.
		/// </summary>
		private NumberField m_P1_1IdInfor = new NumberField(2, 1, 1, 0, "");
		private T_DATA_RRRR m_P1_2OkrInfor = new T_DATA_RRRR(4, 1, 2, 0, "");
		private T_SLOWNIK m_P2_KodJednTer = new T_SLOWNIK(6, 2, 0, 0, "");
		private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8, 3, 0, 0, "");
		/// <summary>
		/// Two fields here are UnverifiedTextField, the same class the DDOR blocks use for their
		/// status fields.
		/// </summary>
		private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20, 4, 0, 0, "");
		private T_DATA_DDMMRRRR m_P5_DataWpl = new T_DATA_DDMMRRRR(8, 5, 0, 0, "");
		private UnverifiedTextField m_P6_ZnakINrDecPok = new UnverifiedTextField(12, 6, 0, 0, "");

		///<summary>
		///Konstruktor bloku
		/// </summary>
		///<param name="i_symbol">Symbol bloku</param>
		public BlokC_DOIWA(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbC_DOIWA;
		}
        public IPole_Liczba P1_1IdInfor { get { return m_P1_1IdInfor; } }
        public IPole_DataRRRR P1_2OkrInfor { get { return m_P1_2OkrInfor; } }
        public IPole_Tekst P2_KodJednTer { get { return m_P2_KodJednTer; } }
        public IPole_DataDDMMRRRR P3_DataNadania { get { return m_P3_DataNadania; } }
        public IPole_Tekst P4_NalepkaR { get { return m_P4_NalepkaR; } }
        public IPole_DataDDMMRRRR P5_DataWpl { get { return m_P5_DataWpl; } }
        public IPole_Tekst P6_ZnakINrDecPok { get { return m_P6_ZnakINrDecPok; } }
	}
}
