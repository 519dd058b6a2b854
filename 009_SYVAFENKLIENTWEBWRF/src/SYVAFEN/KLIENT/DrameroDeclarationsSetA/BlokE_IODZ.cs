/*
 * Defines a COM-visible block with four fields: two text fields of different concrete types, both
 * exposed as IPole_Tekst, and two DDMMRRRR date fields. The fields are built at declaration, so
 * they exist before the constructor body runs, and each property returns the same instance every
 * time.
 */
using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;
namespace SYVAFEN.KLIENT.DrameroDeclarationsSetA
{	
	[ComDefaultInterface(typeof(IBlokE_IODZ))]
	[Guid("AC202110-5732-4A28-9CB8-AAC62A000242")]
	[ComVisible(true)]
	public class BlokE_IODZ : DaneBloku, IBlokE_IODZ
	{
		private UnverifiedTextField m_P1_KodZawodu = new UnverifiedTextField(6, 1, 0, 0, "");
		private T_SLOWNIK m_P2_KodPrSzW = new T_SLOWNIK(9, 2, 0, 0, "");
		private T_DATA_DDMMRRRR m_P3_1OkrPrSzWOd = new T_DATA_DDMMRRRR(8, 3, 1, 0, "");
		private T_DATA_DDMMRRRR m_P3_2OkrPrSzWDo = new T_DATA_DDMMRRRR(8, 3, 2, 0, "");
		
		/// <summary>
		/// The symbol comes from the owning document; DrameroNoticeUaDocument passes "X".
		/// </summary>
		public BlokE_IODZ(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbE_IODZ;
		}

		public IPole_Tekst ProfessionCode
		{ 
			get
			{
				return m_P1_KodZawodu;
			}
		}

		public IPole_Tekst WorkplaceCode
		{ 
			get
			{
				return m_P2_KodPrSzW;
			}
		}

		public IPole_DataDDMMRRRR WorkplacePeriodFrom
		{ 
			get
			{
				return m_P3_1OkrPrSzWOd;
			}
		}

		public IPole_DataDDMMRRRR WorkplacePeriodTo
		{ 
			get
			{
				return m_P3_2OkrPrSzWDo;
			}
		}
	}
}
