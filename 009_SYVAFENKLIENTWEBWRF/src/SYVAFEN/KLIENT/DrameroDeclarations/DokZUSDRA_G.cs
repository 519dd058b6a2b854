/*
 * Builds a DRA_G declaration with fifteen sections labelled "I" to "XV". The constructor sets the
 * document type, creates each section with its label and points it back at this document through
 * ParentDocument. It then collects every field into the lookup maps. Each section is reachable
 * only through its interface-typed getter, and the reflection in Dokument.ZbierzPolaDokumentu
 * finds the sections through those getters.
 */
using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;
using SYVAFEN.KLIENT.WEBWRF7;
using SYVAFEN.KLIENT.WEBWRF11;

namespace SYVAFEN.KLIENT.DrameroDeclarations
{
	[
	 Guid("AC202210-5732-4A28-9CB8-AAC62A000556"),
	 ComVisible(true),
	 ComDefaultInterface(typeof(IDrameroDraDocument))
	]
	public class  DokZUSDRA_G : SYVAFEN.KLIENT.WEBWRF.Dokument, IDrameroDraDocument
	{
		/// <summary>
		/// Sections are created only in the constructor and have no setters, so the set of sections
		/// is fixed for the life of the document.
		/// </summary>
		private BlokD_DADRA m_I_D_DADRA;
		public IBlokD_DADRA I_D_DADRA {
			get { return m_I_D_DADRA; }
		}

		private BlokD_DIPL m_II_D_DIPL;
		public IBlokD_DIPL II_D_DIPL {
			get { return m_II_D_DIPL; }
		}

		private BlokD_INNI m_III_D_INNI;
		public IBlokD_INNI III_D_INNI {
			get { return m_III_D_INNI; }
		}

		private BlokD_ZSDRAI m_IV_D_ZSDRAI;
		public IBlokD_ZSDRAI SectionIVZsdrai {
			get { return m_IV_D_ZSDRAI; }
		}

		private BlokD_ZWDRA m_V_D_ZWDRA;
		public IBlokD_ZWDRA SectionVZwdra {
			get { return m_V_D_ZWDRA; }
		}

		private BlokD_ZSDRA m_VI_D_ZSDRA;
		public IBlokD_ZSDRA SectionVIZsdra {
			get { return m_VI_D_ZSDRA; }
		}

		private BlokD_ZDRAV m_VII_D_ZDRAV;
		public IBlokD_ZDRAV SectionVIIZdrav {
			get { return m_VII_D_ZDRAV; }
		}

		private BlokD_ZESKLFPOM m_VIII_D_ZESKLFPOM;
		public IBlokD_ZESKLFPOM SectionVIIIZeskfpom {
			get { return m_VIII_D_ZESKLFPOM; }
		}

		private BlokE_RIXDRA m_IX_E_RIXDRA;
		public IBlokE_RIXDRA IX_E_RIXDRA {
			get { return m_IX_E_RIXDRA; }
		}

		private BlokD_DDDU m_X_D_DDDU;
		public IBlokD_DDDU SectionXDddu {
			get { return m_X_D_DDDU; }
		}

		/// <summary>
		/// Sections XI and XII are stored in fields without a type suffix, but they are built and
		/// linked like the rest.
		/// </summary>
		private Blok_ZDR m_XI;
		public IBlok_ZDR SectionXIHealth {
			get { return m_XI; }
		}

		private BlokG_ZDRR m_XII;
		public IBlokG_ZDRR SectionXIIHealthG {
			get { return m_XII; }
		}

		private BlokD_OPLS m_XIII_D_OPLS;
		public IBlokD_OPLS XIII_D_OPLS {
			get { return m_XIII_D_OPLS; }
		}

		private BlokD_STS m_XIV_D_STS;
		public IBlokD_STS SectionXIVSts {
			get { return m_XIV_D_STS; }
		}

		private BlokD_NSW m_XV_D_NSW;
		public IBlokD_NSW SectionXVNsw {
			get { return m_XV_D_NSW; }
		}		

		public DokZUSDRA_G()
		{
			// The type is set first. NazwaDokumentu then yields "ZUSDRA", and TypDokNad of each
			// section reads this value.
			Typ = enTypDokumentu.tdZUSDRA_G;
			
			// Each section gets a distinct string, and the document keys its sections by Symbol,
			// so a repeated label would make field collection throw.
			m_I_D_DADRA = new BlokD_DADRA("I");
			m_I_D_DADRA.ParentDocument = this;

			m_II_D_DIPL = new BlokD_DIPL("II");
			m_II_D_DIPL.ParentDocument = this;

			m_III_D_INNI = new BlokD_INNI("III");
			m_III_D_INNI.ParentDocument = this;

			m_IV_D_ZSDRAI = new BlokD_ZSDRAI("IV");
			m_IV_D_ZSDRAI.ParentDocument = this;

			m_V_D_ZWDRA = new BlokD_ZWDRA("V");
			m_V_D_ZWDRA.ParentDocument = this;

			m_VI_D_ZSDRA = new BlokD_ZSDRA("VI");
			m_VI_D_ZSDRA.ParentDocument = this;

			m_VII_D_ZDRAV = new BlokD_ZDRAV("VII");
			m_VII_D_ZDRAV.ParentDocument = this;

			m_VIII_D_ZESKLFPOM = new BlokD_ZESKLFPOM("VIII");
			m_VIII_D_ZESKLFPOM.ParentDocument = this;

			m_IX_E_RIXDRA = new BlokE_RIXDRA("IX");
			m_IX_E_RIXDRA.ParentDocument = this;

			m_X_D_DDDU = new BlokD_DDDU("X");
			m_X_D_DDDU.ParentDocument = this;

			m_XI = new Blok_ZDR("XI");
			m_XI.ParentDocument = this;

			m_XII = new BlokG_ZDRR("XII");
			m_XII.ParentDocument = this;

			m_XIII_D_OPLS = new BlokD_OPLS("XIII");
			m_XIII_D_OPLS.ParentDocument = this;

			m_XIV_D_STS = new BlokD_STS("XIV");
			m_XIV_D_STS.ParentDocument = this;

			m_XV_D_NSW = new BlokD_NSW("XV");
			m_XV_D_NSW.ParentDocument = this;

			// Must follow the creation of every section, because a later call returns at once once
			// fields exist, and a section added afterwards would never be registered.
			ZbierzPolaDokumentu(this);
		}
		
	}
}
