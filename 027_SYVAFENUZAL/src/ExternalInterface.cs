using System;
using System.Runtime.InteropServices;

#region SYVAFEN.KSIZUS.CRL

namespace SYVAFEN.UZAL
{
    /// <summary>
    /// Info interface over a loaded CRL. Its members are implemented explicitly on UZALCOM, so they
    /// share that object's state.
    /// </summary>
    [ComVisible(true)]
	[Guid("384C3946-E8EE-4E5E-9B19-B0D54ECDDB68")]
	public interface IUZALCOMCRLInfo
	{
		/// <summary>Pobiera wystawcę listy CRL.</summary>
		string Wystawca { get; }

		/// <summary>Pobiera wersję listy CRL.</summary>
		string Wersja { get; }

		/// <summary>Pobiera numer listy CRL.</summary>
		string Numer { get; }

		/// <summary>Pobiera datę wystawienia listy CRL.</summary>
		string DataWydania { get; }

		/// <summary>Pobiera datę upływu ważności listy CRL.</summary>
		string DataWaznosci { get; }

		/// <summary>Pobiera adres, na podstawie którego pobrano listę CRL.</summary>
		string Adres { get; }
		
		/// <summary>Wyświetla listę CRL.</summary>
		/// <param name="uchwytOknaRodzica">Uchwyt okna wywołującego.</param>
		void Przegladaj(IntPtr uchwytOknaRodzica);

		/// <summary>Usuwa listę CRL z repozytorium.</summary>
		/// <param name="czyCDP">Jeżeli true wszelkie informacje o istnieniu listy CRL są usuwane z obiektu CDP w repozytorium.</param>
		void Usun(bool czyCDP);
	}

	/// <summary>
	/// CRL repository interface. Wczytaj returns the same object cast to the info interface.
	/// </summary>
	[ComVisible(true)]
	[Guid("1B652BA9-F883-4920-AC3D-E93FE7ACA6E0")]
	public interface IUZALCOMCRL
	{
		/// <summary>Ustawia parametry inicjacyjne.</summary>
		/// <param name="NazwaPlikuXML">Nazwa pliku konfiguracji modułu UZAL w formacie XML.</param>
		/// <returns>Zwraca kod błędu.</returns>
		bool UstawParametry(string NazwaPlikuXML);

		/// <summary>Pobiera katalog repozytorium list CRL.</summary>
		string KatalogRepozytorium { get; }	

		/// <summary>Wczytuje listę CRL na podstawie zawartości przekazanego pliku.</summary>
		/// <param name="nazwaPliku">Nazwa pliku zawierającego listę CRL.</param>
		/// <returns>Obiekt reprezentujący CRL.</returns>
		IUZALCOMCRLInfo Wczytaj(string nazwaPliku);
	}
}

#endregion SYVAFEN.KSIZUS.CRL

#region SYVAFEN.KSIZUS.TSL

namespace SYVAFEN.UZAL
{
    /// <summary>
    /// Info interface over a loaded TSL. It is implemented by the same UZALCOM object as the TSL
    /// repository interface.
    /// </summary>
    [ComVisible(true)]
	[Guid("35C6C1F2-247C-4281-B6F6-531A1F53A0BC")]
	public interface IUZALCOMTSLInfo
	{
		/// <summary>Pobiera z deklaracji nazwę kraju, którego dotyczy lista TSL.</summary>
		string Kraj { get; }

		/// <summary>Pobiera z deklaracji wystawcę listy TSL.</summary>
		string Wystawca { get; }

		/// <summary>Pobiera z deklaracji typ listy TSL.</summary>
		string Typ { get; }

		/// <summary>Pobiera z deklaracji wersję TSL</summary>
		string Wersja { get; }

		/// <summary>Pobiera z deklaracji numer listy TSL.</summary>
		string Numer { get; }

		/// <summary>Pobiera z deklaracji datę wystawienia listy TSL.</summary>
		string DataOpublikowania { get; }

		/// <summary>Pobiera z deklaracji datę upływu ważności listy TSL.</summary>
		string DataWaznosci { get; }

		/// <summary>Wyświetla listę TSL.</summary>
		void Przegladaj();
	}

    /// <summary>
    /// TSL repository interface. It shares its configuration with IUZALCOM through the same object.
    /// </summary>
    [ComVisible(true)]
	[Guid("923FC052-068B-4DD9-9E80-3775B9D7DCAA")]
	public interface IUZALCOMTSL
	{
		/// <summary>Ustawia parametry inicjacyjne.</summary>
		/// <param name="NazwaPlikuXML">Nazwa pliku konfiguracji modułu UZAL w formacie XML.</param>
		/// <returns>Zwraca kod błędu.</returns>
		bool UstawParametry(string NazwaPlikuXML);

		/// <summary>Pobiera katalog repozytorium list TSL.</summary>
		string KatalogRepozytorium { get; }

		/// <summary>Wczytuje listę TSL na podstawie zawartości przekazanego pliku.</summary>
		/// <param name="krajKod">Dwuliterowa nazwa kodu kraju, którego TSL należy wczytać. 
		/// Jeżeli nazwa kraju jest nieprawidłowa lub przekazane numer wersji jest 
		/// niższy niż wczytana lista, operacja zakończy się niepowodzeniem ale bez 
		/// uszczerbka dla danych przekazanej TSL.</param>
		/// <returns>Obiekt reprezentujący TSL.</returns>
		IUZALCOMTSLInfo Wczytaj(string krajKod);
	}
}

#endregion SYVAFEN.KSIZUS.TSL
