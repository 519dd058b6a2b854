/*
 * Finds pairs of ZUSRSA_III blocks whose date ranges overlap even though their I_1_1 and I_1_2
 * header fields, identity columns and III_B_1 fields match, and records each pair as an error.
 * XF0004_1_FAST resets the temporary table TMP_TAB and runs the query from XF0004_1_Zapytanie
 * twice, once for pairs inside one document and once for pairs across documents. It passes each
 * reader to XF0004_1_ZapiszKolizje, which filters rows by date overlap and by the slU_SwiadPokryw
 * dictionary and stages the pairs that remain in TMP_TAB. FAST then turns each staged row into one
 * BLAD row and two MIEJSCE rows. A single DbCommand is reused by every helper, so each one clears
 * its parameters before setting new text.
 */
using SYVAFEN.BAZAINFO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.STALEWERYFIKACJI;
using SlownikiXml_ns;
namespace SYVAFEN.Reguly_Werfikacyjne
{


	///<summary>
    ///Implementacja reguł walidacyjnych.
	///</summary>
    public partial class RegulyWeryf : SYVAFEN.Reguly_Werfikacyjne.IRegulyWeryf 
	{
        /// <summary>
        /// Always returns true once it finishes; failures surface as exceptions from the database
        /// calls. The error rows are tied to RegulySkrosneGuidKEDU.
        /// </summary>
        public bool XF0004_1_FAST(Guid i_guidKEDU, string i_sKlasaBledu, DbCommand command_1, DbCommand command_2)
        {
            using (var command = Connection.CreateCommand())
            {
                command.CommandText =
                    @"CREATE TEMP TABLE IF NOT EXISTS TMP_TAB(
                        ID integer PRIMARY KEY AUTOINCREMENT NOT NULL,
                        ID_PLATNIK INTEGER,
                        ID_1 INTEGER,
                        BLOK_1 INTEGER,
                        TYP_1 INTEGER,
                        ID_2 INTEGER,
                        BLOK_2 INTEGER,
                        TYP_2 INTEGER,
                        ID_UBEZPIECZONY INTEGER,
                        IDRAPS VARCHAR(2),
                        IDOKRROL VARCHAR(6),
                        KODTYTUB VARCHAR(6),
                        PRDOEM CHAR(1),
                        STNIEP CHAR(1),
                        PODWYMER NUMERIC(18,2),
                        PODWYMCH NUMERIC(18,2),
                        PODWYMWY NUMERIC(18,2),
                        PODWYMZDR NUMERIC(18,2),
                        LICZBA INTEGER,
                        NUMER INTEGER,
                        NAZWISKO VARCHAR(31),
                        IMIE VARCHAR(22),
                        PLATNIK_PRZEKAZ VARCHAR(55),
                        TYPID CHAR(1),
                        IDENTYFIK VARCHAR(11),
                        DATA1 DATETIME,
                        DATA2 DATETIME,
                        ID_PROGRAM INTEGER)";
                // The temporary table lasts as long as the connection does, so IF NOT EXISTS lets
                // later runs on the same connection reuse it.
                command.ExecuteNonQuery();

                // Removes pairs left over from an earlier run on this connection, which would
                // otherwise be reported again.
                command.CommandText = "delete from TMP_TAB";
                command.ExecuteNonQuery();

                // Refreshes the query-planner statistics for ZUSRSA_III before the four-way
                // self-join below.
                command.CommandText = "ANALYZE ZUSRSA_III";
                command.ExecuteNonQuery();

                // Both block types in every pair are RSA, so the same value fills TYP_1 and TYP_2.
                int iTyp = Convert.ToInt32(enTypDokumentu.RSA);
                string sGuidKEDU = GuidFormat.ToString(RegulySkrosneGuidKEDU, Connection);

                // Pairs within one document: requiring AU.ID_BLOKU > BU.ID_BLOKU skips a block
                // paired with itself and yields each unordered pair only once.
                using (var cmdWDokumencie = m_Connection.CreateCommand())
                {
                    cmdWDokumencie.CommandText = XF0004_1_Zapytanie(iTyp,
                        "(AU.ID_BLOKU > BU.ID_BLOKU) AND (AU.GUIDDOKUMENT = BU.GUIDDOKUMENT)");

                    using (var reader = cmdWDokumencie.ExecuteReader())
                    {
                        if (reader.HasRows)
                            XF0004_1_ZapiszKolizje(reader, command, iTyp);
                    }
                }

                // Pairs across documents: AU.GUIDDOKUMENT > BU.GUIDDOKUMENT likewise keeps just
                // one ordering of each pair of documents.
                using (var cmdMiedzyDokumentami = m_Connection.CreateCommand())
                {
                    cmdMiedzyDokumentami.CommandText = XF0004_1_Zapytanie(iTyp,
                        "(AU.GUIDDOKUMENT > BU.GUIDDOKUMENT)");

                    using (var reader = cmdMiedzyDokumentami.ExecuteReader())
                    {
                        // The HasRows check is not needed here, because an empty reader just ends
                        // the while loop at once.
                        XF0004_1_ZapiszKolizje(reader, command, iTyp);
                    }
                }

                DataTable tabela = new DataTable();
                using (DbDataAdapter adapter = RegulySkrosneBazyObj.CreateDataAdapter(" select distinct * from  TMP_TAB ", Connection))
                {
                    adapter.Fill(tabela);
                }

                // Each staged pair produces one BLAD row with code 65000401, the given class or an
                // empty string, and an empty description, plus one MIEJSCE row for each side.
                foreach (DataRow wiersz in tabela.Rows)
                {
                    string sGuidBlad = GuidFormat.ToString(Guid.NewGuid(), command.Connection);

                    // The shared command still holds the parameters of the previous statement, so
                    // they are cleared before new ones are added.
                    command.Parameters.Clear();
                    command.CommandText = "INSERT INTO BLAD (GUIDBLAD,GUIDKEDU,KOD,KLASA,OPIS) VALUES(" +
                                          sGuidBlad + "," + sGuidKEDU + ",'65000401',@KLASA,@OPIS)";
                    XF0004_1_Parametr(command, "@KLASA", i_sKlasaBledu ?? "");
                    XF0004_1_Parametr(command, "@OPIS", "");
                    command.ExecuteNonQuery();

                    XF0004_1_DodajMiejsce(command, sGuidBlad, wiersz["ID_1"], wiersz["TYP_1"], wiersz["BLOK_1"]);
                    XF0004_1_DodajMiejsce(command, sGuidBlad, wiersz["ID_2"], wiersz["TYP_2"], wiersz["BLOK_2"]);
                }

                tabela.Clear();

                // Empties the staging table again so that nothing from this run is left on the
                // connection.
                command.Parameters.Clear();
                command.CommandText = "delete from TMP_TAB";
                command.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// sSelect ends in "AND " so that the identity condition for each half can be added
        /// straight after it, and sWarunkiBloku begins with " AND" to follow that condition.
        /// </summary>
        private static string XF0004_1_Zapytanie(int iTyp, string sWarunekPary)
        {
            string sSelect =
                " select A.ID_DOKUMENTU AS dok1, AU.ID_BLOKU AS blok1, A.I_1_2 AS okres1," +
                " AU.III_B_3 AS data_od1, AU.III_B_4 AS data_do1, AU.III_B_2 AS kod1, " + iTyp + " AS TYP_1," +
                " B.ID_DOKUMENTU AS dok2, BU.ID_BLOKU AS blok2, B.I_1_2 AS okres2," +
                " BU.III_B_3 AS data_od2, BU.III_B_4 AS data_do2, BU.III_B_2 AS kod2, " + iTyp + " AS TYP_2" +
                " from ZUSRSA A, ZUSRSA B, ZUSRSA_III AU, ZUSRSA_III BU" +
                " where AU.GUIDDOKUMENT is NOT NULL AND " + sWarunekPary + " AND" +
                " AU.GUIDDOKUMENT = A.GUIDDOKUMENT AND" +
                " BU.GUIDDOKUMENT = B.GUIDDOKUMENT AND" +
                " ((A.I_1_1 = B.I_1_1)) AND" +
                " ((A.I_1_2 = B.I_1_2)) AND ";

            // Two blocks match only when each III_B_1 field is equal or null on both sides, both
            // III_B_2 codes are present, and each block has at least one of its two dates.
            string sWarunkiBloku =
                " AND ((AU.III_B_1_1 = BU.III_B_1_1) OR (AU.III_B_1_1 is NULL AND BU.III_B_1_1 is NULL)) AND" +
                " ((AU.III_B_1_2 = BU.III_B_1_2) OR (AU.III_B_1_2 is NULL AND BU.III_B_1_2 is NULL)) AND" +
                " ((AU.III_B_1_3 = BU.III_B_1_3) OR (AU.III_B_1_3 is NULL AND BU.III_B_1_3 is NULL)) AND" +
                " AU.III_B_2 IS NOT NULL AND" +
                " BU.III_B_2 IS NOT NULL AND" +
                " (AU.III_B_3 IS NOT NULL OR AU.III_B_4 IS NOT NULL) AND" +
                " (BU.III_B_3 IS NOT NULL OR BU.III_B_4 IS NOT NULL) ";

            // The first half matches people by ID_UB_DRAMERO when it is positive. The second half
            // covers pairs where either row has a zero, negative or null ID and matches them on all four III_A
            // identity fields instead. UNION ALL keeps the halves separate, so each row falls into
            // only one of them.
            return sSelect +
                   "((AU.ID_UB_DRAMERO = BU.ID_UB_DRAMERO) AND AU.ID_UB_DRAMERO > 0)" + sWarunkiBloku +
                   " UNION ALL " +
                   sSelect +
                   "( AU.ID_UB_DRAMERO <= 0 OR AU.ID_UB_DRAMERO IS NULL OR BU.ID_UB_DRAMERO <= 0 OR BU.ID_UB_DRAMERO IS NULL ) AND" +
                   " ( AU.III_A_1 = BU.III_A_1 AND AU.III_A_2 = BU.III_A_2 AND AU.III_A_3 = BU.III_A_3 AND AU.III_A_4 = BU.III_A_4 )" +
                   sWarunkiBloku;
        }

        /// <summary>
        /// Rows are filtered here rather than in SQL because missing dates are read as open ends
        /// and because allowed code pairs come from a dictionary.
        /// </summary>
        private static void XF0004_1_ZapiszKolizje(DbDataReader reader, DbCommand command, int iTyp)
        {
            while (reader.Read())
            {
                // A missing start becomes DateTime.MinValue and a missing end becomes
                // DateTime.MaxValue, so a block with only one date is open-ended on the other
                // side.
                DateTime dtOd1 = XF0004_1_Data(reader, "data_od1", DateTime.MinValue);
                DateTime dtDo1 = XF0004_1_Data(reader, "data_do1", DateTime.MaxValue);
                DateTime dtOd2 = XF0004_1_Data(reader, "data_od2", DateTime.MinValue);
                DateTime dtDo2 = XF0004_1_Data(reader, "data_do2", DateTime.MaxValue);

                string sKod1 = reader.GetString(reader.GetOrdinal("kod1"));
                string sKod2 = reader.GetString(reader.GetOrdinal("kod2"));

                DateTime dtOkres = XF0004_1_Data(reader, "okres1", DateTime.MinValue);

                // Two ranges overlap when either start lies inside the other range. Example:
                // 2020-01-01..2020-03-31 against 2020-03-15..(none→MaxValue): the second start
                // falls inside the first range, so the pair is kept.
                if (!(dtOd1 >= dtOd2 && dtOd1 <= dtDo2 || dtOd2 >= dtOd1 && dtOd2 <= dtDo1))
                    continue;

                string sOkres = dtOkres.ToString("yyyy-MM-dd");
                // The dictionary lookup depends on the order of the codes, so both orders are
                // tried, and a match in either one means the overlap is allowed.
                if (XF0004_1_CzyDozwolonePokrycie(sKod1, sKod2, sOkres) ||
                    XF0004_1_CzyDozwolonePokrycie(sKod2, sKod1, sOkres))
                    continue;

                object oDok1 = reader.GetValue(reader.GetOrdinal("dok1"));
                object oBlok1 = reader.GetValue(reader.GetOrdinal("BLOK1"));
                object oDok2 = reader.GetValue(reader.GetOrdinal("dok2"));
                object oBlok2 = reader.GetValue(reader.GetOrdinal("BLOK2"));

                command.Parameters.Clear();
                XF0004_1_Parametr(command, "@DOK1", oDok1);
                XF0004_1_Parametr(command, "@BLOK1", oBlok1);
                XF0004_1_Parametr(command, "@DOK2", oDok2);
                XF0004_1_Parametr(command, "@BLOK2", oBlok2);
                XF0004_1_Parametr(command, "@TYP", iTyp);

                // Looks for this same pair already stored the other way round, with DOK1/BLOK1 in
                // the second slot.
                command.CommandText =
                    "select ID_1 from TMP_TAB where ID_2 = @DOK1 AND BLOK_2 = @BLOK1 AND TYP_2 = @TYP" +
                    " AND NUMER = 65000401 AND ID_PROGRAM = 1" +
                    " AND ID_1 = @DOK2 AND BLOK_1 = @BLOK2 AND TYP_1 = @TYP";

                // Only when no such row is found is the pair stored, with DOK1/BLOK1 in the first
                // slot.
                if (command.ExecuteScalar() == null)
                {
                    command.CommandText =
                        "insert into TMP_TAB(ID_1, BLOK_1, TYP_1, ID_2, BLOK_2, TYP_2, NUMER, ID_PROGRAM)" +
                        " values (@DOK1, @BLOK1, @TYP, @DOK2, @BLOK2, @TYP, 65000401, 1)";
                    command.ExecuteNonQuery();
                }
            }
        }

        private static DateTime XF0004_1_Data(DbDataReader reader, string sKolumna, DateTime dtDomyslna)
        {
            int iKolumna = reader.GetOrdinal(sKolumna);
            DateTime dtWynik;
            // A database null turns into an empty string through ToString and returns the default,
            // as does a value that does not parse as a date.
            if (reader.GetValue(iKolumna).ToString() != "" && DateTime.TryParse(reader.GetString(iKolumna), out dtWynik))
                return dtWynik;
            return dtDomyslna;
        }

        /// <summary>
        /// Returns true when slU_SwiadPokryw holds a row matching both codes in this order, with
        /// DATA_OD and DATA_DO compared against the period date given as yyyy-MM-dd.
        /// </summary>
        private static bool XF0004_1_CzyDozwolonePokrycie(string sKod1, string sKod2, string sOkres)
        {
            var warunki = new List<cWarunek>();
            warunki.Add(new cWarunek("KODSWIAD_1", eOperator.rowny, sKod1));
            warunki.Add(new cWarunek("KODSWIAD_2", eOperator.rowny, sKod2));
            warunki.Add(new cWarunek("DATA_OD", eOperator.mniejszy_rowny, sOkres));
            warunki.Add(new cWarunek("DATA_DO", eOperator.wiekszy_rowny_data, sOkres));
            return SlownikiXml.CzyIstniejeWierszW("slU_SwiadPokryw", warunki);
        }

        private static void XF0004_1_DodajMiejsce(DbCommand command, string sGuidBlad, object oIdObiektu, object oTyp, object oIdBloku)
        {
            // Each location row gets its own new GUID and is linked to its error through
            // sGuidBlad.
            string sGuidMiejsce = GuidFormat.ToString(Guid.NewGuid(), command.Connection);

            command.Parameters.Clear();
            command.CommandText = "INSERT INTO MIEJSCE (GUIDMIEJSCE, GUIDBLAD, ID_OBIEKTU, TYP, ID_BLOKU) VALUES(" +
                                  sGuidMiejsce + "," + sGuidBlad + ",@ID_OBIEKTU,@TYP,@ID_BLOKU)";
            XF0004_1_Parametr(command, "@ID_OBIEKTU", oIdObiektu);
            XF0004_1_Parametr(command, "@TYP", oTyp);
            XF0004_1_Parametr(command, "@ID_BLOKU", oIdBloku);
            command.ExecuteNonQuery();
        }

        private static void XF0004_1_Parametr(DbCommand command, string sNazwa, object oWartosc)
        {
            DbParameter parametr = command.CreateParameter();
            parametr.ParameterName = sNazwa;
            // ADO.NET expects DBNull.Value, not a C# null, in order to send SQL NULL.
            parametr.Value = oWartosc ?? DBNull.Value;
            command.Parameters.Add(parametr);
        }
	}


}
