using System;
using System.Runtime.InteropServices; 

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa implementuj¹ca obs³ugê prostego typu "Identyfikator"
	/// </summary>
	[Guid("AC201206-9C58-4039-B9C8-34989D270001")]
	[ComVisible(true)]
	[ComDefaultInterface(typeof(IIdentyfikator))]
	public class Identyfikator : IIdentyfikator
	{
		private bool m_JestPodany;
		private ulong m_Id;
		

		/// <summary>
		/// W³asoœæ okreœla czy typ jest podany
		/// </summary>
		public bool JestPodany
		{
			get
			{
				return m_JestPodany;
			}
			set
			{
				m_JestPodany = value;
			}
		}
		/// <summary>
		/// Liczba ca³kowita bez znaku
		/// </summary>
		public ulong Id
		{
			get
			{
				return m_Id;
			}
			// Setting Id also sets JestPodany: zero counts as not given, any other value as given.
			// Setting JestPodany directly leaves Id as it is.
			set
			{
				m_Id = value;
				m_JestPodany = (m_Id != 0);
			}
		}
	} // Identyfikator
}
