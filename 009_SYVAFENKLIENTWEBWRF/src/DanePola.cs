using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.KLIENT.WEBWRF
{
	/// <summary>
    /// Klasa implementuje obs³ugê pola dokumentu
	/// </summary>
    [Guid("AC201206-6479-4430-896A-3928A09F0001")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPole))]
    public class DanePola : IPole, ITypProsty
	{
		/// <summary>
		/// Typ liczba
		/// </summary>
		protected Int64 m_Liczba;
		/// <summary>
        /// Wartoœæ przechowywana w polu a nie spe³niaj¹ca wymagañ formatu lub innych cech pola
		/// </summary>
		protected string m_korektaPola;
		/// <summary>
		/// Typ kwota
		/// </summary>
		protected decimal m_Kwota;

        /// <summary>
        /// Wartoœæ przechowywana w polu a nie spe³niaj¹ca wymagañ formatu lub innych cech pola
        /// Innymi s³ówy jest to wartoœæ pola, które rozmi¹rem, typem itp. nie spe³nia wymogów 
        /// na nie na³o¿onych
        /// W przypadku gdy wszystko jest ok to przypisanie nie nast¹pi.
        /// Metoda u¿ywana przez KLIENTa do wyœwietlania prezentacji logicznej pola nie spe³niaj¹cego wymagañ.
        /// </summary>
        public string KorektaPola
        {
            get
            {
                return m_korektaPola;
            }
            set
            {
                m_korektaPola = value;
            }
        }
		
		/// <summary>
        /// W³asnoœæ zwracaj¹ca inferfejs pola (ITypProsty)
		/// </summary>
		public ITypProsty Wartosc
		{
			get
			{
				return this;
			}
		}
		
		/// <summary>
  		/// Kasowanie wartoœci pola
		/// </summary>
		protected void KasujDane()
		{
			m_Pusty = true;
			this.m_wartoscPolaTekst = "";
			this.m_wartoscPolaKEDU = "";
			this.m_wartoscPolaXML = "";
			this.m_Liczba = 0;
			this.m_Kwota = 0;
		}

        private IBlok m_Blok;
        /// <summary>
        /// Wartoœæ w³asnoœci: "Blok"
        /// </summary>
        public IBlok Blok
        {
            get
            {
                return m_Blok;
            }
            set
            {
                m_Blok = value;
            }
        }

		private Int16 m_Dlugosc;
		/// <summary>
		/// Wartoœæ w³asnoœci: "Dlugosc"
		/// </summary>
		public Int16 Dlugosc
		{
			get
			{
				return m_Dlugosc;
			}
		}
		
		private Int16 m_Nr;

		/// <summary>
		/// Wartoœæ w³asnoœci: "Nr"
		/// </summary>
		public Int16 NrPola
		{
			get
			{
				return m_Nr;
			}
		}

		private Int16 m_NrSegmentu;
		/// <summary>
		/// Wartoœæ w³asnoœci: "NrSegmentu"
		/// </summary>
		public Int16 NrSegmentu
		{
			get
			{
				return m_NrSegmentu;
			}
		}

		private Int16 m_NrWPodbloku;
		/// <summary>
		/// Wartoœæ w³asnoœci: "NrWPodbloku"
		/// </summary>
		public Int16 NrWPodbloku
		{
			get
			{
				return m_NrWPodbloku;
			}
		}

		private string m_SymbolPodbloku;
		/// <summary>
		/// Wartoœæ w³asnoœci: "SymbolPodbloku"
		/// </summary>
		public string SymbolPodbloku
		{
			get
			{
				return m_SymbolPodbloku;
			}
		}
		
		private string m_NazwaPap;
		/// <summary>
		/// Wartoœæ w³asnoœci: "PapName"
		/// </summary>
		public string PapName
		{
			get
			{
				// The name is built once and cached, so later changes to the block symbol are not
				// reflected. It needs Blok and SymbolPodbloku to be non-null.
				if (m_NazwaPap == null)
				{
					string nazwa = Blok.Symbol;

					// Example: with block symbol "II", field 3 and no sub-block, the name is
					// "II_3". With sub-block "A" and number 2 in the sub-block, it is "II_A_2".
					// Segment 1 adds "_1".
					if (SymbolPodbloku.Length > 0)
						nazwa += "_" + SymbolPodbloku + "_" + NrWPodbloku;
					else
						nazwa += "_" + NrPola;

					if (NrSegmentu > 0)
						nazwa += "_" + NrSegmentu.ToString();
					
					m_NazwaPap = nazwa;
				}
				return m_NazwaPap;
			}
		}

		/// <summary>
		/// Pole logiczne okreœlaj¹ce, czy warto przypisana do pola jest ju¿ stosowana
		/// </summary>
		protected bool m_Pusty = true;
		/// <summary>
		/// Tekstowa wartoœæ pola
		/// </summary>
		protected string m_wartoscPolaTekst = "";
		/// <summary>
		/// Tekstowa wartoœæ pola w postaci zgodnej z formatem KEDU
		/// </summary>
		protected string m_wartoscPolaKEDU = "";
		/// <summary>
		/// Tekstowa wartoœæ pola w postaci zgodnej z formatem XML
		/// </summary>
		protected string m_wartoscPolaXML = "";
		
		/// <summary>
		/// Dostêp do wartoœci pola logicznego
		/// </summary>
		public bool Pusty
		{
			get
			{
				return this.m_Pusty;
			}
			set
			{
				this.m_Pusty = value;
			}
		}
		
		///<summary>
        /// Dostêp do wartoœci pola w postacie tekstowej.
		/// </summary>
		public string Tekst
		{	
			get
			{
				return this.m_wartoscPolaTekst;
			}
			set
			{
				// All three forms get the same string here. Subclasses that need different XML and
				// KEDU forms convert through their own setters.
				this.Pusty = false;
				this.m_wartoscPolaXML = value;
				this.m_wartoscPolaKEDU = value;
				this.m_wartoscPolaTekst = value;
			}
		}
	
		/// <summary>
		/// Dostêp do wartoœci pola w wersji XML.
		/// </summary>
		public string XML
		{
			get
			{
				return m_wartoscPolaXML;
			}
			// This only copies the value through Tekst; it does no conversion. A subclass that
			// hides XML with new is bypassed when the field is used through the DanePola type.
			set
			{
				this.Pusty = false;
				this.Tekst = value;
			}
		}

		/// <summary>
		/// Dostêp do wartoœci pola w wersji KEDU
		/// </summary>
		public string KEDU
		{
			get
			{
				return this.m_wartoscPolaKEDU;
			}
			set
			{
				this.Pusty = false;
				this.Tekst = value;
			}
		}
		/// <summary>
		/// Wartoœc d³ugoœci pola w wersji KEDU
		/// </summary>
		public Int16 KEDULen
		{
			get
			{
				// The KEDU length is the fixed field length given to the constructor, not the
				// length of the current value.
				return this.Dlugosc;
			}
		}
		
		/// <summary>
        /// W³asnoœæ zwracaj¹ca inferfejs pola
		/// </summary>
		public ITypProsty Pole
		{
			get
			{
				return this;
			}
		}
		
	
		/// <summary>
        /// Konstruktor klasy wartoœci pola.
		/// </summary>
        /// <param name="i_dlugosc">D³ugoœæ pola (zgodnie ze specyfikacj¹ PŒR).</param>
        /// <param name="i_nr">Numer pola w bloku (zgodnie ze specyfikacj¹ PŒR).</param>
        /// <param name="i_nrSegmentu">Numer segmentu PŒR (zgodnie ze specyfikacj¹ PŒR).</param>
        /// <param name="i_nrWPodbloku">Numer podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR).</param>
        /// <param name="i_symbolPodbloku">Symbol podbloku, w którym pole siê znajduje (zgodnie ze specyfikacj¹ PŒR).</param>
		public DanePola(Int16 i_dlugosc, Int16 i_nr, Int16 i_nrSegmentu, Int16 i_nrWPodbloku, string i_symbolPodbloku)
		{
			this.m_Dlugosc = i_dlugosc;
			this.m_Nr = i_nr;
			this.m_NrSegmentu = i_nrSegmentu;
			this.m_NrWPodbloku = i_nrWPodbloku;
			this.m_SymbolPodbloku = i_symbolPodbloku;
		}
	}
}
