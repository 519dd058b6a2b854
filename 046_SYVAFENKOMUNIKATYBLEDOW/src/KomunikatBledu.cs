namespace SYVAFEN.KOMUNIKATYBLEDOW
{

	using System;
	using System.Data;
	using SYVAFEN.TABLEINDEX;
	using SYVAFEN.LOGOWANIE;

	/// <summary> 
	/// Komunikat bledu.
	/// </summary>
	public class KomunikatBledu 
	{
		#region *** Zmienne ***

		/// <summary>
		/// Kolekcja do przechowywania wszystkich komunikatow bledow 
		/// </summary>
		private DataTableIndexes m_KomunikatyBledow;

		/// Element obslugujacy komunikaty o bledach i wyjatkach
		/// <summary> Inicjalizacja dziennika </summary>
		private LOG m_log = new LOG();

		/// <summary> Zmienna przechowuje nazwe aplikacji </summary>
		private string m_SymbolAplikacji = "";
		
		#endregion

		#region *** Wlasciwosci ***

		/// <summary>Symbol aplikacji.</summary>
		public string SymbolAplikacji
		{
			get
			{
				return m_SymbolAplikacji;
			}
			set
			{
				m_SymbolAplikacji = value;
			}
		}

		/// <summary> Pobieranie wiersza z tablicy komunikatow bledow
		/// przekazanego w i_kod </summary>
		/// <param name="i_kod">Kod bledu </param>
		/// <returns>Wiersz komunikatu bledu </returns>
		private DataRow PobierzWiersz(int i_kod)
		{
			// The collection is built lazily on the first lookup, not in the constructor.
			Inicjalizacja();

			DataRow[] l_dataRow = null;
			DataRow[] l_dataRowLocal = null;

			// With an empty application symbol the application-specific search is skipped and only
			// the general dictionary is used.
			if (SymbolAplikacji.Length > 0)
			{
				// The application entry must match both the error code and the application symbol,
				// and both are compared as strings.
				l_dataRow = m_KomunikatyBledow.PrzeszukajTablice(SLU.enNazwaSlownika.TS_KmnBledow,
																 new string[]{ "KODBLEDU", "KOD_APLIKACJI" },
																 new string[]{ i_kod.ToString(), SymbolAplikacji});

				if (l_dataRow != null)
				{
					if (l_dataRow.Length > 0)
					{
						l_dataRowLocal = l_dataRow;
					}
				}
			}

			// Fallback when no application entry exists: searches a different dictionary
			// (IKmnBledow) by code alone, so a row for the current application always takes
			// precedence over the general one.
			if (l_dataRowLocal == null)
			{
				l_dataRowLocal = m_KomunikatyBledow.PrzeszukajTablice(SLU.enNazwaSlownika.IKmnBledow,
																	"KODBLEDU", 
																	i_kod.ToString());
			}


			// A null result and an empty result are treated alike, and both raise the same "not
			// found" error.
			if (l_dataRowLocal == null)
			{
				throw new Exception("Nie znaleziono opisu błędu: " + i_kod);
			}
			else
			{
				if (l_dataRowLocal.Length == 0)
				{
					throw new Exception("Nie znaleziono opisu błędu: " + i_kod);
				}
			}

			// When several rows match, only the first one is used.
			return(l_dataRowLocal[0]);
		}
		#endregion

		/// <summary> Pobieranie ciagu znakow komunikatu bledu do wyswitelania
		/// w i_kod </summary>
		/// <param name="i_kod">Kod bledu </param>
		/// <returns>Ciag znakow komunikatu </returns>
		public string Pobierz(int i_kod)
		{
			// The plain lookup returns the short text (KOMUNIKAT), not the full description
			// (OPIS).
			return(PobierzKrotki(i_kod));
		}

		/// <summary> Pobieranie ciagu znakow krotkiego komunikatu bledu do wyswitelania
		/// w i_kod </summary>
		/// <param name="i_kod">Kod bledu </param>
		/// <returns>Ciag znakow krotkiego komunikatu </returns>
		public string PobierzKrotki(int i_kod)
		{
			DataRow l_dataRow = PobierzWiersz(i_kod);

			string l_komunikat = l_dataRow["KOMUNIKAT"].ToString();

			return(l_komunikat);
		}


		/// <summary> Pobieranie ciagu znakow pelnego komunikatu bledu do wyswitelania
		/// w i_kod </summary>
		/// <param name="i_kod">Kod bledu </param>
		/// <returns>Ciag znakow pelnego komunikatu </returns>
		public string PobierzPelny(int i_kod)
		{
			DataRow l_dataRow = PobierzWiersz(i_kod);
            
            string l_komunikat = l_dataRow["OPIS"].ToString();

            return(l_komunikat);
		}

		/// <summary> Inicjalizacja kolekcji komunikatow bledow, jesli to
		/// konieczne </summary>
		private void Inicjalizacja()
		{
			if ((m_KomunikatyBledow == null) &&
				(m_KomunikatyBledow == null))
			{
				m_KomunikatyBledow = new DataTableIndexes(SYVAFEN.USTAWIENIA.Ustawienia.DANE);
			}
		}
	}
}
