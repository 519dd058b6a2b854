using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa opisuje blok informacji o okresie dokonywania zg³oszeñ.
	/// </summary>
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000384")]
	[ComDefaultInterface(typeof(IBlokIODZ))]
	[ComVisible(true)]
	public class BlokIODZ: DaneBloku, IBlokIODZ
	{
		#region Pola
        /// <summary>
        /// Every field is built from (length, field number, sub-number, a fourth argument, initial
        /// text); the first value is the maximum width, and the field and sub-number give the
        /// field's position in the block, so renumbering one moves it in the output.
        /// </summary>
        private T_SLOWNIK m_P1_KodPokZPrac = new T_SLOWNIK(2, 1, 0, 0, "");
        private T_LOGICZNE m_P2_WspGospZPr = new T_LOGICZNE(1, 2, 0, 0, "");
        private T_SLOWNIK m_P3_KodStNzdPra = new T_SLOWNIK(2, 3, 0, 0, "");
        /// <summary>
        /// P4_1 and P4_2 share field number 4 and are told apart by sub-numbers 1 and 2, as the
        /// start and end of one period; the same pattern repeats for fields 7 and 10.
        /// </summary>
        private T_DATA_DDMMRRRR m_P4_1OkrNzdoPrOd = new T_DATA_DDMMRRRR(8, 4, 1, 0, "");
        private T_DATA_DDMMRRRR m_P4_2OkrNzdoPrDo = new T_DATA_DDMMRRRR(8, 4, 2, 0, "");
        /// <summary>
        /// Unlike the neighbouring code fields, this one is an UnverifiedTextField rather than a
        /// T_SLOWNIK, so only its 7-character width is set here.
        /// </summary>
        private UnverifiedTextField m_P5_KodZawodu = new UnverifiedTextField(7, 5, 0, 0, "");
        private T_SLOWNIK m_P6_KodPrGorn = new T_SLOWNIK(6, 6, 0, 0, "");
        private T_DATA_DDMMRRRR m_P7_1OkrPrGorOd = new T_DATA_DDMMRRRR(8, 7, 1, 0, "");
        private T_DATA_DDMMRRRR m_P7_2OkrPrGorDo = new T_DATA_DDMMRRRR(8, 7, 2, 0, "");
        private T_SLOWNIK m_P8_KodWyk = new T_SLOWNIK(2, 8, 0, 0, "");
        /// <summary>
        /// Nine characters wide, the longest code field in this block; the dictionary fields around
        /// it use 2 or 6.
        /// </summary>
        private T_SLOWNIK m_P9_KodPrSzW = new T_SLOWNIK(9, 9, 0, 0, "");
        private T_DATA_DDMMRRRR m_P10_1OkrPrSzWOd = new T_DATA_DDMMRRRR(8, 10, 1, 0, "");
        private T_DATA_DDMMRRRR m_P10_2OkrPrSzWDo = new T_DATA_DDMMRRRR(8, 10, 2, 0, "");
		#endregion

		#region Metody
		/// <summary>
        /// Tworzy blok informacji o okresie po³¹czenia z DRAMERO pod zadanym symbolem.
		/// </summary>
		/// <param name="i_symbol">Symbol powi¹zany z blokiem</param>
		public BlokIODZ(string i_symbol) : base(false)
		{
			// The symbol and block type are set after the base constructor runs, which receives
			// false here, unlike the blocks holding bank account numbers.
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbIODZ;
		}
		#endregion
		
		#region IBlokIODZ Members

        /// <summary>
        /// Pole P1_KodPokZPrac
        /// </summary>
        public IPole_Tekst P1_KodPokZPrac
        {
            // The getter hands out the field instance itself, so COM clients read and write the
            // block's own stored value, not a copy.
            get { return m_P1_KodPokZPrac; }
        }

        /// <summary>
        /// Pole P2_WspGospZPr
        /// </summary>
        public IPole_WartLogiczna P2_WspGospZPr
        {
            get { return m_P2_WspGospZPr; }
        }

        /// <summary>
        /// Pole P3_KodStNzdPra
        /// </summary>
        public IPole_Tekst P3_KodStNzdPra
        {
            get { return m_P3_KodStNzdPra; }
        }

        /// <summary>
        /// Pole P4_1OkrNzdoPrOd
        /// </summary>
        public IPole_DataDDMMRRRR P4_1OkrNzdoPrOd
        {
            get { return m_P4_1OkrNzdoPrOd; }
        }

        /// <summary>
        /// Pole P4_2OkrNzdoPrDo
        /// </summary>
        public IPole_DataDDMMRRRR P4_2OkrNzdoPrDo
        {
            get { return m_P4_2OkrNzdoPrDo; }
        }

        /// <summary>
        /// Pole P5_KodZawodu
        /// </summary>
        public IPole_Tekst P5_KodZawodu
        {
            get { return m_P5_KodZawodu; }
        }

        /// <summary>
        /// Pole P6_KodPrGorn
        /// </summary>
        public IPole_Tekst P6_KodPrGorn
        {
            get { return m_P6_KodPrGorn; }
        }

        /// <summary>
        /// Pole P7_1OkrPrGorOd
        /// </summary>
        public IPole_DataDDMMRRRR P7_1OkrPrGorOd
        {
            get { return m_P7_1OkrPrGorOd;}
        }

        /// <summary>
        /// Pole P7_2OkrPrGorDo
        /// </summary>
        public IPole_DataDDMMRRRR P7_2OkrPrGorDo
        {
            get { return m_P7_2OkrPrGorDo;}
        }

        /// <summary>
        /// Pole P8_KodWyk
        /// </summary>
        public IPole_Tekst P8_KodWyk
        {
            get { return m_P8_KodWyk; }
        }

        /// <summary>
        /// Pole P9_KodPrSzW
        /// </summary>
        public IPole_Tekst P9_KodPrSzW
        {
            get { return m_P9_KodPrSzW; }
        }

        /// <summary>
        /// Pole P10_1OkrPrSzWOd
        /// </summary>
        public IPole_DataDDMMRRRR P10_1OkrPrSzWOd
        {
            get { return m_P10_1OkrPrSzWOd; }
        }

        /// <summary>
        /// Pole P10_2OkrPrSzWDo
        /// </summary>
        public IPole_DataDDMMRRRR P10_2OkrPrSzWDo
        {
            get { return m_P10_2OkrPrSzWDo;}
        }

		#endregion
	}
}
