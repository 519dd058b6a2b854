using System;
using System.IO;
using System.Runtime.InteropServices;

using SYVAFEN.BAZAINFO;
using SYVAFEN.XMLINFO;
using SYVAFEN.BULKINSERT;

namespace SYVAFEN.WRFCOM
{
	[ComVisible(true)]
	[Guid("AC201206-E65D-4CA7-9F67-5E5BE40AC116")]
	public interface ILadujPUBDB
	{
		/// <summary>
		/// Exposed as a dual COM interface, so member order fixes the slots early-bound clients
		/// call.
		/// </summary>
		string ConnectionString { get; set; } //Property use only connection object
		System.Data.Common.DbConnection Connection { get; set; }
		//wywolajac ponizsze funkcje uzywany jest ConnectionString
		void Zaladuj(string iSciezkaDoPliku);
		void Zaladuj(System.IO.Stream rdr);
	}
}
