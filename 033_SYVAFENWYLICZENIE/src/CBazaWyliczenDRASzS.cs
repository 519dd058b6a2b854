/*
 * Records verification errors for a ZUS DRA document, driven by a list of rule occurrences. The
 * protected constructor hands the document row to the CDokDRA base, keeps a reference to it, and
 * copies GetKPWB from the calculation parameters when ParametryWyliczen accepts them.
 * ZapisanieRezultatuWeryfikacji walks every active occurrence row and builds a key from its rule
 * and occurrence. For each key it knows, it checks fields: either an old_ value against the
 * current one, or an entry of Pola against zero. It reports each failure through DodajBlad and
 * passes keys it does not know to WeryfikujWyliczenieZdrowotne. The old_ fields, the current
 * fields and Pola are only read here, so they must be filled before that method runs.
 */
using System;
using System.Data;
using SYVAFEN.WYLICZENIE;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.XMLINFO;
using SYVAFEN.PARWYLICZEN;
using SYVAFEN.REGWER;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.TABLEINDEX;





namespace SYVAFEN.WYLICZENIE
{
    /// <summary>
    /// Inherits the DRA field values (both old_ and current), the error collection err,
    /// ID_DOKUMENTU, ID_BLOKU and Bledyskladek from CDokDRA or above, none of which are declared in
    /// this class.
    /// </summary>
    public class CBazaWyliczenDRASzS : CDokDRA
    {
        /// <summary>
        /// Set by the protected constructor to the same row passed to the base constructor. The
        /// public parameterless constructor leaves it null.
        /// </summary>
        public DataRow pDokumentDRA;
        /// <summary>
        /// Stays 0 unless the protected constructor's call to ParametryWyliczen returns true. In
        /// that case it holds the value read from the parameters object.
        /// </summary>
        public decimal GetKPWB;// razem
        public decimal GetWspKPWx;
        public Int64 i_lIDDokumentu;
        /// <summary>
        /// Incremented once for every DodajBlad call made by ZapisanieRezultatuWeryfikacji. That
        /// method never resets it, so repeated calls keep adding to the previous count.
        /// </summary>
        public int nError; // Ogolna ilosc blednych wartosci w dokumencie
        public DataRow sp_DOKDRA;
        public int WynikSciezki;
        public int WystapiloPomniejszeniePodstawy;
        /// <summary>
        /// Fifty counters, all zero until something outside this file sets them. The XW4010 rules
        /// for section IV read indices 4 to 35 and report an error when the indexed entry is still
        /// zero. Any other index is never read here.
        /// </summary>
        public int[] Pola = new int[50];

        #region Publiczne

        /// <summary>
        /// Leaves every field at its default: Pola all zeros, GetKPWB 0, and pDokumentDRA null.
        /// </summary>
        public CBazaWyliczenDRASzS()
        {
        }

        public override void Dispose()
        {
        }



       

        /// <summary>
        /// Runs the base constructor on the row first, so base state exists before
        /// ParametryWyliczen is called on the parameters.
        /// </summary>
        protected CBazaWyliczenDRASzS(DataRow pInDokumentDRA, ParametryWyliczenia pWyliczenia)
            : base(pInDokumentDRA)
        {
            pDokumentDRA = pInDokumentDRA;
            // GetKPWB is copied only when the parameters are accepted. If they are rejected, it
            // keeps 0 and construction still completes without an exception.
            if (ParametryWyliczen(pWyliczenia) == true)
            {
                GetKPWB = pWyliczenia.GetKPWB;
            }
        }

        protected void AnalizaKoncowegoGlosowania(int LiczbaSciezek)
        {
        }

        protected void InicjujWeryfikacje(DataRow KolBledow, Int64 ID_Dokumentu)
        {
        }

        protected void TestWynikuGlosowaniaPoPodstawach(int MaxSciezka, int LiczbaSciezek)
        {
        }

        /// <summary>
        /// Resets Bledyskladek and then reports an error for each active rule occurrence whose
        /// check fails. Each report calls DodajBlad with the error code and severity from the
        /// occurrence row, the DRA document type, the document id and block id, then the section
        /// and field numbers that match the case label. It also raises nError. A duplicated
        /// occurrence row is checked, and reported, a second time.
        /// </summary>
        protected void ZapisanieRezultatuWeryfikacji()
        {
            // Only Bledyskladek starts again from zero on each call, so after the loop it counts
            // the contribution-field errors of this pass alone.
            Bledyskladek = 0;
            // With no occurrence list, nothing is checked or reported, and Bledyskladek stays at
            // the 0 just set.
            if (m_tListaWystapien != null)
            {
                foreach (DataRow row in m_tListaWystapien)
                {
                    // A row whose AKTYWNE text is exactly "0" is skipped. Any other text,
                    // including an empty one from a DBNull value, lets the rule run.
                    string aktyw = row["AKTYWNE"].ToString();
                    if (aktyw == "0") continue;

                    string REGULA = row["REGULA"].ToString();
                    string WYSTAPIENIE = row["WYSTAPIENIE"].ToString(); ;
                    // Direct unboxing: the KODBLEDU column must hold a boxed int, or this cast
                    // throws before any check runs.
                    int KODBLEDU = (int)row["KODBLEDU"];
                    enStatusWeryfikacji KodKrytBledu;

                    // Asks DaneRegwer for the severity text of this occurrence.
                    string xs; DaneRegwer.DajKrytycznoscBledu(row, out xs);
                    // The numeric code of the first character becomes the enStatusWeryfikacji
                    // value, so the returned text must have at least one character.
                    KodKrytBledu = (enStatusWeryfikacji)xs[0];
                     
                   
                    // Cleared on every row, so each error below is reported against block id 0,
                    // whatever an earlier rule left there.
                    ID_BLOKU = 0;

                    // The key joins rule and occurrence with an underscore. For example, REGULA
                    // "XW1030" and WYSTAPIENIE "1_DRA_X.02" give "XW1030_1_DRA_X.02". Matching is
                    // exact and case-sensitive.
                    switch (REGULA + "_" + WYSTAPIENIE)
                    {
                       
                        #region XW1030_1_DRA_X.02

                        // The first check for section X, field 2 fires only when a positive old
                        // value has become zero. Old 150 and new 0 is reported; old 150 and new 40
                        // is not.
                        case "XW1030_1_DRA_X.02":
                            if (old_DRA_X_02 > 0 && DRA_X_02 == 0)
                            {
                                // Section 10 and field 2 correspond to the DRA_X.02 in the case
                                // label.
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 10, 2, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1030_2_DRA_X.02

                        // The second check for the same field fires on any decrease. Old 150 and
                        // new 40 is reported, and so is 150 to 0, so both checks report when both
                        // occurrences are active.
                        case "XW1030_2_DRA_X.02":
                            if (old_DRA_X_02 > DRA_X_02)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 10, 2, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1020_1_DRA_X.03

                        // The same two checks follow for fields 3, 4 and 5 of section X: the first
                        // reports a drop to exactly zero, the second any fall below the old value.
                        case "XW1020_1_DRA_X.03":
                            if (old_DRA_X_03 > 0 && DRA_X_03 == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 10, 3, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1020_3_DRA_X.03

                        // Catches any decrease of X.03, including the drop to zero already
                        // reported by XW1020_1 when that occurrence is also active.
                        case "XW1020_3_DRA_X.03":
                            if (old_DRA_X_03 > DRA_X_03)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 10, 3, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1110_1_DRA_X.04

                        // X.04: a positive old value that is now zero.
                        case "XW1110_1_DRA_X.04":
                            if (old_DRA_X_04 > 0 && DRA_X_04 == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 10, 4, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1110_2_DRA_X.04

                        // X.04: any fall below the old value.
                        case "XW1110_2_DRA_X.04":
                            if (old_DRA_X_04 > DRA_X_04)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 10, 4, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1050_1_DRA_X.05

                        // X.05: a positive old value that is now zero.
                        case "XW1050_1_DRA_X.05":
                            if (old_DRA_X_05 > 0 && DRA_X_05 == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 10, 5, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1050_2_DRA_X.05

                        // X.05: any fall below the old value.
                        case "XW1050_2_DRA_X.05":
                            if (old_DRA_X_05 > DRA_X_05)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 10, 5, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.04

                        // The XW4010 checks for section IV do not compare old and new values. They
                        // report when the Pola entry with the field's number is still zero, here
                        // Pola[4] for IV.04.
                        case "XW4010_1_DRA_IV.04":
                            if (Pola[4] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 4, 0);
                                nError++;
                                // Only the XW4010 rules raise Bledyskladek in addition to nError,
                                // so it counts the failed contribution fields separately from the
                                // total.
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.05

                        // Pola[5] for IV.05. The fields in this group follow the same pattern and
                        // skip 6, 9, 12 and the other numbers checked by the XW2xxx rules below.
                        case "XW4010_1_DRA_IV.05":
                            if (Pola[5] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 5, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.07

                        // Pola[7] for IV.07.
                        case "XW4010_1_DRA_IV.07":
                            if (Pola[7] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 7, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.08

                        // Pola[8] for IV.08.
                        case "XW4010_1_DRA_IV.08":
                            if (Pola[8] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 8, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.10

                        // Pola[10] for IV.10.
                        case "XW4010_1_DRA_IV.10":
                            if (Pola[10] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 10, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.11

                        case "XW4010_1_DRA_IV.11":
                            if (Pola[11] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 11, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.13

                        // Pola[13] for IV.13.
                        case "XW4010_1_DRA_IV.13":
                            if (Pola[13] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 13, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.14

                        case "XW4010_1_DRA_IV.14":
                            if (Pola[14] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 14, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.16

                        // Pola[16] for IV.16.
                        case "XW4010_1_DRA_IV.16":
                            if (Pola[16] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 16, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.17

                        case "XW4010_1_DRA_IV.17":
                            if (Pola[17] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 17, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.22

                        // Pola[22] for IV.22. Fields 19 to 21 have no Pola check here.
                        case "XW4010_1_DRA_IV.22":
                            if (Pola[22] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 22, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.23

                        case "XW4010_1_DRA_IV.23":
                            if (Pola[23] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 23, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.25

                        // Pola[25] for IV.25.
                        case "XW4010_1_DRA_IV.25":
                            if (Pola[25] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 25, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.26

                        case "XW4010_1_DRA_IV.26":
                            if (Pola[26] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 26, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.28

                        // Pola[28] for IV.28.
                        case "XW4010_1_DRA_IV.28":
                            if (Pola[28] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 28, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.29

                        case "XW4010_1_DRA_IV.29":
                            if (Pola[29] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 29, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.31

                        // Pola[31] for IV.31.
                        case "XW4010_1_DRA_IV.31":
                            if (Pola[31] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 31, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.32

                        case "XW4010_1_DRA_IV.32":
                            if (Pola[32] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 32, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.34

                        // Pola[34] for IV.34.
                        case "XW4010_1_DRA_IV.34":
                            if (Pola[34] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 34, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_IV.35

                        // Pola[35] is the highest index read, well within the 50 entries of Pola.
                        case "XW4010_1_DRA_IV.35":
                            if (Pola[35] == 0)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 35, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_VII.01

                        // For section VII, XW4010 compares old and current values instead. Any
                        // difference, up or down, is reported and also counted in Bledyskladek.
                        case "XW4010_1_DRA_VII.01":
                            if (old_DRA_VII_01 != DRA_VII_01)
                            {
                                // The block number comes from konwertujNa7SerieDRA(7) rather than
                                // a literal, unlike sections IV, V and X.
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, konwertujNa7SerieDRA(7), 1, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_VII.02

                        // VII.02: any change from the old value.
                        case "XW4010_1_DRA_VII.02":
                            if (old_DRA_VII_02 != DRA_VII_02)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, konwertujNa7SerieDRA(7), 2, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_VII.03

                        // VII.03: any change from the old value.
                        case "XW4010_1_DRA_VII.03":
                            if (old_DRA_VII_03 != DRA_VII_03)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, konwertujNa7SerieDRA(7), 3, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW4010_1_DRA_VII.04

                        // VII.04 is the last check that raises Bledyskladek.
                        case "XW4010_1_DRA_VII.04":
                            if (old_DRA_VII_04 != DRA_VII_04)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, konwertujNa7SerieDRA(7), 4, 0);
                                nError++;
                                Bledyskladek++;
                            }
                            break;

                        #endregion

                        #region XW2060_1_DRA_IV.01

                        // The XW2xxx and XW1xxx rules for section IV report any change between old
                        // and current values. They raise nError but not Bledyskladek. Old 100 and
                        // new 100 is silent; 100 to 101 is reported.
                        case "XW2060_1_DRA_IV.01":
                            if (old_DRA_IV_01 != DRA_IV_01)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 1, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2070_1_DRA_IV.02

                        // IV.02: any change.
                        case "XW2070_1_DRA_IV.02":
                            if (old_DRA_IV_02 != DRA_IV_02)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 2, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2100_1_DRA_IV.03

                        // IV.03: any change.
                        case "XW2100_1_DRA_IV.03":
                            if (old_DRA_IV_03 != DRA_IV_03)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 3, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2110_1_DRA_IV.06

                        // IV.06: any change.
                        case "XW2110_1_DRA_IV.06":
                            if (old_DRA_IV_06 != DRA_IV_06)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 6, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2120_1_DRA_IV.09

                        // IV.09: any change.
                        case "XW2120_1_DRA_IV.09":
                            if (old_DRA_IV_09 != DRA_IV_09)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 9, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2130_1_DRA_IV.12

                        // IV.12: any change.
                        case "XW2130_1_DRA_IV.12":
                            if (old_DRA_IV_12 != DRA_IV_12)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 12, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2140_1_DRA_IV.15

                        // IV.15: any change.
                        case "XW2140_1_DRA_IV.15":
                            if (old_DRA_IV_15 != DRA_IV_15)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 15, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2150_1_DRA_IV.18

                        // IV.18: any change.
                        case "XW2150_1_DRA_IV.18":
                            if (old_DRA_IV_18 != DRA_IV_18)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 18, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2080_1_DRA_IV.19

                        // IV.19: any change.
                        case "XW2080_1_DRA_IV.19":
                            if (old_DRA_IV_19 != DRA_IV_19)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 19, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2090_1_DRA_IV.20

                        // IV.20: any change.
                        case "XW2090_1_DRA_IV.20":
                            if (old_DRA_IV_20 != DRA_IV_20)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 20, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2160_1_DRA_IV.21

                        // IV.21: any change.
                        case "XW2160_1_DRA_IV.21":
                            if (old_DRA_IV_21 != DRA_IV_21)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 21, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2170_1_DRA_IV.24

                        // IV.24: any change.
                        case "XW2170_1_DRA_IV.24":
                            if (old_DRA_IV_24 != DRA_IV_24)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 24, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2180_1_DRA_IV.27

                        // IV.27: any change.
                        case "XW2180_1_DRA_IV.27":
                            if (old_DRA_IV_27 != DRA_IV_27)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 27, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1270_1_DRA_IV.30

                        // IV.30: any change.
                        case "XW1270_1_DRA_IV.30":
                            if (old_DRA_IV_30 != DRA_IV_30)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 30, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1190_1_DRA_IV.33

                        // IV.33: any change.
                        case "XW1190_1_DRA_IV.33":
                            if (old_DRA_IV_33 != DRA_IV_33)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 33, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2200_1_DRA_IV.36

                        // IV.36: any change.
                        case "XW2200_1_DRA_IV.36":
                            if (old_DRA_IV_36 != DRA_IV_36)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 36, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2210_1_DRA_IV.37

                        // IV.37 is the highest section IV field checked.
                        case "XW2210_1_DRA_IV.37":
                            if (old_DRA_IV_37 != DRA_IV_37)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 4, 37, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2040_1_DRA_V.02

                        // V.02 reports only a decrease, as the second X checks do. An increase
                        // passes.
                        case "XW2040_1_DRA_V.02":
                            if (old_DRA_V_02 > DRA_V_02)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 5, 2, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2010_1_DRA_V.05

                        // V.05 reports any change.
                        case "XW2010_1_DRA_V.05":
                            if (old_DRA_V_05 != DRA_V_05)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, 5, 5, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2021_1_DRA_VII.05

                        // VII.05 reports any change, with the section VII block number, but does
                        // not count toward Bledyskladek.
                        case "XW2021_1_DRA_VII.05":
                            if (old_DRA_VII_05 != DRA_VII_05)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, konwertujNa7SerieDRA(7), 5, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2020_1_DRA_VII.07

                        // VII.07: any change.
                        case "XW2020_1_DRA_VII.07":
                            if (old_DRA_VII_07 != DRA_VII_07)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, konwertujNa7SerieDRA(7), 7, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW2030_1_DRA_VIII.03

                        // Section VIII gets its block number from konwertujNa7SerieDRA(8).
                        case "XW2030_1_DRA_VIII.03":
                            if (old_DRA_VIII_03 != DRA_VIII_03)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, konwertujNa7SerieDRA(8), 3, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1170_1_DRA_VII.06

                        // VII.06: any change.
                        case "XW1170_1_DRA_VII.06":
                            if (old_DRA_VII_06 != DRA_VII_06)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, konwertujNa7SerieDRA(7), 6, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1040_1_DRA_IX.01

                        // Section IX checks pass a literal 0 as the block id instead of ID_BLOKU.
                        // The result is the same, since ID_BLOKU was set to 0 for this row.
                        case "XW1040_1_DRA_IX.01":
                            if (old_DRA_IX_1 != DRA_IX_1)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, 0, 9, 1, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW1040_2_DRA_IX.02

                        // IX.02: any change.
                        case "XW1040_2_DRA_IX.02":
                            if (old_DRA_IX_2 != DRA_IX_2)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, 0, 9, 2, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        #region XW3077_1_DRA

                        // The key has no field suffix. The check reads the calculation parameters
                        // held by the instance.
                        case "XW3077_1_DRA":
                            // Accepts the insurance title code with or without its leading zero,
                            // "0510" or "510". Only then is a change in VIII.01 reported. Other
                            // codes never report, even when the field changed.
                            if ((pWyliczenia.Wybschematu.SFP_KOD_TYT_UBEZP == "0510" || pWyliczenia.Wybschematu.SFP_KOD_TYT_UBEZP == "510") &&
                                old_DRA_VIII_01 != DRA_VIII_01)
                            {
                                DodajBlad(err, KODBLEDU, KodKrytBledu, (int)TypDokumentu.ZUSDRA, ID_DOKUMENTU, ID_BLOKU, konwertujNa7SerieDRA(8), 1, 0);
                                nError++;
                            }
                            break;

                        #endregion

                        // Any key not listed above, including one from an unknown rule or a
                        // misspelled occurrence, is handed to WeryfikujWyliczenieZdrowotne with
                        // the whole row. That happens after the row has already passed the AKTYWNE
                        // filter and its KODBLEDU and severity have been read.
                        default:
                            WeryfikujWyliczenieZdrowotne(row);
                            break;
                    }
                }
            }
        }

        #endregion
    }
}
