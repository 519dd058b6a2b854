using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Blok DOZWUA.
	/// </summary>
	[ComVisible(true)]
	[Guid("AC201206-5732-4A28-9CB8-AAC62A000367")]
	public interface ISectionDozwua
	{ // formularz DOZWUA
		// właściwości
		long Id { get; set; }// unikatowy identyfikator nadawany przez program
		/// <summary>
		/// The Id is assigned by the program, so callers read it rather than invent their own.
		/// </summary>
		IDokument ParentDocument { get; set; }// dokument nadrzędny
		// pola
		IPole_WartLogiczna P1_WyrSpoIZdr { get; }
		/// <summary>
		/// Four yes/no flags in a row; checks on which ones go together live outside this
		/// interface.
		/// </summary>
		IPole_WartLogiczna P2_WyrSpol { get; }
		IPole_WartLogiczna P3_WyrUbZdr { get; }
		IPole_WartLogiczna P4_ZglKorDaWyrZUb { get; }
		/// <summary>
		/// The date field comes after all the flags, keeping form order.
		/// </summary>
		IPole_DataDDMMRRRR P5_DataNadania { get; }
		IPole_Tekst P6_NalepkaR { get; }
	}
}
