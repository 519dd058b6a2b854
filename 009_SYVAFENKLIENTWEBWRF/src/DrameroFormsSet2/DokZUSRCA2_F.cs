using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF.DrameroFormsSet2
{
	/// <summary>
	/// DokZUSRCA2_F
	/// </summary>
	[Guid("AC201908-5732-4A28-9CB8-AAC62A000408"), ComDefaultInterface(typeof(IDrameroRcaDocumentTwoUpdated)), ComVisible(true)]
	public class DokZUSRCA2_F : WEBWRF.Dokument, IDrameroRcaDocumentTwoUpdated
	{
		private WEBWRF7.BlokDRR2_E_I m_I;
		private WEBWRF.BlokD_DIPL m_II;
		private BlokDRR2_F_III m_III;
		private BlokDRR2_F_IV m_IV;
		private WEBWRF.BlokD_OPLS m_V;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public DokZUSRCA2_F()
		{
			this.Typ = WEBWRF.enTypDokumentu.tdZUSRCA2_F;

			this.m_I = new WEBWRF7.BlokDRR2_E_I("I");
			// Each block is linked to its parent immediately, before the next block is created.
			this.m_I.ParentDocument = this;
			this.m_II = new WEBWRF.BlokD_DIPL("II");
			this.m_II.ParentDocument = this;
			this.m_III = new BlokDRR2_F_III("III");
			this.m_III.ParentDocument = this;
			this.m_IV = new BlokDRR2_F_IV("IV");
			this.m_IV.ParentDocument = this;
			this.m_V = new WEBWRF.BlokD_OPLS("V");
			this.m_V.ParentDocument = this;
			
			// Field collection must stay the final step. Any block added later has to be created
			// and linked before this call.
			ZbierzPolaDokumentu(this);
		}

		/// <summary>
		/// DRR-2(E) - Identyfikacja podatnika i miejsce p³atnoœci.
		/// </summary>

		public WEBWRF7.IBlokDRR2_E_I SectionOne { get { return m_I; } } 

		/// <summary>
		/// DIPL - Podstawowe dane identyfikacyjne p³atnika sk³adki.
		/// </summary>

		public WEBWRF.IBlokD_DIPL SectionTwo { get { return m_II; } } 


		/// <summary>
		/// DRR-2(F) - PRZYCHÓD ZADEKLAROWANY I DOCHÓD DO OPODATKOWANIA.
		/// </summary>

		public IBlokDRR2_F_III  SectionThree { get { return m_III; } } 


		/// <summary>
		/// DRR-2(F) - PRZYCHÓD ZADEKLAROWANY I DOCHÓD DO OPODATKOWANIA.
		/// </summary>

		public IBlokDRR2_F_IV   SectionFour { get { return m_IV; } } 


		/// <summary>
		/// X£ - Opcjonalny lub specyficzny dla danego klienta
		/// </summary>

		public WEBWRF.IBlokD_OPLS   SectionFive { get { return m_V; } } 

	} // DokZUSRCA2_F
}
