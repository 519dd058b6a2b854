/*
 * Loads the section III amounts of one report row into decimal fields and checks them against the
 * rule occurrences listed for the document. CBlokIIIRCA parses each column into an sp_ field, then
 * copies it into a working field and an old_ baseline, so a value recomputed later can be compared
 * with what was read. WyliczSumy rebuilds the B_29 and D_04 totals from the parsed values and
 * publishes them to the inherited result dictionary. CBazaWyliczenRCA builds on that: its
 * constructor parses the row through the base constructor, InicjujWeryfikacje attaches the error
 * collection and refreshes the total baselines, and ZapisanieRezultatuWeryfikacji walks the active
 * rule occurrences and reports each one whose condition holds.
 */
using System;
using System.Data;
using SYVAFEN.PARWYLICZEN;

namespace SYVAFEN.WYLICZENIE
{
    /// <summary>
    /// Holds three copies of every section III amount: sp_ (as parsed from the row), the unprefixed
    /// working value, and old_ (the baseline taken at load). Rules compare working values with
    /// baselines, so anything that changes a working field after Row2RCA can make a rule fire.
    /// </summary>
    public class CBlokIIIRCA : CBazaWzorow
    {
        public decimal B_04, B_05, B_06;
        /// <summary>
        /// Set to true when the matching column text is empty. Row2RCA only ever sets these, never
        /// clears them, so parsing a second row into the same object keeps any true flag from the
        /// first.
        /// </summary>
        public bool null_B_04, null_B_05, null_B_06;
        /// <summary>
        /// There is no B_28 field; the row's total column, named III_B_29 or III_B_28 depending on
        /// the table, is read into B_29.
        /// </summary>
        public decimal B_07, B_08, B_09, B_10, B_11, B_12, B_13, B_14, B_15, B_16, B_17, B_18, B_19, B_20, B_21, B_22, B_23, B_24, B_25, B_26, B_27, B_29;
        public decimal C_01, C_02, C_03, C_04, C_05;
        public bool null_C_01, null_C_02, null_C_03, null_C_04, null_C_05;
        public decimal D_01, D_02, D_03, D_04;
        
        /// <summary>
        /// Baseline copies, written once per Row2RCA and for the totals again by
        /// InicjujWeryfikacje; the rule checks treat them as the values as submitted.
        /// </summary>
        public decimal old_B_04,old_B_05, old_B_06, old_B_07, old_B_08, old_B_09, old_B_10, old_B_11, old_B_12, old_B_13, old_B_14, old_B_15, old_B_16, old_B_17, old_B_18, old_B_19, old_B_20, old_B_21, old_B_22, old_B_23, old_B_24, old_B_25, old_B_26, old_B_27, old_B_29;
        public decimal old_C_01, old_C_02, old_C_03, old_C_04, old_C_05;
        public decimal old_D_01, old_D_02, old_D_03, old_D_04;
       
        /// <summary>
        /// Raw parsed values. decimal.TryParse writes 0 on failure, so an empty or non-numeric
        /// column ends up here as 0, the same as an explicit zero.
        /// </summary>
        public decimal sp_B_04, sp_B_05, sp_B_06, sp_B_07, sp_B_08, sp_B_09, sp_B_10, sp_B_11, sp_B_12, sp_B_13, sp_B_14, sp_B_15, sp_B_16, sp_B_17, sp_B_18, sp_B_19, sp_B_20, sp_B_21, sp_B_22, sp_B_23, sp_B_24, sp_B_25, sp_B_26, sp_B_27, sp_B_29;
        public decimal sp_C_01, sp_C_02, sp_C_03, sp_C_04, sp_C_05;
        public decimal sp_D_01, sp_D_02, sp_D_03, sp_D_04;
        
        public string[] PODSTAWY
        {
            // Returns the array instance itself, so a caller that writes into it changes the list
            // this object uses.
            get { return PolaPodstaw; }
        }
        protected bool Zerowy = false;
        
        /// <summary>
        /// Returns false at the first listed column that is non-empty and parses to more than zero,
        /// and true only when every column is empty or at most zero. Unlike Row2RCA it uses
        /// decimal.Parse, so non-numeric text throws FormatException, and a missing column throws
        /// from the DataRow indexer. The result is also left in Zerowy.
        /// </summary>
        public bool ZerowoscSkladek(DataRow DRA)
        {
          Zerowy = false;
          
          foreach (string sKwota in KwotySkladek)
          {
            // The length test runs first because Parse would throw on empty text; empty columns
            // are simply skipped.
            if ((DRA[sKwota].ToString().Length > 0) && (decimal.Parse(DRA[sKwota].ToString()) > 0))
            {
              return Zerowy;
            }
          }
          
          Zerowy = true;
          
          return Zerowy;
        }

        /// <summary>
        /// Twenty individual contribution columns (III_B_7 to III_B_26) followed by four (III_C_2
        /// to III_C_5). The bases, III_B_27 and the totals are not part of the zero test.
        /// </summary>
        protected string[] KwotySkladek = new string[24] {
            "III_B_7","III_B_8","III_B_9","III_B_10","III_B_11",
            "III_B_12","III_B_13","III_B_14","III_B_15","III_B_16",
            "III_B_17","III_B_18","III_B_19","III_B_20","III_B_21",
            "III_B_22","III_B_23","III_B_24","III_B_25","III_B_26",
            "III_C_2","III_C_3","III_C_4","III_C_5"};

        /// <summary>
        /// Column names of the two totals that WyliczSumy recomputes.
        /// </summary>
        protected string[] KwotySumSkladek = new string[2]{
            "III_B_29","III_D_4"};

        /// <summary>
        /// Base column names exposed through PODSTAWY; III_B_4 appears twice, so the five entries
        /// name four distinct columns.
        /// </summary>
        string[] PolaPodstaw = new string[] { "III_B_4", "III_B_4", "III_B_5",
                        "III_B_6", "III_C_1"};                        
        
        /// <summary>
        /// Leaves every amount at 0, every null flag false and Dokument unset; Row2RCA has to be
        /// called before the values mean anything.
        /// </summary>
        public CBlokIIIRCA()
        {          
            
        }

        public CBlokIIIRCA(DataRow sp_RapBlw)
        {          
          // The row is kept as Dokument before parsing, so the inherited members see the same row
          // that filled the fields.
          Dokument = sp_RapBlw;
          Row2RCA(sp_RapBlw);
        }

        /// <summary>
        /// Reads every section III column of the row into the sp_, working and old_ fields and
        /// always returns true. Every column named below must exist in the row's table, or the
        /// indexer throws.
        /// </summary>
        public bool Row2RCA(DataRow sp_RapBlw)
        {	
          // Only rows from a table named ZUSRCA_III supply the document GUID and block id; rows
          // from other tables leave GuidDokumentu and ID_BLOKU as they were. The (Guid) unbox
          // throws if the column holds DBNull or another type, while a non-numeric ID_BLOKU
          // becomes 0.
          if (sp_RapBlw.Table.TableName == "ZUSRCA_III")
          {
            GuidDokumentu = (Guid)sp_RapBlw["GUIDDOKUMENT"];
            int.TryParse(sp_RapBlw["ID_BLOKU"].ToString(), out ID_BLOKU);
          }

          // Emptiness is tested on the text before parsing, because after TryParse an empty column
          // and a literal 0 both give 0.
          if (sp_RapBlw["III_B_4"].ToString() == "")
          { null_B_04 = true; }
          if (sp_RapBlw["III_B_5"].ToString() == "")
          { null_B_05 = true; }
          if (sp_RapBlw["III_B_6"].ToString() == "")
          { null_B_06 = true; }
        
          decimal.TryParse(sp_RapBlw["III_B_4"].ToString(), out sp_B_04);
          decimal.TryParse(sp_RapBlw["III_B_5"].ToString(), out sp_B_05);
          decimal.TryParse(sp_RapBlw["III_B_6"].ToString(), out sp_B_06);
          decimal.TryParse(sp_RapBlw["III_B_7"].ToString(), out sp_B_07);
          decimal.TryParse(sp_RapBlw["III_B_8"].ToString(), out sp_B_08);
          decimal.TryParse(sp_RapBlw["III_B_9"].ToString(), out sp_B_09);
          decimal.TryParse(sp_RapBlw["III_B_10"].ToString(), out sp_B_10);
          decimal.TryParse(sp_RapBlw["III_B_11"].ToString(), out sp_B_11);
          decimal.TryParse(sp_RapBlw["III_B_12"].ToString(), out sp_B_12);
          decimal.TryParse(sp_RapBlw["III_B_13"].ToString(), out sp_B_13);
          decimal.TryParse(sp_RapBlw["III_B_14"].ToString(), out sp_B_14);
          decimal.TryParse(sp_RapBlw["III_B_15"].ToString(), out sp_B_15);
          decimal.TryParse(sp_RapBlw["III_B_16"].ToString(), out sp_B_16);
          decimal.TryParse(sp_RapBlw["III_B_17"].ToString(), out sp_B_17);
          decimal.TryParse(sp_RapBlw["III_B_18"].ToString(), out sp_B_18);
          decimal.TryParse(sp_RapBlw["III_B_19"].ToString(), out sp_B_19);
          decimal.TryParse(sp_RapBlw["III_B_20"].ToString(), out sp_B_20);
          decimal.TryParse(sp_RapBlw["III_B_21"].ToString(), out sp_B_21);
          decimal.TryParse(sp_RapBlw["III_B_22"].ToString(), out sp_B_22);
          decimal.TryParse(sp_RapBlw["III_B_23"].ToString(), out sp_B_23);
          decimal.TryParse(sp_RapBlw["III_B_24"].ToString(), out sp_B_24);
          decimal.TryParse(sp_RapBlw["III_B_25"].ToString(), out sp_B_25);
          decimal.TryParse(sp_RapBlw["III_B_26"].ToString(), out sp_B_26);
          decimal.TryParse(sp_RapBlw["III_B_27"].ToString(), out sp_B_27);
          // The total sits in a differently named column depending on the source table, but both
          // land in sp_B_29.
          if (sp_RapBlw.Table.TableName == "ZUSRCA_III")
          {
              decimal.TryParse(sp_RapBlw["III_B_29"].ToString(), out sp_B_29);
          }
          else
          {
              decimal.TryParse(sp_RapBlw["III_B_28"].ToString(), out sp_B_29);
          }
          if (sp_RapBlw["III_C_1"].ToString() == "")
          { null_C_01 = true; }
          decimal.TryParse(sp_RapBlw["III_C_1"].ToString(), out sp_C_01);
          if (sp_RapBlw["III_C_2"].ToString() == "")
          { null_C_02 = true; }
          if (sp_RapBlw["III_C_3"].ToString() == "")
          { null_C_03 = true; }
          if (sp_RapBlw["III_C_4"].ToString() == "")
          { null_C_04 = true; }
          if (sp_RapBlw["III_C_5"].ToString() == "")
          { null_C_05 = true; }
          decimal.TryParse(sp_RapBlw["III_C_2"].ToString(), out sp_C_02);
          decimal.TryParse(sp_RapBlw["III_C_3"].ToString(), out sp_C_03);
          decimal.TryParse(sp_RapBlw["III_C_4"].ToString(), out sp_C_04);
          decimal.TryParse(sp_RapBlw["III_C_5"].ToString(), out sp_C_05);
          decimal.TryParse(sp_RapBlw["III_D_1"].ToString(), out sp_D_01);
          decimal.TryParse(sp_RapBlw["III_D_2"].ToString(), out sp_D_02);
          decimal.TryParse(sp_RapBlw["III_D_3"].ToString(), out sp_D_03);
          decimal.TryParse(sp_RapBlw["III_D_4"].ToString(), out sp_D_04);

          // From here sp_, working and old_ values are equal; they diverge only when a later step
          // reassigns the working or sp_ fields.
          B_04 = sp_B_04; old_B_04 = B_04;
          B_05 = sp_B_05; old_B_05 = B_05;
          B_06 = sp_B_06; old_B_06 = B_06;
          B_07 = sp_B_07; old_B_07 = B_07;
          B_08 = sp_B_08; old_B_08 = B_08;
          B_09 = sp_B_09; old_B_09 = B_09;
          B_10 = sp_B_10; old_B_10 = B_10;
          B_11 = sp_B_11; old_B_11 = B_11;
          B_12 = sp_B_12; old_B_12 = B_12;
          B_13 = sp_B_13; old_B_13 = B_13;
          B_14 = sp_B_14; old_B_14 = B_14;
          B_15 = sp_B_15; old_B_15 = B_15;
          B_16 = sp_B_16; old_B_16 = B_16;
          B_17 = sp_B_17; old_B_17 = B_17;
          B_18 = sp_B_18; old_B_18 = B_18;
          B_19 = sp_B_19; old_B_19 = B_19;
          B_20 = sp_B_20; old_B_20 = B_20;
          B_21 = sp_B_21; old_B_21 = B_21;
          B_22 = sp_B_22; old_B_22 = B_22;
          B_23 = sp_B_23; old_B_23 = B_23;
          B_24 = sp_B_24; old_B_24 = B_24;
          B_25 = sp_B_25; old_B_25 = B_25;
          B_26 = sp_B_26; old_B_26 = B_26;
          B_27 = sp_B_27; old_B_27 = B_27;
          B_29 = sp_B_29; old_B_29 = B_29;
          C_01 = sp_C_01; old_C_01 = C_01;
          C_02 = sp_C_02; old_C_02 = C_02;
          C_03 = sp_C_03; old_C_03 = C_03;
          C_04 = sp_C_04; old_C_04 = C_04;
          C_05 = sp_C_05; old_C_05 = C_05; 
          D_01 = sp_D_01; old_D_01 = D_01;
          D_02 = sp_D_02; old_D_02 = D_02;
          D_03 = sp_D_03; old_D_03 = D_03;
          D_04 = sp_D_04; old_D_04 = D_04;
          return true;
        }
        
        /// <summary>
        /// Recomputes the two totals from the parsed values and records them. Working fields are
        /// reset from sp_ first, so any edits made to them beforehand are discarded. Calling it
        /// twice adds the same two keys to m_wyniki again.
        /// </summary>
        protected void WyliczSumy()
        {
          B_07 = sp_B_07;
          B_08 = sp_B_08;
          B_09 = sp_B_09;
          B_10 = sp_B_10;
          B_11 = sp_B_11;
          B_12 = sp_B_12;
          B_13 = sp_B_13;
          B_14 = sp_B_14;
          B_15 = sp_B_15;
          B_16 = sp_B_16;
          B_17 = sp_B_17;
          B_18 = sp_B_18;
          B_19 = sp_B_19;
          B_20 = sp_B_20;
          B_21 = sp_B_21;
          B_22 = sp_B_22;
          B_23 = sp_B_23;
          B_24 = sp_B_24;
          B_25 = sp_B_25;
          B_26 = sp_B_26;
          C_02 = sp_C_02;
          C_03 = sp_C_03;
          C_04 = sp_C_04;
          C_05 = sp_C_05;
          D_01 = sp_D_01;
          D_02 = sp_D_02;
          D_03 = sp_D_03;
          // Sums the twenty fields B_07 to B_26; B_27 and the bases are not included. Example:
          // B_07 = 100, B_08 = 50 and the rest 0 give B_29 = 150.
          B_29 =
              B_07 + B_08 + B_09 + B_10 + B_11 + B_12 + B_13 + B_14 + B_15 + B_16 + B_17 + B_18 + B_19 + B_20 + B_21 + B_22 + B_23 + B_24 + B_25 + B_26;
          // Example: D_01 = 10.50, D_02 = 2.00, D_03 = 0.25 give D_04 = 12.75.
          D_04 = D_01 + D_02 + D_03;
          // Writing the totals back into sp_ means a later InicjujWeryfikacje takes these computed
          // sums, not the row's own totals, as the baselines.
          sp_B_29 = B_29;
          sp_D_04 = D_04;
          // Results are keyed by the row's column names so they can later be copied back into a
          // row.
          m_wyniki.Add("III_B_29", sp_B_29);
          m_wyniki.Add("III_D_4", sp_D_04);
          WyliczSumyZDR();
        }

        /// <summary>
        /// Forwards the row to the inherited copy helper with false as its second argument and
        /// returns its count; the ref parameter is never reassigned here.
        /// </summary>
        public int PrzepiszZmienneSlownikaWynikowDoBlokuRCA(ref DataRow pInDokumentRCA)
        {
            return PrzepiszZeSlownikaWynikow(pInDokumentRCA, false);
        }
       
        /// <summary>
        /// Field numbers used both as indexes into Pola and as the field argument of DodajBlad.
        /// Counting from B_04 = 8 gives B_07 = 11, B_29 = 33, C_01 = 34 and D_04 = 43. B_28 and
        /// C_06 have no fields here but keep the numbering contiguous.
        /// </summary>
        protected enum enumPola { B_04 = 8, B_05, B_06, B_07, B_08, B_09, B_10, B_11, B_12, B_13, B_14, B_15, B_16, B_17, B_18, B_19, B_20, B_21, B_22, B_23, B_24, B_25, B_26, B_27, B_28, B_29, C_01, C_02, C_03, C_04, C_05, C_06, D_01, D_02, D_03, D_04 };

    }
    
    /// <summary>
    /// Adds rule checking on top of the parsed block; the constructor that takes a row parses it,
    /// and InicjujWeryfikacje must run before ZapisanieRezultatuWeryfikacji, because that method
    /// passes err to DodajBlad.
    /// </summary>
    public class CBazaWyliczenRCA : CBlokIIIRCA
    {
      public string[] Sciezki;
      public long Id_raportu, i_lIDBloku, i_lIDDokumentu;
      public DataRow sp_RapBlw;
      /// <summary>
      /// Fifty slots indexed by enumPola values (highest used is 43). All start at 0, and the
      /// XW4010 rules for B_07 to B_26 report whenever their slot is still 0, so whatever fills the
      /// slots has to run before the checks.
      /// </summary>
      public int[] Pola = new int[50];
      public int LiczbaWystapien, MaxGlosow, MaxWyliczen, JestSciezka, NrSciezki, PosSciezki, WynikSciezki;
      public int[] LiczbaWyliczen;
      public int WystapiloPomniejszeniePodstawy;
      /// <summary>
      /// GetKPWB is copied from the calculation parameters in the constructor; it stays 0 when
      /// ParametryWyliczen returns false.
      /// </summary>
      public decimal GetKPWB, GetWspKPWx;
      /// <summary>
      /// Counts every error reported by ZapisanieRezultatuWeryfikacji; nothing here resets it, so
      /// it accumulates across calls.
      /// </summary>
      public int nError;
      /// <summary>
      /// Set to 1 when a field-level rule fires; the two total rules do not set it.
      /// </summary>
      private int ZaraportowanoBlad;
      public CBazaWyliczenRCA()
      {
      }

      public override void Dispose()
      {
          
      }

      /// <summary>
      /// The base constructor runs Row2RCA first, so all amounts are parsed before
      /// ParametryWyliczen is consulted.
      /// </summary>
      public CBazaWyliczenRCA(ref DataRow pInBlok, ParametryWyliczenia pWyliczenia)
          : base(pInBlok) 
      {
          if (ParametryWyliczen(pWyliczenia))
          {
              GetKPWB = pWyliczenia.GetKPWB;
          }
          sp_RapBlw = pInBlok;
      }

      
      
      public void AnalizaKoncowegoGlosowania(int LiczbaSciezek)
      {
          
      }
      
      /// <summary>
      /// Stores the error collection and ids, then refreshes the totals and their D parts from the
      /// sp_ fields.
      /// </summary>
      public void InicjujWeryfikacje(SYVAFEN.BLEDYWERYFIKACJI.BledyWeryfikacji KolBledow
          , long IDDokumentu
          , long IDBloku)
      {
          err = KolBledow;
          i_lIDDokumentu = IDDokumentu;
          i_lIDBloku = IDBloku;

          // Whatever sp_B_29 and sp_D_04 hold at this moment becomes the baseline that the XW3010
          // and XW3020 rules compare against: the row's own totals, or the recomputed sums if
          // WyliczSumy has already run.
          B_29 = sp_B_29;
          old_B_29 = B_29;
          D_04 = sp_D_04;
          old_D_04 = D_04;
          D_01 = sp_D_01;
          old_D_01 = D_01;
          D_02 = sp_D_02;
          old_D_02 = D_02;
          D_03 = sp_D_03;
          old_D_03 = D_03;
      }

      public void TestWynikuGlosowaniaPoPodstawach(int MaxSciezka, int LiczbaSciezek)
      {

      }

 
      /// <summary>
      /// Section number passed to DodajBlad as the block of every error raised here.
      /// </summary>
      private const int WER_III_NR = 3;
      private const int INFORMACJA_POJAWILA_SIE = 1;
      /// <summary>
      /// Evaluates each active rule occurrence against this block and reports failures through
      /// DodajBlad. Keys with no case of their own go to WeryfikujWyliczenieZdrowotne.
      /// </summary>
      public void ZapisanieRezultatuWeryfikacji()
      {
        //" III. SKŁADKI "
        int iBlok = WER_III_NR;
        // Bledyskladek counts only contribution-field errors and is cleared on every call, unlike
        // nError.
        Bledyskladek = 0;
        // With no occurrence list nothing is checked and Bledyskladek stays 0.
        if (m_tListaWystapien != null)
        {

          foreach (DataRow wystapienie in m_tListaWystapien)
          {
            string aktywne = wystapienie["AKTYWNE"].ToString();
            // Only the exact text "0" deactivates an occurrence; any other value, an empty one
            // included, is treated as active.
            if (aktywne == "0")
            {
              continue;
            }
            string sRegula = wystapienie["REGULA"].ToString();
            string sWystapienie = wystapienie["WYSTAPIENIE"].ToString();
            // An unboxing cast, so KODBLEDU must hold an int; any other stored type throws
            // InvalidCastException.
            int iKod = (int)wystapienie["KODBLEDU"];
            string sKrytycznosc;
            DaneRegwer.DajKrytycznoscBledu(wystapienie,out sKrytycznosc);
            // The first character of the severity text is converted to the status enum through its
            // character code.
            SYVAFEN.STALEWERYFIKACJI.enStatusWeryfikacji iStatus = (SYVAFEN.STALEWERYFIKACJI.enStatusWeryfikacji)sKrytycznosc[0];

            // Rule and occurrence are joined with an underscore, and the combined key is matched
            // against the literal case labels below.
            string Regula_Wystapienie = sRegula + "_" + sWystapienie;
            switch (Regula_Wystapienie)
            {

              // Base rule pair: _1 fires when a positive baseline has become zero, _2 whenever the
              // working value is below the baseline, so a drop to zero fires both if both are
              // active. Example: old 3000 and current 2500 fires only _2.
              case "XW1030_1_RCA_III.B.04":
                if ((old_B_04 > 0) && (B_04 == 0))
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_04, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                }
                break;
              case "XW1030_2_RCA_III.B.04":
                if (old_B_04 > B_04)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_04, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                }
                break;

              // Same pattern for B_05, with occurrences _1 and _3.
              case "XW1020_1_RCA_III.B.05":
                if ((old_B_05 > 0) && (B_05 == 0))
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_05, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                }
                break;
              case "XW1020_3_RCA_III.B.05":
                if (old_B_05 > B_05)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_05, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                }
                break;

              // Same pattern for B_06.
              case "XW1110_1_RCA_III.B.06":
                if ((old_B_06 > 0) && (B_06 == 0))
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_06, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                }
                break;
              case "XW1110_2_RCA_III.B.06":
                if (old_B_06 > B_06)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_06, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                }
                break;

              // Same pattern for C_01.
              case "XW1050_1_RCA_III.C.01":
                if ((old_C_01 > 0) && (C_01 == 0))
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.C_01, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                }
                break;
              case "XW1050_2_RCA_III.C.01":
                if (old_C_01 > C_01)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.C_01, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                }
                break;

              // Contribution field rules B_07 to B_26 fire when the field's Pola slot is 0, for
              // example Pola[11] for B_07, and each counts toward Bledyskladek.
              case "XW4010_1_RCA_III.B.07":
                if (Pola[(int)enumPola.B_07] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_07, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.08":
                if (Pola[(int)enumPola.B_08] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_08, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.09":
                if (Pola[(int)enumPola.B_09] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_09, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.10":
                if (Pola[(int)enumPola.B_10] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_10, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.11":
                if (Pola[(int)enumPola.B_11] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_11, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.12":
                if (Pola[(int)enumPola.B_12] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_12, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.13":
                if (Pola[(int)enumPola.B_13] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_13, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.14":
                if (Pola[(int)enumPola.B_14] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_14, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.15":
                if (Pola[(int)enumPola.B_15] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_15, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.16":
                if (Pola[(int)enumPola.B_16] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_16, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.17":
                if (Pola[(int)enumPola.B_17] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_17, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.18":
                if (Pola[(int)enumPola.B_18] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_18, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.19":
                if (Pola[(int)enumPola.B_19] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_19, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.20":
                if (Pola[(int)enumPola.B_20] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_20, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.21":
                if (Pola[(int)enumPola.B_21] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_21, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.22":
                if (Pola[(int)enumPola.B_22] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_22, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.23":
                if (Pola[(int)enumPola.B_23] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_23, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.24":
                if (Pola[(int)enumPola.B_24] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_24, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.25":
                if (Pola[(int)enumPola.B_25] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_25, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.B.26":
                if (Pola[(int)enumPola.B_26] == 0)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_26, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              // The B.28 key checks the B_29 total. Working fields are reset from sp_ before the
              // sum, so the check compares the parsed values' sum with the baseline total, not any
              // edited working values.
              case "XW3010_1_RCA_III.B.28":
                C_02 = sp_C_02;
                C_03 = sp_C_03;
                C_04 = sp_C_04;
                C_05 = sp_C_05;
                B_04 = sp_B_04;
                B_05 = sp_B_05;
                B_06 = sp_B_06;
                B_07 = sp_B_07;
                B_08 = sp_B_08;
                B_09 = sp_B_09;
                B_10 = sp_B_10;
                B_11 = sp_B_11;
                B_12 = sp_B_12;
                B_13 = sp_B_13;
                B_14 = sp_B_14;
                B_15 = sp_B_15;
                B_16 = sp_B_16;
                B_17 = sp_B_17;
                B_18 = sp_B_18;
                B_19 = sp_B_19;
                B_20 = sp_B_20;
                B_21 = sp_B_21;
                B_22 = sp_B_22;
                B_23 = sp_B_23;
                B_24 = sp_B_24;
                B_25 = sp_B_25;
                B_26 = sp_B_26;
                // Example: B_07 = 100 and B_08 = 50 with the rest 0 give 150; a baseline of 140
                // reports field 33.
                B_29 = B_07 + B_08 + B_09 + B_10 + B_11 + B_12 + B_13 + B_14 + B_15 + B_16 + B_17 + B_18 + B_19 + B_20 + B_21 +
                    B_22 + B_23 + B_24 + B_25 + B_26;

                if (old_B_29 != B_29)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.B_29, 0);
                  nError++;
                }
                break;
              // Recomputes D_04 from the parsed parts; example 10.50 + 2.00 + 0.25 = 12.75 against
              // a baseline of 12.75 reports nothing.
              case "XW3020_1_RCA_III.D.04":
                D_01 = sp_D_01;
                D_02 = sp_D_02;
                D_03 = sp_D_03;
                D_04 = D_01 + D_02 + D_03;
                if (old_D_04 != D_04)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.D_04, 0);
                  nError++;
                }
                break;

              // C_02 to C_05 are compared with their baselines directly; they differ only if the
              // working values changed after loading, for instance when the B.28 case has reloaded
              // them from sp_ values that had been changed.
              case "XW4010_1_RCA_III.C.02":
                if (old_C_02 != C_02)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.C_02, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.C.03":
                if (old_C_03 != C_03)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.C_03, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.C.04":
                if (old_C_04 != C_04)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.C_04, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              case "XW4010_1_RCA_III.C.05":
                if (old_C_05 != C_05)
                {
                  DodajBlad(err, iKod, iStatus, (int)TypDokumentu.ZUSRCA, ID_DOKUMENTU, ID_BLOKU, iBlok, (int)enumPola.C_05, 0);
                  nError++;
                  ZaraportowanoBlad = INFORMACJA_POJAWILA_SIE;
                  Bledyskladek++;
                }
                break;
              default:
                // Any key not handled above, including inactive-looking but unlisted rules, is
                // passed whole to the inherited health-section check.
                WeryfikujWyliczenieZdrowotne(wystapienie);
                break;
            }

          }
        }
      }  
    }
}
