/*
 * Computes a contribution amount for one settlement block from its declared base, then writes the
 * rounded results back into the block's B fields. Wyliczenie_bloku_RZA picks a result key from the
 * financing code and stores base times two factors in m_wyniki. SprawdzUbezpieczenieZdrowotne then
 * adjusts or drops that amount according to the reduction setting. ZapiszWyniki pads every
 * expected key and copies rounded values into B_02 to B_06. f_WRFZUSRZA_Wylicz runs this and then
 * the sums. f_WRFZUSRZA_Weryfikuj runs it and compares each field with its old value, so the
 * compared fields hold computed values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SYVAFEN.PARWYLICZEN;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.STALEWERYFIKACJI;

namespace SYVAFEN.WYLICZENIE
{
    /// <summary>
    /// m_wyniki, pWyliczenia, the B_ and null_B_ fields and the rounding and saving helpers used
    /// here are not declared in this class.
    /// </summary>
    public class CWyliczeniaRZA : CBazaWyliczenRZA
    {
        /// <summary>
        /// Being private, it leaves no way to build an instance without a source row.
        /// </summary>
        private CWyliczeniaRZA() { }
        /// <summary>
        /// The row is kept in sp_RapBlw so that ZapiszWyniki can read unmatched amounts from it.
        /// Parameters are applied only when given; with null they are not applied here, yet
        /// Wyliczenie_bloku_RZA reads pWyliczenia.
        /// </summary>
        public CWyliczeniaRZA(DataRow pInBlok, ParametryWyliczenia pWyliczen = null)
            : base(ref pInBlok, pWyliczen)
        {
            sp_RapBlw = pInBlok;

            if (pWyliczen != null)
                ParametryWyliczen(pWyliczen);
        }


        /// <summary>
        /// Returns true on every path; the real output is m_wyniki and the B fields rewritten by
        /// ZapiszWyniki.
        /// </summary>
        protected Boolean Wyliczenie_bloku_RZA()
        {
            String KwotaNaZdrowotne = "";
            Decimal podstawaZdrowotne = 0;

            podstawaZdrowotne = B_02;

            // ToUpper makes the match case-insensitive. A code outside these four leaves the key
            // empty, so no amount is calculated.
            switch (ZD_KOD_ZR_FINAN_1.ToUpper())
            {
                case "PU":
                    KwotaNaZdrowotne = "III_B_5";
                    break;
                case "PP":
                    KwotaNaZdrowotne = "III_B_3";
                    break;
                case "BP":
                    KwotaNaZdrowotne = "III_B_4";
                    break;
                case "FK":
                    KwotaNaZdrowotne = "III_B_6";
                    break;
            }


            // Clearing first stops amounts left from an earlier call on the same instance from
            // surviving into this one.
            m_wyniki.Clear();

            // Only kind "U" produces an amount; for any other kind m_wyniki is still empty when
            // ZapiszWyniki runs.
            if (pWyliczenia.RODZAJ == "U")
            {
                if (KwotaNaZdrowotne != "")
                {
                    // Example: B_02 = 1000, ZD_PROC_SKL_1 = 1 and ZD_PROC_SKL = 0.09 store 90,
                    // unrounded until ZapiszWyniki. Decimal.Parse throws FormatException when
                    // ZD_PROC_SKL_1 does not read as a number.
                    m_wyniki.Add(KwotaNaZdrowotne, podstawaZdrowotne * Decimal.Parse(ZD_PROC_SKL_1.ToString()) * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                    SprawdzUbezpieczenieZdrowotne(KwotaNaZdrowotne);
                }
            }

            // Runs even when nothing was calculated, so the B fields are rewritten from whatever
            // m_wyniki then holds.
            ZapiszWyniki();

            return true;
        }



        /// <summary>
        ///Wysokość zarówno podstaw wymiaru składek, jak i wyliczonych na ich podstawie
        ///kwot składek na ubezpieczenia zdrowotne powinna być zgodna z informacjami zawartymi w częściach
        ///A i B deklaracji oraz częściach A, B i C dokumentów rozliczeniowych, 
        ///z uwzględnieniem zasad obniżania składki na ubezpieczenia zdrowotne.
        ///Przedstawione w punkcie III.1. (tabela nr 3) zasady obniżania składki na ubezpieczenia zdrowotne dotyczą
        ///zasad obniżania rozliczonej składki w stosunku do jednego zgłoszenia rozliczanego w ramach jednego DRAMERO RZA.
        ///W przypadku, gdy wysokość remuneracji osoby obowiązkowo ubezpieczonej rocznie nie przekroczyła
        ///wysokości zadeklarowanej podstawy obniżenia składki na ubezpieczenia zdrowotne, rozliczona za dany
        ///rok składka nie podlega obniżeniu.
        /// </summary>
        /// <param name="KwotaNaZdrowotne">Kwota na zdrowotne</param>
        /// <returns></returns>
        private Boolean SprawdzUbezpieczenieZdrowotne(string KwotaNaZdrowotne)
        {
            // The three OBNIZENIE blocks below are separate ifs, but only one value can match, so
            // at most one applies.
            if (m_wyniki[KwotaNaZdrowotne] == null) return false;
            decimal KwotaZdrowotne = (decimal)m_wyniki[KwotaNaZdrowotne];


            // Mode "T" caps the amount at the declared field when the field is smaller and not
            // null. For example, a calculated 90 with B_03 = 80 leaves 80. Removing before adding
            // keeps Add from meeting a key that is already present.
            if (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE == "T")
            {
                //Nadpisuję wyliczoną wartość w weryfikacji skoro taka sama będzie w reszcie
                switch (KwotaNaZdrowotne)
                {
                    case ("III_B_3"):
                        if (KwotaZdrowotne > B_03 && !null_B_03)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, B_03);
                        }
                        break;
                    case ("III_B_4"):
                        if (KwotaZdrowotne > B_04 && !null_B_04)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, B_04);
                        }
                        break;
                    case ("III_B_5"):
                        if (KwotaZdrowotne > B_05 && !null_B_05)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, B_05);
                        }
                        break;
                    case ("III_B_6"):
                        if (KwotaZdrowotne > B_06 && !null_B_06)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, B_06);
                        }
                        break;
                }

            }

            // Mode "0" takes the declared value when it equals the calculation or is an explicit
            // zero. A declared 0 therefore turns a calculated 90 into 0; otherwise the calculated
            // amount stays.
            if (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE == "0")
            {
                switch (KwotaNaZdrowotne)
                {
                    case ("III_B_3"):
                        if (KwotaZdrowotne == B_03 ||
                           (B_03 == 0 && !null_B_03))
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, B_03);
                        }
                        break;
                    case ("III_B_4"):
                        if (KwotaZdrowotne == B_04 ||
                           (B_04 == 0 && !null_B_04))
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, B_04);
                        }
                        break;
                    case ("III_B_5"):
                        if (KwotaZdrowotne == B_05 ||
                           (B_05 == 0 && !null_B_05))
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, B_05);
                        }
                        break;
                    case ("III_B_6"):
                        if (KwotaZdrowotne == B_06 ||
                           (B_06 == 0 && !null_B_06))
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, B_06);
                        }
                        break;
                }

            }

            // Mode "Z" removes the entry when the declared field is an explicit zero, and
            // otherwise sets the amount to 0. ZapiszWyniki re-adds a removed key as 0 if it is
            // listed in KwotySkladek.
            if (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE == "Z")
            {
                switch (KwotaNaZdrowotne)
                {
                    case ("III_B_3"):
                        if (B_03 == 0 && !null_B_03)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);                                            
                        }else
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, 0);
                        }
                        break;
                    case ("III_B_4"):
                        if (B_04 == 0 && !null_B_04)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                        }else
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, 0);
                        }
                        break;
                    case ("III_B_5"):
                        if (B_05 == 0 && !null_B_05)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                        }else
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, 0);
                        }
                        break;
                    case ("III_B_6"):
                        if (B_06 == 0 && !null_B_06)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                        }else
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, 0);
                        }
                        break;
                }

            }

            return true;
        }




        /// <summary>
        /// Always returns 1. WyliczSumy runs only after the block fields have been rewritten.
        /// </summary>
        public int f_WRFZUSRZA_Wylicz()
        {
            Wyliczenie_bloku_RZA();
            WyliczSumy();
            return 1;
        }


        /// <summary>
        /// The ids are narrowed to int by a cast.
        /// </summary>
        public int f_WRFZUSRZA_Weryfikuj(SYVAFEN.BLEDYWERYFIKACJI.BledyWeryfikacji err_in, long i_lIDDokumentu, long i_lIDBloku)
        {
            ID_DOKUMENTU = (int)i_lIDDokumentu;
            ID_BLOKU = (int)i_lIDBloku;

            err = err_in;

            // This overwrites B_02 to B_06 before the comparisons. A match marks Pola entries 6 to
            // 10; any mismatch sets WynikSciezki to 0 without clearing the marks already set.
            Wyliczenie_bloku_RZA();

            // Only old_B_02 is loaded here; old_B_03 to old_B_06 are compared as the inherited
            // fields already hold them.
            old_B_02 = (Decimal)OLD_PODSTAWA_ZDROWOTNA;

            if (old_B_02 == B_02)
            {
                Pola[6] = 1;
            }
            else
                WynikSciezki = 0;

            if (old_B_03 == B_03)
            {
                Pola[7] = 1;
            }
            else
                WynikSciezki = 0;

            if (old_B_04 == B_04)
            {
                Pola[8] = 1;
            }
            else
                WynikSciezki = 0;

            if (old_B_05 == B_05)
            {
                Pola[9] = 1;
            }
            else
                WynikSciezki = 0;

            if (old_B_06 == B_06)
            {
                Pola[10] = 1;
            }
            else
                WynikSciezki = 0;


            ZapisanieRezultatuWeryfikacji();

            return nError;
        }



        /// <summary>
        /// Every expected key missing from m_wyniki is added as 0. BrakDopasowania counts those
        /// whose input row cell holds more than 0.1, that is, an amount the calculation did not
        /// produce. TryParse sets out_sk to 0 on failure, so the 0.1 start value never survives and
        /// unreadable cells are not counted. Example: a missing III_B_4 with 45 in the row counts
        /// 1.
        /// </summary>
        protected Boolean ZapiszWyniki()
        {
            BrakDopasowania = 0;
            foreach (var item in KwotySkladek)
            {
                if (m_wyniki.ContainsKey(item) == false)
                {
                    Decimal out_sk = new Decimal(0.1);
                    Decimal.TryParse(sp_RapBlw[item].ToString(), out out_sk);
                    if (out_sk > 0.1M)
                        BrakDopasowania++;

                    m_wyniki.Add(item, new Decimal(0));
                }                
            }

            foreach (var item in m_wyniki.Keys)
            {
                var wartosc = m_wyniki[item];

                // Null entries are skipped. Others are rounded by KorektaKwotZaokraglen, and only
                // keys III_B_2 to III_B_6 reach a field.
                if (wartosc != null)
                {
                    var wynikWyliczenia = KorektaKwotZaokraglen((Decimal)wartosc);

                    switch (item)
                    {
                        case "III_B_2":
                            B_02 = wynikWyliczenia;
                            break;

                        case "III_B_3":
                            B_03 = wynikWyliczenia;
                            break;

                        case "III_B_4":
                            B_04 = wynikWyliczenia;
                            break;

                        case "III_B_5":
                            B_05 = wynikWyliczenia;
                            break;

                        case "III_B_6":
                            B_06 = wynikWyliczenia;
                            break;
                    }
                }

              
            }


            return true;
        }
    }
}
