using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using System.Collections.Generic;

namespace SYVAFEN.UZAL
{
	[ComVisible(true)]
	[Guid("3E31ABA3-E24F-4E69-BBBD-C5EA210538C8")]
	[ProgId("UZAL.UZALCOM")]
	[ClassInterface(ClassInterfaceType.None)]
	public partial class UZALCOM : IUZALCOM
	{
		/// <summary>
		/// xUzal is created by UZAL_UstawParametry; almost every method fails with a message until
		/// it exists.
		/// </summary>
		private UZAL xUzal;
		/// <summary>
		/// The current certificate. It is set by the UstawCertyfikat methods, by a window
		/// selection, and by a successful verification.
		/// </summary>
		private Certyfikat xCertyfikat;
		/// <summary>
		/// Filled only by a successful verification; the ZapiszDokumentZrodlowy methods read from
		/// it.
		/// </summary>
		private EDokument xDokumentZrodlowy;
		/// <summary>
		/// Every failure writes here. Some methods reset it on entry and the rest do not, so a
		/// stale message can survive a success.
		/// </summary>
		private string xKomunikatBledu = "";
		private IntPtr hUchwytOkna = IntPtr.Zero;

		#region Główne metody

		/// <summary>Tworzy instancję modułu UZAL.</summary>
		public UZALCOM()
		{
            // The CRL list store location is static and shared by every instance, so each new
            // component points it at the current user's stores rather than the machine stores.
            SYVAFEN.KSIZUS.CRL.Lista.MagazynPolozenie = StoreLocation.CurrentUser;
		}

		/// <summary>Ustawia parametry inicjacyjne.</summary>
		/// <param name="NazwaPlikuXML">Nazwa pliku konfiguracji modułu UZAL w formacie XML.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_UstawParametry(string NazwaPlikuXML)
		{
			try
			{
				if (String.IsNullOrEmpty(NazwaPlikuXML))
				{
					xKomunikatBledu = "Nie wskazano ścieżki do pliku konfiguracji modułu UZAL.";
					return false;
				}

				if (!System.IO.File.Exists(NazwaPlikuXML))
				{
					xKomunikatBledu = "Nie znaleziono pliku we wskazanej lokalizacji: " + NazwaPlikuXML + ".";
					return false;
				}

				// A constructor never returns null, so failures here come only as exceptions
				// caught below.
				xUzal = new UZAL(NazwaPlikuXML);

				if (xUzal == null)
				{
					xKomunikatBledu = "Nie można zainicjować modułu UZAL.";
					return false;
				}

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}

			return false;
		}

		/// <summary>Ustawia parametry integracji ze SPC.</summary>
		/// <param name="bUzyj">Czy używać serwera Proxy podczas ściągania list.</param>
		/// <param name="AdresProxy">Adres serwera proxy.</param>
		/// <param name="nPort">Port na serwerze proxy.</param>
		/// <param name="Uzytkownik">Nazwa użytkownika do serwera proxy.</param>
		/// <param name="Haslo">Hasło do serwera proxy.</param>
		/// <param name="FolderTSL">Katalog z listami TSL.</param>
		/// <param name="FolderCRL">Katalog z listami CRL.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_UstawParametrySpc(bool bUzyj, string AdresProxy, int nPort, string Uzytkownik, string Haslo, string FolderTSL, string FolderCRL)
		{
			try
			{
				if (xUzal != null)
				{
					xUzal.UZAL_UstawParametr(EnumObslugaParametrow.USE_PROXY, bUzyj);
					xUzal.UZAL_UstawParametr(EnumObslugaParametrow.PROXY_ADDRESS, AdresProxy);
					xUzal.UZAL_UstawParametr(EnumObslugaParametrow.PROXY_PORT, nPort);
					xUzal.UZAL_UstawParametr(EnumObslugaParametrow.PROXY_USER, Uzytkownik);
					xUzal.UZAL_UstawParametr(EnumObslugaParametrow.PROXY_PASSWORD, Haslo);
					xUzal.UZAL_UstawParametr(EnumObslugaParametrow.FOLDER_LIST_TSL, FolderTSL);
					xUzal.UZAL_UstawParametr(EnumObslugaParametrow.FOLDER_LIST_CRL, FolderCRL);
					return true;
				}
				else
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				}
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Zwraca opis ostatniego błędu : komunikat tekstowy określający opis błędu bezpośrednio pochodzący z biblioteki.</summary>
		/// <returns>Zwraca opis błędu w sposób komunikatywny.</returns>
		public string UZAL_OstatniKomunikatBladu()
		{
			return xKomunikatBledu;
		}

		/// <summary>Wczytuje certyfikat z Listy certyfikatów wskazanego MAGAZYNu CERTYFIKATÓW na podstawie odcisku klucza.</summary>
		/// <param name="OdciskKlucza">Odcisk klucza certyfikatu.</param>
		/// <param name="magazyn">Lokalizacja magazynu certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_UstawCertyfikat(string OdciskKlucza, Magazyn magazyn)
		{
			try
			{
				if (String.IsNullOrEmpty(OdciskKlucza))
				{
					// An empty thumbprint clears the current certificate and counts as success.
					xCertyfikat = null;
					return true;
				}

				// Any value outside the enum falls back to the personal store "MY".
				String nazwa_magazynu = "MY";
				switch (magazyn)
				{
					case Magazyn.ROOT:
						{
							nazwa_magazynu = "ROOT";
							break;
						}
					case Magazyn.CA:
						{
							nazwa_magazynu = "CA";
							break;
						}
					case Magazyn.UZYTKOWNIKA:
						{
							nazwa_magazynu = "MY";
							break;
						}
					case Magazyn.DRAMERO:
						{
							nazwa_magazynu = "AddressBook";
							break;
						}
				}

				xCertyfikat = new Certyfikat(OdciskKlucza, nazwa_magazynu, false);

				if (xCertyfikat == null)
				{
					return false;
				}

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
				xCertyfikat = null;
				return false;
			}
		}

		/// <summary>Wczytuje certyfikat z Listy certyfikatów wskazanego MAGAZYNu CERTYFIKATÓW na podstawie danych.</summary>
		/// <param name="byDaneCertyfikatu">Dane certyfikatu.</param>
		/// <param name="magazyn">Lokalizacja magazynu certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_UstawCertyfikat(byte[] byDaneCertyfikatu, Magazyn magazyn)
		{
			try
			{
				String nazwa_magazynu = "MY";
				switch (magazyn)
				{
					case Magazyn.ROOT:
						{
							nazwa_magazynu = "ROOT";
							break;
						}
					case Magazyn.CA:
						{
							nazwa_magazynu = "CA";
							break;
						}
					case Magazyn.UZYTKOWNIKA:
						{
							nazwa_magazynu = "MY";
							break;
						}
					case Magazyn.DRAMERO:
						{
							nazwa_magazynu = "AddressBook";
							break;
						}
				}

				// No empty check here; invalid or null data surfaces as an exception and clears
				// the current certificate.
				xCertyfikat = new Certyfikat(byDaneCertyfikatu, nazwa_magazynu, false);

				if (xCertyfikat == null)
				{
					return false;
				}

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
				xCertyfikat = null;
				return false;
			}
		}

		/// <summary>Składa podpis na podstawie zainicjowanego wcześniej certyfikatu.</summary>
		/// <param name="NazwaPlikuDokumentu">Nazwa pliku dokumentu źródłowego.</param>
		/// <param name="NazwaPlikuPodpisu">Nazwa pliku podpisu do wygenerowania.</param>
		/// <param name="format">Format podpisu.</param>
		/// <param name="bTrybCichy">Jeżeli ustawiony, podpis jest składany w trybie cichym.</param>
		/// <param name="sPIN">Jeżeli podpisywany używa Karty Kryptograficznej, polowa PIN będzie uzupełniona wartością podaną poprzez ten parametr.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_Podpisz(string NazwaPlikuDokumentu, string NazwaPlikuPodpisu, FormatPodpisu format, bool bTrybCichy, string sPIN)
		{
			xKomunikatBledu = "";
			try
			{
				if (xUzal == null)
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
					return false;
				}

				if (String.IsNullOrEmpty(NazwaPlikuDokumentu))
				{
					xKomunikatBledu = "Nie podano nazwy dokumentu źródłowego.";
					return false;
				}

				if (String.IsNullOrEmpty(NazwaPlikuPodpisu))
				{
					xKomunikatBledu = "Nie podano nazwy dla dokumentu podpisanego.";
					return false;
				}

				if (xCertyfikat == null)
				{
					xKomunikatBledu = "Nie wskazano certyfikatu do podpisu (metoda UZAL_UstawCertyfikat).";
					return false;
				}

				ParametryPodpisu param = new ParametryPodpisu();
				EDokument dokumentZrodlowy = new EDokument();
				EDokument dokumentWynikowy = new EDokument();
				param.CertyfikatDoPodpisu = xCertyfikat;
				param.Format = format;
				param.TrybCichy = bTrybCichy;
				// Without a PIN, silent mode is forced off so the user can be prompted.
				if (!String.IsNullOrEmpty(sPIN))
				{
					param.PIN = new System.Security.SecureString();
					foreach (char znak in sPIN)
					{
						param.PIN.AppendChar(znak);
					}
				}
				else
				{
					param.TrybCichy = false;
				}
				// Both documents are exchanged through file paths; the signature is written to
				// NazwaPlikuPodpisu.
				dokumentZrodlowy.TrybWymianyDanych = TrybObslugi.SCIEZKA;
				dokumentZrodlowy.SciezkaDoPliku = NazwaPlikuDokumentu;
				dokumentWynikowy.TrybWymianyDanych = TrybObslugi.SCIEZKA;
				dokumentWynikowy.SciezkaDoPliku = NazwaPlikuPodpisu;

				Wynik wynik = xUzal.UZAL_PodpiszDokument(param, dokumentZrodlowy, ref dokumentWynikowy);

				if (!wynik.Poprawny)
				{
					xKomunikatBledu = wynik.Przyczyna;
				}

				return wynik.Poprawny;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Weryfikuje podpis.</summary>
		/// <param name="sSciezkaDoPodpisanegoPliku">Nazwa pliku z podpisem.</param>
		/// <param name="format">Format podpisu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_Weryfikuj(string sSciezkaDoPodpisanegoPliku, FormatPodpisu format)
		{
			// Delegates to the attached-signature overload with no separate data file.
			return UZAL_Weryfikuj(sSciezkaDoPodpisanegoPliku, format, false, null);
		}

		/// <summary>Weryfikuje podpis.</summary>
		/// <param name="sSciezkaDoPodpisanegoPliku">Nazwa pliku z podpisem.</param>
		/// <param name="format">Format podpisu.</param>
		/// <param name="bPodpisZewnetrzny">Czy podpisy zewnętrzny</param>
		/// <param name="sSciezkaDoPlikuzDanymi">Nazwa pliku z podpisanymi danymi.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_Weryfikuj(string sSciezkaDoPodpisanegoPliku, FormatPodpisu format, bool bPodpisZewnetrzny, string sSciezkaDoPlikuzDanymi)
		{
			xKomunikatBledu = "";
			try
			{
				if (xUzal == null)
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
					return false;
				}

				if (String.IsNullOrEmpty(sSciezkaDoPodpisanegoPliku))
				{
					xKomunikatBledu = "Nie podano nazwy dokumentu źródłowego.";
					return false;
				}

				EDokument pDokumentWejsciowy = new EDokument();
				pDokumentWejsciowy.TrybWymianyDanych = TrybObslugi.SCIEZKA;
				pDokumentWejsciowy.SciezkaDoPliku = sSciezkaDoPodpisanegoPliku;

				RaportWeryfikacjiPodpisu wynikWeryfikacji = xUzal.UZAL_WeryfikujPodpis(pDokumentWejsciowy, format, new PolitykaWalidacjiPodpisu(), bPodpisZewnetrzny, sSciezkaDoPlikuzDanymi);
				if (!wynikWeryfikacji.OgolnyWynikWeryfikacji.Poprawny)
				{
					xKomunikatBledu = wynikWeryfikacji.OgolnyWynikWeryfikacji.Przyczyna;
				}
				else
				{
					// Only a successful verification replaces the current certificate and source
					// document; a failure keeps the previous ones.
					xCertyfikat = wynikWeryfikacji.CertyfikatPodpisu;
					xDokumentZrodlowy = wynikWeryfikacji.DokumentZrodlowy;
				}

				return wynikWeryfikacji.OgolnyWynikWeryfikacji.Poprawny;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Weryfikuje certyfikat.</summary>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_WeryfikujCertyfikat()
		{
			// Unlike most methods, this one has no try/catch, so exceptions from the verification
			// reach the COM caller.
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu do weryfikacji.";
				return false;
			}

			RaportWeryfikacjiCertyfikatu wynik = xUzal.UZAL_WeryfikujCertyfikat(xCertyfikat);

			if (!wynik.OgolnyWynikWalidacji.Poprawny)
			{
				xKomunikatBledu = wynik.OgolnyWynikWalidacji.Przyczyna;
			}
			else
			{
				return true;
			}
			return false;
		}

		/// <summary>Weryfikuje certyfikat.</summary>
		/// <param name="tryb">Tryb weryfikacji certyfikatu.</param>
		/// <param name="bSprawdzCRL">Czy sprawdzić status CRL dla certyfikatu.</param>
		/// <param name="bSprawdzOCSP">Czy sprawdzić status OCSP dla certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_WeryfikujCertyfikat(TrybWeryfikacjiCertyfikatu tryb, bool bSprawdzCRL, bool bSprawdzOCSP)
		{
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu do weryfikacji.";
				return false;
			}

			PolitykaWalidacjiCertyfikatu polityka = new PolitykaWalidacjiCertyfikatu();
			polityka.TrybWeryfikacji = tryb;
			polityka.UzyjListCRL = bSprawdzCRL;
			polityka.UzyjOCSP = bSprawdzOCSP;
			RaportWeryfikacjiCertyfikatu wynik = xUzal.UZAL_WeryfikujCertyfikat(xCertyfikat, polityka);

			if (!wynik.OgolnyWynikWalidacji.Poprawny)
			{
				xKomunikatBledu = wynik.OgolnyWynikWalidacji.Przyczyna;
			}
			else
			{
				return true;
			}
			return false;
		}

		/// <summary>Zapisuje otwarty wcześniej dokument źródłowy do bufora dostarczonego na podstawie wcześniejszej weryfikacji podpisu.</summary>
		/// <param name="bufor">Bufor, w którym będzie zapisany dokument źródłowy.</param>
		/// <param name="dlugosc">Długość w bajtach bufora z dokumentem źródłowym.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_ZapiszDokumentZrodlowy(out byte[] bufor, out long dlugosc)
		{
			bufor = null;
			dlugosc = 0;

			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xDokumentZrodlowy == null)
			{
				xKomunikatBledu = "Dokument źródłowy nie został zainicjowany.";
				return false;
			}

			try
			{
				// The exchange mode of the verified document decides how its bytes are read. An
				// unlisted mode leaves the buffer null, which is reported as a failure.
				if (xDokumentZrodlowy.TrybWymianyDanych == TrybObslugi.SCIEZKA)
				{
					bufor = System.IO.File.ReadAllBytes(xDokumentZrodlowy.SciezkaDoPliku);
				}
				else if (xDokumentZrodlowy.TrybWymianyDanych == TrybObslugi.BUFOR)
				{
					bufor = xDokumentZrodlowy.BuforDanych;
				}
				else if (xDokumentZrodlowy.TrybWymianyDanych == TrybObslugi.STRUMIEN)
				{
					// The stream is rewound because earlier processing may have left it at the
					// end.
					xDokumentZrodlowy.StrumienDanych.Seek(0, System.IO.SeekOrigin.Begin);
					System.IO.MemoryStream ms = new System.IO.MemoryStream();
					NGCrypt.Utils.CopyStream(xDokumentZrodlowy.StrumienDanych, ms);
					bufor = ms.ToArray();
				}
				else if (xDokumentZrodlowy.TrybWymianyDanych == TrybObslugi.XMLDOKUMENT)
				{
					System.IO.MemoryStream ms = new System.IO.MemoryStream();
					xDokumentZrodlowy.DokumentXML.Save(ms);
					bufor = ms.ToArray();
				}

				// The length is always the array length, so the comparison after it never changes
				// it.
				if (bufor != null)
				{
					dlugosc = bufor.Length;
					if (bufor.Length > dlugosc)
					{
						dlugosc = bufor.Length;
					}
					return true;
				}
				else
				{
					xKomunikatBledu = "Nie udało się wczytać danych do bufora.";
				}

			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Zapisuje otwarty wcześniej dokument źródłowy do pliku wskazanego na podstawie wcześniejszej weryfikacji podpisu.</summary>
		/// <param name="sSciezka">Ścieżka pliku, do którego będzie zapisany plik źródłowy.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_ZapiszDokumentZrodlowy(string sSciezka)
		{
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xDokumentZrodlowy == null)
			{
				xKomunikatBledu = "Dokument źródłowy nie został zainicjowany.";
				return false;
			}

			try
			{
				if (xDokumentZrodlowy.TrybWymianyDanych == TrybObslugi.SCIEZKA)
				{
					if (System.IO.File.Exists(sSciezka))
					{
						System.IO.File.Delete(sSciezka);
					}
					// In path mode the source file is moved, not copied, so a second call fails
					// because the original path no longer exists. Any file already at the target
					// is deleted first.
					System.IO.File.Move(xDokumentZrodlowy.SciezkaDoPliku, sSciezka);
				}
				else if (xDokumentZrodlowy.TrybWymianyDanych == TrybObslugi.BUFOR)
				{
					System.IO.File.WriteAllBytes(sSciezka, xDokumentZrodlowy.BuforDanych);
				}
				else if (xDokumentZrodlowy.TrybWymianyDanych == TrybObslugi.STRUMIEN)
				{
					xDokumentZrodlowy.StrumienDanych.Seek(0, System.IO.SeekOrigin.Begin);
					// The stream is closed only on success; an exception during the copy leaves it
					// for the finalizer.
					System.IO.FileStream fs = new System.IO.FileStream(sSciezka, System.IO.FileMode.Create, System.IO.FileAccess.Write);
					NGCrypt.Utils.CopyStream(xDokumentZrodlowy.StrumienDanych, fs);
					fs.Close();
				}
				else if (xDokumentZrodlowy.TrybWymianyDanych == TrybObslugi.XMLDOKUMENT)
				{
					xDokumentZrodlowy.DokumentXML.Save(sSciezka);
				}

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pokazuje wskazane GUI.</summary>
		/// <param name="typokna">Definicja okna do pokazania.</param>
		/// <param name="bUzycieAnuluj">Okienko wywolane z opcja anulowania operacji.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_PokazOkno(TypOkna typokna, out bool bUzycieAnuluj)
		{
			bUzycieAnuluj = false;

			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			try
			{
				ParametryOkna parametry = new ParametryOkna(typokna);
				parametry.UchwytOkna = hUchwytOkna;

				// For the qualified list, the window type is chosen from the configured signing
				// method. For example, an EDOWOD method shows the e-ID certificate list.
				if (typokna == TypOkna.LISTA_CERTYFIKATOW_KWALIFIKOWANYCH)
				{
					MetodaPodpisu metodaPodpisu = new MetodaPodpisu();
					xUzal.UZAL_DajTypMetodyPodpisu(out metodaPodpisu, xUzal.ListaParametrowLokalnych.NazwaMetodyPodpisu);
					switch (metodaPodpisu.tMetodaPodpis)
					{
						case TypMetodyPodpisu.EDOWOD:
							{
								typokna = TypOkna.LISTA_CERTYFIKATOW_EDOWOD;
								break;
							}
						case TypMetodyPodpisu.CERTYFIKAT_EZLA:
							{
								typokna = TypOkna.LISTA_CERTYFIKATOW_EZLA;
								break;
							}
						case TypMetodyPodpisu.KWALIFIKOWANY:
							{
								typokna = TypOkna.LISTA_CERTYFIKATOW_KWALIFIKOWANYCH;
								break;
							}
						// The trusted-profile method has no certificate list, so it is refused.
						case TypMetodyPodpisu.PROFIL_ZAUFANY:
							{
								xKomunikatBledu = "Nie obsługiwany typ metody podpisu: " + metodaPodpisu.tMetodaPodpis;
								return false;
							}
						default:
							{
								typokna = TypOkna.LISTA_CERTYFIKATOW_KWALIFIKOWANYCH;
								break;
							}
					}

					switch (typokna)
					{
						case TypOkna.LISTA_CERTYFIKATOW_KWALIFIKOWANYCH:
							{
								// Only the program named "WO" keeps the method's own policy; every
								// other program replaces the filter with a TSL-and-chain check
								// without CRL or OCSP.
								parametry.Dane = Certyfikat.Wybor.DelegatCzyPokazacCertyfikat(xUzal, metodaPodpisu.PolitykaWalidacjiCertyfikat);
								if (xUzal.ListaParametrowLokalnych.NazwaProgramu != "WO")
								{
									parametry.Dane = Certyfikat.Wybor.DelegatCzyPokazacCertyfikat(xUzal, new PolitykaWalidacjiCertyfikatu(TrybWeryfikacjiCertyfikatu.W_OPARCIU_O_TSL_I_LANCUCH, false, false));
								}
								break;
							}
						case TypOkna.LISTA_CERTYFIKATOW_EDOWOD:
							{
								parametry.Dane = Certyfikat.Wybor.DelegatCzyPokazacCertyfikatEDOWOD(xUzal, metodaPodpisu.PolitykaWalidacjiCertyfikat);
								break;
							}
						case TypOkna.LISTA_CERTYFIKATOW_EZLA:
							{
								parametry.Dane = Certyfikat.Wybor.DelegatCzyPokazacCertyfikatEZLA(xUzal, metodaPodpisu.PolitykaWalidacjiCertyfikat);
								break;
							}
					}
				}

				parametry.UchwytOkna = hUchwytOkna;
				parametry.TypOkna = typokna;
				// The window may replace the current certificate. A null result after a list
				// window means the user cancelled.
				Wynik wynik = xUzal.UZAL_PokazOkno(parametry, ref xCertyfikat);

				if (!wynik.Poprawny)
				{
					xKomunikatBledu = wynik.Przyczyna;
					return false;
				}

				if (
						typokna == TypOkna.LISTA_CERTYFIKATOW ||
						typokna == TypOkna.LISTA_CERTYFIKATOW_KWALIFIKOWANYCH ||
						typokna == TypOkna.LISTA_CERTYFIKATOW_DRAMERO ||
						typokna == TypOkna.LISTA_CERTYFIKATOW_EDOWOD ||
						typokna == TypOkna.LISTA_CERTYFIKATOW_EZLA
				)
				{
					if (xCertyfikat == null)
					{
						bUzycieAnuluj = true;
					}
				}
				if (typokna == TypOkna.LISTA_METOD_PODPISU)
				{
					// The cancel flag for the methods window is static on UZAL, not per instance.
					if (UZAL.bAnuluj)
					{
						bUzycieAnuluj = true;
					}
				}
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Rejestruje certyfikat z przekazanego bufora danych w repozytorium magazynu certyfikatów DRAMERO.</summary>
		/// <param name="sAdres">Adres serwisu dostarczającego magazyn certyfikatów DRAMERO.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_RejestrujCertyfikatZUSzSieci(string sAdres)
		{
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			try
			{
				Wynik wynik = xUzal.UZAL_RejestrujCertyfikatZUSzSieci(sAdres);
				if (!wynik.Poprawny)
				{
					xKomunikatBledu = wynik.Przyczyna;
					return false;
				}

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera odcisk klucza certyfikatu.</summary>
		/// <param name="sOdcisk">Zwracany odcisk klucza certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajOdciskKlucza(out string sOdcisk)
		{
			sOdcisk = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				sOdcisk = xCertyfikat.OdciskKlucza;
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera temat certyfikatu.</summary>
		/// <param name="sTemat">Zwracany temat dla odpowiedniego pola certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajTemat(out string sTemat)
		{
			sTemat = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				sTemat = xCertyfikat.Temat;
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera wystawcę certyfikatu.</summary>
		/// <param name="sWystawca">Zwracana wartość dla odpowiedniego pola.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajWystawca(out string sWystawca)
		{
			sWystawca = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				sWystawca = xCertyfikat.Wystawca;
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera numer seryjny certyfikatu.</summary>
		/// <param name="sNumer">Zwracany numer seryjny dla certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajNumerSeryjny(out string sNumer)
		{
			sNumer = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				sNumer = xCertyfikat.NumerSeryjny;
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Wylicza i zwraca skrót na podstawie wskazanego algorytmu i danych z wskazanego pliku.</summary>
		/// <param name="sAlgorytm">Algorytm skrótu do użycia.</param>
		/// <param name="sSciezkaDoPliku">Ścieżka do pliku z danymi.</param>
		/// <param name="sHash">Zwracany skrót danych.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_DajSkrot(AlgorytmSkrotu sAlgorytm, string sSciezkaDoPliku, out string sHash)
		{
			sHash = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			try
			{
				// SHA256 is the fallback for values outside the enum.
				NGCryptSign.DigestAlorithms.DigestAlgorithm algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA256;
				switch (sAlgorytm)
				{
					case AlgorytmSkrotu.SHA1:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA1;
							break;
						}
					case AlgorytmSkrotu.SHA224:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA224;
							break;
						}
					case AlgorytmSkrotu.SHA256:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA256;
							break;
						}
					case AlgorytmSkrotu.SHA384:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA384;
							break;
						}
					case AlgorytmSkrotu.SHA512:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA512;
							break;
						}
				}

				// The file is hashed in 4096-byte blocks. An exception during hashing leaves the
				// stream open until finalization.
				System.IO.FileStream strumien = new System.IO.FileStream(sSciezkaDoPliku, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				byte[] skrot = NGCryptSign.DigestAlorithms.ComputeHash(algorytmSkrotu, strumien, 4096);
				strumien.Close();
				// The result is Base64 text. For example, SHA256 gives 32 bytes, which makes 44
				// characters.
				sHash = Convert.ToBase64String(skrot);

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Wylicza i zwraca skrót na podstawie wskazanego algorytmu i danych.</summary>
		/// <param name="sAlgorytm">Algorytm skrótu do użycia.</param>
		/// <param name="pDane">Dane.</param>
		/// <param name="sHash">Zwracany skrót danych.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_DajSkrot(AlgorytmSkrotu sAlgorytm, byte[] pDane, out string sHash)
		{
			sHash = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			try
			{
				NGCryptSign.DigestAlorithms.DigestAlgorithm algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA256;
				switch (sAlgorytm)
				{
					case AlgorytmSkrotu.SHA1:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA1;
							break;
						}
					case AlgorytmSkrotu.SHA224:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA224;
							break;
						}
					case AlgorytmSkrotu.SHA256:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA256;
							break;
						}
					case AlgorytmSkrotu.SHA384:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA384;
							break;
						}
					case AlgorytmSkrotu.SHA512:
						{
							algorytmSkrotu = NGCryptSign.DigestAlorithms.DigestAlgorithm.SHA512;
							break;
						}
				}

				byte[] skrot = NGCryptSign.DigestAlorithms.ComputeHash(algorytmSkrotu, pDane);
				sHash = Convert.ToBase64String(skrot);

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Wylicza i zwraca skrót na podstawie danych z wskazanego pliku.</summary>
		/// <param name="sSciezkaDoPliku">Ścieżka do pliku z danymi.</param>
		/// <param name="sHash">Zwracany skrót danych.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_DajSkrot(string sSciezkaDoPliku, out string sHash)
		{
			sHash = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			// Uses the hash algorithm set in the local parameters.
			return UZAL_DajSkrot(xUzal.ListaParametrowLokalnych.DajAlgorytmSkrotu(), sSciezkaDoPliku, out sHash);
		}

		/// <summary>Wylicza i zwraca skrót na podstawie danych.</summary>
		/// <param name="pDane">Dane.</param>
		/// <param name="sHash">Zwracany skrót danych.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_DajSkrot(byte[] pDane, out string sHash)
		{
			sHash = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			return UZAL_DajSkrot(xUzal.ListaParametrowLokalnych.DajAlgorytmSkrotu(), pDane, out sHash);
		}

		/// <summary>Rejestruje magazyn dla certyfikatów objętych zaufaniem.</summary>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_RejestrujMagazynZaufania()
		{
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			try
			{
				Wynik wynik = xUzal.UZAL_RejestrujMagazynZaufania();
				if (!wynik.Poprawny)
				{
					xKomunikatBledu = wynik.Przyczyna;
				}

				return wynik.Poprawny;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera dozwolone formaty podpisu.</summary>
		/// <param name="NazwaSystemu">Nazwa podsystemu.</param>
		/// <param name="Wartosc">Zwracany wartość.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_DajDozwoloneFormatyPodpisu(string NazwaSystemu, out string Wartosc)
		{
			Wartosc = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xUzal.ListaParametrowLokalnych != null)
			{
				if (xUzal.ListaParametrowLokalnych.ListaAlgorytmowProgramu != null)
				{
					foreach (var algorytm in xUzal.ListaParametrowLokalnych.ListaAlgorytmowProgramu)
					{
						if (algorytm.NazwaSystemu == NazwaSystemu)
						{
							// The result joins the formats of every entry for this system with
							// ";", in list order. No match gives null and still returns true.
							if (String.IsNullOrEmpty(Wartosc))
							{
								Wartosc += algorytm.FormatPodpis.ToString();
							}
							else
							{
								Wartosc += (";" + algorytm.FormatPodpis.ToString());
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>Pobiera dane na temat dostepnych metod podpisu.</summary>
		/// <param name="MetodaPodpisu">Zwracana metoda podpisu wybrana przez uzytkownika.</param>
		/// <param name="NazwaMetody">Nazwa metody wybrana przez uzytkownika.</param>
		/// <param name="EtykietaMetody">Etykieta metody wybrana przez uzytkownika.</param>
		/// <param name="Nazwa">Nazwa metody wybranej przez uzytkownika.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_DajDaneMetodyPodpisu(out int MetodaPodpisu, out string EtykietaMetody, out string NazwaMetody, string Nazwa = "")
		{
			// The outputs are preset to the default method before the call. The call then
			// overwrites them even when it reports failure.
			MetodaPodpisu = (xUzal != null) ? (int)xUzal.ListaParametrowLokalnych.DomyslnaMetodaPodpisu.tMetodaPodpis : 0;
			NazwaMetody = (xUzal != null) ? xUzal.ListaParametrowLokalnych.DomyslnaMetodaPodpisu.Nazwa : null;
			EtykietaMetody = (xUzal != null) ? xUzal.ListaParametrowLokalnych.DomyslnaMetodaPodpisu.Etykieta : null;

			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			try
			{
				Wynik wynik = xUzal.UZAL_DajDaneMetodyPodpisu(out MetodaPodpisu, out NazwaMetody, out EtykietaMetody, Nazwa);
				if (!wynik.Poprawny)
				{
					xKomunikatBledu = wynik.Przyczyna;
				}

				return wynik.Poprawny;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera dostępne adresy CDP (główny zdefiniowany w dostarczonym obiekcie i pomocniczy zdefiniowany w konfiguracji).</summary>
		/// <param name="sROOT">Adres dla CRL ROOT.</param>
		/// <param name="sCA">Adres dla CRL CA.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajCDPy(out string sROOT, out string sCA)
		{
			sROOT = null;
			sCA = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				if (xCertyfikat.CDPy != null)
				{
					foreach (DaneCDP dane in xCertyfikat.CDPy)
					{
						// The comparison ignores case. The first non-empty ROOT and CA addresses
						// are kept, and the loop stops once both are found. Missing ones stay null
						// with a true result.
						if (dane.NazwaMagazynuDocelowego.ToUpper() == "ROOT")
						{
							sROOT = dane.AdresURL;
						}
						else if (dane.NazwaMagazynuDocelowego.ToUpper() == "CA")
						{
							sCA = dane.AdresURL;
						}

						if (!String.IsNullOrEmpty(sROOT) && !String.IsNullOrEmpty(sCA))
						{
							break;
						}
					}
				}

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera liczbę obiektów tablicy CDP z konfiguracji.</summary>
		/// <param name="Ile">Liczba obiektów w tablicy konfiguracji CDP.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_IleCDP(out int Ile)
		{
			Ile = 0;

			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xUzal.ListaParametrowLokalnych != null)
			{
				if (xUzal.ListaParametrowLokalnych.ListaCDP != null)
				{
					Ile = xUzal.ListaParametrowLokalnych.ListaCDP.Count;
				}
			}

			return true;
		}

		/// <summary>Pobiera na podstawie indeksu z tablicy adres i nazwę magazynu z pomocniczą definicję CDP.</summary>
		/// <param name="iIndeks">Indeks tablicy.</param>
		/// <param name="sAdres">Adres CDP.</param>
		/// <param name="sNazwaMagazynu">Nazwa magazynu, gdzie ma być zapisany CRL dostarczony z CDP.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_DajCDP(int iIndeks, out string sAdres, out string sNazwaMagazynu)
		{
			sAdres = null;
			sNazwaMagazynu = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			try
			{
				if (xUzal.ListaParametrowLokalnych != null)
				{
					if (xUzal.ListaParametrowLokalnych.ListaCDP != null)
					{
						// An index out of range is not an error; the outputs stay null and the
						// method returns true.
						if ((iIndeks >= 0) && (iIndeks < xUzal.ListaParametrowLokalnych.ListaCDP.Count))
						{
							sAdres = xUzal.ListaParametrowLokalnych.ListaCDP[iIndeks].AdresURL;
							sNazwaMagazynu = xUzal.ListaParametrowLokalnych.ListaCDP[iIndeks].NazwaMagazynuDocelowego;
						}
					}
				}
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera listę TSL.</summary>
		/// <param name="sFiltr">Filtr dla nazwy zapisanego pliku.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_AktualizacjaTSL(string sFiltr)
		{
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			try
			{
				NGCrypt.NGCryptTSL pNGCryptTSL = new NGCrypt.NGCryptTSL();
				// The CDP list is a static on TSL. It is rebuilt from the configuration without
				// duplicates, but only when it already exists.
				if (NGCrypt.TSL.m_CDPs != null)
				{
					NGCrypt.TSL.m_CDPs.Clear();

					var xmlListaCDP = xUzal.ListaParametrowLokalnych.ListaCDP;
					foreach (var pozycjaCDP in xmlListaCDP)
					{
						string sCDP = pozycjaCDP.DajCiag();
						if (!NGCrypt.TSL.m_CDPs.Contains(sCDP))
						{
							NGCrypt.TSL.m_CDPs.Add(sCDP);
						}
					}
				}
				bool bPolaczono = pNGCryptTSL.UstawParametry(xUzal.ListaParametrowLokalnych.Adres_EU_TSL, xUzal.ListaParametrowLokalnych.Timeout, xUzal.ListaParametrowLokalnych.UzyjProxy, xUzal.ListaParametrowLokalnych.BudujAdresProxy(), xUzal.ListaParametrowLokalnych.ProxyUzytkownik, xUzal.ListaParametrowLokalnych.ProxyHaslo, xUzal.ListaParametrowLokalnych.FolderListTSL);
				if (bPolaczono)
				{
					pNGCryptTSL.UstawFolderCRL(xUzal.ListaParametrowLokalnych.FolderListCRL);
					// With no current certificate the whole TSL is updated; otherwise only the
					// chain of the current certificate is searched on the TSL.
					if (xCertyfikat == null)
					{
						if (!pNGCryptTSL.AktualizujTSL(sFiltr))
						{
							xKomunikatBledu = pNGCryptTSL.OstatniKomunikatBladu();
							return false;
						}
					}
					else
					{
						if (!pNGCryptTSL.ZnajdzLancuchDlaCertyfikatuNaTSL(xCertyfikat.DaneCertyfikat))
						{
							xKomunikatBledu = pNGCryptTSL.OstatniKomunikatBladu();
							return false;
						}
					}
				}
				else
				{
					xKomunikatBledu = pNGCryptTSL.OstatniKomunikatBladu();
					return false;
				}

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera temat certyfikatu.</summary>
		/// <param name="sTemat">Zwracany temat dla odpowiedniego pola certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajTematCN(out string sTemat)
		{
			sTemat = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				sTemat = xCertyfikat.TematCN;
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera wystawcę certyfikatu.</summary>
		/// <param name="sWystawca">Zwracana wartość dla odpowiedniego pola.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajWystawcaCN(out string sWystawca)
		{
			sWystawca = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				sWystawca = xCertyfikat.WystawcaCN;
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera datę wystawienia certyfikatu.</summary>
		/// <param name="sFiltr">Format daty.</param>
		/// <param name="sData">Zwracana sformatowana data.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajDataOd(string sFiltr, out string sData)
		{
			sData = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				if (String.IsNullOrEmpty(sFiltr))
				{
					// An empty format uses the default DateTime text of the current culture; a bad
					// format throws FormatException, which is reported as an error.
					sData = xCertyfikat.Wazny_Od.ToString();
				}
				else
				{
					sData = xCertyfikat.Wazny_Od.ToString(sFiltr);
				}
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera datę upływu ważności certyfikatu.</summary>
		/// <param name="sFiltr">Format daty.</param>
		/// <param name="sData">Zwracana sformatowana data.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajDataDo(string sFiltr, out string sData)
		{
			sData = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				if (String.IsNullOrEmpty(sFiltr))
				{
					sData = xCertyfikat.Wazny_Do.ToString();
				}
				else
				{
					sData = xCertyfikat.Wazny_Do.ToString(sFiltr);
				}
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera liczbę pozostałych dni od aktualnej daty do upływu ważności certyfikatu.</summary>
		/// <param name="iIle">Zwracana liczba dni do końca ważności certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatIleDniWaznosciKlucza(out int iIle)
		{
			iIle = 0;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				// Days is truncated toward zero and turns negative after expiry. For example, 1.9
				// days left gives 1.
				TimeSpan delta = xCertyfikat.Wazny_Do - System.DateTime.Now;
				iIle = delta.Days;
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		#endregion Główne metody

		/// <summary>Ustawia uchwyt okna rodzica.</summary>
		/// <param name="hUchwyt">Uchwyt okna rodzica.</param>
		public void UZAL_UstawUchwytOknaRodzica(IntPtr hUchwyt)
		{
			hUchwytOkna = hUchwyt;
		}

		/// <summary>Sprawdza czy klucz jest aktywny i czy nie wygaśnie w ciągu najbliższych X dni.</summary>
		/// <param name="iIleDk">Liczba dni do sprawdzenia.</param>
		/// <param name="iStan">Wynik sprawdzenia (-1 błąd pozostałe ok).</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatKluczWazny(int iIleDk, out int iStan)
		{
			// The -1 result stays only when an error occurs. Otherwise 0 means valid, 1 means
			// valid but expiring within iIleDk days, 2 means not yet valid, and 3 means expired.
			iStan = -1;

			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				DateTime dt_teraz = System.DateTime.Now;
				if ((xCertyfikat.Wazny_Od <= dt_teraz) && (xCertyfikat.Wazny_Do >= dt_teraz))
				{
					// The second read of the clock may differ slightly from dt_teraz, which
					// matters only near a day boundary.
					TimeSpan delta = xCertyfikat.Wazny_Do - DateTime.Now;
					if (delta.Days <= iIleDk)
					{
						iStan = 1;
					}
					else
					{
						iStan = 0;
					}
				}
				else if (xCertyfikat.Wazny_Od > dt_teraz)
				{
					iStan = 2;
				}
				else if (xCertyfikat.Wazny_Do < dt_teraz)
				{
					iStan = 3;
				}
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Sprawdza czy plik jest w formacie ASiC i zwraca rodzaj zawartości.</summary>
		/// <param name="sSciezkaDoPodpisanegoPliku">Nazwa pliku z podpisem.</param>
		/// <param name="iTyp">Zwracany typ zazwartości.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CzyASiC(string sSciezkaDoPodpisanegoPliku, out int iTyp)
		{
			iTyp = -1;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			try
			{
				EDokument pPodpisanyDokument = new EDokument(sSciezkaDoPodpisanegoPliku);

				Wynik wynik = xUzal.UZAL_CzyASiC(pPodpisanyDokument, out iTyp);

				if (!wynik.Poprawny)
				{
					xKomunikatBledu = wynik.Przyczyna;
					return false;
				}

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Składa podpis na podstawie zainicjowanego wcześniej certyfikatu wykorzystując parametry wybrane dla wskazanego podsystemu aplikacyjnego.</summary>
		/// <param name="NazwaPlikuDokumentu">Nazwa pliku dokumentu źródłowego.</param>
		/// <param name="NazwaPlikuPodpisu">Nazwa pliku podpisu do wygenerowania.</param>
		/// <param name="NazwaSystemu">Nazwa podsystem służy do wyboru formatu podpisu.</param>
		/// <param name="bTrybCichy">Jeżeli ustawiony, podpis jest składany w trybie cichym.</param>
		/// <param name="sPIN">Jeżeli podpisywany używa Karty Kryptograficznej, polowa PIN będzie uzupełniona wartością podaną poprzez ten parametr.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_Podpisz(string NazwaPlikuDokumentu, string NazwaPlikuPodpisu, string NazwaSystemu, bool bTrybCichy, string sPIN)
		{
			xKomunikatBledu = "";
			try
			{
				if (xUzal == null)
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
					return false;
				}

				if (String.IsNullOrEmpty(NazwaPlikuDokumentu))
				{
					xKomunikatBledu = "Nie podano nazwy dokumentu źródłowego.";
					return false;
				}

				if (String.IsNullOrEmpty(NazwaPlikuPodpisu))
				{
					xKomunikatBledu = "Nie podano nazwy dla dokumentu podpisanego.";
					return false;
				}

				if (xCertyfikat == null)
				{
					xKomunikatBledu = "Nie wskazano certyfikatu do podpisu (metoda UZAL_UstawCertyfikat).";
					return false;
				}

				if (xUzal.ListaParametrowLokalnych == null)
				{
					xKomunikatBledu = "Nie ustawiono parametrów (metoda UZAL_UstawParametry).";
					return false;
				}

				ParametryPodpisu param = new ParametryPodpisu();
				// XADES_B is the starting format. Without a program list, the configured default
				// applies, with fixed formats for "EWD" and "USZCZELKA". With a list and no
				// matching name, XADES_B stays and the algorithm settings keep their defaults.
				param.Format = FormatPodpisu.XADES_B;
				if (xUzal.ListaParametrowLokalnych.ListaAlgorytmowProgramu == null)
				{
					param.Format = xUzal.ListaParametrowLokalnych.DomyslnyFormatPodpisu;
					// NazwaSystemu must not be null, since ToUpper on null throws; the exception
					// is caught and reported.
					if (NazwaSystemu.ToUpper() == "EWD")
					{
						param.Format = FormatPodpisu.ASIC_S_CADES_B;
					}
					else if (NazwaSystemu.ToUpper() == "USZCZELKA")
					{
						param.Format = FormatPodpisu.XADES_B;
					}
				}
				else
				{
					foreach (AlgorytmProgramu algorytm in xUzal.ListaParametrowLokalnych.ListaAlgorytmowProgramu)
					{
						// Matching ignores case and the first match wins, so duplicate names after
						// the first are ignored.
						if (algorytm.NazwaSystemu.ToUpper() == NazwaSystemu.ToUpper())
						{
							param.Format = algorytm.FormatPodpis;
							param.Algorytm = algorytm.AlgorytmKryptograficznyPodpis;
							param.Skrot = algorytm.AlgorytmSkrotuPodpis;
							if (algorytm.ZewnetrzyPodpis == true)
							{
								param.RodzajPodpisu = TypPodpisu.ZEWNETRZNY;
							}
							else
							{
								param.RodzajPodpisu = TypPodpisu.WEWNETRZNY;
							}
							break;
						}
					}
				}

				EDokument dokumentZrodlowy = new EDokument();
				EDokument dokumentWynikowy = new EDokument();
				param.CertyfikatDoPodpisu = xCertyfikat;
				param.TrybCichy = bTrybCichy;
				if (!String.IsNullOrEmpty(sPIN))
				{
					param.PIN = new System.Security.SecureString();
					foreach (char znak in sPIN)
					{
						param.PIN.AppendChar(znak);
					}
				}
				else
				{
					param.TrybCichy = false;
				}
				dokumentZrodlowy.TrybWymianyDanych = TrybObslugi.SCIEZKA;
				dokumentZrodlowy.SciezkaDoPliku = NazwaPlikuDokumentu;
				dokumentWynikowy.TrybWymianyDanych = TrybObslugi.SCIEZKA;
				dokumentWynikowy.SciezkaDoPliku = NazwaPlikuPodpisu;

				Wynik wynik = xUzal.UZAL_PodpiszDokument(param, dokumentZrodlowy, ref dokumentWynikowy);

				if (!wynik.Poprawny)
				{
					xKomunikatBledu = wynik.Przyczyna;
				}

				return wynik.Poprawny;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera bufor z danymi certyfikatu.</summary>
		/// <param name="Dane">Bufor z danymi certyfikatu.</param>
		/// <param name="Rozmiar">Rozmiar bufora z danymi certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_CertyfikatDajBufor(out byte[] Dane, out long Rozmiar)
		{
			Rozmiar = 0;
			Dane = null;
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			if (xCertyfikat == null)
			{
				xKomunikatBledu = "Nie wskazano certyfikatu (metoda UZAL_UstawCertyfikat).";
				return false;
			}

			try
			{
				Dane = xCertyfikat.CertyfikatX509.GetRawCertData();
				Rozmiar = Dane.Length;
				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Weryfikuje podpis na podstawie formatu podpisu wskazanego dla wybranego podsystemu.</summary>
		/// <param name="NazwaSystemu">Nazwa podsystem służy do wyboru formatu podpisu.</param>
		/// <param name="sSciezkaDoPodpisanegoPliku">Nazwa pliku z podpisem.</param>
		/// <param name="bStare">Weryfikacja starej lub nowej wersji podpisu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_Weryfikuj(string NazwaSystemu, string sSciezkaDoPodpisanegoPliku, bool bStare)
		{
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			FormatPodpisu format = FormatPodpisu.XADES_B;
			// This method has no try/catch, so a null NazwaSystemu or missing parameters throw to
			// the COM caller.
			if (xUzal.ListaParametrowLokalnych.ListaAlgorytmowProgramu == null)
			{
				format = xUzal.ListaParametrowLokalnych.DomyslnyFormatPodpisu;
				if (NazwaSystemu.ToUpper() == "EWD")
				{
					format = FormatPodpisu.ASIC_S_CADES_B;
				}
				else if (NazwaSystemu.ToUpper() == "USZCZELKA")
				{
					format = FormatPodpisu.XADES_B;
				}
			}
			else
			{
				foreach (AlgorytmProgramu algorytm in xUzal.ListaParametrowLokalnych.ListaAlgorytmowProgramu)
				{
					if (algorytm.NazwaSystemu.ToUpper() == NazwaSystemu.ToUpper())
					{
						format = algorytm.FormatPodpis;
						break;
					}
				}
			}

			// An older signature overrides the configured format: "EWD" uses CMS and "USZCZELKA"
			// uses XMLSig. Other systems keep the format chosen above.
			if (bStare)
			{
				if (NazwaSystemu.ToUpper() == "EWD")
				{
					format = FormatPodpisu.CMS;
				}
				else if (NazwaSystemu.ToUpper() == "USZCZELKA")
				{
					format = FormatPodpisu.XMLSig;
				}
			}

			return UZAL_Weryfikuj(sSciezkaDoPodpisanegoPliku, format, false, null);
		}

		/// <summary>Weryfikuje podpis.</summary>
		/// <param name="Dane">Bufor z podpisanymi danymi.</param>
		/// <param name="format">Format podpisu.</param>
		/// <param name="bPodpisZewnetrzny">Czy podpisy zewnętrzny</param>
		/// <param name="sSciezkaDoPlikuzDanymi">Nazwa pliku z podpisanymi danymi.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_Weryfikuj(byte[] Dane, FormatPodpisu format, bool bPodpisZewnetrzny, string sSciezkaDoPlikuzDanymi)
		{
			xKomunikatBledu = "";
			try
			{
				if (xUzal == null)
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
					return false;
				}

				// An empty but non-null array is passed on for verification.
				if (Dane == null)
				{
					xKomunikatBledu = "Nie podano przekazano bufora podpisanego dokumentu.";
					return false;
				}

				EDokument pDokumentWejsciowy = new EDokument();
				pDokumentWejsciowy.TrybWymianyDanych = TrybObslugi.BUFOR;
				pDokumentWejsciowy.BuforDanych = Dane;

				RaportWeryfikacjiPodpisu wynikWeryfikacji = xUzal.UZAL_WeryfikujPodpis(pDokumentWejsciowy, format, new PolitykaWalidacjiPodpisu(), bPodpisZewnetrzny, sSciezkaDoPlikuzDanymi);
				if (!wynikWeryfikacji.OgolnyWynikWeryfikacji.Poprawny)
				{
					xKomunikatBledu = wynikWeryfikacji.OgolnyWynikWeryfikacji.Przyczyna;
				}
				else
				{
					xCertyfikat = wynikWeryfikacji.CertyfikatPodpisu;
					xDokumentZrodlowy = wynikWeryfikacji.DokumentZrodlowy;
				}

				return wynikWeryfikacji.OgolnyWynikWeryfikacji.Poprawny;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Weryfikuje podpis na podstawie formatu podpisu wskazanego dla wybranego podsystemu.</summary>
		/// <param name="NazwaSystemu">Nazwa podsystem służy do wyboru formatu podpisu.</param>
		/// <param name="Dane">Bufor z podpisanymi danymi.</param>
		/// <param name="bStare">Weryfikacja starej lub nowej wersji podpisu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_Weryfikuj(string NazwaSystemu, byte[] Dane, bool bStare)
		{
			if (xUzal == null)
			{
				xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				return false;
			}

			FormatPodpisu format = FormatPodpisu.XADES_B;
			if (xUzal.ListaParametrowLokalnych.ListaAlgorytmowProgramu == null)
			{
				format = xUzal.ListaParametrowLokalnych.DomyslnyFormatPodpisu;
				if (NazwaSystemu.ToUpper() == "EWD")
				{
					format = FormatPodpisu.ASIC_S_CADES_B;
				}
				else if (NazwaSystemu.ToUpper() == "USZCZELKA")
				{
					format = FormatPodpisu.XADES_B;
				}
			}
			else
			{
				foreach (AlgorytmProgramu algorytm in xUzal.ListaParametrowLokalnych.ListaAlgorytmowProgramu)
				{
					if (algorytm.NazwaSystemu.ToUpper() == NazwaSystemu.ToUpper())
					{
						format = algorytm.FormatPodpis;
						break;
					}
				}
			}

			if (bStare)
			{
				if (NazwaSystemu.ToUpper() == "EWD")
				{
					format = FormatPodpisu.CMS;
				}
				else if (NazwaSystemu.ToUpper() == "USZCZELKA")
				{
					format = FormatPodpisu.XMLSig;
				}
			}

			return UZAL_Weryfikuj(Dane, format, false, null);
		}

		/// <summary>Wczytuje certyfikat z Listy certyfikatów wskazanego MAGAZYNu CERTYFIKATÓW na podstawie nazwy CN certyfikatu.</summary>
		/// <param name="NazwaCN">Nazwa certyfikatu.</param>
		/// <param name="magazyn">Lokalizacja magazynu certyfikatu.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_UstawCertyfikatNaBazieCN(string NazwaCN, Magazyn magazyn)
		{
			try
			{
				String nazwa_magazynu = "MY";
				switch (magazyn)
				{
					case Magazyn.ROOT:
						{
							nazwa_magazynu = "ROOT";
							break;
						}
					case Magazyn.CA:
						{
							nazwa_magazynu = "CA";
							break;
						}
					case Magazyn.UZYTKOWNIKA:
						{
							nazwa_magazynu = "MY";
							break;
						}
					case Magazyn.DRAMERO:
						{
							nazwa_magazynu = "AddressBook";
							break;
						}
				}

				// The certificate is looked up by the subject name field. Unlike the thumbprint
				// overload, an empty name is not handled specially.
				xCertyfikat = new Certyfikat(NazwaCN, TypPolaCertyfikatu.TEMAT_NAZWA, nazwa_magazynu, false);

				return true;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
				return false;
			}
		}

		/// <summary>
		/// Wymuszenie pobrania list CRL dla certyfikatu na zdefiniowanych w parametrach lokalnych punktach dystrybucji CDP.
		/// </summary>
		/// <returns>Zwraca status wykonanej operacji, TRUE pobrania, FALSE brak pobrania.</returns>
		public bool UZAL_AktualizujCRLe()
		{
			xKomunikatBledu = "";

			// The handlers are installed before the null check, so the finally block also restores
			// them on the early return.
			CRLInicjalizuj();
			try
			{
				if (xUzal == null)
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
					return false;
				}

				// The CRL library keeps its folder in static state, so it is set again on every
				// call in case another instance changed it.
				SYVAFEN.KSIZUS.CRL.Definicje.Parametry.Magazyn.Katalog = xUzal.ListaParametrowLokalnych.FolderListCRL;
				SYVAFEN.KSIZUS.CRL.Narzedzia.Proces.Uaktualnij(
					() =>
					{
						if (xUzal.ListaParametrowLokalnych.ListaCDP == null)
						{
							return new List<SYVAFEN.KSIZUS.CRL.Lista>();
						}

						// CDP entries with an empty address or store name are skipped. An empty or
						// missing list means nothing is downloaded, and the method still returns
						// true.
						return xUzal.ListaParametrowLokalnych.ListaCDP
						.Where(cdp =>
							!String.IsNullOrEmpty(cdp.AdresURL) &&
							!String.IsNullOrEmpty(cdp.NazwaMagazynuDocelowego)
						)
						.Select(cdp =>
							new SYVAFEN.KSIZUS.CRL.Lista(
								cdp.AdresURL,
								cdp.NazwaMagazynuDocelowego
							)
						)
						.ToList();
					}
				);
				return true;
			}
			catch (Exception ex)
			{
				xKomunikatBledu = ex.Message;
			}
			finally
			{
				CRLDeinicjalizuj();
			}
			return false;
		}

		/// <summary>Ustawia parametry na podstawie wskazanego pliku parametrów centralnych.</summary>
		/// <param name="SciezkaDoPliku">Ścieżka pliku źródłowego.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_UstawParametryZCentrali(string SciezkaDoPliku)
		{
			xKomunikatBledu = "";

			try
			{
				if (xUzal == null)
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
					return false;
				}

				Wynik wynik = xUzal.UZAL_UstawParametryZCentrali(new ListaParametrow(SciezkaDoPliku));
				if (!wynik.Poprawny)
				{
					xKomunikatBledu = wynik.Przyczyna;
				}

				return wynik.Poprawny;
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Ustawia URL do globalnej listy TSL.</summary>
		/// <param name="AdresListyEUTSL">Adres URL listy.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_UstawAdresEUTSL(string AdresListyEUTSL)
		{
			try
			{
				if (xUzal != null)
				{
					xUzal.UZAL_UstawParametr(EnumObslugaParametrow.URL_EUTSL, AdresListyEUTSL);
					return true;
				}
				else
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				}
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Rozpoczyna zapis aktualnych parametrów do pliku parametrów.</summary>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_ZachowajParametryLokalne()
		{
			try
			{
				if (xUzal != null)
				{
					xUzal.ListaParametrowLokalnych.Zapisz();
					return true;
				}
				else
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				}
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Ustawia wybraną metodę podpisu.</summary>
		/// <param name="NazwaMetodyPodpisu">Nazwa metody wybranej przez uzytkownika.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_UstaweMetodePodpisu(string NazwaMetodyPodpisu)
		{
			try
			{
				if (xUzal != null)
				{
					// An empty name falls back to the first method whose type equals the default
					// method's type. With no methods configured, an empty name is stored.
					if (String.IsNullOrEmpty(NazwaMetodyPodpisu))
					{
						if (xUzal.ListaParametrowLokalnych.ListaMetodPodpisu.Count == 0)
						{
							xUzal.UZAL_UstawParametr(EnumObslugaParametrow.NAZWA_METODY_PODPISU, "");
							return true;
						}
						foreach (MetodaPodpisu metoda in xUzal.ListaParametrowLokalnych.ListaMetodPodpisu)
						{
							if (metoda.tMetodaPodpis == xUzal.ListaParametrowLokalnych.DomyslnaMetodaPodpisu.tMetodaPodpis)
							{
								NazwaMetodyPodpisu = metoda.Nazwa;
								break;
							}
						}
					}

					foreach (MetodaPodpisu metoda in xUzal.ListaParametrowLokalnych.ListaMetodPodpisu)
					{
						// Names are compared ignoring case, but the name is stored exactly as the
						// caller passed it.
						if (metoda.Nazwa.Equals(NazwaMetodyPodpisu, StringComparison.InvariantCultureIgnoreCase))
						{
							if (metoda.Aktywna)
							{
								xUzal.UZAL_UstawParametr(EnumObslugaParametrow.NAZWA_METODY_PODPISU, NazwaMetodyPodpisu);
								return true;
							}
							xKomunikatBledu = "Wybrana metoda podpisu nie jest aktywna:\n" + metoda.Etykieta + ".";
							return false;
						}
					}
					// When no name matches, the same "not active" message is used, even though no
					// such method was found.
					xKomunikatBledu = "Wybrana metoda podpisu nie jest aktywna.";
					return false;
				}
				else
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				}
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

		/// <summary>Pobiera typ metody podpisu.</summary>
		/// <param name="iMetodaPodpisu">Zwracany typ metody podpisu.</param>
		/// <param name="NazwaMetody">Nazwa metody wybranej przez uzytkownika.</param>
		/// <returns>Zwraca kod błędu.</returns>
		public bool UZAL_DajTypMetodyPodpisu(out int iMetodaPodpisu, string NazwaMetody = "")
		{
			// This method returns false after a failure, with the reason in the message.
			iMetodaPodpisu = (xUzal != null) ? (int)xUzal.ListaParametrowLokalnych.DomyslnaMetodaPodpisu.tMetodaPodpis : 0;
			try
			{
				if (xUzal != null)
				{
					MetodaPodpisu metodaPodpisu = new MetodaPodpisu();
					xUzal.UZAL_DajTypMetodyPodpisu(out metodaPodpisu, NazwaMetody);
					iMetodaPodpisu = (int)metodaPodpisu.tMetodaPodpis;
					return true;
				}
				else
				{
					xKomunikatBledu = "Nie ustawiono parametrów inicjacyjnych (metoda UZAL_UstawParametry).";
				}
			}
			catch (Exception err)
			{
				xKomunikatBledu = err.Message;
			}
			return false;
		}

        #region Obsługa interfejsu Certificate Management Controller - SYVAFEN.KSIZUS.CRL

        /// <summary>
        /// These fields hold the handlers that were installed before CRLInicjalizuj swapped in this
        /// instance's own, so CRLDeinicjalizuj can put them back afterwards.
        /// </summary>
        private SYVAFEN.KSIZUS.CRL.Definicje.Delegaty.PobierzDaneDelegate pobierzDaneDelegat = SYVAFEN.KSIZUS.CRL.Lista.PobierzDane;
        private SYVAFEN.KSIZUS.CRL.Definicje.Delegaty.UsunDaneDelegate usunDaneDelegat = SYVAFEN.KSIZUS.CRL.Lista.UsunDane;

        /// <summary>
        /// Replaces the static CRL data handlers with ones bound to this instance's local
        /// parameters. Every caller must pair it with CRLDeinicjalizuj in a finally block, because
        /// the handlers are static and would otherwise stay bound to this instance.
        /// </summary>
        private void CRLInicjalizuj()
        {
            pobierzDaneDelegat = SYVAFEN.KSIZUS.CRL.Lista.PobierzDane;
            usunDaneDelegat = SYVAFEN.KSIZUS.CRL.Lista.UsunDane;
            SYVAFEN.KSIZUS.CRL.Lista.PobierzDane = this.PobierzDaneCRL;
            // The handler reads xUzal when it runs, not when it is installed, so an instance
            // without parameters fails only once a CRL is actually removed.
            SYVAFEN.KSIZUS.CRL.Lista.UsunDane = delegate (object obiekt_cdp, object obiekt_ocsp) { ListaCRL.UsunDane(xUzal.ListaParametrowLokalnych, obiekt_cdp, obiekt_ocsp); };
        }

        /// <summary>
        /// Restores the handlers saved by the most recent CRLInicjalizuj. Calls that overlap on two
        /// instances would restore each other's handlers in the wrong order.
        /// </summary>
        private void CRLDeinicjalizuj()
        {
            SYVAFEN.KSIZUS.CRL.Lista.PobierzDane = pobierzDaneDelegat;
            SYVAFEN.KSIZUS.CRL.Lista.UsunDane = usunDaneDelegat;
        }

        /// <summary>
        /// Supplies data for the CRL library using this instance's local parameters. It fails if
        /// xUzal is null.
        /// </summary>
        private void PobierzDaneCRL(byte[] crl, out X509Certificate2 cert, out string adres_crl, out string adres_ocsp, out Object obiekt_cdp, out Object obiekt_ocsp)
        {
            ListaCRL.PobierzDane(xUzal.ListaParametrowLokalnych, crl, out cert, out adres_crl, out adres_ocsp, out obiekt_cdp, out obiekt_ocsp);
        }

        #endregion

    }
}
