using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa implementuj¹ca obs³ugê prostego typu "Ubezpieczony" dla dokumentów w wersji V2.00.
	/// </summary>
	[Guid("AC201206-9C58-4039-B9C8-34989D270005")]
	[ComVisible(true)]
	[ComDefaultInterface(typeof(IInsured))]
    public class DaneUbezpieczonego : IInsured
	{
		/// <summary>
		/// Holds the value as it is given; the setter does no range check and keeps no flag for
		/// whether a value was given.
		/// </summary>
		private Int64 m_IdCRU;
		
		/// <summary>
		/// Wartoœæ w³asnoœci "IdCRU"
		/// </summary>
		public Int64 IdCRU
		{
            get
            {
                return m_IdCRU;
            }
            set
            {
                m_IdCRU = value;
            }
		}
	}
}
