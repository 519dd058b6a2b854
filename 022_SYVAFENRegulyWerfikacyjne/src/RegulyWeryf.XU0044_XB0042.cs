/*
 * Validation rules that each return 0 when a check passes or cannot be made, and a fixed non-zero
 * rule code when it fails. The XU0044 rules parse an amount and a period identifier, then walk
 * three dictionaries through SlownikiXml: slU_Podstawy, then slU_RodzajParametru, then
 * slU_ParametryWar. That walk yields a percentage and a base value, from which a limit is derived
 * and compared with the amount. The GP0001 and XB rules read payer rows over this.Connection,
 * keyed by the shared ID_PL_DRAMERO, and test payer type or feature codes against the inputs, with
 * XB0040 also consulting slU_KodWystDok. ID_PL_DRAMERO, and for XU0044 also ID_UB_DRAMERO, must be
 * set on the instance first; a zero makes most rules return 0 at once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Data.Common;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;






namespace SYVAFEN.Reguly_Werfikacyjne
{ 
  public partial class RegulyWeryf : IRegulyWeryf   
  {

    //*********************************************************

    public long XU0044_1(string i_sIdentyfikator_okres, string i_sKod_tytulu, string i_sPodstawa_wymiaru_skladki)
    {
      // Any argument for which POMINSPACJE yields 0 makes the rule pass with 0, so blank input is
      // never reported by this rule.
      if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tytulu) == 0 || POMINSPACJE(i_sPodstawa_wymiaru_skladki) == 0)
        return 0L;

      double Podstawa = atof(i_sPodstawa_wymiaru_skladki);
      // A non-positive amount, including one that atof turns into 0, is not checked.
      if (Podstawa <= 0)
        return 0L;     

      // Both identifiers are passed to f_Ubezpieczony_nDniPodleganiaWOkresie below; a zero in
      // either means the rule cannot be evaluated, and it passes.
      if (ID_UB_DRAMERO == 0 || ID_PL_DRAMERO == 0)
        return 0L; //coś jest nie tak              

      DateTime datPoczOkresu = default(DateTime), datKonOkresu = default(DateTime);
      // The period identifier must yield both a start and an end date; the end date also supplies
      // the divisor maxDni further down.
      if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref datPoczOkresu, ref datKonOkresu))
        return 0L; //coś jest nie tak

      string sDatOd, sDatDo;
      // Both dates are kept as yyyy-MM-dd strings, the form used for every date condition in the
      // dictionary lookups.
      sDatOd = datPoczOkresu.ToString("yyyy-MM-dd");
      sDatDo = datKonOkresu.ToString("yyyy-MM-dd");

      List<SlownikiXml_ns.cWarunek> warunki = new List<SlownikiXml_ns.cWarunek>();

      // First lookup: the slU_Podstawy row whose EMRE_RODZAJ is MIN and KODTYTUB matches the title
      // code, with OKRES_OD compared against the period start and OKRES_DO against the period end.
      warunki.Add(new SlownikiXml_ns.cWarunek("EMRE_RODZAJ", SlownikiXml_ns.eOperator.rowny, "MIN"));
      warunki.Add(new SlownikiXml_ns.cWarunek("KODTYTUB", SlownikiXml_ns.eOperator.rowny, i_sKod_tytulu));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatOd));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatDo));

      XmlNode xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_Podstawy", warunki);
      if (xmlWiersz == null)
        return 0L; //podając parametry ustawiamy, że chodzi o emerytalne i minimalną składkę

      string nazwaKolumny, sOgraniczenie;
      // DajNazweKolumny resolves the attribute under which a logical column is stored on the row
      // node; the limit name read here becomes the key into slU_RodzajParametru.
      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_OGRANICZ");
      sOgraniczenie = xmlWiersz.Attributes[nazwaKolumny].Value;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_WYSOKOSC");
      // This percentage later scales the base value.
      double procentSkladki = atof(xmlWiersz.Attributes[nazwaKolumny].Value);

      warunki.Clear();
      // Second lookup: turns the limit name into a parameter code.
      warunki.Add(new SlownikiXml_ns.cWarunek("SRP_NAZWAPARAM", SlownikiXml_ns.eOperator.rowny, sOgraniczenie));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_RodzajParametru", warunki);

      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
      string kodParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      warunki.Clear();
      // Third lookup: the value row for that code, with validity start compared against the period
      // end and validity end against the period start. This pairing is the reverse of the
      // slU_Podstawy conditions above.
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_KODPARAM", SlownikiXml_ns.eOperator.rowny, kodParam));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatDo));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatOd));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", warunki);
      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C");
      string sWartoscParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      // The SPA_WARTOSC_PAR_C value is the base from which the limit is derived.
      double valBazowaWaloryzacji = atof(sWartoscParam);

      // Counts the days in the period for this payer, insured person and title code; -1 is treated
      // as a failed count and the rule passes.
      int ileDni = f_Ubezpieczony_nDniPodleganiaWOkresie(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tytulu, "", "", i_sIdentyfikator_okres, "");
      if (ileDni == -1)
        return 0L; //coś jest nie tak

      int maxDni;
      // The day-of-month of the period end is the divisor, so a period ending on 30 June gives 30.
      maxDni = datKonOkresu.Day;

      // The amount arrives in hundredths, so "150000" becomes 1500.00.
      Podstawa = Podstawa / 100;
      // The limit is prorated by days. With base value 4000, percentage 60, 15 days and maxDni 30,
      // it is 4000*60*15/(100*30) = 1200, so 1500 passes and 1100 fails.
      valBazowaWaloryzacji = valBazowaWaloryzacji * procentSkladki * ileDni / (100 * maxDni);

      // Only an amount strictly below the limit fails; an amount equal to it passes.
      if (Podstawa < valBazowaWaloryzacji)
      {
        return 69004401L;
      }

      return 0L;
    }


    //*********************************************************
    public long XU0044_2(string i_sIdentyfikator_okres, string i_sKod_tytulu, string i_sPodstawa_wymiaru_skladki)
    {
      // Same input guards, period parsing and three-step dictionary walk as XU0044_1, except that
      // the slU_Podstawy row must also have EMRE_OGRANICZ equal to MIN_PODSTAWA_30.
      if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tytulu) == 0 || POMINSPACJE(i_sPodstawa_wymiaru_skladki) == 0)
        return 0L;

      double Podstawa = atof(i_sPodstawa_wymiaru_skladki);
      if (Podstawa <= 0)
        return 0L;

      if (ID_UB_DRAMERO == 0 || ID_PL_DRAMERO == 0)
        return 0L; //coś jest nie tak              

      DateTime datPoczOkresu = default(DateTime), datKonOkresu = default(DateTime);
      if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref datPoczOkresu, ref datKonOkresu))
        return 0L; //coś jest nie tak

      string sDatOd, sDatDo;
      sDatOd = datPoczOkresu.ToString("yyyy-MM-dd");
      sDatDo = datKonOkresu.ToString("yyyy-MM-dd");

      List<SlownikiXml_ns.cWarunek> warunki = new List<SlownikiXml_ns.cWarunek>();

      warunki.Add(new SlownikiXml_ns.cWarunek("EMRE_RODZAJ", SlownikiXml_ns.eOperator.rowny, "MIN"));
      warunki.Add(new SlownikiXml_ns.cWarunek("EMRE_OGRANICZ", SlownikiXml_ns.eOperator.rowny, "MIN_PODSTAWA_30"));
      warunki.Add(new SlownikiXml_ns.cWarunek("KODTYTUB", SlownikiXml_ns.eOperator.rowny, i_sKod_tytulu));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatOd));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatDo));

      XmlNode xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_Podstawy", warunki);
      if (xmlWiersz == null)
        return 0L; //podając parametry ustawiamy, że chodzi o emerytalne i minimalną składkę

      string nazwaKolumny, sOgraniczenie;
      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_OGRANICZ");
      sOgraniczenie = xmlWiersz.Attributes[nazwaKolumny].Value;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "EMRE_WYSOKOSC");
      double procentSkladki = atof(xmlWiersz.Attributes[nazwaKolumny].Value);
            

      warunki.Clear();
      warunki.Add(new SlownikiXml_ns.cWarunek("SRP_NAZWAPARAM", SlownikiXml_ns.eOperator.rowny, sOgraniczenie));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_RodzajParametru", warunki);

      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
      string kodParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      warunki.Clear();
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_KODPARAM", SlownikiXml_ns.eOperator.rowny, kodParam));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatDo));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatOd));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", warunki);
      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C");
      string sWartoscParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      // Here the base value itself is the limit, with no percentage or day proration applied.
      double valBazowaWaloryzacji = atof(sWartoscParam);


      using (DbCommand cmd = this.Connection.CreateCommand())
      {
        // Selects the payer's PLATN_OBOWOPLSKL rows whose DATAOD is not after the period end, and
        // whose DATADO is not before the period start or is NULL. The comparisons are against the
        // yyyy-MM-dd strings.
        cmd.CommandText = @"SELECT DATAOD, DATADO FROM PLATN_OBOWOPLSKL WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString()
                        + @" AND DATAOD <= '" + sDatDo + @"' AND (DATADO >= '" + sDatOd + "' OR DATADO IS NULL)";
        
        // The reader is outside the using, which disposes only the command, so it is closed
        // explicitly before the amount is compared.
        DbDataReader rd = cmd.ExecuteReader();
        bool hasData = false;
        if (rd.HasRows)
        {
          // Only the first returned row is read.
          rd.Read();
            
          string dataOd = rd["DATAOD"].ToString();
          // The first ten characters of DATAOD's text are parsed as yyyy-MM-dd, so that text must
          // begin with the date in this layout.
          string sdata = dataOd.Substring(0, 10);
          DateTime sd, sd2;
          DateTime.TryParseExact(sdata, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out sd);
          // Moves 24 months past that start and encodes it as Year*100+Month. For example, a
          // DATAOD of 2021-03-15 gives 202303, and hasData is true only when
          // sl_PrzeksztalcDate_MMRRRR of the period identifier is greater than that.
          sd2 = sd.AddMonths(24);
          hasData = (sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_okres) > sd2.Year * 100 + sd2.Month);
        }
        rd.Close();
        
        // Same hundredths scaling as XU0044_1.
        Podstawa = Podstawa / 100;
        
        // Unlike XU0044_1, an amount equal to the limit also fails, but only when the two-year
        // condition holds. With no overlapping row, hasData stays false and the rule passes.
        if (Podstawa <= valBazowaWaloryzacji)
        {
          if (hasData)           
            return 69004402;
        }
        
        return 0L;
      }
    }


    //*********************************************************

    public long XU0044_3(string i_sIdentyfikator_okres, string i_sKod_tytulu, string i_sPodstawa_wymiaru_skladki)
    {
      // Same flow and prorated limit as XU0044_1, but the slU_Podstawy row, limit name and
      // percentage come from the CH_RODZAJ, CH_OGRANICZ and CH_WYSOKOSC columns.
      if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tytulu) == 0 || POMINSPACJE(i_sPodstawa_wymiaru_skladki) == 0)
        return 0L;


      double Podstawa = atof(i_sPodstawa_wymiaru_skladki);
      if (Podstawa <= 0)
        return 0L;

      if (ID_UB_DRAMERO == 0 || ID_PL_DRAMERO == 0)
        return 0L; //coś jest nie tak              

      DateTime datPoczOkresu = default(DateTime), datKonOkresu = default(DateTime);
      if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref datPoczOkresu, ref datKonOkresu))
        return 0L; //coś jest nie tak

      string sDatOd, sDatDo;
      sDatOd = datPoczOkresu.ToString("yyyy-MM-dd");
      sDatDo = datKonOkresu.ToString("yyyy-MM-dd");

      List<SlownikiXml_ns.cWarunek> warunki = new List<SlownikiXml_ns.cWarunek>();

      warunki.Add(new SlownikiXml_ns.cWarunek("CH_RODZAJ", SlownikiXml_ns.eOperator.rowny, "MIN"));
      warunki.Add(new SlownikiXml_ns.cWarunek("KODTYTUB", SlownikiXml_ns.eOperator.rowny, i_sKod_tytulu));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatOd));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatDo));

      XmlNode xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_Podstawy", warunki);
      if (xmlWiersz == null)
        return 0L;

      string nazwaKolumny, sOgraniczenie;
      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_OGRANICZ");
      sOgraniczenie = xmlWiersz.Attributes[nazwaKolumny].Value;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "CH_WYSOKOSC");
      double procentSkladki = atof(xmlWiersz.Attributes[nazwaKolumny].Value);

      warunki.Clear();
      warunki.Add(new SlownikiXml_ns.cWarunek("SRP_NAZWAPARAM", SlownikiXml_ns.eOperator.rowny, sOgraniczenie));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_RodzajParametru", warunki);

      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
      string kodParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      warunki.Clear();
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_KODPARAM", SlownikiXml_ns.eOperator.rowny, kodParam));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatDo));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatOd));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", warunki);

      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C");
      string sWartoscParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      double valBazowaWaloryzacji = atof(sWartoscParam);

      int ileDni = f_Ubezpieczony_nDniPodleganiaWOkresie(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tytulu, "", "", i_sIdentyfikator_okres, "");
      if (ileDni == -1)
        return 0L; //coś jest nie tak

      int maxDni;
      maxDni = datKonOkresu.Day;

      Podstawa = Podstawa / 100;
      // The limit is the base value × percentage × days ÷ (100 × day-of-month of the period end);
      // an amount strictly below it fails.
      valBazowaWaloryzacji = valBazowaWaloryzacji * procentSkladki * ileDni / (100 * maxDni);

      if (Podstawa < valBazowaWaloryzacji)
      {
        return 69004403;
      }

        return 0L;
      }

    //*********************************************************

    public long XU0044_4(string i_sIdentyfikator_okres, string i_sKod_tytulu, string i_sPodstawa_wymiaru_skladki)
    {
      // Identical to XU0044_3 except that the WY_ columns of slU_Podstawy select the row, the
      // limit name and the percentage.
      if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tytulu) == 0 || POMINSPACJE(i_sPodstawa_wymiaru_skladki) == 0)
        return 0L;


      double Podstawa = atof(i_sPodstawa_wymiaru_skladki);
      if (Podstawa <= 0)
        return 0L;

      if (ID_UB_DRAMERO == 0 || ID_PL_DRAMERO == 0)
        return 0L; //coś jest nie tak              

      DateTime datPoczOkresu = default(DateTime), datKonOkresu = default(DateTime);
      if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref datPoczOkresu, ref datKonOkresu))
        return 0L; //coś jest nie tak

      string sDatOd, sDatDo;
      sDatOd = datPoczOkresu.ToString("yyyy-MM-dd");
      sDatDo = datKonOkresu.ToString("yyyy-MM-dd");

      List<SlownikiXml_ns.cWarunek> warunki = new List<SlownikiXml_ns.cWarunek>();

      warunki.Add(new SlownikiXml_ns.cWarunek("WY_RODZAJ", SlownikiXml_ns.eOperator.rowny, "MIN"));
      warunki.Add(new SlownikiXml_ns.cWarunek("KODTYTUB", SlownikiXml_ns.eOperator.rowny, i_sKod_tytulu));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatOd));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatDo));

      XmlNode xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_Podstawy", warunki);
      if (xmlWiersz == null)
        return 0L;

      string nazwaKolumny, sOgraniczenie;
      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_OGRANICZ");
      sOgraniczenie = xmlWiersz.Attributes[nazwaKolumny].Value;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "WY_WYSOKOSC");
      double procentSkladki = atof(xmlWiersz.Attributes[nazwaKolumny].Value);

      warunki.Clear();
      warunki.Add(new SlownikiXml_ns.cWarunek("SRP_NAZWAPARAM", SlownikiXml_ns.eOperator.rowny, sOgraniczenie));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_RodzajParametru", warunki);

      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
      string kodParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      warunki.Clear();
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_KODPARAM", SlownikiXml_ns.eOperator.rowny, kodParam));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatDo));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatOd));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", warunki);
      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C");
      string sWartoscParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      double valBazowaWaloryzacji = atof(sWartoscParam);

      int ileDni = f_Ubezpieczony_nDniPodleganiaWOkresie(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tytulu, "", "", i_sIdentyfikator_okres, "");
      if (ileDni == -1)
        return 0L; //coś jest nie tak

      int maxDni;
      maxDni = datKonOkresu.Day;

      Podstawa = Podstawa / 100;
      // Same proration as XU0044_1: for example, 4000*60*15/(100*30) = 1200.
      valBazowaWaloryzacji = valBazowaWaloryzacji * procentSkladki * ileDni / (100 * maxDni);

      if (Podstawa < valBazowaWaloryzacji)
      {
        return 69004404;
      }

      return 0L;
    }

    //*********************************************************
    public long XU0044_5(string i_sIdentyfikator_okres, string i_sKod_tytulu, string i_sPodstawa_wymiaru_skladki)
    {
      // Identical to XU0044_3 except that the ZD_ columns of slU_Podstawy select the row, the
      // limit name and the percentage.
      if (POMINSPACJE(i_sIdentyfikator_okres) == 0 || POMINSPACJE(i_sKod_tytulu) == 0 || POMINSPACJE(i_sPodstawa_wymiaru_skladki) == 0)
        return 0L;


      double Podstawa = atof(i_sPodstawa_wymiaru_skladki);
      if (Podstawa <= 0)
        return 0L;

      if (ID_UB_DRAMERO == 0 || ID_PL_DRAMERO == 0)
        return 0L; //coś jest nie tak              

      DateTime datPoczOkresu = default(DateTime), datKonOkresu = default(DateTime);
      if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref datPoczOkresu, ref datKonOkresu))
        return 0L; //coś jest nie tak

      string sDatOd, sDatDo;
      sDatOd = datPoczOkresu.ToString("yyyy-MM-dd");
      sDatDo = datKonOkresu.ToString("yyyy-MM-dd");

      List<SlownikiXml_ns.cWarunek> warunki = new List<SlownikiXml_ns.cWarunek>();

      warunki.Add(new SlownikiXml_ns.cWarunek("ZD_RODZAJ", SlownikiXml_ns.eOperator.rowny, "MIN"));
      warunki.Add(new SlownikiXml_ns.cWarunek("KODTYTUB", SlownikiXml_ns.eOperator.rowny, i_sKod_tytulu));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatOd));
      warunki.Add(new SlownikiXml_ns.cWarunek("OKRES_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatDo));

      XmlNode xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_Podstawy", warunki);
      if (xmlWiersz == null)
        return 0L;

      string nazwaKolumny, sOgraniczenie;
      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_OGRANICZ");
      sOgraniczenie = xmlWiersz.Attributes[nazwaKolumny].Value;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_Podstawy", "ZD_WYSOKOSC");
      double procentSkladki = atof(xmlWiersz.Attributes[nazwaKolumny].Value);

      warunki.Clear();
      warunki.Add(new SlownikiXml_ns.cWarunek("SRP_NAZWAPARAM", SlownikiXml_ns.eOperator.rowny, sOgraniczenie));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_RodzajParametru", warunki);

      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_RodzajParametru", "SRP_KODPARAM");
      string kodParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      warunki.Clear();
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_KODPARAM", SlownikiXml_ns.eOperator.rowny, kodParam));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_OD", SlownikiXml_ns.eOperator.mniejszy_rowny, sDatDo));
      warunki.Add(new SlownikiXml_ns.cWarunek("SPA_DATA_WAZN_DO", SlownikiXml_ns.eOperator.wiekszy_rowny_data, sDatOd));
      xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_ParametryWar", warunki);
      if (xmlWiersz == null)
        return 0L;

      nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_ParametryWar", "SPA_WARTOSC_PAR_C");
      string sWartoscParam = xmlWiersz.Attributes[nazwaKolumny].Value;
      double valBazowaWaloryzacji = atof(sWartoscParam);

      int ileDni = f_Ubezpieczony_nDniPodleganiaWOkresie(ID_PL_DRAMERO, ID_UB_DRAMERO, i_sKod_tytulu, "", "", i_sIdentyfikator_okres, "");
      if (ileDni == -1)
        return 0L; //coś jest nie tak

      int maxDni;
      maxDni = datKonOkresu.Day;

      Podstawa = Podstawa / 100;
      // Same proration as XU0044_1; an amount equal to the limit passes.
      valBazowaWaloryzacji = valBazowaWaloryzacji * procentSkladki * ileDni / (100 * maxDni);

      if (Podstawa < valBazowaWaloryzacji)
      {
        return 69004405;
      }

      return 0L;

    }



    //*********************************************************
    public long GP0001_4(string i_sWyrejestrowanie_Platnika, string i_sKod_przyczyny_wyrejestrowania)
    {
      // Reads the payer's PLATN_IDENT row; only the first row is examined, and a payer with no row
      // passes.
      using (DbCommand cmd = this.Connection.CreateCommand())
      {
        cmd.CommandText = @"SELECT ID, ID_PL_DRAMERO, TYP_PLATNIKA  FROM PLATN_IDENT WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
        DbDataReader rd = cmd.ExecuteReader();
        if (rd.HasRows)
        {
          rd.Read();          
          string sTypPlatnika = "";
          // A database NULL comes back as DBNull rather than null, and its ToString is empty, so
          // such a payer gets an empty type and cannot match F.
          object oTypPlatnika = rd["TYP_PLATNIKA"];

          if (oTypPlatnika != null)
            sTypPlatnika = rd["TYP_PLATNIKA"].ToString();

          // Because | binds tighter than &&, this reads: reason code not blank, payer type F, and
          // reason code one of 111, 210 or 211. The | operator evaluates all three Equals calls.
          if (POMINSPACJE(i_sKod_przyczyny_wyrejestrowania) > 0 && sTypPlatnika.Equals("F") && i_sKod_przyczyny_wyrejestrowania.Equals("111") | i_sKod_przyczyny_wyrejestrowania.Equals("210") | i_sKod_przyczyny_wyrejestrowania.Equals("211"))
          {
            // The using disposes only the command, so every exit path closes the reader itself;
            // any new return must do the same.
            rd.Close();
            return 62000104;
          }
        }
        rd.Close();
      }

      return 0;
    }

    //*********************************************************
    public long GP0001_5(string i_sZgloszenie_zmiany)
    {
      // There is no zero check on ID_PL_DRAMERO here; a payer with no PLATN_IDENT row passes.
      using (DbCommand cmd = this.Connection.CreateCommand())
      {
        cmd.CommandText = @"SELECT ID, ID_PL_DRAMERO, TYP_PLATNIKA FROM PLATN_IDENT WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
        DbDataReader rd = cmd.ExecuteReader();
        if (rd.HasRows)
        {
          rd.Read();
          string sTypPlatnika = rd["TYP_PLATNIKA"].ToString();

          // Fails only when the change flag is exactly "1" and the first row's payer type is F.
          if (i_sZgloszenie_zmiany.Equals("1") && sTypPlatnika.Equals("F"))
          {
            rd.Close();
            return 62000105;
          }
        }
        rd.Close();
      }

      return 0;

    }

    //*********************************************************


    public long XB0040_1(string i_sKod_tytulu_ubezpieczenia
                        , string i_sData_powstania_obowiazku___spol
                        , string i_sData_od__emerytalne_
                        , string i_sData_od__rentowe_
                        , string i_sData_od__chorobowe_
                        , string i_sData_od__zdrowotne_
                        , string i_sData_powstania_obowiazku___zdrow
                        )
    {
      // Without a payer id the rule passes.
      if (ID_PL_DRAMERO == 0)
        return 0L;

      List<SlownikiXml_ns.cWarunek> warunki = new List<SlownikiXml_ns.cWarunek>();

      using (DbCommand cmd = this.Connection.CreateCommand())
      {
        // Every PLATNIK_DRAMERO row of the payer is visited and rows with feature Z are skipped.
        // The first qualifying row that finds a late date ends the rule.
        cmd.CommandText = @"SELECT ID, CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
        DbDataReader rd = cmd.ExecuteReader();
        if (rd.HasRows)
        {
          while (rd.Read())
          {
            string sCechaPlatnika = rd["CECHA_PLATNIKA"].ToString();

            if (!sCechaPlatnika.Equals("Z"))
            {
              warunki.Add(new SlownikiXml_ns.cWarunek("KOD_TYT_UBEZ", SlownikiXml_ns.eOperator.rowny, i_sKod_tytulu_ubezpieczenia));
              // slU_KodWystDok is looked up by insurance title code; when no row matches, this
              // payer row raises nothing.
              XmlNode xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_KodWystDok", warunki);

              if (xmlWiersz != null)
              {
                string nazwaKolumny, DataOd, DataDo;
                nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_KodWystDok", "DATA_OD");
                DataOd = xmlWiersz.Attributes[nazwaKolumny].Value;
                nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_KodWystDok", "DATA_DO");
                DataDo = xmlWiersz.Attributes[nazwaKolumny].Value;

                DateTime sd;
                // Only DATA_DO takes part in the comparison. If it does not parse, sd keeps
                // DateTime.MinValue and sd2 becomes 10101.
                DateTime.TryParseExact(DataDo, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out sd); //data tylko łatwiejsza do manipulacji
                // Packs the end date as yyyymmdd, so 2018-12-31 becomes 20181231, for comparison
                // with the atod values of the input dates.
                int sd2 = sd.Year * 10000 + sd.Month * 100 + sd.Day;

                //op: sprawdzenia odbywają się tylko na podstawie daty końcowej okresu

                if ((POMINSPACJE(i_sData_powstania_obowiazku___spol) != 0 && atod(i_sData_powstania_obowiazku___spol) > sd2)
                  || (POMINSPACJE(i_sData_od__emerytalne_) != 0 && atod(i_sData_od__emerytalne_) > sd2)
                  || (POMINSPACJE(i_sData_od__rentowe_) != 0 && atod(i_sData_od__rentowe_) > sd2)
                  || (POMINSPACJE(i_sData_od__chorobowe_) != 0 && atod(i_sData_od__chorobowe_) > sd2)
                  || (POMINSPACJE(i_sData_od__zdrowotne_) != 0 && atod(i_sData_od__zdrowotne_) > sd2)
                  || (POMINSPACJE(i_sData_powstania_obowiazku___zdrow) != 0 && atod(i_sData_powstania_obowiazku___zdrow) > sd2))
                {
                  // Any non-blank input date whose atod value exceeds sd2 fails the rule; for
                  // example, 20190101 against 20181231. Blank dates are ignored.
                  rd.Close();
                  return 63004001;
                }
              }
            }
          }
        }
        rd.Close();
      }
      return 0;

      
    }

    //*********************************************************


    public long XB0040_2(string i_sKod_tytulu_ubezpieczenia
                        , string i_sData_powstania_obowiazku___zdrow
                        , string i_sData_od__zdrowotne_
                        )
    {
      // Same check as XB0040_1 but limited to the two dates passed here. Only the first
      // PLATNIK_DRAMERO row is examined, not every row.
      if (ID_PL_DRAMERO == 0)
        return 0L;

      List<SlownikiXml_ns.cWarunek> warunki = new List<SlownikiXml_ns.cWarunek>();

      using (DbCommand cmd = this.Connection.CreateCommand())
      {
        cmd.CommandText = @"SELECT ID, CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
        DbDataReader rd = cmd.ExecuteReader();
        if (rd.HasRows)
        {
          rd.Read();
          string sCechaPlatnika = rd["CECHA_PLATNIKA"].ToString();

          if (!sCechaPlatnika.Equals("Z"))
          {
            warunki.Add(new SlownikiXml_ns.cWarunek("KOD_TYT_UBEZ", SlownikiXml_ns.eOperator.rowny, i_sKod_tytulu_ubezpieczenia));
            XmlNode xmlWiersz = SlownikiXml_ns.SlownikiXml.DajWierszW("slU_KodWystDok", warunki);

            if (xmlWiersz != null)
            {
              string nazwaKolumny, DataOd, DataDo;
              nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_KodWystDok", "DATA_OD");
              DataOd = xmlWiersz.Attributes[nazwaKolumny].Value;
              nazwaKolumny = SlownikiXml_ns.SlownikiXml.DajNazweKolumny("slU_KodWystDok", "DATA_DO");
              DataDo = xmlWiersz.Attributes[nazwaKolumny].Value;

              DateTime sd;
              DateTime.TryParseExact(DataDo, "yyyy-MM-dd", this.culture, DateTimeStyles.None, out sd); //data tylko łatwiejsza do manipulacji
              // Packs DATA_DO as yyyymmdd, so 2018-12-31 becomes 20181231.
              int sd2 = sd.Year * 10000 + sd.Month * 100 + sd.Day;

              //op: sprawdzenia odbywają się tylko na podstawie daty końcowej okresu

              if ((POMINSPACJE(i_sData_powstania_obowiazku___zdrow) != 0 && atod(i_sData_powstania_obowiazku___zdrow) > sd2)
                || (POMINSPACJE(i_sData_od__zdrowotne_) != 0 && atod(i_sData_od__zdrowotne_) > sd2))
              {
                // The reader is closed before this early return because the using covers only the
                // command.
                rd.Close();
                return 63004002;
              }
            }
          }
        }
        rd.Close();
      }
      return 0L;
    }

    //*********************************************************

    public long XB0042_1(string i_sKod_tytulu)
    {
      // Without a payer id the rule passes.
      if (ID_PL_DRAMERO == 0)
        return 0L;

      using (DbCommand cmd = this.Connection.CreateCommand())
      {
        cmd.CommandText = @"SELECT ID, CECHA_PLATNIKA FROM PLATNIK_DRAMERO WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
        DbDataReader rd = cmd.ExecuteReader();
        if (rd.HasRows)
        {
          // Each payer row is checked in turn; the first row whose feature is not Z fails the rule
          // when the title code is 1298 or 1299.
          while (rd.Read())
          {
            string sCechaPlatnika = rd["CECHA_PLATNIKA"].ToString();            

            // Because | binds tighter than &&, the title code test is grouped, and Z rows never
            // fail whatever the code.
            if (!sCechaPlatnika.Equals("Z") && i_sKod_tytulu.Equals("1298") | i_sKod_tytulu.Equals("1299"))
            {
              // The reader is closed before returning, as the using disposes only the command.
              rd.Close();
              return 63004201;
            }
          }
        }
        rd.Close();
      }
      return 0L;
    }
  }
 }
