/*
 * Computes contribution amounts for one settlement block held in a DataRow and either stores them
 * (f_WRFZUSRCA_Wylicz) or compares them with earlier values (f_WRFZUSRCA_Weryfikuj). Funding codes
 * pick a target field key for each share, and Wyliczenie_bloku_RCA writes the amounts into the
 * inherited dictionary m_wyniki. SprawdzUbezpieczenieZdrowotne and WyliczWyjatkiRCA then adjust
 * those entries. ZapiszWyniki fills every field with no entry from the row's stored amount, rounds
 * each value and writes it into the B_, C_ and D_ fields and their sp_ copies. Every calculation
 * path dereferences pWyliczenia, so it must be set before either public entry point runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SYVAFEN.PARWYLICZEN;
using SYVAFEN.BLEDYWERYFIKACJI;

namespace SYVAFEN.WYLICZENIE
{
    /// <summary>
    /// Klasa liczy bloki RCA (rozliczenie dokumentu)
    /// </summary>
    public class CWyliczeniaRCA : CBazaWyliczenRCA
    {
        /// <summary>
        /// Parameterless construction is closed to callers, so instances can only be created from a
        /// DataRow through the public constructor.
        /// </summary>
        private CWyliczeniaRCA()
        {
        }

        /// <summary>
        /// CWyliczeniaRCA 
        /// </summary>
        /// <param name="pInBlok">Dane bloku rozliczeniowego</param>
        /// <param name="pWyliczen">Parametry wyliczenia</param>
        public CWyliczeniaRCA(DataRow pInBlok, ParametryWyliczenia pWyliczen = null)
            : base(ref pInBlok, pWyliczen)
        {
            // Assigned after the base constructor, which takes the row by ref, so sp_RapBlw holds
            // whatever reference pInBlok has once the base has run. BrakDopasowania and
            // ZapiszWyniki later read stored amounts from this row.
            sp_RapBlw = pInBlok;

            // With no parameters given, ParametryWyliczen is not called here, and pWyliczenia
            // stays as the base left it.
            if (pWyliczen != null)
                ParametryWyliczen(pWyliczen);
        }

        /// <summary>
        /// Liczenie kwot składek w bloku rozliczeniowym
        /// </summary>
        /// <returns></returns>
        protected bool Wyliczenie_bloku_RCA()
        {

            // Works in stages: funding codes are mapped to target keys, amounts go into m_wyniki
            // under either the fixed scheme "2000" formulas or the dictionary rates, unmatched
            // stored amounts are counted, scheme-specific corrections run, and ZapiszWyniki writes
            // the results. Each target key stays an empty string when its code is unknown, and
            // every write below is guarded by a non-empty check.
            String sskladka1 = ""; String sskladka2 = ""; String sskladka3 = ""; String sskladka4 = "";
            String sskladka5 = ""; String sskladka6 = "";


            string sskladkan1 = ""; string sskladkan2 = ""; string sskladkan3 = "";
            // Snapshot of the bases that every formula below uses: B_04 feeds both EM and RE, B_05
            // feeds CH, B_06 feeds WY and C_01 feeds the III_C target.
            decimal B_04_temp = 0; decimal B_05_temp = 0; decimal B_06_temp = 0; decimal C_01_temp = 0;
            
                B_04_temp = B_04;
                B_05_temp = B_05;
                B_06_temp = B_06;
                C_01_temp = C_01;

            // Table for the first EM code: PU to III_B_7, PP or FP to III_B_11, BP to III_B_15, PF
            // to III_B_19, FK to III_B_23. ToUpper makes the match case-insensitive. Any other
            // code leaves the key empty, so no amount is computed for that share.
            switch (EM_KOD_ZR_FINAN_1.ToUpper())
            {
                case "PU":
                    sskladka1 = "III_B_7";
                    break;
                case "PP":
                case "FP":
                    sskladka1 = "III_B_11";
                    break;
                case "BP":
                    sskladka1 = "III_B_15";
                    break;
                case "PF":
                    sskladka1 = "III_B_19";
                    break;
                case "FK":
                    sskladka1 = "III_B_23";
                    break;
            }

            // The second EM code uses the same table, so both shares can select the same key. The
            // branches below test for that and merge them into one entry.
            switch (EM_KOD_ZR_FINAN_2.ToUpper())
            {
                case "PU":
                    sskladka2 = "III_B_7";
                    break;
                case "PP":
                case "FP":
                    sskladka2 = "III_B_11";
                    break;
                case "BP":
                    sskladka2 = "III_B_15";
                    break;
                case "PF":
                    sskladka2 = "III_B_19";
                    break;
                case "FK":
                    sskladka2 = "III_B_23";
                    break;
            }

            // RE codes follow the same pattern shifted by one field, from III_B_8 for PU up to
            // III_B_24 for FK.
            switch (RE_KOD_ZR_FINAN_1.ToUpper())
            {
                case "PU":
                    sskladka3 = "III_B_8";
                    break;
                case "PP":
                case "FP":
                    sskladka3 = "III_B_12";
                    break;
                case "BP":
                    sskladka3 = "III_B_16";
                    break;
                case "PF":
                    sskladka3 = "III_B_20";
                    break;
                case "FK":
                    sskladka3 = "III_B_24";
                    break;
            }

            switch (RE_KOD_ZR_FINAN_2.ToUpper())
            {
                case "PU":
                    sskladka4 = "III_B_8";
                    break;
                case "PP":
                case "FP":
                    sskladka4 = "III_B_12";
                    break;
                case "BP":
                    sskladka4 = "III_B_16";
                    break;
                case "PF":
                    sskladka4 = "III_B_20";
                    break;
                case "FK":
                    sskladka4 = "III_B_24";
                    break;
            }

            // CH shifts by two, from III_B_9 to III_B_25. Only one CH code is read; in scheme
            // "2000" the remainder has a fixed target instead.
            switch (CH_KOD_ZR_FINAN_1.ToUpper())
            {
                case "PU":
                    sskladka5 = "III_B_9";
                    break;
                case "PP":
                case "FP":
                    sskladka5 = "III_B_13";
                    break;
                case "BP":
                    sskladka5 = "III_B_17";
                    break;
                case "PF":
                    sskladka5 = "III_B_21";
                    break;
                case "FK":
                    sskladka5 = "III_B_25";
                    break;
            }

            // WY shifts by three, from III_B_10 to III_B_26.
            switch (WY_KOD_ZR_FINAN_1.ToUpper())
            {
                case "PU":
                    sskladka6 = "III_B_10";
                    break;
                case "PP":
                case "FP":
                    sskladka6 = "III_B_14";
                    break;
                case "BP":
                    sskladka6 = "III_B_18";
                    break;
                case "PF":
                    sskladka6 = "III_B_22";
                    break;
                case "FK":
                    sskladka6 = "III_B_26";
                    break;
            }

            // The second WY code is stored in sskladkan1 and paired with sskladka6 further down.
            switch (WY_KOD_ZR_FINAN_2.ToUpper())
            {
                case "PU":
                    sskladkan1 = "III_B_10";
                    break;
                case "PP":
                case "FP":
                    sskladkan1 = "III_B_14";
                    break;
                case "BP":
                    sskladkan1 = "III_B_18";
                    break;
                case "PF":
                    sskladkan1 = "III_B_22";
                    break;
                case "FK":
                    sskladkan1 = "III_B_26";
                    break;
            }

            // ZD codes map to III_C fields instead. PF has no case here, so a PF code yields no
            // health amount, and SprawdzUbezpieczenieZdrowotne is not called.
            switch (ZD_KOD_ZR_FINAN_1.ToUpper())
            {
                case "PU":
                    sskladkan2 = "III_C_4";
                    break;
                case "PP":
                case "FP":
                    sskladkan2 = "III_C_2";
                    break;
                case "BP":
                    sskladkan2 = "III_C_3";
                    break;
                case "FK":
                    sskladkan2 = "III_C_5";
                    break;
            }

            // Emptying the inherited dictionary makes each run start with no computed fields. Any
            // key still absent at the end is filled from the stored row by ZapiszWyniki.
            m_wyniki.Clear();


            // Scheme "2000" uses rates written into the code rather than the dictionary rates:
            // 19.52% and 13% of B_04, 2.45% of B_05, 1.62% of B_06 and 7.5% of C_01. The first
            // three are each split into a first share and a remainder.
            if (pWyliczenia.Wybschematu.OBSLUGA == "2000")
            {
                // With B_04 = 1000 the EM total is 195.20. About 91.30 goes to sskladka1 here and
                // about 103.90 goes to sskladka2 below; before rounding the two add back to
                // 195.20.
                if (sskladka1 != "")
                    m_wyniki.Add(sskladka1, B_04_temp * 19.52M * 0.01M * 0.4677419354838709677419354839M);
                // The indexer with ContainsKey accumulates instead of inserting. If both EM codes
                // select the same field, that entry ends up holding the whole 195.20.
                if (sskladka2 != "")
                    m_wyniki[sskladka2] = (m_wyniki.ContainsKey(sskladka2) ? m_wyniki[sskladka2] : 0M) + (B_04_temp * 19.52M * 0.01M - B_04_temp * 19.52M * 0.01M * 0.4677419354838709677419354839M);
                if (sskladka3 != "")
                    m_wyniki.Add(sskladka3, B_04_temp * 13M * 0.01M * 0.4677419354838709677419354839M);
                // With B_04 = 1000 the RE total is 130.00, split into about 60.81 for sskladka3
                // and 69.19 for sskladka4.
                if (sskladka4 != "")
                    m_wyniki.Add(sskladka4, B_04_temp * 13M * 0.01M - B_04_temp * 13M * 0.01M * 0.4677419354838709677419354839M);
                // With B_05 = 1000 the CH total is 24.50. About 22.92 goes to sskladka5 and about
                // 1.58 goes to the fixed remainder target below.
                if (sskladka5 != "")
                    m_wyniki.Add(sskladka5, B_05_temp * 2.45M * 0.01M * 0.9354838709677419354838709677M);
                // The remainder of the sickness contribution always goes to III_B_13, whatever the
                // second sickness funding code is. If sskladka5 is also III_B_13, the remainder is
                // added to the amount already stored there.
                sskladkan3 = "III_B_13";
                if (sskladkan3 != "")
                    m_wyniki[sskladkan3] = (m_wyniki.ContainsKey(sskladkan3) ? m_wyniki[sskladkan3] : 0M) + (B_05_temp * 2.45M * 0.01M - B_05_temp * 2.45M * 0.01M * 0.9354838709677419354838709677M);
                if (sskladka6 != "")
                    m_wyniki.Add(sskladka6, B_06_temp * 1.62M * 0.01M);
                // The second WY target gets an explicit 0 rather than staying absent, so
                // ZapiszWyniki writes 0 there instead of the row's stored amount. The first WY
                // target gets B_06 × 1.62%, for example 16.20 for B_06 = 1000.
                if (sskladkan1 != "")
                    m_wyniki.Add(sskladkan1, 0);
                // C_01 = 1000 gives 75.00. In this scheme the health amount is not passed through
                // SprawdzUbezpieczenieZdrowotne.
                if (sskladkan2 != "")
                    m_wyniki.Add(sskladkan2, C_01_temp * 7.5M * 0.01M);
            }

            // Every scheme other than "2000", including a null one, takes its shares from
            // pWyliczenia. Schemes "100", "111", "1000" and "1012" are computed here first and
            // corrected afterwards in WyliczWyjatkiRCA.
            if ((pWyliczenia.Wybschematu.OBSLUGA != "2000") || (pWyliczenia.Wybschematu.OBSLUGA == null))
            {
                // For kind "U", each amount is base × share × the rate from slU_StopaProcSkl.
                // Every other kind multiplies base × share only.
                if (pWyliczenia.RODZAJ == "U")
                {
                    // When both EM codes select the same field, the two shares are summed into one
                    // entry. For example, B_04 = 1000, shares 0.5 and 0.5 and rate 0.1952 give
                    // 97.60 + 97.60 = 195.20. If both keys are empty, the else branch runs and
                    // skips both.
                    if (sskladka1 == sskladka2 && sskladka1 != "")
                    {
                        if (sskladka1 != "")
                            m_wyniki.Add(sskladka1, B_04_temp * pWyliczenia.EM_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL +
                            (B_04_temp) * Convert.ToDecimal(pWyliczenia.EM_PROC_SKL_2) * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL);
                    }
                    else
                    {
                        // Different fields get one share each, so each entry holds only its own
                        // part of the base.
                        if (sskladka1 != "")
                            m_wyniki.Add(sskladka1, B_04_temp * pWyliczenia.EM_PROC_SKL_1 * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL);
                        if (sskladka2 != "")
                            m_wyniki.Add(sskladka2, B_04_temp * Convert.ToDecimal(pWyliczenia.EM_PROC_SKL_2) * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL);
                    }

                    if (sskladka3 == sskladka4 && sskladka3 != "")
                    {
                        if (sskladka3 != "")
                            m_wyniki.Add(sskladka3, B_04_temp * Convert.ToDecimal(pWyliczenia.RE_PROC_SKL_1) * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL +
                           (B_04_temp) * Convert.ToDecimal(pWyliczenia.RE_PROC_SKL_2) * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL);
                    }
                    else
                    {
                        if (sskladka3 != "")
                            m_wyniki.Add(sskladka3, B_04_temp * Convert.ToDecimal(pWyliczenia.RE_PROC_SKL_1) * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL);
                        if (sskladka4 != "")
                            m_wyniki.Add(sskladka4, B_04_temp * Convert.ToDecimal(pWyliczenia.RE_PROC_SKL_2) * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL);
                    }

                    // This path has only one CH share, and it reads CH_PROC_SKL_1 from the class
                    // rather than from pWyliczenia.
                    if (sskladka5 != "")
                        m_wyniki.Add(sskladka5, B_05_temp * Convert.ToDecimal(CH_PROC_SKL_1) * pWyliczenia.Slowniki.slU_StopaProcSkl.CH_PROC_SKL);

                    // Same pairing rule for the two WY shares: a shared field gets the sum of both
                    // shares.
                    if (sskladka6 == sskladkan1 && sskladka6 != "")
                    {
                        if (sskladka6 != "")
                            m_wyniki.Add(sskladka6, B_06_temp * Convert.ToDecimal(pWyliczenia.WY_PROC_SKL_1) * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL +
                           (B_06_temp) * Convert.ToDecimal(pWyliczenia.WY_PROC_SKL_2) * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL);
                    }
                    else
                    {
                        if (sskladka6 != "")
                            m_wyniki.Add(sskladka6, B_06_temp * Convert.ToDecimal(WY_PROC_SKL_1) * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL);
                        if (sskladkan1 != "")
                            m_wyniki.Add(sskladkan1, B_06_temp * Convert.ToDecimal(WY_PROC_SKL_2) * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL);
                    }

                    // The health amount is stored first and then passed by key to
                    // SprawdzUbezpieczenieZdrowotne. Depending on OBNIZENIE, that method may cap
                    // the entry, replace it, set it to zero or remove it.
                    if (sskladkan2 != "")
                    {
                        m_wyniki.Add(sskladkan2, C_01_temp * Convert.ToDecimal(ZD_PROC_SKL_1) * pWyliczenia.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL);
                        SprawdzUbezpieczenieZdrowotne(sskladkan2);
                    }

                }
                else
                {
                    // Here the share values act as the whole rate. For example, B_04 = 1000 with
                    // EM_PROC_SKL_1 = 0.0976 yields 97.60 for the first EM field.
                    if (sskladka1 == sskladka2 && sskladka1 != "")
                    {
                        if (sskladka1 != "")
                            m_wyniki.Add(sskladka1, B_04_temp * pWyliczenia.EM_PROC_SKL_1 +
                            (B_04_temp) * Convert.ToDecimal(pWyliczenia.EM_PROC_SKL_2));
                    }
                    else
                    {
                        if (sskladka1 != "")
                            m_wyniki.Add(sskladka1, B_04_temp * pWyliczenia.EM_PROC_SKL_1);
                        if (sskladka2 != "")
                            m_wyniki.Add(sskladka2, B_04_temp * Convert.ToDecimal(pWyliczenia.EM_PROC_SKL_2));
                    }

                    if (sskladka3 == sskladka4 && sskladka3 != "")
                    {
                        if (sskladka3 != "")
                            m_wyniki.Add(sskladka3, B_04_temp * Convert.ToDecimal(pWyliczenia.RE_PROC_SKL_1) +
                           (B_04_temp) * Convert.ToDecimal(pWyliczenia.RE_PROC_SKL_2));
                    }
                    else
                    {
                        if (sskladka3 != "")
                            m_wyniki.Add(sskladka3, B_04_temp * Convert.ToDecimal(pWyliczenia.RE_PROC_SKL_1));
                        if (sskladka4 != "")
                            m_wyniki.Add(sskladka4, B_04_temp * Convert.ToDecimal(pWyliczenia.RE_PROC_SKL_2));
                    }

                    if (sskladka5 != "")
                        m_wyniki.Add(sskladka5, B_05_temp * Convert.ToDecimal(CH_PROC_SKL_1));

                    if (sskladka6 == sskladkan1 && sskladka6 != "")
                    {
                        if (sskladka6 != "")
                            m_wyniki.Add(sskladka6, B_06_temp * Convert.ToDecimal(pWyliczenia.WY_PROC_SKL_1) +
                           (B_06_temp) * Convert.ToDecimal(pWyliczenia.WY_PROC_SKL_2));
                    }
                    else
                    {
                        if (sskladka6 != "")
                            m_wyniki.Add(sskladka6, B_06_temp * Convert.ToDecimal(WY_PROC_SKL_1));
                        if (sskladkan1 != "")
                            m_wyniki.Add(sskladkan1, B_06_temp * Convert.ToDecimal(WY_PROC_SKL_2));
                    }

                    if (sskladkan2 != "")
                    {
                        // As in the "U" branch, the health entry must exist in m_wyniki before the
                        // check runs, because the check reads it by key.
                        m_wyniki.Add(sskladkan2, C_01_temp * Convert.ToDecimal(ZD_PROC_SKL_1));
                        SprawdzUbezpieczenieZdrowotne(sskladkan2);
                    }

                }

            }

            // Counts the fields in KwotySkladek that got no computed amount but hold a positive
            // stored amount in the row. For example, a row with III_B_19 = 50 and no code mapped
            // to III_B_19 gives a count of 1.
            BrakDopasowania = 0;
            foreach (string pSkladka in KwotySkladek)
            {
                if (!m_wyniki.ContainsKey(pSkladka))
                {
                    decimal Kwota = 0.0M;
                    // Stored values that are empty or fail to parse (the current culture's number
                    // format is used) become 0 and are not counted.
                    Decimal.TryParse(sp_RapBlw[pSkladka].ToString(), out Kwota);
                    if (Kwota > 0.0M)
                        ++BrakDopasowania;
                }
            }

            // The corrections run only after BrakDopasowania is known, because WyliczWyjatkiRCA
            // reads it for schemes "100" and "111".
            if (
                (pWyliczenia.Wybschematu.OBSLUGA == "100") || (pWyliczenia.Wybschematu.OBSLUGA == "111") || (pWyliczenia.Wybschematu.OBSLUGA == "1000") || (pWyliczenia.Wybschematu.OBSLUGA == "1012") || (pWyliczenia.Wybschematu.OBSLUGA == "2000")
               )
            {
                WyliczWyjatkiRCA();
            }

            // Runs while m_wyniki still holds only computed entries, before ZapiszWyniki adds the
            // stored amounts for the missing fields.
            if (LiczymyBlokiZdrowotne())
            {
                SprawdzajWielkoscPolWyliczeniowych();
            }

            // ZapiszWyniki also fills every missing field with its stored amount (0 when empty),
            // so after this call every field in KwotySkladek has a value.
            ZapiszWyniki();

            // Always returns true, and neither public entry point uses the result.
            return true;
        }

        /// <summary>
        /// Prawdzenie zasad obnizenia składki zdrowotnej a kwotą wyliczoną na składkę zdrowotną
        /// </summary>
        /// <param name="KwotaNaZdrowotne">Kod składki zdrowotnej</param>
        private bool SprawdzUbezpieczenieZdrowotne(string KwotaNaZdrowotne)
        {
            // Compares the computed entry for a III_C key with the current field of the same
            // number (C_02 for III_C_2 through C_05 for III_C_5) and acts on
            // slU_ObnizenieZdr.OBNIZENIE. At most one of the three blocks can apply, because the
            // value can match only one of "T", "0" and "Z".
            var KwotaObliczona = m_wyniki[KwotaNaZdrowotne];
            // A null entry leaves m_wyniki unchanged. The false result is ignored by the caller.
            if (KwotaObliczona == null)
                return false;

            decimal KwotaWyliczonaNaZdrowotne = KwotaObliczona.Value;
            // "T" caps the entry at the current field. A computed 75.00 with C_02 = 60.00 becomes
            // 60.00; with C_02 = 80.00 it stays 75.00. When null_C_02 is set, no cap is applied.
            if (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE == "T")
            {
                switch (KwotaNaZdrowotne)
                {
                    case "III_C_2":
                        if (KwotaWyliczonaNaZdrowotne > C_02 && !null_C_02)
                        {
                            // Remove then Add replaces the value and keeps the key present, so
                            // ZapiszWyniki will not refill it from the row.
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, C_02);
                        }
                        break;

                    case "III_C_3":
                        if (KwotaWyliczonaNaZdrowotne > C_03 && !null_C_03)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, C_03);
                        }
                        break;

                    case "III_C_4":
                        if (KwotaWyliczonaNaZdrowotne > C_04 && !null_C_04)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, C_04);
                        }
                        break;

                    case "III_C_5":
                        if (KwotaWyliczonaNaZdrowotne > C_05 && !null_C_05)
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, C_05);
                        }
                        break;
                }
            }
            // "0" sets the entry to the current field when the two are equal or when the field is
            // a non-null zero. A computed 75.00 with C_02 = 0 becomes 0; with C_02 = 60.00 it
            // stays 75.00.
            if (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE == "0")
            {
                switch (KwotaNaZdrowotne)
                {
                    case "III_C_2":
                        if ((KwotaWyliczonaNaZdrowotne == C_02) || ((C_02 == 0M) && !null_C_02))
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, C_02);
                        }
                        break;

                    case "III_C_3":
                        if ((KwotaWyliczonaNaZdrowotne == C_03) || ((C_03 == 0M) && !null_C_03))
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, C_03);
                        }
                        break;

                    case "III_C_4":
                        if ((KwotaWyliczonaNaZdrowotne == C_04) || ((C_04 == 0M) && !null_C_04))
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, C_04);
                        }
                        break;

                    case "III_C_5":
                        if ((KwotaWyliczonaNaZdrowotne == C_05) || ((C_05 == 0M) && !null_C_05))
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, C_05);
                        }

                        break;
                }
            }
            // "Z" removes the entry when the field is a non-null zero, so ZapiszWyniki takes the
            // row's stored amount. In every other case the entry is forced to 0.
            if (pWyliczenia.Slowniki.slU_ObnizenieZdr.OBNIZENIE == "Z")
            {
                switch (KwotaNaZdrowotne)
                {
                    case "III_C_2":
                        if ((C_02 == 0M) && !null_C_02)
                            m_wyniki.Remove(KwotaNaZdrowotne);
                        else
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, 0M);
                        }
                        break;

                    case "III_C_3":
                        if ((C_03 == 0M) && !null_C_03)
                            m_wyniki.Remove(KwotaNaZdrowotne);
                        else
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, 0M);
                        }
                        break;

                    case "III_C_4":
                        if ((C_04 == 0M) && !null_C_04)
                            m_wyniki.Remove(KwotaNaZdrowotne);
                        else
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, 0M);
                        }
                        break;

                    case "III_C_5":
                        if ((C_05 == 0M) && !null_C_05)
                            m_wyniki.Remove(KwotaNaZdrowotne);
                        else
                        {
                            m_wyniki.Remove(KwotaNaZdrowotne);
                            m_wyniki.Add(KwotaNaZdrowotne, 0M);
                        }
                        break;
                }
            }
            // Returned for every non-null entry, whether or not anything was changed.
            return true;
        }

        /// <summary>
        /// Wyliczenie wyjątków RCA
        /// </summary>
        /// <returns></returns>
        private bool WyliczWyjatkiRCA()
        {
            // For schemes "100" and "111", three groups are checked in turn: EM, RE and WY. Each
            // group's current field values are summed and compared with its base × dictionary rate
            // after KorektaKwotZaokraglen. If the gap is within IleGroszy and BrakDopasowania is
            // 0, the computed entries are replaced by those current values. CH fields get no such
            // check.
            if ((pWyliczenia.Wybschematu.OBSLUGA == "100") || (pWyliczenia.Wybschematu.OBSLUGA == "111"))
            {
                decimal pole_2b = B_04;

                // For example, B_04 = 1000 with an EM rate of 0.1952 gives kwota_2 = 195.20 after
                // KorektaKwotZaokraglen.
                decimal kwota_2 = KorektaKwotZaokraglen(pole_2b * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL);

                // The B_ fields still hold their values from before this pass, because
                // ZapiszWyniki runs only after this method returns.
                decimal pole_3 = B_07;
                decimal pole_4 = B_11;
                decimal pole_5 = B_15;
                decimal pole_6 = B_19;
                decimal pole_7 = B_23;


                decimal suma_3 = pole_3 + pole_4 + pole_5 + pole_6 + pole_7;

                int ile_w_6_7 = 0;

                if (B_07 > 0)
                    ile_w_6_7++;
                if (B_11 > 0)
                    ile_w_6_7++;
                if (B_15 > 0)
                    ile_w_6_7++;
                if (B_19 > 0)
                    ile_w_6_7++;
                if (B_23 > 0)
                    ile_w_6_7++;

                // A positive stored amount without a computed counterpart anywhere in the block
                // keeps the computed values for this group.
                if (BrakDopasowania == 0)
                {

                    // For example, kwota_2 = 195.20 and fields summing to 195.21 with IleGroszy =
                    // 0.01 give a gap of exactly 0.01, so the current values win.
                    if (Math.Abs(suma_3 - kwota_2) <= pWyliczenia.IleGroszy)
                    {
                        if (m_wyniki.ContainsKey("III_B_7"))
                            m_wyniki.Remove("III_B_7");
                        if (m_wyniki.ContainsKey("III_B_11"))
                            m_wyniki.Remove("III_B_11");
                        if (m_wyniki.ContainsKey("III_B_15"))
                            m_wyniki.Remove("III_B_15");
                        if (m_wyniki.ContainsKey("III_B_19"))
                            m_wyniki.Remove("III_B_19");
                        if (m_wyniki.ContainsKey("III_B_23"))
                            m_wyniki.Remove("III_B_23");

                        // All five keys are re-added, including fields no code selected. Those
                        // fields then keep their current value rather than being refilled from the
                        // row by ZapiszWyniki.
                        m_wyniki.Add("III_B_7", B_07);
                        m_wyniki.Add("III_B_11", B_11);
                        m_wyniki.Add("III_B_15", B_15);
                        m_wyniki.Add("III_B_19", B_19);
                        m_wyniki.Add("III_B_23", B_23);
                    }

                }

                decimal pole_2c = B_04;

                // The RE group uses the same base B_04 but the RE rate, and covers III_B_8, 12,
                // 16, 20 and 24.
                decimal kwota_3 = KorektaKwotZaokraglen(pole_2c * pWyliczenia.Slowniki.slU_StopaProcSkl.RE_PROC_SKL);

                decimal pole_8 = B_08;
                decimal pole_9 = B_12;
                decimal pole_10 = B_16;
                decimal pole_11 = B_20;
                decimal pole_12 = B_24;

                decimal suma_4 = pole_8 + pole_9 + pole_10 + pole_11 + pole_12;

                int ile_w_8_12 = 0;

                if (B_08 > 0)
                    ile_w_8_12++;
                if (B_12 > 0)
                    ile_w_8_12++;
                if (B_16 > 0)
                    ile_w_8_12++;
                if (B_20 > 0)
                    ile_w_8_12++;
                if (B_24 > 0)
                    ile_w_8_12++;

                if (BrakDopasowania == 0)
                {
                    if (Math.Abs(suma_4 - kwota_3) <= pWyliczenia.IleGroszy)
                    {
                        if (m_wyniki.ContainsKey("III_B_8"))
                            m_wyniki.Remove("III_B_8");
                        if (m_wyniki.ContainsKey("III_B_12"))
                            m_wyniki.Remove("III_B_12");
                        if (m_wyniki.ContainsKey("III_B_16"))
                            m_wyniki.Remove("III_B_16");
                        if (m_wyniki.ContainsKey("III_B_20"))
                            m_wyniki.Remove("III_B_20");
                        if (m_wyniki.ContainsKey("III_B_24"))
                            m_wyniki.Remove("III_B_24");

                        m_wyniki.Add("III_B_8", B_08);
                        m_wyniki.Add("III_B_12", B_12);
                        m_wyniki.Add("III_B_16", B_16);
                        m_wyniki.Add("III_B_20", B_20);
                        m_wyniki.Add("III_B_24", B_24);
                    }
                }


                    decimal pole_2d = B_06;

                    // The WY group uses base B_06 with the WY rate, and covers III_B_10, 14, 18,
                    // 22 and 26.
                    decimal kwota_4 = KorektaKwotZaokraglen(pole_2d * pWyliczenia.Slowniki.slU_StopaProcSkl.WY_PROC_SKL);

                    decimal pole_13 = B_10;
                    decimal pole_14 = B_14;
                    decimal pole_15 = B_18;
                    decimal pole_16 = B_22;
                    decimal pole_17 = B_26;

                    decimal suma_5 = pole_13 + pole_14 + pole_15 + pole_16 + pole_17;

                    int ile_w_13_17 = 0;

                    if (B_10 > 0)
                        ile_w_13_17++;
                    if (B_14 > 0)
                        ile_w_13_17++;
                    if (B_18 > 0)
                        ile_w_13_17++;
                    if (B_22 > 0)
                        ile_w_13_17++;
                    if (B_26 > 0)
                        ile_w_13_17++;

                    if(BrakDopasowania == 0)
                    {
                        if (Math.Abs(suma_5 - kwota_4) <= pWyliczenia.IleGroszy)
                        {
                            if (m_wyniki.ContainsKey("III_B_10"))
                                m_wyniki.Remove("III_B_10");
                            if (m_wyniki.ContainsKey("III_B_14"))
                                m_wyniki.Remove("III_B_14");
                            if (m_wyniki.ContainsKey("III_B_18"))
                                m_wyniki.Remove("III_B_18");
                            if (m_wyniki.ContainsKey("III_B_22"))
                                m_wyniki.Remove("III_B_22");
                            if (m_wyniki.ContainsKey("III_B_26"))
                                m_wyniki.Remove("III_B_26");

                            m_wyniki.Add("III_B_10", B_10);
                            m_wyniki.Add("III_B_14", B_14);
                            m_wyniki.Add("III_B_18", B_18);
                            m_wyniki.Add("III_B_22", B_22);
                            m_wyniki.Add("III_B_26", B_26);
                        }
                    }
            }
           
            if (pWyliczenia.Wybschematu.OBSLUGA == "2000")
            {
                decimal pole_2b = B_04;

                // The tolerance is checked against the dictionary EM rate, even though scheme
                // "2000" computed its entries with the fixed 19.52%. BrakDopasowania plays no part
                // here.
                decimal kwota_2 = KorektaKwotZaokraglen(pole_2b * pWyliczenia.Slowniki.slU_StopaProcSkl.EM_PROC_SKL);

                decimal pole_3 = B_07;
                decimal pole_4 = B_11;
                decimal pole_5 = B_15;
                decimal pole_6 = B_19;
                decimal pole_7 = B_23;


                decimal suma_3 = pole_3 + pole_4 + pole_5 + pole_6 + pole_7;

                // For scheme "2000", when the totals agree and every positive declared field in
                // III_B_15/19/23 was also computed, the pension entries are removed rather than
                // replaced. ZapiszWyniki then keeps their declared amounts.
                if (Math.Abs(suma_3 - kwota_2) <= pWyliczenia.IleGroszy)
                {
                    // Only III_B_15, III_B_19 and III_B_23 are tested. III_B_7 and III_B_11 are
                    // removed whether they were computed or not.
                    bool isok = true;
                    if (pole_5 > 0 && !m_wyniki.ContainsKey("III_B_15"))
                    {
                        isok = false;
                    }
                    if (pole_6 > 0 && !m_wyniki.ContainsKey("III_B_19"))
                    {
                        isok = false;
                    }
                    if (pole_7 > 0 && !m_wyniki.ContainsKey("III_B_23"))
                    {
                        isok = false;
                    }
                    if (isok)
                    {
                        if (m_wyniki.ContainsKey("III_B_7"))
                            m_wyniki.Remove("III_B_7");
                        if (m_wyniki.ContainsKey("III_B_11"))
                            m_wyniki.Remove("III_B_11");
                        if (m_wyniki.ContainsKey("III_B_15"))
                            m_wyniki.Remove("III_B_15");
                        if (m_wyniki.ContainsKey("III_B_19"))
                            m_wyniki.Remove("III_B_19");
                        if (m_wyniki.ContainsKey("III_B_23"))
                            m_wyniki.Remove("III_B_23");


                    }
                }

            }

            // For "1000" and "1012", III_B_11 takes the larger of its computed amount and the
            // current B_11. A computed 80.00 with B_11 = 95.00 gives 95.00; a computed 100.00
            // stays 100.00. A null entry compares false and is left unchanged.
            if ((pWyliczenia.Wybschematu.OBSLUGA == "1000") || (pWyliczenia.Wybschematu.OBSLUGA == "1012"))
            {
                if (m_wyniki.ContainsKey("III_B_11"))
                {
                    if ((B_11 > m_wyniki["III_B_11"]) && m_wyniki["III_B_11"] != null)
                    {
                        m_wyniki.Remove("III_B_11");
                        m_wyniki.Add("III_B_11", B_11);
                    }
                }
            }

            // Always returns true; the result is not used by Wyliczenie_bloku_RCA.
            return true;
        }

        /// <summary>
        /// Metoda wyliczajaca LPWLP z weryfikacja skÅ‚adek
        /// </summary>
        /// <returns></returns>
        public int f_WRFZUSRCA_Wylicz()
        {

            // Calculation entry point. Both flags are set before the block is computed, so
            // everything that runs during the pass sees calculation mode rather than verification
            // mode.
            bSprawdzajWielkoscPolWyliczeniowych = true;

            bWeryfikacjaWyliczen = false;

            Wyliczenie_bloku_RCA();
            WyliczSumy();
            // ZapiszWyniki already ran inside Wyliczenie_bloku_RCA. This second call, made after
            // WyliczSumy, rewrites every field whose key is in m_wyniki, rounds the values again
            // and refreshes the sp_ copies.
            ZapiszWyniki();


            sp_B_04 = B_04;
            sp_B_05 = B_05;
            sp_B_06 = B_06;
            sp_B_07 = B_07;
            sp_B_08 = B_08;
            sp_B_09 = B_09;
            sp_B_10 = B_10;
            sp_B_11 = B_11;
            sp_B_12 = B_12;
            sp_B_13 = B_13;
            sp_B_14 = B_14;
            sp_B_15 = B_15;
            sp_B_16 = B_16;
            sp_B_17 = B_17;
            sp_B_18 = B_18;
            sp_B_19 = B_19;
            sp_B_20 = B_20;
            sp_B_21 = B_21;
            sp_B_22 = B_22;
            sp_B_23 = B_23;
            sp_B_24 = B_24;
            sp_B_25 = B_25;
            sp_B_26 = B_26;
            sp_B_27 = B_27;
            sp_B_29 = B_29;
            sp_C_02 = C_02;
            sp_C_03 = C_03;
            sp_C_04 = C_04;
            sp_C_05 = C_05;
            sp_D_01 = D_01;
            sp_D_02 = D_02;
            sp_D_03 = D_03;
            sp_D_04 = D_04;

            // Always returns 1.
            return 1;
        }

        /// <summary>
        /// Metoda weryfikujaca wyliczona kwote LPWLP
        /// </summary>
        /// <param name="err_in"></param>
        /// <param name="i_lIDDokumentu"></param>
        /// <param name="i_lIDBloku"></param>
        /// <returns></returns>
        public int f_WRFZUSRCA_Weryfikuj(BledyWeryfikacji err_in, Int64 i_lIDDokumentu, Int64 i_lIDBloku)
        {
            // Verification entry point. The flags are the reverse of f_WRFZUSRCA_Wylicz, and the
            // ids and error collector are stored before the same calculation runs. The results are
            // then compared field by field with their old_ values and reported through
            // ZapisanieRezultatuWeryfikacji.
            bSprawdzajWielkoscPolWyliczeniowych = false;
            bWeryfikacjaWyliczen = true;
            // The Int64 ids are narrowed to int, so they need to fit within int's range.
            ID_DOKUMENTU = (int)i_lIDDokumentu;
            ID_BLOKU = (int)i_lIDBloku;
            err = err_in;

            Wyliczenie_bloku_RCA();
            WyliczSumy();

            ZapiszWyniki();


            // WynikSciezki starts at 1, drops to 0 on the first mismatch and is never set back to
            // 1 in this method.
            WynikSciezki = 1;

            // Only the four bases are loaded here from OLD_PODSTAWA_*. The old_B_07 through
            // old_B_26 values are compared as they already stand.
            old_B_04 = OLD_PODSTAWA_EMERYTALNA;
            old_B_05 = OLD_PODSTAWA_CHOROBOWA;
            old_B_06 = OLD_PODSTAWA_WYPADKOWA;
            old_C_01 = OLD_PODSTAWA_ZDROWOTNA;

            // Each Pola index is the field number plus 4, from B_04 at 8 to B_26 at 30. A match
            // sets its flag to 1, while a mismatch leaves the flag untouched and clears
            // WynikSciezki. B_27, B_29, C_ and D_ fields are not compared.
            if (old_B_04 == B_04)
                Pola[8] = 1;
            else
                WynikSciezki = 0;
            if (old_B_05 == B_05)
                Pola[9] = 1;
            else
                WynikSciezki = 0;
            if (old_B_06 == B_06)
                Pola[10] = 1;
            else
                WynikSciezki = 0;
            if (old_B_07 == B_07)
                Pola[11] = 1;
            else
                WynikSciezki = 0;
            if (old_B_08 == B_08)
                Pola[12] = 1;
            else
                WynikSciezki = 0;
            if (old_B_09 == B_09)
                Pola[13] = 1;
            else
                WynikSciezki = 0;
            if (old_B_10 == B_10)
                Pola[14] = 1;
            else
                WynikSciezki = 0;
            if (old_B_11 == B_11)
                Pola[15] = 1;
            else
                WynikSciezki = 0;
            if (old_B_12 == B_12)
                Pola[16] = 1;
            else
                WynikSciezki = 0;
            if (old_B_13 == B_13)
                Pola[17] = 1;
            else
                WynikSciezki = 0;
            if (old_B_14 == B_14)
                Pola[18] = 1;
            else
                WynikSciezki = 0;
            if (old_B_15 == B_15)
                Pola[19] = 1;
            else
                WynikSciezki = 0;
            if (old_B_16 == B_16)
                Pola[20] = 1;
            else
                WynikSciezki = 0;
            if (old_B_17 == B_17)
                Pola[21] = 1;
            else
                WynikSciezki = 0;
            if (old_B_18 == B_18)
                Pola[22] = 1;
            else
                WynikSciezki = 0;
            if (old_B_19 == B_19)
                Pola[23] = 1;
            else
                WynikSciezki = 0;
            if (old_B_20 == B_20)
                Pola[24] = 1;
            else
                WynikSciezki = 0;
            if (old_B_21 == B_21)
                Pola[25] = 1;
            else
                WynikSciezki = 0;
            if (old_B_22 == B_22)
                Pola[26] = 1;
            else
                WynikSciezki = 0;
            if (old_B_23 == B_23)
                Pola[27] = 1;
            else
                WynikSciezki = 0;
            if (old_B_24 == B_24)
                Pola[28] = 1;
            else
                WynikSciezki = 0;
            if (old_B_25 == B_25)
                Pola[29] = 1;
            else
                WynikSciezki = 0;
            if (old_B_26 == B_26)
                Pola[30] = 1;
            else
                WynikSciezki = 0;

            // Flags a base that was positive and shrank but stayed positive: old 5000 and new 4000
            // sets the flag, while a new value of 0 does not. The flag is only ever set here,
            // never cleared.
            if (old_B_04 > 0 && old_B_04 > B_04 && B_04 > 0)
                WystapiloPomniejszeniePodstawy = 1;

            if (old_B_05 > 0 && old_B_05 > B_05 && B_05 > 0)
                WystapiloPomniejszeniePodstawy = 1;

            if (old_B_06 > 0 && old_B_06 > B_06 && B_06 > 0)
                WystapiloPomniejszeniePodstawy = 1;

            if (old_C_01 > 0 && old_C_01 > C_01 && C_01 > 0)
                WystapiloPomniejszeniePodstawy = 1;

            // Runs after every flag is set, and the method returns nError as it stands afterwards.
            ZapisanieRezultatuWeryfikacji();

            return nError;
        }


        /// <summary>
        /// Zapis wyliczonych składek
        /// </summary>
        /// <returns></returns>
        protected bool ZapiszWyniki()
        {

            // Completes m_wyniki and writes it back in three steps. Each KwotySkladek name without
            // an entry gets the row's stored amount, each non-null entry is rounded by
            // KorektaKwotZaokraglen and written to the field its key names, and the sp_ copies are
            // refreshed. Every KwotySkladek name must be a column of sp_RapBlw, because the
            // DataRow indexer is used.
            decimal temp = 0m;
            foreach (string pSkladka in KwotySkladek)
            {
                if (!m_wyniki.ContainsKey(pSkladka))
                {
                    decimal Kwota = 0.0M;
                    // A missing field keeps its stored amount; an empty or unparsable one gets 0.
                    Decimal.TryParse(sp_RapBlw[pSkladka].ToString(), out Kwota);
                    m_wyniki.Add(pSkladka, Kwota);
                }
            }
                    // Null entries leave their field at its previous value, and keys the switch
                    // does not list are skipped.
                    foreach (String pKlucz in m_wyniki.Keys)
                    {
                        var KwotaObliczona = m_wyniki[pKlucz];
                        if (KwotaObliczona != null)
                        {
                            temp = KorektaKwotZaokraglen(KwotaObliczona.Value);

                            // Keys drop the leading zero of the field name, so "III_B_4" maps to
                            // B_04 and "III_C_2" maps to C_02.
                            switch (pKlucz)
                            {
                                case "III_B_4": B_04 = temp; break;
                                case "III_B_5": B_05 = temp; break;
                                case "III_B_6": B_06 = temp; break;
                                case "III_B_7": B_07 = temp; break;
                                case "III_B_8": B_08 = temp; break;
                                case "III_B_9": B_09 = temp; break;
                                case "III_B_10": B_10 = temp; break;
                                case "III_B_11": B_11 = temp; break;
                                case "III_B_12": B_12 = temp; break;
                                case "III_B_13": B_13 = temp; break;
                                case "III_B_14": B_14 = temp; break;
                                case "III_B_15": B_15 = temp; break;
                                case "III_B_16": B_16 = temp; break;
                                case "III_B_17": B_17 = temp; break;
                                case "III_B_18": B_18 = temp; break;
                                case "III_B_19": B_19 = temp; break;
                                case "III_B_20": B_20 = temp; break;
                                case "III_B_21": B_21 = temp; break;
                                case "III_B_22": B_22 = temp; break;
                                case "III_B_23": B_23 = temp; break;
                                case "III_B_24": B_24 = temp; break;
                                case "III_B_25": B_25 = temp; break;
                                case "III_B_26": B_26 = temp; break;
                                case "III_B_27": B_27 = temp; break;
                                case "III_B_29": B_29 = temp; break;
                                case "III_C_2": C_02 = temp; break;
                                case "III_C_3": C_03 = temp; break;
                                case "III_C_4": C_04 = temp; break;
                                case "III_C_5": C_05 = temp; break;
                                case "III_D_1": D_01 = temp; break;
                                case "III_D_2": D_02 = temp; break;
                                case "III_D_3": D_03 = temp; break;
                                case "III_D_4": D_04 = temp; break;
                            }
                        }
                    }



            
          

            // The sp_ copies mirror the rounded fields and are refreshed on every call, so the
            // last ZapiszWyniki call of a pass decides their values.
            sp_B_04 = B_04;
            sp_B_05 = B_05;
            sp_B_06 = B_06;
            sp_B_07 = B_07;
            sp_B_08 = B_08;
            sp_B_09 = B_09;
            sp_B_10 = B_10;
            sp_B_11 = B_11;
            sp_B_12 = B_12;
            sp_B_13 = B_13;
            sp_B_14 = B_14;
            sp_B_15 = B_15;
            sp_B_16 = B_16;
            sp_B_17 = B_17;
            sp_B_18 = B_18;
            sp_B_19 = B_19;
            sp_B_20 = B_20;
            sp_B_21 = B_21;
            sp_B_22 = B_22;
            sp_B_23 = B_23;
            sp_B_24 = B_24;
            sp_B_25 = B_25;
            sp_B_26 = B_26;
            sp_B_27 = B_27;
            sp_B_29 = B_29;
            sp_C_02 = C_02;
            sp_C_03 = C_03;
            sp_C_04 = C_04;
            sp_C_05 = C_05;
            sp_D_01 = D_01;
            sp_D_02 = D_02;
            sp_D_03 = D_03;
            sp_D_04 = D_04;
            // Always returns true; both entry points ignore it.
            return true;
        }
    }
}
