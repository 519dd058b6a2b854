/*
 * Holds block IV of the DRR2 F forms as six amount fields, each returned through a read-only
 * IPole_Kwota property. COM clients reach it through IBlokDRR2_F_IV. DokZUSDRA2_F and DokZUSRCA2_F
 * both build it with symbol "IV" and set its ParentDocument before they call ZbierzPolaDokumentu.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF.DrameroFormsSet2
{
	/// <summary>
	/// BlokDRR2_F_IV
	/// </summary>
	[Guid("AC201908-5732-4A28-9CB8-AAC62A000367"),ComVisible(true), ComDefaultInterface(typeof(IBlokDRR2_F_IV))]
	public class BlokDRR2_F_IV : WEBWRF.DaneBloku, IBlokDRR2_F_IV
	{
		/// <summary>
		/// The second argument runs 1 to 6 in field order, followed by two zeros and an empty
		/// letter. Every field here passes 8 first, where block III passes 10.
		/// </summary>
		private WEBWRF.AmountField m_PIV_PRZYCHOD_KARTA = new WEBWRF.AmountField(8, 1, 0, 0, "");
		private WEBWRF.AmountField m_PIV_DOCHOD_KARTA = new WEBWRF.AmountField(8, 2, 0, 0, "");
		private WEBWRF.AmountField m_PIV_PRZYCHOD_RYCZALT = new WEBWRF.AmountField(8, 3, 0, 0, "");
		private WEBWRF.AmountField m_PIV_DOCHOD_RYCZALT = new WEBWRF.AmountField(8, 4, 0, 0, "");
		private WEBWRF.AmountField m_PIV_PRZYCHOD_OGOLNE = new WEBWRF.AmountField(8, 5, 0, 0, "");
		private WEBWRF.AmountField m_PIV_DOCHOD_OGOLNE = new WEBWRF.AmountField(8, 6, 0, 0, "");

		/// <summary>
		/// Konstruktor
		/// </summary>
		public BlokDRR2_F_IV(string i_symbol) : base(false)
		{
			// The base is built with false, as in block III, where BlokRCA_E_III passes true.
			// Symbol is whatever the caller gives, while TypBloku is always tbDRR2_F_IV.
			this.Symbol = i_symbol;
			this.TypBloku = WEBWRF.enTypBloku.tbDRR2_F_IV;
		}

        public WEBWRF.IPole_Kwota PIV_PRZYCHOD_KARTA { 
            get { 
                return this.m_PIV_PRZYCHOD_KARTA; 
            }
        }

        public WEBWRF.IPole_Kwota PIV_DOCHOD_KARTA { 
            get { 
                return this.m_PIV_DOCHOD_KARTA; 
            }
        }

        public WEBWRF.IPole_Kwota PIV_PRZYCHOD_RYCZALT { 
            get { 
                return this.m_PIV_PRZYCHOD_RYCZALT; 
            }
        }

        public WEBWRF.IPole_Kwota PIV_DOCHOD_RYCZALT { 
            get { 
                return this.m_PIV_DOCHOD_RYCZALT; 
            }
        }

        public WEBWRF.IPole_Kwota PIV_PRZYCHOD_OGOLNE { 
            get { 
                return this.m_PIV_PRZYCHOD_OGOLNE; 
            }
        }

        public WEBWRF.IPole_Kwota PIV_DOCHOD_OGOLNE {
            get { 
                return this.m_PIV_DOCHOD_OGOLNE; 
            }
        }
	} // BlokDRR2_F_IV
}
