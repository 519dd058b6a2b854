using System.Runtime.InteropServices;

using SYVAFEN.BULKINSERT;

namespace SYVAFEN.WRFCOM
{
	/// <summary>
	/// Zakres porównania w raporcie RC-3.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("AC201206-E65D-4CA7-9F67-7A05E9C63396")]
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public enum enPOROWNAJ
	{
		/// <summary>
		/// Values start at 1, so a zero value matches neither scope.
		/// </summary>
		Platnika = 1,
		Ubezpieczonych = 2
	}
}
