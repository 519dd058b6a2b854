/*
 * Gives every document and section its own set of Identyfikator objects, exposed through
 * interfaces. The ulong wrapper properties write an Id and set JestPodany to true exactly when the
 * value is not zero, so a zero always reads as not given. The two status strings start as "B" and
 * are changed only through their own setters.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	[
	 Guid("AC201206-9C58-4039-B9C8-34989D270002"),
	 ComVisible(true),
	 ComDefaultInterface(typeof(IIdentyfikatory))
	]
	public class Identyfikatory : IIdentyfikatory
	{
		/// <summary>
		/// Each instance creates its own objects, so identifiers are never shared between a
		/// document and its sections.
		/// </summary>
		private Identyfikator m_IdTechniczny = new Identyfikator();
		public IIdentyfikator IdTechniczny { get { return m_IdTechniczny; } }

		private Identyfikator m_IdPlatnika = new Identyfikator();
		public IIdentyfikator IdPlatnika { get { return m_IdPlatnika; } }

		private Identyfikator m_IdDokumentu = new Identyfikator();
		public IIdentyfikator IdDokumentu { get { return m_IdDokumentu; } }

		private Identyfikator m_IdBloku = new Identyfikator();
		public IIdentyfikator IdBloku { get { return m_IdBloku; } }

		private Identyfikator m_IdKEDU = new Identyfikator();
		public IIdentyfikator IdKEDU { get { return m_IdKEDU; } }

		private Identyfikator m_IdZestawu = new Identyfikator();
		public IIdentyfikator IdZestawu { get { return m_IdZestawu; } }

		private Identyfikator m_IdDokumentAtr = new Identyfikator();
		public IIdentyfikator IdDokumentAtr { get { return m_IdDokumentAtr; } }
		
		private Identyfikator m_IdBlokAtr = new Identyfikator();
		public IIdentyfikator IdBlokAtr { get { return m_IdBlokAtr; } }


		private Identyfikator m_IdPlatnikCRP = new Identyfikator();
		public IIdentyfikator IdPlatnikCRP	{ get { return m_IdPlatnikCRP; } }

		private Identyfikator m_IdUbezpieczonyCRU = new Identyfikator();
		public IIdentyfikator InsuredCruId { get { return m_IdUbezpieczonyCRU; } }

		/// <summary>
		/// Reads and writes the same object that IdPlatnikCRP returns, so either route sees the
		/// change. Example: setting 12345 sets JestPodany to true, and setting 0 sets it back to
		/// false.
		/// </summary>
		public ulong PayerDrameroId { 
			get { return IdPlatnikCRP.Id; } 
			set { IdPlatnikCRP.Id = value; IdPlatnikCRP.JestPodany = (IdPlatnikCRP.Id != 0); }
		}
		/// <summary>
		/// Starts as "B" on every new instance and has no link to PayerDrameroId; a caller changing the
		/// identifier must set this status separately.
		/// </summary>
		private string m_Id_PL_DRAMERO_Status = "B";
		public string Id_PL_DRAMERO_Status { 
			get { return m_Id_PL_DRAMERO_Status; } 
			set { m_Id_PL_DRAMERO_Status = value; }
		}

		public ulong InsuredDrameroId
		{ 
			get { return InsuredCruId.Id; } 
			// Same rule as PayerDrameroId: an Id of 0 leaves the insured identifier flagged as not
			// given.
			set { InsuredCruId.Id = value; InsuredCruId.JestPodany = (InsuredCruId.Id != 0); }
		}
		/// <summary>
		/// Starts as "B" and is set independently of InsuredDrameroId.
		/// </summary>
		private string m_Id_UB_DRAMERO_Status = "B";
		public string Id_UB_DRAMERO_Status { 
			get { return m_Id_UB_DRAMERO_Status; } 
			set { m_Id_UB_DRAMERO_Status = value; }
		}


		/// <summary>
		/// This class does not expose the Identyfikator itself, so callers see only the number,
		/// while JestPodany follows the same rule of being true when the value is not zero.
		/// </summary>
		private Identyfikator m_NumerSchematu = new Identyfikator();
		public ulong NumerSchematu { 
			get { return m_NumerSchematu.Id; } 
			set { m_NumerSchematu.Id = value; m_NumerSchematu.JestPodany = (m_NumerSchematu.Id != 0);}
		}

		private Identyfikator m_Kolejnosc = new Identyfikator();
		/// <summary>
		/// The backing object is named m_Kolejnosc and follows the same rule of treating zero as
		/// not given.
		/// </summary>
		public ulong Order { 
			get { return m_Kolejnosc.Id; }
			set { m_Kolejnosc.Id = value; m_Kolejnosc.JestPodany = (m_Kolejnosc.Id != 0);}
		}

		private Identyfikator m_PodnumerKompletu = new Identyfikator();
		public ulong PodnumerKompletu { 
			get { return m_PodnumerKompletu.Id; } 
			set { m_PodnumerKompletu.Id = value; m_PodnumerKompletu.JestPodany = (m_PodnumerKompletu.Id != 0);}
		}

		/// <summary>
		/// The two status values below also store a zero as not given.
		/// </summary>
		private Identyfikator m_StatusKontroli = new Identyfikator();
		public ulong StatusKontroli { 
			get { return m_StatusKontroli.Id; }
			set { m_StatusKontroli.Id = value; m_StatusKontroli.JestPodany = (m_StatusKontroli.Id != 0);}
		}

		private Identyfikator m_StatusWeryfikacji = new Identyfikator();
		public ulong StatusWeryfikacji { 
			get { return m_StatusWeryfikacji.Id; } 
			set { m_StatusWeryfikacji.Id = value; m_StatusWeryfikacji.JestPodany = (m_StatusWeryfikacji.Id != 0);}
		}
	}
}
