using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF.DrameroFormsSet2
{
	/// <summary>
	/// BlokDRR2_F_III
	/// </summary>
	[Guid("AC201908-5732-4A28-9CB8-AAC62A000404"),ComVisible(true), ComDefaultInterface(typeof(IBlokDRR2_F_III))]
	public class BlokDRR2_F_III : WEBWRF.DaneBloku, IBlokDRR2_F_III
	{
		/// <summary>
		/// These fields take a width and a position numbered 1 to 3, with no segment. There
		/// are no part letters.
		/// </summary>
		private WEBWRF.AmountField m_PIII_PRZYCHOD = new WEBWRF.AmountField(10, 1, 0, 0, "");
		private WEBWRF.AmountField m_PIII_PODSTAWA = new WEBWRF.AmountField(10, 2, 0, 0, "");
		private WEBWRF.AmountField m_PIII_DOCHOD   = new WEBWRF.AmountField(10, 3, 0, 0, "");

		/// <summary>
		/// Konstruktor
		/// </summary>
		public BlokDRR2_F_III(string i_symbol) : base(false)
		{
			this.Symbol = i_symbol;
			this.TypBloku = WEBWRF.enTypBloku.tbDRR2_F_III;
		}


        public WEBWRF.IPole_Kwota PIII_PRZYCHOD { 
            get { 
                return this.m_PIII_PRZYCHOD; 
            }
        }

        public WEBWRF.IPole_Kwota PIII_PODSTAWA { 
            get { 
                return this.m_PIII_PODSTAWA; 
            }
        }

        public WEBWRF.IPole_Kwota PIII_DOCHOD {
            get { 
                return this.m_PIII_DOCHOD; 
            }
        }
	} // BlokDRR2_F_III
}
