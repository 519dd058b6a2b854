/*
 * Contract for version-specific writers: they receive the output and connection, then write.
 */
using System;
using System.Data.Common;
using System.IO;

namespace SYVAFEN.BAZA2KEDU
{
	public interface IBaza2KEDU
	{
		void Start(Guid iIdKEDU, Stream iKEDUWyjscie, DbConnection iConnection);
        void ZapiszKEDU();
	}
}
