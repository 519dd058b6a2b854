/*
 * Defines two blocks of form fields and two documents that assemble them for COM clients. Each
 * block creates its typed fields once, as field initializers, and exposes them through read-only
 * interface properties. A block's constructor only records its symbol and block type. Each
 * document constructor creates four blocks, two of them defined here, and links each one back to
 * itself through ParentDocument. It then calls ZbierzPolaDokumentu on the finished document.
 */
using System;
using System.Runtime.InteropServices;
using SYVAFEN.KLIENT.WEBWRF;

namespace SYVAFEN.KLIENT.WEBWRF7
{
	#region Bloki
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000402")]
	[ComDefaultInterface(typeof(IBlokDRR2_E_I))]
	public class BlokDRR2_E_I : DaneBloku, IBlokDRR2_E_I
	{
		/// <summary>
		/// The second constructor argument numbers the fields of this block 1 to 5 in declaration
		/// order, and BlokDRR2_E_III numbers its two fields the same way.
		/// </summary>
		private NumberField m_PI_IDENTYFIKATOR = new NumberField(2,1,0,0,"");
		private T_DATA_RRRR m_PI_ROK = new T_DATA_RRRR(4,2,0,0,"");
		private T_DATA_DDMMRRRR m_P3_DataNadania = new T_DATA_DDMMRRRR(8,3,0,0,"");
		private UnverifiedTextField m_P4_NalepkaR = new UnverifiedTextField(20,4,0,0,"");
		private UnverifiedTextField m_P5_ZnakINrDecPok = new UnverifiedTextField(12,5,0,0,"");
		
		/// <summary>
		/// Passes false to DaneBloku, as BlokDRR2_E_III does.
		/// </summary>
		public BlokDRR2_E_I(string i_symbol):base(false)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbDRR2_E_I;
		}
		/// <summary>
		/// Each getter hands out the same field object on every call, so a value a COM client sets
		/// through PartIYear or any other property stays in this block's field.
		/// </summary>
		public IPole_Liczba PI_IDENTYFIKATOR {get{return m_PI_IDENTYFIKATOR;}}
		public IPole_DataRRRR PartIYear {get{return m_PI_ROK;}}
		public IPole_DataDDMMRRRR P3_DataNadania{get{return m_P3_DataNadania;}}
		public IPole_Tekst P4_NalepkaR{get{return m_P4_NalepkaR;}}
		public IPole_Tekst P5_ZnakINrDecPok{get{return m_P5_ZnakINrDecPok;}}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000404")]
	[ComDefaultInterface(typeof(IBlokDRR2_E_III))]
	public class BlokDRR2_E_III : DaneBloku, IBlokDRR2_E_III
	{
		private AmountField m_PIII_PRZYCHOD = new AmountField(10,1,0,0,"");
		private AmountField m_PIII_PODSTAWA = new AmountField(10,2,0,0,"");

		public BlokDRR2_E_III(string i_symbol):base(false)
		{
			this.Symbol = i_symbol;
			this.TypBloku = enTypBloku.tbDRR2_E_III;
		}
		public IPole_Kwota PIII_PRZYCHOD {get{return m_PIII_PRZYCHOD;}}
		public IPole_Kwota PIII_PODSTAWA {get{return m_PIII_PODSTAWA;}}
	}

	#endregion
	#region Dokumenty
	/// <summary>
	/// DrameroDra2Document and DrameroRca2Document build the same four blocks with the same symbols and
	/// differ only in the document type and the property names.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000406")]
	[ComDefaultInterface(typeof(IDrameroDraDocumentTwo))]
	public class DrameroDra2Document : Dokument, IDrameroDraDocumentTwo
	{
		/// <summary>
		/// Assigned once in the constructor and never replaced, so the Section getters return the
		/// same block objects for the life of the document.
		/// </summary>
		private BlokDRR2_E_I m_I;
		private BlokD_DIPL m_II;
		private BlokDRR2_E_III m_III;
		private BlokD_OPLS m_IV;

		public DrameroDra2Document()
		{
			this.Typ = enTypDokumentu.tdZUSDRA2_E;
			
			this.m_I = new BlokDRR2_E_I("I");
			this.m_I.ParentDocument = this;

			this.m_II = new BlokD_DIPL("II");
			this.m_II.ParentDocument = this;
			
			this.m_III = new BlokDRR2_E_III("III");
			this.m_III.ParentDocument = this;

			this.m_IV = new BlokD_OPLS("IV");
			this.m_IV.ParentDocument = this;
			// Runs after all four blocks exist and have their parent set, for the same reason as
			// in DrameroRiaDocument.
			ZbierzPolaDokumentu(this);
		}
		public IBlokDRR2_E_I SectionOne {get{return m_I;}}
		public IBlokD_DIPL SectionTwo {get{return m_II;}}
		public IBlokDRR2_E_III SectionThree {get{return m_III;}}
		public IBlokD_OPLS SectionFour {get{return m_IV;}}
	}

	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000408")]
	[ComDefaultInterface(typeof(IDrameroRcaDocumentTwo))]
	public class DrameroRca2Document : Dokument, IDrameroRcaDocumentTwo
	{
		private BlokDRR2_E_I m_I;
		private BlokD_DIPL m_II;
		private BlokDRR2_E_III m_III;
		private BlokD_OPLS m_IV;

		/// <summary>
		/// Same block layout as DrameroDra2Document; only Typ differs.
		/// </summary>
		public DrameroRca2Document()
		{
			this.Typ = enTypDokumentu.tdZUSRCA2_E;
			
			this.m_I = new BlokDRR2_E_I("I");
			this.m_I.ParentDocument = this;

			this.m_II = new BlokD_DIPL("II");
			this.m_II.ParentDocument = this;
			
			this.m_III = new BlokDRR2_E_III("III");
			this.m_III.ParentDocument = this;

			this.m_IV = new BlokD_OPLS("IV");
			this.m_IV.ParentDocument = this;
			// This must stay the last step: m_IV is null until the line above, so any block added
			// to this constructor has to be created and parented before this call.
			ZbierzPolaDokumentu(this);
		}
		public IBlokDRR2_E_I SectionI {get{return m_I;}}
		public IBlokD_DIPL SectionII {get{return m_II;}}
		public IBlokDRR2_E_III SectionIII {get{return m_III;}}
		public IBlokD_OPLS SectionIV {get{return m_IV;}}
	}

	#endregion
}
