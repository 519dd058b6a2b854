using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Klasa pola standardowego "T_LICZBA" - pole liczbowe<see cref="SYVAFEN.KLIENT.WEBWRF.IPole_Liczba"/>.
	/// </summary>
    [Guid("AC201206-6479-4430-896A-3928A09F0024")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPole))]
    public class NumberField : DanePola, IPole_Liczba, IPole
    {
		/// <summary>
		/// Dostêp do wartoœci pola w wersji XML.
		/// </summary>
   		public new string XML
		{
			// This hides the base property, so setting XML through the NumberField type parses the
			// value as a number instead of copying the text.
			get
			{
				return m_wartoscPolaXML;
			}
			set
			{
				// Pusty is set to false here, but UstawLiczbe sets it back to true when parsing
				// fails.
				Pusty = false;
				UstawLiczbe(value);
			}
		}
		
		/// <summary>
		/// Dostêp do wartoœci pola w wersji KEDU
		/// </summary>
		public new string KEDU
		{
			get
			{
				return m_wartoscPolaKEDU;
			}
			set
			{
				Pusty = false;
				UstawLiczbe(value);
			}
		}

		
		/// <summary>
        /// W³asnoœæ zwracaj¹ca inferfejs pola (IPole_Liczba)
		/// </summary>
		IPole_Liczba IPole_Liczba.Wartosc
		{
			get
			{
				return this;
			}
		}
		
		/// <summary>
		/// Akcesor w³asnoœci wewnêtrznej "Liczba"
		/// </summary>
		/// <value>Ca³kowita wartoœæ liczbowa pola</value>
        public Int64 Liczba
		{
			get
			{
				return DajLiczbe();
			}
			// Setting the number directly cannot fail, so no correction is recorded. A negative
			// value is formatted with a leading minus sign.
			set
			{
				UstawLiczbe(value);
			}
		}
		

		/// <summary>
		/// Ustawia wartoœæ liczbow¹ w polu liczbowym
		/// </summary>
		/// <param name="iWartosc">wartoœæ do ustawienia</param>
		private void UstawLiczbe(string iWartosc)
		{
			// The previous correction is cleared first, so KorektaPola only ever describes the
			// latest rejected input.
			KorektaPola = null;
			// Int64.TryParse writes its result straight into m_Liczba, so a failed parse leaves 0
			// there rather than the old number.
			if (Int64.TryParse(iWartosc, out m_Liczba))
			{
				Pusty = false;
				
				// Postal codes keep the text exactly as entered, so their formatting survives
				// instead of being zero padded.
				if (this is PostalCodeNumber)
				{
					Tekst = iWartosc;
					return;
				}
								
				// The number is zero padded to the field length. Example: 42 in a field of length
				// 5 becomes "00042", while a value longer than the field is not cut.
				Tekst = m_Liczba.ToString("D" + Dlugosc);
			}
			else
			{
				// Input that cannot be parsed, including null or empty, leaves all three text
				// forms empty and keeps the raw input as KorektaPola.
				Pusty = true;
                KorektaPola = iWartosc;
				m_wartoscPolaKEDU = "";
				m_wartoscPolaTekst = "";
				m_wartoscPolaXML = "";
			}
		}

		/// <summary>
		/// Ustawia wartoœæ liczbow¹ w polu liczbowym
		/// </summary>
		/// <param name="iWartosc">wartoœæ do ustawienia</param>
        private void UstawLiczbe(Int64 iWartosc)
		{
			m_Liczba = iWartosc;
			Pusty = false;
			Tekst = m_Liczba.ToString("D" + Dlugosc);
		}
		
		/// <summary>
		/// Zwraca wartoœæ liczbow¹ pola
		/// </summary>
		/// <returns>wartoœæ liczbowa pola</returns>
        private Int64 DajLiczbe()
		{
			return m_Liczba;
		}

        /// <summary>
        /// Konstruktor pola
        /// </summary>
        /// <param name="i_dlugosc">D³ugoœæ pola (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nr">Numer pola w bloku (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nrSegmentu">Numer segmentu PŒR (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_nrWPodbloku">Numer podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR)</param>
        /// <param name="i_symbolPodbloku">Symbol podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR)</param>
        public NumberField(Int16 i_dlugosc, Int16 i_nr, Int16 i_nrSegmentu, Int16 i_nrWPodbloku, string i_symbolPodbloku)
			: base(i_dlugosc, i_nr, i_nrSegmentu, i_nrWPodbloku, i_symbolPodbloku)
		{
		}
	}
}
