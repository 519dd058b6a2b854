using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok D_DOBU.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000201")]
	public interface IBlokD_DOBU
	{
	  // właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// Three pairs, each a flag followed by the date it applies from.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
									  // pola
		IPole_WartLogiczna P1_WnOObjEm { get; }
		IPole_DataDDMMRRRR P2_OdDniaUbEm { get; }
		IPole_WartLogiczna P3_WnOObjR { get; }
		/// <summary>
		/// The second pair follows the pattern of the first.
		/// </summary>
		IPole_DataDDMMRRRR P4_OdDniaUbR { get; }
		IPole_WartLogiczna P5_WnOObjCh { get; }
		/// <summary>
		/// The last pair closes the block.
		/// </summary>
		IPole_DataDDMMRRRR P6_OdDniaUbCh { get; }
	}
}
