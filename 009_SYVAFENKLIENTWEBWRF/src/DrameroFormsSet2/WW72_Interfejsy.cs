/*
 * Declares COM-visible interfaces for an updated pair of two-section-layout forms. Two block
 * interfaces hold amount fields, and two document interfaces combine five sections: the first
 * comes from the WEBWRF7 namespace, the second and fifth from WEBWRF, and the third and fourth
 * from here. Each block carries a settable ParentDocument and Id beside get-only field objects.
 */
namespace SYVAFEN.KLIENT.WEBWRF.DrameroFormsSet2
{
	using System;
	using SYVAFEN.KLIENT.WEBWRF;
	using System.Runtime.InteropServices;
	using SYVAFEN.KLIENT.WEBWRF7;
	
	/// <summary>
	/// The Guid fixes this interface's COM identity, so changing it breaks COM clients already
	/// bound to the old identifier.
	/// </summary>
	[Guid("AC201908-5732-4A28-9CB8-AAC62A000403")]
	[ComVisible(true)]
	public interface IBlokDRR2_F_III
    {
      /// <summary>
      /// Settable, unlike the field properties, so a block can be linked to its owning document
      /// while its field objects can't be swapped through this interface.
      /// </summary>
      SYVAFEN.KLIENT.WEBWRF.IDokument ParentDocument {get; set;}
	  Int64 Id {get; set;}
    SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PRZYCHOD {get;}
    SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_PODSTAWA {get;}
    SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIII_DOCHOD {get;}
  }
	#region IBlokDRR2_F_IV interface
	[ComVisible(true)]
	[Guid("AC201908-5732-4A28-9CB8-AAC62A000366")]
	public interface IBlokDRR2_F_IV
    {
      SYVAFEN.KLIENT.WEBWRF.IDokument ParentDocument {get; set;}
	  Int64 Id {get; set;}
    /// <summary>
    /// Three income/amount pairs, one per suffix: KARTA, RYCZALT and OGOLNE.
    /// </summary>
    SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIV_PRZYCHOD_KARTA {get;}
    SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIV_DOCHOD_KARTA {get;}
    SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIV_PRZYCHOD_RYCZALT {get;}
    SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIV_DOCHOD_RYCZALT {get;}
    SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIV_PRZYCHOD_OGOLNE {get;}
    SYVAFEN.KLIENT.WEBWRF.IPole_Kwota PIV_DOCHOD_OGOLNE {get;}
  }
	#endregion
		#region IDrameroDraDocumentTwoUpdated interface
	/// <summary>
	/// Differs from IDrameroDraDocumentTwo by a new section four, which shifts the payer block from
	/// SectionFour to SectionFive.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201908-5732-4A28-9CB8-AAC62A000405")]
	public interface IDrameroDraDocumentTwoUpdated
    {
      /// <summary>
      /// The Guid's last group matches IDrameroDraDocumentTwo's, but its first group differs, so
      /// COM treats the two as unrelated interfaces.
      /// </summary>
      Int64 Id { get; set; }
      bool WeryfikujWielokrotny { get; set; }
      SYVAFEN.KLIENT.WEBWRF7.IBlokDRR2_E_I SectionOne {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DIPL SectionTwo {get;}
      IBlokDRR2_F_III SectionThree {get;}
			IBlokDRR2_F_IV SectionFour {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_OPLS SectionFive {get;}
  }
	#endregion
		#region IDrameroRcaDocumentTwoUpdated interface
	/// <summary>
	/// Same layout as IDrameroDraDocumentTwoUpdated, with a distinct Guid so each form is registered
	/// separately.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201908-5732-4A28-9CB8-AAC62A000407")]
	public interface IDrameroRcaDocumentTwoUpdated
    {
      Int64 Id { get; set; }
      bool WeryfikujWielokrotny { get; set; }
      SYVAFEN.KLIENT.WEBWRF7.IBlokDRR2_E_I SectionOne {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_DIPL SectionTwo {get;}
      IBlokDRR2_F_III SectionThree {get;}
			IBlokDRR2_F_IV SectionFour {get;}
      SYVAFEN.KLIENT.WEBWRF.IBlokD_OPLS SectionFive {get;}
  }
	#endregion
}
