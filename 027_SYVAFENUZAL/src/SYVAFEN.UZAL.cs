using System;
using System.Collections.Generic;


using System.Runtime.Serialization;


using SYVAFEN.KSIZUS.CERT.X509;
using SYVAFEN.KSIZUS.GUI;
using SYVAFEN.KSIZUS.GUI.Delegaty;


using System.ComponentModel;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using SYVAFEN.KSIZUS.Narzedzia;
using SYVAFEN.KSIZUS.TSL;

using SYVAFEN.KSIZUS.TSL.Definicje;
using System.Security;
using System.Security.Permissions;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using SYVAFEN.KSIZUS.CRL;
using SYVAFEN.KSIZUS.CRL.Definicje;


namespace SYVAFEN.UZAL
{
	#region MetodaPodpisu.cs

	/// <summary>
	/// Klasa reprezentuje metody podpisu.
	/// </summary>
	[Serializable]
	public class MetodaPodpisu : MetodaPodpisuBase, ISerializable
	{
		#region Pola prywatne

		private PolitykaWalidacjiCertyfikatu xPolitykaWalidacjiCertyfikat;

		/// <summary>
		/// Data od kiedy może być użyta metoda podpisu.
		/// </summary>
		private DateTime xDataOd;

		/// <summary>
		/// Data do kiedy może być użyta metoda podpisu.
		/// </summary>
		private DateTime xDataDo;

		/// <summary>
		/// Flaga określa czy metoda jest aktywna.
		/// </summary>
		private bool xAktywna;
		#endregion

		#region Pola publiczne

		/// <summary>
		/// Wskazuje politykę walidacji dla metody.
		/// </summary>
		[Browsable(true),
		 Category("Parametry metody"),
		 DisplayName("Polityka walidacji dla metody"),
		 Description("Polityka walidacji dla metody"),
		 TypeConverter(typeof(ExpandableObjectConverter))]
		public PolitykaWalidacjiCertyfikatu PolitykaWalidacjiCertyfikat
		{
			get { return xPolitykaWalidacjiCertyfikat; }
			set { xPolitykaWalidacjiCertyfikat = value; }
		}

		/// <summary>
		/// Data od kiedy może być użyta metoda podpisu.
		/// </summary>
		[Browsable(true),
		 Category("Parametry metody"),
		 DisplayName("Data Od"),
		 Description("Data początku obowiązywania")]
		public DateTime DataOd
		{
			get { return xDataOd; }
			set { xDataOd = value; }
		}


		/// <summary>
		/// Data do kiedy może być użyta metoda podpisu.
		/// </summary>
		[Browsable(true),
		 Category("Parametry metody"),
		 DisplayName("Data Do"),
		 Description("Data końca obowiązywania")]
		public DateTime DataDo
		{
			get { return xDataDo; }
			set { xDataDo = value; }
		}


		/// <summary>
		/// Flaga określa czy metoda jest aktywna.
		/// </summary>
		[Browsable(true),
		 Category("Stan metody"),
		 DisplayName("Aktywna"),
		 Description("Aktywna")]
		public bool Aktywna
		{
			get { return xAktywna; }
			set { xAktywna = value; }
		}

		#endregion

		#region Konstruktory

		public MetodaPodpisu()
			: base()
		{
			this.PolitykaWalidacjiCertyfikat = new PolitykaWalidacjiCertyfikatu();
			// The start date is today's local date with the time cut to midnight, so the method
			// counts as valid from the start of the day it was created; created at 15:40 on 3
			// March, DataOd is 3 March 00:00.
			this.DataOd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			// 31 December 9999 is the last day DateTime can hold, so a new method has no practical
			// end date until one is set.
			this.DataDo = new DateTime(9999, 12, 31);
		}

		#endregion

		#region Serializacja 

		/// <summary>
		/// This calls the parameterless base constructor, not the serialization one, so the base
		/// defaults are set first and then overwritten by the stored values read below.
		/// </summary>
		protected MetodaPodpisu(SerializationInfo info, StreamingContext context)
			:
			base()
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Key names here must match those written in GetObjectData exactly; renaming either
			// side makes GetValue throw on deserialization.
			this.Nazwa = (string)info.GetValue("Nazwa", typeof(string));
			this.Etykieta = (string)info.GetValue("Etykieta", typeof(string));

			this.tMetodaPodpis = (TypMetodyPodpisu)info.GetValue("tMetodaPodpis", typeof(TypMetodyPodpisu));

			// The stored policy replaces the instance created in the public constructor; if the
			// stream holds null, the property ends up null.
			this.PolitykaWalidacjiCertyfikat =  (PolitykaWalidacjiCertyfikatu)info.GetValue("PolitykaWalidacjiCertyfikat", typeof(PolitykaWalidacjiCertyfikatu));
				
			this.Aktywna = (bool)info.GetValue("Aktywna", typeof(bool));

			// Streams written without dates keep the same defaults as the public constructor.
			this.DataOd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			this.DataDo = new DateTime(9999, 12, 31);
			foreach (SerializationEntry wpis in info)
			{
				if (wpis.Name == "DataOd")
					this.DataOd = info.GetDateTime("DataOd");
				else if (wpis.Name == "DataDo")
					this.DataDo = info.GetDateTime("DataDo");
			}
					
		}

		/// <summary>
		/// The link demand makes any immediate caller need the serialization formatter permission.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Only these seven values are written; anything else on the object is rebuilt by the
			// constructors on read.
			info.AddValue("Nazwa", this.Nazwa);
			info.AddValue("Etykieta", this.Etykieta);
			info.AddValue("tMetodaPodpis", this.tMetodaPodpis);
			info.AddValue("PolitykaWalidacjiCertyfikat", this.PolitykaWalidacjiCertyfikat);
			info.AddValue("Aktywna", this.Aktywna);
			info.AddValue("DataOd", this.DataOd);
			info.AddValue("DataDo", this.DataDo);
		}
		#endregion


		///<summary>
		/// Zwraca informacje o metodzie podpisu
		/// </summary>
		public override string ToString()
		{
			return "Metoda składania podpisu ";
		}
	}

	#endregion
}

namespace SYVAFEN.UZAL
{

	#region MetodaPodpisuBase.cs

	/// <summary>
	/// Klasa reprezentująca bazową metodę podpisu.
	/// </summary>
	public class MetodaPodpisuBase : ISerializable
	{

		/// <summary>
		/// Nazwa identyifikująca metodę podpisu.
		/// </summary>
		private string xNazwa;

		/// <summary>
		/// Etykieta określająca metodę podpisu.
		/// </summary>
		private string xEtykieta;

		/// <summary>
		/// Typ metody podpisu.
		/// </summary>
		private TypMetodyPodpisu xMetodaPodpis;

		/// <summary>
		/// Typ metody podpisu.
		/// </summary>
		[Browsable(true),
		 Category("Cechy metody"),
		 DisplayName("Typ metody podpisu"),
		 Description("Typ metody podpisu")]
		public TypMetodyPodpisu tMetodaPodpis
		{
			get { return xMetodaPodpis; }
			set { xMetodaPodpis = value; }
		}

		/// <summary>
		/// Nazwa identyfikująca metodę podpisu.
		/// </summary>
		[Browsable(true),
		 Category("Cechy metody"),
		 DisplayName("Nazwa"),
		 Description("Unikalna nazwa metody podpisu")]
		public string Nazwa
		{
			get { return xNazwa; }
			set { xNazwa = value; }
		}


		/// <summary>
		/// Etykieta określająca metodę podpisu.
		/// </summary>
		[Browsable(true),
		 Category("Cechy metody"),
		 DisplayName("Etykieta"),
		 Description("Etykieta")]
		public string Etykieta
		{
			get { return xEtykieta; }
			set { xEtykieta = value; }
		}

		///<summary>
		/// Zwraca informacje o metodzie podpisu
		/// </summary>
		public override string ToString()
		{
			return "Domyślna metoda składania podpisu elektronicznego";
		}

		#region Konstruktory
		public MetodaPodpisuBase()
		{
			// New base methods start as qualified-certificate signing with an empty name; callers
			// that rely on Nazwa being unique must set it.
			this.tMetodaPodpis = TypMetodyPodpisu.KWALIFIKOWANY;
			this.Etykieta = "Podpis przy użyciu certyfikatu kwalifikowanego.";
			this.Nazwa = "";
		}
		#endregion


		#region Serializacja 
		/// <summary>
		/// Reads the same three keys that GetObjectData below writes; keep both lists in step.
		/// </summary>
		protected MetodaPodpisuBase(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			this.Nazwa = (string)info.GetValue("Nazwa", typeof(string));
			this.Etykieta = (string)info.GetValue("Etykieta", typeof(string));

			this.tMetodaPodpis = (TypMetodyPodpisu)info.GetValue("tMetodaPodpis", typeof(TypMetodyPodpisu));
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			info.AddValue("Nazwa", this.Nazwa);
			info.AddValue("Etykieta", this.Etykieta);
			info.AddValue("tMetodaPodpis", this.tMetodaPodpis);
		}
		#endregion
	}

	#endregion
}

namespace SYVAFEN.UZAL
{
	#region Ograniczenia.cs

	/// <summary>
	/// Ograniczenie we wniesku na temat liczby podpisów lub czasu na ostowienie podpisu
	/// </summary>
	public class Ograniczenia
	{
		TypOgraniczenia typ;
		int LiczbaPodpisow;
		TimeSpan CzasNaPodpis;
	}

	#endregion
}

namespace SYVAFEN.UZAL
{
	#region ParametryAktualizacji.cs

	/// <summary>
	/// Przekazuje parametry w czasie aktualizacji.
	/// </summary>
	public class ParametryAktualizacji
	{
		/// <summary>
		/// Tryb aktualizacji.
		/// </summary>
		TrybAktualizacjiTSL tryb;

		/// <summary>
		/// Lista krajów, które maja być aktualizowane.
		/// </summary>
		List<string> listaWybranychKrajow;

		/// <summary>
		/// Flaga określa czy aktualizowac listy CRL
		/// </summary>
		bool bAktualizujListyCRL;

		/// <summary>
		/// Flaga określa czy wyświetlać ąbelki - tryb cichy.
		/// </summary>
		bool bTrybCichy;

		/// <summary>
		/// Określa tryb aktualizacji.
		/// </summary>
		public TrybAktualizacjiTSL Tryb
		{
			get { return tryb; }
			set { tryb = value; }
		}

		/// <summary>
		/// Lista krajów, które maja być aktualizowane.
		/// </summary>
		public List<string> ListaWybranychKrajow
		{
			get { return listaWybranychKrajow; }
			set { listaWybranychKrajow = value; }
		}

		/// <summary>
		/// Flaga określa czy aktualizować listy CRL
		/// </summary>
		public bool AktualizujListyCRL
		{
			get { return bAktualizujListyCRL; }
			set { bAktualizujListyCRL = value; }
		}

		/// <summary>
		/// Flaga określa czy wyświetlać bąbelki - czy aktualizacja ma być w tryb cichym.
		/// </summary>
		public bool TrybCichy
		{
			get { return bTrybCichy; }
			set { bTrybCichy = value; }
		}

		/// <summary>
		/// Inicujuje obiekt.
		/// </summary>
		public ParametryAktualizacji()
		{
			// Defaults: bubbles shown, CRL lists updated, mode WSZYSTKIE and no country list.
			bTrybCichy = false;
			bAktualizujListyCRL = true;
			listaWybranychKrajow = null;
			tryb = TrybAktualizacjiTSL.WSZYSTKIE;
		}
	}

	#endregion
}

namespace SYVAFEN.UZAL
{
	#region ParametryOkna.cs

	/// <summary>
	/// Klasa przekazuje parametry dla okien wyświetlających informacje o ceryfikatach.
	/// </summary>
	public class ParametryOkna
	{
		IntPtr hUchwyt;
		TypOkna tTyp;
		System.Drawing.Color cKolorTla;
		object dane;

		PozycjonujOknoDelegate pozycjonujOknoDelegate;

		bool	tylkoDoOdczytu;

		/// <summary>
		/// Określa typ okna, które będzie generowane.
		/// </summary>
		public TypOkna TypOkna
		{
			set { tTyp = value; }
			get { return tTyp; }
		}

		/// <summary>
		/// Uchwyt do okna nadrzędnego.
		/// </summary>
		public IntPtr UchwytOkna
		{

			set { hUchwyt = value; }
			get { return hUchwyt; }
		}

		/// <summary>
		/// Określa kolor tła dla okna.
		/// </summary>
		public System.Drawing.Color KolorTla
		{
			set { cKolorTla = value; }
			get { return cKolorTla; }
		}

		/// <summary>
		/// Dane przekazane do okna.
		/// </summary>
		public object Dane
		{
			set { dane = value; }
			get { return dane; }
		}

		/// <summary>
		/// Metoda pozycjonująca okno.
		/// </summary>
		public PozycjonujOknoDelegate PozycjonujOknoDelegate
		{
			set { pozycjonujOknoDelegate = value; }
			get { return pozycjonujOknoDelegate; }
		}

		/// <summary>
		/// Określa jak bedą używane dane w oknach.
		/// </summary>
		public bool TylkoDoOdczytu
		{
			set { tylkoDoOdczytu = value; }
			get { return tylkoDoOdczytu; }
		}


		/// <summary>
		/// Inicjuje obiekt.
		/// </summary>
		public ParametryOkna()
		{
			// IntPtr.Zero means no parent window handle is given; the default window type is
			// CERTYFIKAT.
			this.hUchwyt = IntPtr.Zero;
			this.cKolorTla = System.Drawing.SystemColors.Window;
			this.TypOkna = TypOkna.CERTYFIKAT;
		}

		/// <summary>
		/// Inicjuje obiekt.
		/// </summary>
		/// <param name="tTypOkna">Typ generowanego okna.</param>
		public ParametryOkna(TypOkna tTypOkna)
		{
			this.hUchwyt = IntPtr.Zero;
			this.cKolorTla = System.Drawing.SystemColors.Window;
			this.TypOkna = tTypOkna;
		}

		/// <summary>
		/// Inicjuje obiekt.
		/// </summary>
		/// <param name="tTypOkna">Typ generowanego okna.</param>
		/// <param name="hUchwytOkna">Uchwyt do okna rodziecielskiego.</param>
		public ParametryOkna(TypOkna tTypOkna, IntPtr hUchwytOkna)
		{
			this.hUchwyt = hUchwytOkna;
			this.cKolorTla = System.Drawing.SystemColors.Window;
			this.TypOkna = tTypOkna;
		}

		/// <summary>
		/// Inicjuje obiekt.
		/// </summary>
		/// <param name="tTypOkna">Typ generowanego okna.</param>
		/// <param name="hUchwytOkna">Uchwyt do okna rodzicielskiego.</param>
		/// <param name="cKolorTlaOkna">Kolor tła okna.</param>
		public ParametryOkna(TypOkna tTypOkna, IntPtr hUchwytOkna, System.Drawing.Color cKolorTlaOkna)
		{
			this.hUchwyt = hUchwytOkna;
			this.cKolorTla = cKolorTlaOkna;
			this.TypOkna = tTypOkna;
		}


	}

	#endregion
}

namespace SYVAFEN.UZAL
{
	#region ParametryPodpisu.cs

	/// <summary>
	/// Klasa zawieracająca informacje o parametrach podpisu.
	/// </summary>
	public class ParametryPodpisu
	{
		#region Pola prywatne

		/// <summary>
		/// Format and algorithms start as NIEZNANY and the signature type as BRAK until the caller
		/// sets them.
		/// </summary>
		private FormatPodpisu xFormat = FormatPodpisu.NIEZNANY;
		private AlgorytmSkrotu xSkrot = AlgorytmSkrotu.NIEZNANY;
		private AlgorytmKryptograficzny xAlgorytm = AlgorytmKryptograficzny.NIEZNANY;
		private Certyfikat xCertyfikatDoPodpisu;
		private TypPodpisu bTypPodpis = TypPodpisu.BRAK;
		private SecureString sPIN;
		private bool bTrybCichy;
		private Ograniczenia xOgraniczenia;

		#endregion

		#region Pola publiczne

		/// <summary>
		/// Daje dostęp do certyfikatu używanego do podpisu
		/// </summary>
		public Certyfikat CertyfikatDoPodpisu
		{
			get
			{
				return xCertyfikatDoPodpisu;
			}
			set { xCertyfikatDoPodpisu = value; }
		}

		/// <summary>
		/// Format podpisu.
		/// </summary>
		public FormatPodpisu Format
		{
			get
			{
				return xFormat;
			}
			set { xFormat = value; }
		}

		/// <summary>
		/// Skrót używany do podpisu.
		/// </summary>
		public AlgorytmSkrotu Skrot
		{
			get
			{
				return xSkrot;
			}
			set { xSkrot = value; }
		}

		public AlgorytmKryptograficzny Algorytm
		{
			get
			{
				return xAlgorytm;
			}
			set { xAlgorytm = value; }
		}

		/// <summary>
		/// Rodzaj podpisu.
		/// </summary>
		public TypPodpisu RodzajPodpisu
		{
			get { return bTypPodpis; }
			set { bTypPodpis = value; }
		}

		/// <summary>
		/// PIN do certyfikatu.
		/// </summary>
		public SecureString PIN
		{
			get { return sPIN; }
			// The SecureString is stored by reference, so disposing it elsewhere also affects
			// these parameters.
			set { sPIN = value; }
		}

		/// <summary>
		/// Flaga określa czy ma być wyświetlane okienko z certyfikatami do wyboru czy nie.
		/// </summary>
		public Boolean TrybCichy
		{
			get { return bTrybCichy; }
			set { bTrybCichy = value; }
		}

		/// <summary>
		/// Ograniczenie we wniesku na temat liczby podpisów lub czasu na ostowienie podpisu
		/// </summary>
		public Ograniczenia Ograniczenia
		{
			get { return xOgraniczenia; }
			set { xOgraniczenia = value; }
		}
		#endregion
	}

	#endregion
}

namespace SYVAFEN.UZAL
{
	#region PolitykaWalidacjiPodpisu.cs

	/// <summary>
	/// Zawiera informacje na temat polityki weryfikacji podpisu.
	/// </summary>
	public class PolitykaWalidacjiPodpisu
	{
		TypPolityki typ;
		String sNazwaPolityki;

		#region Konstruktory

		public PolitykaWalidacjiPodpisu()
		{
			this.typ = TypPolityki.BRAK;
			this.sNazwaPolityki = null;
		}

		#endregion
	}

	#endregion
}

namespace SYVAFEN.UZAL
{
	#region RaportWeryfikacjiCertyfikatu.cs

	/// <summary>
	/// Raport z werifikacji certyfikatu.
	/// </summary>
	public class RaportWeryfikacjiCertyfikatu
	{

		private Wynik xWynikOperacji;
		private Wynik xWynikWalidacjiTSLMZ;
		private Wynik xWynikWalidacjiLancuch;

		private bool bWalidacjaTSL;
		private bool bWalidacjaLancuch;
		private Certyfikat xCertyfikat;
		private bool bObecnyNaTSL;
		private bool bObecnyWMZ;

		/// <summary>
		/// Wynik operacji weryfikacji.
		/// </summary>
		public Wynik WynikOperacji
		{
			get { return xWynikOperacji; }
			set
			{
				xWynikOperacji = value;
			}
		}

		/// <summary>
		/// Wynik operacji weryfikacji zaufania.
		/// </summary>
		public Wynik WynikWalidacjiTSLiMZ
		{
			get { return xWynikWalidacjiTSLMZ; }
			set { xWynikWalidacjiTSLMZ = value; }
		}

		/// <summary>
		/// Werydowany certyfikat.
		/// </summary>
		public Certyfikat WalidowanyCertyfikat
		{
			get { return xCertyfikat; }
			set { xCertyfikat = value; }
		}

		/// <summary>
		/// Wynik operacji weryfikacji poprawności łańcucha certyfikacji.
		/// </summary>
		public Wynik WynikWalidacjiLancuch
		{
			get { return xWynikWalidacjiLancuch; }
			set { xWynikWalidacjiLancuch = value; }
		}


		/// <summary>
		/// Właściwość wynik walidacji zwoca wynik walidacji ewentualnie któregoś składnika weryfujacego lub skłądnik.
		/// </summary>
		public Wynik OgolnyWynikWalidacji
		{
			get
			{
				// jeżeli byla walidacja TSL/MZ i nie powiodla sie zwracam wynik
				Wynik wynik = new Wynik();
				
				// A failed TSL/MZ check takes precedence over a failed chain check; a result is
				// looked at only when its flag says that check was run.
				if (this.WalidacjaTSL && !this.WynikWalidacjiTSLiMZ.Poprawny)
				{
					// The stored Wynik object itself is returned, not a copy, so changing it
					// changes the report.
					return this.WynikWalidacjiTSLiMZ;
				}

				// jezeli byla walidacja lancucha i nie powiodla sie zwracamy wynik
				if (this.WalidacjaLancuch && !this.WynikWalidacjiLancuch.Poprawny)
				{
					return this.WynikWalidacjiLancuch;
				}

				// brak błędów zwracamy wynik poprawny
				wynik.UstawPoprawny();
				return wynik;
			}

			}

		/// <summary>
		/// Flaga określa czy walidowany był certyfikat na TSL/MZ
		/// </summary>
		public bool WalidacjaTSL
		{
			get { return bWalidacjaTSL; }
			set { bWalidacjaTSL = value; }
		}

		/// <summary>
		/// Flaga określa czy walidowany był łańcuch certyfikacji.
		/// </summary>
		public bool WalidacjaLancuch
		{
			get { return bWalidacjaLancuch; }
			set { bWalidacjaLancuch = value; }

		}

		/// <summary>
		/// Flaga określa czy certyfikat znaleziony na TSL.
		/// </summary>
		public bool ObecnyNaTSL
		{
			get { return bObecnyNaTSL; }
			set { bObecnyNaTSL = value; }

		}

		/// <summary>
		/// Flaga określa czy certyfikat znaleziony w MZ.
		/// </summary>
		public bool ObecnyWMZ
		{
			get { return bObecnyWMZ; }
			set { bObecnyWMZ = value; }

		}

		//----------------------------------------------------------
		//   Konstruktory

		public RaportWeryfikacjiCertyfikatu()
		{
			Inicjuj();
		}

		//inicjalizator
		private void Inicjuj()
		{
			// All three results are created here so OgolnyWynikWalidacji can read Poprawny without
			// null checks, as long as no setter later stores null.
			this.xWynikOperacji = new Wynik();
			this.WynikWalidacjiTSLiMZ = new Wynik();
			this.WynikWalidacjiLancuch = new Wynik();

			// The operation starts as successful; only the UstawBladOperacji overloads turn it
			// into an error.
			UstawPoprawnyWynikOperacji();

			// Both checks start as not run, so OgolnyWynikWalidacji reports success until a flag
			// is set.
			this.WalidacjaTSL = false;
			this.WalidacjaLancuch = false;
		}

		public RaportWeryfikacjiCertyfikatu(Certyfikat certyfikat)
		{
			Inicjuj();
			this.xCertyfikat = certyfikat;
		}

		#region OBSŁUGA WYNIKU

		public void UstawTypCertyfikatu(TypCertyfikatu typ)
		{
			// Without a certificate the call does nothing; with one, it changes the shared
			// Certyfikat object, not a copy.
			if (xCertyfikat != null)
			{
				xCertyfikat.TypCertyfikatu = typ;
			}
		}

		public void UstawPoprawnyWynikOperacji()
		{
			// The setter accepts null, so the result is recreated before use; the same guard
			// appears in each UstawBladOperacji overload.
			if (this.xWynikOperacji == null)
			{
				this.xWynikOperacji = new Wynik();
			}

			this.xWynikOperacji.UstawPoprawny();
		}
		public void UstawBladOperacji(string przyczyna)
		{
			if (this.xWynikOperacji == null)
			{
				this.xWynikOperacji = new Wynik();
			}

			this.xWynikOperacji.UstawBlad(przyczyna);
		}

		public void UstawBladOperacji(string przyczyna, Exception ewyjatek)
		{
			if (this.xWynikOperacji == null)
			{
				this.xWynikOperacji = new Wynik();
			}

			this.xWynikOperacji.UstawBlad(przyczyna, ewyjatek);
		}

		public void UstawBladOperacji(string przyczyna, Exception ewyjatek, Exception ewyjatekwew)
		{
			if (this.xWynikOperacji == null)
			{
				this.xWynikOperacji = new Wynik();
			}

			this.xWynikOperacji.UstawBlad(przyczyna, ewyjatek, ewyjatekwew);
		}



		#endregion
	}

	#endregion
}

namespace SYVAFEN.UZAL
{
	#region RaportWeryfkacjiCRL.cs


	public class RaportWeryfikacjiListyCrl
	{
	}

	#endregion
}

namespace SYVAFEN.UZAL
{
	#region RaportWeryfikacjiPodpisu.cs
	/// <summary>
	/// Zawiera informacje o podpisie.
	/// </summary>
	public class RaportWeryfikacjiPodpisu
	{
		EDokument xDokumentZrodlowy;
		Certyfikat xCertyfikatPodpisu;
		Wynik xOgolnyWynikWeryfikacji;

		NGCryptSign.Signature xSignature;

		/// <summary>
		/// Ogólny wynik walidacji podpisu.
		/// </summary>
		public Wynik OgolnyWynikWeryfikacji
		{
			get { return xOgolnyWynikWeryfikacji; }
			set { xOgolnyWynikWeryfikacji = value; }
		}


		public Certyfikat CertyfikatPodpisu
		{
			get { return this.xCertyfikatPodpisu; }
			set { this.xCertyfikatPodpisu = value; }
		}

		public EDokument DokumentZrodlowy
		{
			get { return this.xDokumentZrodlowy; }
			set { this.xDokumentZrodlowy = value; }
		}

		public NGCryptSign.Signature Signature
		{
			get { return this.xSignature; }
			set { this.xSignature = value; }
		}
		
		/// <summary>
		/// Tworzy instancję obiektu.
		/// </summary>
		public RaportWeryfikacjiPodpisu()
		{
			// The overall result starts with the reason "Nie utworzono raportu." and stays so
			// until verification stores its own result.
			this.xOgolnyWynikWeryfikacji = new Wynik("Nie utworzono raportu.");
			// Each member starts as an empty object rather than null, so readers of the report can
			// dereference them directly.
			this.xCertyfikatPodpisu = new Certyfikat();
			this.xDokumentZrodlowy = new EDokument();
			this.Signature = new NGCryptSign.Signature();
		}
	}

	#endregion
}

namespace SYVAFEN.UZAL
{
	#region FileSelector.cs

	#region CertSelector

	public class CertSelector : UITypeEditor
	{

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without an edited instance, the base style is kept and the property grid shows no
			// button for the editor.
			if (context == null || context.Instance == null)
				return base.GetEditStyle(context);

			return UITypeEditorEditStyle.Modal;
		}


		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// With no context, instance or provider, the value is returned unchanged and no dialog
			// is shown.
			if (context == null || context.Instance == null || provider == null)
				return value;

			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			OpenFileDialog tofd = new OpenFileDialog();

			tofd.Filter = "Pliki certyfikatów (*.crt)|*.crt|" +
							"Pliki certyfikatów (*.cer)|*.cer|" +
							"Pliki certyfikatów (*.der)|*.der|" +
							"Wszystkie pliki (*.*)|*.*";

			// The dialog accepts a name that does not exist; loading it then fails and the value
			// stays as it was.
			tofd.CheckFileExists = false;

			// The cast requires a string or null; any other value type throws here.
			string sSciezkaDostepu = (string)value;

			using (tofd)
			{
				if (tofd.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// Whatever the variable name says, a successful load stores the
						// certificate's raw DER bytes as Base64, not the file path.
						X509Certificate2 cert = new X509Certificate2(tofd.FileName);

						if (cert != null)
						{
							sSciezkaDostepu = Convert.ToBase64String(cert.GetRawCertData());		
						}
					}
					catch
					{
					}
				}
			}

			// On cancel or failure this is the original value; on success it is the Base64 text of
			// the certificate.
			return sSciezkaDostepu;
		}

	}

	#endregion

	#region SPCCollectionEditor

	public class SPCCollectionEditor : CollectionEditor
	{

		public SPCCollectionEditor(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Only the window title changes; the rest of the standard collection form is kept.
		/// </summary>
		protected override CollectionForm CreateCollectionForm()
		{
			CollectionForm form = base.CreateCollectionForm();
			form.Text = "Edycja parametrów";
			return form;
		}

		protected override string GetDisplayText(object value)
		{

			return base.GetDisplayText(value);
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Returned regardless of context, so the grid always offers a drop-down for this
			// editor.
			return UITypeEditorEditStyle.DropDown;
		}
	}

	#endregion

	public class FileSelector : UITypeEditor
	{

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context == null || context.Instance == null)
				return base.GetEditStyle(context);

			return UITypeEditorEditStyle.Modal;
		}


		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Instance == null || provider == null)
				return value;

			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			// A save dialog is used so a file name can be entered even if it does not exist yet;
			// OverwritePrompt asks for confirmation when an existing file is picked.
			SaveFileDialog tofd = new SaveFileDialog();

			tofd.Filter = "Pliki bibliotek (*.dll)|*.dll|" +
							"Wszystkie pliki (*.*)|*.*";

			tofd.CheckFileExists = false;
			tofd.OverwritePrompt = true;

			string sSciezkaDostepu = (string)value;

			// File.Exists returns false for null or empty input, so an unset value also starts the
			// dialog at the root of drive C with no file name.
			if (File.Exists(sSciezkaDostepu) == false)
			{
				tofd.InitialDirectory = @"C:\";
				sSciezkaDostepu = null;
			}
			else
			{
				// For an existing file the dialog opens in that file's folder with the name
				// already filled in.
				tofd.InitialDirectory = Path.GetDirectoryName(sSciezkaDostepu);
			}

			tofd.FileName = sSciezkaDostepu;

			using (tofd)
			{
				if (tofd.ShowDialog() == DialogResult.OK)
				{
					sSciezkaDostepu = tofd.FileName;
				}
			}

			// On cancel this is the original path, or null when it did not point to an existing
			// file.
			return sSciezkaDostepu;
		}

	}

	public class FolderSelector : UITypeEditor
	{

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context == null || context.Instance == null)
				return base.GetEditStyle(context);

			return UITypeEditorEditStyle.Modal;
		}


		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Instance == null || provider == null)
				return value;

			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			FolderBrowserDialog tofd = new FolderBrowserDialog();

			tofd.Description = "Wybór folderu";

			tofd.ShowNewFolderButton = true;

			string sSciezkaDostepu = (string)value;

			// Directory.Exists returns false for null or empty input; in that case browsing starts
			// at My Computer with nothing selected.
			if (Directory.Exists(sSciezkaDostepu) == false)
			{
				tofd.RootFolder = System.Environment.SpecialFolder.MyComputer;
				sSciezkaDostepu = null;
			}

			tofd.SelectedPath = sSciezkaDostepu;

			using (tofd)
			{
				if (tofd.ShowDialog() == DialogResult.OK)
				{
					sSciezkaDostepu = tofd.SelectedPath;
				}
			}

			// On cancel this is the original folder, or null when it did not exist.
			return sSciezkaDostepu;
		}

	}
	#endregion
}
