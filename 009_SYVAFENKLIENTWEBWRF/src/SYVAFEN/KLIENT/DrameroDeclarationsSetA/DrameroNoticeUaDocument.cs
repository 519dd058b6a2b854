using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;
namespace SYVAFEN.KLIENT.DrameroDeclarationsSetA
{	
	[ComVisible(true)]
	[Guid("AC202110-5732-4A28-9CB8-AAC62A000550")]
	[ComDefaultInterface(typeof(IDrameroZuaDocumentE))]
	public class DrameroNoticeUaDocument : Dokument, IDrameroZuaDocumentE
	{
		private BlokD_DOZUA m_I_D_DOZUA;
		private BlokD_DIPL m_II_D_DIPL;
		private BlokD_DAU m_III_D_DAU;
		private BlokD_DEOZ m_IV_D_DEOZ;
		private BlokD_TYUB m_V_D_TYUB;
		private BlokD_DOWP m_VI_D_DOWP;
		private BlokD_DOOU m_VII_D_DOOU;
		private BlokD_DOBU m_VIII_D_DOBU;
		private BlokD_DODU m_IX_D_DODU;
		/// <summary>
		/// The section X block; its fields are the four defined in BlokE_IODZ.
		/// </summary>
		private BlokE_IODZ m_X;
		private BlokD_ADZMAP m_XI_D_ADZMAP;
		private BlokD_ADKRAP m_XII_D_ADKRAP;
		private BlokD_ADKB m_XIII_D_ADKB;
		private BlokD_OPL1 m_XIV_D_OPL1;
		private BlokD_STS m_XVI_D_STS;
		
		public DrameroNoticeUaDocument()
		{			
			// Typ is set before any block is created, so it is already in place when the blocks
			// are linked and the fields are gathered.
			Typ = enTypDokumentu.tdZUSZUA_E;
			m_I_D_DOZUA = new BlokD_DOZUA("I");
			m_I_D_DOZUA.ParentDocument = this;
			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;
			m_III_D_DAU = new BlokD_DAU("III");
			m_III_D_DAU.ParentDocument = this;
			m_IV_D_DEOZ = new BlokD_DEOZ("IV");
			m_IV_D_DEOZ.ParentDocument = this;
			m_V_D_TYUB = new BlokD_TYUB("V");
			m_V_D_TYUB.ParentDocument = this;
			m_VI_D_DOWP = new BlokD_DOWP("VI");
			m_VI_D_DOWP.ParentDocument = this;
			m_VII_D_DOOU = new BlokD_DOOU("VII");
			m_VII_D_DOOU.ParentDocument = this;
			m_VIII_D_DOBU = new BlokD_DOBU("VIII");
			m_VIII_D_DOBU.ParentDocument = this;
			m_IX_D_DODU = new BlokD_DODU("IX");
			m_IX_D_DODU.ParentDocument = this;
			m_X = new BlokE_IODZ("X");
			m_X.ParentDocument = this;
			m_XI_D_ADZMAP = new BlokD_ADZMAP("XI");
			m_XI_D_ADZMAP.ParentDocument = this;
			m_XII_D_ADKRAP = new BlokD_ADKRAP("XII");
			m_XII_D_ADKRAP.ParentDocument = this;
			m_XIII_D_ADKB = new BlokD_ADKB("XIII");
			m_XIII_D_ADKB.ParentDocument = this;
			m_XIV_D_OPL1 = new BlokD_OPL1("XIV");
			m_XIV_D_OPL1.ParentDocument = this;
			// The symbol "XVI" is passed here, so no block in this document carries "XV".
			m_XVI_D_STS = new BlokD_STS("XVI");
			m_XVI_D_STS.ParentDocument = this;
			// This call must stay after every block assignment; moving it earlier would pass this
			// document with some block fields still null.
			ZbierzPolaDokumentu(this);
		}

		public IBlokD_DOZUA Block1
		{ 
			get
			{
				return m_I_D_DOZUA;
			}
		}

		public IBlokD_DIPL II_D_DIPL
		{ 
			get
			{
				return m_II_D_DIPL;
			}
		}

		public IBlokD_DAU Block3
		{ 
			get
			{
				return m_III_D_DAU;
			}
		}

		public IBlokD_DEOZ Block4
		{ 
			get
			{
				return m_IV_D_DEOZ;
			}
		}

		public IBlokD_TYUB V_D_TYUB
		{ 
			get
			{
				return m_V_D_TYUB;
			}
		}

		public IBlokD_DOWP VI_D_DOWP
		{ 
			get
			{
				return m_VI_D_DOWP;
			}
		}

		public IBlokD_DOOU VII_D_DOOU
		{ 
			get
			{
				return m_VII_D_DOOU;
			}
		}

		public IBlokD_DOBU VIII_D_DOBU
		{ 
			get
			{
				return m_VIII_D_DOBU;
			}
		}

		public IBlokD_DODU IX_D_DODU
		{ 
			get
			{
				return m_IX_D_DODU;
			}
		}

		/// <summary>
		/// Returns the section X block typed as IBlokE_IODZ.
		/// </summary>
		public IBlokE_IODZ ProfessionPeriod
		{ 
			get
			{
				return m_X;
			}
		}

		public IBlokD_ADZMAP Block11
		{ 
			get
			{
				return m_XI_D_ADZMAP;
			}
		}

		public IBlokD_ADKRAP Block12
		{ 
			get
			{
				return m_XII_D_ADKRAP;
			}
		}

		public IBlokD_ADKB Block13
		{ 
			get
			{
				return m_XIII_D_ADKB;
			}
		}

		public IBlokD_OPL1 Block14
		{ 
			get
			{
				return m_XIV_D_OPL1;
			}
		}

		public IBlokD_STS Block16
		{ 
			get
			{
				return m_XVI_D_STS;
			}
		}

	}
}
