using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
	/// Klasa implementuje obs³ugê pola "T_LOGICZNE"
	/// </summary>
    [Guid("AC201206-6479-4430-896A-3928A09F0006")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPole))]
    public class T_LOGICZNE : DanePola, IPole_WartLogiczna, IPole
	{
		
		/// <summary>
		/// Dostêp do wartoœci pola w postaci KEDU
		/// </summary>
		public new string KEDU
		{
			// This hides the base property. Only calls through the T_LOGICZNE type, or through
			// interfaces mapped to it, go through the conversion below.
			get
			{
				return m_wartoscPolaKEDU;
			}
			set
			{
				KonwertujSGML2XML(value);
			}
		}
		
		/// <summary>
		/// Konwersja wartoœci pola z postaci SGML
		/// </summary>
		/// <param name="i_sgml">wartoœæ pola w postaci SGML</param>
		private void KonwertujSGML2XML(string i_sgml)
		{
			// Marks the field empty first. Setting XML clears that flag again on success, and the
			// error path leaves it set.
			Pusty = true;
			
			// In KEDU form, "X" means yes and a single space means no. Any other input, including
			// the empty string, gives empty XML and is kept as KorektaPola.
			if (i_sgml == "X")
			{
				XML = "true";
				return;
			}

			if (i_sgml == " ")
			{
				XML = "false";
				return;
			}
			
			// The rejected input is stored after XML is cleared, because the XML setter resets
			// KorektaPola to null.
			XML = "";
			KorektaPola = i_sgml;
		}
		
		/// <summary>
		/// Dostêp do wartoœci pola w postaci XML
		/// </summary>
		public new string XML
		{
			get
			{
				return m_wartoscPolaXML;
			}
			set
			{
				KonwertujXML2SGML(value);
			}
		}
		
		/// <summary>
		/// Konwersja wartoœci pola z postaci XML
		/// </summary>
		/// <param name="i_xml">wartoœæ pola w postaci XML</param>
		private void KonwertujXML2SGML(string i_xml)
		{
			Pusty = true;
			

			string val = i_xml;
			// Each call first discards the previous value and correction. Null or empty input then
			// leaves the field empty with no correction recorded.
			KorektaPola = null;
			m_wartoscPolaXML = "";
			m_wartoscPolaKEDU = "";
			
			if (i_xml == null)
				return;
		
			if (i_xml.Length == 0)
				return;
				
			//Zak³adam brak b³êdnych wartoœci
			Pusty = false;
			
			// Matching ignores case and also accepts "1" and "0". The stored XML is always the
			// normalized "true" or "false", and KEDU is "X" or " ".
			if ((i_xml.ToLower() == "true") || (i_xml.ToLower() == "1"))
			{
				m_wartoscPolaKEDU = "X";
				m_wartoscPolaXML = "true";
				return;
			}

			if ((i_xml.ToLower() == "false") || (i_xml.ToLower() == "0"))
			{
				m_wartoscPolaKEDU = " ";
				m_wartoscPolaXML = "false";			
				return;
			}
			
			//Konwersja ERROR
			Pusty = true; 
			m_wartoscPolaKEDU = "";
			m_wartoscPolaXML = "";
			KorektaPola = val;			
		}

        /// <summary>
        /// W³asnoœæ zwracaj¹ca interfejs pola
        /// </summary>
		IPole_WartLogiczna IPole_WartLogiczna.Wartosc
		{
			get
			{
				return this;
			}
		}

        /// <summary>
        /// Konstruktor pola
        /// </summary>
        /// <param name="i_dlugosc">D³ugoœæ pola (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nr">Numer pola w bloku (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nrSegmentu">Numer segmentu PŒR (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nrWPodbloku">Numer podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_symbolPodbloku">Symbol podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR)</param>
        public T_LOGICZNE(Int16 i_dlugosc, Int16 i_nr, Int16 i_nrSegmentu, Int16 i_nrWPodbloku, string i_symbolPodbloku)
			: base(i_dlugosc, i_nr, i_nrSegmentu, i_nrWPodbloku, i_symbolPodbloku)
		{
		}
	}
}
