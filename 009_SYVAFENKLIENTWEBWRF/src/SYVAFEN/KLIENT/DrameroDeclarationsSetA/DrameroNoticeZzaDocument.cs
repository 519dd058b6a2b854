using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;
namespace SYVAFEN.KLIENT.DrameroDeclarationsSetA
{	
	[ComVisible(true)]
	[Guid("AC202110-5732-4A28-9CB8-AAC62A000552")]
	[ComDefaultInterface(typeof(IDrameroDocumentZza))]
	public class DrameroNoticeZzaDocument : Dokument, IDrameroDocumentZza
	{
		private BlokD_DOZZA m_I_D_DOZZA;
		private BlokD_DIPL m_II_D_DIPL;
		private BlokD_DAU m_III_D_DAU;
		private BlokD_DEOZ m_IV_D_DEOZ;
		/// <summary>
		/// Section V uses BlokE_TYUBZ, where section V of DrameroNoticeUaDocument uses BlokD_TYUB.
		/// </summary>
		private BlokE_TYUBZ m_V;
		private BlokD_DOOU m_VI_D_DOOU;
		private BlokD_DODU m_VII_D_DODU;
		private BlokD_ADZMAP m_VIII_D_ADZMAP;
		private BlokD_ADKRAP m_IX_D_ADKRAP;
		private BlokD_ADKB m_X_D_ADKB;
		private BlokD_OPL1 m_XI_D_OPL1;
		private BlokD_STS m_XIII_D_STS;
		
		public DrameroNoticeZzaDocument()
		{			
			Typ = enTypDokumentu.tdZUSZZA_E;
			m_I_D_DOZZA = new BlokD_DOZZA("I");
			m_I_D_DOZZA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DAU = new BlokD_DAU("III");
			m_III_D_DAU.ParentDocument = this;
			m_IV_D_DEOZ = new BlokD_DEOZ("IV");
			m_IV_D_DEOZ.ParentDocument = this;
			m_V = new BlokE_TYUBZ("V");
			m_V.ParentDocument = this;
			m_VI_D_DOOU = new BlokD_DOOU("VI");
			m_VI_D_DOOU.ParentDocument = this;
			m_VII_D_DODU = new BlokD_DODU("VII");
			m_VII_D_DODU.ParentDocument = this;
			m_VIII_D_ADZMAP = new BlokD_ADZMAP("VIII");
			m_VIII_D_ADZMAP.ParentDocument = this;
			m_IX_D_ADKRAP = new BlokD_ADKRAP("IX");
			m_IX_D_ADKRAP.ParentDocument = this;
			m_X_D_ADKB = new BlokD_ADKB("X");
			m_X_D_ADKB.ParentDocument = this;
			m_XI_D_OPL1 = new BlokD_OPL1("XI");
			m_XI_D_OPL1.ParentDocument = this;
			// The symbol "XIII" follows "XI", so no block here carries "XII".
			m_XIII_D_STS = new BlokD_STS("XIII");
			m_XIII_D_STS.ParentDocument = this;
			// This call is kept last so every block field is assigned and linked before this
			// document is passed in.
			ZbierzPolaDokumentu(this);
		}

		/// <summary>
		/// These properties name their interface types with the full SYVAFEN.KLIENT.WEBWRF prefix;
		/// each returns the block instance built in the constructor.
		/// </summary>
		public SYVAFEN.KLIENT.WEBWRF.IBlokD_DOZZA I_D_DOZZA
		{ 
			get
			{
				return m_I_D_DOZZA;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_DIPL II_D_DIPL
		{ 
			get
			{
				return m_II_D_DIPL;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_DAU BlockDau
		{ 
			get
			{
				return m_III_D_DAU;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_DEOZ BlockDeoz
		{ 
			get
			{
				return m_IV_D_DEOZ;
			}
		}

		/// <summary>
		/// Returns section V as IBlokE_TYUBZ; this is the one property here written without the
		/// namespace prefix.
		/// </summary>
		public IBlokE_TYUBZ BlockTyubz
		{ 
			get
			{
				return m_V;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_DOOU VI_D_DOOU
		{ 
			get
			{
				return m_VI_D_DOOU;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_DODU VII_D_DODU
		{ 
			get
			{
				return m_VII_D_DODU;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_ADZMAP BlockAdzmap
		{ 
			get
			{
				return m_VIII_D_ADZMAP;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_ADKRAP BlockAdkrap
		{ 
			get
			{
				return m_IX_D_ADKRAP;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_ADKB BlockAdkb
		{ 
			get
			{
				return m_X_D_ADKB;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_OPL1 BlockOpl1
		{ 
			get
			{
				return m_XI_D_OPL1;
			}
		}

		public SYVAFEN.KLIENT.WEBWRF.IBlokD_STS BlockSts
		{ 
			get
			{
				return m_XIII_D_STS;
			}
		}

	}
}
