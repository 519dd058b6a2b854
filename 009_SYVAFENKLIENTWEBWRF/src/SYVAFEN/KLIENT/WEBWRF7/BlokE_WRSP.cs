/*
 * Declares a non-repeating block, visible to COM through IBlokE_WRSP, with five fields of mixed
 * kinds: a DDMMRRRR date, two T_SLOWNIK values, a general string and a number. Each is built once
 * at declaration, and a read-only interface-typed property returns it.
 */
using SYVAFEN.KLIENT.WEBWRF;
using System.Runtime.InteropServices;
namespace SYVAFEN.KLIENT.WEBWRF7
{
	[ComVisible(true)]
	[Guid("AC201807-5732-4A28-9CB8-AAC62A000104")]
	[ComDefaultInterface(typeof(IBlokE_WRSP))]
	public class BlokE_WRSP : DaneBloku, IBlokE_WRSP
	{
		private T_DATA_DDMMRRRR m_P1_DataOd = new T_DATA_DDMMRRRR(8, 1, 0, 0, "");

		/// <summary>
		/// Fields 2 and 3 are both T_SLOWNIK, but callers see them only as IPole_Tekst.
		/// </summary>
		private T_SLOWNIK m_P2_KodWygas = new T_SLOWNIK(3, 2, 0, 0, "");

		private T_SLOWNIK m_P3_KodPodstPrawnej = new T_SLOWNIK(3, 3, 0, 0, "");

		private T_LANCUCH_OGOLNY m_P4_PodstPrawna = new T_LANCUCH_OGOLNY(72, 4, 0, 0, "");

		private NumberField m_P5_StronaIni = new NumberField(1, 5, 0, 0, "");

		public IPole_DataDDMMRRRR P1_DataOd => m_P1_DataOd;

		public IPole_Tekst Field2ExpiryCode => m_P2_KodWygas;

		public IPole_Tekst P3_KodPodstPrawnej => m_P3_KodPodstPrawnej;

		public IPole_Tekst P4_PodstPrawna => m_P4_PodstPrawna;

		public IPole_Liczba P5_StronaIni => m_P5_StronaIni;

		/// <summary>
		/// DokZUSZWUA_E builds this block with symbol "V".
		/// </summary>
		public BlokE_WRSP(string i_symbol)
			: base(i_powtarzalny: false)
		{
			Symbol = i_symbol;
			TypBloku = enTypBloku.tbE_RWSP;
		}
	}
}
