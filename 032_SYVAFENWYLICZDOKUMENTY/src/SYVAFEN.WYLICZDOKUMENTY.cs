/*
 * Computes and verifies rows of the ZUSDRA, ZUSRCA and ZUSRZA tables and their ZUSRCA_III and
 * ZUSRZA_III blocks. For each document, PobierzParametrySterujaceDokumentu fills instance state:
 * period, identifier number, ids, rate strings, and parameters from SlownikiXml and database
 * tables. For each block, PobierzParametrySterujaceBloku adds the title code and the insured
 * person's subjection data. Wylicz and Weryfikuj then choose a scheme, either individual or
 * best-matching, and pass the row to the calculator class for its table. State carries over
 * between rows, so document parameters must be loaded before block ones, and results return as
 * STATUS_WYLICZENIA codes and BledyWeryfikacji errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using SYVAFEN.WYLICZENIE;
using System.Globalization;
using System.Data.Common;
using System.Data;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.PARWYLICZEN;
using SYVAFEN.ZRODLODANYCH;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.SHEMATYWYLICZ;
using SYVAFEN.REGULY_C;
using System.Xml;
using SYVAFEN.Reguly_Werfikacyjne;

namespace SYVAFEN.WYLICZDOKUMENTY
{
    /// <summary>
    /// The period, identifier number, document and block ids, the connection and the error
    /// collection err are instance state shared by every method here. Each document and block
    /// overwrites them, so one instance handles one row at a time and callers must not interleave
    /// rows from different documents.
    /// </summary>
    public class WyliczDokumenty : CBazaWzorow
    {
      /// <summary>
      /// Czy sprawdzac save DRAMERO DRA i RXX
      /// </summary>
       public bool DRAzRXX = false;
      #region parametry sterujacea SZS i dzialaniem algorytmow


      /// <summary>
      /// Title code of the current row, built by concatenating three code columns. The methods that
      /// use it treat it as complete only at six characters. Dictionary lookups compare the first
      /// four characters, the fifth and the sixth separately.
      /// </summary>
      private string KodTytuluUbezpieczenia;
      /// <summary>
      /// Period date of the current document, read from I_2_2 for ZUSDRA and from I_1_2 for ZUSRCA
      /// and ZUSRZA. It stays at DateTime's default when the text does not parse. Several methods
      /// take a parameter of the same name that hides this field inside them.
      /// </summary>
      private DateTime Identyfikator = new DateTime();
      /// <summary>
      /// Identifier number read from I_2_1 or I_1_1; it is 0 when the text does not parse.
      /// ZnajdzNajlepszySchemat copies it into m_sch.NrDokumentu before searching schemes, and the
      /// preliminary checks format it as two digits.
      /// </summary>
      private int NumerIdentyfikatora = 0;
      /// <summary>
      /// Exposes FabrykaNet, whose rule methods (XP0158_1, XP0389_1, XP0150_3) run in the
      /// preliminary checks. A null backing field is replaced with a new instance on first read.
      /// Setting the property swaps the object every later check uses.
      /// </summary>
      public SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf RegulyWeryfikacji
      {
         get
         {
            if (FabrykaNet == null)
            {
               FabrykaNet = new SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf();
            }
            return FabrykaNet;
         }
         set
         {
            FabrykaNet = value;
         }
      }

      
        /// <summary>
        /// Parametry sterujace wyborem odpowiedniego modelu (doyczy dokumentu )
        /// </summary>
        private SYVAFEN.PARWYLICZEN.slU_TypFinPodm m_ParWybSchematu = new SYVAFEN.PARWYLICZEN.slU_TypFinPodm();
        #region PARAMETRY DO WYLICZEN

        /// <summary>
        /// Parametry wyliczen dla jednego dokumentu RCA
        /// </summary>
        public SYVAFEN.PARWYLICZEN.ParametryWyliczenia m_ParWylicz = new SYVAFEN.PARWYLICZEN.ParametryWyliczenia();
        #endregion PARAMETRY DO WYLICZEN
        /// <summary>
        /// Schematy wyliczeń
        /// </summary>
        public SYVAFEN.SHEMATYWYLICZ.SCHEMAT m_sch = new SYVAFEN.SHEMATYWYLICZ.SCHEMAT();
    #endregion
      /// <summary>
      /// logi
      /// </summary>
        private LOG m_log = new LOG();
        /// <summary>
        /// Runs rules by name through Wykonaj. In the preliminary checks, any result above zero
        /// counts as a failed rule and adds a KRYTYCZNY error to err.
        /// </summary>
        private REGULY Fabryka = new REGULY();
        /// <summary>
        /// Its m_SlowWyl is pointed at m_sch by the dictionary-loading constructor and by
        /// WyliczZestawDokumentow, so its rules see the same calculation dictionaries as scheme
        /// selection.
        /// </summary>
        private SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf FabrykaNet = new SYVAFEN.Reguly_Werfikacyjne.RegulyWeryf();
        /// <summary>
        /// The two DRA header values kept for one period, so that ZUSRCA and ZUSRZA documents of
        /// the same period reuse them. The rate is kept in the same text form that
        /// PobierzParametryZalOdIdentyfikatora parses and scales.
        /// </summary>
        public struct DaneDRA
        { 
            public string m_DRA_III_02_KodRefundacjiSkladek;
            public string m_DRA_III_03_StopaProcWypadkowa;
        };
        /// <summary>
        /// Keyed by period date. Both writers skip a date already present, so the first entry
        /// stored for a date is kept. PobierzParametrySterujaceDokumentu reads it for ZUSRCA and
        /// ZUSRZA documents.
        /// </summary>
        public Dictionary<DateTime, DaneDRA> m_DaneDRA = new Dictionary<DateTime, DaneDRA>();
        /// <summary>
        /// Maps each parameter name (SRP_NAZWAPARAM) to its code (SRP_KODPARAM) from
        /// slU_RodzajParametru. It is filled on the first call that finds it empty and then reused
        /// for every later document handled by this instance.
        /// </summary>
        public Dictionary<string, string> Parametry_KodParametru = new Dictionary<string, string>();
        #region inicjalizacja i konstruktory
        
        /// <summary>
        /// Leaves the calculation dictionaries unloaded. The set-level entry points load them
        /// themselves before processing any document.
        /// </summary>
        public WyliczDokumenty()
      {
      }
       /// <summary>
       /// pobieranie params.
       /// </summary>
        /// <param name="Slownik"></param>
      public WyliczDokumenty(bool Slownik)
      {
         if (Slownik)
         {
            try
            {
               // The scheme filter starts from whatever DRA_III_02_KodRefundacjiSkladek holds at
               // construction, before any document has been read.
               m_ParWybSchematu.SFP_CZY_MASTATSZCZ = DRA_III_02_KodRefundacjiSkladek;
               m_sch.SFP_CZY_MASTATSZCZ = m_ParWybSchematu.SFP_CZY_MASTATSZCZ;
               m_sch.WczytajSlownikiDoWyliczen();
               FabrykaNet.m_SlowWyl = m_sch;
            }
            catch (Exception ex)
            {
               m_log.ZapiszBlad(ex, null);
            }
         }
      }

      /// <summary>
      /// Dodaje parametr do polecenia SQL
      /// </summary>
      /// <param name="cmd"></param>
      /// <param name="nazwa"></param>
      /// <param name="wartosc"></param>
      private static void DodajParametr(DbCommand cmd, string nazwa, object wartosc)
      {
         DbParameter parametr = cmd.CreateParameter();
         parametr.ParameterName = nazwa;
         parametr.Value = wartosc ?? DBNull.Value;
         cmd.Parameters.Add(parametr);
      }

      /// <summary>
      /// PobierzParametryZalOdPlatnika
      /// </summary>
      /// <param name="OKRROZL"></param>
      /// <param name="NR"></param>
      /// <param name="ID_PL_DRAMERO"></param>
      private void PobierzParametryZalOdPlatnika(DateTime OKRROZL, Int32 NR, Int32 ID_PL_DRAMERO)
      {
         try
         {
            // Before this cut-off date, the refund code drives the scheme filter. From the cut-off
            // on, both the code and the filter value are cleared.
            if (OKRESROZL < new DateTime(2008, 1, 1))
            {
               #region zakres z dramero dra
               // Queried only when the document left the code empty. The declaration-number range
               // for this period and identifier number narrows the rows. When several rows match,
               // the WARTOSC of the last row read wins.
               if (DRA_III_02_KodRefundacjiSkladek == "" || DRA_III_02_KodRefundacjiSkladek == null)
               {
                  
                  string sZakres;
                  sZakres = SlownikiXml_ns.SlownikiXml.DajZakresDlaIdentyfikatora(OKRESROZL.ToString("MMyyyy"),
                          NR_IDENTYFIKATORA.ToString(), null);
                  DbCommand cmd = this.Connection.CreateCommand();
                  // Matches the payer either by ID_PLATNIK or by the ID_PL_DRAMERO argument. It
                  // keeps STATUSZPCH rows valid on the period date, meaning DATAOD is not after it
                  // and DATADO is not before it or is NULL (open-ended). Dates are compared as
                  // yyyy-MM-dd text passed through DATETIME.
                  cmd.CommandText = "SELECT  * FROM PLATN_DANEROZL  where (ID_PLATNIK= @idPlatnika OR  ID_PL_DRAMERO = @idPlDramero) AND NAZWA = 'STATUSZPCH' AND DATAOD <= DATETIME(@okres) AND  (DATADO >= DATETIME(@okres) OR DATADO is NULL) AND ZAKRES_NUMEROW_DEKLARACJI = @zakres";
                  DodajParametr(cmd, "@idPlatnika", ID_PLATNIKA);
                  DodajParametr(cmd, "@idPlDramero", ID_PL_DRAMERO);
                  DodajParametr(cmd, "@okres", OKRESROZL.ToString("yyyy-MM-dd"));
                  // A null range is sent as an empty string, so the comparison is made against
                  // text rather than against NULL.
                  DodajParametr(cmd, "@zakres", sZakres ?? "");

                  DbDataReader dr = cmd.ExecuteReader();
                  if (dr.HasRows)
                  {
                     while (dr.Read())
                     {
                        DRA_III_02_KodRefundacjiSkladek = dr.GetString(dr.GetOrdinal("WARTOSC"));
                     }
                  }
                  dr.Close();
               }
               #endregion
              
               // The code, whether from the document or the query, becomes the SFP_CZY_MASTATSZCZ
               // filter. A null or empty code gives an empty filter.
               if (DRA_III_02_KodRefundacjiSkladek != null && DRA_III_02_KodRefundacjiSkladek.Length > 0)
               {
                   m_ParWylicz.Wybschematu.SFP_CZY_MASTATSZCZ = DRA_III_02_KodRefundacjiSkladek.ToString();                 
               }
               else
               {
                   m_ParWylicz.Wybschematu.SFP_CZY_MASTATSZCZ = "";
               }

            }
            else
            {
                m_ParWylicz.Wybschematu.SFP_CZY_MASTATSZCZ = "";
                DRA_III_02_KodRefundacjiSkladek = "";
                
            }
        
            // The rate is looked up only when neither the document nor the DRA cache supplied it.
            // A rate taken from the document is never overwritten here.
            if (DRA_III_03_StopaProcWypadkowa == "" || DRA_III_03_StopaProcWypadkowa == null)
            {
               #region Kod wypadkowy 
               string id = null;
               // From this cut-off on, the rate comes from the payer's STOPASKLWYP rows. Earlier
               // periods take it from the slU_StopaProcSkl dictionary instead.
               if (OKRESROZL >= new DateTime(2003,1,1))
               {
                   #region  ST UBW. FIRMA
                   DbCommand cmd2 = this.Connection.CreateCommand();
                   // A non-blank CECHA_PLATNIKA is passed to DajZakresDlaIdentyfikatora, so the
                   // declaration-number range can depend on it. With no row or a blank value, the
                   // range is computed with null.
                   cmd2.CommandText = "SELECT PLATNIK_DRAMERO.CECHA_PLATNIKA FROM PLATNIK_DRAMERO where ID_PL_DRAMERO = @idPlDramero";
                   DodajParametr(cmd2, "@idPlDramero", ID_PL_DRAMERO);
                   DbDataReader dr2 = cmd2.ExecuteReader();
                   if (dr2.HasRows)
                   {

                       dr2.Read();
                       object o = dr2.GetValue(0);
                       if (o.ToString().Trim().Length > 0)
                       {
                           id = o.ToString();
                       }
                   }
                   dr2.Close();
                   string sZakres;
                   sZakres = SlownikiXml_ns.SlownikiXml.DajZakresDlaIdentyfikatora(OKRESROZL.ToString("MMyyyy"),
                                NR_IDENTYFIKATORA.ToString(), id);
 
                   // A null range becomes empty, so it can match rows whose
                   // ZAKRES_NUMEROW_DEKLARACJI is NULL: DBNull's ToString gives an empty string.
                   if (sZakres == null)
                   {
                       sZakres = "";
                   }
                   // The same command object is reused, so its old parameters must be cleared
                   // before the new ones are added.
                   cmd2.Parameters.Clear();
                   // STOPASKLWYP rows valid on the period are read without a range filter. The
                   // range is compared in code below, which lets rows with a NULL range match an
                   // empty computed range.
                   cmd2.CommandText = "SELECT  * FROM PLATN_DANEROZL  where  (ID_PLATNIK= @idPlatnika OR  ID_PL_DRAMERO = @idPlDramero) AND NAZWA = 'STOPASKLWYP' AND DATAOD <= DATETIME(@okres) AND  (DATADO >= DATETIME(@okres) OR DATADO is NULL) ";
                   DodajParametr(cmd2, "@idPlatnika", ID_PLATNIKA);
                   DodajParametr(cmd2, "@idPlDramero", ID_PL_DRAMERO);
                   DodajParametr(cmd2, "@okres", OKRESROZL.ToString("yyyy-MM-dd"));
                   DbDataReader dr3 = cmd2.ExecuteReader();
                   if (dr3.HasRows)
                   {
                       // Only rows whose range text equals sZakres are taken, and if several
                       // match, the last one read wins. Commas in WARTOSC become dots so the
                       // invariant-culture parse below accepts the value.
                       while (dr3.Read())
                       {
                           object OBJ = dr3.GetValue(dr3.GetOrdinal("ZAKRES_NUMEROW_DEKLARACJI"));
                           if (OBJ != null)
                           { 
                               string t = dr3.GetValue(dr3.GetOrdinal("ZAKRES_NUMEROW_DEKLARACJI")).ToString();
                               if (t == null)
                               {
                                   t = "";
                               }
                               if (t == sZakres)
                               {
                                   DRA_III_03_StopaProcWypadkowa = dr3.GetString(dr3.GetOrdinal("WARTOSC")).Replace(",", ".");
                               }
                           }
                       }
                   }
                   dr3.Close();
                   if (!string.IsNullOrEmpty(DRA_III_03_StopaProcWypadkowa))
                   {
                       // Parsed with a decimal point only, so no sign or thousands separator is
                       // accepted. On failure TryParse leaves the rate at 0, and the scaling below
                       // keeps it 0.
                       decimal.TryParse(DRA_III_03_StopaProcWypadkowa, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL);
                       // A separator after the first character scales by 0.01, otherwise by
                       // 0.0001. For example, "1.80" gives 1.80 × 0.01 = 0.018, while "180" gives
                       // 180 × 0.0001 = 0.018.
                       if (DRA_III_03_StopaProcWypadkowa.IndexOfAny(new char[] { '.', ',' }) > 0)
                       {
                           m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL * 0.01M;
                       }
                       else
                       {
                           m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL * 0.01M * 0.01M;
                       }

                   }
                   #endregion
               }
               else
               {
                   #region stara metoda
                   // Before the cut-off, the rate is the slU_StopaProcSkl row valid on the period
                   // date (DATA_WAZN_OD ≤ date ≤ DATA_WAZN_DO), scaled by 0.01. With no such row,
                   // the rate is 0.
                   List<SlownikiXml_ns.cWarunek> lstWarunki_of_param_slownika = new List<SlownikiXml_ns.cWarunek>();
                   // Each condition is created empty and then given its field, operator and value
                   // one member at a time. The date is passed as yyyy-MM-dd text.
                   SlownikiXml_ns.cWarunek warunek_of_param_slownika = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
                   warunek_of_param_slownika.m_sNazwaPola = "DATA_WAZN_OD";
                   warunek_of_param_slownika.m_eOperator = SlownikiXml_ns.eOperator.mniejszy_rowny;
                   warunek_of_param_slownika.m_oWartosc = OKRESROZL.ToString("yyyy-MM-dd");
                   lstWarunki_of_param_slownika.Add(warunek_of_param_slownika);

                   SlownikiXml_ns.cWarunek warunek_of_param_slownika1 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
                   warunek_of_param_slownika1.m_sNazwaPola = "DATA_WAZN_DO";
                   warunek_of_param_slownika1.m_eOperator = SlownikiXml_ns.eOperator.wiekszy_rowny_data;
                   warunek_of_param_slownika1.m_oWartosc = OKRESROZL.ToString("yyyy-MM-dd");
                   lstWarunki_of_param_slownika.Add(warunek_of_param_slownika1);
                   System.Xml.XmlNode node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_StopaProcSkl", lstWarunki_of_param_slownika);

                   if (node_of_param_slownika != null)
                   {

                       // For example, a WY_PROC_SKL attribute of "1.67" gives 1.67 × 0.01 =
                       // 0.0167. Unparsable text gives 0.
                       decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_StopaProcSkl", "WY_PROC_SKL")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL);
                       m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL * 0.01M;
                   }
                   else
                   {
                       m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL = 0M;
                   }
                   #endregion
               }
               #endregion
             }
        }
        catch (Exception ex)
        {
            m_log.ZapiszBlad(ex, null);
        }
    }


      /// <summary>
      /// PobierzParametryZalOdIdentyfikatora
      /// </summary>
      /// <param name="Identyfikator"></param>
      /// <param name="Nr"></param>
      private void PobierzParametryZalOdIdentyfikatora(DateTime Identyfikator, int Nr)
      {
         try
         {
            // A parameter name listed twice in the dictionary makes Add throw. The outer catch
            // logs it and the rest of the main block is skipped for this call.
            if (Parametry_KodParametru == null)
            {
               Parametry_KodParametru = new Dictionary<string, string>();
            }
            if (Parametry_KodParametru.Keys.Count == 0)
            {
               // Rows are read in dictionary order, with the name and code attribute names
               // resolved through DajNazweKolumny for each row. An attribute missing from a row
               // throws on .Value and ends the main block.
               ReadOnlyCollection<XmlNode> nodes = SlownikiXml_ns.SlownikiXml.DajWszystkieWiersze("slU_RodzajParametru");
               string kod = "";
               for (int j = 0; j < nodes.Count; j++)
               {
                  string Nazwa = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_NAZWAPARAM");
                  string Kod = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
                  string Parametr = nodes[j].Attributes[Nazwa].Value;
                  kod = nodes[j].Attributes[Kod].Value;
                  Parametry_KodParametru.Add(Parametr, kod);
               }
            }

            // These two date conditions are reused below. After the rate lookup, their field names
            // switch to SPA_DATA_WAZN_OD and SPA_DATA_WAZN_DO and a code condition is appended.
            // From then on, every slU_ParametryWar lookup filters on validity and code together.
            List<SlownikiXml_ns.cWarunek> lstWarunki_of_param_slownika = new List<SlownikiXml_ns.cWarunek>();
            SlownikiXml_ns.cWarunek warunek_of_param_slownika = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
            warunek_of_param_slownika.m_sNazwaPola = "DATA_WAZN_OD";
            warunek_of_param_slownika.m_eOperator = SlownikiXml_ns.eOperator.mniejszy_rowny;
            warunek_of_param_slownika.m_oWartosc = Identyfikator.ToString("yyyy-MM-dd");
            lstWarunki_of_param_slownika.Add(warunek_of_param_slownika);

            SlownikiXml_ns.cWarunek warunek_of_param_slownika1 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
            warunek_of_param_slownika1.m_sNazwaPola = "DATA_WAZN_DO";
            warunek_of_param_slownika1.m_eOperator = SlownikiXml_ns.eOperator.wiekszy_rowny_data;
            warunek_of_param_slownika1.m_oWartosc = Identyfikator.ToString("yyyy-MM-dd");
            lstWarunki_of_param_slownika.Add(warunek_of_param_slownika1);
            System.Xml.XmlNode node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_StopaProcSkl", lstWarunki_of_param_slownika);

            // Each rate is stored as a fraction, so a dictionary value of "9.76" becomes 0.0976. A
            // rate that does not parse is left at 0 by TryParse and not scaled.
            if (node_of_param_slownika != null)
            {
               if (decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_StopaProcSkl", "EM_PROC_SKL")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_StopaProcSkl.EM_PROC_SKL))
               {
                  m_ParWylicz.Slowniki.slU_StopaProcSkl.EM_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.EM_PROC_SKL * 0.01M;
               }
               if (decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_StopaProcSkl", "RE_PROC_SKL")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_StopaProcSkl.RE_PROC_SKL))
               {
                  m_ParWylicz.Slowniki.slU_StopaProcSkl.RE_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.RE_PROC_SKL * 0.01M;
               }
               if (decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_StopaProcSkl", "CH_PROC_SKL")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_StopaProcSkl.CH_PROC_SKL))
               {
                  m_ParWylicz.Slowniki.slU_StopaProcSkl.CH_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.CH_PROC_SKL * 0.01M;
               }
               if (decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_StopaProcSkl", "ZD_PROC_SKL")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL))
               {
                  m_ParWylicz.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL * 0.01M;
               }
               if (decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_StopaProcSkl", "FP_PROC_SKL")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_StopaProcSkl.FP_PROC_SKL))
               {
                  m_ParWylicz.Slowniki.slU_StopaProcSkl.FP_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.FP_PROC_SKL * 0.01M;
               }
               // ZD_LIN_PROC_SKL goes through PobierzDecimalZeSlownika, which also divides by 100.
               // Unlike the lines above, it throws when the column name cannot be resolved and
               // gives 0 when the attribute is missing.
               m_ParWylicz.Slowniki.slU_StopaProcSkl.ZD_LIN_PROC_SKL = PobierzDecimalZeSlownika(node_of_param_slownika, "slU_StopaProcSkl", "ZD_LIN_PROC_SKL");
               // A rate already known from the DRA document or the cache takes priority over the
               // dictionary's WY_PROC_SKL.
               if (DRA_III_03_StopaProcWypadkowa == "" || DRA_III_03_StopaProcWypadkowa == null)
               {
                  if (decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_StopaProcSkl", "WY_PROC_SKL")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL))
                  {
                     m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL * 0.01M;
                  }
               }
               else
               {
                  // Commas are replaced first because the text may come from
                  // decimal.ToString("F"), which uses the current culture's separator. The scaling
                  // then follows the same separator rule as in PobierzParametryZalOdPlatnika:
                  // "1.80" becomes 0.018.
                  decimal.TryParse(DRA_III_03_StopaProcWypadkowa.Replace(",", "."), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL);
                  if (DRA_III_03_StopaProcWypadkowa.IndexOfAny(new char[] { '.', ',' }) > 0)
                  {
                     m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL * 0.01M;
                  }
                  else
                  {
                     m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL = m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL * 0.01M * 0.01M;
                  }

               }
            }
            else
            {
               // With no rate row for the date, every rate is zeroed, WY_PROC_SKL included, even
               // when it came from the document.
               m_ParWylicz.Slowniki.slU_StopaProcSkl.EM_PROC_SKL = 0.00M;
               m_ParWylicz.Slowniki.slU_StopaProcSkl.RE_PROC_SKL = 0.00M;
               m_ParWylicz.Slowniki.slU_StopaProcSkl.CH_PROC_SKL = 0.00M;
               m_ParWylicz.Slowniki.slU_StopaProcSkl.ZD_PROC_SKL = 0.00M;
               m_ParWylicz.Slowniki.slU_StopaProcSkl.WY_PROC_SKL = 0.00M;
               m_ParWylicz.Slowniki.slU_StopaProcSkl.FP_PROC_SKL = 0.00M;
               m_ParWylicz.Slowniki.slU_StopaProcSkl.ZD_LIN_PROC_SKL = 0.00M;
            }      
            object ZUSDRA_III_1 = SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "WYNAGR_ZDR", "SRP_KODPARAM");
            if (m_ParWylicz.Slowniki.WartosciParametrow == null)
            {
               m_ParWylicz.Slowniki.WartosciParametrow = new Dictionary<string, string>();
            }
            // The per-name values are rebuilt from scratch for every document, so none survive
            // from the previous period.
            m_ParWylicz.Slowniki.WartosciParametrow.Clear();

            m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_ZDR = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.MAX_PODSTAWA_CHOR = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.SR_PODSTAWA_60 = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_ZDR = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.ZAS_STA_SWIAD_PIEL = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_30 = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_CHOR = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.ZASILEK_STALY = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.SWK = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.SPM_4 = 0;
            m_ParWylicz.Slowniki.slU_RodzajParametru.ZDR_LMC_RYCZALT_URZAD = 0;
            // First step of the two-step lookup: each field temporarily receives the parameter's
            // code (SRP_KODPARAM), not its value. The code then serves as the SPA_KODPARAM filter
            // below and is replaced with the value found. A code that does not parse as a number
            // leaves 0, and 0 is then used as the filter.
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "WYNAGR_ZDR", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_ZDR);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "MAX_PODSTAWA_CHOR", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.MAX_PODSTAWA_CHOR);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "MIN_PODSTAWA", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "SR_PODSTAWA_60", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.SR_PODSTAWA_60);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "MIN_PODSTAWA_ZDR", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_ZDR);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "ZAS_STA_SWIAD_PIEL", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.ZAS_STA_SWIAD_PIEL);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "MIN_PODSTAWA_30", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_30);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "WYNAGR_CHOR", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_CHOR);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "ZASILEK_STALY", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.ZASILEK_STALY);
            // IleGroszy follows the same pattern, but it is stored on m_ParWylicz itself rather
            // than in Slowniki.
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "ILE_GROSZY_ROZNICY", "SRP_KODPARAM"), out m_ParWylicz.IleGroszy);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "SWK", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.SWK);
            decimal.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "SPM_4", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.SPM_4);

            // These two codes are kept as strings because their values are dates, read later from
            // SPA_WARTOSC_PAR_D.
            string strZDR_FORMAOPODAT_OD = SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "ZDR_FORMAOPODAT_OD", "SRP_KODPARAM");
            string strZDR_ROZLICZROK_OD = SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "ZDR_ROZLICZROK_OD", "SRP_KODPARAM");
            int.TryParse(SlownikiXml_ns.SlownikiXml.DajWartosc("slU_RodzajParametru", "SRP_NAZWAPARAM", "ZDR_LMC_RYCZALT_URZAD", "SRP_KODPARAM"), out m_ParWylicz.Slowniki.slU_RodzajParametru.ZDR_LMC_RYCZALT_URZAD);
            // This code condition is appended once, and only its value is changed before each
            // lookup. Its field and operator are reassigned each time with the same values.
            SlownikiXml_ns.cWarunek warunek_of_param_slownika2 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_ZDR.ToString();
            lstWarunki_of_param_slownika.Add(warunek_of_param_slownika2);
            // Renaming the shared date conditions here also changes the list used by every
            // following lookup in this method.
            warunek_of_param_slownika.m_sNazwaPola = "SPA_DATA_WAZN_OD";
            warunek_of_param_slownika1.m_sNazwaPola = "SPA_DATA_WAZN_DO";
            // Second step: the value found for the code replaces the code in the same field. With
            // no row for the code and date, the field becomes 0.0.
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_ZDR);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_ZDR = 0.0M;
            }

            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            // Same two-step pattern for MAX_PODSTAWA_CHOR. The following blocks repeat it for each
            // numeric parameter, all reading SPA_WARTOSC_PAR_C.
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.MAX_PODSTAWA_CHOR.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.MAX_PODSTAWA_CHOR);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.MAX_PODSTAWA_CHOR = 0.0M;
            }

            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA = 0.0M;
            }

            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_30.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
                decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_30);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_30 = 0.0M;
            }

            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_ZDR.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_ZDR);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.MIN_PODSTAWA_ZDR = 0.0M;
            }

            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.SR_PODSTAWA_60.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.SR_PODSTAWA_60);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.SR_PODSTAWA_60 = 0.0M;
            }

            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_CHOR.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_CHOR);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.WYNAGR_CHOR = 0.0M;
            }
            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.ZAS_STA_SWIAD_PIEL.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.ZAS_STA_SWIAD_PIEL);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.ZAS_STA_SWIAD_PIEL = 0.0M;
            }
            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.ZASILEK_STALY.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.ZASILEK_STALY);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.ZASILEK_STALY = 0.0M;
            }
        
            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            // IleGroszy reads SPA_WARTOSC_PAR_S instead and is scaled by 0.01, so "5" becomes
            // 0.05.
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.IleGroszy.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_S")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.IleGroszy);
               m_ParWylicz.IleGroszy = m_ParWylicz.IleGroszy *0.01M;
            }
            else
            {
               m_ParWylicz.IleGroszy = 0.0M;
            }
            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.SWK.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.SWK);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.SWK = 0.0M;
            }
            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.SPM_4.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.SPM_4);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.SPM_4 = 0.0M; 
            }
            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            // For the date parameters, finding no row leaves the field at its earlier value. A row
            // without SPA_WARTOSC_PAR_D, or with a value not in yyyy-MM-dd form, throws. The catch
            // below logs that and skips every later lookup.
            warunek_of_param_slownika2.m_oWartosc = strZDR_FORMAOPODAT_OD;
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               XmlNode att = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_D")];
               if (att == null || att.Value == null)
               {
                  throw new Exception("Brak parametru ZDR_FORMAOPODAT_OD");
               }
               if (!DateTime.TryParseExact(att.Value, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out m_ParWylicz.Slowniki.slU_RodzajParametru.ZDR_FORMAOPODAT_OD))
               {
                  throw new Exception("Błędny parametr ZDR_FORMAOPODAT_OD");
               }
            }
            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = strZDR_ROZLICZROK_OD;
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               XmlNode att = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_D")];
               if (att == null || att.Value == null)
               {
                  throw new Exception("Brak parametru ZDR_ROZLICZROK_OD");
               }
               if (!DateTime.TryParseExact(att.Value, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out m_ParWylicz.Slowniki.slU_RodzajParametru.ZDR_ROZLICZROK_OD))
               {
                  throw new Exception("Błędny parametr ZDR_ROZLICZROK_OD");
               }
            }
            warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
            warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2.m_oWartosc = m_ParWylicz.Slowniki.slU_RodzajParametru.ZDR_LMC_RYCZALT_URZAD.ToString();
            node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
            if (node_of_param_slownika != null)
            {
               // Read as an integer from SPA_WARTOSC_PAR_S. With NumberStyles.AllowDecimalPoint,
               // int.TryParse accepts "3.0" as 3 but rejects "3.5", which leaves 0.
               int.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_S")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_RodzajParametru.ZDR_LMC_RYCZALT_URZAD);
            }
            else
            {
               m_ParWylicz.Slowniki.slU_RodzajParametru.ZDR_LMC_RYCZALT_URZAD = 0;
            }
            // Every parameter name from slU_RodzajParametru gets its value for the period, stored
            // as decimal text in WartosciParametrow. A name with no valid row is left out, and one
            // whose value attribute is missing or unparsable is stored as zero.
            foreach (string rodzajparam in Parametry_KodParametru.Keys)
            {
               string kod = Parametry_KodParametru[rodzajparam];
               warunek_of_param_slownika2.m_sNazwaPola = "SPA_KODPARAM";
               warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
               warunek_of_param_slownika2.m_oWartosc = kod;
               warunek_of_param_slownika.m_sNazwaPola = "SPA_DATA_WAZN_OD";
               warunek_of_param_slownika1.m_sNazwaPola = "SPA_DATA_WAZN_DO";
               node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki_of_param_slownika);
               if (node_of_param_slownika != null)
               {
                  decimal wartosc = 0.0M;
                  try
                  {
                     object NewValueO = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C")];
                     if (NewValueO != null)
                     {
                        XmlAttribute newValue = NewValueO as XmlAttribute;
                        if (newValue != null)
                        {
                           decimal.TryParse(newValue.Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out wartosc);

                        }

                     }
                     m_ParWylicz.Slowniki.WartosciParametrow.Add(rodzajparam, wartosc.ToString());
                  }
                  catch
                  {
                     m_ParWylicz.Slowniki.WartosciParametrow.Add(rodzajparam, wartosc.ToString());
                  }
               }
            }
         }
         catch (Exception ex)
         {
             m_log.ZapiszBlad(ex, null);
         }
         // Runs even after a logged exception. For periods before the cut-off, the scheme filter
         // takes the refund code as it stands now, or empty. PobierzParametryZalOdPlatnika, called
         // next by PobierzParametrySterujaceDokumentu, sets the same field again.
         if (Identyfikator < new DateTime(2008, 1, 1))
         {
            if (DRA_III_02_KodRefundacjiSkladek != null && DRA_III_02_KodRefundacjiSkladek.Length > 0)
            {
               m_ParWylicz.Wybschematu.SFP_CZY_MASTATSZCZ = DRA_III_02_KodRefundacjiSkladek.ToString();   
            }
            else
            {
               m_ParWylicz.Wybschematu.SFP_CZY_MASTATSZCZ = "";  
            }
         }
      }
      /// <summary>
      /// PobierzDecimalZeSlownika
      /// </summary>
      /// <param name="xn"></param>
      /// <param name="slownik"></param>
      /// <param name="pole"></param>
      /// <returns></returns>
      private decimal PobierzDecimalZeSlownika(XmlNode xn, string slownik, string pole)
      {
         decimal tempZ = 0M;
         object NazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny(slownik, pole);
         if (NazwaKolumny == null)
         {
            throw new ArgumentOutOfRangeException(string.Format("Nie znaleziono kolumny {1} w słowniku {0}", slownik, pole));
         }
         else
         {
            XmlNode att = xn.Attributes[NazwaKolumny.ToString()];
            if (att != null) 
            { 
               decimal.TryParse(att.Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out tempZ);
            }
         }
         tempZ = tempZ / 100;
         return tempZ;
      }

      /// <summary>
      /// PobierzParametryZalOdUbezpieczonego
      /// </summary>
      /// <param name="ID_UBEZP"></param>
      /// <param name="KodTytulu"></param>
      /// <param name="Identyfikator"></param>

      private void PobierzParametryZalOdUbezpieczonego(string ID_UBEZP, string KodTytulu, DateTime Identyfikator)
      {
         try
         {
            m_ParWylicz.Kartoteka.NUMER_SCHEM = -1;
            if (ID_UBEZP == "0" || ID_UBEZP == "" || ID_UBEZP == null)
            {
               return;
            }
            if (Connection == null) return;
            DbCommand cmd = this.Connection.CreateCommand();
            // Selects subjection rows valid on the period date, where DATADO NULL means
            // open-ended, for one insured id and the title code's first four characters.
            cmd.CommandText
                    = "SELECT " +
                            "[ID] " +
                          ",[ID_UBEZPIECZONY] " +
                          ",[ID_PL_DRAMERO] " +
                          ",[ID_UB_DRAMERO] " +
                          ",[KODTYTUB] " +
                          ",[PRDOEM] " +
                          ",[STNIEP] " +
                          ",[DATAOD] " +
                          ",[DATADO] " +
                          ",[EMER_PODLEGANIE] " +
                          ",[RENT_PODLEGANIE] " +
                          ",[CHOR_PODLEGANIE] " +
                          ",[WYP_PODLEGANIE] " +
                          ",[ZDROW_PODLEGANIE] " +
                          ",[NUMER_SCHEMATU] " +
                          ",[TYP_DOK_WYREJ] " +
                          ",[DATA_WYPELDOKWYREJ] " +
                          ",[INSERTTMP] " +
                    "FROM [UBEZP_PODLEGANIE] " +
                    "WHERE KODTYTUB =  @kodTytulu AND   DATAOD <= DATETIME(@okres) AND  (DATADO >= DATETIME(@okres) OR DATADO is NULL) AND ID_UB_DRAMERO =  @idUbDramero";
            DodajParametr(cmd, "@kodTytulu", KodTytulu.Substring(0, 4));
            DodajParametr(cmd, "@okres", OKRESROZL.ToString("yyyy-MM-dd"));
            DodajParametr(cmd, "@idUbDramero", ID_UBEZP);


            DbDataReader dr = cmd.ExecuteReader();
            // Only the first matching row is read. HasRows is checked after Read, and every value
            // below comes from that one row.
            dr.Read();
            if (dr.HasRows)
            {
                Object o = dr.GetValue(dr.GetOrdinal("EMER_PODLEGANIE"));
                // NULL columns arrive as DBNull, whose ToString is empty, so the subjection
                // strings become "".
                if (o != null)
                {
                    m_ParWylicz.Kartoteka.EM_PODLEGANIE = o.ToString();
                }
                o = dr.GetValue(dr.GetOrdinal("RENT_PODLEGANIE"));
                if (o != null)
                {
                    m_ParWylicz.Kartoteka.RE_PODLEGANIE = o.ToString();
                }
                o = dr.GetValue(dr.GetOrdinal("CHOR_PODLEGANIE"));
                if (o != null)
                {
                    m_ParWylicz.Kartoteka.CH_PODLEGANIE = o.ToString();
                }
                o = dr.GetValue(dr.GetOrdinal("WYP_PODLEGANIE"));
                if (o != null)
                {
                    m_ParWylicz.Kartoteka.WY_PODLEGANIE = o.ToString();
                }
                o = dr.GetValue(dr.GetOrdinal("ZDROW_PODLEGANIE"));
                if (o != null)
                {
                    m_ParWylicz.Kartoteka.ZD_PODLEGANIE = o.ToString();
                }
                o = dr.GetValue(dr.GetOrdinal("NUMER_SCHEMATU"));
                if (o != null)
                {
                    // Parsed as a double. A NULL column gives "", TryParse fails and NUMER_SCHEM
                    // becomes 0, which, like -1, is not treated as an individual scheme.
                    double.TryParse(o.ToString(), out m_ParWylicz.Kartoteka.NUMER_SCHEM);

                }
                else
                {
                    m_ParWylicz.Kartoteka.NUMER_SCHEM = -1;
                }
            }
            dr.Close();


            cmd.Parameters.Clear();
            cmd.CommandText
                    = "SELECT " +
                            "[ID] " +
                          ",[NUMER_SCHEMATU] " +
                          ",[RODZAJ] " +
                          ",[EMER_PODLEGANIE] " +
                          ",[EMER_ZR1] " +
                          ",[EMER_PROC1] " +
                          ",[EMER_ZR2] " +
                          ",[EMER_PROC2] " +
                          ",[RENT_PODLEGANIE] " +
                          ",[RENT_ZR1]" +
                          ",[RENT_PROC1]" +
                          ",[RENT_ZR2]" +
                          ",[RENT_PROC2]" +
                          ",[CHOR_PODLEGANIE]" +
                          ",[CHOR_ZR1]" +
                          ",[WYP_PODLEGANIE]" +
                          ",[WYP_ZR1]" +
                          ",[WYP_PROC1]" +
                          ",[WYP_ZR2] " +
                          ",[WYP_PROC2] " +
                          ",[ZDROW_PODLEGANIE]" +
                          ",[ZDROW_ZR1] " +
                          ",[INSERTTMP] " +
                    "FROM [UBEZP_INDSCHEMAT] " +
                    "WHERE NUMER_SCHEMATU = @numerSchematu";
            DodajParametr(cmd, "@numerSchematu", m_ParWylicz.Kartoteka.NUMER_SCHEM.ToString());

         
            dr = cmd.ExecuteReader();
            dr.Read();
            dr.Close();


         }
         catch (Exception Ex)
         {
            m_log.ZapiszBlad(Ex, null);
         }
      }
      /// <summary>
      /// PobierzParametryZalOdKoduTytulu
      /// </summary>
      /// <param name="Identyfikator"></param>
      /// <param name="KodTytuluUbezp"></param>
      private void PobierzParametryZalOdKoduTytulu(DateTime Identyfikator, string KodTytuluUbezp)
      {
         if (KodTytuluUbezp.Length < 6) return;
         try
         {
            m_ParWylicz.Slowniki.slU_Podstawy.EMRE_APLCOP = "";
            m_ParWylicz.Slowniki.slU_Podstawy.EMRE_APLZASIL = "";
            m_ParWylicz.Slowniki.slU_Podstawy.EMRE_OGRANICZ = "";
            m_ParWylicz.Slowniki.slU_Podstawy.EMRE_RODZAJ = "";
            m_ParWylicz.Slowniki.slU_Podstawy.EMRE_WYSOKOSC = 0;
            m_ParWylicz.Slowniki.slU_Podstawy.CH_APLCOP = "";
            m_ParWylicz.Slowniki.slU_Podstawy.CH_APLZASIL = "";
            m_ParWylicz.Slowniki.slU_Podstawy.CH_OGRANICZ = "";
            m_ParWylicz.Slowniki.slU_Podstawy.CH_RODZAJ = "";
            m_ParWylicz.Slowniki.slU_Podstawy.CH_WYSOKOSC = 0;
            m_ParWylicz.Slowniki.slU_Podstawy.WY_APLCOP = "";
            m_ParWylicz.Slowniki.slU_Podstawy.WY_APLZASIL = "";
            m_ParWylicz.Slowniki.slU_Podstawy.WY_OGRANICZ = "";
            m_ParWylicz.Slowniki.slU_Podstawy.WY_RODZAJ = "";
            m_ParWylicz.Slowniki.slU_Podstawy.WY_WYSOKOSC = 0;
            m_ParWylicz.Slowniki.slU_Podstawy.ZD_APLCOP = "";
            m_ParWylicz.Slowniki.slU_Podstawy.ZD_APLZASIL = "";
            m_ParWylicz.Slowniki.slU_Podstawy.ZD_OGRANICZ = "";
            m_ParWylicz.Slowniki.slU_Podstawy.ZD_RODZAJ = "";
            m_ParWylicz.Slowniki.slU_Podstawy.ZD_WYSOKOSC = 0;
            List<SlownikiXml_ns.cWarunek> lstWarunki_of_param_slownika = new List<SlownikiXml_ns.cWarunek>();
            SlownikiXml_ns.cWarunek warunek_of_param_slownika = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
            warunek_of_param_slownika.m_sNazwaPola = "KODTYTUB";
            warunek_of_param_slownika.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika.m_oWartosc = KodTytuluUbezp.Substring(0, 4);
            lstWarunki_of_param_slownika.Add(warunek_of_param_slownika);

            SlownikiXml_ns.cWarunek warunek_of_param_slownika4 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
            warunek_of_param_slownika4.m_sNazwaPola = "OKRES_OD";
            warunek_of_param_slownika4.m_eOperator = SlownikiXml_ns.eOperator.mniejszy_rowny;
            warunek_of_param_slownika4.m_oWartosc = Identyfikator.ToString("yyyy-MM-dd");
            lstWarunki_of_param_slownika.Add(warunek_of_param_slownika4);

            SlownikiXml_ns.cWarunek warunek_of_param_slownika5 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
            warunek_of_param_slownika5.m_sNazwaPola = "OKRES_DO";
            warunek_of_param_slownika5.m_eOperator = SlownikiXml_ns.eOperator.wiekszy_rowny_data;
            warunek_of_param_slownika5.m_oWartosc = Identyfikator.ToString("yyyy-MM-dd");
            lstWarunki_of_param_slownika.Add(warunek_of_param_slownika5);

            System.Xml.XmlNode node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_Podstawy", lstWarunki_of_param_slownika);

            if (node_of_param_slownika != null)
            {
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_APLCOP")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.EMRE_APLCOP = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_APLCOP")].Value.ToString();

                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_APLZASIL")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.EMRE_APLZASIL = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_APLZASIL")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_OGRANICZ")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.EMRE_OGRANICZ = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_OGRANICZ")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_RODZAJ")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.EMRE_RODZAJ = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_RODZAJ")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_WYSOKOSC")] != null)
                {
                    // Numeric heights are parsed with a decimal point only and invariant culture.
                    // Unparsable text gives 0.
                    decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_WYSOKOSC")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_Podstawy.EMRE_WYSOKOSC);
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_APLCOP")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.CH_APLCOP = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_APLCOP")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_APLZASIL")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.CH_APLZASIL = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_APLZASIL")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_OGRANICZ")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.CH_OGRANICZ = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_OGRANICZ")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_RODZAJ")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.CH_RODZAJ = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_RODZAJ")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_WYSOKOSC")] != null)
                {
                    decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_WYSOKOSC")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_Podstawy.CH_WYSOKOSC);

                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_APLCOP")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.WY_APLCOP = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_APLCOP")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_APLZASIL")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.WY_APLZASIL = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_APLZASIL")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_OGRANICZ")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.WY_OGRANICZ = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_OGRANICZ")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_RODZAJ")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.WY_RODZAJ = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_RODZAJ")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_WYSOKOSC")] != null)
                {
                    decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_WYSOKOSC")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_Podstawy.WY_WYSOKOSC);

                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_APLCOP")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.ZD_APLCOP = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_APLCOP")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_APLZASIL")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.ZD_APLZASIL = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_APLZASIL")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_OGRANICZ")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.ZD_OGRANICZ = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_OGRANICZ")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_RODZAJ")] != null)
                {
                    m_ParWylicz.Slowniki.slU_Podstawy.ZD_RODZAJ = node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_RODZAJ")].Value.ToString();
                }
                if (node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_WYSOKOSC")] != null)
                {
                    decimal.TryParse(node_of_param_slownika.Attributes[SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_WYSOKOSC")].Value.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out m_ParWylicz.Slowniki.slU_Podstawy.ZD_WYSOKOSC);

                }
            }
            else
            {
                m_ParWylicz.Slowniki.slU_Podstawy.EMRE_APLCOP = "";
                m_ParWylicz.Slowniki.slU_Podstawy.EMRE_APLZASIL = "";
                m_ParWylicz.Slowniki.slU_Podstawy.EMRE_OGRANICZ = "";
                m_ParWylicz.Slowniki.slU_Podstawy.EMRE_RODZAJ = "";
                m_ParWylicz.Slowniki.slU_Podstawy.EMRE_WYSOKOSC = 0;
                m_ParWylicz.Slowniki.slU_Podstawy.CH_APLCOP = "";
                m_ParWylicz.Slowniki.slU_Podstawy.CH_APLZASIL = "";
                m_ParWylicz.Slowniki.slU_Podstawy.CH_OGRANICZ = "";
                m_ParWylicz.Slowniki.slU_Podstawy.CH_RODZAJ = "";
                m_ParWylicz.Slowniki.slU_Podstawy.CH_WYSOKOSC = 0;
                m_ParWylicz.Slowniki.slU_Podstawy.WY_APLCOP = "";
                m_ParWylicz.Slowniki.slU_Podstawy.WY_APLZASIL = "";
                m_ParWylicz.Slowniki.slU_Podstawy.WY_OGRANICZ = "";
                m_ParWylicz.Slowniki.slU_Podstawy.WY_RODZAJ = "";
                m_ParWylicz.Slowniki.slU_Podstawy.WY_WYSOKOSC = 0;
                m_ParWylicz.Slowniki.slU_Podstawy.ZD_APLCOP = "";
                m_ParWylicz.Slowniki.slU_Podstawy.ZD_APLZASIL = "";
                m_ParWylicz.Slowniki.slU_Podstawy.ZD_OGRANICZ = "";
                m_ParWylicz.Slowniki.slU_Podstawy.ZD_RODZAJ = "";
                m_ParWylicz.Slowniki.slU_Podstawy.ZD_WYSOKOSC = 0;
            }
           

            // The second lookup matches all six characters: the first four on KOD_TYT_UB, the
            // fifth on PRAWO_EMRE and the sixth on NIEPELN, together with the period conditions.
            // For example, "011000" gives "0110", "0" and "0".
            List<SlownikiXml_ns.cWarunek> lstWarunki_of_param_slownika_2 = new List<SlownikiXml_ns.cWarunek>();
            SlownikiXml_ns.cWarunek warunek_of_param_slownika_2 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
            warunek_of_param_slownika_2.m_sNazwaPola = "KOD_TYT_UB";
            warunek_of_param_slownika_2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika_2.m_oWartosc = KodTytuluUbezp.Substring(0, 4);
            lstWarunki_of_param_slownika_2.Add(warunek_of_param_slownika_2);

            SlownikiXml_ns.cWarunek warunek_of_param_slownika2_2 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
            warunek_of_param_slownika2_2.m_sNazwaPola = "PRAWO_EMRE";
            warunek_of_param_slownika2_2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika2_2.m_oWartosc = KodTytuluUbezp.Substring(4, 1);
            lstWarunki_of_param_slownika_2.Add(warunek_of_param_slownika2_2);


            SlownikiXml_ns.cWarunek warunek_of_param_slownika3_2 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
            warunek_of_param_slownika3_2.m_sNazwaPola = "NIEPELN";
            warunek_of_param_slownika3_2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
            warunek_of_param_slownika3_2.m_oWartosc = KodTytuluUbezp.Substring(5, 1);
            lstWarunki_of_param_slownika_2.Add(warunek_of_param_slownika3_2);

            // The period conditions are the same objects as in the first lookup, shared by both
            // lists.
            lstWarunki_of_param_slownika_2.Add(warunek_of_param_slownika4);
            lstWarunki_of_param_slownika_2.Add(warunek_of_param_slownika5);

            System.Xml.XmlNode node_of_param_slownika_2 = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ObnizenieZdr", lstWarunki_of_param_slownika_2);

            if (node_of_param_slownika_2 != null)
            {
                string nazwa = "";
                nazwa = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ObnizenieZdr", "OBNIZENIE");
                // When the column name cannot be resolved, the attribute name "k4" is used
                // directly. A row without that attribute throws on .Value, and the catch logs it.
                if (nazwa == null || nazwa == "")
                {
                    nazwa = "k4";
                }
                m_ParWylicz.Slowniki.slU_ObnizenieZdr.OBNIZENIE = node_of_param_slownika_2.Attributes[nazwa].Value;
            }
            else
            {
                m_ParWylicz.Slowniki.slU_ObnizenieZdr.OBNIZENIE = "";
            }
        }
         catch (Exception ex)
         {
             m_log.ZapiszBlad(ex, null);
         }
    }
      #region ParQueries
      /// <summary>
      /// PobierzParametrySterujaceDokumentu
      /// </summary>
      /// <param name="Dok"></param>
      private void PobierzParametrySterujaceDokumentu(DataRow Dok)
      {
         try
         {
            // The list of dedicated rule occurrences for this table is fetched again for every
            // document.
            m_tListaWystapien = DaneRegwer.ListaWystapienDedykowanych(SYVAFEN.REGWER.enTypReguly.WYLICZENIE, Dok.Table.TableName,"1");
            ID_PL_DRAMERO = 0;
            ID_DOKUMENTU = 0;
            KodTytuluUbezpieczenia = "";
            GuidDokumentu = Guid.Empty;
            GuidDokumentu = (Guid)Dok["GUIDDOKUMENT"];
            int.TryParse(Dok["ID_DOKUMENTU"].ToString(), out ID_DOKUMENTU);
            int.TryParse(Dok["ID_PL_DRAMERO"].ToString(), out ID_PL_DRAMERO);
            if (Dok.Table.TableName == "ZUSDRA")
            {
               DateTime.TryParse(Dok["I_2_2"].ToString(), out Identyfikator);
               int.TryParse(Dok["I_2_1"].ToString(), out NumerIdentyfikatora);
               // For DRA, the period and number go straight into OKRESROZL and NR_IDENTYFIKATORA,
               // which PobierzParametryZalOdPlatnika reads later.
               OKRESROZL = Identyfikator;
               NR_IDENTYFIKATORA = NumerIdentyfikatora;
               KodTytuluUbezpieczenia = Dok["X_1_1"].ToString();
               KodTytuluUbezpieczenia += Dok["X_1_2"].ToString();
               KodTytuluUbezpieczenia += Dok["X_1_3"].ToString();
               // The DRA's own III_2 and III_3 replace any values left from a previous document.
               DRA_III_02_KodRefundacjiSkladek = Dok["III_2"].ToString();
               decimal i2 = 0.00M;
               // Commas become dots so that "1,80" parses as 1.80 under invariant culture.
               // Non-blank text that fails to parse is stored as 0 with two decimals.
               decimal.TryParse(Dok["III_3"].ToString().Replace(",", "."), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i2);
               // "F" gives two decimal places, so the value has a separator and later gets the
               // × 0.01 scaling. An empty III_3 stays empty, so the rate is looked up instead.
               DRA_III_03_StopaProcWypadkowa = Dok["III_3"].ToString().Trim() == "" ? "" : i2.ToString("F");

               // CZY_DRASZS stays "N" unless the DRA carries a title code. In that case the scheme
               // filter takes the code parts and the title-code parameters are loaded at once.
               m_ParWybSchematu.CZY_DRASZS = "N";
               if (Dok["X_1_1"].ToString() != "")
               {
                  int tkl = -1;
                  int.TryParse(Dok["X_1_1"].ToString(), out tkl);
                  // int.TryParse followed by ToString drops leading zeros, so "0110" becomes
                  // "110". Text that does not parse becomes "0".
                  m_ParWybSchematu.SFP_KOD_TYT_UBEZP = tkl.ToString();
                  m_ParWybSchematu.SFP_KOD_PRAW_DO_ER = Dok["X_1_2"].ToString();
                  m_ParWybSchematu.SFP_KOD_ST_NIEPEL = Dok["X_1_3"].ToString();
                  m_ParWybSchematu.CZY_DRASZS = "T";
                  this.PobierzParametryZalOdKoduTytulu(Identyfikator, KodTytuluUbezpieczenia);
               }

            }
            if (Dok.Table.TableName == "ZUSRCA" || Dok.Table.TableName == "ZUSRZA")
            {
               DateTime.TryParse(Dok["I_1_2"].ToString(), out Identyfikator);
               int.TryParse(Dok["I_1_1"].ToString(), out NumerIdentyfikatora);
               m_ParWybSchematu.CZY_DRASZS = "N";
               // When the period changes, the DRA values of the previous period are dropped.
               // Within the same period they carry over from the last document.
               if (OKRESROZL != Identyfikator)
               {
                  DRA_III_03_StopaProcWypadkowa = "";
                  DRA_III_02_KodRefundacjiSkladek = "";
               }
               NR_IDENTYFIKATORA = NumerIdentyfikatora;
               OKRESROZL = Identyfikator;
               // Values stored by WeryfikujDokDra for a DRA of this period override whatever
               // carried over.
               if (m_DaneDRA.ContainsKey(OKRESROZL))
               {
                  DRA_III_02_KodRefundacjiSkladek = m_DaneDRA[OKRESROZL].m_DRA_III_02_KodRefundacjiSkladek;
                  DRA_III_03_StopaProcWypadkowa = m_DaneDRA[OKRESROZL].m_DRA_III_03_StopaProcWypadkowa;
               }
            }
            // Both validity bounds are set to the period date, so schemes are filtered to those
            // valid on that day.
            m_ParWybSchematu.SFP_DATA_WAZN_OD = Identyfikator;
            m_ParWybSchematu.SFP_DATA_WAZN_DO = Identyfikator;
            // Order matters. The identifier step sets the rates, including WY_PROC_SKL from the
            // DRA text. The payer step may then fill in a missing refund code and rate from the
            // database. The scheme filter is copied only after both steps.
            PobierzParametryZalOdIdentyfikatora(Identyfikator, NumerIdentyfikatora);
            PobierzParametryZalOdPlatnika(Identyfikator, NumerIdentyfikatora, ID_PL_DRAMERO);
            OKRESROZL = Identyfikator;
            m_ParWybSchematu.SFP_CZY_MASTATSZCZ = m_ParWylicz.Wybschematu.SFP_CZY_MASTATSZCZ;
         }
         catch (Exception Ex)
         {
             m_log.ZapiszBlad(Ex, null);
         }
      }
      #endregion
      #endregion
      /// <summary>
      /// PobierzParametrySterujaceBloku
      /// </summary>
      /// <param name="Blok"></param>
      public void PobierzParametrySterujaceBloku(DataRow Blok)
      {
         string KodTytuluUBezpPoprz = KodTytuluUbezpieczenia;
         try
         {
            int.TryParse(Blok["ID_BLOKU"].ToString(), out ID_BLOKU);
            int.TryParse(Blok["ID_UB_DRAMERO"].ToString(), out ID_UB_DRAMERO);

            if (Blok.Table.TableName == "ZUSRCA_III")
            {
               KodTytuluUbezpieczenia = Blok["III_B_1_1"].ToString();
               KodTytuluUbezpieczenia += Blok["III_B_1_2"].ToString();
               KodTytuluUbezpieczenia += Blok["III_B_1_3"].ToString();
               if (Blok["III_B_1_1"].ToString() != "")
               {
                  int tkl = -1;
                  int.TryParse(Blok["III_B_1_1"].ToString(), out tkl);
                  m_ParWybSchematu.SFP_KOD_TYT_UBEZP = tkl.ToString();
                  m_ParWybSchematu.SFP_KOD_PRAW_DO_ER = Blok["III_B_1_2"].ToString();
                  m_ParWybSchematu.SFP_KOD_ST_NIEPEL = Blok["III_B_1_3"].ToString();
               }

            }
            if (Blok.Table.TableName == "ZUSRZA_III")
            {
               KodTytuluUbezpieczenia = Blok["III_B_1_1"].ToString();
               KodTytuluUbezpieczenia += Blok["III_B_1_2"].ToString();
               KodTytuluUbezpieczenia += Blok["III_B_1_3"].ToString();
               if (Blok["III_B_1_1"].ToString() != "")
               {
                  int tkl = -1;
                  int.TryParse(Blok["III_B_1_1"].ToString(), out tkl);
                  m_ParWybSchematu.SFP_KOD_TYT_UBEZP = tkl.ToString();
                  m_ParWybSchematu.SFP_KOD_PRAW_DO_ER = Blok["III_B_1_2"].ToString();
                  m_ParWybSchematu.SFP_KOD_ST_NIEPEL = Blok["III_B_1_3"].ToString();
               }
            }
            // ID_UB_DRAMERO is an int, so its text is never empty. An id that did not parse is 0,
            // which makes the subjection lookup return at once.
            string UBEZP = ID_UB_DRAMERO.ToString();
            if (UBEZP == "")
            {
                UBEZP = "0";
            }
            PobierzParametryZalOdUbezpieczonego(UBEZP, KodTytuluUbezpieczenia, Identyfikator);
            if (KodTytuluUbezpieczenia != KodTytuluUBezpPoprz)
            {
               PobierzParametryZalOdKoduTytulu(Identyfikator, KodTytuluUbezpieczenia);
            }
         }
         catch (Exception Ex)
         {
             m_log.ZapiszBlad(Ex, null);
         }
      }
      #region statusy weryfikacji na poziomie dokumentu
      /// <summary>
      /// ustaw status weryfikacji dokumentu
      /// </summary>
      /// <param name="Status"></param>
      /// <param name="Dok"></param>
      /// <returns></returns>
      private bool UstawStatusWyliczenia(int Status, DataRow Dok)
      {
         if (Dok.Table.Columns.Contains("STATUS_WYLICZENIA"))
         {
            switch (Status)
            {
               case (int)enStatusWeryfikacji.POPRAWNY:
                  Dok["STATUS_WYLICZENIA"] = "P";
                  break;
               case (int)enStatusWeryfikacji.KRYTYCZNY:
                  Dok["STATUS_WYLICZENIA"] = "K";
                  break;
               case (int)enStatusWeryfikacji.OSTRZEZENIE:
                  Dok["STATUS_WYLICZENIA"] = "Z";
                  break;
               case (int)enStatusWeryfikacji.PoprawnyZKorekta:
                  Dok["STATUS_WYLICZENIA"] = "C";
                  break;
            }
         }
         return true;
      }
      /// <summary>
      /// pobierz status weryfikacji
      /// </summary>
      /// <param name="Dok"></param>
      /// <returns></returns>
      private int PobierzStatusWyliczenia(DataRow Dok)
      {
         int Tmp = (int)enStatusWeryfikacji.POPRAWNY;
         if (Dok.Table.Columns.Contains("STATUS_WYLICZENIA"))
         {
            switch (Dok["STATUS_WYLICZENIA"].ToString())
            {
               case "P":
                  Tmp = (int)enStatusWeryfikacji.POPRAWNY;
                  break;
               case "K":
                  Tmp = (int)enStatusWeryfikacji.KRYTYCZNY;
                  break;
               case "Z":
                  Tmp = (int)enStatusWeryfikacji.OSTRZEZENIE;
                  break;
               case "C":
                  Tmp = (int)enStatusWeryfikacji.PoprawnyZKorekta;
                  break;
            }
         }
         return Tmp;
      }
      /// <summary>
      /// SprawdzWarunkiWej
      /// </summary>
      /// <param name="Dok"></param>
      /// <returns></returns>
      public bool SprawdzWarunkiWej(DataRow Dok)
      {
         int status = (int)enStatusWeryfikacji.POPRAWNY;
         if (Dok.Table.TableName == "ZUSDRA")
         {
            int ID = -1;
            int.TryParse(Dok["ID_DOKUMENTU"].ToString(), out ID);
            if (ID < 0) { return false; }
            status = WeryfikacjaWstepnaDRA(Dok);
            UstawStatusWyliczenia(status, Dok);
         }
         else
         {
            status = WeryfikacjaWstepnaRXX(Dok);
            UstawStatusWyliczenia(status, Dok);
         }
         // PoprawnyZKorekta would also return false, but the preliminary checks produce only
         // POPRAWNY, OSTRZEZENIE and KRYTYCZNY.
         if (status == (int)enStatusWeryfikacji.POPRAWNY || status == (int)enStatusWeryfikacji.OSTRZEZENIE) { return true; }
         return false;
      }
      /// <summary>
      /// Weryfikacja wsteptna RXX
      /// </summary>
      /// <param name="DokumentBlok"></param>
      /// <returns></returns>
      private int WeryfikacjaWstepnaRXX(DataRow DokumentBlok)
      {
         int status = (int)enStatusWeryfikacji.POPRAWNY;
         try
         {
            if (DokumentBlok.Table.TableName == "ZUSRCA" || DokumentBlok.Table.TableName == "ZUSRZA")
            {
               // ZRD depends only on the table name and is passed on to DodajBlad with each error.
               int ZRD = 5;
               if (DokumentBlok.Table.TableName == "ZUSRCA")
               {
                  ZRD = 5;
               }
               else
               {
                  ZRD = 642;
               }
               DateTime dataI_1_2 = new DateTime();
               DateTime.TryParse(DokumentBlok["I_1_2"].ToString(), out dataI_1_2);
               GuidDokumentu = (Guid)DokumentBlok["GUIDDOKUMENT"];
               int.TryParse(DokumentBlok["ID_DOKUMENTU"].ToString(), out ID_DOKUMENTU);
               int.TryParse(DokumentBlok["ID_PL_DRAMERO"].ToString(), out ID_PL_DRAMERO);
               // The period is written to the shared OKRESROZL, so block checks that follow use
               // the header's period.
               OKRESROZL = dataI_1_2;
               int.TryParse(DokumentBlok["I_1_1"].ToString(), out NumerIdentyfikatora);
               // Rule results above zero count as failures. The identifier number is formatted as
               // two digits (1 becomes "01") and the period as MMyyyy.
               if (Fabryka.Wykonaj("XP0148_1", NumerIdentyfikatora.ToString("D2"), OKRESROZL.ToString("MMyyyy")) > 0)
               {
                  DodajBlad(err, 60004101, enStatusWeryfikacji.KRYTYCZNY, ZRD, ID_DOKUMENTU, 0, 1, 1, 0);
                  status = (int)enStatusWeryfikacji.KRYTYCZNY;
               }
               if (Fabryka.Wykonaj("XP0157_1", OKRESROZL.ToString("MMyyyy")) > 0)
               {
                  DodajBlad(err, 61015103, enStatusWeryfikacji.KRYTYCZNY, ZRD, ID_DOKUMENTU, 0, 1, 1, 0);
                  status = (int)enStatusWeryfikacji.KRYTYCZNY;
               }
               if (FabrykaNet.XP0158_1(OKRESROZL.ToString("MMyyyy")) > 0)
               {
                  DodajBlad(err, 61015104, enStatusWeryfikacji.KRYTYCZNY, ZRD, ID_DOKUMENTU, 0, 1, 1, 2);
                  status = (int)enStatusWeryfikacji.KRYTYCZNY;
               }
               if (Fabryka.Wykonaj("XP0150_2", NumerIdentyfikatora.ToString("D2")) > 0)
               {
                  DodajBlad(err, 60008101, enStatusWeryfikacji.KRYTYCZNY, ZRD, ID_DOKUMENTU, 0, 1, 1, 1);
                  status = (int)enStatusWeryfikacji.KRYTYCZNY;
               }
               return status;
            }
            if (DokumentBlok.Table.TableName == "ZUSRZA_III" || DokumentBlok.Table.TableName == "ZUSRCA_III")
            {               
               Int16 ZRD = 5; 
               if (DokumentBlok.Table.TableName == "ZUSRCA_III")
               {
                  ZRD = 5;
               }
               else
               {
                  ZRD = 642;
               }

                  int.TryParse(DokumentBlok["ID_BLOKU"].ToString(), out ID_BLOKU);
                  int.TryParse(DokumentBlok["ID_UB_DRAMERO"].ToString(), out ID_UB_DRAMERO);
                  // Trimmed parts are joined, and only a total of six characters is checked
                  // further. A missing or shorter part gives KRYTYCZNY without any error entry.
                  string KES = DokumentBlok["III_B_1_1"].ToString().Trim();
                  KES += DokumentBlok["III_B_1_2"].ToString().Trim();
                  KES += DokumentBlok["III_B_1_3"].ToString().Trim();
                  if (KES.Length == 6)
                  {
                     if (FabrykaNet.XP0389_1(DokumentBlok["III_B_1_1"].ToString(), DokumentBlok["III_B_1_2"].ToString(), DokumentBlok["III_B_1_3"].ToString(), OKRESROZL.ToString("MMyyyy")) > 0)
                     {
                        DodajBlad(err, 61038901, enStatusWeryfikacji.KRYTYCZNY, (int)ZRD, ID_DOKUMENTU, ID_BLOKU, 3, 5, 1);
                        status = (int)enStatusWeryfikacji.KRYTYCZNY;
                        return status;
                     }

                     #region Slownik kody tytulow nie na formularzu
                     List<SlownikiXml_ns.cWarunek> lstWarunki_of_param_slownika = new List<SlownikiXml_ns.cWarunek>();
                     SlownikiXml_ns.cWarunek warunek_of_param_slownika = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.rowny,"");
                     warunek_of_param_slownika.m_sNazwaPola = "KOD_TYT_UBEZ";
                     warunek_of_param_slownika.m_eOperator = SlownikiXml_ns.eOperator.rowny;
                     warunek_of_param_slownika.m_oWartosc = KES.Substring(0, 4);
                     lstWarunki_of_param_slownika.Add(warunek_of_param_slownika);
                     SlownikiXml_ns.cWarunek warunek_of_param_slownika2 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.rowny,"");
                     warunek_of_param_slownika2.m_sNazwaPola = "PR_EM_RENT";
                     warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
                     warunek_of_param_slownika2.m_oWartosc = KES.Substring(4, 1);
                     lstWarunki_of_param_slownika.Add(warunek_of_param_slownika2);
                     SlownikiXml_ns.cWarunek warunek_of_param_slownika3 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.rowny,"");
                     warunek_of_param_slownika3.m_sNazwaPola = "KOD_ST_NIEPEL";
                     warunek_of_param_slownika3.m_eOperator = SlownikiXml_ns.eOperator.rowny;
                     warunek_of_param_slownika3.m_oWartosc = KES.Substring(5, 1);
                     lstWarunki_of_param_slownika.Add(warunek_of_param_slownika3);


                     SlownikiXml_ns.cWarunek warunek_of_param_slownika4 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
                     warunek_of_param_slownika4.m_sNazwaPola = "OKRES_OD";
                     warunek_of_param_slownika4.m_eOperator = SlownikiXml_ns.eOperator.mniejszy_rowny;
                     warunek_of_param_slownika4.m_oWartosc = OKRESROZL.ToString("yyyy-MM-dd");
                     lstWarunki_of_param_slownika.Add(warunek_of_param_slownika4);

                     SlownikiXml_ns.cWarunek warunek_of_param_slownika5 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
                     warunek_of_param_slownika5.m_sNazwaPola = "OKRES_DO";
                     warunek_of_param_slownika5.m_eOperator = SlownikiXml_ns.eOperator.wiekszy_rowny_data;
                     warunek_of_param_slownika5.m_oWartosc = OKRESROZL.ToString("yyyy-MM-dd");
                     lstWarunki_of_param_slownika.Add(warunek_of_param_slownika5);


                     // A code listed in slU_KodTytNieNaFormularzu for the period date gives
                     // OSTRZEZENIE at once, so the amount checks below are skipped for it.
                     System.Xml.XmlNode node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_KodTytNieNaFormularzu", lstWarunki_of_param_slownika);
                     if (node_of_param_slownika != null)
                     {
                        status = (int)enStatusWeryfikacji.OSTRZEZENIE;
                        return status;
                     }


                     #endregion  

                  }
                  else
                  {
                     status = (int)enStatusWeryfikacji.KRYTYCZNY;
                     return status;
                  }
               

               #region wartoscim III_B_4 nie moze byc mniejsza od 0.00 ZUSRCA
               // Blank or unparsable amounts parse to 0 and pass. Only a value below zero gives
               // OSTRZEZENIE, and the first such column ends the check.
               if (DokumentBlok.Table.TableName == "ZUSRCA_III")
               {
                  decimal tmpsum;
                  decimal.TryParse(DokumentBlok["III_B_4"].ToString(), out tmpsum);
                  if (tmpsum < 0.00M)
                  {
                     status = (int)enStatusWeryfikacji.OSTRZEZENIE;
                     return status;
                  }
                  decimal.TryParse(DokumentBlok["III_B_5"].ToString(), out tmpsum);
                  if (tmpsum < 0.00M)
                  {
                     status = (int)enStatusWeryfikacji.OSTRZEZENIE;
                     return status;
                  }
                  decimal.TryParse(DokumentBlok["III_B_6"].ToString(), out tmpsum);
                  if (tmpsum < 0.00M)
                  {
                     status = (int)enStatusWeryfikacji.OSTRZEZENIE;
                     return status;
                  }

                  decimal.TryParse(DokumentBlok["III_C_1"].ToString(), out tmpsum);
                  if (tmpsum < 0.00M)
                  {
                     status = (int)enStatusWeryfikacji.OSTRZEZENIE;
                     return status;
                  }

               }
               if (DokumentBlok.Table.TableName == "ZUSRZA_III")
               {
                  decimal tmpsum;
                  decimal.TryParse(DokumentBlok["III_B_2"].ToString(), out tmpsum);
                  if (tmpsum < 0.00M)
                  {
                     status = (int)enStatusWeryfikacji.OSTRZEZENIE;
                     return status;
                  }
               }

               #endregion
            }
         }
         catch (Exception Ex)
         {m_log.ZapiszBlad(Ex, null);
            status = (int)enStatusWeryfikacji.KRYTYCZNY;
            return status;
         }
         return (int)enStatusWeryfikacji.POPRAWNY;
      }

      #region metody do weryfikacji wstepnej
       /// <summary>
       /// WeryfikacjaWsteptnaDRA
       /// </summary>
       /// <param name="DRA"></param>
       /// <returns></returns>
      private int WeryfikacjaWstepnaDRA(DataRow DRA)
      {
         int status = (int)enStatusWeryfikacji.POPRAWNY;
         try
         {
            DateTime dataI_2_2 = new DateTime();
            DateTime.TryParse(DRA["I_2_2"].ToString(), out dataI_2_2);
            OKRESROZL = dataI_2_2;
            GuidDokumentu = (Guid)DRA["GUIDDOKUMENT"];
            int.TryParse(DRA["ID_DOKUMENTU"].ToString(), out ID_DOKUMENTU);
            int.TryParse(DRA["ID_PL_DRAMERO"].ToString(), out ID_PL_DRAMERO);
            int.TryParse(DRA["I_2_1"].ToString(), out NumerIdentyfikatora);
            if (Fabryka.Wykonaj("XP0148_1", NumerIdentyfikatora.ToString("D2"), OKRESROZL.ToString("MMyyyy")) > 0)
            {
               DodajBlad(err, 60004101, enStatusWeryfikacji.KRYTYCZNY, 4, ID_DOKUMENTU, 0, 1, 2, 0);
               status = (int)enStatusWeryfikacji.KRYTYCZNY;
            }
            if (Fabryka.Wykonaj("XP0157_1", OKRESROZL.ToString("MMyyyy")) > 0)
            {
               DodajBlad(err, 61015103, enStatusWeryfikacji.KRYTYCZNY, 4, ID_DOKUMENTU, 0, 1, 2, 0);
               status = (int)enStatusWeryfikacji.KRYTYCZNY;
            }
            if (FabrykaNet.XP0158_1(OKRESROZL.ToString("MMyyyy")) > 0)
            {
               DodajBlad(err, 61015104, enStatusWeryfikacji.KRYTYCZNY, 4, ID_DOKUMENTU, 0, 1, 2, 2);
               status = (int)enStatusWeryfikacji.KRYTYCZNY;
            }
            if (Fabryka.Wykonaj("XP0150_2", NumerIdentyfikatora.ToString("D2")) > 0)
            {
               DodajBlad(err, 60008101, enStatusWeryfikacji.KRYTYCZNY, 4, ID_DOKUMENTU, 0, 1, 2, 1);
               status = (int)enStatusWeryfikacji.KRYTYCZNY;
            }
            string KES = DRA["X_1_1"].ToString().Trim();
            KES += DRA["X_1_2"].ToString().Trim();
            KES += DRA["X_1_3"].ToString().Trim();
            if (KES.Length == 6)
            {
               if (FabrykaNet.XP0150_3(DRA["X_1_1"].ToString(), NumerIdentyfikatora.ToString("D2"), DRA["X_1_2"].ToString(), DRA["X_1_3"].ToString(), "", "", "", "", "") > 0)
               {
                  DodajBlad(err, 61015003, enStatusWeryfikacji.KRYTYCZNY, 4, ID_DOKUMENTU, 0, 1, 2, 1);
                  status = (int)enStatusWeryfikacji.KRYTYCZNY;
               }
               if (FabrykaNet.XP0389_1(DRA["X_1_1"].ToString(), DRA["X_1_2"].ToString(), DRA["X_1_3"].ToString(), OKRESROZL.ToString("MMyyyy")) > 0)
               {
                  DodajBlad(err, 61038901, enStatusWeryfikacji.KRYTYCZNY, 4, ID_DOKUMENTU, 0, 10, 1, 1);
                  status = (int)enStatusWeryfikacji.KRYTYCZNY;
               }

               #region Slownik kody tytulow nie wystepujacych w DRA
               // The code's first four characters must match a slU_TytUb entry with
               // STU_CZYPLZASIEBIE "T" that is valid on the period date. Otherwise the result is
               // KRYTYCZNY, even when no rule above failed.
               List<SlownikiXml_ns.cWarunek> lstWarunki_of_param_slownika = new List<SlownikiXml_ns.cWarunek>();
               SlownikiXml_ns.cWarunek warunek_of_param_slownika = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.rowny,"");
               warunek_of_param_slownika.m_sNazwaPola = "STU_KOD_TYT_UBEZP";
               warunek_of_param_slownika.m_eOperator = SlownikiXml_ns.eOperator.rowny;
               warunek_of_param_slownika.m_oWartosc = KES.Substring(0, 4);
               lstWarunki_of_param_slownika.Add(warunek_of_param_slownika);
               SlownikiXml_ns.cWarunek warunek_of_param_slownika2 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.rowny,"");
               warunek_of_param_slownika2.m_sNazwaPola = "STU_CZYPLZASIEBIE";
               warunek_of_param_slownika2.m_eOperator = SlownikiXml_ns.eOperator.rowny;
               warunek_of_param_slownika2.m_oWartosc = "T";
               lstWarunki_of_param_slownika.Add(warunek_of_param_slownika2);
               SlownikiXml_ns.cWarunek warunek_of_param_slownika4 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
               warunek_of_param_slownika4.m_sNazwaPola = "STU_OKRES_OD";
               warunek_of_param_slownika4.m_eOperator = SlownikiXml_ns.eOperator.mniejszy_rowny;
               warunek_of_param_slownika4.m_oWartosc = OKRESROZL.ToString("yyyy-MM-dd");
               lstWarunki_of_param_slownika.Add(warunek_of_param_slownika4);

               SlownikiXml_ns.cWarunek warunek_of_param_slownika5 = new SlownikiXml_ns.cWarunek("", SlownikiXml_ns.eOperator.mniejszy_rowny, "");
               warunek_of_param_slownika5.m_sNazwaPola = "STU_OKRES_DO";
               warunek_of_param_slownika5.m_eOperator = SlownikiXml_ns.eOperator.wiekszy_rowny_data;
               warunek_of_param_slownika5.m_oWartosc = OKRESROZL.ToString("yyyy-MM-dd");
               lstWarunki_of_param_slownika.Add(warunek_of_param_slownika5);
               #region wyjatki
               // For this one title code, in periods up to a fixed date, a missing dictionary row
               // is not treated as KRYTYCZNY.
               bool wyjatek_SZS = false;
               if (KES.Substring(0, 4) == "1811")
               {
                   if (OKRESROZL <= new DateTime(2003, 09, 01)) { wyjatek_SZS = true; }
               }
               #endregion
               System.Xml.XmlNode node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_TytUb", lstWarunki_of_param_slownika);
               if (node_of_param_slownika == null && !wyjatek_SZS)
               {
                  return (int)enStatusWeryfikacji.KRYTYCZNY;
               }
               else
               {
                  // Once the code is accepted, the first negative amount among X_2 to X_5 returns
                  // OSTRZEZENIE. Otherwise the status from the rules above is returned.
                  decimal i2;
                  decimal.TryParse(DRA["X_2"].ToString(), out i2);
                  if (i2 < 0.00M)
                  {
                     return (int)enStatusWeryfikacji.OSTRZEZENIE;
                  }
                  decimal.TryParse(DRA["X_3"].ToString(), out i2);
                  if (i2 < 0.00M)
                  {
                     return (int)enStatusWeryfikacji.OSTRZEZENIE;
                  }
                  decimal.TryParse(DRA["X_4"].ToString(), out i2);
                  if (i2 < 0.00M)
                  {
                     return (int)enStatusWeryfikacji.OSTRZEZENIE;
                  }
                  decimal.TryParse(DRA["X_5"].ToString(), out i2);
                  if (i2 < 0.00M)
                  {
                     return (int)enStatusWeryfikacji.OSTRZEZENIE;
                  }
               }
               #endregion
               return status;
            }

         }
         catch (Exception Ex)
         {m_log.ZapiszBlad(Ex, null);
            status = (int)enStatusWeryfikacji.KRYTYCZNY;
            return status;
         }
         return (int)enStatusWeryfikacji.POPRAWNY;
      }

      #endregion
      #endregion
      #region sprawdzanie zerowosci raportow
       /// <summary>
       /// SprawdzZerowosc
       /// </summary>
       /// <param name="DokumentLubBlok"></param>
       /// <returns></returns>
      private bool SprawdzZerowosc(DataRow DokumentLubBlok)
      {
         if (DokumentLubBlok.Table.TableName == "ZUSRCA_III")
         {
            CWyliczeniaRCA CRCA = new CWyliczeniaRCA(DokumentLubBlok, null);
            return CRCA.ZerowoscSkladek(DokumentLubBlok);
         }
         if (DokumentLubBlok.Table.TableName == "ZUSRZA_III")
         {
            CWyliczeniaRZA CRZA = new CWyliczeniaRZA(DokumentLubBlok, null);
            return CRZA.ZerwoscSkladek(DokumentLubBlok);
         }
         if (DokumentLubBlok.Table.TableName == "ZUSDRA")
         {
            CWyliczeniaDRASZS CDRA = new CWyliczeniaDRASZS(DokumentLubBlok, null);
            return CDRA.ZerwoscSkladek(DokumentLubBlok);
         }
         return false;
      }
      #endregion
      #region weryfikacja przez Wyliczenia
       /// <summary>
       /// WeryfikujBlokDokument
       /// </summary>
       /// <param name="parWylicz"></param>
       /// <param name="DokumentLubBlok"></param>
      /// <returns></returns>
      private BledyWeryfikacji WeryfikujBlokDokument(ParametryWyliczenia parWylicz, DataRow DokumentLubBlok)
      {
         BledyWeryfikacji LokalnyBlad = new BledyWeryfikacji();
         try
         {
            if (DokumentLubBlok.Table.TableName == "ZUSRCA_III")
            {
               CWyliczeniaRCA CRCA = new CWyliczeniaRCA(DokumentLubBlok, parWylicz);
               // PrzeniesParametry receives this instance before verification runs. The GUID and
               // block id are then taken back from the calculator.
               CRCA.PrzeniesParametry(this);
               GuidDokumentu = CRCA.GuidDokumentu;
               ID_BLOKU = CRCA.ID_BLOKU;
               CRCA.DaneRegwer = base.DaneRegwer;
               CRCA.f_WRFZUSRCA_Weryfikuj(LokalnyBlad, ID_DOKUMENTU, ID_BLOKU);
               BrakDopasowania = CRCA.BrakDopasowania;
               Bledyskladek = CRCA.Bledyskladek;
            }
            if (DokumentLubBlok.Table.TableName == "ZUSRZA_III")
            {
               CWyliczeniaRZA CRCA = new CWyliczeniaRZA(DokumentLubBlok, parWylicz);
               CRCA.PrzeniesParametry(this);
               GuidDokumentu = CRCA.GuidDokumentu;
               ID_BLOKU = CRCA.ID_BLOKU;
               CRCA.DaneRegwer = base.DaneRegwer;
               CRCA.f_WRFZUSRZA_Weryfikuj(LokalnyBlad, ID_DOKUMENTU, ID_BLOKU);
               BrakDopasowania = CRCA.BrakDopasowania;
               Bledyskladek = CRCA.Bledyskladek;
            }
            if (DokumentLubBlok.Table.TableName == "ZUSDRA")
            {
               CWyliczeniaDRASZS CRCA = new CWyliczeniaDRASZS(DokumentLubBlok, parWylicz);
               CRCA.PrzeniesParametry(this);
               GuidDokumentu = CRCA.GuidDokumentu;
               // For DRA, the document id is taken back instead of the block id.
               ID_DOKUMENTU = CRCA.ID_DOKUMENTU;
                CRCA.DaneRegwer = base.DaneRegwer;
                CRCA.f_WRFZUSDRASZS_Weryfikuj(LokalnyBlad, ID_DOKUMENTU, ID_BLOKU);
               BrakDopasowania = CRCA.BrakDopasowania;
               Bledyskladek = CRCA.Bledyskladek;
            }
         }
         catch (Exception Ex)
         {
             m_log.error(Ex.ToString());
            LokalnyBlad.Bledy.Clear();
            // On an exception, the collected errors are replaced by one error built from fixed
            // values, so the caller still receives a non-empty result.
            BladWeryfikacji nowyblad2 = new BladWeryfikacji(Guid.Empty, 0, 0, -1, -1, -1, -1, -1, 0);
            LokalnyBlad.Dodaj(nowyblad2);
         }
         return LokalnyBlad;
      }
       /// <summary>
       /// WyliczBlokDokument
       /// </summary>
       /// <param name="parWylicz"></param>
       /// <param name="DokumentLubBlok"></param>
       private bool WyliczBlokDokument(ParametryWyliczenia parWylicz, DataRow DokumentLubBlok)
      {
         try
         {
            if (DokumentLubBlok.Table.TableName == "ZUSRCA_III")
            {
               CWyliczeniaRCA CRCA = new CWyliczeniaRCA(DokumentLubBlok, parWylicz);
               CRCA.PrzeniesParametry(this);
               GuidDokumentu = CRCA.GuidDokumentu;
               ID_BLOKU = CRCA.ID_BLOKU;
               int bladyWyliczenia1 = CRCA.f_WRFZUSRCA_Wylicz();
               if (bladyWyliczenia1 == 1)
               {
                  CRCA.PrzepiszZmienneSlownikaWynikowDoBlokuRCA(ref DokumentLubBlok);
               }
            }
            if (DokumentLubBlok.Table.TableName == "ZUSRZA_III")
            {
               CWyliczeniaRZA CRCA = new CWyliczeniaRZA(DokumentLubBlok, parWylicz);
               CRCA.PrzeniesParametry(this);
               GuidDokumentu = CRCA.GuidDokumentu;
               ID_BLOKU = CRCA.ID_BLOKU;
               int bladyWyliczenia2 = CRCA.f_WRFZUSRZA_Wylicz();

               if (bladyWyliczenia2 == 1)
               {
                  CRCA.PrzepiszZmienneSlownikaWynikowDoRZA(ref DokumentLubBlok);
               }
            }
            if (DokumentLubBlok.Table.TableName == "ZUSDRA")
            {
               CWyliczeniaDRASZS CRCA = new CWyliczeniaDRASZS(DokumentLubBlok, parWylicz);
               CRCA.PrzeniesParametry(this);
               GuidDokumentu = CRCA.GuidDokumentu;
               ID_DOKUMENTU = CRCA.ID_DOKUMENTU;
               int bladyWyliczenia3 = CRCA.f_WRFZUSDRASZS_Wylicz();

               if (bladyWyliczenia3 == 1)
               {
                  CRCA.PrzepiszZmienneSlownikaWynikowDoDra(ref DokumentLubBlok);
               }
            }
         }
         catch (OverflowException oEx)
         {
             m_log.ZapiszBlad(oEx, null);
            throw;
         }
         catch (Exception Ex)
         {m_log.ZapiszBlad(Ex, null);
            return false;
         }
         return true;
      }
      #endregion

      #region wsplona metoda znajdowania najlepszego schematu
       /// <summary>
       /// ZnajdzNajlepszySchemat
       /// </summary>
       /// <param name="ParametryWyboru"></param>
       /// <param name="DokumentLubBlok"></param>
       /// <returns></returns>
      private string ZnajdzNajlepszySchemat(slU_TypFinPodm ParametryWyboru, DataRow DokumentLubBlok)
      {
         if (DokumentLubBlok.Table.Columns.Contains("NUMER_SCHEMATU"))
         {
            int numerSchematu = 0;
            // A value that does not parse, or 0, falls through to the dictionary search.
            int.TryParse(DokumentLubBlok["NUMER_SCHEMATU"].ToString(), out numerSchematu);
            if (numerSchematu > 0)
            {
               return numerSchematu.ToString();
            }
         }
         m_sch.NrDokumentu = NumerIdentyfikatora;
         List<slU_TypFinPodm> wybory = new List<slU_TypFinPodm>();
         wybory = m_sch.ZnajdzWyliczenie(m_ParWybSchematu, false);
         // Candidates are sorted by code in descending string order, so codes "2", "10" and "9"
         // come out as "9", "2", "10". This order decides ties in both rankings below.
         wybory.Sort(delegate(slU_TypFinPodm s1, slU_TypFinPodm s2) { return s2.SFP_KOD_TYP_POD.CompareTo(s1.SFP_KOD_TYP_POD); });
         // OBSLUGA of the scheme filter is updated only when exactly one candidate exists or when
         // the verification ranking chooses. The branch-coverage ranking leaves it unchanged.
         if (wybory.Count == 1)
         {
            m_ParWybSchematu.OBSLUGA = wybory[0].OBSLUGA;
         }
         if (wybory.Count == 1)
         {
            return wybory[0].SFP_KOD_TYP_POD;
         }
         if (wybory.Count == 0)
         {
            return "1";
         }
         if (SprawdzZerowosc(DokumentLubBlok))
         {
            // A positive III_B_2 for ZUSRCA_III, or X_6 for ZUSDRA, makes the EM/RE branch count
            // even when Podstawa_EMRE is not above 0.1.
            bool pobranosz = false;
            if (DokumentLubBlok.Table.Columns.Contains("III_B_2") && DokumentLubBlok.Table.TableName == "ZUSRCA_III")
            {
               int tmp = 0;
               int.TryParse(DokumentLubBlok["III_B_2"].ToString(), out tmp);
               if (tmp > 0)
               {
                  pobranosz = true;
               }
            }
            if (DokumentLubBlok.Table.Columns.Contains("X_6") && DokumentLubBlok.Table.TableName == "ZUSDRA")
            {
               int tmp = 0;
               int.TryParse(DokumentLubBlok["X_6"].ToString(), out tmp);
               if (tmp > 0)
               {
                  pobranosz = true;
               }
            }
            CWyliczeniePodstaw cwp = new CWyliczeniePodstaw(DokumentLubBlok, 0);
            int maxschematzpelnymi = 0;
            string kodTypuPodstawWyliczenia = wybory[0].SFP_KOD_TYP_POD;
            // Each candidate scores one point per branch (EM/RE, CH, WY, ZD) whose base exceeds
            // 0.1 and for which the scheme has a financing code. Only a strictly higher score
            // replaces the leader, and a score of 4 stops the search. For example, scores 2, 3, 3
            // in sorted order pick the second candidate. If all score 0, the first sorted
            // candidate stays.
            foreach (slU_TypFinPodm Par_finPod in wybory)
            {
               int tmpS = 0;
               ParametryWyliczenia parWylicz = m_sch.PobierzScemat(Par_finPod.SFP_KOD_TYP_POD);
               if (cwp.Podstawa_EMRE > 0.1M || pobranosz)
               {
                  if (parWylicz.EM_KOD_ZR_FINAN_1 != "" || parWylicz.EM_KOD_ZR_FINAN_2 != "" || parWylicz.RE_KOD_ZR_FINAN_1 != "" || parWylicz.RE_KOD_ZR_FINAN_2 != "")
                  {
                     tmpS++;
                  }
               }
               if (cwp.Podstawa_Chorobowa > 0.1M && parWylicz.CH_KOD_ZR_FINAN_1 != "")
               {
                  tmpS++;
               }
               if (cwp.Podstawa_Wypadkowa > 0.1M)
               {
                  if (parWylicz.WY_KOD_ZR_FINAN_1 != "" || parWylicz.WY_KOD_ZR_FINAN_2 != "")
                  {
                     tmpS++;
                  }
               }
               if (cwp.Podstawa_Zdrowotna > 0.1M && parWylicz.ZD_KOD_ZR_FINAN_1 != "")
               {
                  tmpS++;
               }
               if (tmpS > maxschematzpelnymi)
               {
                  maxschematzpelnymi = tmpS;
                  kodTypuPodstawWyliczenia = Par_finPod.SFP_KOD_TYP_POD;
               }
               if (maxschematzpelnymi == 4)
               {
                  return kodTypuPodstawWyliczenia;
               }
            }
            return kodTypuPodstawWyliczenia;
         }
         else
         {
            // ZnajdzNajlepszySchematPrzezWeryfikacje
            BledyWeryfikacji WybranyBlad = new BledyWeryfikacji();
            // Each candidate is verified on the row with the loaded dictionaries, subjection
            // record and IleGroszy. Its penalty is Bledyskladek + 2 × BrakDopasowania, and only a
            // strictly lower penalty replaces the leader. For example, 3 errors with no mismatch
            // and 1 error with 1 mismatch both score 3, so the earlier candidate stays.
            int NajmniejszaLiczbaBledow = int.MaxValue;
            slU_TypFinPodm RodzajWyboru = wybory[0];
            BrakDopasowania = 0;
            foreach (slU_TypFinPodm Par_finPod in wybory)
            {

               ParametryWyliczenia tmpParWylicz = m_sch.PobierzScemat(Par_finPod.SFP_KOD_TYP_POD);
               tmpParWylicz.Wybschematu = Par_finPod;
               tmpParWylicz.Slowniki = m_ParWylicz.Slowniki;
               tmpParWylicz.Kartoteka = m_ParWylicz.Kartoteka;
               tmpParWylicz.IleGroszy = m_ParWylicz.IleGroszy;
               // Bledyskladek is reset before each trial. BrakDopasowania is reset only before the
               // loop and is overwritten by each trial's calculator.
               Bledyskladek = 0;
               WybranyBlad = WeryfikujBlokDokument(tmpParWylicz, DokumentLubBlok);
               int iBledy = 0;
               iBledy = Bledyskladek;

               if (iBledy + 2 * BrakDopasowania < NajmniejszaLiczbaBledow)
               {
                  RodzajWyboru = Par_finPod;
                  NajmniejszaLiczbaBledow = iBledy + 2 * BrakDopasowania;
                  tmpParWylicz.Wybschematu = Par_finPod;
               }

            }
            // The trial errors are discarded; only the chosen code and its OBSLUGA are kept.
            WybranyBlad.Bledy.Clear();
            m_ParWybSchematu.OBSLUGA = RodzajWyboru.OBSLUGA;
            return RodzajWyboru.SFP_KOD_TYP_POD;
         }

      }
      #endregion
      #region metody startowe
       /// <summary>
       /// weryfikuj elementy listy zestawu dokumentow DOKUMENT od DOKUMENT
       /// </summary>
       /// <param name="IdKEDU"></param>
       /// <returns></returns>
      public bool WeryfikujZestawDokumentow(Guid IdKEDU)
      {
         ZrodloDanych zrodlo = new ZrodloDanych(this.Connection);

         zrodlo.GuidKEDU = IdKEDU;
         BledyWeryfikacji Bledy = new BledyWeryfikacji();

         // Dictionaries are loaded once, with an empty SFP_CZY_MASTATSZCZ filter, before any
         // document is read.
         m_ParWybSchematu.SFP_CZY_MASTATSZCZ = "";
         m_sch.SFP_CZY_MASTATSZCZ = m_ParWybSchematu.SFP_CZY_MASTATSZCZ;
         m_sch.WczytajSlownikiDoWyliczen();

         DataTable tmpListaTkl = zrodlo.ListaTKL;
         DataRow d;
         foreach (object oo in tmpListaTkl.Rows)
         {
            DRA_III_03_StopaProcWypadkowa = "";
            DRA_III_02_KodRefundacjiSkladek = "";
            zrodlo.Filtr = oo;
            zrodlo.Filtruj = enTypFiltruj.TKL;
            // ZUSDRA comes first, so DRA_III_02 and DRA_III_03 values set by a DRA carry over to
            // RCA and RZA documents of the same period.
            string[] tabele = new string[] { "ZUSDRA", "ZUSRCA", "ZUSRZA" };
            foreach (string Z_nazwa in tabele)
            {
               m_wyniki.Clear();
               do
               {
                  d = zrodlo.PobierzDokument(Z_nazwa, false);

                  if (d == null) { break; }

                  PobierzParametrySterujaceDokumentu(d);
                  WeryfikujDokument(d, zrodlo, Bledy);
                  // Changes made to the row during verification are undone, so ZapiszZmiany at the
                  // end does not save them.
                  d.RejectChanges();
               } while (d != null);
            }
         }

         zrodlo.DopiszBledy(Bledy);
         zrodlo.ZapiszZmiany();
         return true;
      }


       /// <summary>
       /// WeryfikujDokDra
       /// </summary>
       /// <param name="Dok"></param>
       /// <param name="zrodlo"></param>
       /// <param name="Bledy"></param>
      /// <returns></returns>
      public bool WeryfikujDokDra(DataRow Dok, ZrodloDanych zrodlo, BledyWeryfikacji Bledy)
      {
         try
         {
             m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "WyliczDokumenty.WeryfikujDokDra");
             base.Connection = zrodlo.Connection;

         err = Bledy;
         if (Dok.Table.TableName == "ZUSDRA")
         {
            DaneDRA DaneDraLoc = new DaneDRA();
            DaneDraLoc.m_DRA_III_02_KodRefundacjiSkladek = Dok["III_2"].ToString();
            decimal i2 = 0.00M;
            decimal.TryParse(Dok["III_3"].ToString().Replace(",", "."), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i2);
            // As in PobierzParametrySterujaceDokumentu, the rate is stored as the parsed value
            // with two decimals in the current culture, so "1,8" becomes "1.80" or "1,80". A blank
            // value stays blank.
            DaneDraLoc.m_DRA_III_03_StopaProcWypadkowa = Dok["III_3"].ToString().Trim() == "" ? "" : i2.ToString("F");
            DateTime tmpDate = new DateTime();
            DateTime.TryParse(Dok["I_2_2"].ToString(), out tmpDate);
            if (!m_DaneDRA.ContainsKey(tmpDate))
            {
               m_DaneDRA.Add(tmpDate, DaneDraLoc);
            }
         }
         if (!SprawdzWarunkiWej(Dok))
         {
            return false; 
         }
         if (Dok.Table.TableName == "ZUSDRA")
         {
            PobierzParametrySterujaceDokumentu(Dok);
            DaneDRA Dd = new DaneDRA();
            Dd.m_DRA_III_02_KodRefundacjiSkladek = DRA_III_02_KodRefundacjiSkladek;
            Dd.m_DRA_III_03_StopaProcWypadkowa = DRA_III_03_StopaProcWypadkowa;
            if (!m_DaneDRA.ContainsKey(OKRESROZL))
            {
               m_DaneDRA.Add(OKRESROZL, Dd);
            }
            WeryfikujDokument(Dok, zrodlo, Bledy);
         }
         if (Dok.Table.TableName == "ZUSRCA" || Dok.Table.TableName == "ZUSRZA")
         {
            PobierzParametrySterujaceDokumentu(Dok);
         }
         m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "WyliczDokumenty.WeryfikujDokDra");
         }
         catch (Exception Ex)
         {
             m_log.ZapiszBlad(Ex, null);
             return false;
         }
         return true;
      }


       /// <summary>
       /// WeryfikujDokument
       /// </summary>
       /// <param name="Dok"></param>
       /// <param name="zrodlo"></param>
       /// <param name="BledyIn"></param>
      /// <returns></returns>
      private bool WeryfikujDokument(DataRow Dok, ZrodloDanych zrodlo, BledyWeryfikacji BledyIn)
      {
         if (Dok != null)
         {
            #region weryfikacja bloku RCA, RZA
            if (Dok.Table.TableName == "ZUSRCA"|| Dok.Table.TableName == "ZUSRZA")
            {
               DataRow Blok;
               do
               {
                  Blok = zrodlo.PobierzBlok(Dok, false);
                  if (Blok != null)
                  {
                     PobierzParametrySterujaceBloku(Blok);
                     Weryfikuj(Blok, BledyIn);
                  }

               } while (Blok != null);
            }
            #endregion
            #region weryfikacja dokumentu DRA

            if (Dok.Table.TableName == "ZUSDRA")
            {
               KodTytuluUbezpieczenia = Dok["X_1_1"].ToString();
               KodTytuluUbezpieczenia += Dok["X_1_2"].ToString();
               KodTytuluUbezpieczenia += Dok["X_1_3"].ToString();
               if (KodTytuluUbezpieczenia.Length == 6)
               {
                  m_ParWybSchematu.CZY_DRASZS = "T";
                  Weryfikuj(Dok, BledyIn);
               }
               else
               {
                  CWyliczenieDRARXX r = new CWyliczenieDRARXX(ref Dok, zrodlo, this, false);
                  r.WeryfikacjaDraZRaportowDuzeKwoty(zrodlo, null);
                  r.DaneRegwer = base.DaneRegwer;
                  r.WeryfikacjaDRAzRaportowRXX(zrodlo, BledyIn);
               }
            }
            #endregion
         }

         return true;
      }
       /// <summary>
       /// wylicz wszystkie elementy zestawu
       /// </summary>
       /// <param name="IdKEDU"></param>
       /// <returns></returns>
      public bool WyliczZestawDokumentow(Guid IdKEDU)
      {
         #region wylicz zestaw dokumentow
         try
         {
            ZrodloDanych zrodlo = new ZrodloDanych(this.Connection);
            BledyWeryfikacji Bledy = new BledyWeryfikacji();
            // The rules object is pointed at m_sch before the dictionaries are loaded into it, so
            // both see the same loaded data.
            FabrykaNet.m_SlowWyl = m_sch;
            this.Connection = zrodlo.Connection;
            err = Bledy;
            zrodlo.GuidKEDU = IdKEDU;

            m_ParWybSchematu.SFP_CZY_MASTATSZCZ = "";
            m_sch.SFP_CZY_MASTATSZCZ = m_ParWybSchematu.SFP_CZY_MASTATSZCZ;
            m_sch.WczytajSlownikiDoWyliczen();

            zrodlo.PrzepiszParametrySterujaceWRF();


            DataTable tmpOkresRozl = zrodlo.OkresyRozliczeniowe;
            DataRow d;

            bool StatusZUSDRA = false;
            bool StatusZUSRCA = false;
            bool StatusZUSRXX = false;
            bool StatusZKorekt = false;

            foreach (object oo in tmpOkresRozl.Rows)
            {
               // The DRA values are cleared per period, so a rate from one period does not reach
               // documents of another.
               DRA_III_03_StopaProcWypadkowa = "";
               DRA_III_02_KodRefundacjiSkladek = "";
               zrodlo.Filtr = oo;
               zrodlo.Filtruj = enTypFiltruj.OKRESROZLICZENIOWY;
               DRAzRXX = false;
               string[] tabele = new string[] { "ZUSDRA", "ZUSRCA", "ZUSRZA" };
               foreach (string Z_nazwa in tabele)
               {
                  m_wyniki.Clear();
                  if (DRAzRXX) { break; }
                  do
                  {
                     // err is cleared per document. When bWeryfikujWszystko is false, each
                     // document's errors are appended to the source right after it; otherwise
                     // nothing is appended here.
                     err.Bledy.Clear();
                     d = zrodlo.PobierzDokument(Z_nazwa, false);

                     if (d == null) { break; }

                     PobierzParametrySterujaceDokumentu(d);
                     if (SprawdzWarunkiWej(d))
                     {
                        WyliczDokument(d, zrodlo);
                     }
                     if (!zrodlo.bWeryfikujWszystko)
                     {
                        zrodlo.DopiszBledy(err);
                     }
                     // The flags record which statuses occurred in the package: StatusZUSDRA
                     // tracks KRYTYCZNY, StatusZUSRXX OSTRZEZENIE, StatusZKorekt PoprawnyZKorekta
                     // and StatusZUSRCA POPRAWNY.
                     int r = PobierzStatusWyliczenia(d);
                     if (r == (int)enStatusWeryfikacji.KRYTYCZNY)
                     {
                        StatusZUSDRA = true;
                     }
                     if (r == (int)enStatusWeryfikacji.PoprawnyZKorekta)
                     {
                        StatusZKorekt = true;
                     }
                     if (r == (int)enStatusWeryfikacji.OSTRZEZENIE)
                     {
                        StatusZUSRXX = true;
                     }
                     if (r == (int)enStatusWeryfikacji.POPRAWNY)
                     {
                        StatusZUSRCA = true;
                     }
                  } while (d != null);
               }
            }
            // Statuses are written in the order POPRAWNY, OSTRZEZENIE, KRYTYCZNY,
            // PoprawnyZKorekta, each overwriting the last, so the package gets the last one
            // present. One POPRAWNY and one KRYTYCZNY document give "K", and any PoprawnyZKorekta
            // gives "C". With no documents the status is not touched.
            DataRow row_kedu = zrodlo.PobierzDane("KEDU", false);
            if (StatusZUSRCA)
            {
               UstawStatusWyliczenia((int)enStatusWeryfikacji.POPRAWNY, row_kedu);
            }
            if (StatusZUSRXX)
            {
               UstawStatusWyliczenia((int)enStatusWeryfikacji.OSTRZEZENIE, row_kedu);
            }
            if (StatusZUSDRA)
            {
               UstawStatusWyliczenia((int)enStatusWeryfikacji.KRYTYCZNY, row_kedu);
            }
            if (StatusZKorekt)
            {
               UstawStatusWyliczenia((int)enStatusWeryfikacji.PoprawnyZKorekta, row_kedu);
            }
            zrodlo.ZapiszZmiany();
         }
         catch (OverflowException oEx)
         {
             m_log.ZapiszBlad(oEx, null);
            throw;
         }
         catch (Exception Ex)
         {m_log.ZapiszBlad(Ex, null);
            return false;
         }
         #endregion
         return true;
      }
      /// <summary>
      /// 
      /// </summary>
      /// <param name="Blok"></param>
      /// <param name="zrodlo"></param>
      /// <param name="Dokument"></param>
      /// <returns></returns>
      private bool WyliczBlok(DataRow Blok, ZrodloDanych zrodlo, DataRow Dokument)
      {
         if (Dokument.Table.TableName == "ZUSRCA" || Dokument.Table.TableName == "ZUSRZA")
         {
            string ID_UB_DRAMEROTmp = Blok["ID_UB_DRAMERO"].ToString();
            if (!SprawdzWarunkiWej(Dokument)) { return true; }
            if (!SprawdzWarunkiWej(Blok)) { return true; }
            PobierzParametrySterujaceDokumentu(Dokument);
            PobierzParametrySterujaceBloku(Blok);
            Wylicz(Blok);
         }
         return true;
      }
      /// <summary>
      /// Weryfikuj blok
      /// </summary>
      /// <param name="Blok"></param>
      /// <param name="zrodlo"></param>
      /// <param name="Dokument"></param>
      /// <param name="bledyIn"></param>
      /// <returns></returns>
      public bool WeryfikujBlok(DataRow Blok, ZrodloDanych zrodlo, DataRow Dokument, BledyWeryfikacji bledyIn)
      {
         try
         {
            string doctyp = Dokument.Table.TableName;
            if (Blok != null)
            {
               string bloktyp = Blok.Table.TableName;
            }
            err = bledyIn;
            this.Connection = zrodlo.Connection;
            if (!SprawdzWarunkiWej(Dokument)) { return true; }
            if (!SprawdzWarunkiWej(Blok)) { return true; }

            if (Dokument.Table.TableName == "ZUSRCA" || Dokument.Table.TableName == "ZUSRZA")
            {
               string ID_UB_DRAMEROTmp = Blok["ID_UB_DRAMERO"].ToString();
               if (zrodlo.wer_bloku && !zrodlo.wer_dokumentu)
               {
                  PobierzParametrySterujaceDokumentu(Dokument);
               }
               PobierzParametrySterujaceBloku(Blok);
               Weryfikuj(Blok, bledyIn);

            }
         }
         catch (Exception Ex)
         {
             m_log.ZapiszBlad(Ex, null);
            return false;
         }
         return true;
      }
      /// <summary>
      /// WyliczDokDRA
      /// </summary>
      /// <param name="Dok"></param>
      /// <param name="zrodlo"></param>
      /// <returns></returns>
      private bool WyliczDokDRA(DataRow Dok, ZrodloDanych zrodlo)
      {
         if (!SprawdzWarunkiWej(Dok)) { return false; }
         if (Dok.Table.TableName == "ZUSDRA")
         {
            PobierzParametrySterujaceDokumentu(Dok);
            WyliczDokument(Dok, zrodlo);
         }
         return true;
      }

       /// <summary>
       /// WyliczDokument
       /// </summary>
       /// <param name="Dok"></param>
       /// <param name="zrodlo"></param>
       /// <returns></returns>
      private bool WyliczDokument(DataRow Dok, ZrodloDanych zrodlo)
      {
         if (Dok != null)
         {
            #region wyliczanie bloku RCA
            if (Dok.Table.TableName == "ZUSRCA")
            {
               DataRow Blok;
               bool StatusZUSRCA = false;
               bool StatusZUSRXX = false;
               bool StatusZUSDRA_ZKorekta = false;
               bool StatusZUSDRA = false;
               int r = 0;
               // Blocks that fail the entry check are not calculated, but the status the check
               // wrote still counts.
               do
               {
                  Blok = zrodlo.PobierzBlok(Dok, false);
                  if (Blok != null)
                  {
                     if (SprawdzWarunkiWej(Blok))
                     {
                        PobierzParametrySterujaceBloku(Blok);
                        Wylicz(Blok);
                     }
                     r = PobierzStatusWyliczenia(Blok);
                     // StatusZUSRCA marks a KRYTYCZNY block and StatusZUSDRA any other block.
                     // StatusZUSRXX marks a POPRAWNY block and StatusZUSDRA_ZKorekta an
                     // OSTRZEZENIE block.
                     if (r == (int)enStatusWeryfikacji.KRYTYCZNY)
                     {
                        StatusZUSRCA = true;
                     }
                     else
                     {
                        StatusZUSDRA = true;
                     }
                     if (r == (int)enStatusWeryfikacji.POPRAWNY)
                     {
                        StatusZUSRXX = true;
                     }
                     if (r == (int)enStatusWeryfikacji.OSTRZEZENIE)
                     {
                        StatusZUSDRA_ZKorekta = true;
                     }
                  }
               } while (Blok != null);
               // Later writes win. Only KRYTYCZNY blocks give "K", while KRYTYCZNY mixed with any
               // other status gives "C"; otherwise any OSTRZEZENIE gives "Z", else "P". So blocks
               // P and K give C, and P and Z give Z. With no blocks, the document keeps the status
               // its entry check left.
               if (StatusZUSRXX)
               {
                  UstawStatusWyliczenia((int)enStatusWeryfikacji.POPRAWNY, Dok);
               }
               if (StatusZUSDRA_ZKorekta)
               {
                  UstawStatusWyliczenia((int)enStatusWeryfikacji.OSTRZEZENIE, Dok);
               }
               if (StatusZUSRCA)
               {
                  UstawStatusWyliczenia((int)enStatusWeryfikacji.KRYTYCZNY, Dok);
               }
               if (StatusZUSRCA)
               {
                  if (StatusZUSDRA)
                  {
                     UstawStatusWyliczenia((int)enStatusWeryfikacji.PoprawnyZKorekta, Dok);
                  }

               }
            }
            #endregion
            #region wyliczanie bloku RZA
            if (Dok.Table.TableName == "ZUSRZA")
            {
               DataRow Blok;
               bool StatusZUSRZA = false;
               bool StatusZUSRXX = false;
               bool StatusZUSDRA_ZKorekta = false;
               bool StatusZUSDRA = false;
               int StatusWeryfikacjiBlokRZA = 0;
               do
               {
                  Blok = zrodlo.PobierzBlok(Dok, false);
                  if (Blok != null)
                  {
                     if (SprawdzWarunkiWej(Blok))
                     {
                        PobierzParametrySterujaceBloku(Blok);
                        Wylicz(Blok);
                     }
                     // Same aggregation as for ZUSRCA: a mix of KRYTYCZNY and other blocks ends as
                     // PoprawnyZKorekta.
                     StatusWeryfikacjiBlokRZA = PobierzStatusWyliczenia(Blok);
                     if (StatusWeryfikacjiBlokRZA == (int)enStatusWeryfikacji.KRYTYCZNY)
                     {
                        StatusZUSRZA = true;
                     }
                     else
                     {
                        StatusZUSDRA = true;
                     }
                     if (StatusWeryfikacjiBlokRZA == (int)enStatusWeryfikacji.POPRAWNY)
                     {
                        StatusZUSRXX = true;
                     }
                     if (StatusWeryfikacjiBlokRZA == (int)enStatusWeryfikacji.OSTRZEZENIE)
                     {
                        StatusZUSDRA_ZKorekta = true;
                     }
                  }
               } while (Blok != null);
               if (StatusZUSRXX)
               {
                  UstawStatusWyliczenia((int)enStatusWeryfikacji.POPRAWNY, Dok);
               }
               if (StatusZUSDRA_ZKorekta)
               {
                  UstawStatusWyliczenia((int)enStatusWeryfikacji.OSTRZEZENIE, Dok);
               }
               if (StatusZUSRZA)
               {
                  UstawStatusWyliczenia((int)enStatusWeryfikacji.KRYTYCZNY, Dok);
               }
               if (StatusZUSRZA)
               {
                  if (StatusZUSDRA)
                  {
                     UstawStatusWyliczenia((int)enStatusWeryfikacji.PoprawnyZKorekta, Dok);
                  }

               }
            }
            #endregion
            #region wyliczanie  DRA
            if (Dok.Table.TableName == "ZUSDRA")
            {
               // ID_BLOKU is zeroed, so no block id from an earlier report stays on the instance
               // while the DRA is calculated.
               ID_BLOKU = 0;
               KodTytuluUbezpieczenia = Dok["X_1_1"].ToString();
               KodTytuluUbezpieczenia += Dok["X_1_2"].ToString();
               KodTytuluUbezpieczenia += Dok["X_1_3"].ToString();
               // Title-code parameters are loaded before the length check. For codes shorter than
               // six characters that call returns without changing anything.
               PobierzParametryZalOdKoduTytulu(Identyfikator, KodTytuluUbezpieczenia);
               if (KodTytuluUbezpieczenia.Length == 6)
               {
                  Wylicz(Dok);
               }
               else
               {
                  // Without a complete title code, WeryfikacjaDraZRaportowDuzeKwoty runs with err
                  // as its error collection.
                  CWyliczenieDRARXX r = new CWyliczenieDRARXX(ref Dok, zrodlo, this, true);
                  r.WeryfikacjaDraZRaportowDuzeKwoty(zrodlo, err);
               }
            }
            #endregion
         }

         return true;
      }

      #region metoda wyliczajaca DRA, DRA ZKorekta, ZUSRXX
       /// <summary>
       /// Wylicz platnika DRA SZS
       /// </summary>
       /// <param name="Dokumentlubblok"></param>
       /// <returns></returns>
      private bool WyliczRXX_DRASZS(DataRow Dokumentlubblok)
      {
         if (m_ParWylicz.Kartoteka.NUMER_SCHEM > 0)
         {
            ParametryWyliczenia sch = m_sch.PobierzScematIndywidualny(m_ParWylicz.Kartoteka.NUMER_SCHEM.ToString());
            m_ParWylicz.RE_PODLEGANIE = sch.RE_PODLEGANIE;
            m_ParWylicz.EM_PODLEGANIE = sch.EM_PODLEGANIE;
            m_ParWylicz.CH_PODLEGANIE = sch.CH_PODLEGANIE;
            m_ParWylicz.WY_PODLEGANIE = sch.WY_PODLEGANIE;
            m_ParWylicz.ZD_PODLEGANIE = sch.ZD_PODLEGANIE;

            UstawPodstawySprPodleganie(Dokumentlubblok, (int)m_ParWylicz.Kartoteka.NUMER_SCHEM);
            sch.Wybschematu = m_ParWybSchematu;
            sch.Slowniki = m_ParWylicz.Slowniki;
            sch.Kartoteka = m_ParWylicz.Kartoteka;
            sch.IleGroszy = m_ParWylicz.IleGroszy;
            WyliczBlokDokument(sch, Dokumentlubblok);
         }
         else
         {
            UstawPodstawySprPodleganie(Dokumentlubblok);
            string wybranyrodzaj = ZnajdzNajlepszySchemat(m_ParWybSchematu, Dokumentlubblok);
            // int.Parse normalises the code, so "01" becomes "1". It throws on non-numeric text,
            // and that exception is not caught here.
            wybranyrodzaj = int.Parse(wybranyrodzaj).ToString();
            ParametryWyliczenia sch = m_sch.PobierzScemat(wybranyrodzaj);
            sch.Wybschematu = m_ParWybSchematu;
            sch.Slowniki = m_ParWylicz.Slowniki;
            sch.IleGroszy = m_ParWylicz.IleGroszy;
            // On the standard path Kartoteka is set to null, so the calculator receives no insured
            // record.
            sch.Kartoteka = null;
            WyliczBlokDokument(sch, Dokumentlubblok);
         }
         

         return true;
      }
       /// <summary>
       /// Weryfikuj platnika DRA SZS
       /// </summary>
       /// <param name="Dokumentlubblok"></param>
      /// <returns></returns>
      private BledyWeryfikacji WeryfikujRXX_DRASZS(DataRow Dokumentlubblok)
      {

         if (m_ParWylicz.Kartoteka.NUMER_SCHEM > 0)
         {
            ParametryWyliczenia sch = m_sch.PobierzScematIndywidualny(m_ParWylicz.Kartoteka.NUMER_SCHEM.ToString());
            m_ParWylicz.RE_PODLEGANIE = sch.RE_PODLEGANIE;
            m_ParWylicz.EM_PODLEGANIE = sch.EM_PODLEGANIE;
            m_ParWylicz.CH_PODLEGANIE = sch.CH_PODLEGANIE;
            m_ParWylicz.WY_PODLEGANIE = sch.WY_PODLEGANIE;
            m_ParWylicz.ZD_PODLEGANIE = sch.ZD_PODLEGANIE;

            UstawPodstawySprPodleganie(Dokumentlubblok, (int)m_ParWylicz.Kartoteka.NUMER_SCHEM);
            sch.Wybschematu = m_ParWybSchematu;
            sch.Kartoteka = m_ParWylicz.Kartoteka;
            sch.Slowniki = m_ParWylicz.Slowniki;
            sch.IleGroszy = m_ParWylicz.IleGroszy;
            return WeryfikujBlokDokument(sch, Dokumentlubblok);
             
         }
         else
         {
            UstawPodstawySprPodleganie(Dokumentlubblok);
            string wybranyrodzaj = ZnajdzNajlepszySchemat(m_ParWybSchematu, Dokumentlubblok);
            // Here the chosen code is passed on as returned, without the int.Parse step used when
            // calculating.
            ParametryWyliczenia sch = m_sch.PobierzScemat(wybranyrodzaj);
            sch.Wybschematu = m_ParWybSchematu;
            sch.Slowniki = m_ParWylicz.Slowniki;
            sch.IleGroszy = m_ParWylicz.IleGroszy;
            sch.Kartoteka = null;
            return WeryfikujBlokDokument(sch, Dokumentlubblok);
         }
         
      }
      #endregion
      #endregion

      #region wywolania
       /// <summary>
       /// wylicz
       /// </summary>
       /// <param name="BlokRCA"></param>
       /// <returns></returns>
      public bool Wylicz(DataRow BlokRCA)
      {
         m_wyniki.Clear();
         WyliczRXX_DRASZS(BlokRCA);
         return true;
      }
       /// <summary>
       /// weryfikuj
       /// </summary>
       /// <param name="Blok"></param>
       /// <returns></returns>
      private bool Weryfikuj(DataRow Blok, BledyWeryfikacji BledyIn)
      {
         m_wyniki.Clear();
         BledyWeryfikacji tmp = WeryfikujRXX_DRASZS(Blok);
         foreach (BladWeryfikacji b in tmp.Bledy)
         {
            b.IDDokumentu = ID_DOKUMENTU;
            b.IDBloku = ID_BLOKU;
            BledyIn.Dodaj(b);
         }
         m_wyniki.Clear();
         return true;
      }
      #endregion
       #region metody do obliczania podstaw
       /// <summary>
       /// UstawPodstawySprPodleganie
       /// </summary>
       /// <param name="DokLubBlok"></param>
      /// <param name="NrIndywidualny"></param>
      /// <returns></returns>
      private bool UstawPodstawySprPodleganie(DataRow DokLubBlok, int NrIndywidualny = 0)
      {
         CWyliczeniePodstaw cWyliczeniePodstaw = new CWyliczeniePodstaw(DokLubBlok, 0);
         cWyliczeniePodstaw.ParametryWyliczen(pWyliczenia);
         cWyliczeniePodstaw.PobierzSkladkiWejsciowe();
         cWyliczeniePodstaw.UstalPrzekGornGrSkl(m_ParWylicz.Slowniki);
         slU_SchemUbezp wSchematUbezpieczenia = new slU_SchemUbezp();
         wSchematUbezpieczenia.SSU_KOD_TYT_UBEZP = m_ParWybSchematu.SFP_KOD_TYT_UBEZP;
         wSchematUbezpieczenia.SSU_PRAWODOEMIREN = m_ParWybSchematu.SFP_KOD_PRAW_DO_ER;
         wSchematUbezpieczenia.SSU_DATA_OD = Identyfikator;
         wSchematUbezpieczenia.SSU_DATA_DO = Identyfikator;
         // SFP_KOD_TYT_UBEZP has been normalised by int.TryParse, so leading zeros are already
         // gone when it is compared here.
         if (m_ParWybSchematu.SFP_KOD_TYT_UBEZP == "5000" || m_ParWybSchematu.SFP_KOD_TYT_UBEZP == "3000")
         {
            wSchematUbezpieczenia.SSU_PRAWODOEMIREN = "-1";
         }
         List<slU_SchemUbezp> lipod = m_sch.ZnajdzPodlegania(wSchematUbezpieczenia);
         if (lipod == null && NrIndywidualny == 0)
         {
            return false;
         }

         // With an individual scheme, the dictionary schemes are discarded and replaced by one
         // scheme built from the record's strings.
         if (m_ParWylicz.Kartoteka.NUMER_SCHEM > 0)
         {
            slU_SchemUbezp tmp = new slU_SchemUbezp();
            tmp.SSU_ST_UB_RENT = m_ParWylicz.RE_PODLEGANIE;
            tmp.SSU_ST_UB_EMERYT = m_ParWylicz.EM_PODLEGANIE;
            tmp.SSU_ST_UB_CHOROB = m_ParWylicz.CH_PODLEGANIE;
            tmp.SSU_ST_UB_WYPADK = m_ParWylicz.WY_PODLEGANIE;
            tmp.SSU_ST_UB_ZDROW = m_ParWylicz.ZD_PODLEGANIE;
            if (lipod == null)
            {
               lipod = new List<slU_SchemUbezp>();
            }
            lipod.Clear();
            lipod.Add(tmp);
         }

         int idpl = 0;
         foreach (slU_SchemUbezp schemat_ub in lipod)
         {
            // Flag order is EM, RE, CH, WY, ZD. A flag is false when its string contains "N"
            // anywhere and true otherwise, including when the string is empty. For example, EM "T"
            // and RE "N" give {true, false, …}.
            bool[] schemat_podlegania = new bool[5];
            if (schemat_ub.SSU_ST_UB_EMERYT.IndexOf("N") >= 0)
            {
               schemat_podlegania[0] = false;
            }
            else
            {
               schemat_podlegania[0] = true;
            }
            if (schemat_ub.SSU_ST_UB_RENT.IndexOf("N") >= 0)
            {
               schemat_podlegania[1] = false;
            }
            else
            {
               schemat_podlegania[1] = true;
            }
            if (schemat_ub.SSU_ST_UB_CHOROB.IndexOf("N") >= 0)
            {
               schemat_podlegania[2] = false;
            }
            else
            {
               schemat_podlegania[2] = true;
            }
            if (schemat_ub.SSU_ST_UB_WYPADK.IndexOf("N") >= 0)
            {
               schemat_podlegania[3] = false;
            }
            else
            {
               schemat_podlegania[3] = true;
            }
            if (schemat_ub.SSU_ST_UB_ZDROW.IndexOf("N") >= 0)
            {
               schemat_podlegania[4] = false;
            }
            else
            {
               schemat_podlegania[4] = true;
            }
            // Schemes are keyed "0", "1", … in list order.
            cWyliczeniePodstaw.m_slownikPodlegan.Add(idpl.ToString(), schemat_podlegania);
            idpl++;
         }

         // UstalPrzekGornGrSkl is called a second time after the subjection schemes are
         // registered, and then the bases are computed for the row.
         cWyliczeniePodstaw.DopuszczalneSchematyPodlegania();
         cWyliczeniePodstaw.UstalPrzekGornGrSkl(m_ParWylicz.Slowniki);
         cWyliczeniePodstaw.UstalwWartoscPodstaw(DokLubBlok);
         // The computed bases are copied onto this instance so later steps can read them after the
         // local CWyliczeniePodstaw is gone.
         this.OLD_PODSTAWA_CHOROBOWA = cWyliczeniePodstaw.OLD_PODSTAWA_CHOROBOWA;
         this.OLD_PODSTAWA_RENTOWA = cWyliczeniePodstaw.OLD_PODSTAWA_RENTOWA;
         this.OLD_PODSTAWA_EMERYTALNA = cWyliczeniePodstaw.OLD_PODSTAWA_EMERYTALNA;
         this.OLD_PODSTAWA_WYPADKOWA = cWyliczeniePodstaw.OLD_PODSTAWA_WYPADKOWA;
         this.OLD_PODSTAWA_ZDROWOTNA = cWyliczeniePodstaw.OLD_PODSTAWA_ZDROWOTNA;

         return true;
      }

       /// <summary>
       /// sl_dajIdGrupy
       /// </summary>
       /// <param name="OPG_KOD_GRUPY"></param>
       /// <returns></returns>
      private string sl_dajIdGrupy(string OPG_KOD_GRUPY)
      {
         string Idzwracane = "";
         List<SlownikiXml_ns.cWarunek> lstWarunki_of_param_slownika = new List<SlownikiXml_ns.cWarunek>();
         lstWarunki_of_param_slownika.Add(new SlownikiXml_ns.cWarunek("OPG_KOD_GRUPY", SlownikiXml_ns.eOperator.rowny, OPG_KOD_GRUPY));
         System.Xml.XmlNode node_of_param_slownika = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_GrupyOpis", lstWarunki_of_param_slownika);
         if (node_of_param_slownika != null)
         {
            string nazwakolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_GrupyOpis", "OPG_ID_GRUPY");
            Idzwracane = node_of_param_slownika.Attributes[nazwakolumny].Value;
         }
         return Idzwracane;
      }
      #endregion
   }
}
