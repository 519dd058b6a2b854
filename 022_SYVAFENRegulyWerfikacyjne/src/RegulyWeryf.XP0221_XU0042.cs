/*
 * Implements verification rules for declaration forms in the RegulyWeryf partial class. Each
 * public rule method takes field values as strings and returns 0 when the rule passes or does not
 * apply, or a fixed nonzero code when it fires. Rules read dictionary parameters through
 * sl_DajParametryWarKolumna and the SlownikiXml lookups, and query tables through Connection or
 * the shared Command. The XU0049 variants count threshold-exceeding records in UBEZP_30KROTNOSC
 * and split them by a look-back month count from przekroczeni30WsteczSlownik. The XU0042 variants
 * find the declaration linked to RegulySkrosneGuidKEDU and compare its amounts with a replica
 * table, using ZakresPrzedzialuTKL to skip the first number of a range.
 */
using System;
using SYVAFEN.REGWER;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using SYVAFEN.STALEWERYFIKACJI;
using SlownikiXml_ns;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;


namespace SYVAFEN.Reguly_Werfikacyjne
{
  /// <summary>
  /// Reguly weryfikacyjne
  /// </summary>
  public partial class RegulyWeryf : IRegulyWeryf
  {
    #region Reguly weryfikacyjne

    #region Eksport: Formularz ZUSPUA do versji 1.03, 2.02, 3.0

    /// <summary>
    /// Returns the error code when the given base is above 100 times the value of dictionary
    /// parameter "66" valid for the period. Returns 0 for an empty base, an unparseable period or a
    /// missing parameter row.
    /// </summary>
    public long XP0221_2(
      string i_sPodstawa_em_re,
      string i_sIdentyfikator_okres)
    {
      //Metryczka: XP0221 (blad) – wzor: XP0221_2

      #region Odczyt stalych/parametrow

      if (POMINSPACJE(i_sPodstawa_em_re) == 0)
      {
        // A base that is empty or only spaces (POMINSPACJE gives 0) leaves nothing to compare.
        return 0;
      }

      DateTime t_dtPierDzienMC;
      t_dtPierDzienMC = default(DateTime);
      DateTime t_dtOstatDzienMC;
      t_dtOstatDzienMC = default(DateTime);

      // The period must parse into its first and last day, which bound the validity window of the
      // parameter rows searched next. A failed parse ends the rule with 0.
      if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref t_dtPierDzienMC, ref t_dtOstatDzienMC)) return 0;

      List<string> t_lParametry;

      // Both bounds are passed as yyyy-MM-dd text. Only the first returned value is used below.
      t_lParametry = sl_DajParametryWarKolumna("66", t_dtPierDzienMC.ToString("yyyy-MM-dd"), t_dtOstatDzienMC.ToString("yyyy-MM-dd"), "SPA_WARTOSC_PAR_C");

      if (t_lParametry.Count == 0)
      {
        // Without a parameter valid in the period there is no limit, so the rule passes.
        return 0;
      }

      decimal t_dPodstawaEMRESlownikW;

      t_dPodstawaEMRESlownikW = new decimal(0, 0, 0, false, 1);
      // With AllowDecimalPoint and the invariant culture, only digits and a '.' parse. A sign, a
      // thousands separator or a comma makes TryParse fail and set the value to 0, which turns the
      // limit into 0.
      decimal.TryParse(t_lParametry[0], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out t_dPodstawaEMRESlownikW);

      decimal t_dPolePodstawaEMRE;
      t_dPolePodstawaEMRE = new decimal(0, 0, 0, false, 1);

      // The field is parsed the same way. Unparseable text becomes 0 and so never exceeds a
      // non-negative limit.
      decimal.TryParse(i_sPodstawa_em_re, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out t_dPolePodstawaEMRE);


      // Worked example: parameter "1234.56" gives a limit of 123456. A field of "123456" passes
      // and "123456.01" fires the rule, because the comparison below is strict.
      t_dPodstawaEMRESlownikW = t_dPodstawaEMRESlownikW * new decimal(100);

      #endregion

      #region Sprawdzenie warunku weryfikacji

      if (t_dPolePodstawaEMRE > t_dPodstawaEMRESlownikW)
      {
        return 61022102;
      }

      #endregion

      return 0;
    }

    #endregion

    #region Eksport: Formularz ZUSZUA do wersji 1.07

    /// <summary>
    /// Warns when the insured person already has a record not marked 'N' in K_ZUSZUA with the same
    /// title code, pension right and disability degree, or in K_ZUSZZA with the same title code and
    /// pension right.
    /// </summary>
    public long XU0047_1(
      string i_sKod_tytulu,
      string i_sPrawo_do_em_re,
      string i_sSt_niep
      )
    {

      //Metryczka: XU0047 (Ostrzezenie) – wzor: XU0047_1

      #region Odczyt stalych/parametrow

      if (POMINSPACJE(i_sKod_tytulu) == 0 || POMINSPACJE(i_sPrawo_do_em_re) == 0)
      {
        return 0;
      }

      // Both ids must be set, although only ID_UB_DRAMERO is used in the queries below.
      if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
      {
        return 0;
      }

      #endregion

      #region Sprawdzenie warunku weryfikacji

      using (DbCommand dbCommand = Connection.CreateCommand())
      {
        // A null STATUSPT counts as active and only 'N' is excluded. Text values go through
        // TekstSql, so quotes inside them are doubled before they are placed in the literal.
        dbCommand.CommandText = "SELECT COUNT(*) FROM K_ZUSZUA WHERE " +
            "ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND V_1_1 = '" + TekstSql(i_sKod_tytulu) + "' AND V_1_2 = '" + TekstSql(i_sPrawo_do_em_re) +
            "' AND V_1_3 = '" + TekstSql(i_sSt_niep) + "' AND (STATUSPT IS NULL OR STATUSPT <> 'N')";

        if (Convert.ToInt32(dbCommand.ExecuteScalar()) > 0)
        {
          return 69004701;
        }
      }
      #endregion
      // This lookup ignores the disability degree and runs only when the first query found
      // nothing. A match in either table returns the same code.
      using (DbCommand dbcommand = Connection.CreateCommand())
      {
        dbcommand.CommandText = "SELECT COUNT(*) FROM K_ZUSZZA WHERE " +
            "ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
            "  AND V_1_1 = '" + TekstSql(i_sKod_tytulu) +
            "'  AND V_1_2 = '" + TekstSql(i_sPrawo_do_em_re) +
            "'  AND (STATUSPT IS NULL OR STATUSPT <> 'N')";

        if (Convert.ToInt32(dbcommand.ExecuteScalar()) > 0)
        {
          return 69004701;
        }
      }

      return 0;

    }

    #endregion

    #region Eksport: Formularz ZUSZUA do wersji 1.07

    /// <summary>
    /// Fires when at least two open records (DATADO IS NULL) exist for the insured person with the
    /// same title code, pension right and disability degree. A single open record passes, since the
    /// count must exceed 1.
    /// </summary>
    public long XU0048_1(
        string i_sKod_tytulu,
        string i_sPrawo_do_em_re,
        string i_sSt_niep
        )
    {

      //Metryczka: XU0048 (Blad) – wzor: XU0048_1

      #region Odczyt stalych/parametrow

      if (POMINSPACJE(i_sKod_tytulu) == 0 || POMINSPACJE(i_sPrawo_do_em_re) == 0)
      {
        return 0;
      }

      if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0)
      {
        return 0;
      }

      #endregion

      #region Sprawdzenie warunku weryfikacji

      using (DbCommand dbCommand = Connection.CreateCommand())
      {
        dbCommand.CommandText = "SELECT COUNT(*) FROM UBEZP_PODLEGANIE WHERE " +
        "ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() + " AND " +
        "KODTYTUB = '" + TekstSql(i_sKod_tytulu) + "' AND " +
        "PRDOEM = '" + TekstSql(i_sPrawo_do_em_re) + "' AND " +
        "STNIEP = '" + TekstSql(i_sSt_niep) + "' AND DATADO IS NULL";


        if (Convert.ToInt32(dbCommand.ExecuteScalar()) > 1)
        {
          return 69004801;
        }
      }
      return 0;

      #endregion
    }

    #endregion

    #region Eksport: Formularz ZUSZUA do wersji 1.07

    /// <summary>
    /// Warns when the payer and insured person have threshold-exceeding records earlier in the same
    /// year that are older than the look-back window from the dictionary. The rule is skipped when
    /// an exceed info is given and III_B_4 is zero.
    /// </summary>
    public long XU0049_1(
      string i_sIdentyfikator_okres,
      string i_sInfo_o_przekroczeniu,
      string i_sPodstawa_emre,
      string i_sPodstawa_chor,
      string i_sPodstawa_wyp
      )
    {

      //Metryczka: XU0049 (Ostrzezenie) – wzor: XU0049_1

      string iii_b_4;
      iii_b_4 = "";

      // III_B_4 comes from the current block row m_BlokRow only when that column exists. A missing
      // or empty value becomes "0" so that double.Parse below never receives empty text.
      if (m_BlokRow.Table.Columns.Contains("III_B_4"))
      {
        iii_b_4 = m_BlokRow["III_B_4"].ToString();
      }

      if (iii_b_4.Equals("")) iii_b_4 = "0";

      int miesiac;
      int rok;
      // The period has the form MMYYYY: Remove(0, 2) drops the first two characters and leaves the
      // year, while Remove(2) keeps only the month. Convert.ToInt16 throws on non-digit text. This
      // runs before the base check, so a malformed period throws even when all bases are zero.
      rok = Convert.ToInt16(i_sIdentyfikator_okres.Remove(0, 2));
      miesiac = Convert.ToInt16(i_sIdentyfikator_okres.Remove(2));

      // At least one of the three bases must be positive, as converted by atof, for the rule to
      // apply.
      if (!(atof(i_sPodstawa_emre) > 0.0d || atof(i_sPodstawa_chor) > 0.0d || atof(i_sPodstawa_wyp) > 0.0d))
      {
        return 0;
      }

      if (rok.Equals(0))
      {
        return 0;
      }

      if (miesiac.Equals(0))
      {
        return 0;
      }

      /* sprawdzenie przedawnienia OWU */

      using (DbCommand dbCommand = Connection.CreateCommand())
      {
        // The first query asks whether any exceed record exists for this payer and insured person
        // in the same year with an earlier month. If none exists, the rule passes.
        dbCommand.CommandText = "SELECT COUNT(*) FROM UBEZP_30KROTNOSC WHERE " +
            "ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
            " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
            " AND ROK = " + rok.ToString() +
            " AND MIESIAC_PRZEKROCZENIA < " + miesiac.ToString();

        if (Convert.ToInt32(dbCommand.ExecuteScalar()) > 0)
        {
          DateTime dbieżaca;
          // The window is measured back from the current clock, not from the declared period, so
          // the result depends on the run date.
          dbieżaca = DateTime.Now;

          string sDlaWsteczSlAgencja;
          sDlaWsteczSlAgencja = przekroczeni30WsteczSlownik(dbieżaca);

          int dlaWstecz;
          dlaWstecz = 0;

          // An empty or non-numeric dictionary value leaves 0, so the window starts at the current
          // month.
          int.TryParse(sDlaWsteczSlAgencja, out dlaWstecz);

          DateTime wstecz;
          wstecz = dbieżaca.AddMonths(-dlaWstecz);


          using (DbCommand dbcommand = Connection.CreateCommand())
          {
            // substr(0 || MIESIAC_PRZEKROCZENIA, -2) prepends '0' and keeps the last two
            // characters, so month 3 becomes "03" and month 11 becomes "011" and then "11".
            // Appending this to ROK forms a six-digit YYYYMM number that is compared with wstecz
            // in yyyyMM. The "<" keeps only records older than the window.
            dbcommand.CommandText = "SELECT COUNT(*) FROM UBEZP_30KROTNOSC WHERE " +
                "ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
                " AND ROK = " + rok.ToString() +
                " AND MIESIAC_PRZEKROCZENIA < " + miesiac.ToString() +
                " AND  cast ( ( ROK  || substr(0 || MIESIAC_PRZEKROCZENIA,-2)) as integer)  <  cast(" + wstecz.ToString("yyyyMM") + " as integer)";

            if (Convert.ToInt32(dbcommand.ExecuteScalar()) > 0)
            {
              // The rule is suppressed only when the exceed info exists and III_B_4 is numerically
              // zero. double.Parse uses the current culture.
              if (EXIST(i_sInfo_o_przekroczeniu))
              {
                if (double.Parse(iii_b_4).Equals(0.0))
                {
                  return 0;
                }
              }
              return 69004901;
            }
          }

        }
      }

      return 0;
    }

    /// <summary>
    /// Two-step dictionary lookup. It finds the parameter code whose name is
    /// PRZEKROCZENIE_30_WSTECZ, then returns the SPA_WARTOSC_PAR_S value of the slU_ParametryWar
    /// row for that code that is valid on the given day. Returns "" when either step finds nothing.
    /// </summary>
    private string przekroczeni30WsteczSlownik(DateTime biezacaData)
    {

      string sKodParametru;
      sKodParametru = "";
      string sWartosc;
      sWartosc = "";

      #region Sprawdzenie kodu parametru dla tego slownika
      List<cWarunek> lstWarunkiParam;

      lstWarunkiParam = new List<cWarunek>();
      lstWarunkiParam.Add(new cWarunek("SRP_NAZWAPARAM", eOperator.rowny, "PRZEKROCZENIE_30_WSTECZ"));

      XmlNode xnParam;
      xnParam = SlownikiXml.DajWierszW("slU_RodzajParametru", lstWarunkiParam);

      if (xnParam != null)
      {
        string sparKOLKODPARAM;
        sparKOLKODPARAM = SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");

        if (sparKOLKODPARAM != null)
        {
          // The attribute is looked up by the real column name that the dictionary reports for
          // SRP_KODPARAM. If the row lacks that attribute, the indexer yields null and .Value
          // throws.
          sKodParametru = xnParam.Attributes[sparKOLKODPARAM].Value;
        }
      }

      #endregion

      #region Dalsza czesc mechanizmu

      // An empty code skips the second lookup and returns "", which callers' int.TryParse turns
      // into 0.
      if ("" != sKodParametru)
      {
        string biezDzien;
        biezDzien = biezacaData.ToString("yyyy-MM-dd");

        List<cWarunek> lstWarunki;
        lstWarunki = new List<cWarunek>();
        lstWarunki.Add(new cWarunek("SPA_KODPARAM", eOperator.rowny, sKodParametru));
        // The validity window is inclusive at both ends, with the day passed as yyyy-MM-dd text.
        lstWarunki.Add(new cWarunek("SPA_DATA_WAZN_OD", eOperator.mniejszy_rowny, biezDzien));
        lstWarunki.Add(new cWarunek("SPA_DATA_WAZN_DO", eOperator.wiekszy_rowny_data, biezDzien));

        XmlNode xn;
        xn = SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki);

        if (xn != null)
        {
          string sKOLWARTOSC;
          sKOLWARTOSC = SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_S");
          sWartosc = xn.Attributes[sKOLWARTOSC].Value;
        }
      }
      #endregion
      return sWartosc;
    }

    /// <summary>
    /// Same two-step lookup for the parameter named MIN_PODSTAWA_50, but it returns the
    /// SPA_WARTOSC_PAR_C column of the matching value row, or "" when nothing matches.
    /// </summary>
    private string minPodstawa50Slownik(DateTime biezacaData)
    {

      string sKodParametru;
      sKodParametru = "";
      string sWartosc;
      sWartosc = "";

      #region Sprawdzenie kodu parametru dla tego slownika
      List<cWarunek> lstWarunkiParam;

      lstWarunkiParam = new List<cWarunek>();
      lstWarunkiParam.Add(new cWarunek("SRP_NAZWAPARAM", eOperator.rowny, "MIN_PODSTAWA_50"));

      XmlNode xnParam;
      xnParam = SlownikiXml.DajWierszW("slU_RodzajParametru", lstWarunkiParam);

      if (xnParam != null)
      {
        string sparKOLKODPARAM;
        sparKOLKODPARAM = SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");

        if (sparKOLKODPARAM != null)
        {
          sKodParametru = xnParam.Attributes[sparKOLKODPARAM].Value;
        }
      }

      #endregion

      #region Dalsza czesc mechanizmu

      if ("" != sKodParametru)
      {
        string biezDzien;
        biezDzien = biezacaData.ToString("yyyy-MM-dd");

        List<cWarunek> lstWarunki;
        lstWarunki = new List<cWarunek>();
        lstWarunki.Add(new cWarunek("SPA_KODPARAM", eOperator.rowny, sKodParametru));
        lstWarunki.Add(new cWarunek("SPA_DATA_WAZN_OD", eOperator.mniejszy_rowny, biezDzien));
        lstWarunki.Add(new cWarunek("SPA_DATA_WAZN_DO", eOperator.wiekszy_rowny_data, biezDzien));

        XmlNode xn;
        xn = SlownikiXml.DajWierszW("slU_ParametryWar", lstWarunki);

        if (xn != null)
        {
          string sKOLWARTOSC;
          sKOLWARTOSC = SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C");
          sWartosc = xn.Attributes[sKOLWARTOSC].Value;
        }
      }
      #endregion
      return sWartosc;
    }

    #endregion

    #region Eksport: Formularz ZUSZUA do wersji 1.08

    /// <summary>
    /// Works like XU0049_1, with three differences: it applies only when F_Czy_DRASzS returns true
    /// for the given fields, it parses the period only inside that branch, and it tests the pension
    /// base itself for the suppression instead of III_B_4.
    /// </summary>
    public long XU0049_2(
      string i_sIdentyfikator_okres,
      string i_sKod_tyt,
      string i_sPrawo_EmRent,
      string i_sSt_niep,
      string i_sPodst_EmRent,
      string i_sPodst_Ch,
      string i_sPodst_W,
      string i_sPodst_Z,
      string i_sInf_o_przekr)
    {

      //Metryczka: XU0049 (Blad) – wzor: XU0049_2
      if (i_sPodst_EmRent == "")
      {
        // An empty pension base becomes "0" so that both atof and the later long.Parse receive a
        // number.
        i_sPodst_EmRent = "0";
      }

      if (!(atof(i_sPodst_EmRent) > 0.0d || atof(i_sPodst_Ch) > 0.0d || atof(i_sPodst_W) > 0.0d))
      {
        return 0;
      }

      if (F_Czy_DRASzS(i_sKod_tyt, i_sPrawo_EmRent, i_sSt_niep, i_sPodst_EmRent, i_sPodst_Ch,
          i_sPodst_W, i_sPodst_Z, i_sInf_o_przekr))
      {
        int miesiac;
        int rok;
        // A malformed period throws here only when F_Czy_DRASzS returned true. Otherwise it is
        // never read.
        rok = Convert.ToInt16(i_sIdentyfikator_okres.Remove(0, 2));
        miesiac = Convert.ToInt16(i_sIdentyfikator_okres.Remove(2));
        if (rok.Equals(0))
        {
          return 0;
        }
        if (miesiac.Equals(0))
        {
          return 0;
        }

        /* sprawdzenie przedawnienia OWU */

        using (DbCommand dbCommand = Connection.CreateCommand())
        {
          dbCommand.CommandText = "SELECT COUNT(*) FROM UBEZP_30KROTNOSC WHERE " +
            "ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
            " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
            " AND ROK = " + rok.ToString() +
            " AND MIESIAC_PRZEKROCZENIA < " + miesiac.ToString();


          if (Convert.ToInt32(dbCommand.ExecuteScalar()) > 0)
          {

            DateTime dbieżaca;
            dbieżaca = DateTime.Now;

            string sDlaWsteczSlAgencja;
            sDlaWsteczSlAgencja = przekroczeni30WsteczSlownik(dbieżaca);

            int dlaWstecz;
            dlaWstecz=0;

            int.TryParse(sDlaWsteczSlAgencja, out dlaWstecz);

            DateTime wstecz;
            wstecz = dbieżaca.AddMonths(-dlaWstecz);

            using (DbCommand dbcommand = Connection.CreateCommand())
            {

              // The "<" keeps records whose YYYYMM is before the look-back month, the same split
              // as XU0049_1.
              dbcommand.CommandText = "SELECT COUNT(*) FROM UBEZP_30KROTNOSC WHERE " +
                "ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
                " AND ROK = " + rok.ToString() +
                " AND MIESIAC_PRZEKROCZENIA < " + miesiac.ToString() +
                " AND cast ( ( ROK  || substr(0 || MIESIAC_PRZEKROCZENIA,-2)) as integer) <  cast(" + wstecz.ToString("yyyyMM") + " as integer)";

              if (Convert.ToInt32(dbcommand.ExecuteScalar()) > 0)
              {
                if (EXIST(i_sInf_o_przekr))
                {
                  // long.Parse accepts only integer text in the current culture. A base with a
                  // fractional part, such as "100.50", throws a FormatException instead of
                  // comparing.
                  if (long.Parse(i_sPodst_EmRent).Equals(0))
                  {
                    return 0;
                  }
                }
                return 69004902;
              }
            }
          }
        }
      }

      return 0;
    }
    #endregion

    #region Definic: Formularz ZUSDRA do wersji 1.17
    /// <summary>
    /// Same flow as XU0049_1, but the second query uses "&gt;=" and so fires for earlier exceed
    /// records that fall inside the look-back window.
    /// </summary>
    public long XU0049_3(string i_sIdentyfikator_okres,string i_sInfo_o_przekroczeniu,
      string i_sPodstawa_emre, string i_sPodstawa_chor, string i_sPodstawa_wyp)
    {
      string KwotaAktualna;
      KwotaAktualna = "";
      if (m_BlokRow.Table.Columns.Contains("III_B_4"))
      {
        KwotaAktualna = m_BlokRow["III_B_4"].ToString();
      }
      
      if (KwotaAktualna.Equals("")) KwotaAktualna = "0";
      int miesiac;
      int rok;
      rok = Convert.ToInt16(i_sIdentyfikator_okres.Remove(0, 2));
      miesiac = Convert.ToInt16(i_sIdentyfikator_okres.Remove(2));

      if (!(atof(i_sPodstawa_emre) > 0.0d || atof(i_sPodstawa_chor) > 0.0d || atof(i_sPodstawa_wyp) > 0.0d))
      {
        return 0;
      }

      if (rok.Equals(0))
      {
        return 0;
      }

      if (miesiac.Equals(0))
      {
        return 0;
      }

      /* sprawdzenie OWU */

      using (DbCommand dbCommand = Connection.CreateCommand())
      {
        dbCommand.CommandText = "SELECT COUNT(*) FROM UBEZP_30KROTNOSC WHERE " +
        "ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
        " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
        " AND ROK = " + rok.ToString() +
        " AND MIESIAC_PRZEKROCZENIA < " + miesiac.ToString();

        if (Convert.ToInt32(dbCommand.ExecuteScalar()) > 0)
        {

          DateTime dbieżaca;
          dbieżaca = DateTime.Now;

          string sDlaWsteczSlAgencja;
          sDlaWsteczSlAgencja = przekroczeni30WsteczSlownik(dbieżaca);

          int dlaWstecz;
          dlaWstecz = 0;

          int.TryParse(sDlaWsteczSlAgencja, out dlaWstecz);

          DateTime wstecz;
          wstecz = dbieżaca.AddMonths(-dlaWstecz);

          using (DbCommand dbcommand = Connection.CreateCommand())
          {
            // The ">=" is the complement of the XU0049_1 test: a record counts when its YYYYMM is
            // at or after the look-back month.
            dbcommand.CommandText = "SELECT COUNT(*) FROM UBEZP_30KROTNOSC WHERE " +
            "ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
            " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
            " AND ROK = " + rok.ToString() +
            " AND MIESIAC_PRZEKROCZENIA < " + miesiac.ToString() +
            " AND cast ( ( ROK  || substr(0 || MIESIAC_PRZEKROCZENIA,-2)) as integer)>= cast(" + wstecz.ToString("yyyyMM") + " as integer)";

            if (Convert.ToInt32(dbcommand.ExecuteScalar()) > 0)
            {

              if (EXIST(i_sInfo_o_przekroczeniu))
              {
                if (double.Parse(KwotaAktualna).Equals(0.0))
                {
                  return 0;
                }
              }
              return 69004903;
            }
          }
        }
      }
      
      return 0;
    }
    #endregion

    #region Eksport: Formularz ZUSDRA do wersji 1.18
    /// <summary>
    /// Mirrors XU0049_2, including the F_Czy_DRASzS gate and the long.Parse suppression, but uses
    /// the "&gt;=" window test of XU0049_3.
    /// </summary>
    public long XU0049_4(
      string i_sIdentyfikator_okres,
      string i_sKod_tyt,
      string i_sPrawo_EmRent,
      string i_sSt_niep,
      string i_sPodst_EmRent,
      string i_sPodst_Ch,
      string i_sPodst_W,
      string i_sPodst_Z,
      string i_sInf_o_przekr)
    {
      if (i_sPodst_EmRent == "")
      {
        i_sPodst_EmRent = "0";
      }

      if (!(atof(i_sPodst_EmRent) > 0.0d || atof(i_sPodst_Ch) > 0.0d || atof(i_sPodst_W) > 0.0d))
      {
        return 0;
      }

      if (F_Czy_DRASzS(i_sKod_tyt, i_sPrawo_EmRent, i_sSt_niep, i_sPodst_EmRent, i_sPodst_Ch,
          i_sPodst_W, i_sPodst_Z, i_sInf_o_przekr))
      {
        int miesiac;
        int rok;
        rok = Convert.ToInt16(i_sIdentyfikator_okres.Remove(0, 2));
        miesiac = Convert.ToInt16(i_sIdentyfikator_okres.Remove(2));
        if (rok.Equals(0))
        {
          return 0;
        }
        if (miesiac.Equals(0))
        {
          return 0;
        }

        /* sprawdzenie przedawnienia OWU */
        using (DbCommand dbCommand = Connection.CreateCommand())
        {
          dbCommand.CommandText = "SELECT COUNT(*) FROM UBEZP_30KROTNOSC WHERE " +
            "ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
            " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
            " AND ROK = " + rok.ToString() +
            " AND MIESIAC_PRZEKROCZENIA < " + miesiac.ToString();

          if (Convert.ToInt32(dbCommand.ExecuteScalar()) > 0)
          {

            DateTime dbieżaca;
            dbieżaca = DateTime.Now;

            string sDlaWsteczSlAgencja;
            sDlaWsteczSlAgencja = przekroczeni30WsteczSlownik(dbieżaca);

            int dlaWstecz;
            dlaWstecz = 0;

            int.TryParse(sDlaWsteczSlAgencja, out dlaWstecz);

            DateTime wstecz;
            wstecz = dbieżaca.AddMonths(-dlaWstecz);

            using (DbCommand dbcommand = Connection.CreateCommand())
            {
              // Records inside the look-back window count here, unlike the "<" in XU0049_2.
              dbcommand.CommandText = "SELECT COUNT(*) FROM UBEZP_30KROTNOSC WHERE " +
                "ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                " AND ID_UB_DRAMERO = " + ID_UB_DRAMERO.ToString() +
                " AND ROK = " + rok.ToString() +
                " AND MIESIAC_PRZEKROCZENIA < " + miesiac.ToString() +
                " AND cast ( ( ROK  || substr(0 || MIESIAC_PRZEKROCZENIA,-2)) as integer) >= cast(" + wstecz.ToString("yyyyMM") + " as integer)";

              if (Convert.ToInt32(dbcommand.ExecuteScalar()) > 0)
              {
                if (EXIST(i_sInf_o_przekr))
                {
                  if (long.Parse(i_sPodst_EmRent).Equals(0))
                  {
                    return 0;
                  }
                }
                return 69004904;
              }
            }
          }
        }
      }

      return 0;
    }
    #endregion

    #region Sprawdzanie zakresu deklaracji

    /// <summary>
    /// Fills the declaration-number range for a number from ListaIndeksow.ZakresyNumerowDeklaracji,
    /// taking the first returned row. Both bounds stay 0 when no row is found. oOkres gets the
    /// first ten characters of iTKL, or null when iTKL is null.
    /// </summary>
    private void ZakresPrzedzialuTKL(
            string iTKL,
            int iNrIdent,
            out int oNrOd,
            out int oNrDo,
            out string oOkres)
    {
      try
      {
        oNrOd = 0;
        oNrDo = 0;
        if (iTKL != null)
        {
          // Substring(0, 10) throws for text shorter than ten characters. The callers shown here
          // pass null.
          oOkres = iTKL.Substring(0, 10);
        }
        else
        {
          oOkres = null;
        }

        DataRow[] drZakresNr;
        // The two null arguments ask for ranges by number alone.
        drZakresNr = DaneRegwer.ListaIndeksow.ZakresyNumerowDeklaracji(iNrIdent, null, null);
        if (drZakresNr != null && drZakresNr.Length > 0)
        {
          // The double cast unboxes the value, so the column must hold a boxed Int16. Any other
          // stored type throws InvalidCastException.
          oNrOd = (int)(short)drZakresNr[0]["SZND_ZAKRES_OD"];
          oNrDo = (int)(short)drZakresNr[0]["SZND_ZAKRES_DO"];
        }
      }
      catch (Exception)
      {

        throw;
      }
    }

    /// <summary>
    /// Doubles every single quote so text can sit inside a '...' SQL literal: a'b becomes a''b.
    /// Null is returned as null, and C# concatenation turns it into empty text, so the literal
    /// becomes ''.
    /// </summary>
    private static string TekstSql(string iTekst)
    {
      if (iTekst == null)
      {
        return null;
      }
      return iTekst.Replace("'", "''");
    }

    #endregion

    #region Eksport: Formularz ZUSDRA do wersji 1.43
    /// <summary>
    /// Warns when the replica row of the declaration linked to RegulySkrosneGuidKEDU holds any of
    /// six stored amounts lower than the amount given for it.
    /// </summary>
    public long XU0042_1(
			string i_sIdentyfikator_numer,
			string i_sIdentyfikator_okres,
			string i_sSkladka_emer_PFRON,
			string i_sSkladka_rent_PFRON,
			string i_sSkladka_chor_PFRON,
			string i_sSkladka_wypadk_PFRON,
			string i_sSuma_em_rent_PFRON,
			string i_sSuma_chor_wyp_PFRON	
			)
    {
      //Metryczka: XU0042 (Ostrzezenie) – wzor: XU0042_1

      #region Odczyt stalych/parametrow

      
      if (atol(Daj_PODNR_KOMPLETU()) > 0)
      {
        // Any positive sub-number of the set makes the rule not apply.
        return 0;
      }

      // A number reported as zero by SparawdzZerowoscNumeru skips the rule.
      if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
      {
        return 0;
      }

      if (i_sIdentyfikator_okres == null)
      {
        return 0;
      }

      // Only a period of exactly six characters after trimming is accepted.
      if (i_sIdentyfikator_okres.Trim().Length != 6)
      {
        return 0;
      }

      // Rearranges MMYYYY into YYYY-MM-01: characters 2 to 5 become the year and characters 0 to 1
      // the month.
      i_sIdentyfikator_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

      // This reuses the shared Command object, so its CommandText is replaced here and again
      // before the second query.
      DbCommand dbCommand = Command;
      // The formatted GUID is appended right after '=' with no quotes added, so
      // GuidFormat.ToString must return a complete literal for this connection.
      string GUID = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
      dbCommand.CommandText = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + GUID;
      object oNumerTKL = dbCommand.ExecuteScalar();

      #endregion

      #region Sprawdzenie warunku weryfikacji

      // ExecuteScalar returns null when no declaration has this GUID, and the rule then passes.
      if (oNumerTKL != null)
      {
        string snumerTKL;
        snumerTKL = oNumerTKL.ToString();

        DateTime dta;
        dta = DateTime.MinValue;

        // Only a reformatted period that parses as a date in the current culture goes on to the
        // comparison.
        if (DateTime.TryParse(i_sIdentyfikator_okres, out dta))
        {

          string snrIdent;
          snrIdent = i_sIdentyfikator_numer;

          int _odNr = 0;
          int _doNr = 0;
          int nrIdent;
          nrIdent = 0;
          // A non-numeric number leaves nrIdent at 0.
          int.TryParse(snrIdent, out nrIdent);
          string okresIdent;
          // Passing null for the declaration text means only the number range is looked up.
          ZakresPrzedzialuTKL(null, nrIdent, out _odNr, out _doNr, out okresIdent);


          // The first number of its range is exempt. When no range is found, _odNr is 0, so number
          // 0 is exempt as well.
          if (nrIdent == _odNr)
          {
            return 0;
          }

          // coalesce makes a stored null amount count as 0. The row is returned when any stored
          // amount is below its given counterpart, and the six tests are joined by OR.
          string t_sZapytanie = "SELECT TKL1 FROM " + NazwaTabeliRepliki() + " WHERE " +
                "TKL1='" + TekstSql(snumerTKL) + "' AND ( " +
                "( coalesce(IV_13,0) < coalesce(" + KonwertujKwote(i_sSkladka_emer_PFRON) + ",0) ) " +
                " OR " +
                "(coalesce(IV_14,0) < coalesce(" + KonwertujKwote(i_sSkladka_rent_PFRON) + ",0) ) " +
                " OR " +
                "(coalesce(IV_31,0) < coalesce(" + KonwertujKwote(i_sSkladka_chor_PFRON) + ",0) ) " +
                " OR " +
                "(coalesce(IV_32,0) < coalesce(" + KonwertujKwote(i_sSkladka_wypadk_PFRON) + ",0) ) " +
                " OR " +
                "(coalesce(IV_15,0) < coalesce(" + KonwertujKwote(i_sSuma_em_rent_PFRON) + ",0) ) " +
                " OR " +
                "(coalesce(IV_33,0) < coalesce(" + KonwertujKwote(i_sSuma_chor_wyp_PFRON) + ",0) ) " +
                " )";

          dbCommand.CommandText = t_sZapytanie;
          oNumerTKL = dbCommand.ExecuteScalar();

          // A returned TKL1 means at least one amount fell short.
          if (oNumerTKL != null)
          {
            return 69004201;
          }

        }
      }


      #endregion

      return 0;
    }
    #endregion

    #region Definic: Formularz ZUSDRA do wersji 1.45
    /// <summary>
    /// Fires when any of six stored amounts differs from the amount given for it, but only for
    /// periods before a fixed cut-off. The number and GUID checks match XU0042_1.
    /// </summary>
    public long XU0042_2(
			string i_sIdentyfikator_numer,
      string i_sIdentyfikator_okres,
      string i_sSkladka_emer_PFRON,
      string i_sSkladka_rent_PFRON,
      string i_sSkladka_chor_PFRON,
      string i_sSkladka_wypadk_PFRON,
      string i_sSuma_em_rent_PFRON,
      string i_sSuma_chor_wyp_PFRON	
      )
    {
      //Metryczka: XU0042 (Blad) – wzor: XU0042_2

      #region Odczyt stalych/parametrow

      
      if (atol(Daj_PODNR_KOMPLETU()) > 0)
      {
        return 0;
      }

      if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
      {
        return 0;
      }

      if (i_sIdentyfikator_okres == null)
      {
        return 0;
      }

      if (i_sIdentyfikator_okres.Trim().Length != 6)
      {
        return 0;
      }

      i_sIdentyfikator_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

      DbCommand dbCommand = Command;
      string GUID;
      GUID = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);
      dbCommand.CommandText = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + GUID;
      object oNumerTKL = dbCommand.ExecuteScalar();

      #endregion

      #region Sprawdzenie warunku weryfikacji
      if (oNumerTKL != null)
      {
        string snumerTKL;
        snumerTKL = oNumerTKL.ToString();

        DateTime dta;
        dta = DateTime.MinValue;

        if (DateTime.TryParse(i_sIdentyfikator_okres, out dta))
        {

          // Periods on or after the cut-off date are outside this rule.
          if (dta.CompareTo(new DateTime(2008, 1, 1)) >= 0)
          {
            return 0;
          }

          //Sprawdzenie okresu dla ktorego nie realizowana jest kontrola
          
          string snrIdent;
          snrIdent = i_sIdentyfikator_numer;
          
          int _odNr=0;
          int _doNr = 0; 
          int nrIdent;
          nrIdent = 0;
          int.TryParse(snrIdent, out nrIdent); 
          string okresIdent;
          ZakresPrzedzialuTKL(null,nrIdent, out _odNr, out _doNr, out okresIdent);
          

          if (nrIdent == _odNr)
          {
            return 0;
          }

          // Amounts are compared as quoted literals with "<>". A stored NULL makes its "<>" term
          // unknown in SQL, so that term alone never selects the row.
          string t_sZapytanie = "SELECT TKL1 FROM " + NazwaTabeliRepliki() + " WHERE " +
                "TKL1='" + TekstSql(snumerTKL) + "' AND ( " +
                "IV_13 <> '" + KonwertujKwote(i_sSkladka_emer_PFRON) + "' OR " +
                "IV_14 <> '" + KonwertujKwote(i_sSkladka_rent_PFRON) + "' OR " +
                "IV_31 <> '" + KonwertujKwote(i_sSkladka_chor_PFRON) + "' OR " +
                "IV_32 <> '" + KonwertujKwote(i_sSkladka_wypadk_PFRON) + "' OR " +
                "IV_15 <> '" + KonwertujKwote(i_sSuma_em_rent_PFRON) + "' OR " +
                "IV_33 <> '" + KonwertujKwote(i_sSuma_chor_wyp_PFRON) + "' " +
                ")";

          dbCommand.CommandText = t_sZapytanie;
          oNumerTKL = dbCommand.ExecuteScalar();

          if (oNumerTKL != null)
          {
						return 69004202;
					}

        }
      }
      #endregion

      return 0;
    }
    #endregion

    #region Definic: Formularz ZUSDRA do wersji 1.37

    /// <summary>
    /// Same flow as XU0042_2, but it compares the single amount V_4 with the given amount and uses
    /// a later cut-off date.
    /// </summary>
    public long XU0042_3(
      string i_sIdentyfikator_numer,
      string i_sIdentyfikator_okres,
      string i_sKwota_BP)
    {
      //Metryczka: XU0042 (Blad) – wzor: XU0042_3

      #region Odczyt stalych/parametrow

      
      if (atol(Daj_PODNR_KOMPLETU()) > 0)
      {
        return 0;
      }

      if (SparawdzZerowoscNumeru(i_sIdentyfikator_numer))
      {
        return 0;
      }

      if (i_sIdentyfikator_okres == null)
      {
        return 0;
      }

      if (i_sIdentyfikator_okres.Trim().Length != 6)
      {
        return 0;
      }

      i_sIdentyfikator_okres = i_sIdentyfikator_okres.Substring(2, 4) + "-" + i_sIdentyfikator_okres.Substring(0, 2) + "-01";

      DbCommand dbCommand = Command;
      string GUID;
      GUID = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

      dbCommand.CommandText = "SELECT NUMER FROM TKL WHERE GUIDKEDU=" + GUID;
      object oNumerTKL = dbCommand.ExecuteScalar();

      #endregion

      #region Sprawdzenie warunku weryfikacji
      if (oNumerTKL != null)
      {
        string snumerTKL;
        snumerTKL = oNumerTKL.ToString();

        DateTime dta;
        dta = DateTime.MinValue;

        if (DateTime.TryParse(i_sIdentyfikator_okres, out dta))
        {

          // Periods on or after this cut-off are skipped before any range or replica lookup.
          if (dta.CompareTo(new DateTime(2009, 8, 1)) >= 0)
          {
            return 0;
          }

          //Sprawdzenie okresu dla ktorego nie realizowana jest kontrola
          
          string snrIdent;
          snrIdent = i_sIdentyfikator_numer;

          int _odNr = 0;
          int _doNr = 0;
          int nrIdent;
          nrIdent = 0;
          int.TryParse(snrIdent, out nrIdent);
          string okresIdent;
          ZakresPrzedzialuTKL(null, nrIdent, out _odNr, out _doNr, out okresIdent);
          

          if (nrIdent == _odNr)
          {
            return 0;
          }

          // The row is selected only when the stored V_4 differs from the converted amount. A NULL
          // V_4 does not match.
          string t_sZapytanie = "SELECT TKL1 FROM " + NazwaTabeliRepliki() + " WHERE " +
                "TKL1='" + TekstSql(snumerTKL) + "' AND ( " +
                "V_4 <> '" + KonwertujKwote(i_sKwota_BP) + "' " +
                ")";

          dbCommand.CommandText = t_sZapytanie;
          oNumerTKL = dbCommand.ExecuteScalar();

          if (oNumerTKL != null)
          {
            // The code is returned only when the replica query found a differing row.
            return 69004203;
          }

        }
      }


      #endregion

      return 0;
    }

    #endregion

    #endregion //Reguly weryfikacyjne
  }
}
