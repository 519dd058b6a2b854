/*
 * Declares the managed entry points of UZAL: parameter setup, certificate and signature
 * verification, document signing, card start and stop, background TSL and CRL list updates,
 * hashing and ASiC detection. Results come back either as report or parameter-list objects, or as
 * a Wynik status with the data in ref or out arguments.
 */
using System;
using SYVAFEN.KSIZUS.CRL.Definicje;
using SYVAFEN.KSIZUS.Definicje;
using SYVAFEN.KSIZUS.Narzedzia;
using SYVAFEN.KSIZUS.TSL.Definicje;

namespace SYVAFEN.UZAL
{
    // Definicja interfejsu UZAL    
    public interface IUZAL
    {
        #region ------------------ UZAL pełny interfejs ------------------


        #region ------------------ PROCEDURY ------------------

        ListaParametrow UZAL_UstawParametry(ListaParametrow ListaParametry);

        /// <summary>
        /// Overload that takes the name of an XML file instead of a ready ListaParametrow.
        /// </summary>
        ListaParametrow UZAL_UstawParametry(string NazwaPlikuXML);

        ListaParametrow UZAL_UstawParametr(int Typ, object Wartosc);

        RaportWeryfikacjiCertyfikatu UZAL_WeryfikujCertyfikat(Certyfikat certyfikat);

        RaportWeryfikacjiCertyfikatu UZAL_WeryfikujCertyfikat(Certyfikat certyfikat, PolitykaWalidacjiCertyfikatu polityka);

        /// <summary>
        /// The komunikaty argument is optional and defaults to null.
        /// </summary>
        Wynik UZAL_StartAktListTSLCRL(IKomunikaty komunikaty = null);

        Wynik UZAL_StartAktListTSLCRL(ParametryAktualizacji parametry, IKomunikaty komunikaty = null);

        Wynik UZAL_StopAktListTSLCRL();

        /// <summary>
        /// The two flags choose whether the TSL lists, the CRL lists or both are stopped.
        /// </summary>
        Wynik UZAL_StopAktListTSLCRL(bool bListyTSL, bool bListyCRL);

        /// <summary>
        /// The signed document comes back through the ref argument; Wynik only reports the outcome.
        /// </summary>
        Wynik UZAL_PodpiszDokument(ParametryPodpisu parametry, EDokument dokument, ref EDokument podpisanydokument);

        Wynik UZAL_StartKarta();

        Wynik UZAL_StopKarta();

        RaportWeryfikacjiPodpisu UZAL_WeryfikujPodpis(EDokument podpisanydokument, FormatPodpisu format, PolitykaWalidacjiPodpisu polityka);

        RaportWeryfikacjiPodpisu UZAL_WeryfikujPodpis(EDokument podpisanydokument, FormatPodpisu format, PolitykaWalidacjiPodpisu polityka, Boolean bPodpisZewnetrzny, String dokumentzrodlowypodpisuzewnetrznego);

        ListaParametrow UZAL_PobierzParametryLokalne();

        ListaParametrow UZAL_PobierzParametryCentralne();

        Wynik UZAL_PokazOkno(ParametryOkna parametryOkna, ref Certyfikat certyfikat);

        Certyfikat UZAL_ParametryCertyfikatu(Certyfikat certyfikat);

        Wynik UZAL_RejestrujMagazynZaufania();

        /// <summary>
        /// Both overloads return the digest as a string through sHash; one hashes a byte array, the
        /// other a file named by its path.
        /// </summary>
        Wynik UZAL_DajSkrot(AlgorytmSkrotu sAlgorytm, byte[] pDane, out String sHash);

        Wynik UZAL_DajSkrot(AlgorytmSkrotu sAlgorytm, String sSciezkaDoPliku, out String sHash);

        Wynik UZAL_DodajZmienCDP(DaneCDP dane, Boolean bZachowajPlikKonfiguracji);

        Wynik UZAL_CzyASiC(EDokument podpisanydokument, out int iAsic);

        Wynik UZAL_UstawParametryZCentrali(ListaParametrow ListaParametryCentralne);

        #endregion ------------------ PROCEDURY ------------------

        #endregion ------------------ UZAL pełny interfejs ------------------
    }
}
