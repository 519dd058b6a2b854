using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa globalna implementuj¹ca obs³ugê typu danych "PlatnikZast" 
	/// na potrzeby dokumentów implementuj¹cych ten typ danych.
	/// </summary>
	[Guid("AC201206-9C58-4039-B9C8-34989D270004")]
	[ComVisible(true)]
	[ComDefaultInterface(typeof(IPlatnik))]
	public class DanePlatnika : IPlatnik
	{
		/// <summary>
		/// Holds the value as it is given; the setter does no range check and keeps no flag for
		/// whether a value was given.
		/// </summary>
		private Int64 m_IdCRP;
		
		/// <summary>
		/// W³asnoœæ pola "IdCRP".
		/// </summary>
		public Int64 IdCRP
		{
			get
			{
				return this.m_IdCRP;
			}
			set
			{
				this.m_IdCRP = value;
			}
		}
	}
}
