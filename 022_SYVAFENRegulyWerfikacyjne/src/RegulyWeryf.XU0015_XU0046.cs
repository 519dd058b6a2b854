using System;
using System.Collections.Generic;
using SYVAFEN.STALEWERYFIKACJI;
using System.Data.Common;
using System.Globalization;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf:IRegulyWeryf
    {

        #region Reguly --- XU-0015
        /// <summary>
        /// Sprawdza datę wyrejestrowania.
        /// </summary>
        /// <param name="i_sWyrejestrowanie">Data wyrejestrowania</param>
        /// <returns>Kod błędu</returns>
        public long XU0015_1(string i_sWyrejestrowanie)
        {
            // A zero payer id means the payer is not in the database, so every database rule below
            // passes with 0 rather than report an error for a payer it cannot look up.
            if (ID_PL_DRAMERO == 0) return 0;

            long r = 0;
            // The check runs only when a deregistration date is declared. It needs at least one
            // open period (DATADO IS NULL) to deregister from; without one it returns 69001501.
            if (EXIST(i_sWyrejestrowanie))
            {
                using (DbCommand c = Connection.CreateCommand())
                {
                    c.CommandText = "SELECT COUNT(*) FROM PLATN_OBOWOPLSKL WHERE ID_PL_DRAMERO = " +
                        ID_PL_DRAMERO.ToString() + " AND DATADO IS NULL";
                    // A COUNT(*) scalar is never null, so Convert.ToInt32 always gets a number
                    // here.
                    if (Convert.ToInt32(c.ExecuteScalar()) == 0)
                    {
                        r = 69001501;
                    }
                }
            }
            return r;
        }
        #endregion Reguly --- XU-0015

        #region Reguły --- XU-0016
        /// <summary>
        /// Sprawdza czy nie istnieje wcześniej wyrejestrowanie w zgłoszeniu zmiany
        /// </summary>
        /// <param name="i_sZgloszenieZmiany">Rodzaj deklaracji </param>
        /// <returns>kod błędu</returns>
        public long XU0016_1(string i_sZgloszenieZmiany)
        {
            if (ID_PL_DRAMERO == 0) return 0;

            Int64 ret_value = 0;
            if (EXIST(i_sZgloszenieZmiany))
            {
                using (DbCommand c = Connection.CreateCommand())
                {

                    // Any stored ZPA document for this payer, however old, makes a declared change
                    // fail with 69001601.
                    c.CommandText = "SELECT COUNT(*) FROM PLATNIK_DRAMERO D WHERE D.ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                   " AND D.DOK_ZGLOSZ =\"ZPA\""; 

                    object obj = c.ExecuteScalar();
                    int value = Convert.ToInt32(obj);
                    if (value > 0)
                    {
                        ret_value = 69001601;
                    }
                }
            }

            return ret_value;
            
        }


        #endregion Reguły --- XU-0016

        #region Reguły --- XU-0017
        /// <summary>
        /// Sprawdza czy znaleziono rodzaj deklaracji
        /// </summary>
        /// <param name="i_sZgloszenieZmiany">Rodzaj deklaracji</param>
        /// <param name="i_DataPowstaniaObowiazku">Data powstania obowiązku</param>
        /// <returns>Kod błędu</returns>
        public long XU0017_1(string i_sZgloszenieZmiany, string i_DataPowstaniaObowiazku)
        {
            if (ID_PL_DRAMERO == 0) return 0;
            List<OdDo> i_tblTablicaOkresowPodleganiaPlatnika = new List<OdDo>();

            // Both guards are needed. The date must be a valid ddMMyyyy string before
            // TryParseExact below, so that poczatek is a real date and not DateTime.MinValue.
            if (sl_PoprawnaData_DDMMRRRR(i_DataPowstaniaObowiazku) == 0 && EXIST(i_sZgloszenieZmiany))
            {
                using (DbCommand c1 = Connection.CreateCommand())
                {
                    i_tblTablicaOkresowPodleganiaPlatnika = TablicaOkresowPodleganiaPlatnika(ID_PL_DRAMERO.ToString(), c1);
                }
                DateTime poczatek;
                DateTime.TryParseExact(i_DataPowstaniaObowiazku, "ddMMyyyy", culture,
                        DateTimeStyles.None, out poczatek);
                // The obligation date is passed as both start and end, so this asks whether that
                // single day falls inside any of the payer's coverage periods. A new obligation
                // date inside an existing period is an error.
                if (SprawdzCzyWOkresie(i_tblTablicaOkresowPodleganiaPlatnika, poczatek, poczatek))
                {
                    return 69001701;
                }
            }
            
            
            return 0;
        }
        #endregion Reguły --- XU-0017


        #region Reguły --- XU-0018
        /// <summary>
        /// Sprawdza czy podanej datę dołączenia do bazy platników nie wcześniejsza niż 
        /// data ostatniego wyrejestrowania.
        /// </summary>
        /// <param name="i_sZgloszenieKorekty">Rodzaj deklaracji</param>
        /// <param name="i_dDataPowstaniaObowiazku">Data dołączenia do bazy platników</param>
        /// <returns>Kod błędu</returns>
        public long XU0018_1(string i_sZgloszenieKorekty, string i_dDataPowstaniaObowiazku)
        {
            if (ID_PL_DRAMERO == 0) return 0;
            DbCommand c;
            object d;
            DateTime dDataOstatniegoDolaczeniaDLB, poczatek;
            if (sl_PoprawnaData_DDMMRRRR(i_dDataPowstaniaObowiazku) == 0 && EXIST(i_sZgloszenieKorekty))
            {
                c = Connection.CreateCommand();
                try
                {
                    // The last-deregistration comparison applies only when the payer has no open
                    // period. With an open period the rule returns 0.
                    c.CommandText = "SELECT COUNT(*) FROM PLATN_OBOWOPLSKL WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() +
                        " AND DATADO IS NULL";
                    if (Convert.ToInt32(c.ExecuteScalar()) == 0)
                    {
                        // MAX(DATADO) is null when the payer has no periods at all.
                        // ObiektMaWartosc then skips the comparison and the rule passes.
                        c.CommandText = "SELECT MAX(DATADO) FROM PLATN_OBOWOPLSKL WHERE ID_PL_DRAMERO = " +
                            ID_PL_DRAMERO.ToString();
                        d = c.ExecuteScalar();

                        if (ObiektMaWartosc(d))
                        {
                            dDataOstatniegoDolaczeniaDLB = Convert.ToDateTime(d);
                            DateTime.TryParseExact(i_dDataPowstaniaObowiazku, "ddMMyyyy", culture,
                                DateTimeStyles.None, out poczatek);
                            // The error is raised when the declared date is before the latest
                            // end date. For example, a latest DATADO of 31.05.2010 with a declared
                            // 30.05.2010 or earlier gives 69001801.
                            if(poczatek.CompareTo(dDataOstatniegoDolaczeniaDLB)<0)
                            {
                                return 69001801;
                            }
                        }
                    }
                }
                finally
                {
                    if (c != null) c.Dispose();
                }
            }
            return 0;
        }
        #endregion Reguły --- XU-0018

        #region Reguły --- XP-0306
        /// <summary>
        /// Sprawdza poprawność kodu tytułu ubezpieczenia dla okresu deklaracji.
        /// </summary>
        /// <param name="i_sKod_tytulu_ubezpieczenia">Kod tytułu ubezpieczenia</param>
        /// <param name="i_sIdentyfikator_deklaracji___okres">Identyfikator deklaracji - okres</param>
        /// <returns>Kod błędu</returns>
        public long XP0306_10(string i_sKod_tytulu_ubezpieczenia, string i_sIdentyfikator_deklaracji___okres)
        {
            Int64 nRet = 0;

            // Code 1811 is checked only for periods after 200309. Every other non-blank code is
            // checked for any valid period. The period is compared as a yyyyMM number, so 200309
            // itself is excluded for 1811.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) != 0
                && sl_PoprawnaData_MMRRRR(i_sIdentyfikator_deklaracji___okres) == 0
                && (sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_deklaracji___okres) > 200309 || i_sKod_tytulu_ubezpieczenia != "1811"))
            {
                // The parameter is overwritten with the yyyyMMdd form that the dictionary lookup
                // expects. The original MMyyyy value is not used after this line.
                i_sIdentyfikator_deklaracji___okres = fb_Int_2_strRRRRMMDD((Int64)sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator_deklaracji___okres));

                if (!sl_bSprawdzTytUb(i_sKod_tytulu_ubezpieczenia, "", "T", "", "", "", i_sIdentyfikator_deklaracji___okres))
                    nRet = 61030610;
            }

            return nRet;
        }
        #endregion Reguły --- XP-0306

        #region Reguły --- XP-0306
        /// <summary>
        /// Sprawdza zgodność podanego kodu tytułu ubezpieczenia z formularzem.
        /// </summary>
        /// <param name="i_sKod_tytulu_ubezpieczenia">Kod tytułu ubezpieczenia</param>
        /// <param name="i_sPrawo_do_emer_i_rent">Prawo do emerytury i renty</param>
        /// <param name="i_sIdentyfikator_okres">Identyfikator okres</param>
        /// <returns>Kod błędu</returns>
        public long XP0306_12(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sIdentyfikator_okres)
        {
            // A blank code, a blank pension-right field or an invalid period skips the rule, so
            // only complete, parsable input can fail with 61030612.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) == 0
                || POMINSPACJE(i_sPrawo_do_emer_i_rent) == 0 || sl_PoprawnaData_MMRRRR(i_sIdentyfikator_okres) != 0)
            {
                return 0;
            }

            if ((sl_bSprawdzKodTytNieNaFormularzu(i_sKod_tytulu_ubezpieczenia, i_sPrawo_do_emer_i_rent, "", "2", sl_PrzeksztalcDateDlaSlownika(i_sIdentyfikator_okres))))
            {
                return 61030612;
            }
            return 0;
        }
        #endregion Reguły --- XP-0306

        #region Reguły --- XU-0019
        /// <summary>
        /// Porównuje dane adresowe do adresu zamieszkania podane w deklaracji 
        /// z danymi aktualnymi znajdującymi się w bazie płatników składek
        /// </summary>
        /// <param name="i_sDataPowstaniaObowiazku">Data powstania obowiązku</param>
        /// <param name="i_sKod_pocztowy">Kod pocztowy</param>
        /// <param name="i_sMiejscowosc">Miejscowość</param>
        /// <param name="i_sGmina_Dzielnica">Gmina Dzielnica</param>
        /// <param name="i_sUlica">Ulica</param>
        /// <param name="i_sNumer_domu">Numer domu</param>
        /// <param name="i_sNumer_lokalu">Numer mieszkania</param>
        /// <param name="i_sNumer_telefonu">Numer telefonu</param>
        /// <param name="i_sSymbol_panstwa">Symbol panstwa</param>
        /// <param name="i_sAdres_poczty_elektr">Adres poczty elektronicznej</param>
        /// <returns>Kod błędu</returns>
        public long XU0019_1(string i_sDataPowstaniaObowiazku, string i_sKod_pocztowy, string i_sMiejscowosc, 
            string i_sGmina_Dzielnica, string i_sUlica, string i_sNumer_domu, string i_sNumer_lokalu, 
            string i_sNumer_telefonu, string i_sSymbol_panstwa, string i_sAdres_poczty_elektr)
        {
            if (ID_PL_DRAMERO == 0) return 0;

            DbDataReader dr;
            Boolean bEmpty = true;
            // The comparison with stored address data runs only when the obligation date is not in
            // the payer's last coverage period. Otherwise the rule passes.
            if(!F_Czy_ostatni_okres_podlegania_platnika(i_sDataPowstaniaObowiazku))
            {
                using (DbCommand c = Connection.CreateCommand())
                {
                    // The field indexes passed to PorownajWartoscZPolemBazy are positions in this
                    // SELECT list. Reordering or inserting a column changes which declared value
                    // is compared with which column.
                    c.CommandText = "SELECT " +
                                    " KODPOCZTOWY, " +
                                    " MIEJSCOWOSC, " +
                                    " GMINA, " +
                                    " ULICA , NUMERDOMU, " +
                                    " NUMERLOKALU , " +
                                    " TELEFON, " +
                                    " FAKS, " +
                                    " ADRPOCZTYEL " +
                                    "FROM PLATN_ADRES " +
                                    "WHERE TYP_ADRESU = \"S\" AND ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
                    dr = c.ExecuteReader();
                    // bEmpty means "no mismatch found". It starts true, so a payer with no stored
                    // address of this type passes.
                    if (dr.HasRows)
                    {
                        // Only the first row is examined. bEmpty is set false before the
                        // comparisons, and any mismatch breaks out with it still false, which
                        // gives the error. Reaching the end sets it back to true.
                        while (dr.Read())
                        {
                            bEmpty = false;

                            if (!PorownajWartoscZPolemBazy(0, i_sKod_pocztowy, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(1, i_sMiejscowosc, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(2, i_sGmina_Dzielnica, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(3, i_sUlica, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(4, i_sNumer_domu, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(5, i_sNumer_lokalu, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(6, i_sNumer_telefonu, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(7, i_sSymbol_panstwa, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(8, i_sAdres_poczty_elektr, dr))
                                break;

                            bEmpty = true;
                            break;
                        }
                    }
                    dr.Close();
                }
            }
            if (bEmpty)
                return 0;
            
            return 69001901;
        }

        /// <summary>
        /// Porównuje dane adresowe do adresu do korespondencji podane w deklaracji 
        /// z danymi aktualnymi znajdującymi się w bazie płatników składek
        /// </summary>
        /// <param name="i_sDataPowstaniaObowiazku">Data powstania obowiązku</param>
        /// <param name="i_sKod_pocztowy">Kod pocztowy</param>
        /// <param name="i_sMiejscowosc">Miejscowość</param>
        /// <param name="i_sUlica">Ulica</param>
        /// <param name="i_sNumer_domu">Numer domu</param>
        /// <param name="i_sNumer_lokalu">Numer mieszkania</param>
        /// <param name="i_sSkrytka_poczt">Skrytka pocztowa</param>
        /// <param name="i_sNumer_telefonu">Numer telefonu</param>
        /// <param name="i_sSymbol_panstwa">Symbol panstwa</param>
        /// <param name="i_sAdres_poczty_elektr">Adres poczty elektronicznej</param>
        /// <returns>Kod błędu</returns>
        public long XU0019_2(string i_sDataPowstaniaObowiazku, string i_sKod_pocztowy, string i_sMiejscowosc, 
            string i_sUlica, string i_sNumer_domu, string i_sNumer_lokalu, string i_sSkrytka_poczt, 
            string i_sNumer_telefonu, string i_sSymbol_panstwa, string i_sAdres_poczty_elektr)
        {
            if (ID_PL_DRAMERO == 0) return 0;

            DbDataReader dr;
            Boolean bEmpty = true;

            // Same scheme as the residence address, but for the correspondence address (type K).
            if (!F_Czy_ostatni_okres_podlegania_platnika(i_sDataPowstaniaObowiazku))
            {
                using (DbCommand c = Connection.CreateCommand())
                {
                    // Index 2 here is SKRPOCZTOWA, not GMINA, so it is paired with the post-box
                    // parameter. The index list must follow this column order.
                    c.CommandText = "SELECT " +
                                    " KODPOCZTOWY, " +
                                    " MIEJSCOWOSC, " +
                                    " SKRPOCZTOWA, " +
                                    " ULICA , NUMERDOMU, " +
                                    " NUMERLOKALU , " +
                                    " TELEFON, " +
                                    " FAKS, ADRPOCZTYEL " +
                                    "FROM PLATN_ADRES " +
                                    "WHERE TYP_ADRESU = \"K\" AND ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
                    dr = c.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            bEmpty = false;

                            if (!PorownajWartoscZPolemBazy(0, i_sKod_pocztowy, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(1, i_sMiejscowosc, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(2, i_sSkrytka_poczt, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(3, i_sUlica, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(4, i_sNumer_domu, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(5, i_sNumer_lokalu, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(6, i_sNumer_telefonu, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(7, i_sSymbol_panstwa, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(8, i_sAdres_poczty_elektr, dr))
                                break;

                            bEmpty = true;
                            break;
                        }

                    }
                    dr.Close();
                }
            }
            if (bEmpty)
                return 0;

            return 69001902;
        }

        /// <summary>
        /// Porównuje dane adresowe do adresu siedziby podane w deklaracji 
        /// z danymi aktualnymi znajdującymi się w bazie płatników składek
        /// </summary>
        /// <param name="i_sDataPowstaniaObowiazku">Data powstania obowiązku</param>
        /// <param name="i_sKod_pocztowy">Kod pocztowy</param>
        /// <param name="i_sMiejscowosc">Miejscowość</param>
        /// <param name="i_sGmina_Dzielnica">Gmina Dzielnica</param>
        /// <param name="i_sUlica">Ulica</param>
        /// <param name="i_sNumer_domu">Numer domu</param>
        /// <param name="i_sNumer_lokalu">Numer mieszkania</param>
        /// <param name="i_sNumer_telefonu">Numer telefonu</param>
        /// <param name="i_sSymbol_panstwa">Symbol panstwa</param>
        /// <returns>Kod błędu</returns>
        public long XU0019_3(string i_sDataPowstaniaObowiazku, string i_sKod_pocztowy, string i_sMiejscowosc, 
            string i_sGmina_Dzielnica, string i_sUlica, string i_sNumer_domu, string i_sNumer_lokalu, 
            string i_sNumer_telefonu, string i_sSymbol_panstwa)
        {
            if (ID_PL_DRAMERO == 0) return 0;

            DbDataReader dr;
            Boolean bEmpty = true;

            // Same scheme for the seat address (type M). Only eight columns are selected, so the
            // comparisons stop at index 7.
            if (!F_Czy_ostatni_okres_podlegania_platnika(i_sDataPowstaniaObowiazku))
            {
                using (DbCommand c = Connection.CreateCommand())
                {
                    c.CommandText = "SELECT " +
                                    " KODPOCZTOWY, " +
                                    " MIEJSCOWOSC, " +
                                    " GMINA, " +
                                    " ULICA , NUMERDOMU, " +
                                    " NUMERLOKALU , " +
                                    " TELEFON, " +
                                    " FAKS " +
                                    "FROM PLATN_ADRES " +
                                    "WHERE TYP_ADRESU = \"M\" AND ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
                    dr = c.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            bEmpty = false;

                            if (!PorownajWartoscZPolemBazy(0, i_sKod_pocztowy, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(1, i_sMiejscowosc, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(2, i_sGmina_Dzielnica, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(3, i_sUlica, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(4, i_sNumer_domu, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(5, i_sNumer_lokalu, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(6, i_sNumer_telefonu, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(7, i_sSymbol_panstwa, dr))
                                break;

                            bEmpty = true;
                            break;
                        }

                    }
                    dr.Close();
                }
            }
            if (bEmpty)
                return 0;

            return 69001903;
        }

        /// <summary>
        /// Porównuje dane adresowe do numeru rachunku bankowego podane w deklaracji 
        /// z danymi aktualnymi znajdującymi się w bazie płatników składek
        /// </summary>
        /// <param name="i_sDataPowstaniaObowiazku">Data powstania obowiązku</param>
        /// <param name="i_sNumer_rachunku">Numer rachunku bankowego</param>
        /// <returns>Kod błędu</returns>
        public long XU0019_4(string i_sDataPowstaniaObowiazku, string i_sNumer_rachunku)
        {
            if (ID_PL_DRAMERO == 0) return 0;

            DbDataReader dr;
            Boolean bEmpty = true;

            if (!F_Czy_ostatni_okres_podlegania_platnika(i_sDataPowstaniaObowiazku))
            {
                using (DbCommand c = Connection.CreateCommand())
                {
                    // Unlike the address rules, every stored account row is scanned.
                    c.CommandText = "SELECT " +
                                    " NR_RACH_BANK " +
                                    "FROM PLATN_RACHBANK " +
                                    "WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
                    dr = c.ExecuteReader();
                    if (dr.HasRows)
                    {
                        // With rows present the rule starts as failing, and the first stored
                        // account equal to the declared number clears it. No stored accounts at
                        // all means a pass.
                        bEmpty = false;
                        while (dr.Read() && !bEmpty)
                        {
                            if (PorownajWartoscZPolemBazy(0, i_sNumer_rachunku, dr))
                                bEmpty = true;
                        }
                    }
                    dr.Close();
                }
            }
            if (bEmpty)
                return 0;

            return 69001904;
        }

        /// <summary>
        /// Porównuje dane adresowe do danych identyfikacyjnych numeru rachunku bankowego podane w deklaracji 
        /// z danymi aktualnymi znajdującymi się w bazie płatników składek
        /// </summary>
        /// <param name="i_sDataPowstaniaObowiazku">Data powstania obowiązku</param>
        /// <param name="i_sNumer_NIP">Numer NIP</param>
        /// <param name="i_sNumer_REGON">Numer REGON</param>
        /// <param name="i_sNazwa_skrocona">Nazwa skrócona</param>
        /// <returns>Kod błędu</returns>
        public long XU0019_5(string i_sDataPowstaniaObowiazku, string i_sNumer_NIP, string i_sNumer_REGON, string i_sNazwa_skrocona)
        {
            if (ID_PL_DRAMERO == 0) return 0;

            DbDataReader dr;
            Boolean bEmpty = true;
            if (!F_Czy_ostatni_okres_podlegania_platnika(i_sDataPowstaniaObowiazku))
            {
                using (DbCommand c = Connection.CreateCommand())
                {
                    // The column order NIP, REGON, short name matches indexes 0, 1 and 2 below.
                    c.CommandText = "SELECT " +
                                    " NIP_B_RACH , " +
                                    " REGON_B_RACH , " +
                                    " NAZWA_SKR_B_RACH " +
                                    "FROM PLATNIK_DRAMERO " +
                                    "WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
                    dr = c.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            bEmpty = false;

                            if (!PorownajWartoscZPolemBazy(0, i_sNumer_NIP, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(1, i_sNumer_REGON, dr))
                                break;
                            if (!PorownajWartoscZPolemBazy(2, i_sNazwa_skrocona, dr))
                                break;
                            
                            bEmpty = true;
                            break;
                        }
                    }
                    dr.Close();
                }
            }
            if (bEmpty)
                return 0;

            return 69001905;
        }

        /// <summary>
        /// Sprawdza czy podane dane identyfikacyjne konta bankowego 
        /// są niepuste w przypadku gdy w drugi blok danych identyfikacyjnych 
        /// jest pusty a dane identyfikacyjne konta bankowego są wypełnione.
        /// </summary>
        /// <param name="i_sNumer_NIP">Numer NIP</param>
        /// <param name="i_sNumer_REGON">Numer REGON</param>
        /// <param name="i_sNazwa_skrocona">Nazwa skrócona</param>
        /// <returns>Kod błędu</returns>
        public long XU0019_6(string i_sNumer_NIP, string i_sNumer_REGON, string i_sNazwa_skrocona)
        {
            if (ID_PL_DRAMERO == 0) return 0;

            DbDataReader dr;
            Boolean bEmpty = true;

            // This runs only when all three bank identification fields are empty in the
            // declaration. It then fails if the first payer row holds any non-null value in those
            // columns, meaning the declaration would leave stored data undeclared.
            if (EMPTY(i_sNumer_NIP) && EMPTY(i_sNumer_REGON) && EMPTY(i_sNazwa_skrocona))
            {

                using (DbCommand c = Connection.CreateCommand())
                {
                    c.CommandText = "SELECT " +
                                    " NIP_B_RACH , " +
                                    " REGON_B_RACH , " +
                                    " NAZWA_SKR_B_RACH " +
                                    "FROM PLATNIK_DRAMERO " +
                                    "WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
                    dr = c.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // bEmpty is reset per row, but the outer break means only the first
                            // row decides the result.
                            bEmpty = true;
                            for (int i = 0; i < dr.FieldCount; i++)
                            {
                                if (ObiektMaWartosc(dr.GetValue(i)))
                                    bEmpty = false;

                                if (!bEmpty)
                                    break;
                            }


                            break;
                        }
                    }
                    dr.Close();
                }
            }
            if (bEmpty)
                return 0;

            return 69001906;
        }

        /// <summary>
        /// Sprawdza czy podane jest skupienie danych adresowych do adresu korespondencyjnego 
        /// gdy brak jest wypełnienia danych identyfikacyjnych rachunku bankowego. 
        /// </summary>
        /// <param name="i_sKod_pocztowy">Kod pocztowy</param>
        /// <param name="i_sMiejscowosc">Miejscowość</param>
        /// <param name="i_sUlica">Ulica</param>
        /// <param name="i_sNumer_domu">Numer domu</param>
        /// <param name="i_sNumer_lokalu">Numer mieszkania</param>
        /// <param name="i_sSkrytka_poczt">Skrytka pocztowa</param>
        /// <param name="i_sNumer_telefonu">Numer telefonu</param>
        /// <param name="i_sSymbol_panstwa">Symbol panstwa</param>
        /// <param name="i_sAdres_poczty_elektr">Adres poczty elektronicznej</param>
        /// <returns>Kod błędu</returns>
        public long XU0019_7(string i_sKod_pocztowy, string i_sMiejscowosc, string i_sUlica, string i_sNumer_domu,
            string i_sNumer_lokalu, string i_sSkrytka_poczt, string i_sNumer_telefonu, string i_sSymbol_panstwa,
            string i_sAdres_poczty_elektr)
        {
            if (ID_PL_DRAMERO == 0) return 0;

            DbDataReader dr;
            Boolean bEmpty = true;
            // This mirrors XU0019_6 for the correspondence address. The rule fails only when every
            // declared field is empty while the stored type K address has any value.
            if (EMPTY(i_sKod_pocztowy) && EMPTY(i_sMiejscowosc) && EMPTY(i_sUlica) && EMPTY(i_sNumer_domu) &&
                EMPTY(i_sNumer_lokalu) && EMPTY(i_sSkrytka_poczt) && EMPTY(i_sNumer_telefonu) && EMPTY(i_sSymbol_panstwa)
                && EMPTY(i_sAdres_poczty_elektr))
            {
                using (DbCommand c = Connection.CreateCommand())
                {
                    c.CommandText = "SELECT " +
                                    " KODPOCZTOWY , " +
                                    " MIEJSCOWOSC , " +
                                    " SKRPOCZTOWA , " +
                                    " ULICA , NUMERDOMU , " +
                                    " NUMERLOKALU , " +
                                    " TELEFON , " +
                                    " FAKS , ADRPOCZTYEL " +
                                    "FROM PLATN_ADRES " +
                                    " WHERE TYP_ADRESU = \"K\" AND ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
                    dr = c.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            bEmpty = true;
                            for (int i = 0; i < dr.FieldCount; i++)
                            {
                                if (ObiektMaWartosc(dr.GetValue(i)))
                                    bEmpty = false;

                                if (!bEmpty)
                                    break;
                            }


                            break;
                        }
                    }
                    dr.Close();
                }
            }
            if (bEmpty)
                return 0;

            return 69001907;
        }

        /// <summary>
        /// Łączy poprzednie reguły w jedną regułę weryfikacyjną
        /// </summary>
        /// <param name="i_sDataPowstaniaObowiazku">Data powstania obowiązku</param>
        /// <param name="i_sK_Kod_pocztowy">Kod pocztowy z Adresu korespondencyjnego</param>
        /// <param name="i_sK_Miejscowosc">Nazwa miejscowości z Adresu korespondencyjnego</param>
        /// <param name="i_sK_Ulica">Ulica z Adresu korespondencyjnego</param>
        /// <param name="i_sK_Numer_domu">Nr domu z Adresu korespondencyjnego</param>
        /// <param name="i_sK_Numer_lokalu">Nr lokalu z Adresu korespondencyjnego</param>
        /// <param name="i_sK_Skrytka_poczt">Skrytka pocztowa  z Adresu korespondencyjnego</param>
        /// <param name="i_sK_Numer_telefonu">Numer telefonu z Adresu korespondencyjnego</param>
        /// <param name="i_sK_Symbol_panstwa">Symbol kraju z Adresu korespondencyjnego</param>
        /// <param name="i_sK_Adres_poczty_elektr">Adres poczty elektr. z Adresu korespondencyjnego</param>
        /// <param name="i_sS_Kod_pocztowy">Kod pocztowy z Adresu siedziby</param>
        /// <param name="i_sS_Miejscowosc">Nazwa miejscowości z Adresu siedziby</param>
        /// <param name="i_sS_Gmina_Dzielnica">Nr gminy z Adresu siedziby</param>
        /// <param name="i_sS_Ulica">Ulica z Adresu siedziby</param>
        /// <param name="i_sS_Numer_domu">Nr domu z Adresu siedziby</param>
        /// <param name="i_sS_Numer_lokalu">Nr lokalu z Adresu siedziby</param>
        /// <param name="i_sS_Numer_telefonu">Przedzwonny z Adresu siedziby</param>
        /// <param name="i_sS_Symbol_panstwa">Symbol kraju z Adresu siedziby</param>
        /// <param name="i_sS_Adres_poczty_elektr">Adres poczty elektr. z Adresu siedziby</param>
        /// <param name="i_sKod_pocztowy">Kod pocztowy z Adresu do korespondencji  z tytułu egzekucji składek</param>
        /// <param name="i_sMiejscowosc">Nazwa miejscowości Adresu do korespondencji  z tytułu egzekucji składek</param>
        /// <param name="i_sGmina_Dzielnica">Nr gminy Adresu do korespondencji  z tytułu egzekucji składek</param>
        /// <param name="i_sUlica">Ulica Adresu do korespondencji  z tytułu egzekucji składek</param>
        /// <param name="i_sNumer_domu">Nr domu Adresu do korespondencji  z tytułu egzekucji składek</param>
        /// <param name="i_sNumer_lokalu">Nr lokalu Adresu do korespondencji  z tytułu egzekucji składek</param>
        /// <param name="i_sNumer_telefonu">Przedzwonny Adresu do korespondencji  z tytułu egzekucji składek</param>
        /// <param name="i_sSymbol_panstwa">Symbol kraju Adresu do korespondencji  z tytułu egzekucji składek</param>
        /// <param name="i_sNumer_rachunku">Nr rachunku bankowego</param>
        /// <param name="i_sNumer_NIP">Nr NIP z danych identyfikacyjnych konta bankowego</param>
        /// <param name="i_sNumer_REGON">Nr REGON z danych identyfikacyjnych konta bankowego</param>
        /// <param name="i_sNazwa_skrocona">Nazwa skrócona z danych identyfikacyjnych konta bankowego</param>
        /// <param name="i_sData_wypelnienia">Data wypełnienia deklaracji</param>
        /// <returns>Kod błędu</returns>
        public long XU0019_8(string i_sDataPowstaniaObowiazku, string i_sK_Kod_pocztowy, string i_sK_Miejscowosc,
            string i_sK_Ulica, string i_sK_Numer_domu, string i_sK_Numer_lokalu, string i_sK_Skrytka_poczt, string i_sK_Numer_telefonu,
            string i_sK_Symbol_panstwa, string i_sK_Adres_poczty_elektr, string i_sS_Kod_pocztowy, string i_sS_Miejscowosc,
            string i_sS_Gmina_Dzielnica, string i_sS_Ulica, string i_sS_Numer_domu, string i_sS_Numer_lokalu,
            string i_sS_Numer_telefonu, string i_sS_Symbol_panstwa, string i_sS_Adres_poczty_elektr,
            string i_sKod_pocztowy, string i_sMiejscowosc, string i_sGmina_Dzielnica, string i_sUlica,
            string i_sNumer_domu, string i_sNumer_lokalu, string i_sNumer_telefonu, string i_sSymbol_panstwa,
            string i_sNumer_rachunku, string i_sNumer_NIP, string i_sNumer_REGON, string i_sNazwa_skrocona,
            string i_sData_wypelnienia)
        {
            if (ID_PL_DRAMERO == 0) return 0;
            DbCommand c;
            DbDataReader dr;
            DateTime dToday;
            DateTime dData_wypelnienia;
            Boolean bEmpty = true;
            Boolean bAdresPelny;
            // The fill date is compared with a window of the last seven days, including today. For
            // example, with a system date of 15.03 the window is 08.03 to 15.03. An unparsable
            // fill date leaves DateTime.MinValue, which falls before the window.
            dToday = SystemDate_DMR();
            DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, DateTimeStyles.None, out dData_wypelnienia);
            String[] sTypyAdresow;
            // DRAMERO_ZUA also checks the third address block (type Z). Other document types check
            // only the seat (S) and correspondence (K) addresses.
            if (TypDokumentu.Equals(enTypDokumentu.ZUA))
            {
                sTypyAdresow = new String[] { "S", "K", "Z" };
                bAdresPelny = EXIST(i_sK_Kod_pocztowy) || EXIST(i_sK_Miejscowosc) || EXIST(i_sK_Ulica) ||
                    EXIST(i_sK_Numer_domu) || EXIST(i_sK_Numer_lokalu) || EXIST(i_sK_Skrytka_poczt) ||
                    EXIST(i_sK_Numer_telefonu) || EXIST(i_sK_Symbol_panstwa) || EXIST(i_sK_Adres_poczty_elektr) ||
                    EXIST(i_sS_Kod_pocztowy) || EXIST(i_sS_Miejscowosc) || EXIST(i_sS_Gmina_Dzielnica) ||
                    EXIST(i_sS_Ulica) || EXIST(i_sS_Numer_domu) || EXIST(i_sS_Numer_lokalu) ||
                    EXIST(i_sS_Numer_telefonu) || EXIST(i_sS_Symbol_panstwa) || EXIST(i_sS_Adres_poczty_elektr) ||
                    EXIST(i_sKod_pocztowy) || EXIST(i_sMiejscowosc) || EXIST(i_sGmina_Dzielnica) ||
                    EXIST(i_sUlica) || EXIST(i_sNumer_domu) || EXIST(i_sNumer_lokalu) ||
                    EXIST(i_sNumer_telefonu) || EXIST(i_sSymbol_panstwa);
            }
            else
            {
                sTypyAdresow = new String[] { "S", "K" };

                bAdresPelny = EXIST(i_sK_Kod_pocztowy) || EXIST(i_sK_Miejscowosc) || EXIST(i_sK_Ulica) ||
                    EXIST(i_sK_Numer_domu) || EXIST(i_sK_Numer_lokalu) || EXIST(i_sK_Skrytka_poczt) ||
                    EXIST(i_sK_Numer_telefonu) || EXIST(i_sK_Symbol_panstwa) || EXIST(i_sK_Adres_poczty_elektr) ||
                    EXIST(i_sS_Kod_pocztowy) || EXIST(i_sS_Miejscowosc) || EXIST(i_sS_Gmina_Dzielnica) ||
                    EXIST(i_sS_Ulica) || EXIST(i_sS_Numer_domu) || EXIST(i_sS_Numer_lokalu) ||
                    EXIST(i_sS_Numer_telefonu) || EXIST(i_sS_Symbol_panstwa) || EXIST(i_sS_Adres_poczty_elektr);


            }


            if (!F_Czy_ostatni_okres_podlegania_platnika(i_sDataPowstaniaObowiazku))
            {
                // The stored-data search runs only when the fill date is outside the seven-day
                // window and the obligation date is not in the last coverage period. In all other
                // cases bEmpty stays true and the rule passes.
                if (dData_wypelnienia.CompareTo(dToday.AddDays(-7D)) < 0 || dData_wypelnienia.CompareTo(dToday) > 0)
                {
                    // At least one address, account or bank identification field must be declared
                    // for the rule to look at the database.
                    if (bAdresPelny || EXIST(i_sNumer_rachunku) ||
                         EXIST(i_sNumer_NIP) || EXIST(i_sNumer_REGON) || EXIST(i_sNazwa_skrocona))
                    {

                        c = Connection.CreateCommand();
                        try
                        {
                            // The search stops at the first address type whose first row has any
                            // value. bEmpty becomes false, which means "stored data found" and
                            // leads to 69001908.
                            foreach (string typ in sTypyAdresow)
                            {
                                c.CommandText = "SELECT	" +
                                                       "KODPOCZTOWY, " +
                                                       "MIEJSCOWOSC, " +
                                                       "GMINA, " +
                                                       "ULICA, " +
                                                       "NUMERDOMU, " +
                                                       "NUMERLOKALU, " +
                                                       "SKRPOCZTOWA,  " +
                                                       "TELEFON, " +
                                                       "FAKS,  " +
                                                       "ADRPOCZTYEL " +
                                                     "FROM PLATN_ADRES " +
                                                     "WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString() + " AND TYP_ADRESU = \"" + typ + "\"";
                                dr = c.ExecuteReader();
                                if (dr.HasRows)
                                {
                                    while (dr.Read() && bEmpty != false)
                                    {
                                        for (int i = 0; i < dr.FieldCount; i++)
                                        {
                                            // Columns that do not belong to an address type are
                                            // skipped. They are GMINA for K, the post box for S
                                            // and Z, and the e-mail address for Z, so values in
                                            // them do not count as stored data.
                                            if ((typ.Equals("K") && dr.GetName(i).Equals("GMINA")) ||
                                                (typ.Equals("S") && dr.GetName(i).Equals("SKRPOCZTOWA")) ||
                                                (typ.Equals("Z") && dr.GetName(i).Equals("SKRPOCZTOWA")) ||
                                                (typ.Equals("Z") && dr.GetName(i).Equals("ADRPOCZTYEL")))
                                                continue;
                                            if (ObiektMaWartosc(dr.GetValue(i)))
                                                bEmpty = false;

                                            if (!bEmpty)
                                                break;
                                        }

                                        // Only the first row of each address type is inspected.
                                        break;
                                    }
                                }
                                dr.Close();
                                if (!bEmpty)
                                    break;
                            }



                            // The account table is checked only when no address data was found.
                            // Any stored account is enough to fail.
                            if (bEmpty)
                            {
                                c.CommandText = "SELECT  COUNT(*) FROM PLATN_RACHBANK WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();
                                if (Convert.ToInt32(c.ExecuteScalar()) > 0)
                                    bEmpty = false;
                            }
                            
                            // The bank identification columns are the last source checked, again
                            // using only the first row.
                            if (bEmpty)
                            {
                                c.CommandText = "SELECT " +
                                                       "NIP_B_RACH , " +
                                                       "REGON_B_RACH , " +
                                                       "NAZWA_SKR_B_RACH " +
                                                     "FROM PLATNIK_DRAMERO " +
                                                     "WHERE ID_PL_DRAMERO = " + ID_PL_DRAMERO.ToString();

                                dr = c.ExecuteReader();
                                if (dr.HasRows)
                                {
                                    while (dr.Read() && bEmpty != false)
                                    {
                                        for (int i = 0; i < dr.FieldCount; i++)
                                        {
                                            if (ObiektMaWartosc(dr.GetValue(i)))
                                                bEmpty = false;

                                            if (!bEmpty)
                                                break;
                                        }


                                        break;
                                    }
                                }
                                dr.Close();
                            }
                        }
                        finally
                        {
                            if (c != null) c.Dispose();
                        }
                        
                    }
                }
            }
            
            if (bEmpty)
                return 0;

            return 69001908;
        }

        /// <summary>
        /// Sprawdza czy data wypełnienia formularza mieści się w ostatnich 7 dniach
        /// </summary>
        /// <param name="i_sDataPowstaniaObowiazku">Data powstania obowiązku</param>
        /// <param name="i_sData_wypelnienia">Data wypełnienia deklaracji</param>
        /// <returns>Kod błędu</returns>
        public long XU0019_9(string i_sDataPowstaniaObowiazku, string i_sData_wypelnienia)
        {
            if (ID_PL_DRAMERO == 0) return 0;

            DateTime Data_wypelnienia, today = SystemDate_DMR();
            Boolean bOK = true;

            DateTime.TryParseExact(i_sData_wypelnienia, "ddMMyyyy", culture, DateTimeStyles.None, out Data_wypelnienia);

            // This is the complement of XU0019_8. When the obligation date is in the last coverage
            // period, the fill date must lie within the last seven days up to today, otherwise the
            // rule returns 69001909.
            if (F_Czy_ostatni_okres_podlegania_platnika(i_sDataPowstaniaObowiazku))
            {
                if (Data_wypelnienia.CompareTo(today.AddDays(-7D)) < 0 || Data_wypelnienia.CompareTo(today) > 0)
                {
                    bOK = false;
                }
            }
            if (bOK)
                return 0;

            return 69001909;
        }
        #endregion Reguły --- XU-0019

        #region Reguły --- XU-0020
        /// <summary>
        /// Sprawdza czy istniejetaki sam członek rodziny jeżeli podano zgłoszenie wyrejereestrowania
        /// </summary>
        /// <param name="i_sNAZWISKO">Nazwisko</param>
        /// <param name="i_sIMIE">Imię</param>
        /// <param name="i_sPESEL">Pesel</param>
        /// <param name="i_sRODZDOK">Rodzaj dokumentu tożsamości</param>
        /// <param name="i_sSERIANRDOK">Seria i numer dokumentu</param>
        /// <param name="i_sNIP">Nip</param>
        /// <param name="i_sZgl_wyrej_czlonka_rodziny">Zgłoszenie wyrejestrowania</param>
        /// <returns>Kod błędu</returns>
        public long XU0020_1(string i_sNAZWISKO, string i_sIMIE, string i_sPESEL, string i_sRODZDOK, string i_sSERIANRDOK,
            string i_sNIP, string i_sZgl_wyrej_czlonka_rodziny)
        {
            DateTime? dtDataWyrejestrowania;
            DateTime? dtDataDolaczenia;
            // Both a payer id and an insured-person id are required. Without either, family-member
            // rules pass.
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0) return 0;

            // The value "2" is compared after removing spaces. Only then must the family member
            // already exist in the stored family table, otherwise 69002001.
            if (WRFDelSpacjeStrcmp(i_sZgl_wyrej_czlonka_rodziny, "2") == 0
                    && !F_TenSamCzlonekRodzinyTbl(i_sNAZWISKO, i_sIMIE, i_sPESEL, i_sRODZDOK, i_sSERIANRDOK, i_sNIP,
                        out dtDataWyrejestrowania, out dtDataDolaczenia))
            {
                return 69002001;
            }


            return 0;
        }
        #endregion Reguły --- XU-0020

        #region Reguły --- XU-0021
        /// <summary>
        /// Sprawdza czy data utraty uprawnień jest niepusta jeżeli Zgłoszenie wyrejestrowania
        /// członka rodziny chorego = 2.
        /// </summary>
        /// <param name="i_sNAZWISKO">Nazwisko</param>
        /// <param name="i_sIMIE">Imię</param>
        /// <param name="i_sPESEL">Pesel</param>
        /// <param name="i_sRODZDOK">Rodzaj dokumentu tożsamości</param>
        /// <param name="i_sSERIANRDOK">Seria i numer dokumentu</param>
        /// <param name="i_sNIP">Nip</param>
        /// <param name="i_sZgl_wyrej_czlonka_rodziny">Zgłoszenie wyrejestrowania</param>
        /// <param name="i_sData_utraty_uprawnien">Data utraty uprawnień</param>
        /// <returns>Kod błędu</returns>
        public long XU0021_1(string i_sNAZWISKO, string i_sIMIE, string i_sPESEL, string i_sRODZDOK, string i_sSERIANRDOK,
            string i_sNIP, string i_sZgl_wyrej_czlonka_rodziny, string i_sData_utraty_uprawnien)
        {

            // A blank loss-of-rights date skips the rule, so the TryParseExact below sees only
            // non-blank input.
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0 || POMINSPACJE(i_sData_utraty_uprawnien) == 0) return 0;

            DateTime? dtDataWyrejestrowania;
            DateTime? dtDataDolaczenia;
            DateTime dtDataUtraty;

            // The nested if binds to this condition. The date check runs only for a matching
            // stored family member that has a deregistration date.
            if (WRFDelSpacjeStrcmp(i_sZgl_wyrej_czlonka_rodziny, "2") == 0 &&
                    F_TenSamCzlonekRodzinyTbl(i_sNAZWISKO, i_sIMIE, i_sPESEL, i_sRODZDOK, i_sSERIANRDOK, i_sNIP,
                        out dtDataWyrejestrowania, out dtDataDolaczenia))

                if (dtDataWyrejestrowania.HasValue)
                {
                    DateTime.TryParseExact(i_sData_utraty_uprawnien, "ddMMyyyy", culture,
                    DateTimeStyles.None, out dtDataUtraty);
                    // The declared loss-of-rights date must not be earlier than the stored
                    // deregistration date. Earlier gives 69002101.
                    if (dtDataUtraty.CompareTo(dtDataWyrejestrowania) < 0)
                    {
                        return 69002101;
                    }
                }


            return 0;

        }
        #endregion Reguły --- XU-0021

        #region Reguły --- XU-0022
        /// <summary>
        /// Sprawdza czy jak Zgłoszenie wyrejestrowania członka rodziny chorego = 2 to Data wyrejestrowania członka rodziny
        /// ubezpieczonego w FORMULARZU > Data utraty uprawnień członka rodziny ubezpieczonego w BLOKU D formularza.
        /// </summary>
        /// <param name="i_sNAZWISKO">Nazwisko</param>
        /// <param name="i_sIMIE">Imię</param>
        /// <param name="i_sPESEL">Pesel</param>
        /// <param name="i_sRODZDOK">Rodzaj dokumentu tożsamości</param>
        /// <param name="i_sSERIANRDOK">Seria i numer dokumentu</param>
        /// <param name="i_sNIP">Nip</param>
        /// <param name="i_sZgl_wyrej_czlonka_rodziny">Zgłoszenie wyrejestrowania</param>
        /// <param name="i_sData_utraty_uprawnien">Data utraty uprawnień</param>
        /// <returns>Kod błędu</returns>
        public long XU0022_1(string i_sNAZWISKO, string i_sIMIE, string i_sPESEL, string i_sRODZDOK, string i_sSERIANRDOK,
            string i_sNIP, string i_sZgl_wyrej_czlonka_rodziny, string i_sData_utraty_uprawnien)
        {
            if (ID_PL_DRAMERO == 0 || ID_UB_DRAMERO == 0) return 0;

            DateTime? dtDataWyrejestrowania;
            DateTime? dtDataDolaczenia;
            DateTime dtDataUtraty;
            // This requires the same conditions as XU0021_1 before the comparison.
            if (WRFDelSpacjeStrcmp(i_sZgl_wyrej_czlonka_rodziny, "2") == 0 &&
                    F_TenSamCzlonekRodzinyTbl(i_sNAZWISKO, i_sIMIE, i_sPESEL, i_sRODZDOK, i_sSERIANRDOK, i_sNIP,
                        out dtDataWyrejestrowania, out dtDataDolaczenia))

                if (dtDataWyrejestrowania.HasValue)
                {
                    DateTime.TryParseExact(i_sData_utraty_uprawnien, "ddMMyyyy", culture,
                    DateTimeStyles.None, out dtDataUtraty);
                    // The declared date is compared with the stored joining date, not the
                    // deregistration date. A later loss-of-rights date gives 69002201. A stored
                    // member without a joining date passes.
                    if (dtDataDolaczenia.HasValue && dtDataUtraty.CompareTo(dtDataDolaczenia) > 0)
                    {
                        return 69002201;
                    }
                }


            return 0;
        }
        #endregion Reguły --- XU-0022

        #region Reguły --- XP-0214_1
        /// <summary>
        /// Sprawdza wypełnienie tego pola, jeżeli jest wypełnione
        /// dwoje pól z wynagrodzeniami
        /// </summary>
        /// <param name="i_sPodstawa__emerytalne_i_rentowe">Podstawa - emerytalne i rentowe</param>
        /// <param name="i_sPodstawa__wypadkowe">Podstawa - wypadkowe</param>
        /// <param name="i_sInformacja_o_przekroczeniu">Informacja o przekroczeniu</param>
        /// <returns>Kod błędu</returns>
        public long XP0214_1(string i_sPodstawa__emerytalne_i_rentowe, string i_sPodstawa__wypadkowe,
            string i_sInformacja_o_przekroczeniu)
        {
            double kwotaER, kwotaW;
            // The error is raised only when both bases parse, the pension base is positive and
            // smaller than the accident base, and the exceeding-information field is empty. For
            // example, 3000.00 against 4000.00 with no information gives 61021401.
            if (EXIST(i_sPodstawa__emerytalne_i_rentowe)
                && EXIST(i_sPodstawa__wypadkowe)
                && f_String_bTryParseKwota(i_sPodstawa__emerytalne_i_rentowe, out kwotaER)
                && f_String_bTryParseKwota(i_sPodstawa__wypadkowe, out kwotaW)
                && kwotaER > 0 && kwotaER < kwotaW
                && EMPTY(i_sInformacja_o_przekroczeniu))
            {
                return 61021401;
            }

            return 0;
        }
        #endregion Reguły --- XP-0214_1

        #region Reguły --- XP-0214_2
        /// <summary>
        /// Sprawdza wypełnienie tego pola, jeżeli jest wypełnione
        /// dwoje pól z wynagrodzeniami
        /// </summary>
        /// <param name="i_sPodstawa__chorobowa">Podstawa - chorobowe</param>
        /// <param name="i_sPodstawa__wypadkowe">Podstawa - wypadkowe</param>
        /// <returns>Kod błędu</returns>
        public long XP0214_2(string i_sPodstawa__chorobowa, string i_sPodstawa__wypadkowe)
        {
            double kwotaW, kwotaC;
            // A blank, unparsable or non-positive accident base skips the rule. Otherwise a
            // sickness base above it fails. For example, 5000.00 against 4000.00 gives 61021402.
            if (POMINSPACJE(i_sPodstawa__wypadkowe) == 0 ||
                POMINSPACJE(i_sPodstawa__chorobowa) == 0)
            {
                return 0;
            }

            if (!f_String_bTryParseKwota(i_sPodstawa__wypadkowe, out kwotaW))
            {
                return 0;
            }
            if (kwotaW <= 0)
            {
                return 0;
            }
            if (!f_String_bTryParseKwota(i_sPodstawa__chorobowa, out kwotaC))
            {
                return 0;
            }
            if (kwotaC > kwotaW)
            {
                return 61021402;
            }

            return 0;
        }
        #endregion Reguły --- XP-0214_2

        #region Reguły --- XP-0214_3
        /// <summary>
        /// Sprawdza poprawność danych z bloku Kwota wyliczonej 
        /// składki na Fundusz Pracy (FP) za miesiac za jaki składki
        /// opłacone, oraz kod tytułu ubezpieczenia 0510
        /// </summary>
        /// <param name="i_sKod_tyt">Kod tytułu ubezpieczenia</param>
        /// <param name="i_sKwota_FP">Wyliczona składka na fundusz pracy</param>
        /// <param name="i_sIdentyfikator_okres">Identyfikator deklararacji - okres</param>
        /// <returns>Kod błędu</returns>
        public long XP0214_3(string i_sKod_tyt, string i_sKwota_FP, string i_sIdentyfikator_okres)
        {
            DateTime poczatek, koniec;
            // The rule applies only to title code 0510 with a Labour Fund amount that is not
            // positive. The exact string comparison means padded codes do not match.
            if (!i_sKod_tyt.Equals("0510") || atof(i_sKwota_FP) > 0)
            {
                return 0;
            }

            poczatek = new DateTime();
            koniec = new DateTime();

            // An unparsable period skips the rule rather than failing it.
            if (!f_sIdOkresu_bTryParsePoczKon(i_sIdentyfikator_okres, ref poczatek, ref koniec))
            {
                return 0;
            }



            // The end and start dates are passed in that order.
            List<string> zbiorFP = repl_DajPodleganieKolumnaERCWZ(i_sKod_tyt, "", "", koniec, poczatek, true);

            if (zbiorFP.Count == 0)
            {
                return 0;
            }
            else
            {
                foreach (string fp in zbiorFP)
                {
                    // Each returned entry is read at positions 0 and 1, so it must hold at least
                    // two characters. An 'O' in either position means the fund contribution is
                    // due, so a zero amount is an error.
                    if (fp[0] == 'O' || fp[1] == 'O')
                    {
                        return 61021403;
                    }
                }
            }
            

            return 0;
        }
        #endregion Reguły --- XP-0214_3

        #region Reguły --- XU-0046
        /// <summary>
        /// Sprawdza poprawność przypisania identyfikatora płatnika DRAMERO do pola NIP
        /// </summary>
        /// <param name="i_sNIP">NIP płatnika składek</param>
        /// <returns>Kod błędu</returns>
        public long XU0046_1(string i_sNIP)
        {
            
            // Any id of zero or below counts as "payer not found in the database" for the NIP
            // field.
            if (ID_PL_DRAMERO <= 0)
	        {
		        return 69004601;
	        }

            return 0;
        }
        #endregion Reguły --- XU-0046_1

        #region Reguły --- XU-0046_2
        /// <summary>
        /// Sprawdza poprawność przypisania identyfikatora płatnika DRAMERO do pola NIP
        /// </summary>
        /// <param name="i_sZgloszenie_zmiany">Zgłoszenie zmiany</param>
        /// <param name="i_sNIP">NIP płatnika składek</param>
        /// <returns>Kod błędu</returns>
        public long XU0046_2(string i_sZgloszenie_zmiany, string i_sNIP)
        {
            // The missing-payer error applies only when a change declaration is present.
            if (EXIST(i_sZgloszenie_zmiany))
            {
                if (ID_PL_DRAMERO <= 0)
                {
                    return 69004602;
                }
                    
            }

            return 0;
        }
        #endregion Reguły --- XU-0046_2

        #region Reguły --- XU-0046_3
        /// <summary>
        /// Sprawdza poprawność przypisania identyfikatora płatnika DRAMERO do pola NIP
        /// </summary>
        /// <param name="i_sZgloszenie">Zgłoszenie</param>
        /// <param name="i_skod_tytulu">Kod tytułu</param>
        /// <param name="i_sNIP">NIP płatnika składek</param>
        /// <returns>Kod błędu</returns>
        public long XU0046_3(string i_sZgloszenie, string i_skod_tytulu, string i_sNIP)
        {
            // The missing-payer error is raised only for a non-blank declaration whose title code
            // fails the identification check for the current document type.
            if(POMINSPACJE(i_sZgloszenie)!=0 && !sl_bSprawdzTytUbIdent(i_skod_tytulu,TypDokumentu.ToString(),"","",true))
            {
		        if (ID_PL_DRAMERO <= 0)
		        {
			        return 69004603;
		        }
            }

            return 0;
        }
        #endregion Reguły --- XU-0046_3
    }
}
