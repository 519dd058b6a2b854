/*
 * Loads one DRA document row (a System.Data DataRow) into decimal fields, recomputes its derived
 * totals and publishes them as named results. PrzepiszDraDoZmiennych parses each column into an
 * sp_ field and copies it into a DRA_ working field and an old_ snapshot field. It also sets null_
 * flags for some columns that were empty. WyliczSumy starts again from the sp_ values and rebuilds
 * the section IV, V, VII, VIII and IX totals, using two percentage rates looked up in XML
 * dictionaries for the settlement period. It writes the results back to the sp_ fields, adds them
 * to m_wyniki and finally calls WyliczSumyZDR.
 */
using System;
using System.Collections.Generic;
using SYVAFEN.PARWYLICZEN; 
using System.Globalization;
using System.Data;
using System.Xml;
using SlownikiXml_ns;

namespace SYVAFEN.WYLICZENIE
{
    /// <summary>
    /// Reads and recomputes the DRA document. Inherited members such as Dokument, GuidDokumentu,
    /// ID_DOKUMENTU, OKRESROZL, m_wyniki, KorektaKwotZaokraglen and PrzepiszZeSlownikaWynikow are
    /// used here but declared in CBazaWzorow.
    /// </summary>
    public class CDokDRA : CBazaWzorow
    {
        /// <summary>
        /// Column names of the contribution amounts. ZerwoscSkladek scans them to decide whether
        /// the document is a zero one. Names use no leading zero ("IV_4"), unlike the field names
        /// (DRA_IV_04).
        /// </summary>
        protected string[] KwotySkladek;
        /// <summary>
        /// Column names of the summed amounts, which WyliczSumy computes rather than takes from
        /// input. This is the same set of keys it adds to m_wyniki for sections IV and VII_5.
        /// </summary>
        protected string[] KwotySumSkladek;
        /// <summary>
        /// Column names X_2 to X_5, read by PrzepiszDraDoZmiennych into sp_DRA_X_02..05 and exposed
        /// through PODSTAWY.
        /// </summary>
        private string[] PolaPodstaw;
        /// <summary>
        /// A two-dimensional table holding one row of four column names. Index it as PolaDRA[0, i]
        /// with i from 0 to 3.
        /// </summary>
        protected string[,] PolaDRA;
        /// <summary>
        /// Working values. PrzepiszDraDoZmiennych fills them from the row, and WyliczSumy resets
        /// them from the sp_ fields before overwriting the derived ones with fresh sums.
        /// </summary>
        public decimal DRA_IV_04; public decimal DRA_IV_05; public decimal DRA_IV_07;
        public decimal DRA_IV_08; public decimal DRA_IV_10; public decimal DRA_IV_11;
        public decimal DRA_IV_13; public decimal DRA_IV_14; public decimal DRA_IV_16;
        public decimal DRA_IV_17; public decimal DRA_IV_22; public decimal DRA_IV_23;
        public decimal DRA_IV_25; public decimal DRA_IV_26; public decimal DRA_IV_28;
        public decimal DRA_IV_29; public decimal DRA_IV_31; public decimal DRA_IV_32;
        public decimal DRA_IV_34; public decimal DRA_IV_35; public decimal DRA_VII_01;
        public decimal DRA_VII_02; public decimal DRA_VII_03; public decimal DRA_VII_04;
        public decimal DRA_VII_05; public decimal DRA_VII_06; public decimal DRA_VIII_01;
        public decimal DRA_VIII_02; public decimal DRA_IX_03; public decimal DRA_X_02;
        public decimal DRA_X_03; public decimal DRA_X_04; public decimal DRA_X_05;
        public decimal DRA_IV_01; public decimal DRA_IV_02; public decimal DRA_IV_03;
        public decimal DRA_IV_06; public decimal DRA_IV_09; public decimal DRA_IV_12;
        public decimal DRA_IV_15; public decimal DRA_IV_18; public decimal DRA_IV_19;
        public decimal DRA_IV_20; public decimal DRA_IV_21; public decimal DRA_IV_24;
        public decimal DRA_IV_27; public decimal DRA_IV_30; public decimal DRA_IV_33;
        public decimal DRA_IV_36; public decimal DRA_IV_37; public decimal DRA_V_01;
        public decimal DRA_V_02; public decimal DRA_V_03; public decimal DRA_V_04;
        public decimal DRA_V_05; public decimal DRA_VII_07; public decimal DRA_VIII_03;
        public decimal DRA_IX_1; public decimal DRA_IX_2;

        /// <summary>
        /// Values as parsed from the row. After WyliczSumy they also hold the recomputed totals,
        /// which makes them the source for the next WyliczSumy call.
        /// </summary>
        public decimal sp_DRA_IV_04; public decimal sp_DRA_IV_05; public decimal sp_DRA_IV_07;
        public decimal sp_DRA_IV_08; public decimal sp_DRA_IV_10; public decimal sp_DRA_IV_11;
        public decimal sp_DRA_IV_13; public decimal sp_DRA_IV_14; public decimal sp_DRA_IV_16;
        public decimal sp_DRA_IV_17; public decimal sp_DRA_IV_22; public decimal sp_DRA_IV_23;
        public decimal sp_DRA_IV_25; public decimal sp_DRA_IV_26; public decimal sp_DRA_IV_28;
        public decimal sp_DRA_IV_29; public decimal sp_DRA_IV_31; public decimal sp_DRA_IV_32;
        public decimal sp_DRA_IV_34; public decimal sp_DRA_IV_35; public decimal sp_DRA_IX_03;
        public decimal sp_DRA_VII_01; public decimal sp_DRA_VII_02; public decimal sp_DRA_VII_03;
        public decimal sp_DRA_VII_04; public decimal sp_DRA_VII_05; public decimal sp_DRA_VII_06;
        /// <summary>
        /// The null_ flags mark columns whose text was empty when the row was read. A parsed 0
        /// cannot tell "empty" from "0", so WyliczSumy needs these flags for V_02 and VII_06.
        /// </summary>
        public bool null_VII_01; public bool null_VII_02; public bool null_VII_03;
        public bool null_VII_04; public bool null_VII_06; public decimal sp_DRA_VIII_01;
        public decimal sp_DRA_VIII_02; public bool null_VIII_01; public decimal sp_DRA_X_02;
        public decimal sp_DRA_X_03; public decimal sp_DRA_X_04; public decimal sp_DRA_X_05;
        public decimal sp_DRA_IV_01; public decimal sp_DRA_IV_02; public decimal sp_DRA_IV_03;
        public decimal sp_DRA_IV_06; public decimal sp_DRA_IV_09; public decimal sp_DRA_IV_12;
        public decimal sp_DRA_IV_15; public decimal sp_DRA_IV_18; public decimal sp_DRA_IV_19;
        public decimal sp_DRA_IV_20; public decimal sp_DRA_IV_21; public decimal sp_DRA_IV_24;
        public decimal sp_DRA_IV_27; public decimal sp_DRA_IV_30; public decimal sp_DRA_IV_33;
        public decimal sp_DRA_IV_36; public decimal sp_DRA_IV_37; public decimal sp_DRA_V_01;
        public decimal sp_DRA_V_02; public decimal sp_DRA_V_03; public decimal sp_DRA_V_04;
        public decimal sp_DRA_V_05; public bool null_V_02; public decimal sp_DRA_VII_07;
        public decimal sp_DRA_VIII_03; public decimal sp_DRA_IX_1; public decimal sp_DRA_IX_2;
        
        /// <summary>
        /// A snapshot of the values as first read, set only in PrzepiszDraDoZmiennych. Nothing in
        /// this class changes them afterwards, so they keep the pre-calculation amounts.
        /// </summary>
        public decimal old_DRA_IV_04; public decimal old_DRA_IV_05; public decimal old_DRA_IV_07;
        public decimal old_DRA_IV_08; public decimal old_DRA_IV_10; public decimal old_DRA_IV_11;
        public decimal old_DRA_IV_13; public decimal old_DRA_IV_14; public decimal old_DRA_IV_16;
        public decimal old_DRA_IV_17; public decimal old_DRA_IV_22; public decimal old_DRA_IV_23;
        public decimal old_DRA_IV_25; public decimal old_DRA_IV_26; public decimal old_DRA_IV_28;
        public decimal old_DRA_IV_29; public decimal old_DRA_IV_31; public decimal old_DRA_IV_32;
        public decimal old_DRA_IV_34; public decimal old_DRA_IV_35; public decimal old_DRA_VII_01;
        public decimal old_DRA_VII_02; public decimal old_DRA_VII_03; public decimal old_DRA_VII_04;
        public decimal old_DRA_VII_05; public decimal old_DRA_VII_06; public decimal old_DRA_IX_03;
        public decimal old_DRA_VIII_01; public decimal old_DRA_VIII_02; public bool null_X_02;
        public bool null_X_03; public bool null_X_04; public bool null_X_05;
        public decimal old_DRA_X_02; public decimal old_DRA_X_03; public decimal old_DRA_X_04;
        public decimal old_DRA_X_05; public decimal old_DRA_IV_01; public decimal old_DRA_IV_02;
        public decimal old_DRA_IV_03; public decimal old_DRA_IV_06; public decimal old_DRA_IV_09;
        public decimal old_DRA_IV_12; public decimal old_DRA_IV_15; public decimal old_DRA_IV_18;
        public decimal old_DRA_IV_19; public decimal old_DRA_IV_20; public decimal old_DRA_IV_21;
        public decimal old_DRA_IV_24; public decimal old_DRA_IV_27; public decimal old_DRA_IV_30;
        public decimal old_DRA_IV_33; public decimal old_DRA_IV_36; public decimal old_DRA_IV_37;
        public decimal old_DRA_V_01; public decimal old_DRA_V_02; public decimal old_DRA_V_03;
        public decimal old_DRA_V_04; public decimal old_DRA_V_05; public decimal old_DRA_VII_07;
        public decimal old_DRA_VIII_03; public decimal old_DRA_IX_1; public decimal old_DRA_IX_2;

        /// <summary>
        /// Explicit values 0 to 5, so stored or compared integers keep their meaning even if
        /// members are reordered.
        /// </summary>
        public enum FinansowaniePrzez
        {
            PODSTAWY=0,
            UBEZPIECZONEGO=1,
            PLATNIKA=2,
            BUDZET_PANSTWA=3,
            PFRON=4,
            FUNDUSZ_KOSCIELNY=5,
        }

        /// <summary>
        /// The numbering restarts at 1 for each section, so members share values. IV_01, V_01,
        /// VII_01 and X_01 are all 1, and IV_03 and V_03 are both 3. A number alone does not
        /// identify a field, and converting such a value back to a name can return any member with
        /// that value.
        /// </summary>
        protected enum enumPola
        {
            IV_01 = 1, IV_02, IV_03, IV_04, IV_05, IV_06, IV_07, IV_08, IV_09, IV_10,
            IV_11, IV_12, IV_13, IV_14, IV_15, IV_16, IV_17, IV_18, IV_19, IV_20,
            IV_21, IV_22, IV_23, IV_24, IV_25, IV_26, IV_27, IV_28, IV_29, IV_30,
            IV_31, IV_32, IV_33, IV_34, IV_35, IV_36, IV_37,

            /// <summary>
            /// V_02 is absent, so V_01 = 1, V_03 = 3 and V_04 = 4 (continuing from the explicit 3).
            /// </summary>
            V_01 = 1, V_03 = 3, V_04,

            VII_01 = 1, VII_02, VII_03, VII_04, VII_05, VII_06, VII_07,

            X_01 = 1, X_02, X_03, X_04, X_05, X_06
        }

        /// <summary>
        /// DRASZS is set when the three X_1 parts joined have exactly six characters, and it forces
        /// VII_06 to zero in WyliczSumy. Zerowy holds the last ZerwoscSkladek result.
        /// </summary>
        private bool DRASZS; protected bool Zerowy;
        /// <summary>
        /// Returns the PolaPodstaw array itself, not a copy, so a caller that changes an element
        /// changes this object's list.
        /// </summary>
        public string[] PODSTAWY
        {
            get { return PolaPodstaw; }
        }
        

        /// <summary>
        /// Only sets up the column-name tables. No row is read, so every amount stays 0 and every
        /// null_ flag stays false until PrzepiszDraDoZmiennych is called.
        /// </summary>
        public CDokDRA()
        {
            // The VII and VIII names in this list go through konwertujNa7SerieDRA wherever they
            // are used to index a row.
            KwotySkladek = new string[]{"IV_4","IV_5",
                                        "IV_7","IV_8","IV_10","IV_11","IV_13","IV_14","IV_16","IV_17",
                                        "IV_22","IV_23","IV_25","IV_26","IV_28","IV_29","IV_31","IV_32","IV_34","IV_35",
                                        "VII_1","VII_2","VII_3","VII_4","VII_6",
                                        "VIII_1","VIII_2"}; //drukowane składki w DRA
            KwotySumSkladek = new string[] { "IV_1", "IV_2", "IV_3" , "IV_6", "IV_9", "IV_12", "IV_15", "IV_18", "IV_19", "IV_20", "IV_21", "IV_24", "IV_27", "IV_30", "IV_33", "IV_36", "IV_37", "VII_5" }; //drukowane sumy składek w DRA
            // The same four names are read individually as X_2..X_5 in PrzepiszDraDoZmiennych.
            PolaPodstaw = new string[] { "X_2", "X_3", "X_4", "X_5" };
            
            // One row of four names: IV_1, IV_2, IV_19 and IV_20.
            PolaDRA = new string[,]{{"IV_1","IV_2","IV_19","IV_20"}};
        }
        
        
        /// <summary>
        /// Builds the same name tables as the parameterless constructor and then reads the row at
        /// once. The row must therefore contain every column that PrzepiszDraDoZmiennych indexes,
        /// or the indexer throws.
        /// </summary>
        public CDokDRA(DataRow pInDokumentDRA)
        {
            KwotySkladek = new string[]
            {
                "IV_4","IV_5",
                "IV_7","IV_8","IV_10","IV_11","IV_13","IV_14","IV_16","IV_17",
                "IV_22","IV_23","IV_25","IV_26","IV_28","IV_29","IV_31","IV_32","IV_34","IV_35",
                "VII_1","VII_2","VII_3","VII_4","VII_6",
                "VIII_1","VIII_2"
            }; //drukowane składki w DRA

            KwotySumSkladek = new string[]
            {
                "IV_1","IV_2","IV_3"
                ,"IV_6","IV_9","IV_12","IV_15",
                "IV_18","IV_19","IV_20","IV_21","IV_24","IV_27","IV_30","IV_33","IV_36","IV_37",
                "VII_5"
            }; //drukowane sumy składek w DRA

            PolaPodstaw = new string[] { "X_2", "X_3", "X_4", "X_5" };
            
            PolaDRA = new string[,]{{"IV_1","IV_2","IV_19","IV_20"}};

            // Must run after the tables are set, because the reading code and later calls depend
            // on them.
            PrzepiszDraDoZmiennych(pInDokumentDRA);
            
        }

        /// <summary>
        /// Returns false as soon as any contribution column has non-empty text parsing to more than
        /// 0. It returns true only when all 27 are empty, zero or negative. For example, all empty
        /// except IV_4 = "0.00" gives true, and IV_5 = "12" gives false. Each name is mapped
        /// through konwertujNa7SerieDRA before indexing the row.
        /// </summary>
        public bool ZerwoscSkladek(DataRow DRA)
        {
            this.Zerowy = false;
            // Decimal.Parse, unlike the TryParse used elsewhere, throws on non-empty text that is
            // not a number in the current culture.
            foreach (string s in this.KwotySkladek)
                if (DRA[konwertujNa7SerieDRA(s)].ToString().Length > 0 && Decimal.Parse(DRA[konwertujNa7SerieDRA(s)].ToString()) > 0)
                    return this.Zerowy;
            // Reached only when no column qualified, so Zerowy stays false on any early return.
            this.Zerowy = true;
            return this.Zerowy;
        }

        /// <summary>
        /// Reads the row into the sp_ fields and then copies them into the DRA_ and old_ fields.
        /// The row is kept in Dokument. It may also be changed here: III_1 is set to 1 for a
        /// six-character series with an empty III_1. Failed or empty parses leave the field at 0.
        /// </summary>
        public void PrzepiszDraDoZmiennych(DataRow DokumentDRA)
        {
            // Stored before parsing so base-class code can use the same row later.
            this.Dokument = DokumentDRA;
            // A direct cast, so a DBNull or non-Guid value in GUIDDOKUMENT throws
            // InvalidCastException.
            this.GuidDokumentu = (Guid)DokumentDRA["GUIDDOKUMENT"];
            // Non-numeric or empty text leaves ID_DOKUMENTU at 0.
            Int32.TryParse(DokumentDRA["ID_DOKUMENTU"].ToString(), out this.ID_DOKUMENTU);
            //DRA
            Decimal.TryParse(DokumentDRA["IV_4"].ToString(), out this.sp_DRA_IV_04);
            // The section IV amounts are read by their plain column names, while sections VII,
            // VIII and IX_3 below go through konwertujNa7SerieDRA.
            Decimal.TryParse(DokumentDRA["IV_5"].ToString(), out this.sp_DRA_IV_05);
            Decimal.TryParse(DokumentDRA["IV_7"].ToString(), out this.sp_DRA_IV_07);
            Decimal.TryParse(DokumentDRA["IV_8"].ToString(), out this.sp_DRA_IV_08);
            Decimal.TryParse(DokumentDRA["IV_10"].ToString(), out this.sp_DRA_IV_10);
            Decimal.TryParse(DokumentDRA["IV_11"].ToString(), out this.sp_DRA_IV_11);
            Decimal.TryParse(DokumentDRA["IV_13"].ToString(), out this.sp_DRA_IV_13);
            Decimal.TryParse(DokumentDRA["IV_14"].ToString(), out this.sp_DRA_IV_14);
            Decimal.TryParse(DokumentDRA["IV_16"].ToString(), out this.sp_DRA_IV_16);
            Decimal.TryParse(DokumentDRA["IV_17"].ToString(), out this.sp_DRA_IV_17);
            Decimal.TryParse(DokumentDRA["IV_22"].ToString(), out this.sp_DRA_IV_22);
            Decimal.TryParse(DokumentDRA["IV_23"].ToString(), out this.sp_DRA_IV_23);
            Decimal.TryParse(DokumentDRA["IV_25"].ToString(), out this.sp_DRA_IV_25);
            Decimal.TryParse(DokumentDRA["IV_26"].ToString(), out this.sp_DRA_IV_26);
            Decimal.TryParse(DokumentDRA["IV_28"].ToString(), out this.sp_DRA_IV_28);
            Decimal.TryParse(DokumentDRA["IV_29"].ToString(), out this.sp_DRA_IV_29);
            Decimal.TryParse(DokumentDRA["IV_31"].ToString(), out this.sp_DRA_IV_31);
            Decimal.TryParse(DokumentDRA["IV_32"].ToString(), out this.sp_DRA_IV_32);
            Decimal.TryParse(DokumentDRA["IV_34"].ToString(), out this.sp_DRA_IV_34);
            Decimal.TryParse(DokumentDRA["IV_35"].ToString(), out this.sp_DRA_IV_35);

            //Tab.VII
            if (DokumentDRA[konwertujNa7SerieDRA("VII_1")].ToString() == "")
                this.null_VII_01 = true;
            if (DokumentDRA[konwertujNa7SerieDRA("VII_2")].ToString() == "")
                this.null_VII_02 = true;
            if (DokumentDRA[konwertujNa7SerieDRA("VII_3")].ToString() == "")
                this.null_VII_03 = true;
            if (DokumentDRA[konwertujNa7SerieDRA("VII_4")].ToString() == "")
                this.null_VII_04 = true;
            if (DokumentDRA[konwertujNa7SerieDRA("VII_6")].ToString() == "")
                this.null_VII_06 = true;
            // Empty text parses to 0, and the null_ flags set just above are the only record that
            // the column was empty. The flags are only ever set to true here.
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VII_1")].ToString(), out this.sp_DRA_VII_01);
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VII_2")].ToString(), out this.sp_DRA_VII_02);
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VII_3")].ToString(), out this.sp_DRA_VII_03);
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VII_4")].ToString(), out this.sp_DRA_VII_04);
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VII_5")].ToString(), out this.sp_DRA_VII_05);
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VII_6")].ToString(), out this.sp_DRA_VII_06);
            //Tab.VIII
            if (DokumentDRA[konwertujNa7SerieDRA("VIII_1")].ToString() == "")
                this.null_VIII_01 = true;

            // Only VIII_1 gets an empty-text flag; VIII_2 is parsed without one.
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VIII_1")].ToString(), out this.sp_DRA_VIII_01);
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VIII_2")].ToString(), out this.sp_DRA_VIII_02);

            //TabelaX
            if (DokumentDRA["X_2"].ToString() == "")
                this.null_X_02 = true;
            if (DokumentDRA["X_3"].ToString() == "")
                this.null_X_03 = true;
            if (DokumentDRA["X_4"].ToString() == "")
                this.null_X_04 = true;
            if (DokumentDRA["X_5"].ToString() == "")
                this.null_X_05 = true;
            // X_2..X_5 get both an empty flag and a parsed value. These are the same names listed
            // in PolaPodstaw.
            Decimal.TryParse(DokumentDRA["X_2"].ToString(), out this.sp_DRA_X_02);
            Decimal.TryParse(DokumentDRA["X_3"].ToString(), out this.sp_DRA_X_03);
            Decimal.TryParse(DokumentDRA["X_4"].ToString(), out this.sp_DRA_X_04);
            Decimal.TryParse(DokumentDRA["X_5"].ToString(), out this.sp_DRA_X_05);

            // These are the summed columns. Their stored values are read here, but WyliczSumy
            // replaces them with recomputed sums.
            Decimal.TryParse(DokumentDRA["IV_1"].ToString(), out this.sp_DRA_IV_01);
            Decimal.TryParse(DokumentDRA["IV_2"].ToString(), out this.sp_DRA_IV_02);
            Decimal.TryParse(DokumentDRA["IV_3"].ToString(), out this.sp_DRA_IV_03);
            Decimal.TryParse(DokumentDRA["IV_6"].ToString(), out this.sp_DRA_IV_06);
            Decimal.TryParse(DokumentDRA["IV_9"].ToString(), out this.sp_DRA_IV_09);
            Decimal.TryParse(DokumentDRA["IV_12"].ToString(), out this.sp_DRA_IV_12);
            Decimal.TryParse(DokumentDRA["IV_15"].ToString(), out this.sp_DRA_IV_15);
            Decimal.TryParse(DokumentDRA["IV_18"].ToString(), out this.sp_DRA_IV_18);
            Decimal.TryParse(DokumentDRA["IV_19"].ToString(), out this.sp_DRA_IV_19);
            Decimal.TryParse(DokumentDRA["IV_20"].ToString(), out this.sp_DRA_IV_20);
            Decimal.TryParse(DokumentDRA["IV_21"].ToString(), out this.sp_DRA_IV_21);
            Decimal.TryParse(DokumentDRA["IV_24"].ToString(), out this.sp_DRA_IV_24);
            Decimal.TryParse(DokumentDRA["IV_27"].ToString(), out this.sp_DRA_IV_27);
            Decimal.TryParse(DokumentDRA["IV_30"].ToString(), out this.sp_DRA_IV_30);
            Decimal.TryParse(DokumentDRA["IV_33"].ToString(), out this.sp_DRA_IV_33);
            Decimal.TryParse(DokumentDRA["IV_36"].ToString(), out this.sp_DRA_IV_36);
            Decimal.TryParse(DokumentDRA["IV_37"].ToString(), out this.sp_DRA_IV_37);

            // V_2 alone among section V has an empty flag, because WyliczSumy fills an empty V_2
            // from V_1 and a looked-up rate.
            Decimal.TryParse(DokumentDRA["V_1"].ToString(), out this.sp_DRA_V_01);
            if (DokumentDRA["V_2"].ToString() == "")
                this.null_V_02 = true;
            Decimal.TryParse(DokumentDRA["V_2"].ToString(), out this.sp_DRA_V_02);
            Decimal.TryParse(DokumentDRA["V_3"].ToString(), out this.sp_DRA_V_03);
            Decimal.TryParse(DokumentDRA["V_4"].ToString(), out this.sp_DRA_V_04);
            Decimal.TryParse(DokumentDRA["V_5"].ToString(), out this.sp_DRA_V_05);
            
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VII_5")].ToString(), out this.sp_DRA_VII_05);
            // VII_7, VIII_3 and IX_3 go through konwertujNa7SerieDRA, while IX_1 and IX_2 below
            // are read directly.
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VII_7")].ToString(), out this.sp_DRA_VII_07);
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("VIII_3")].ToString(), out this.sp_DRA_VIII_03);
            Decimal.TryParse(DokumentDRA[konwertujNa7SerieDRA("IX_3")].ToString(), out this.sp_DRA_IX_03);
            Decimal.TryParse(DokumentDRA["IX_1"].ToString(), out this.sp_DRA_IX_1);
            Decimal.TryParse(DokumentDRA["IX_2"].ToString(), out this.sp_DRA_IX_2);

            // Joins the three X_1 parts as text. For example, "01", "02" and "03" give "010203",
            // whose length 6 sets DRASZS. Empty parts shorten the result, so DRASZS is then false.
            String SerieDRA = DokumentDRA["X_1_1"].ToString();
            SerieDRA += DokumentDRA["X_1_2"].ToString();
            SerieDRA += DokumentDRA["X_1_3"].ToString();
            if (SerieDRA.Length == 6)
            {
                this.DRASZS = true;
                // Writes the default back into the caller's DataRow, so the row changes as a side
                // effect of reading it.
                if (DokumentDRA["III_1"].ToString() == "")
                    DokumentDRA["III_1"] = 1;
            }
            else
                this.DRASZS = false;

            // Working copies start equal to the parsed values, so DRA_ fields are meaningful
            // before WyliczSumy runs.
            this.DRA_X_02 = sp_DRA_X_02;
            this.DRA_X_03 = sp_DRA_X_03;
            this.DRA_X_04 = sp_DRA_X_04;
            this.DRA_X_05 = sp_DRA_X_05;
            this.DRA_IV_04 = sp_DRA_IV_04;
            this.DRA_IV_05 = sp_DRA_IV_05;
            this.DRA_IV_07 = sp_DRA_IV_07;
            this.DRA_IV_08 = sp_DRA_IV_08;
            this.DRA_IV_10 = sp_DRA_IV_10;
            this.DRA_IV_11 = sp_DRA_IV_11;
            this.DRA_IV_13 = sp_DRA_IV_13;
            this.DRA_IV_14 = sp_DRA_IV_14;
            this.DRA_IV_16 = sp_DRA_IV_16;
            this.DRA_IV_17 = sp_DRA_IV_17;
            this.DRA_IV_22 = sp_DRA_IV_22;
            this.DRA_IV_23 = sp_DRA_IV_23;
            this.DRA_IV_25 = sp_DRA_IV_25;
            this.DRA_IV_26 = sp_DRA_IV_26;
            this.DRA_IV_28 = sp_DRA_IV_28;
            this.DRA_IV_29 = sp_DRA_IV_29;
            this.DRA_IV_31 = sp_DRA_IV_31;
            this.DRA_IV_32 = sp_DRA_IV_32;
            this.DRA_IV_34 = sp_DRA_IV_34;
            this.DRA_IV_35 = sp_DRA_IV_35;
            this.DRA_VII_01 = sp_DRA_VII_01;
            this.DRA_VII_02 = sp_DRA_VII_02;
            this.DRA_VII_03 = sp_DRA_VII_03;
            this.DRA_VII_04 = sp_DRA_VII_04;
            this.DRA_VII_06 = sp_DRA_VII_06;
            this.DRA_VIII_01 = sp_DRA_VIII_01;
            this.DRA_VIII_02 = sp_DRA_VIII_02; 
            this.DRA_IX_03 = sp_DRA_IX_03; 
            this.DRA_IX_1 = sp_DRA_IX_1;
            this.DRA_IX_2 = sp_DRA_IX_2;
            this.DRA_IV_01 = sp_DRA_IV_01;
            this.DRA_IV_02 = sp_DRA_IV_02;
            this.DRA_IV_03 = sp_DRA_IV_03;
            this.DRA_IV_06 = sp_DRA_IV_06;
            this.DRA_IV_09 = sp_DRA_IV_09;
            this.DRA_IV_12 = sp_DRA_IV_12;
            this.DRA_IV_15 = sp_DRA_IV_15;
            this.DRA_IV_18 = sp_DRA_IV_18;
            this.DRA_IV_19 = sp_DRA_IV_19;
            this.DRA_IV_20 = sp_DRA_IV_20;
            this.DRA_IV_21 = sp_DRA_IV_21;
            this.DRA_IV_24 = sp_DRA_IV_24;
            this.DRA_IV_27 = sp_DRA_IV_27;
            this.DRA_IV_30 = sp_DRA_IV_30;
            this.DRA_IV_33 = sp_DRA_IV_33;
            this.DRA_IV_36 = sp_DRA_IV_36;
            this.DRA_IV_37 = sp_DRA_IV_37;
            this.DRA_V_01 = sp_DRA_V_01;
            this.DRA_V_02 = sp_DRA_V_02;
            this.DRA_V_03 = sp_DRA_V_03;
            this.DRA_V_04 = sp_DRA_V_04;
            this.DRA_V_05 = sp_DRA_V_05;
            this.DRA_VII_05 = sp_DRA_VII_05;
            this.DRA_VII_07 = sp_DRA_VII_07;
            this.DRA_VIII_03 = sp_DRA_VIII_03;
            // Snapshot of the parsed values. WyliczSumy never touches old_ fields, so they stay as
            // read.
            this.old_DRA_X_02 = sp_DRA_X_02;
            this.old_DRA_X_03 = sp_DRA_X_03;
            this.old_DRA_X_04 = sp_DRA_X_04;
            this.old_DRA_X_05 = sp_DRA_X_05;
            this.old_DRA_IV_04 = sp_DRA_IV_04;
            this.old_DRA_IV_05 = sp_DRA_IV_05;
            this.old_DRA_IV_07 = sp_DRA_IV_07;
            this.old_DRA_IV_08 = sp_DRA_IV_08;
            this.old_DRA_IV_10 = sp_DRA_IV_10;
            this.old_DRA_IV_11 = sp_DRA_IV_11;
            this.old_DRA_IV_13 = sp_DRA_IV_13;
            this.old_DRA_IV_14 = sp_DRA_IV_14;
            this.old_DRA_IV_16 = sp_DRA_IV_16;
            this.old_DRA_IV_17 = sp_DRA_IV_17;
            this.old_DRA_IV_22 = sp_DRA_IV_22;
            this.old_DRA_IV_23 = sp_DRA_IV_23;
            this.old_DRA_IV_25 = sp_DRA_IV_25;
            this.old_DRA_IV_26 = sp_DRA_IV_26;
            this.old_DRA_IV_28 = sp_DRA_IV_28;
            this.old_DRA_IV_29 = sp_DRA_IV_29;
            this.old_DRA_IV_31 = sp_DRA_IV_31;
            this.old_DRA_IV_32 = sp_DRA_IV_32;
            this.old_DRA_IV_34 = sp_DRA_IV_34;
            this.old_DRA_IV_35 = sp_DRA_IV_35;
            this.old_DRA_VII_01 = sp_DRA_VII_01;
            this.old_DRA_VII_02 = sp_DRA_VII_02;
            this.old_DRA_VII_03 = sp_DRA_VII_03;
            this.old_DRA_VII_04 = sp_DRA_VII_04;
            this.old_DRA_VII_06 = sp_DRA_VII_06;
            this.old_DRA_VIII_01 = sp_DRA_VIII_01;
            this.old_DRA_VIII_02 = sp_DRA_VIII_02;
            this.old_DRA_IX_03 = sp_DRA_IX_03; 
            this.old_DRA_IX_1 = sp_DRA_IX_1;
            this.old_DRA_IX_2 = sp_DRA_IX_2;
            this.old_DRA_IV_01 = sp_DRA_IV_01;
            this.old_DRA_IV_02 = sp_DRA_IV_02;
            this.old_DRA_IV_03 = sp_DRA_IV_03;
            this.old_DRA_IV_06 = sp_DRA_IV_06;
            this.old_DRA_IV_09 = sp_DRA_IV_09;
            this.old_DRA_IV_12 = sp_DRA_IV_12;
            this.old_DRA_IV_15 = sp_DRA_IV_15;
            this.old_DRA_IV_18 = sp_DRA_IV_18;
            this.old_DRA_IV_19 = sp_DRA_IV_19;
            this.old_DRA_IV_20 = sp_DRA_IV_20;
            this.old_DRA_IV_21 = sp_DRA_IV_21;
            this.old_DRA_IV_24 = sp_DRA_IV_24;
            this.old_DRA_IV_27 = sp_DRA_IV_27;
            this.old_DRA_IV_30 = sp_DRA_IV_30;
            this.old_DRA_IV_33 = sp_DRA_IV_33;
            this.old_DRA_IV_36 = sp_DRA_IV_36;
            this.old_DRA_IV_37 = sp_DRA_IV_37;
            this.old_DRA_V_01 = sp_DRA_V_01;
            this.old_DRA_V_02 = sp_DRA_V_02;
            this.old_DRA_V_03 = sp_DRA_V_03;
            this.old_DRA_V_04 = sp_DRA_V_04;
            this.old_DRA_V_05 = sp_DRA_V_05;
            this.old_DRA_VII_05 = sp_DRA_VII_05;
            this.old_DRA_VII_07 = sp_DRA_VII_07;
            this.old_DRA_VIII_03 = sp_DRA_VIII_03;
        }

        /// <summary>
        /// Hands the row to the base class with true, which the trailing comment ties to copying
        /// only the fields printed in the DRA. The int result is passed through unchanged, and the
        /// ref parameter is never reassigned here.
        /// </summary>
        public int PrzepiszZmienneSlownikaWynikowDoDra(ref DataRow pInDokumentDRA)
        {
            return base.PrzepiszZeSlownikaWynikow(pInDokumentDRA,true);     //przepisuje tylko drukowane w dokumencie DRA
        }

        /// <summary>
        /// Rebuilds all derived DRA totals from the sp_ values and adds them to m_wyniki. If
        /// ZERO_VII_06 is true, VII_06 is set to 0 regardless of its input. DRA_IX_03 is not reset
        /// here and keeps the value it had, the one read from the row.
        /// </summary>
        protected void WyliczSumy(Boolean ZERO_VII_06 = false)
        {

            // Restoring every DRA_ field from sp_ first means repeated calls start from the same
            // inputs. It also means changes made directly to DRA_ fields are lost.
            DRA_X_02 = sp_DRA_X_02;
            DRA_X_03 = sp_DRA_X_03;
            DRA_X_04 = sp_DRA_X_04;
            DRA_X_05 = sp_DRA_X_05;
            DRA_IV_04 = sp_DRA_IV_04;
            DRA_IV_05 = sp_DRA_IV_05;
            DRA_IV_07 = sp_DRA_IV_07;
            DRA_IV_08 = sp_DRA_IV_08;
            DRA_IV_10 = sp_DRA_IV_10;
            DRA_IV_11 = sp_DRA_IV_11;
            DRA_IV_13 = sp_DRA_IV_13;
            DRA_IV_14 = sp_DRA_IV_14;
            DRA_IV_16 = sp_DRA_IV_16;
            DRA_IV_17 = sp_DRA_IV_17;
            DRA_IV_22 = sp_DRA_IV_22;
            DRA_IV_23 = sp_DRA_IV_23;
            DRA_IV_25 = sp_DRA_IV_25;
            DRA_IV_26 = sp_DRA_IV_26;
            DRA_IV_28 = sp_DRA_IV_28;
            DRA_IV_29 = sp_DRA_IV_29;
            DRA_IV_31 = sp_DRA_IV_31;
            DRA_IV_32 = sp_DRA_IV_32;
            DRA_IV_34 = sp_DRA_IV_34;
            DRA_IV_35 = sp_DRA_IV_35;
            DRA_VII_01 = sp_DRA_VII_01;
            DRA_VII_02 = sp_DRA_VII_02;
            DRA_VII_03 = sp_DRA_VII_03;
            DRA_VII_04 = sp_DRA_VII_04;
            DRA_VII_06 = sp_DRA_VII_06;
            DRA_VIII_01 = sp_DRA_VIII_01;
            DRA_VIII_02 = sp_DRA_VIII_02;
            DRA_IV_01 = sp_DRA_IV_01;
            DRA_IV_02 = sp_DRA_IV_02;
            DRA_IV_03 = sp_DRA_IV_03;
            DRA_IV_06 = sp_DRA_IV_06;
            DRA_IV_09 = sp_DRA_IV_09;
            DRA_IV_12 = sp_DRA_IV_12;
            DRA_IV_15 = sp_DRA_IV_15;
            DRA_IV_18 = sp_DRA_IV_18;
            DRA_IV_19 = sp_DRA_IV_19;
            DRA_IV_20 = sp_DRA_IV_20;
            DRA_IV_21 = sp_DRA_IV_21;
            DRA_IV_24 = sp_DRA_IV_24;
            DRA_IV_27 = sp_DRA_IV_27;
            DRA_IV_30 = sp_DRA_IV_30;
            DRA_IV_33 = sp_DRA_IV_33;
            DRA_IV_36 = sp_DRA_IV_36;
            DRA_IV_37 = sp_DRA_IV_37;
            DRA_V_01 = sp_DRA_V_01;
            DRA_V_02 = sp_DRA_V_02;
            DRA_V_03 = sp_DRA_V_03;
            DRA_V_04 = sp_DRA_V_04;
            DRA_V_05 = sp_DRA_V_05;
            DRA_VII_05 = sp_DRA_VII_05;
            DRA_VII_07 = sp_DRA_VII_07;
            DRA_VIII_03 = sp_DRA_VIII_03;

            // Sums across the five contribution rows. For example, IV_04 = 100, IV_07 = 20 and the
            // others 0 give IV_01 = 120.
            this.DRA_IV_01 = this.DRA_IV_04 + this.DRA_IV_07 + this.DRA_IV_10 + this.DRA_IV_13 + this.DRA_IV_16;
            this.DRA_IV_02 = this.DRA_IV_05 + this.DRA_IV_08 + this.DRA_IV_11 + this.DRA_IV_14 + this.DRA_IV_17;
            // IV_03 depends on IV_01 and IV_02, so it must stay after both.
            this.DRA_IV_03 = this.DRA_IV_01 + this.DRA_IV_02;
            this.DRA_IV_06 = this.DRA_IV_04 + this.DRA_IV_05;
            this.DRA_IV_09 = this.DRA_IV_07 + this.DRA_IV_08;
            this.DRA_IV_12 = this.DRA_IV_10 + this.DRA_IV_11;
            this.DRA_IV_15 = this.DRA_IV_13 + this.DRA_IV_14;
            this.DRA_IV_18 = this.DRA_IV_16 + this.DRA_IV_17;
            // IV_19 and IV_20 mirror IV_01 and IV_02 for the second group of rows (22 to 35).
            // IV_21 then combines them.
            this.DRA_IV_19 = this.DRA_IV_22 + this.DRA_IV_25 + this.DRA_IV_28 + this.DRA_IV_31 + this.DRA_IV_34;
            this.DRA_IV_20 = this.DRA_IV_23 + this.DRA_IV_26 + this.DRA_IV_29 + this.DRA_IV_32 + this.DRA_IV_35;
            this.DRA_IV_21 = this.DRA_IV_19 + this.DRA_IV_20;
            this.DRA_IV_24 = this.DRA_IV_22 + this.DRA_IV_23;
            this.DRA_IV_27 = this.DRA_IV_25 + this.DRA_IV_26;
            this.DRA_IV_30 = this.DRA_IV_28 + this.DRA_IV_29;
            this.DRA_IV_33 = this.DRA_IV_31 + this.DRA_IV_32;
            this.DRA_IV_36 = this.DRA_IV_34 + this.DRA_IV_35;
            // IV_37 adds only four of the pair sums: IV_06, IV_09, IV_24 and IV_27. IV_12, IV_15,
            // IV_18, IV_30, IV_33 and IV_36 are computed but not included in it.
            this.DRA_IV_37 = this.DRA_IV_06 + this.DRA_IV_09 + this.DRA_IV_24 + this.DRA_IV_27;

            decimal WYNAGR_CHOR;
            // First step of a two-step lookup. This gets the parameter code for the name
            // WYNAGR_CHOR, and the value for that code comes next. Failure leaves 0, which then
            // becomes the code searched for.
            decimal.TryParse(SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "WYNAGR_CHOR", "SRP_KODPARAM"), out WYNAGR_CHOR);

            // The cWarunek constructor arguments are placeholders. Every field is set afterwards,
            // so the operator passed in the constructor does not matter.
            List<cWarunek> warunki = new List<cWarunek>();
            cWarunek w = new cWarunek("", eOperator.mniejszy_rowny, "");
            w.m_sNazwaPola = "SPA_DATA_WAZN_OD";
            w.m_eOperator = eOperator.mniejszy_rowny;
            // Both date conditions use OKRESROZL formatted as yyyy-MM-dd, selecting the parameter
            // row valid on that date (valid-from ≤ period ≤ valid-to).
            w.m_oWartosc = this.OKRESROZL.ToString("yyyy-MM-dd");
            warunki.Add(w);
            w = new cWarunek("", eOperator.mniejszy_rowny, "");
            w.m_sNazwaPola = "SPA_DATA_WAZN_DO";
            // The valid-to bound uses the date-specific greater-or-equal operator, while
            // valid-from uses plain mniejszy_rowny.
            w.m_eOperator = eOperator.wiekszy_rowny_data;
            w.m_oWartosc = this.OKRESROZL.ToString("yyyy-MM-dd");
            warunki.Add(w);
            w = new cWarunek("", eOperator.mniejszy_rowny, "");
            w.m_sNazwaPola = "SPA_KODPARAM";
            w.m_eOperator = eOperator.rowny;
            w.m_oWartosc = WYNAGR_CHOR.ToString();
            warunki.Add(w);
            // Reset before the second lookup so that a missing row yields a rate of 0 rather than
            // the code number.
            WYNAGR_CHOR = 0;
            // Returns the first row matching all three conditions, or null when none does.
            System.Xml.XmlNode n = SlownikiXml.DajWierszW("slU_ParametryWar", warunki);
            if (n != null)
                decimal.TryParse(n.Attributes[SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out WYNAGR_CHOR);
            // Turns the stored percentage into a fraction. For example, 20 becomes 0.20.
            WYNAGR_CHOR *= 0.01M;

            // A V_02 that is non-empty and 0 or negative is left untouched. Only a positive or
            // empty V_02 is checked.
            if (this.DRA_V_02 > 0 || this.null_V_02)
            {
                // Caps V_02 at V_01 × rate. For example, V_01 = 1000, rate 0.20 and V_02 = 250
                // gives V_02 = 200, while V_02 = 150 stays 150.
                if (this.DRA_V_02 > (this.DRA_V_01 * WYNAGR_CHOR)) this.DRA_V_02 = KorektaKwotZaokraglen(this.DRA_V_01 * WYNAGR_CHOR);
                // An empty V_02 (parsed as 0) is filled with the full V_01 × rate, so for V_01 =
                // 1000 and rate 0.20 it becomes 200.
                if (null_V_02) this.DRA_V_02 = KorektaKwotZaokraglen(this.DRA_V_01 * WYNAGR_CHOR);                
            }

            // V_05 is built from the already capped V_02, so the order of these steps matters.
            this.DRA_V_05 = this.DRA_V_01 + this.DRA_V_02 + this.DRA_V_03 + this.DRA_V_04;
            this.DRA_V_05 = KorektaKwotZaokraglen(this.DRA_V_05);

            // Only VII_01 and VII_02 form VII_05. VII_03 and VII_04 are read but not added here.
            this.DRA_VII_05 = this.DRA_VII_01 + this.DRA_VII_02;
            this.DRA_VII_05 = KorektaKwotZaokraglen(this.DRA_VII_05);
            
            
            // Same two-step lookup as WYNAGR_CHOR, reusing the warunki list built above.
            decimal WYNAGR_ZDR;
            decimal.TryParse(SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "WYNAGR_ZDR", "SRP_KODPARAM"), out WYNAGR_ZDR);
            
            // w still refers to the third condition (SPA_KODPARAM) in warunki. Changing it
            // switches the query to the new code while the two date conditions stay.
            w.m_oWartosc = WYNAGR_ZDR.ToString();
            WYNAGR_ZDR = 0;
            n = SlownikiXml.DajWierszW("slU_ParametryWar", warunki);
            if (n != null)
                decimal.TryParse(n.Attributes[SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out WYNAGR_ZDR);
            // Percentage to fraction, as for WYNAGR_CHOR.
            WYNAGR_ZDR *= 0.01M;

            // VII_06 is forced to 0 for a DRASZS document and when ZERO_VII_06 is passed.
            // Otherwise it depends on the period.
            if (!this.DRASZS)
            {
                if (!ZERO_VII_06)
                {
                    // The else binds to the inner date test. A positive or empty VII_06 is
                    // multiplied by the rate for periods before 1 April 2003 and set to 0 from
                    // that date on. A non-empty VII_06 of 0 or less keeps its value.
                    if (this.DRA_VII_06 > 0 || this.null_VII_06)
                        if (this.OKRESROZL < new DateTime(2003, 04, 01))
                            this.DRA_VII_06 = this.DRA_VII_06 * WYNAGR_ZDR;
                        else
                            this.DRA_VII_06 = 0.0M;
                    // Rounding is applied in the non-zero branch only. The other branches assign 0
                    // directly.
                    this.DRA_VII_06 = KorektaKwotZaokraglen(this.DRA_VII_06);
                }
                else
                    this.DRA_VII_06 = 0.0M;
            }
            else
                this.DRA_VII_06 = 0.0M;

            // Clamped at 0. For example, VII_05 = 300 and VII_06 = 500 give VII_07 = 0, not -200.
            this.DRA_VII_07 = this.DRA_VII_05 - this.DRA_VII_06;
            if (this.DRA_VII_07 < 0)
                this.DRA_VII_07 = 0;

            // VIII_03 is the sum of the two VIII amounts, with no rounding step.
            this.DRA_VIII_03 = this.DRA_VIII_01 + this.DRA_VIII_02;

            // Net balance: the additions minus V_05. For example, IV_37 = 1000, VII_07 = 200,
            // VIII_03 = 0, IX_03 = 0 and V_05 = 300 give 900.
            decimal DRA_IX3 = DRA_IV_37 + DRA_VII_07 + DRA_VIII_03 + DRA_IX_03 - DRA_V_05;

            // A balance of 0 or more goes to IX_2 and a negative one to IX_1 as its absolute
            // value. 900 gives IX_2 = 900, and -200 gives IX_1 = 200. Exactly one of the two is
            // non-zero unless the balance is 0.
            if (DRA_IX3 >= 0)
            {
                this.DRA_IX_1 = 0.0m;
                this.DRA_IX_2 = Math.Abs(DRA_IV_37 + DRA_VII_07 + DRA_VIII_03 + DRA_IX_03 - DRA_V_05);
            }
            else
            {
                this.DRA_IX_1 = Math.Abs(DRA_IV_37 + DRA_VII_07 + DRA_VIII_03 + DRA_IX_03 - DRA_V_05);
                this.DRA_IX_2 = 0.0m;
            }

            // The recomputed totals are written back to sp_, so the next WyliczSumy call starts
            // from them and the caller sees them through the sp_ fields.
            sp_DRA_IV_01 = DRA_IV_01;
            sp_DRA_IV_02 = DRA_IV_02;
            sp_DRA_IV_03 = DRA_IV_03;
            sp_DRA_IV_06 = DRA_IV_06;
            sp_DRA_IV_09 = DRA_IV_09;
            sp_DRA_IV_12 = DRA_IV_12;
            sp_DRA_IV_15 = DRA_IV_15;
            sp_DRA_IV_18 = DRA_IV_18;
            sp_DRA_IV_19 = DRA_IV_19;
            sp_DRA_IV_20 = DRA_IV_20;
            sp_DRA_IV_21 = DRA_IV_21;
            sp_DRA_IV_24 = DRA_IV_24;
            sp_DRA_IV_27 = DRA_IV_27;
            sp_DRA_IV_30 = DRA_IV_30;
            sp_DRA_IV_33 = DRA_IV_33;
            sp_DRA_IV_36 = DRA_IV_36;
            sp_DRA_IV_37 = DRA_IV_37;
            sp_DRA_V_01 = DRA_V_01;
            sp_DRA_V_02 = DRA_V_02;
            sp_DRA_V_03 = DRA_V_03;
            sp_DRA_V_04 = DRA_V_04;
            sp_DRA_V_05 = DRA_V_05;
            sp_DRA_VII_05 = DRA_VII_05;
            sp_DRA_VII_06 = DRA_VII_06;
            sp_DRA_VII_07 = DRA_VII_07;
            sp_DRA_VIII_03 = DRA_VIII_03;
            sp_DRA_IX_1 = DRA_IX_1;
            sp_DRA_IX_2 = DRA_IX_2;

            // Results are keyed by the unpadded column names ("IV_1", not "IV_01"), matching the
            // DataRow columns and KwotySumSkladek.
            m_wyniki.Add("IV_1", sp_DRA_IV_01);
            m_wyniki.Add("IV_2", sp_DRA_IV_02);
            m_wyniki.Add("IV_3", sp_DRA_IV_03);
            m_wyniki.Add("IV_6", sp_DRA_IV_06);
            m_wyniki.Add("IV_9", sp_DRA_IV_09);
            m_wyniki.Add("IV_12", sp_DRA_IV_12);
            m_wyniki.Add("IV_15", sp_DRA_IV_15);
            m_wyniki.Add("IV_18", sp_DRA_IV_18);
            m_wyniki.Add("IV_19", sp_DRA_IV_19);
            m_wyniki.Add("IV_20", sp_DRA_IV_20);
            m_wyniki.Add("IV_21", sp_DRA_IV_21);
            m_wyniki.Add("IV_24", sp_DRA_IV_24);
            m_wyniki.Add("IV_27", sp_DRA_IV_27);
            m_wyniki.Add("IV_30", sp_DRA_IV_30);
            m_wyniki.Add("IV_33", sp_DRA_IV_33);
            m_wyniki.Add("IV_36", sp_DRA_IV_36);
            m_wyniki.Add("IV_37", sp_DRA_IV_37);
            m_wyniki.Add("V_5", sp_DRA_V_05);
            m_wyniki.Add("V_2", sp_DRA_V_02);
            m_wyniki.Add("VII_5", sp_DRA_VII_05);
            // VII_6 is the only key checked with ContainsKey, so an existing entry is overwritten
            // instead of being added again.
            if (m_wyniki.ContainsKey("VII_6"))
                m_wyniki["VII_6"] = sp_DRA_VII_06;
            else
                m_wyniki.Add("VII_6", sp_DRA_VII_06);
            m_wyniki.Add("VII_7", sp_DRA_VII_07);
            m_wyniki.Add("VIII_3", sp_DRA_VIII_03);
            // Both IX keys are always added, with the unused side set to an explicit 0.
            if (DRA_IX3 >= 0)
            {
                m_wyniki.Add("IX_2", sp_DRA_IX_2);
                m_wyniki.Add("IX_1", 0.0m);
            }
            else
            {
                m_wyniki.Add("IX_1", sp_DRA_IX_1);
                m_wyniki.Add("IX_2", 0.0m);
            }
            // Called last, after all DRA totals are in m_wyniki and the sp_ fields are updated.
            WyliczSumyZDR();
        }

    }


}
