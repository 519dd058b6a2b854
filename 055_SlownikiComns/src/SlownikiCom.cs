/*
 * Exposes a dictionary lookup service over COM by wrapping the static SlownikiXml class.
 * Single-value queries return an attribute string, and row queries copy the matching XML nodes
 * into unmanaged memory or into a caller-supplied ISlownikY object. Rows are read from node
 * attributes named k1, k2 … kN, where N comes from SlownikiXml.DajLiczbeKolumn, so output columns
 * are positional rather than named. Each unmanaged result is a stSlownikY header that points at a
 * column-name array and a row array, both holding BSTR pointers. It is built after
 * SlownikiXml.ZajmijPamiec and must be passed back to a Zwolnij* method, which frees every block
 * and calls SlownikiXml.ZwolnijPamiec.
 */
using System;
using System.Runtime.InteropServices;
using SlownikiXml_ns;
using System.Xml;

namespace SlownikiCom_ns
{
	[Guid("7165C1A4-6AFB-3121-B8F3-CDCE9852001D")]
	[StructLayout(LayoutKind.Sequential)]
	public struct stWierszY
	{
		/// <summary>
		/// Points at an AllocHGlobal array of BSTR pointers, one per column, so its length is the
		/// owning stSlownikY.liczba_kolumn and is not stored in the row.
		/// </summary>
		public IntPtr/*IntPtr*[] jak konwertowac na zwykly ->Marshal.PtrToStringBSTR()*/ wartosci;
	}
	[Guid("72861E16-5E80-3B40-A64A-8A9992E42015")]
	[StructLayout(LayoutKind.Sequential)]
	public struct stSlownikY
	{
		public Int32 liczba_wierszy;
		/// <summary>
		/// Contiguous AllocHGlobal array of liczba_wierszy stWierszY values, or IntPtr.Zero when
		/// there are no rows.
		/// </summary>
		public IntPtr/*stWierszY *[] */ wiersze;
		public Int32 liczba_kolumn;
		/// <summary>
		/// AllocHGlobal array of liczba_kolumn BSTR pointers holding "k1".."kN", or IntPtr.Zero
		/// when the result is empty.
		/// </summary>
		public IntPtr/*IntPtr *[] nazwy_kolumn*/ nazwy_kolumn;
	}
	[Guid("6D586D87-E1AB-3E64-B106-2BE8CB1C3C23")]
	[StructLayout(LayoutKind.Sequential)]
	public struct stWarunekY
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string m_sNazwaPola;
		/// <summary>
		/// Holds an eOperatorY value in one signed byte; the range -2..10 fits. It is cast by
		/// numeric value to eOperator, so for example 0 (rowny) becomes the eOperator member whose
		/// value is 0.
		/// </summary>
		public SByte/*eOperatorY*/ m_eOperator;
		[MarshalAs(UnmanagedType.BStr)]
		public string m_oWartosc;
	}
	[Guid("2BB18D41-FD93-38C3-8251-656DF8EABDE2")]
	[ComDefaultInterface(typeof(IKolumnaY))]
	public class KolumnaY : IKolumnaY
	{
		private String m_nazwa;
		/// <summary>
		/// Values are stored as objects. DajWiersz converts them with ToString, so a null entry
		/// throws there and not when it is added.
		/// </summary>
		private System.Collections.Generic.List<Object> m_lista_wierszy;

		public KolumnaY(string in_nazwa)
		{
			m_nazwa = in_nazwa;
			m_lista_wierszy = new System.Collections.Generic.List<Object>();
		}
		public string Nazwa
		{
			get
			{
				return m_nazwa;
			}
		}
		public Int32 LiczbaWierszy
		{
			get
			{
				return m_lista_wierszy.Count;
			}
		}
		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside 0..LiczbaWierszy-1.
		/// </summary>
		public string DajWiersz(Int32 indeks)
		{
			return m_lista_wierszy[indeks].ToString();
		}
		public void DodajWiersz(Object in_wiersz)
		{
			m_lista_wierszy.Add(in_wiersz);
		}
		public void WyszyscWiersze()
		{
			m_lista_wierszy.Clear();
		}
	}
	[Guid("AF2201D8-0982-39CA-B3B5-9BDF6A6F20CC")]
	[ComDefaultInterface(typeof(ISlownikY))]
	public class SlownikY : ISlownikY
	{
		private System.Collections.Generic.List<Object> m_lista_kolumn;

		public SlownikY()
		{
			m_lista_kolumn = new System.Collections.Generic.List<Object>();
		}
		public Int32 LiczbaKolumn
		{
			get
			{
				return m_lista_kolumn.Count;
			}
		}
		public IKolumnaY DajKolumne(Int32 indeks)
		{
			return (IKolumnaY)m_lista_kolumn[indeks];
		}
		public void DodajKolumne(Object kol)
		{
			m_lista_kolumn.Add(kol);
		}
		/// <summary>
		/// Reads the count from the first column only, which assumes every column has the same
		/// length; DajSlownik keeps that true by adding one value to each column per row.
		/// </summary>
		public Int32 LiczbaWierszy
		{
			get
			{
				if(m_lista_kolumn.Count == 0)
				{
					return 0;
				}
				IKolumnaY pKol = (IKolumnaY)m_lista_kolumn[0];
				return pKol.LiczbaWierszy;
			}
		}
		/// <summary>
		/// Empties every column before dropping it, so a KolumnaY still held elsewhere is emptied
		/// too. The cast in the loop throws if DodajKolumne was given something that is not an
		/// IKolumnaY.
		/// </summary>
		public void WyczyscSlownik()
		{
			foreach(IKolumnaY pKol in m_lista_kolumn)
			{
				pKol.WyszyscWiersze();
			}
			m_lista_kolumn.Clear();
		}
	}


	[ComVisible(true)]
	public interface IKolumnaY
	{
		string Nazwa { get; }
		Int32 LiczbaWierszy { get; }
		string DajWiersz(Int32 indeks);
		void DodajWiersz(Object in_wiersz);
		void WyszyscWiersze();
	}
	[ComVisible(true)]
	public interface ISlownikY
	{
		Int32 LiczbaKolumn { get; }
		IKolumnaY DajKolumne(Int32 indeks);
		void DodajKolumne(Object kol);
		Int32 LiczbaWierszy { get; }
		void WyczyscSlownik();
	}
	[ComVisible(true)]
	public enum eOperatorY
	{
		/// <summary>
		/// Later members count up from -2: mniejszy is -1, rowny 0, wiekszy 1, and so on up to
		/// rowny_podciag at 10. Callers send these numbers in stWarunekY.m_eOperator.
		/// </summary>
		mniejszy_rowny = -2,
		mniejszy,
		rowny,
		wiekszy,
		wiekszy_rowny,
		wiekszy_data,
		wiekszy_rowny_data,
		mniejszy_rowny_int,
		mniejszy_int,
		rowny_int,
		wiekszy_int,
		wiekszy_rowny_int,
		rowny_podciag
	}
	[ComVisible(true)]
	public interface ISlownikiCom
	{
		bool ZwolnijSlownikiY();
		string DajNazweKolumnyY(string in_strSlownik, string in_kolumna);
		/*Sciezka danych*/
		string DajSciezkeDanychY();
		bool UstawSciezkeDanychY(string in_strDanePath);
		/*Metryka danych*/
		string DajWersjeMetrykiY();
		string DajDateMetrykiY();
		/*wyszukiwanie w slownikach na podstawie warunkow*/
		string DajWartoscY(string in_strSlownik, string in_kolumna, string in_wartosc, string out_kolumna);
		/// <summary>
		/// SizeParamIndex = 2 makes the marshaller size the incoming array from in_ile, the third
		/// parameter.
		/// </summary>
		string DajWartoscWY(string in_strSlownik, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] stWarunekY[] in_warunki, Int32 in_ile, string out_kolumna);
		string DajWartoscDataY(string in_strSlownik, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do, string wyj_kolumna);
		string DajWartoscParamDataY(string in_strSlownik, string in_kolumna, string in_wartosc, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do, string wyj_kolumna);
		IntPtr DajWierszeY(string in_strSlownik, string in_kolumna, string in_wartosc);
		IntPtr DajWierszeWY(string in_strSlownik, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=2)] stWarunekY[] in_warunki, Int32 in_ile);
		IntPtr DajWierszeDataY(string in_strSlownik, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do);
		IntPtr DajWierszeParamDataY(string in_strSlownik, string in_kolumna, string in_wartosc, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do);
		IntPtr DajSlownikY(string in_strSlownik);
		void DajSlownik(string in_strSlownik, ISlownikY out_slo);
		void ZwolnijWierszeY(IntPtr in_prt);
		void ZwolnijWierszeWY(IntPtr in_prt);
		void ZwolnijWierszeDataY(IntPtr in_prt);
		void ZwolnijWierszeParamDataY(IntPtr in_ptr);
		void ZwolnijSlownikY(IntPtr in_prt);

		bool CzyIstniejeF1();
		bool CzyIstniejeF2();
		string DajZakresDlaIdentyfikatora(string in_Id_okres_MMRRRR, string in_Id_numer, string in_cecha_platnika);
	}

	/// <summary>
	/// ClassInterfaceType.None makes COM clients see only ISlownikiCom; the fixed GUID keeps
	/// registered clients bound to this class.
	/// </summary>
	[GuidAttribute("564E810E-F30B-301F-9262-124D32401534")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class SlownikiCom : ISlownikiCom
	{
		public bool ZwolnijSlownikiY()
		{
			return SlownikiXml.ZwolnijSlowniki();
		}
		public string DajSciezkeDanychY()
		{
			return SlownikiXml.DajSciezkeDanych();
		}
		public bool UstawSciezkeDanychY(string in_dane_path) 
		{
			// Rejects only the empty string; null is passed on to SlownikiXml unchanged.
			if(in_dane_path == "")
			{
				return false;
			}
			return SlownikiXml.UstawSciezkeDanych(in_dane_path);
		}
		public string DajWersjeMetrykiY()
		{
			return SlownikiXml.DajWersjeMetryki();
		}
		public string DajDateMetrykiY()
		{
			return SlownikiXml.DajDateMetryki();
		}
		public string DajWartoscY(string in_strSlownik, string in_kolumna, string in_wartosc, string wyj_kolumna)
		{
			return SlownikiXml.DajWartosc(in_strSlownik, in_kolumna, in_wartosc, wyj_kolumna);
		}
		/// <summary>
		/// Returns "" when no row matches, when the row lacks the requested attribute, and on any
		/// exception, so callers cannot tell an empty value from a failure.
		/// </summary>
		public string DajWartoscWY(string in_strSlownik, stWarunekY[] in_warunki, Int32 in_ile, string wyj_kolumna)
		{
			try
			{
				System.Collections.Generic.List<cWarunek> listWarunek = new System.Collections.Generic.List<cWarunek>();
				// Reads exactly in_ile entries; a count larger than the array throws, and the
				// catch below turns that into a logged "". A count of zero or less sends an empty
				// condition list.
				for (int i = 0; i < in_ile; ++i)
				{
					listWarunek.Add(new cWarunek(in_warunki[i].m_sNazwaPola, (eOperator)in_warunki[i].m_eOperator, in_warunki[i].m_oWartosc));
				}
				XmlNode node = SlownikiXml.DajWierszW(in_strSlownik, listWarunek);
				if (node == null)
				{
					return "";
				}

				// The caller passes a short column name, which is mapped here to the full
				// attribute name used on the XML node.
				string wyj_kolumna_full = SlownikiXml.DajNazweKolumny(in_strSlownik, wyj_kolumna);
				XmlAttribute node_attr = node.Attributes[wyj_kolumna_full];
				if (node_attr == null)
				{
					return "";
				}
				return node.Attributes[wyj_kolumna_full].Value;
			}
			catch (Exception ex)
			{
				// Only the exception message is logged; the stack trace and exception type are
				// dropped.
				string[] report = new String[1];
				report[0] = ex.Message;
				SlownikiXml.RejestrujBlad(report);
				return "";
			}
		}
		public string DajWartoscDataY(string in_strSlownik, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do, string wyj_kolumna)
		{
			try
			{
				System.Collections.Generic.List<cWarunek> listWarunek = new System.Collections.Generic.List<cWarunek>();
				// Both bounds are compared against the same date value: the "from" column with
				// mniejszy_rowny and the "to" column with wiekszy_rowny_data.
				listWarunek.Add(new cWarunek(in_nazwa_data_od, eOperator.mniejszy_rowny, (object)in_data_wartosc));
				listWarunek.Add(new cWarunek(in_nazwa_data_do, eOperator.wiekszy_rowny_data, (object)in_data_wartosc));
				XmlNode node = SlownikiXml.DajWierszW(in_strSlownik, listWarunek);
				if (node == null)
				{
					return "";
				}

				string wyj_kolumna_full = SlownikiXml.DajNazweKolumny(in_strSlownik, wyj_kolumna);
				XmlAttribute node_attr = node.Attributes[wyj_kolumna_full];
				if (node_attr == null)
				{
					return "";
				}
				return node.Attributes[wyj_kolumna_full].Value;
			}
			catch (Exception ex)
			{
				string[] report = new String[1];
				report[0] = ex.Message;
				SlownikiXml.RejestrujBlad(report);
				return "";
			}
		}
		public string DajWartoscParamDataY(string in_strSlownik, string in_kolumna, string in_wartosc, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do, string wyj_kolumna)
		{
			try
			{
				System.Collections.Generic.List<cWarunek> listWarunek = new System.Collections.Generic.List<cWarunek>();
				// Adds an equality test on in_kolumna before the same two date-range conditions
				// that DajWartoscDataY uses.
				listWarunek.Add(new cWarunek(in_kolumna, eOperator.rowny, (object)in_wartosc));
				listWarunek.Add(new cWarunek(in_nazwa_data_od, eOperator.mniejszy_rowny, (object)in_data_wartosc));
				listWarunek.Add(new cWarunek(in_nazwa_data_do, eOperator.wiekszy_rowny_data, (object)in_data_wartosc));
				XmlNode node = SlownikiXml.DajWierszW(in_strSlownik, listWarunek);
				if (node == null)
				{
					return "";
				}

				string wyj_kolumna_full = SlownikiXml.DajNazweKolumny(in_strSlownik, wyj_kolumna);
				XmlAttribute node_attr = node.Attributes[wyj_kolumna_full];
				if (node_attr == null)
				{
					return "";
				}
				return node.Attributes[wyj_kolumna_full].Value;
			}
			catch (Exception ex)
			{
				string[] report = new String[1];
				report[0] = ex.Message;
				SlownikiXml.RejestrujBlad(report);
				return "";
			}
		}
		/// <summary>
		/// Unlike the DajWartosc* methods there is no try/catch, so exceptions from SlownikiXml or
		/// from the allocation reach the caller. A null result gives IntPtr.Zero; an empty result
		/// still gives a non-zero header that must be freed.
		/// </summary>
		public System.IntPtr DajWierszeY(string in_strSlownik, string in_kolumna, string in_wartosc)
		{
			System.IntPtr pSlo = System.IntPtr.Zero;
			System.Collections.ObjectModel.ReadOnlyCollection<XmlNode> nodes = SlownikiXml.DajWiersze(in_strSlownik, in_kolumna, in_wartosc);
			if (nodes == null)
			{
				return pSlo;
			}
			// ZajmijPamiec is called only when a block is about to be built. The Zwolnij* methods
			// pair with it through ZwolnijPamiec.
			SlownikiXml.ZajmijPamiec();
			return DajSlownikTmp(nodes, SlownikiXml.DajLiczbeKolumn(in_strSlownik));

		}
		public System.IntPtr DajWierszeWY(string in_strSlownik, stWarunekY[] in_warunki, Int32 in_ile)
		{
			System.IntPtr pSlo = System.IntPtr.Zero;
			System.Collections.Generic.List<cWarunek> listWarunek = new System.Collections.Generic.List<cWarunek>();
			for (int i = 0; i < in_ile; ++i)
			{
				listWarunek.Add(new cWarunek(in_warunki[i].m_sNazwaPola, (eOperator)in_warunki[i].m_eOperator, in_warunki[i].m_oWartosc));
			}
			System.Collections.ObjectModel.ReadOnlyCollection<XmlNode> nodes = SlownikiXml.DajWierszeW(in_strSlownik, listWarunek);
			if (nodes == null)
			{
				return pSlo;
			}
			SlownikiXml.ZajmijPamiec();
			return DajSlownikTmp(nodes, SlownikiXml.DajLiczbeKolumn(in_strSlownik));
		}
		public System.IntPtr DajWierszeDataY(string in_strSlownik, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do)
		{
			System.IntPtr pSlo = System.IntPtr.Zero;
			System.Collections.Generic.List<cWarunek> listWarunek = new System.Collections.Generic.List<cWarunek>();
			listWarunek.Add(new cWarunek(in_nazwa_data_od, eOperator.mniejszy_rowny, (object)in_data_wartosc));
			listWarunek.Add(new cWarunek(in_nazwa_data_do, eOperator.wiekszy_rowny_data, (object)in_data_wartosc));
			System.Collections.ObjectModel.ReadOnlyCollection<XmlNode> nodes = SlownikiXml.DajWierszeW(in_strSlownik, listWarunek);
			if (nodes == null)
			{
				return pSlo;
			}
			SlownikiXml.ZajmijPamiec();
			return DajSlownikTmp(nodes, SlownikiXml.DajLiczbeKolumn(in_strSlownik));
		}
		public System.IntPtr DajWierszeParamDataY(string in_strSlownik, string in_kolumna, string in_wartosc, string in_data_wartosc, string in_nazwa_data_od, string in_nazwa_data_do)
		{
			System.IntPtr pSlo = System.IntPtr.Zero;
			System.Collections.Generic.List<cWarunek> listWarunek = new System.Collections.Generic.List<cWarunek>();
			listWarunek.Add(new cWarunek(in_kolumna, eOperator.rowny, (object)in_wartosc));
			listWarunek.Add(new cWarunek(in_nazwa_data_od, eOperator.mniejszy_rowny, (object)in_data_wartosc));
			listWarunek.Add(new cWarunek(in_nazwa_data_do, eOperator.wiekszy_rowny_data, (object)in_data_wartosc));
			System.Collections.ObjectModel.ReadOnlyCollection<XmlNode> nodes = SlownikiXml.DajWierszeW(in_strSlownik, listWarunek);
			if (nodes == null)
			{
				return pSlo;
			}
			SlownikiXml.ZajmijPamiec();
			return DajSlownikTmp(nodes, SlownikiXml.DajLiczbeKolumn(in_strSlownik));
		}
		public System.IntPtr DajSlownikY(string in_strSlownik)
		{
			System.IntPtr pSlo = System.IntPtr.Zero;
			System.Collections.ObjectModel.ReadOnlyCollection<XmlNode> nodes = SlownikiXml.DajWszystkieWiersze(in_strSlownik);
			if (nodes == null)
			{
				return pSlo;
			}
			SlownikiXml.ZajmijPamiec();
			return DajSlownikTmp(nodes, SlownikiXml.DajLiczbeKolumn(in_strSlownik));
		}
		/// <summary>
		/// Calls ZwolnijPamiec itself and then ZwolnijSlownikY, which calls it again at its end.
		/// ZwolnijWierszeParamDataY calls only ZwolnijSlownikY.
		/// </summary>
		public void ZwolnijWierszeY(System.IntPtr in_prt)
		{
			SlownikiXml.ZwolnijPamiec();
			ZwolnijSlownikY(in_prt);
		}
		public void ZwolnijWierszeWY(System.IntPtr in_prt)
		{
			SlownikiXml.ZwolnijPamiec();
			ZwolnijSlownikY(in_prt);
		}
		public void ZwolnijWierszeDataY(System.IntPtr in_prt)
		{
			SlownikiXml.ZwolnijPamiec();
			ZwolnijSlownikY(in_prt);
		}
		public void ZwolnijWierszeParamDataY(IntPtr in_ptr)
		{
			ZwolnijSlownikY(in_ptr);
		}
		/// <summary>
		/// Frees in reverse order of building: the column-name BSTRs and their array, then each
		/// row's BSTRs and value array, then the row array, and last the header. The pointer must
		/// come from DajSlownikTmp and be freed only once.
		/// </summary>
		public void ZwolnijSlownikY(System.IntPtr in_ptr)
		{
			// A zero pointer skips all freeing but still reaches ZwolnijPamiec below.
			if (!in_ptr.Equals(System.IntPtr.Zero))
			{
				stSlownikY pSlo = (stSlownikY)System.Runtime.InteropServices.Marshal.PtrToStructure(in_ptr, typeof(stSlownikY));
				for (int i = 0; i < pSlo.liczba_kolumn; ++i)
				{
					// Element i sits at nazwy_kolumn + i * pointer size; with 8-byte pointers, k3
					// is read at offset 16.
					System.IntPtr pKol = (System.IntPtr)System.Runtime.InteropServices.Marshal.PtrToStructure(new System.IntPtr(pSlo.nazwy_kolumn.ToInt64() + i * System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr))), typeof(System.IntPtr));
					System.Runtime.InteropServices.Marshal.FreeBSTR(pKol);
					pKol = System.IntPtr.Zero;
				}
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pSlo.nazwy_kolumn);
				pSlo.nazwy_kolumn = System.IntPtr.Zero;
				for (int i = 0; i < pSlo.liczba_wierszy; ++i)
				{
					stWierszY pWie = (stWierszY)System.Runtime.InteropServices.Marshal.PtrToStructure(new System.IntPtr(pSlo.wiersze.ToInt64() + i * System.Runtime.InteropServices.Marshal.SizeOf(typeof(stWierszY))), typeof(stWierszY));
					// Uses the header's column count for every row, which matches because
					// DajSlownikTmp gives each row exactly liczba_kolumn slots.
					for (int j = 0; j < pSlo.liczba_kolumn; ++j)
					{
						System.IntPtr pStr = new System.IntPtr(pWie.wartosci.ToInt64() + j * System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
						System.IntPtr pWie_wartosc = (System.IntPtr)System.Runtime.InteropServices.Marshal.PtrToStructure(pStr, typeof(System.IntPtr));
						System.Runtime.InteropServices.Marshal.FreeBSTR(pWie_wartosc);
						pWie_wartosc = System.IntPtr.Zero;
					}
					System.Runtime.InteropServices.Marshal.FreeHGlobal(pWie.wartosci);
					pWie.wartosci = System.IntPtr.Zero;
				}
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pSlo.wiersze);
				pSlo.wiersze = System.IntPtr.Zero;

				System.Runtime.InteropServices.Marshal.FreeHGlobal(in_ptr);
				in_ptr = System.IntPtr.Zero;
			}
			SlownikiXml.ZwolnijPamiec();
		}
		/// <summary>
		/// Builds the unmanaged block. With 3 columns and 2 rows on 64-bit, this gives a 24-byte
		/// name array of BSTRs "k1","k2","k3", a 16-byte row array of two stWierszY, and two
		/// 24-byte value arrays. The result is one header, seven AllocHGlobal blocks in total, and
		/// nine BSTRs.
		/// </summary>
		private System.IntPtr DajSlownikTmp(System.Collections.ObjectModel.ReadOnlyCollection<XmlNode> in_nodes, Int32 in_liczba_kolumn)
		{
			System.IntPtr pOutput = System.IntPtr.Zero;
			stSlownikY sloTemp = new stSlownikY();
			// With no rows the column count is also forced to 0, so an empty result carries no
			// names even though the dictionary has columns.
			if (in_nodes.Count > 0)
			{
				sloTemp.liczba_kolumn = in_liczba_kolumn;
				sloTemp.nazwy_kolumn = System.Runtime.InteropServices.Marshal.AllocHGlobal(sloTemp.liczba_kolumn * System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr)));
				for (Int32 i = 0; i < sloTemp.liczba_kolumn; ++i) //wypelnij nazwy kolumn - numerami
				{
					string str_kolumnaN = "k" + (i + 1).ToString();
					System.IntPtr pStr = System.Runtime.InteropServices.Marshal.StringToBSTR(str_kolumnaN);
					// fDeleteOld is false because the target slot is fresh AllocHGlobal memory
					// with nothing in it to release.
					System.Runtime.InteropServices.Marshal.StructureToPtr(pStr, new System.IntPtr(sloTemp.nazwy_kolumn.ToInt64() + i * System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr))), false);
				}
			}
			else
			{
				sloTemp.liczba_kolumn = 0;
				sloTemp.nazwy_kolumn = IntPtr.Zero;
			}

			sloTemp.liczba_wierszy = in_nodes.Count;
			if (in_nodes.Count > 0)
			{
				sloTemp.wiersze = System.Runtime.InteropServices.Marshal.AllocHGlobal(sloTemp.liczba_wierszy * System.Runtime.InteropServices.Marshal.SizeOf(typeof(stWierszY)));
				for (Int32 i = 0; i < sloTemp.liczba_wierszy; ++i)
				{
					stWierszY wiersz_temp = new stWierszY();

					// Allocated per row even when liczba_kolumn is 0, so each row always has its
					// own value array for ZwolnijSlownikY to free.
					wiersz_temp.wartosci = System.Runtime.InteropServices.Marshal.AllocHGlobal(sloTemp.liczba_kolumn * System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr)));
					for (Int32 j = 0; j < sloTemp.liczba_kolumn; ++j)
					{
						string weN = "k" + (j + 1).ToString();
						string weW = "";
						// A node without the kN attribute yields an empty BSTR rather than a null
						// pointer, so every slot holds a valid string.
						XmlAttribute attr = in_nodes[i].Attributes[weN];
						if (attr != null)
						{
							weW = attr.Value;
						}
						System.IntPtr pWie = System.Runtime.InteropServices.Marshal.StringToBSTR(weW);
						System.Runtime.InteropServices.Marshal.StructureToPtr(pWie, new System.IntPtr(wiersz_temp.wartosci.ToInt64() + j * System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr))), false);
					}
					// The row struct is copied by value into slot i of the row array. The local
					// wiersz_temp is reused for the next row only as a fresh instance.
					System.Runtime.InteropServices.Marshal.StructureToPtr(wiersz_temp, new System.IntPtr(sloTemp.wiersze.ToInt64() + i * System.Runtime.InteropServices.Marshal.SizeOf(typeof(stWierszY))), false);
				}
			}
			else sloTemp.wiersze = IntPtr.Zero;
			// The header itself is also unmanaged memory; its address is the handle the COM caller
			// keeps and later passes to ZwolnijSlownikY.
			System.IntPtr pting = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(stSlownikY)));
			System.Runtime.InteropServices.Marshal.StructureToPtr(sloTemp, pting, false);
			pOutput = pting;
			return pOutput;
		}

		/// <summary>
		/// Fills a caller-owned object instead of returning unmanaged memory, so nothing here needs
		/// a Zwolnij* call. The object arrives through IDispatch.
		/// </summary>
		public void DajSlownik(string in_strSlownik, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] ISlownikY slownik)
		{
			System.Collections.ObjectModel.ReadOnlyCollection<XmlNode> nodes = SlownikiXml.DajWszystkieWiersze(in_strSlownik);
			// Clears before the lookup result is checked, so a missing dictionary leaves the
			// caller's object empty rather than stale.
			slownik.WyczyscSlownik();
			if (nodes == null)
			{
				return;
			}
			Int32 liczba_kolumn = SlownikiXml.DajLiczbeKolumn(in_strSlownik);
			// Columns k1..kN are added only when there are rows, which mirrors DajSlownikTmp's
			// empty case and leaves LiczbaKolumn at 0.
			if (nodes.Count > 0)
			{
				for (Int32 i = 0; i < liczba_kolumn; ++i) //dodaj wszystkie potrzebne kolumny do slownika
				{
					string str_kolumnaN = "k" + (i + 1).ToString();
					slownik.DodajKolumne(new KolumnaY(str_kolumnaN));
				}
			}
			if (nodes.Count > 0)
			{
				for (Int32 i = 0; i < nodes.Count; ++i)
				{
					for (Int32 j = 0; j < liczba_kolumn; ++j)
					{
						string weN = "k" + (j + 1).ToString();
						string weW = "";
						XmlAttribute attr = nodes[i].Attributes[weN];
						if (attr != null)
						{
							weW = attr.Value;
						}
						// Index j relies on the object having been cleared above, so the column
						// added as k(j+1) sits at position j.
						IKolumnaY pKol = slownik.DajKolumne(j);
						pKol.DodajWiersz(weW);
					}
				}
			}
		}

		public string DajNazweKolumnyY(string in_strSlownik, string in_nazwa_kolumny_pelna)
		{
			return SlownikiXml.DajNazweKolumny(in_strSlownik, in_nazwa_kolumny_pelna);
		}

		/// <summary>
		/// Both existence checks return false without consulting SlownikiXml.
		/// </summary>
		public bool CzyIstniejeF1()
		{
			return false;
		}
		public bool CzyIstniejeF2()
		{
			return false;
		}

		/// <summary>
		/// Passes all three identifiers straight to SlownikiXml; parsing of the period argument
		/// happens there.
		/// </summary>
		public string DajZakresDlaIdentyfikatora(string in_Id_okres_MMRRRR, string in_Id_numer, string in_cecha_platnika)
		{
			return SlownikiXml.DajZakresDlaIdentyfikatora(in_Id_okres_MMRRRR, in_Id_numer, in_cecha_platnika);
		}
	}

}
