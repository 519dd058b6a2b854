namespace SYVAFEN.KLIENT.WEBWRF{

	/// <summary>
	/// <b>Typ bloku.</b>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-C3F72FF88500" )]
    public enum enTypBloku: int{

		/// <summary>
		/// These values cross the COM boundary as int. Renumbering or reusing one breaks callers
		/// that store the number, so add new members at the end.
		/// </summary>
		tbNieokreslony = 0, //* "Nieokreślony"*/
		tbADIP = 1, //* ADIP"*/
		tbADIU = 2, //* ADIU"*/
		tbADKB = 3, //* ADKB"*/
		tbADKP = 4, //* ADKP"*/
		tbADZA = 5, //* ADZA"*/
		tbAPDG = 6, //* APDG"*/
		tbASKPA = 7, //* ASKPA"*/
		tbASPL = 8, //* ASPL"*/
		tbASSPA = 9, //* ASSPA"*/
		tbASZP = 10, //* ASZP"*/
		/// <summary>
		/// This member has no tb prefix and has the same text label as tbAZMO. The two values are
		/// still distinct, 11 and 16.
		/// </summary>
		AZMO = 11,//* "AZMO"*/
		tbDNFZAKU = 12, //* DNFZAKU"*/
		tbAKRAKU = 13, //* AKRAKU"*/
		tbAZKAKU = 14, //* AZKAKU"*/
		tbAZMAKU = 15, //* AZMAKU"*/
		tbAZMO = 16, //* AZMO"*/
		tbDICERT = 17, //* DICERT"*/
		tbDNDAKP = 18, //* DNDAKP"*/
		tbDOCRA = 19, //* DOCRA"*/
		tbIORB = 20, //* IORB"*/
		tbOPZ = 21, //* OPZ"*/
		tbDNFZ = 22, //* "DNFZ"*/
		tbDADRA = 23, //* "DADRA"*/
		tbDAIP = 24, //* "DAIP"*/
		tbDAPL = 25, //* "DAPL"*/
		tbDAU = 26, //* "DAU"*/
		tbDDDU = 27, //* "DDDU"*/
		tbDDORCA = 28, //* "DDORCA"*/
		tbDDORNA = 29, //* "DDORNA"*/
		tbDDORSA = 30, //* "DDORSA"*/
		tbDDORZA = 31, //* "DDORZA"*/
		tbDDOURGA = 32, //* "DDOURGA"*/
		tbDEOZ = 33, //* "DEOZ"*/
		tbDEPL = 34, //* "DEPL"*/
		tbDIAKP = 35, //* "DIAKP"*/
		tbDIAKU = 36, //* "DIAKU"*/
		tbDIOP = 37, //* "DIOP"*/
		tbDIPL = 38, //* "DIPL"*/
		tbDOBR = 39, //* "DOBR"*/
        tbDOBU = 40, //* "DOBU"*/
		tbDOCRBA = 41, //* "DOCRBA"*/
		tbDODU = 42, //* "DODU"*/
		tbDOKC = 43, //* "DOKC"*/
		tbDOOU = 44, //* "DOOU"*/
		tbDORB = 45, //* "DORB"*/
		tbDORCA = 46, //* "DORCA"*/
		tbDORGA = 47, //* "DORGA"*/
		tbDORNA = 48, //* "DORNA"*/
		tbDORSA = 49, //* "DORSA"*/
		tbDORZA = 50, //* "DORZA"*/
		tbDOWL = 51, //* "DOWL"*/
		tbDOWP = 52, //* "DOWP"*/
		tbDOZCBA = 53, //* "DOZCBA"*/
		tbDOZIPA = 54, //* "DOZIPA"*/
		/// <summary>
		/// This entry and the next use the same value style as the rest. Only their trailing
		/// comments are unclosed.
		/// </summary>
		tbDOZIUA = 55,//* "DOZIUA*
		tbDOZPF = 56, //* "DOZPF*
		tbDOZUA = 57, //* "DOZUA"*/
		tbDOZWPA = 58, //* "DOZWPA"*/
		tbDOZWUA = 59, //* "DOZWUA"*/
		tbDOZZA = 60, //* "DOZZA"*/
		tbDPS = 61, //* "DPS"*/
		tbDRWD = 62, //* "DRWD"*/
		tbIDO1 = 63, //* "IDO1"*/
		tbIDOP = 64, //* "IDOP"*/
		tbINN7 = 65, //* "INN7"*/
		tbIODZ = 66, //* "IODZ"*/
		tbKKCHU = 67, //* "KKCHU"*/
		tbKNDK = 68, //* "KNDK"*/
		tbLSKD = 69, //* "LSKD"*/
		tbNSW = 70, //* "NSW"*/
		tbOPL1 = 71, //* "OPL1"*/
		tbOPL2 = 72, //* "OPL2"*/
		tbOPLR = 73, //* "OPLR"*/
		tbOPLS = 74, //* "OPLS"*/
		tbPPDB = 75, //* "PPDB"*/
		tbPPWP = 76, //* "PPWP"*/
		tbRBKPA = 77, //* "RBKPA"*/
		tbRCZUS = 78, //* "RCZUS"*/
		tbRIVDRA = 79, //* "RIVDRA"*/
		tbSTS = 80, //* "STS"*/
		tbTYUB = 81, //* "TYUB"*/
		tbTYUBZ = 82, //* "TYUBZ"*/
		tbWNOU = 83, //* "WNOU"*/
		tbWUBD = 84, //* "WUBD"*/
		tbZDRAV = 85, //* "ZDRAV"*/
		tbZSDRA = 86, //* "ZSDRA"*/
		tbZSDRAI = 87, //* "ZSDRAI"*/
		tbZWDRA = 88, //* "ZWDRA"*/
		tbADKRAP = 89, //* "ADKRAP"*/
		tbADPGAP = 90, //* "ADPGAP"*/
		tbADSAPAP = 91, //* "ADSAPAP"*/
		tbADZMAP = 92, //* "ADZMAP"*/
		tbADZMPAP = 93, //* "ADZMPAP"*/
		tbDCRAP = 94, //* "DCRAP"*/
		tbDEWPLP = 95, //* "DEWPLP"*/
		tbINDNPL = 96, //* "INDNPL"*/
		tbRCHPL = 97, //* "RCHPL"*/
		tbDOIWA = 98, //* "DOIWA";*/
		tbDOLUUW = 99, //* "DOLUUW"*/
		tbINNI = 100, //* "INNI";*/
		tbZDKRPS = 101, //* "ZDKRPS"*/
		
		/* nowe bloki w wersji C */
		tbC_ADIP = 102, //* "C_ADIP"
        tbC_ADKB = 103, //* "C_ADKB"
        tbC_ADKP = 104, //* "C_ADKP"
        tbC_ADKRAP = 105, //* "C_ADKRAP"
        tbC_ADSAPAP = 106, //* "C_ADSAPAP"
        tbC_ADZMAP = 107, //* "C_ADZMAP"
        tbC_ADZMPAP = 108, //* "C_ADZMPAP"
        tbC_DADRA = 109, //* "C_DADRA"
        tbC_DAIP = 110, //* "C_DAIP"
        tbC_DAU = 111, //* "C_DAU"
        tbC_DCRAP = 112, //* "C_DCRAP"
        tbC_DDDU = 113, //* "C_DDDU"
        tbC_DDORCA = 114, //* "C_DDORCA"
        tbC_DDORSA = 115, //* "C_DDORSA"
        tbC_DDORZA = 116, //* "C_DDORZA"
        tbC_DEOZ = 117, //* "C_DEOZ"
        tbC_DEPL = 118, //* "C_DEPL"
        tbC_DEWPLP = 119, //* "C_DEWPLP"
        tbC_DIPL = 120, //* "C_DIPL"
        tbC_DOBR = 121, //* "C_DOBR"
        tbC_DOBU = 122, //* "C_DOBU"
        tbC_DODU = 123, //* "C_DODU"
        tbC_DOIWA = 124, //* "C_DOIWA"
        tbC_DOLUUW = 125, //* "C_DOLUUW"
        tbC_DOOU = 126, //* "C_DOOU"
        tbC_DOPWSWOSCH = 127, //* "C_DOPWSWOSCH"
        tbC_DORB = 128, //* "C_DORB"
        tbC_DORCA = 129, //* "C_DORCA"
        tbC_DORG = 130, //* "C_DORG"
        tbC_DORSA = 131, //* "C_DORSA"
        tbC_DORZA = 132, //* "C_DORZA"
        tbC_DOWL = 133, //* "C_DOWL"
        tbC_DOWP = 134, //* "C_DOWP"
        tbC_DOZCBA = 135, //* "C_DOZCBA"
        tbC_DOZIPA = 136, //* "C_DOZIPA"
        tbC_DOZPF = 137, //* "C_DOZPF"
        tbC_DOZUA = 138, //* "C_DOZUA"
        tbC_DOZWPA = 139, //* "C_DOZWPA"
        tbC_DOZWUA = 140, //* "C_DOZWUA"
        tbC_DOZZA = 141, //* "C_DOZZA"
        tbC_INNI = 142, //* "C_INNI"
        tbC_IODZ = 143, //* "C_IODZ"
        tbC_NSW = 144, //* "C_NSW"
        tbC_OPL1 = 145, //* "C_OPL1"
        tbC_OPL2 = 146, //* "C_OPL2"
        tbC_OPLR = 147, //* "C_OPLR"
        tbC_OPLS = 148, //* "C_OPLS"
        tbC_PPDB = 149, //* "C_PPDB"
        tbC_RIVDRA = 150, //* "C_RIVDRA"
        tbC_STS = 151, //* "C_STS"
        tbC_TYUB = 152, //* "C_TYUB"
        tbC_TYUBZ = 153, //* "C_TYUBZ"
        tbC_WUBD = 154, //* "C_WUBD"
        tbC_ZDKRPS = 155, //* "C_ZDKRPS"
        tbC_ZDRAV = 156, //* "C_ZDRAV"
        tbC_ZESKLFPOM = 157, //* "C_ZESKLFPOM"
        tbC_ZSDRA = 158, //* "C_ZSDRA"
        tbC_ZSDRAI = 159, //* "C_ZSDRAI"
        tbC_ZWDRA = 160, //* "C_ZWDRA"
        tbC_AKUBlw = 161, //* "C_AKUBlw"

		/* nowe bloki w wersji D */
		tbD_ADIP = 162, //* "D_ADIP"
        tbD_ADKB = 163, //* "D_ADKB"
        tbD_ADKP = 164, //* "D_ADKP"
        tbD_ADKRAP = 165, //* "D_ADKRAP"
        tbD_ADSAPAP = 166, //* "D_ADSAPAP"
        tbD_ADZMAP = 167, //* "D_ADZMAP"
        tbD_ADZMPAP = 168, //* "D_ADZMPAP"
        tbD_DADRA = 169, //* "D_DADRA"
        tbD_DAIP = 170, //* "D_DAIP"
        tbD_DAU = 171, //* "D_DAU"
        tbD_DCRAP = 172, //* "D_DCRAP"
        tbD_DDDU = 173, //* "D_DDDU"
        tbD_DDORCA = 174, //* "D_DDORCA"
        tbD_DDORSA = 175, //* "D_DDORSA"
        tbD_DDORZA = 176, //* "D_DDORZA"
        tbD_DEOZ = 177, //* "D_DEOZ"
        tbD_DEPL = 178, //* "D_DEPL"
        tbD_DEWPLP = 179, //* "D_DEWPLP"
        tbD_DIPL = 180, //* "D_DIPL"
        tbD_DOBR = 181, //* "D_DOBR"
        tbD_DOBU = 182, //* "D_DOBU"
        tbD_DODU = 183, //* "D_DODU"
        tbD_DOIWA = 184, //* "D_DOIWA"
        tbD_DOLUUW = 185, //* "D_DOLUUW"
        tbD_DOOU = 186, //* "D_DOOU"
        tbD_DOPWSWOSCH = 187, //* "D_DOPWSWOSCH"
        tbD_DORB = 188, //* "D_DORB"
        tbD_DORCA = 189, //* "D_DORCA"
        tbD_DORG = 190, //* "D_DORG"
        tbD_DORSA = 191, //* "D_DORSA"
        tbD_DORZA = 192, //* "D_DORZA"
        tbD_DOWL = 193, //* "D_DOWL"
        tbD_DOWP = 194, //* "D_DOWP"
        tbD_DOZCBA = 195, //* "D_DOZCBA"
        tbD_DOZIPA = 196, //* "D_DOZIPA"
        tbD_DOZPF = 197, //* "D_DOZPF"
        tbD_DOZUA = 198, //* "D_DOZUA"
        tbD_DOZWPA = 199, //* "D_DOZWPA"
        tbD_DOZWUA = 200, //* "D_DOZWUA"
        tbD_DOZZA = 201, //* "D_DOZZA"
        tbD_INNI = 202, //* "D_INNI"
        tbD_IODZ = 203, //* "D_IODZ"
        tbD_NSW = 204, //* "D_NSW"
        tbD_OPL1 = 205, //* "D_OPL1"
        tbD_OPL2 = 206, //* "D_OPL2"
        tbD_OPLR = 207, //* "D_OPLR"
        tbD_OPLS = 208, //* "D_OPLS"
        tbD_PPDB = 209, //* "D_PPDB"
        tbD_RIVDRA = 210, //* "D_RIVDRA"
        tbD_STS = 211, //* "D_STS"
        tbD_TYUB = 212, //* "D_TYUB"
        tbD_TYUBZ = 213, //* "D_TYUBZ"
        tbD_WUBD = 214, //* "D_WUBD"
        tbD_ZDKRPS = 215, //* "D_ZDKRPS"
        tbD_ZDRAV = 216, //* "D_ZDRAV"
        tbD_ZESKLFPOM = 217, //* "D_ZESKLFPOM"
        tbD_ZSDRA = 218, //* "D_ZSDRA"
        tbD_ZSDRAI = 219, //* "D_ZSDRAI"
        tbD_ZWDRA = 220, //* "D_ZWDRA"
        tbD_AKUBlw = 221, //* "D_AKUBlw"
        tbA_RCZUS = 222, //* "A_RCZUS"
        tbA_PPWP = 223, //* "A_PPWP"
        tbA_DPS = 224, //* "A_DPS"
        tbNRS = 225, //* "NRS"

		/* nowe bloki w wersji E */
		tbE_RIXDRA = 226,	//* "E_RIXDRA"
        tbE_OPS = 227,		//* "E_OPS"
        tbE_RWSP = 228,		//* "E_RWSP"
		tbRPA_E_I = 229,	//* "RPA_E_I"
		tbRPA_E_II = 230,	//* "RPA_E_II"
		tbRPA_E_III = 231,	//* "RPA_E_III"
		tbRPA_E_IV = 232,	//* "RPA_E_IV"
		tbRIA_E_I = 233,	//* "RIA_E_I"
		tbRIA_E_II = 234,	//* "RIA_E_II"
		tbRIA_E_III = 235,	//* "RIA_E_III"
		tbRIA_E_IV = 236,	//* "RIA_E_IV"
		tbRIA_E_V = 237,	//* "RIA_E_V"
		tbRIA_E_VI = 238,	//* "RIA_E_VI"
		tbRIA_E_VII = 239,	//* "RIA_E_VII" 
		tbRIA_E_VIII = 240,	//* "RIA_E_VIII"
		tbRIA_E_IX = 241,	//* "RIA_E_IX"
		tbRIA_E_X = 242,	//* "RIA_E_X"
		tbRIA_E_XI = 243,	//* "RIA_E_XI"
		tbRIA_E_XII = 244,  //* "RIA_E_XII"
        tbDRR2_E_I = 245,   //* "DRR2_E_I"
        tbDRR2_E_III = 246, //* "DRR2_E_III"
        tbDRR2_F_III = 247, //* "DRR2_F_III"
        tbDRR2_F_IV = 248,  //* "DRR2_F_IV"
        tbRCA_E_III = 249,  //* "RCA_E_III"
        tbE_TYUBZ = 250,    //* "E_TYUBZ"
        tbE_IODZ = 251,		//* "E_IODZ"
        tbF_ZDR = 252,      //* "F_ZDR"
        tbF_ZDRR = 253,     //* "F_ZDRR"
        tbRCA_F_III = 254,  //* "RCA_F_III"
        tbG_ZDRR = 255,     //* "G_ZDRR"
        /// <summary>
        /// 256 is the highest value.
        /// </summary>
        tbRCA_G_III = 256   //* "RCA_G_III"
    };
}
