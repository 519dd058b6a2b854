/*
 * Cross-document verification rules for one KEDU package. Each rule builds SQL that joins a
 * document table to DOKUMENT and KEDU, filtered by a single KEDU guid formatted for the current
 * connection. It then checks the returned rows and writes an error through the insert or
 * f_bZapiszBlad helpers. XF0057_2 loads everything into a DataTable and judges the DRA rows as a
 * set. The other four rules stream rows with a DbDataReader on one command while their helpers run
 * on the other commands passed in, and those four always return true.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Xml;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.NARZEDZIA;
using SlownikiXml_ns;


//----------------------------------------------------------------------
namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf : IRegulyWeryf
    {
        #region XF0057_2 - OKRESL dat wszystkich drugacj (bez pustych)

        
        /// <summary>
        /// Uses RegulySkrosneGuidKEDU and Connection from the instance, while command serves only
        /// the two error inserts. Returns true when the DRA rows are consistent; when they are not,
        /// returns the result of the inserts, which is false if either insert fails.
        /// </summary>
        public bool XF0057_2(DbCommand command, string sKlasaBledu)
        {
            string sSQL;
            bool bResult = false;

            string sGuidKEDU = GuidFormat.ToString(this.RegulySkrosneGuidKEDU, Connection);

            // The two halves of the UNION ALL split the DRA rows of the KEDU into those with at
            // least one X_1 field set and those with all three null, so together they return every
            // DRA row. The Num and Okr aliases are the column names used by the DataTable code
            // below.
            sSQL = " SELECT A.I_2_1 AS Num, A.I_2_2 AS Okr, 'DRA' AS Dok "
                        + " ,A.X_1_1 , A.X_1_2 , A.X_1_3 " 
                        + " FROM ZUSDRA A,DOKUMENT B,KEDU C"
                        + " WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT"
                        + " AND C.GUIDKEDU=" + sGuidKEDU 
                        + " AND (A.X_1_1 is NOT NULL OR A.X_1_2 is NOT NULL OR A.X_1_3 IS NOT NULL) " 
                        + " UNION ALL SELECT A.I_2_1 AS Num, A.I_2_2 AS Okr, 'DRA' AS Dok"
                        + ",A.X_1_1 , A.X_1_2 , A.X_1_3" 
                        + " FROM ZUSDRA A,DOKUMENT B,KEDU C"
                        + " WHERE C.GUIDKEDU=B.GUIDKEDU AND B.GUIDDOKUMENT=A.GUIDDOKUMENT"
                        + " AND C.GUIDKEDU=" + sGuidKEDU 
                        + " AND A.X_1_1 is NULL AND A.X_1_2 is NULL AND A.X_1_3 IS NULL ";

            System.Data.DataTable dt = new System.Data.DataTable();

            DbDataAdapter da = this.RegulySkrosneBazyObj.CreateDataAdapter(sSQL, Connection); 

            // The using block disposes the adapter once Fill has copied the rows into dt.
            using (da) { da.Fill(dt); }

            System.Data.DataRow[] drPierwszeWiersze = dt.Select(" (X_1_1 is NOT NULL OR X_1_2 is NOT NULL OR X_1_3 IS NOT NULL) ");
            // If no DRA row has any X_1 field set, the rule does not apply and returns true
            // without writing anything.
            if (drPierwszeWiersze.Length == 0)
            { return true; }

            System.Data.DataRow[] drInneWiersze = dt.Select(" X_1_1 is NULL AND X_1_2 is NULL AND X_1_3 IS NULL  ");
            // Reaching here means at least one row has an X_1 value, so any all-null row makes the
            // set mixed, and that is an error.
            if (drInneWiersze.Length > 0)
            { 
                //some rows have the X_1 fields filled in, others do not
                bResult = true;
            }
            else 
            {
                // ToTable(true, ...) keeps the distinct Okr values. For example, two rows with
                // different Okr give two rows here, and that is an error.
                System.Data.DataTable dtOkresy = dt.DefaultView.ToTable(true, new string[] { "Okr" });

                if (dtOkresy.Rows.Count > 1)
                {
                    //different periods present amongst the rows
                    bResult = true;
                }
                else
                {
                    // Both columns are added without a type, so they hold strings and start as
                    // DBNull in every row.
                    dt.Columns.Add("OSTATNI");
                    dt.Columns.Add("NRZAKRESU");

                    //test whether each row fits into the period it is on			

                    string strDataOkresuPierwszegoWiersza
                        = DateTime.Parse(dt.Rows[0]["Okr"].ToString()).ToString("yyyy-MM-dd");
                    // The date is the first row's Okr as yyyy-MM-dd. It stands for every row,
                    // because only a single distinct Okr reaches this branch.
                    sl_DajZakresyWiersze("", "", "", "", strDataOkresuPierwszegoWiersza,
                                           strDataOkresuPierwszegoWiersza);

                    string contUkZRP_ = "";

                    foreach (DataRow dr1 in dt.Rows)
                    {
                        ReadOnlyCollection<XmlNode> dataRows;
                        // Looks up the ranges whose left and right bound codes are both the row's
                        // Num, valid at the period date.
                        dataRows = sl_DajZakresyWiersze("",
                            dr1["Num"].ToString(),  //NumerZakresu Lewej Granicy Zakresu, 
                            dr1["Num"].ToString(), //NumerZakresu Prawej Granicy Zakresu, 
                            "",
                            strDataOkresuPierwszegoWiersza,  //Data dla Numeru Lewej Granicy Zakresu, 
                            strDataOkresuPierwszegoWiersza); //Data dla Numeru Prawej Granicy Zakresu);

                        

                        foreach (XmlNode rowZakres in dataRows)
                        {
                            //najmniejszy kod konca zakresu dla danego wiersza
                            contUkZRP_ = rowZakres.Attributes[SlownikiXml.DajNazweKolumny("slU_Zakresy", "SZND_ZAKRES_DO")].Value;

                            // The first matching range seeds OSTATNI so that the comparison below
                            // has a number to parse.
                            if (dr1["OSTATNI"].ToString() == "")
                                dr1["OSTATNI"] = contUkZRP_;

                            // OSTATNI keeps the smallest SZND_ZAKRES_DO over all matches. For
                            // example, ends 12 then 5 leave 5. A non-numeric value makes int.Parse
                            // throw.
                            if (int.Parse(contUkZRP_) < int.Parse(dr1["OSTATNI"].ToString()))
                            { dr1["OSTATNI"] = contUkZRP_; }

                            contUkZRP_ = rowZakres.Attributes[SlownikiXml.DajNazweKolumny("slU_Zakresy", "SZND_KOD")].Value;

                            // NRZAKRESU is overwritten on each match, so it ends up holding the
                            // SZND_KOD of the last range returned. A row with no match keeps
                            // DBNull.
                            dr1["NRZAKRESU"] = contUkZRP_;

                        }  // end foreach 

                        
                    }  //end foreach 

                    // Counts the distinct range codes over all rows. For example, three rows with
                    // codes 1, 2, 1 give 2, which differs from 3, so the rule reports an error.
                    int iDv = dt.DefaultView.ToTable(true, new string[] { "NRZAKRESU" }).Rows.Count;

                    // Every row sits in its own range, so the rule passes without writing an
                    // error.
                    if (iDv == dt.Rows.Count) { return true; }

                    bResult = true;
                }
            }

            if (bResult)
            {
                // This one guid links the error record to its location record.
                Guid gBladGuidKedu = Guid.NewGuid();

                //zapis bledu i miejsca bledu
                bResult = this.InsertBlad_BladKeduKodKlasaOpis(gBladGuidKedu, this.RegulySkrosneGuidKEDU, "68000702", 
                                            sKlasaBledu, "", command, 0);

                // The location is written only if the error row was inserted, and it is tied to
                // the DRA document type.
                if (bResult)
                {
                    bResult = this.InsertMiejsceBledu_XF_0057_1(enTypDokumentu.DRA, this.RegulySkrosneGuidKEDU, gBladGuidKedu, 
                                            command);
                }
            }

            return bResult;
        }

        #endregion


        #region XF0058_1 -- Jeżeli informacja opłacona w terminie, to przynajmniej pole „daty” „w okresie” jest zaznaczone

        /// <summary>
        /// XF0058_1 metoda sprawdza zaznaczenia programowe
        /// </summary>
        public bool XF0058_1(string i_sKlasaBledu, DbCommand command, DbCommand command_2, DbCommand command_3)
        {
            string sGuidKEDU = GuidFormat.ToString(this.RegulySkrosneGuidKEDU, Connection);

            // Only declarations with ID_UB_DRAMERO above zero are checked; IV_1_3 is returned under
            // the alias NIEPEL.
            string sSQL = "SELECT a.ID_UB_DRAMERO, a.IV_1_1, a.IV_1_2, b.KOLEJNOSC, a.ID_DOKUMENTU, a.IV_1_3 NIEPEL FROM ZUSZWUA a,DOKUMENT b,KEDU c "
            + " WHERE a.ID_UB_DRAMERO > 0 AND  c.GUIDKEDU = b.GUIDKEDU AND b.GUIDDOKUMENT = a.GUIDDOKUMENT AND c.GUIDKEDU=" + sGuidKEDU;
            // The reader stays open on command for the whole loop, while the error helpers run
            // their statements on command_2 and command_3.
            command.CommandText = sSQL;
            int idUB_DRAMERO;
            string slPole_1, slPole_2, strNiepelne;
            int? idKolejnosc;
            int idDokumentu;

            DbDataReader dataReader = command.ExecuteReader();

            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    // Columns 1, 2 and 5 are read with GetString and no null check, unlike
                    // KOLEJNOSC.
                    idUB_DRAMERO = dataReader.GetInt32(0);
                    slPole_1 = dataReader.GetString(1);
                    slPole_2 = dataReader.GetString(2);

                    // Only whether KOLEJNOSC is null after f_nEmptyToNullInt reaches the checks
                    // below; its value is not used.
                    idKolejnosc = f_nEmptyToNullInt(dataReader.GetValue(3));
                    idDokumentu = dataReader.GetInt32(4);
                    strNiepelne = dataReader.GetString(5);

                    #region sprawdzenie  ZUA
                    // The ZUA and ZZA checks are independent, so one row can record two errors
                    // with the same arguments.
                    if (this.f_bSprNullZUA_XF0058_1(idUB_DRAMERO, slPole_1, slPole_2, idKolejnosc == null, strNiepelne))
                    {
                        this.f_bZapiszBlad_XF0058_1(idDokumentu, sGuidKEDU, i_sKlasaBledu,
                            idUB_DRAMERO, slPole_1, slPole_2, command_2, command_3, strNiepelne);
                    }
                    #endregion

                    #region sprawdzenie  ZZA
                    if (this.f_bSprNullZZA_XF0058_1(idUB_DRAMERO, slPole_1, slPole_2, idKolejnosc == null, strNiepelne))
                    {
                        this.f_bZapiszBlad_XF0058_1(idDokumentu, sGuidKEDU, i_sKlasaBledu,
                                  idUB_DRAMERO, slPole_1, slPole_2, command_2, command_3, strNiepelne);
                    }
                    #endregion
                }

            }
            dataReader.Close();

            // Returns true whatever was found; failures exist only as the rows the helper writes.
            return true;
        }

        #endregion

        #region  XF0001_1 ZPA -- Data wyrównania nie może być wcześniejsza niż data okresu

        /// <summary>
        /// Takes the KEDU guid as a parameter and formats it for command_1's connection, instead of
        /// using the instance guid.
        /// </summary>
        public bool XF0001_1(Guid i_guidKEDU, string i_sKlasaBledu, DbCommand command_1, DbCommand command_2)
        {
            string sSQL;

            //pobranie Guid KEDU kontrolowanego dokumentu
            string sGuidKEDU = GuidFormat.ToString(i_guidKEDU, command_1.Connection);

            // The literal second column marks the source table. Plain UNION drops duplicate id and
            // type pairs across the two selects.
            sSQL = "SELECT a.ID_DOKUMENTU, 'ZFA'  FROM ZUSZFA a,DOKUMENT b,KEDU c"
                 + " WHERE c.GUIDKEDU = b.GUIDKEDU"
                 + " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT"
                 + " AND c.GUIDKEDU = " + sGuidKEDU
                 + " AND a.I_1 > 0"
                 + " AND a.V_2 > 0"
                     + " UNION "
                 + "SELECT a.ID_DOKUMENTU, 'ZPA'  FROM ZUSZPA a,DOKUMENT b,KEDU c"
                 + " WHERE c.GUIDKEDU = b.GUIDKEDU"
                 + " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT"
                 + " AND c.GUIDKEDU = " + sGuidKEDU
                 + " AND a.I_1 > 0"
                 + " AND a.IV_2 > 0";


            int id_dokument;
            string strFirma;
            command_1.CommandText = sSQL;

            // The reader on command_1 stays open while the check and error helpers use command_2.
            DbDataReader dataReader = command_1.ExecuteReader();
            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    id_dokument = dataReader.GetInt32(0);
                    strFirma = dataReader.GetString(1);

                    // The check receives only the KEDU guid and command_2, not the row's document
                    // id. An error is written when it returns false.
                    if (this.f_bSprZBA_XF0001_1(i_guidKEDU, command_2) == false)
                    {
                        // ZFA is the default, switched to ZPA when the row came from the ZUSZPA
                        // select.
                        enTypDokumentu enTyp = enTypDokumentu.ZFA;

                        if (strFirma.Equals("ZPA"))
                        {
                            enTyp = enTypDokumentu.ZPA;
                        }

                        this.f_bZapiszBlad_XF0001_1(id_dokument, i_guidKEDU, i_sKlasaBledu, enTyp, command_2);
                    }
                }
            }
            dataReader.Close();

            // Returns true in every case; errors are only recorded through the helper.
            return true;
        }

        #endregion


        #region  XF0002_1 ZPA -- Data wyrównania nie może być wcześniejsza niż data zgłoszenia

        public bool XF0002_1(Guid i_guidKEDU, string i_sKlasaBledu, DbCommand command_1, 
                            DbCommand command_2, DbCommand command_3)
        {
            string sSQL;

            //pobranie Guid KEDU kontrolowanego dokumentu
            string sGuidKEDU = GuidFormat.ToString(i_guidKEDU, command_1.Connection);

            // The second column is X_1 from ZUSZFA or VIII_1 from ZUSZPA. Both selects require it
            // to be non-null because it is read as a date below.
            sSQL = "SELECT a.ID_DOKUMENTU, a.X_1, 'ZFA' FROM ZUSZFA a,DOKUMENT b,KEDU c"
                 + " WHERE c.GUIDKEDU = b.GUIDKEDU"
                 + " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT"
                 + " AND c.GUIDKEDU = " + sGuidKEDU
                 + " AND a.I_1 > 0"
                 + " AND a.X_1 IS NOT NULL"
                     + " UNION "
                 + "SELECT a.ID_DOKUMENTU, a.VIII_1, 'ZPA' FROM ZUSZPA a,DOKUMENT b,KEDU c"
                 + " WHERE c.GUIDKEDU = b.GUIDKEDU"
                 + " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT"
                 + " AND c.GUIDKEDU = " + sGuidKEDU
                 + " AND a.I_1 > 0"
                 + " AND a.VIII_1 IS NOT NULL";


            int id_dokument;
            DateTime dDataZASiad;
            string strFirma;
            command_1.CommandText = sSQL;

            DbDataReader dataReader = command_1.ExecuteReader();
            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    id_dokument  = dataReader.GetInt32(0);
                    // GetDateTime needs a date-typed value; the IS NOT NULL filters make sure a
                    // value is present.
                    dDataZASiad = dataReader.GetDateTime(1);
                    strFirma     = dataReader.GetString(2);

                    // Here an error is written when the check returns true, the opposite of
                    // XF0001_1 and XF0003_1.
                    if (this.f_bSprZBA_XF0002_1(i_guidKEDU, dDataZASiad, command_2))
                    {
                        enTypDokumentu enTyp = enTypDokumentu.ZFA;

                        if (strFirma.Equals("ZPA"))
                        {
                            enTyp = enTypDokumentu.ZPA;
                        }

                        // The date read from the row is passed on with the error. command_3 is
                        // used only by this helper.
                        this.f_bZapiszBlad_XF0002_1(id_dokument, i_guidKEDU, i_sKlasaBledu, enTyp, 
                            dDataZASiad, command_2, command_3);
                    }
                }
            }
            dataReader.Close();

            // Always true, whether or not any error was recorded.
            return true;
        }

        #endregion


        #region XF0003_1  ZPA -- Wysokość wynagrodzenia zaświadczenia nie może być niższa niż kwota podana do wypłaty (pole 18a)

        public bool XF0003_1(Guid i_guidKEDU, string i_sKlasaBledu, DbCommand command_1, DbCommand command_2)
        {
            string sSQL;

            //pobranie Guid KEDU kontrolowanego dokumentu
            string sGuidKEDU = GuidFormat.ToString(i_guidKEDU, command_1.Connection);

            // Selects ZFA rows with VI_10 above zero and ZPA rows with V_10 above zero, each with
            // I_1 above zero and tagged by source.
            sSQL = "SELECT a.ID_DOKUMENTU, 'ZFA'  FROM ZUSZFA a,DOKUMENT b,KEDU c"
                 + " WHERE c.GUIDKEDU = b.GUIDKEDU"
                 + " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT"
                 + " AND c.GUIDKEDU = " + sGuidKEDU
                 + " AND a.I_1 > 0"
                 + " AND a.VI_10 > 0"
                     + " UNION "
                 + "SELECT a.ID_DOKUMENTU, 'ZPA'  FROM ZUSZPA a,DOKUMENT b,KEDU c"
                 + " WHERE c.GUIDKEDU = b.GUIDKEDU"
                 + " AND b.GUIDDOKUMENT = a.GUIDDOKUMENT"
                 + " AND c.GUIDKEDU = " + sGuidKEDU
                 + " AND a.I_1 > 0"
                 + " AND a.V_10 > 0";


            int id_dokument;
            string strFirma;
            command_1.CommandText = sSQL;

            DbDataReader dataReader = command_1.ExecuteReader();
            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    id_dokument = dataReader.GetInt32(0);
                    strFirma = dataReader.GetString(1);

                    // As in XF0001_1, the check gets only the guid and command_2, and a false
                    // result records an error for the current row.
                    if (this.f_bSprZAA_XF0003_1(i_guidKEDU, command_2) == false)
                    {
                        enTypDokumentu enTyp = enTypDokumentu.ZFA;

                        if (strFirma.Equals("ZPA"))
                        {
                            enTyp = enTypDokumentu.ZPA;
                        }

                        this.f_bZapiszBlad_XF0003_1(id_dokument, i_guidKEDU, i_sKlasaBledu, enTyp, command_2);
                    }
                }
            }
            dataReader.Close();

            // Returns true regardless of the outcome of the checks.
            return true;
        }


        #endregion

    }
}
