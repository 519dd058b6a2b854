/*
 * Defines a COM-visible block with four fields, three of type T_SLOWNIK and one
 * UnverifiedTextField, all exposed as IPole_Tekst. Each field is created at declaration, and its
 * property returns that same instance.
 */
using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;
namespace SYVAFEN.KLIENT.DrameroDeclarationsSetA
{	
	[ComVisible(true)]
	[Guid("AC202110-5732-4A28-9CB8-AAC62A000262")]
	
	[ComDefaultInterface(typeof(IBlokE_TYUBZ))]
	public class BlokE_TYUBZ : DaneBloku, IBlokE_TYUBZ
	{
		private T_SLOWNIK m_P1_1KodTytUb = new T_SLOWNIK(4, 1, 1, 0, "");
		private T_SLOWNIK m_P1_2PrDoEm = new T_SLOWNIK(1, 1, 2, 0, "");
		private T_SLOWNIK m_P1_3StNiep = new T_SLOWNIK(1, 1, 3, 0, "");
		private UnverifiedTextField m_PV_KODZAWODU = new UnverifiedTextField(6, 2, 0, 0, "");

		/// <summary>
		/// DrameroNoticeZzaDocument creates this block with the symbol "V".
		/// </summary>
		public BlokE_TYUBZ(string i_symbol) : base(false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbE_TYUBZ;
		}

		public IPole_Tekst TitleCode
		{ 
			get
			{
				return m_P1_1KodTytUb;
			}
		}

		public IPole_Tekst PensionContribution
		{ 
			get
			{
				return m_P1_2PrDoEm;
			}
		}

		public IPole_Tekst P1_3StNiep
		{ 
			get
			{
				return m_P1_3StNiep;
			}
		}

		public IPole_Tekst ProfessionCode
		{ 
			get
			{
				return m_PV_KODZAWODU;
			}
		}

	}
}
