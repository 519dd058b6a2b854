using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DOIWA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000205")]
	public interface IBlokD_DOIWA
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// The information's identifier and year come first, then submission data.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_Liczba P1_1IdInfor { get; }
		/// <summary>
		/// This period holds the year only.
		/// </summary>
		IPole_DataRRRR P1_2OkrInfor { get; }
		IPole_Tekst P2_KodJednTer { get; }
		IPole_DataDDMMRRRR P3_DataNadania { get; }
		/// <summary>
		/// The submission date stores the day.
		/// </summary>
		IPole_Tekst P4_NalepkaR { get; }
		IPole_DataDDMMRRRR P5_DataWpl { get; }
		/// <summary>
		/// A decision's mark and number are held together in one text field, as in IBlokD_D_DADRA.
		/// </summary>
		IPole_Tekst P6_ZnakINrDecPok { get; }
	}
}
