/*
 * Declares the COM-visible contract of the RC-3 report builder: connection string and identifier
 * properties, plus methods to start a report into a named file, compare by an enPOROWNAJ scope,
 * and finish.
 */
using System;
using System.Runtime.InteropServices;

using SYVAFEN.BULKINSERT;

namespace SYVAFEN.WRFCOM
{
	/// <summary>
	/// Opisuje interfejs Budującego Raport RC-3.
	/// </summary>
    [ComVisible(true)]
    [Guid("AC201206-E65D-4CA7-9F67-8642E2CF3B2A")]
	public interface IRaportPUBDRC
	{
		string ConnectionString		{ get; set; }
		long   IdPlatnik			{ get; set; }
		long Id_PL_DRAMERO				{ get; set; }
		void Rozpocznij(string i_NazwaPliku);
		void Porownaj(enPOROWNAJ i_Porownaj);
		void Zakoncz();
		long IdProgram				{ get; set; }
	}
}
