/*
 * Works out which contribution bases a declaration or settlement block fills, decides which bases
 * are allowed, limits their amounts and writes the results back. The constructor picks a wrapper
 * by the row's table name and records filled flags, amounts and null flags. The two scheme methods
 * set DopuszczalnePodstawy and score how well it matches the filled flags. UstalPrzekGornGrSkl
 * applies the dictionary limits to the Podstawa fields. UstalwWartoscPodstaw then zeroes
 * disallowed bases, writes them into the wrapper and m_wyniki, and hands them on.
 * PobierzSkladkiWejsciowe copies the current amounts into the OLD_ fields, so it captures input
 * values only when called before limiting and zeroing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.PARWYLICZEN;
using System.Globalization;

namespace SYVAFEN.WYLICZENIE
{
    public class CWyliczeniePodstaw : CBazaWzorow
    {
        /// <summary>
        /// Only the wrapper matching the constructor's table is created; the other two stay null.
        /// </summary>
        CDokDRA DRA;
        CBlokIIIRCA IIIRCA;
        CBlokIIIRZA IIIRZA;

        int SchematIndywidualny;
        public Decimal Podstawa_EMRE;
        /// <summary>
        /// Podstawa_EMRE feeds both index 0 and index 1 of the flag arrays; Chorobowa feeds index
        /// 2, Wypadkowa index 3 and Zdrowotna index 4.
        /// </summary>
        public Decimal Podstawa_Chorobowa;
        public Decimal Podstawa_Wypadkowa;
        public Decimal Podstawa_Zdrowotna;

        /// <summary>
        /// Copied from the wrapper; a MIN limit may raise a base of 0.1 or less only when its flag
        /// is set.
        /// </summary>
        Boolean null_Podstawa_EMRE;
        Boolean null_Podstawa_Chorobowa;
        Boolean null_Podstawa_Wypadkowa;
        Boolean null_Podstawa_Zdrowotna;

        private enum OgraniczeniaPodstaw
        {
            MIN_PODSTAWA,
            MIN_PODSTAWA_30,
            SR_PODSTAWA_60,
            ZASILEK_STALY,
            ZAS_STA_SWIAD_PIEL
        }

        /// <summary>
        /// Both arrays use the same index order. WypelnieniePodstaw starts all false and is only
        /// ever set to true.
        /// </summary>
        bool[] WypelnieniePodstaw = new bool[5];
        bool[] DopuszczalnePodstawy = new bool[5];

        /// <summary>
        /// Each value must have at least as many entries as DopuszczalnePodstawy, since it is
        /// indexed across that length.
        /// </summary>
        public Dictionary<string, bool[]> m_slownikPodlegan = new Dictionary<string, bool[]>();


        /// <param name="DokumentLubBlok">Dokument z listy dokumentów wejściowych</param>
        /// <param name="SchematIndywidualnyIn">jeżeli nie będzie takiej definicji, a format nie wskaże na SR (>0)
        /// wtedy DopuszczalnePodstawy będzie wyprowadzana słownika podpodstaw z Schematu Podlegania
        /// </param>
        public CWyliczeniePodstaw(DataRow DokumentLubBlok, int SchematIndywidualnyIn = 0)
        {
            SchematIndywidualny = SchematIndywidualnyIn;

            // The table names are checked separately. A row from any other table creates no
            // wrapper and leaves every flag false and every base 0.
            if (DokumentLubBlok.Table.TableName == "ZUSDRA")
            {
                DRA = new CDokDRA(DokumentLubBlok);
                SprawdzPodstawy(DRA);  
            }
            if (DokumentLubBlok.Table.TableName == "ZUSRCA_III")
            {
                IIIRCA = new CBlokIIIRCA(DokumentLubBlok);
                SprawdzPodstawy(IIIRCA);  
            }
            if (DokumentLubBlok.Table.TableName == "ZUSRZA_III")
            {
                IIIRZA = new CBlokIIIRZA(DokumentLubBlok);
                SprawdzPodstawy(IIIRZA); 
            }
        }


        /// <summary>
        /// The parameter hides the field of the same name. With a positive value, each allowed flag
        /// is true unless the matching PODLEGANIE text contains "N". The result counts positions
        /// where allowed and filled agree, whether both true or both false, and is -1 if any filled
        /// base is not allowed. Example: allowed T,T,T,F,T against filled T,T,F,F,T agree at four
        /// positions with no conflict, giving 4. A value of 0 or less returns -1 and leaves
        /// DopuszczalnePodstawy unchanged, so -1 alone does not tell the two cases apart.
        /// </summary>
        public int DopuszczalneSchematyPodlaeganiaSprIndywidualny(int SchematIndywidualny)
        {
            bool bWykryteOgrnaczeniaPodstaw = false;

            if (SchematIndywidualny > 0)
            {
                if (pWyliczenia.Kartoteka.EM_PODLEGANIE.IndexOf("N") >= 0)
                    DopuszczalnePodstawy[0] = false;
                else
                    DopuszczalnePodstawy[0] = true;

                if (pWyliczenia.Kartoteka.RE_PODLEGANIE.IndexOf("N") >= 0)
                    DopuszczalnePodstawy[1] = false;
                else
                    DopuszczalnePodstawy[1] = true;

                if (pWyliczenia.Kartoteka.CH_PODLEGANIE.IndexOf("N") >= 0)
                    DopuszczalnePodstawy[2] = false;
                else
                    DopuszczalnePodstawy[2] = true;

                if (pWyliczenia.Kartoteka.WY_PODLEGANIE.IndexOf("N") >= 0)
                    DopuszczalnePodstawy[3] = false;
                else
                    DopuszczalnePodstawy[3] = true;

                if (pWyliczenia.Kartoteka.ZD_PODLEGANIE.IndexOf("N") >= 0)
                    DopuszczalnePodstawy[4] = false;
                else
                    DopuszczalnePodstawy[4] = true;

                //Zwracanie wartośći -1 ze wględu na jednoznaczne wykrycie pomyłek  w wypełnieniu podstaw
                int i = 0;                
                for (int count = 0; count < DopuszczalnePodstawy.Length; count++)
                {
                    if (DopuszczalnePodstawy[count] == WypelnieniePodstaw[count])
                        i++;

                    if (!DopuszczalnePodstawy[count] && WypelnieniePodstaw[count])
                        bWykryteOgrnaczeniaPodstaw = true;
                }
                if (bWykryteOgrnaczeniaPodstaw)
                    return -1;
                else
                    return i;
            }
            else
                return -1;

        }


        /// <summary>
        /// Unlike the individual variant, a position scores only when it is both filled and
        /// allowed. An empty dictionary returns -1 and leaves DopuszczalnePodstawy unchanged.
        /// </summary>
        public int DopuszczalneSchematyPodlegania()
        {
            int nPrzyjetySchemat = -1;
            bool bWykryteOgrnaczeniaPodstaw = false;
            bool bOgraniczeniaPrzyjetego = false;

            foreach (bool[] item in m_slownikPodlegan.Values)
            {
                int i = 0;
                bWykryteOgrnaczeniaPodstaw = false;

                for (int count = 0; count < DopuszczalnePodstawy.Length; count++)
                {
                    if (item[count] == WypelnieniePodstaw[count] && WypelnieniePodstaw[count])
                        i++;

                    if (!item[count] && WypelnieniePodstaw[count])
                        bWykryteOgrnaczeniaPodstaw = true;
                }

                // The comparison is strict, so the first scheme in enumeration order wins a tie,
                // and the first scheme always replaces the -1 start. A higher-scoring scheme that
                // disallows a filled base beats a lower-scoring one without conflict, and the
                // method then returns -1.
                if (i > nPrzyjetySchemat)
                {
                    // The dictionary's array is assigned, not copied, so a later write into
                    // DopuszczalnePodstawy also changes that entry.
                    DopuszczalnePodstawy = item;
                    nPrzyjetySchemat = i;
                    bOgraniczeniaPrzyjetego = bWykryteOgrnaczeniaPodstaw;
                }
            }

            // This flag comes from the scheme that was chosen.
            if (bOgraniczeniaPrzyjetego)
                return -1;
            else
                return nPrzyjetySchemat;
        }

        /// <summary>
        /// Flags are set only for amounts above 0, so zero or negative amounts count as not filled.
        /// DRA_X_02 fills both index 0 and index 1 because one amount serves both. Returns 1 on
        /// every path.
        /// </summary>
        protected int SprawdzPodstawy(CDokDRA Dokument)
        {
            //Pobranie deklaracji
            if (Dokument.DRA_X_02 > 0)
                WypelnieniePodstaw[0] = true;
            if (Dokument.DRA_X_02 > 0)
                WypelnieniePodstaw[1] = true;
            if (Dokument.DRA_X_03 > 0)
                WypelnieniePodstaw[2] = true;
            if (Dokument.DRA_X_04 > 0)
                WypelnieniePodstaw[3] = true;
            if (Dokument.DRA_X_05 > 0)
                WypelnieniePodstaw[4] = true;

            Podstawa_EMRE = Dokument.DRA_X_02;
            Podstawa_Chorobowa = Dokument.DRA_X_03;
            Podstawa_Wypadkowa = Dokument.DRA_X_04;
            Podstawa_Zdrowotna = Dokument.DRA_X_05;

            null_Podstawa_EMRE = Dokument.null_X_02;
            null_Podstawa_Chorobowa = Dokument.null_X_03;
            null_Podstawa_Wypadkowa = Dokument.null_X_04;
            null_Podstawa_Zdrowotna = Dokument.null_X_05;

            return 1;
        }

        /// <summary>
        /// Same mapping for the settlement block: B_04 goes to indices 0 and 1, and B_05, B_06 and
        /// C_01 go to 2, 3 and 4.
        /// </summary>
        protected int SprawdzPodstawy(CBlokIIIRCA Dokument)
        {
            //Pobranie rozliczenia
            if (Dokument.B_04 > 0)
                WypelnieniePodstaw[0] = true;
            if (Dokument.B_04 > 0)
                WypelnieniePodstaw[1] = true;
            if (Dokument.B_05 > 0)
                WypelnieniePodstaw[2] = true;
            if (Dokument.B_06 > 0)
                WypelnieniePodstaw[3] = true;
            if (Dokument.C_01 > 0)
                WypelnieniePodstaw[4] = true;

            Podstawa_EMRE = Dokument.B_04;
            Podstawa_Chorobowa = Dokument.B_05;
            Podstawa_Wypadkowa = Dokument.B_06;
            Podstawa_Zdrowotna = Dokument.C_01;

            null_Podstawa_EMRE = Dokument.null_B_04;
            null_Podstawa_Chorobowa = Dokument.null_B_05;
            null_Podstawa_Wypadkowa = Dokument.null_B_06;
            null_Podstawa_Zdrowotna = Dokument.null_C_01;

            return 1;
        }

        /// <summary>
        /// Only the index 4 base is read. The other bases stay 0 with their null flags false.
        /// </summary>
        protected int SprawdzPodstawy(CBlokIIIRZA Dokument)
        {
            //Pobranie rozliczenia
            if (Dokument.B_02 > 0)
                WypelnieniePodstaw[4] = true;
            
            Podstawa_Zdrowotna = Dokument.B_02;
            null_Podstawa_Zdrowotna = Dokument.null_B_02;

            return 1;
        }


        /// <summary>
        /// The two old values filled from Podstawa_EMRE are equal by construction. Returns true on
        /// every path.
        /// </summary>
        public Boolean PobierzSkladkiWejsciowe()
        {
            OLD_PODSTAWA_CHOROBOWA    = Podstawa_Chorobowa;
            OLD_PODSTAWA_EMERYTALNA   = Podstawa_EMRE;
            OLD_PODSTAWA_RENTOWA      = Podstawa_EMRE;
            OLD_PODSTAWA_WYPADKOWA    = Podstawa_Wypadkowa;
            OLD_PODSTAWA_ZDROWOTNA    = Podstawa_Zdrowotna;
            
            return true;
        } // PobierzSkladkiWejsciowe


        /// <summary>
        /// Ograniczenie podstaw wymiaru składek do granic określonych w słownikach
        /// </summary>
        /// <param name="Slowniki">Z uwagi na to, że uzywamy w procedurze docelowych nazw zmiennej, potencjalnie konieczne
        /// będzie utworzenie tytylko na użytek weryfktracji instancji obiektu ParZSlownikow</param>
        public int UstalPrzekGornGrSkl(ParZSlownikow Slowniki)
        {
            // All four bases follow the same pattern. A block runs only when APLZASIL is "1" and
            // an OGRANICZ key is given. The text stored under that key is parsed with the
            // invariant culture, allowing only a decimal point, so a sign or thousands separator
            // makes the parse fail and leaves the percentage 0. The limit is WYSOKOSC times
            // OGRANICZ divided by 100; 5000 and 60 give 3000. A RODZAJ other than MAX or MIN
            // leaves the base unchanged.
            if (Slowniki.slU_Podstawy.EMRE_APLZASIL == "1" && Slowniki.slU_Podstawy.EMRE_OGRANICZ != null)
            {
                Decimal EMRE_OGRANICZ = 0;
                Decimal.TryParse(Slowniki.WartosciParametrow[Slowniki.slU_Podstawy.EMRE_OGRANICZ].ToString(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out EMRE_OGRANICZ);
                // A base above the limit is lowered to it. With a percentage of 0, any positive
                // base becomes 0.
                if (Slowniki.slU_Podstawy.EMRE_RODZAJ == "MAX" && Podstawa_EMRE > Slowniki.slU_Podstawy.EMRE_WYSOKOSC * EMRE_OGRANICZ * 0.01M)
                {
                    // ograniczenie górne podstawy
                    Podstawa_EMRE = Slowniki.slU_Podstawy.EMRE_WYSOKOSC * EMRE_OGRANICZ * 0.01M;
                    // else podstawa jest mniejsza, wszystko ok
                }

                // A base below the limit is raised only when it is above 0.1 or marked null. In
                // the example, 2500 becomes 3000, but a non-null 0 stays 0.
                if (Slowniki.slU_Podstawy.EMRE_RODZAJ == "MIN" && Podstawa_EMRE < Slowniki.slU_Podstawy.EMRE_WYSOKOSC * EMRE_OGRANICZ * 0.01M)
                {
                    // ograniczenie dolne podstawy
                    if (Podstawa_EMRE > 0.1M || null_Podstawa_EMRE)
                        Podstawa_EMRE = Slowniki.slU_Podstawy.EMRE_WYSOKOSC * EMRE_OGRANICZ * 0.01M;
                    // else podstawa jest wiekasza, wszystko ok
                }
            }


            if (Slowniki.slU_Podstawy.CH_APLZASIL == "1" && Slowniki.slU_Podstawy.CH_OGRANICZ != null)
            {

                Decimal CH_OGRANICZ = 0;
                String MainStreamText = "";
                // Only this branch looks the key up with TryGetValue, so a missing parameter
                // leaves the percentage 0. The other branches index the collection directly.
                if (Slowniki.WartosciParametrow.TryGetValue(Slowniki.slU_Podstawy.CH_OGRANICZ, out MainStreamText))
                {
                    Decimal.TryParse(MainStreamText, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out CH_OGRANICZ);
                }

                if (Slowniki.slU_Podstawy.CH_RODZAJ == "MAX" && Podstawa_Chorobowa > Slowniki.slU_Podstawy.CH_WYSOKOSC * CH_OGRANICZ * 0.01M)
                {
                    // ograniczenie górne podstawy
                    Podstawa_Chorobowa = Slowniki.slU_Podstawy.CH_WYSOKOSC * CH_OGRANICZ * 0.01M;

                    // else podstawa jest mniejsza, wszystko ok
                }

                if (Slowniki.slU_Podstawy.CH_RODZAJ == "MIN" && Podstawa_Chorobowa < (Slowniki.slU_Podstawy.CH_WYSOKOSC * CH_OGRANICZ * 0.01M))
                {
                    // ograniczenie dolne podstawy

                    if (Podstawa_Chorobowa > 0.1M || null_Podstawa_Chorobowa)
                        Podstawa_Chorobowa = Slowniki.slU_Podstawy.CH_WYSOKOSC * CH_OGRANICZ * 0.01M;


                    // else podstawa jest wiekasza, wszystko ok
                }
            }



            if (Slowniki.slU_Podstawy.WY_APLZASIL == "1" && Slowniki.slU_Podstawy.WY_OGRANICZ != null)
            {
                Decimal WY_OGRANICZ = 0;
                Decimal.TryParse(Slowniki.WartosciParametrow[Slowniki.slU_Podstawy.WY_OGRANICZ].ToString(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out WY_OGRANICZ);

                if (Slowniki.slU_Podstawy.WY_RODZAJ == "MAX" && Podstawa_Wypadkowa > Slowniki.slU_Podstawy.WY_WYSOKOSC * WY_OGRANICZ * 0.01M)
                {
                    // ograniczenie górne podstawy
                    Podstawa_Wypadkowa = Slowniki.slU_Podstawy.WY_WYSOKOSC * WY_OGRANICZ * 0.01M;

                    // else podstawa jest mniejsza, wszystko ok
                }

                if (Slowniki.slU_Podstawy.WY_RODZAJ == "MIN" && Podstawa_Wypadkowa < (Slowniki.slU_Podstawy.WY_WYSOKOSC * WY_OGRANICZ * 0.01M))
                {
                    // ograniczenie dolne podstawy
                    if (Podstawa_Wypadkowa > 0.1M || null_Podstawa_Wypadkowa)
                        Podstawa_Wypadkowa = Slowniki.slU_Podstawy.WY_WYSOKOSC * WY_OGRANICZ * 0.01M;



                    // else podstawa jest wiekasza, wszystko ok
                }
            }


            if (Slowniki.slU_Podstawy.ZD_APLZASIL == "1" && Slowniki.slU_Podstawy.ZD_OGRANICZ != null)
            {
                Decimal ZD_OGRANICZ = 0;
                Decimal.TryParse(Slowniki.WartosciParametrow[Slowniki.slU_Podstawy.ZD_OGRANICZ].ToString(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out ZD_OGRANICZ);

                if (Slowniki.slU_Podstawy.ZD_RODZAJ == "MAX" && Podstawa_Zdrowotna > Slowniki.slU_Podstawy.ZD_WYSOKOSC * ZD_OGRANICZ * 0.01M)
                {
                    // ograniczenie górne podstawy
                    Podstawa_Zdrowotna = Slowniki.slU_Podstawy.ZD_WYSOKOSC * ZD_OGRANICZ * 0.01M;

                    // else podstawa jest mniejsza, wszystko ok
                }

                if (Slowniki.slU_Podstawy.ZD_RODZAJ == "MIN" && Podstawa_Zdrowotna < (Slowniki.slU_Podstawy.ZD_WYSOKOSC * ZD_OGRANICZ * 0.01M))
                {
                    // ograniczenie dolne podstawy
                    if (Podstawa_Zdrowotna > 0.1M || null_Podstawa_Zdrowotna)
                        Podstawa_Zdrowotna = Slowniki.slU_Podstawy.ZD_WYSOKOSC * ZD_OGRANICZ * 0.01M;



                    // else podstawa jest wiekasza, wszystko ok
                }
            }

            // Returns -1 on every path; the outcome lives only in the Podstawa fields.
            return -1;
        }

        /// <summary>
        /// DokumentLubBlok must come from the same table as the constructor's row, because only
        /// that wrapper exists and the other two are null. Returns true on every path.
        /// </summary>
        public Boolean UstalwWartoscPodstaw(DataRow DokumentLubBlok)
        {

            //Dokumenty słownikowe oficjalnie przypisujemy, żeby nie sypała 1001                                
            if (DokumentLubBlok.Table.TableName == "ZUSDRA")
            {
                // Each test reads the wrapper's own value, which still holds the input because
                // write-back comes after. If either index 0 or index 1 is disallowed,
                // Podstawa_EMRE becomes 0. Example: DRA_X_03 = 4000 with index 2 disallowed gives
                // Podstawa_Chorobowa 0.
                if (DRA.DRA_X_02 > 0 && !DopuszczalnePodstawy[0]) Podstawa_EMRE = 0;
                if (DRA.DRA_X_02 > 0 && !DopuszczalnePodstawy[1]) Podstawa_EMRE = 0;
                if (DRA.DRA_X_03 > 0 && !DopuszczalnePodstawy[2]) Podstawa_Chorobowa = 0;
                if (DRA.DRA_X_04 > 0 && !DopuszczalnePodstawy[3]) Podstawa_Wypadkowa = 0;
                if (DRA.DRA_X_05 > 0 && !DopuszczalnePodstawy[4]) Podstawa_Zdrowotna = 0;
                //Sprawdzamy, czy konieczne jest nadpisanie wartości
                if (DRA.DRA_X_02 != Podstawa_EMRE) DRA.DRA_X_02 = Podstawa_EMRE;
                if (DRA.DRA_X_03 != Podstawa_Chorobowa) DRA.DRA_X_03 = Podstawa_Chorobowa;
                if (DRA.DRA_X_04 != Podstawa_Wypadkowa) DRA.DRA_X_04 = Podstawa_Wypadkowa;
                if (DRA.DRA_X_05 != Podstawa_Zdrowotna) DRA.DRA_X_05 = Podstawa_Zdrowotna;

                // The written-back values carry both the zeroing and any earlier limits. Keys are
                // added, not replaced, so m_wyniki must not hold them yet.
                m_wyniki.Add("X_2", DRA.DRA_X_02);
                m_wyniki.Add("X_3", DRA.DRA_X_03);
                m_wyniki.Add("X_4", DRA.DRA_X_04);
                m_wyniki.Add("X_5", DRA.DRA_X_05);
            }

            if (DokumentLubBlok.Table.TableName == "ZUSRCA_III")
            {
                // Same steps as the declaration branch, using the block's B_04, B_05, B_06 and
                // C_01.
                if (IIIRCA.B_04 > 0 && !DopuszczalnePodstawy[0]) Podstawa_EMRE = 0;
                if (IIIRCA.B_04 > 0 && !DopuszczalnePodstawy[1]) Podstawa_EMRE = 0;
                if (IIIRCA.B_05 > 0 && !DopuszczalnePodstawy[2]) Podstawa_Chorobowa = 0;
                if (IIIRCA.B_06 > 0 && !DopuszczalnePodstawy[3]) Podstawa_Wypadkowa = 0;
                if (IIIRCA.C_01 > 0 && !DopuszczalnePodstawy[4]) Podstawa_Zdrowotna = 0;
                //Sprawdzamy, czy konieczne jest nadpisanie wartości
                if (IIIRCA.B_04 != Podstawa_EMRE) IIIRCA.B_04 = Podstawa_EMRE;
                if (IIIRCA.B_05 != Podstawa_Chorobowa) IIIRCA.B_05 = Podstawa_Chorobowa;
                if (IIIRCA.B_06 != Podstawa_Wypadkowa) IIIRCA.B_06 = Podstawa_Wypadkowa;
                if (IIIRCA.C_01 != Podstawa_Zdrowotna) IIIRCA.C_01 = Podstawa_Zdrowotna;

                m_wyniki.Add("III_B_4", IIIRCA.B_04);
                m_wyniki.Add("III_B_5", IIIRCA.B_05);
                m_wyniki.Add("III_B_6", IIIRCA.B_06);
                m_wyniki.Add("III_C_1", IIIRCA.C_01);
            }

            if (DokumentLubBlok.Table.TableName == "ZUSRZA_III")
            {
                // For this block type only the index 4 flag decides whether B_02 is zeroed.
                if (IIIRZA.B_02 > 0 && !DopuszczalnePodstawy[4]) Podstawa_Zdrowotna = 0;
                //Sprawdzamy, czy konieczne jest nadpisanie wartości
                if (IIIRZA.B_02 != Podstawa_Zdrowotna) IIIRZA.B_02 = Podstawa_Zdrowotna;

                m_wyniki.Add("III_B_2", IIIRZA.B_02);
            }

            // Runs after all three table branches, so a row from another table reaches it without
            // adding entries to m_wyniki.
            PrzepiszZeSlownikaWynikow(DokumentLubBlok, false);
            return true;
        }

    }
}
