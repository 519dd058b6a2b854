/*
 * Defines the COM face of UZAL: a dual interface with a fixed identifier and numbered dispatch
 * members, plus plain enumerations that callers exchange as integers. Unlike the managed
 * interface, 47 of the 49 members return a Boolean and hand data back through out parameters, so a
 * script or native client can call them by DispId alone. The certificate getters take no
 * certificate argument, so they read whatever the implementation holds from an earlier call.
 */
using System;
using System.Runtime.InteropServices;

namespace SYVAFEN.UZAL
{
    #region ------------------ INTERFEJSY --------------------------
    /// <summary>
    /// Dual lets clients bind early through the vtable or late through IDispatch; the Guid is the
    /// interface identity that registered clients rely on, so changing it breaks them.
    /// </summary>
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("70D2521B-C561-41CC-8637-EA059F981B10")]
    public interface IUZALCOM
    {
        /// <summary>
        /// Late-bound callers invoke members by DispId, so each number must stay unique and
        /// unchanged; COM has no overloading, which is why every C# overload below carries its own
        /// number.
        /// </summary>
        [DispId(1)]
        Boolean UZAL_UstawParametry(String NazwaPlikuXML);

        [DispId(2)]
        Boolean UZAL_UstawParametrySpc(Boolean bUzyj, String AdresProxy, Int32 nPort, String Uzytkownik, String Haslo, String FolderTSL, String FolderCRL);

        [DispId(3)]
        String UZAL_OstatniKomunikatBladu();

        [DispId(4)]
        Boolean UZAL_UstawCertyfikat(String OdciskKlucza, Magazyn magazyn);

        /// <summary>
        /// Same name as DispId 4 but takes certificate bytes instead of a string; only the DispId
        /// tells the two apart for late-bound callers.
        /// </summary>
        [DispId(5)]
        Boolean UZAL_UstawCertyfikat(Byte[] byDaneCertyfikatu, Magazyn magazyn);

        [DispId(6)]
        Boolean UZAL_Podpisz(String NazwaPlikuDokumentu, String NazwaPlikuPodpisu, FormatPodpisu format, Boolean bTrybCichy, String sPIN);

        [DispId(7)]
        Boolean UZAL_Weryfikuj(String sSciezkaDoPodpisanegoPliku, FormatPodpisu format);

        [DispId(8)]
        Boolean UZAL_Weryfikuj(String sSciezkaDoPodpisanegoPliku, FormatPodpisu format, Boolean bPodpisZewnetrzny, String sSciezkaDoPlikuzDanymi);

        [DispId(9)]
        Boolean UZAL_WeryfikujCertyfikat();

        [DispId(10)]
        Boolean UZAL_WeryfikujCertyfikat(TrybWeryfikacjiCertyfikatu tryb, Boolean bSprawdzCRL, Boolean bSprawdzOCSP);

        /// <summary>
        /// The buffer and its length come back as separate out values, the length as a 64-bit
        /// integer.
        /// </summary>
        [DispId(11)]
        Boolean UZAL_ZapiszDokumentZrodlowy(out Byte[] bufor, out Int64 dlugosc);

        [DispId(12)]
        Boolean UZAL_ZapiszDokumentZrodlowy(String sSciezka);

        [DispId(13)]
        Boolean UZAL_PokazOkno(TypOkna typ, out Boolean bUzycieAnuluj);

        [DispId(14)]
        Boolean UZAL_RejestrujCertyfikatZUSzSieci(String sAdres);

        [DispId(15)]
        Boolean UZAL_CertyfikatDajOdciskKlucza(out String sOdcisk);

        [DispId(16)]
        Boolean UZAL_CertyfikatDajTemat(out String sTemat);

        [DispId(17)]
        Boolean UZAL_CertyfikatDajWystawca(out String sWystawca);

        [DispId(18)]
        Boolean UZAL_CertyfikatDajNumerSeryjny(out String sNumer);

        [DispId(19)]
        Boolean UZAL_DajSkrot(AlgorytmSkrotu sAlgorytm, Byte[] pDane, out String sHash);

        [DispId(20)]
        Boolean UZAL_DajSkrot(AlgorytmSkrotu sAlgorytm, String sSciezkaDoPliku, out String sHash);

        /// <summary>
        /// DispIds 21 and 22 drop the AlgorytmSkrotu argument of 19 and 20, so the implementation
        /// picks the algorithm.
        /// </summary>
        [DispId(21)]
        Boolean UZAL_DajSkrot(Byte[] pDane, out String sHash);

        [DispId(22)]
        Boolean UZAL_DajSkrot(String sSciezkaDoPliku, out String sHash);

        [DispId(23)]
        Boolean UZAL_RejestrujMagazynZaufania();

        [DispId(24)]
        Boolean UZAL_DajDozwoloneFormatyPodpisu(String NazwaSystemu, out String Wartosc);

        [DispId(25)]
        Boolean UZAL_CertyfikatDajCDPy(out String sROOT, out String sCA);

        [DispId(26)]
        Boolean UZAL_IleCDP(out Int32 Ile);

        [DispId(27)]
        Boolean UZAL_DajCDP(Int32 iIndeks, out String sAdres, out String sNazwaMagazynu);

        /// <summary>
        /// Returns nothing, unlike the Boolean members, and takes a native window handle as an
        /// IntPtr.
        /// </summary>
        [DispId(28)]
        void UZAL_UstawUchwytOknaRodzica(IntPtr hUchwyt);

        [DispId(29)]
        Boolean UZAL_CertyfikatKluczWazny(Int32 iIleDk, out Int32 iStan);

        [DispId(30)]
        Boolean UZAL_AktualizacjaTSL(String sFiltr);

        [DispId(31)]
        Boolean UZAL_CertyfikatDajTematCN(out String sTemat);

        [DispId(32)]
        Boolean UZAL_CertyfikatDajWystawcaCN(out String sWystawca);

        [DispId(33)]
        Boolean UZAL_CertyfikatDajDataOd(String sFiltr, out String sData);

        [DispId(34)]
        Boolean UZAL_CertyfikatDajDataDo(String sFiltr, out String sData);

        [DispId(35)]
        Boolean UZAL_CertyfikatIleDniWaznosciKlucza(out Int32 iIle);

        [DispId(36)]
        Boolean UZAL_CzyASiC(String sSciezkaDoPodpisanegoPliku, out Int32 iTyp);

        [DispId(37)]
        Boolean UZAL_Podpisz(String NazwaPlikuDokumentu, String NazwaPlikuPodpisu, String NazwaSystemu, Boolean bTrybCichy, String sPIN);

        [DispId(38)]
        Boolean UZAL_CertyfikatDajBufor(out Byte[] Dane, out Int64 Rozmiar);

        [DispId(39)]
        Boolean UZAL_Weryfikuj(String NazwaSystemu, String sSciezkaDoPodpisanegoPliku, Boolean bStare);

        [DispId(40)]
        Boolean UZAL_Weryfikuj(Byte[] Dane, FormatPodpisu format, Boolean bPodpisZewnetrzny, String sSciezkaDoPlikuzDanymi);

        [DispId(41)]
        Boolean UZAL_Weryfikuj(String NazwaSystemu, Byte[] sDane, Boolean bStare);

        [DispId(42)]
        Boolean UZAL_UstawCertyfikatNaBazieCN(String NazwaCN, Magazyn magazyn);

        [DispId(43)]
        Boolean UZAL_AktualizujCRLe();

        [DispId(44)]
        Boolean UZAL_UstawParametryZCentrali(String SciezkaDoPliku);

        [DispId(45)]
        Boolean UZAL_UstawAdresEUTSL(String AdresListyEUTSL);

        /// <summary>
        /// The blank line below does not detach the attribute; DispId 46 still applies to the next
        /// member.
        /// </summary>
        [DispId(46)]

        Boolean UZAL_ZachowajParametryLokalne();

        [DispId(47)]
        Boolean UZAL_DajDaneMetodyPodpisu(out Int32 TypMetodyPodpisu, out String EtykietaMetody, out String NazwaMetody, String Nazwa);

        [DispId(48)]
        Boolean UZAL_UstaweMetodePodpisu(String Nazwa);

        [DispId(49)]
        Boolean UZAL_DajTypMetodyPodpisu(out Int32 TypMetodyPodpisu, String NazwaMetody);
    }

    // zwykłe enumeratory
    public enum Magazyn : int
    {
        /// <summary>
        /// No explicit values, so members number from 0 in order (ROOT 0 to BRAK 4); COM callers
        /// see only these integers, so inserting or reordering members changes their meaning.
        /// </summary>
        ROOT,
        CA,
        UZYTKOWNIKA,
        DRAMERO,
        BRAK
    };

    public enum TrybWeryfikacjiCertyfikatu : int
    {
        /// <summary>
        /// Values 0 to 4 in declaration order, as in every enum in this file.
        /// </summary>
        W_OPARCIU_O_TSL,
        W_OPARCIU_O_LANCUCH,
        W_OPARCIU_O_TSL_I_LANCUCH,
        W_OPARCIU_O_MZBEZTSL,
        W_OPARCIU_O_MZBEZTSL_I_LANCUCH
    };

    public enum TypCertyfikatu : int
    {
        KWALIFIKOWANY,
        NIEKWALIFIKOWANY,
        NIEZNANY
    };

    public enum TrybObslugi : int
    {
        /// <summary>
        /// BRAK is 4 here as in Magazyn but 2 in TypDanych; each enum counts on its own, so equal
        /// names do not share values.
        /// </summary>
        SCIEZKA,
        STRUMIEN,
        BUFOR,
        XMLDOKUMENT,
        BRAK
    };

    public enum TrybAktualizacjiTSL : int
    {
        WSZYSTKIE,
        WSKAZANE,
        NIE_AKTUALIZUJ
    };

    public enum TypDanych : int
    {
        XML,
        BINARNY,
        BRAK
    }
    #endregion ------------------ INTERFEJSY --------------------------

}
