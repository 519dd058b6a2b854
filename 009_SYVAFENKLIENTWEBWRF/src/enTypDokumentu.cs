namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Document type numbers are not contiguous and are not in declaration order. The values, not
    /// their positions, are what callers see.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-2D22-431D-A4B5-C3F72FF88499")]
    public enum enTypDokumentu
    {
        tdNieokreslony = 0,//* "Nieokreślony"*/
        tdAKP = 1,//* AKP"*/
        tdAKU = 2,//* AKU"*/
        tdBLPL = 3,//* BLPL"*/
        tdZUSDRA = 4,//* ZUSDRA*/
        tdZUSRCA = 5,//* ZUSRCA*/
        tdZUSRGA = 6,//* ZUSRGA"*/
        tdZUSRNA = 7,//* ZUSRNA"*/
        tdZUSRSA = 8,//* ZUSRSA"*/
        tdZUSRZA = 9,//* ZUSRZA"*/
        tdZUSZAA = 10,//* ZUSZAA*/
        tdZUSZBA = 11,//* ZUSZBA"*/
        tdZUSZCNA = 12,//* ZUSZCNA*/
        tdZUSZCZA = 13,//* ZUSZCZA*/
        tdZUSZFA = 14,//* ZUSZFA"*/
        tdZUSZIPA = 15,//* ZUSZIPA"*/
        tdZUSZIUA = 16,//* ZUSZIUA"*/
        tdZUSZPA = 17,//* ZUSZPA"*/
        tdZUSZUA = 18,//* ZUSZUA"*/
        tdZUSZWPA = 19,//* ZUSZWPA"*/
        tdZUSZWUA = 20,//* ZUSZWUA"*/
        tdZUSZZA = 21,//* ZUSZZA"*/
        tdDOKPL = 22,//* DOKPL"*/
        tdZUSIWA = 23,//* ZUSIWA"*/
        /// <summary>
        /// This group jumps to 125–130 and is declared before the A-version values 24–32.
        /// </summary>
        tdZUSZSWA = 125,//* ZUSZSWA"*/
        tdZUSOSW = 126,//* ZUSOSW"*/
        tdZUSRPA = 127,//* ZUSRPA"*/
        tdZUSRIA = 128,//* ZUSRIA"*/
        /// <summary>
        /// The trailing text matches tdZUSDRA, but the value is different: 129 against 4.
        /// </summary>
        tdZUSDRA2 = 129,//* ZUSDRA"*/
        tdZUSRCA2 = 130,//* ZUSRCA"*/
        tdZUSDRA_A = 24,//* ZUSDRA (wersja A)"*/
        tdZUSZAA_A = 25,//* ZUSZAA (wersja A)"*/
        tdZUSZCNA_A = 26,//* ZUSZCNA (wersja A)"*/
        tdZUSZCZA_A = 27,//* ZUSZCZA (wersja A)"*/
        tdZUSZFA_A = 28,//* ZUSZFA (wersja A)"*/
        tdZUSZPA_A = 29,//* ZUSZPA (wersja A)"*/
        tdZUSZUA_A = 30,//* ZUSZUA (wersja A)"*/
        tdZUSZWUA_A = 31,//* ZUSZWUA (wersja A)"*/
        tdZUSZZA_A = 32,//* ZUSZZA (wersja A)*/
        tdZUSZUA_B = 33,//* ZUSZUA (wersja B)*/
        tdZUSZZA_B = 34,//* ZUSZZA (wersja B)*/
        tdZUSDRA_B = 35,//* ZUSDRA (wersja B)*/
        tdZAMOWIENIE = 36,//* zamowienie"*/
        tdZUSZSWA_C = 37,//* ZUSZSWA (wersja C)"*/
        tdZUSIWA_C = 38,//* ZUSIWA (wersja C)"*/
        tdZUSDRA_C = 39,//* ZUSDRA (wersja C)"*/
        tdZUSRCA_C = 40,//* ZUSRCA (wersja C)"*/
        tdZUSRSA_C = 41,//* ZUSRSA (wersja C)"*/
        tdZUSRZA_C = 42,//* ZUSRZA (wersja C)"*/
        tdZUSZCNA_C = 43,//* ZUSZCNA (wersja C)"*/
        tdZUSZFA_C = 44,//* ZUSZFA (wersja C)"*/
        tdZUSZIPA_C = 45,//* ZUSZIPA (wersja C)"*/
        tdZUSZPA_C = 46,//* ZUSZPA (wersja C)"*/
        tdZUSZUA_C = 47,//* ZUSZUA (wersja C)"*/
        tdZUSZWPA_C = 48,//* ZUSZWPA (wersja C)"*/
        tdZUSZWUA_C = 49,//* ZUSZWUA (wersja C)"*/
        tdZUSZZA_C = 50,//* ZUSZZA (wersja C)"*/
        tdZAMOWIENIE_C = 51,//* zamowienie (wersja C)"*/
        tdAKP_C = 52,//* AKP (wersja C)"*/
        tdAKU_C = 53,//* AKU (wersja C)"*/
        tdDOKPL_C = 54,//* DOKPL (wersja C)"*/
        /// <summary>
        /// The version-D types use 637–654, so they do not follow version C at 55.
        /// </summary>
        tdZUSZSWA_D = 637,//* ZUSZSWA"*/
        tdZUSIWA_D = 638,//* ZUSIWA"*/
        tdZUSDRA_D = 639,//* ZUSDRA"*/
        tdZUSRCA_D = 640,//* ZUSRCA"*/
        tdZUSRSA_D = 641,//* ZUSRSA"*/
        tdZUSRZA_D = 642,//* ZUSRZA"*/
        tdZUSZCNA_D = 643,//* ZUSZCNA"*/
        tdZUSZFA_D = 644,//* ZUSZFA"*/
        tdZUSZIPA_D = 645,//* ZUSZIPA"*/
        tdZUSZPA_D = 646,//* ZUSZPA"*/
        tdZUSZUA_D = 647,//* ZUSZUA"*/
        tdZUSZWPA_D = 648,//* ZUSZWPA"*/
        tdZUSZWUA_D = 649,//* ZUSZWUA"*/
        tdZUSZZA_D = 650,//* ZUSZZA"*/
        tdZAMOWIENIE_D = 651,//* zamowienie"*/
        tdAKP_D = 652,//* AKP"*/
        tdAKU_D = 653,//* AKU"*/
        tdDOKPL_D = 654,//* DOKPL"*/
        /// <summary>
        /// DOKPL version A is 655, not in the 24–32 range of the other A versions.
        /// </summary>
        tdDOKPL_A = 655,//* DOKPL (wersja A)"*/
        /// <summary>
        /// The E, F and G values are sparse, from 704 to 1205. Never assume a fixed gap between
        /// versions.
        /// </summary>
        tdZUSDRA_E = 704,//* ZUSDRA (wersja E)"*/
        tdZUSZWUA_E = 720,//* ZUSZWUA (wersja E)"*/
        tdZUSOSW_E = 726,//* ZUSOSW (wersja E)"*/
        tdZUSRPA_E = 727,//* ZUSRPA (wersja E)"*/
        tdZUSRIA_E = 728,//* ZUSRIA (wersja E)"*/
        tdZUSDRA2_E = 729,//* ZUSDRA (wersja E)"*/
        tdZUSRCA2_E = 730,//* ZUSRCA (wersja E)"*/
        tdZUSDRA2_F = 829,//* ZUSDRA (wersja F)"*/
        tdZUSRCA2_F = 830,//* ZUSRCA (wersja F)"*/
        tdZUSRCA_E = 905,//* ZUSRCA (wersja E)"*/
        tdZUSZUA_E = 1018,//* ZUSZUA (wersja E)"*/
        tdZUSZZA_E = 1021,//* ZUSZZA (wersja E)"*/
        tdZUSDRA_F = 1104,//* ZUSDRA (wersja F)"*/
        tdZUSRCA_F = 1105,//* ZUSRCA (wersja F)"*/
        tdZUSDRA_G = 1204,//* ZUSDRA (wersja G)"*/
        tdZUSRCA_G = 1205,//* ZUSRCA (wersja G)"*/
    };
}
