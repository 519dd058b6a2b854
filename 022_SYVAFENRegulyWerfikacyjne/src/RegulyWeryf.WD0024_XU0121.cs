using SYVAFEN.BAZAINFO;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.REGWER;
using SYVAFEN.SHEMATYWYLICZ;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.USTAWIENIA;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    public partial class RegulyWeryf
      : IRegulyWeryf
    {
        #region WŁAŚCIWOŚCI I METODY WŁASNE DLA REGULYWERYF 

        /// <summary>
        /// Opens the address database on first use and keeps the connection, command and adapter
        /// for later calls. Returns false when the connection is not open, and the address rules
        /// then skip their checks instead of failing.
        /// </summary>
        private bool InicjujPolaczenieDoBazyAdresowej()
        {
            if (this.m_BazaAdresowaConnection == null)
            {
                string sDANE = Ustawienia.DANE;
                // Defaults to slU_Adres.sqlite in the DANE folder. A non-blank BazaAdresowa
                // setting overrides the folder. If reading that setting throws, the default path
                // stays.
                string sBazaAdresowa = System.IO.Path.Combine(sDANE, "slU_Adres.sqlite");
                try
                {
                    sDANE = Ustawienia.BazaAdresowa;
                    if (sDANE != null && sDANE.Trim().Length > 0)
                    {
                        sBazaAdresowa = System.IO.Path.Combine(sDANE, "slU_Adres.sqlite");
                    }
                }
                catch (Exception ex_Ustawienia)
                {}
                
                //BAZAINFO Standardowa klasa dostępu do bazy danych INFORBUD X rozumie parametry połączenia tylko w jednej wersji:
                // "Data Source=baza.sqlite;Pooling=false;FailIfMissing=true"
                //A 20-05: Stosujemy ścieżkę i nazwę bazy z ustawienia DANE / BazaAdresowa 
                string sStringConnection = "Data Source=:memory:;Pooling=false;FailIfMissing=true";
                // The data access class accepts only this exact parameter layout, so the path is
                // put in place of the placeholder rather than building a new string.
                sStringConnection = sStringConnection.Replace(":memory:", sBazaAdresowa);
                SYVAFEN.BAZAINFO.Obiekty oObiekty = new SYVAFEN.BAZAINFO.Obiekty();
                m_BazaAdresowaConnection = oObiekty.CreateConnection(sStringConnection);
                // A null connection, command or adapter is logged and rethrown as an exception,
                // not reported as a validation error.
                if (m_BazaAdresowaConnection == null)
                    this.m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu DbConnection: " + sStringConnection);

                m_BazaAdresowaConnection.Open();

                m_BazaAdresowaCommand = oObiekty.CreateCommand(null, m_BazaAdresowaConnection);
                if (m_BazaAdresowaCommand == null)
                    this.m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu DbCommand: " + m_BazaAdresowaConnection.ToString());

                m_BazaAdresowaDataAdapter = oObiekty.CreateDataAdapter(null, m_BazaAdresowaConnection);
                if (m_BazaAdresowaDataAdapter == null)
                    this.m_log.ZapiszIRzucWyjatek("Nie udało się stworzyć obiektu DbDataAdapter: " + m_BazaAdresowaConnection.ToString());
            }
            if (m_BazaAdresowaConnection != null && m_BazaAdresowaConnection.State != ConnectionState.Closed)
                return true;
            else
                return false;
        }
        #endregion //WŁAŚCIWOŚCI I METODY WŁASNE DLA REGULYWERYF 

        #region  5. PRZYPADKI BŁĘDÓW WPROWADZANIA ADRESU W MINIMALNEJ WERSJI POTRZEBNEJ KAŻDEMU ZGŁOSZENIU

        //WD0024_1 - Adres minimum: miejscowość, kod pocztowy, (gmina), symbol kraju. Np. dla świadczenia rehabilitacyjnego
        public long WD0024_1(string i_sMiejscowosc, string i_sGmina, string i_sSymbol_panstwa, string i_sKod_poczt)
        {
            long lRetVal = 0; //OK
            // A commune of "BRAK ADRESU", in any letter case and spacing, means the form states
            // there is no address, so nothing is checked.
            if (i_sGmina != null && i_sGmina.Trim().Replace(" ", "").ToUpper() == "BRAKADRESU")
                return lRetVal;

            if (i_sSymbol_panstwa == null) //Brak pola Symbol_panstw, nie ma się czego czepiać
                return lRetVal;
            // A filled country symbol marks a foreign address, and foreign addresses are not
            // checked against the domestic database.
            if (i_sSymbol_panstwa.Trim().Length > 0)
                return lRetVal;

                
            if (i_sMiejscowosc == null  //Nie ma takiego pola na formularzu, nie ma się czego czepiać
                || i_sGmina == null     //Nie ma takiego pola na formularzu, nie ma się czego czepiać
                || i_sKod_poczt == null //Nie ma takiego pola na formularzu, nie ma się czego czepiać
                ) 
                return lRetVal;
            //Pola są:
            if (i_sMiejscowosc.Trim().Length == 0 
                || i_sGmina.Trim().Length == 0 
                || i_sKod_poczt.Trim().Length == 0
                )   //Przynajmniej w jednym polu adres jest niewypełniony, ale nie wszędzie
                return lRetVal;

            //Jeśli nie udało się zainicjować połączenia z bazą adresową nie uruchamiamy sprawdzania
            if (InicjujPolaczenieDoBazyAdresowej() == false)
                return lRetVal;

            // Town names are compared in upper case. Single quotes are doubled so that names
            // containing an apostrophe still form a valid SQL literal.
            string sRozkaz = "SELECT ID FROM S_ADRES_MIEJSC WHERE MIEJSCOWOSC='" + i_sMiejscowosc.ToUpper().Replace("'", "''") + "' LIMIT 1";
            m_BazaAdresowaCommand.CommandText = sRozkaz;
            object oParam = m_BazaAdresowaCommand.ExecuteScalar();
            // ExecuteScalar returns null when no row matches, which means the town is unknown.
            if (oParam == null)
                return -1L; //błąd malformated: Nie ma takiej miejscowości
            return lRetVal;
        }


        //WD0024_2 - Adres minimum: miejscowość, ulica, (gmina), symbol kraju. Np. dla raportu miesięcznego
        public long WD0024_2(string i_sMiejscowosc, string i_sGmina, string i_sUlica, string i_sSymbol_panstwa, string i_sKod_poczt)
        {
            long lRetVal = 0; //OK

            // Unlike WD0024_1, this dereferences i_sGmina before any null test, so callers must
            // pass a non-null commune.
            if (i_sGmina.Trim().Replace(" ", "").ToUpper() == "BRAKADRESU") //zrobione – konieczność sprawdzenia tego warunku potwierdzona, ale na wcześniejszym etapie REPLIKATORA, żeby wiedzieć co podstawiać pod sGmina
                return lRetVal;

            if (i_sSymbol_panstwa == null) //Brak pola Symbol_panstw, nie ma się czego czepiać
                return lRetVal;
            if (i_sSymbol_panstwa.Trim().Length > 0) //Pole Symbol_panstwa jest wypełnione, nie będziemy sprawdzać czy adres jest krajowy czy nie
                return lRetVal;

            if (i_sMiejscowosc == null || i_sUlica == null) //Nie ma takich pól na formularzu, nie ma się czego czepiać
                return lRetVal;
            //Pola są:
            if (i_sMiejscowosc.Trim().Length == 0 || i_sUlica.Trim().Length == 0) //Przynajmniej w jednym polu adres jest niewypełniony, ale nie wszędzie
                return lRetVal;

            //Jeśli nie udało się zainicjować połączenia z bazą adresową nie uruchamiamy sprawdzania
            if (InicjujPolaczenieDoBazyAdresowej() == false)
                return lRetVal;

            // Passes when any town with this name has a street with this name. The postcode and
            // commune are not used in this query.
            string sRozkaz = "SELECT S_ADRES_MIEJSC.SYM_MIEJSC FROM S_ADRES_MIEJSC, S_ADRES_ULIC WHERE S_ADRES_MIEJSC.MIEJSCOWOSC='" + i_sMiejscowosc.ToUpper().Replace("'", "''") + "' AND S_ADRES_ULIC.ULICA = '" + i_sUlica.ToUpper().Replace("'", "''") + "' AND S_ADRES_MIEJSC.SYM_MIEJSC=S_ADRES_ULIC.SYM_MIEJSC LIMIT 1";

            m_BazaAdresowaCommand.CommandText = sRozkaz;
            object oParam = m_BazaAdresowaCommand.ExecuteScalar();
            if (oParam == null)
                return -1L; //Nie ma pasującego miejscowości i ulicy
            return lRetVal;
        }

        //WD0024_3 - Adres minimum: miejscowość, kod pocztowy, ulica, numer domu, (gmina), symbol kraju. Np. dla raportu rocznego
        public long  WD0024_3(string i_sMiejscowosc, string i_sGmina, string i_sKodPocztowy, string i_sUlica, string i_sNumerDomu, string i_sSymbol_panstwa)
        {
            long lRetVal = 0; //OK

            if (i_sGmina != null && i_sGmina.Trim().Replace(" ", "").ToUpper() == "BRAKADRESU") //zrobione – konieczność sprawdzenia tego warunku potwierdzona, ale na wcześniejszym etapie (początek przypadku WD0024 na poziomie raportów), żeby wiedzieć co podstawiać pod sGmina
                return lRetVal;
            if (i_sSymbol_panstwa != null && i_sSymbol_panstwa.Trim().Length > 0)//Pole Symbol_panstwa jest wypełnione, nie będziemy sprawdzać czy adres jest krajowy czy nie
                return lRetVal;

            // Any null field means the form has no such field, so the check is skipped.
            if (i_sMiejscowosc == null || i_sGmina == null || i_sKodPocztowy == null || i_sUlica == null || i_sNumerDomu == null) //Nie ma takich pól na formularzu, nie ma się czego czepiać
                return lRetVal;
            //Pola są:
            if (i_sMiejscowosc.Trim().Length == 0 || i_sKodPocztowy.Trim().Length == 0) //Przynajmniej w jednym polu adres jest niewypełniony, ale nie wszędzie
                return lRetVal;

            //Sprawdzenie istnienia miejscowości
            if (WD0024_X(i_sMiejscowosc, "", i_sKodPocztowy, null, "", "") != 0)
                return -1L;
            else
                return WD0024_X(i_sMiejscowosc, i_sGmina, i_sKodPocztowy, i_sUlica, i_sNumerDomu, i_sSymbol_panstwa);
        }

        /// <summary>
        /// Checks the address against the postal database and returns 0 or -1. It also returns 0
        /// when the database cannot be opened. Only the first matching town row is examined,
        /// because every branch inside the loop returns.
        /// </summary>
        public long WD0024_X(string i_sMiejscowosc, string i_sGmina, string i_sKodPocztowy, string i_sUlica, string i_sNumerDomu, string i_sSymbol_panstwa)
        {
            //***Jeśli nie udało się zainicjować połączenia z bazą adresową nie uruchamiamy sprawdzania
            if (InicjujPolaczenieDoBazyAdresowej() == false)
                return 0L;

            string sRozkaz;

            //POBIERAMEY REKORDY Z PLIKU MIEJSCOWOŚCI DLA KODU POCZTOWEGO I SPRAWDZAMY MIEJSCOWOŚĆ
            sRozkaz = "SELECT S_ADRES_MIEJSC.KOD_POCZTOWY, S_ADRES_MIEJSC.SYM_MIEJSC,S_ADRES_MIEJSC.ULICE FROM S_ADRES_PNA, S_ADRES_MIEJSC WHERE S_ADRES_PNA.KOD_POCZTOWY='" + i_sKodPocztowy.ToUpper().Replace("'", "''") + "' AND S_ADRES_MIEJSC.MIEJSCOWOSC='" + i_sMiejscowosc.ToUpper().Replace("'", "''") + "' AND S_ADRES_PNA.SYM_MIEJSC = S_ADRES_MIEJSC.SYM_MIEJSC ";
            m_BazaAdresowaDataAdapter.SelectCommand.CommandText = sRozkaz;

            DataTable dtMiejscowosc = new DataTable();
            try
            {
                this.m_BazaAdresowaDataAdapter.Fill(dtMiejscowosc);

                //POBIERAMY DLA KAŻDEGO KODU POCZTOWEGO DANEGO MIEJSCOWOSC.id SPRAWDZAMY ULICĘ
                foreach (DataRow oDataRow_1 in dtMiejscowosc.Rows)
                {
                    DataRow dr = oDataRow_1;
                    object oULICE = dr["ULICE"];
                    object osym_miejsc = dr["SYM_MIEJSC"];
                    object oKOD_POCZTOWY = dr["KOD_POCZTOWY"];
                    // A null street means the caller only wants the town and postcode pair
                    // checked; the street and house number are skipped.
                    if (i_sUlica == null)
                    {
                        if (oKOD_POCZTOWY.ToString().Length == 0) //Nie sprawdzamy wtedy kodu pocztowego
                            return -1L;  //missing: Nie istnieje kod pocztowy dla takiej miejscowości
                        else
                            return 0L;
                    }
                    //else Przypadek, w którym znamy ulicę:
                    if (oULICE.ToString() == "1")
                    {
                        //wyrównanko do przodu usuwające zbędne spacje z końca nazwy ulicy np. BURAKOWA CL
                        i_sUlica = i_sUlica.TrimEnd();
                        if (i_sUlica.Length == 0)
                            return 0L; //Nie istnieje ulica a takie warunki określa wiersz

                        //POBIERAMY DLA KAŻDEGO SYM MIEJSC Z PNA DANE SYM_ULICY SPRAWDZAMY SYM_ULICY
                        sRozkaz = "SELECT S_ADRES_ULIC.SYM_ULICY, S_ADRES_ULIC.KOD_POCZTOWY, S_ADRES_ULIC.NUMERY FROM S_ADRES_ULIC WHERE S_ADRES_ULIC.SYM_MIEJSC='" + osym_miejsc + "' AND S_ADRES_ULIC.ULICA='" + i_sUlica.ToUpper().Replace("'", "''") + "' ";
                        this.m_BazaAdresowaDataAdapter.SelectCommand.CommandText = sRozkaz;

                        using (DataTable dtULICE = new DataTable())
                        {
                            this.m_BazaAdresowaDataAdapter.Fill(dtULICE);

                            // Only the first street row that has NUMERY decides the result. Rows
                            // without NUMERY pass when their postcode is null or equals the given
                            // one, and are skipped otherwise. If every row is skipped, or no row
                            // matches the street, the loop moves on and the method ends with -1.
                            foreach (DataRow oDR in dtULICE.Rows)
                            {
                                if (oDR["NUMERY"] is System.DBNull) // Jest Ulica w pliku MIEJSCOWOSC.TXT ale nie ma jej w pliku ULICE.TXT
                                {
                                    if (oDR["KOD_POCZTOWY"] is System.DBNull)//BŁĄD W BAZIE ADRESÓW Nie sprawdzamy wtedy kodu pocztowego
                                        return 0L; //Ulica jest a nie powinno jej być
                                    else if (oDR["KOD_POCZTOWY"].ToString() == i_sKodPocztowy)
                                        return 0L; //Ulica jest a nie powinno jej być
                                    else
                                        continue;
                                }
                                //Jeżeli istnieje w [pliku ulice] kod pocztowy, ulica, sym_miejsc i brak w pliku miejscowosc, to dla takiej konstelacji w pliku [ulice] mamy nieregularność
                                //nieregularność tą można wyjaśnić tylko przy update pliku słowników zewnętrznych.

                                return SprawdzNumerDomuWBazieAdresow(i_sNumerDomu, osym_miejsc.ToString(), i_sUlica, i_sKodPocztowy);
                            } //foreach data row dtULICE
                        } //using

                    } //if (OULICA)
                    else    // Nie ma wpisanej Ulicy
                      return SprawdzNumerDomuWBazieAdresow(i_sNumerDomu, osym_miejsc.ToString(), "", i_sKodPocztowy);
                } //foreach (DataRow oDataRow_1 in dtMiejscowosc.Rows)
            } //try
            finally
            {
                dtMiejscowosc.Dispose();
                dtMiejscowosc = null;
            }

            // Reached when no town row matched, or when the street of the first town row matched
            // no usable row.
            return -1L; //Malformated: Nie istnieje Miejscowość, Kod pocztowy, Ulica
        }


        /// <summary>
        /// Returns 0 when the house number is accepted, or when it cannot be checked. It returns -1
        /// only when range rows exist for the town and postcode (and the street, if given) and none
        /// of them covers the number.
        /// </summary>
        private long SprawdzNumerDomuWBazieAdresow(string i_sNumerDomu, string i_sym_miejsc, string i_sUlica, string i_sKodPocztowy)
        {
            //Uwaga: Poniższy kod sprawdza numer domu niezależnie czy Ulica istnieje (powstaje rodzaj OR na to co jest)

            //Uwaga: Przy numerze domu, który nie jest liczbą, zwracamy 0
            System.Int32 lNumerDomu;
            // A house number that is not a plain integer, such as "12A", is not checked at all and
            // passes.
            bool bProba = System.Int32.TryParse(i_sNumerDomu.ToString(), out lNumerDomu);
            if (!bProba)
                return 0;

            object oOD;
            object oDO;

            //POBIERAMY REKORDY Z PLIKU NUMER DLA SYM_MIEJSC I ULICY	
            
            string sRozkaz = "SELECT PARZ,OD,DO ";
            string sOd;
            string sWhere;
            // An empty street looks up ranges by town and postcode alone. Otherwise the ranges are
            // limited to rows joined to that street name.
            if (i_sUlica.Length > 0)
            {
                sOd = "FROM S_ADRES_ULIC, S_ADRES_NUMER ";
                sWhere = "S_ADRES_NUMER.SYM_MIEJSC='" + i_sym_miejsc + "' AND S_ADRES_NUMER.KOD_POCZTOWY='" + i_sKodPocztowy.ToUpper().Replace("'", "''") + "' AND S_ADRES_NUMER.SYM_ULICY = S_ADRES_ULIC.SYM_ULICY AND S_ADRES_ULIC.SYM_MIEJSC=S_ADRES_NUMER.SYM_MIEJSC AND S_ADRES_ULIC.ULICA='" + i_sUlica.ToUpper().Replace("'", "''") + "' ";
            }
            else
            {
                sOd = "FROM S_ADRES_NUMER ";
                sWhere = "S_ADRES_NUMER.SYM_MIEJSC='" + i_sym_miejsc + "' AND S_ADRES_NUMER.KOD_POCZTOWY='" + i_sKodPocztowy.ToUpper().Replace("'", "''") + "' ";
            }

            sRozkaz = sRozkaz + sOd + " WHERE " + sWhere;

            using (DataTable dtNumery = new DataTable())
            {

                m_BazaAdresowaDataAdapter.SelectCommand.CommandText = sRozkaz;
                this.m_BazaAdresowaDataAdapter.Fill(dtNumery);
                // No range rows for the combination means there is nothing to compare against, so
                // the address passes.
                if (dtNumery.Rows.Count == 0)
                    return 0L; // nie ma kombinacji 'i_sym_miejsc','Kod pocztowy','i_sUlica' - nie ma czego sprawdzać

                //Sprawdzamy parzystosc nr domu
                bool blNrDomuPARZ = ((lNumerDomu % 2) == 0);

                foreach (DataRow Arow in dtNumery.Rows)
                {
                    // A row with PARZ null applies to both odd and even numbers, because it then
                    // copies the house number's own parity. "P" marks a row for even numbers; any
                    // other value marks a row for odd numbers.
                    bool bArowBlnrDomuPARZ = blNrDomuPARZ;
                    object oPARZ = Arow["PARZ"];
                    if (!(oPARZ is System.DBNull))
                        bArowBlnrDomuPARZ = (oPARZ.ToString() == "P");
                    if (blNrDomuPARZ == bArowBlnrDomuPARZ)
                    {
                        oOD = Arow["OD"];
                        oDO = Arow["DO"];

                        //Zabezpieczenie się przed None Null
                        if (!System.Int32.TryParse(oOD.ToString(), out int lOD))
                            lOD = 0;
                        if (!System.Int32.TryParse(oDO.ToString(), out int lDO))
                            lDO = 999999999;

                        if (lNumerDomu >= lOD && lNumerDomu <= lDO)
                            return 0L; //OK
                    }
                }
            }//using
            return -1L; //Malformated: Nie istnieje kombinacja Miejscowość, Kod pocztowy, Ulica, Numer domu
        }


        //WD0024_4 - Adres minimum: miejscowość, kod pocztowy, nr domu, symbol kraju. Np. dla drukopisu określonego typu
        public long WD0024_4(string i_sMiejscowosc, string i_sSymbol_panstwa, string i_sKod_pocztowy, string i_sNr_domu)
        {
            long lRetVal = 0; //OK
            if (i_sSymbol_panstwa == null) //Brak pola Symbol_panstw, nie ma się czego czepiać
                return lRetVal;
            if (i_sSymbol_panstwa.Trim().Length > 0) //Pole Symbol_panstwa jest wypełnione, nie będziemy sprawdzać czy adres jest krajowy czy nie
                return lRetVal;

            if (i_sMiejscowosc == null || i_sNr_domu == null || i_sKod_pocztowy == null) //Nie ma takich pól na formularzu, nie ma się czego czepiać
                return lRetVal;
            //Pola są:
            if (i_sMiejscowosc.Trim().Length == 0 || i_sNr_domu.Trim().Length == 0 || i_sKod_pocztowy.Trim().Length == 0) //Przynajmniej w jednym polu adres jest niewypełniony, ale nie wszędzie
                return lRetVal;

            //Jeśli nie udało się zainicjować połączenia z bazą adresową nie uruchamiamy sprawdzania
            if (InicjujPolaczenieDoBazyAdresowej() == false)
                return lRetVal;

            
            // Only the town name is looked up. The postcode and house number must be non-blank but
            // are not compared.
            string sRozkaz = "SELECT ID FROM S_ADRES_MIEJSC WHERE MIEJSCOWOSC='" + i_sMiejscowosc.ToUpper().Replace("'", "''") + "' LIMIT 1";

            m_BazaAdresowaCommand.CommandText = sRozkaz;
            object oParam = m_BazaAdresowaCommand.ExecuteScalar();
            if (oParam == null)
                return -1L; //Adres został określony w wyniku błędnie jak: Nie ma takiej miejscowości

            return lRetVal;
        }

        //WD0024_5 - Adres minimum: miejscowość, ulica, nr domu, kod pocztowy, symbol kraju. Np. dla drukopisu zlecenia, obecnie "PNA / Miejscowość / Ulica"
        public long WD0024_5(string i_sMiejscowosc, string i_sUlica, string i_sSymbol_panstwa,string i_sKod_pocztowy, string i_sNr_domu)
        {
            long lRetVal = 0; //OK
            
            if (i_sSymbol_panstwa == null) //Brak pola Symbol_panstw, nie ma się czego czepiać
                return lRetVal;
            if (i_sSymbol_panstwa.Trim().Length > 0) //Pole Symbol_panstwa jest wypełnione, nie będziemy sprawdzać czy adres jest krajowy czy nie
                return lRetVal;

            if (i_sMiejscowosc == null || i_sUlica == null || i_sNr_domu == null || i_sKod_pocztowy == null) //Nie ma takich pól na formularzu, nie ma się czego czepiać
                return lRetVal;
            //Pola są:
            if (i_sMiejscowosc.Trim().Length == 0 || i_sUlica.Trim().Length == 0 || i_sNr_domu.Trim().Length == 0 || i_sKod_pocztowy.Trim().Length == 0) //Przynajmniej w jednym polu adres jest niewypełniony, ale nie wszędzie
                return lRetVal;

            //Jeśli nie udało się zainicjować połączenia z bazą adresową nie uruchamiamy sprawdzania
            if (InicjujPolaczenieDoBazyAdresowej() == false)
                return lRetVal;
            
            // The town and street must exist together. The house number and postcode only have to
            // be non-blank; they are not looked up.
            string sRozkaz = "SELECT S_ADRES_MIEJSC.ID FROM S_ADRES_MIEJSC, S_ADRES_ULIC  WHERE S_ADRES_MIEJSC.MIEJSCOWOSC='" + i_sMiejscowosc.ToUpper().Replace("'", "''") + "' AND S_ADRES_ULIC.ULICA='" + i_sUlica.ToUpper().Replace("'", "''") + "' AND S_ADRES_MIEJSC.SYM_MIEJSC=S_ADRES_ULIC.SYM_MIEJSC LIMIT 1";

            m_BazaAdresowaCommand.CommandText = sRozkaz;
            object oParam = m_BazaAdresowaCommand.ExecuteScalar();
            if (oParam == null)
                return -1L; 


            return lRetVal;
        }


        //WD0024_6 - Adres minimum: miejscowość, kod pocztowy, ulica, nr domu, symbol kraju. Np. dla drukopisu, np. zusipdu, dla świadczenia rehabilitacyjnego (ulica nie wymagana, ale może być) 
        public long WD0024_6(string i_sMiejscowosc, string i_sKodPocztowy, string i_sUlica, string i_sNumerDomu, string i_sSymbol_panstwa)
        {
            long lRetVal = 0; //OK
            // The street may be null or empty. The commune is passed as "" to WD0024_3, so the
            // "BRAK ADRESU" shortcut there never applies through this path.
            if (i_sMiejscowosc == null || i_sNumerDomu == null || i_sKodPocztowy == null) //Nie ma takich pól na formularzu, nie ma się czego czepiać
                return lRetVal;
            //Pola są:
            if (i_sMiejscowosc.Trim().Length == 0 || i_sNumerDomu.Trim().Length == 0 || i_sKodPocztowy.Trim().Length == 0) //Przynajmniej w jednym polu adres jest niewypełniony, ale nie wszędzie
                return lRetVal;
            if (i_sSymbol_panstwa != null && i_sSymbol_panstwa.Trim().Length > 0)//Pole Symbol_panstwa jest wypełnione, nie będziemy sprawdzać czy adres jest krajowy czy nie
                return lRetVal;

            //Sprawdzenie istnienia miejscowości
            return WD0024_3(i_sMiejscowosc, "", i_sKodPocztowy, i_sUlica, i_sNumerDomu, i_sSymbol_panstwa);
        }

        //WD0024_7 - Dla przypadku jak WD0024_3 dla osób fizycznych
        //sprawdzanie adresu dla ZUSIPDP i ZUSRCA (płatnikiem musi być osoba fizyczna)
        private bool CzyOsobaFizyczna()
        {
            // A ZUSAKP document marks a natural-person payer itself in column I_10. Any other
            // document relies on the payer type in PLATN_IDENT, where "F" means a natural person.
            if ((m_DokRow.Table.TableName == "ZUSAKP") && (m_DokRow["I_10"].ToString() == "F"))
                return true;

            Command.CommandText = "SELECT TYP_PLATNIKA FROM PLATN_IDENT";
            object platn = Command.ExecuteScalar();
            if ((platn != null) && (platn.ToString() == "F"))
                return true;

            return false;
        }
        public long WD0024_7(string i_sMiejscowosc, string i_sGmina, string i_sKodPocztowy, string i_sSymbol_panstwa, string i_sUlica, string i_sNumerDomu)
        {
            // Address checks for forms that apply only to natural-person payers. Other payers
            // always pass.
            if (CzyOsobaFizyczna())
                return WD0024_3(i_sMiejscowosc, i_sGmina, i_sKodPocztowy, i_sUlica, i_sNumerDomu, i_sSymbol_panstwa);
            
            return 0L;
        }
       
        //WD0024_8 - Dla przypadku jak WD0024_6 dla osób fizycznych
        //sprawdzanie adresu dla ZUSIPDP i ZUSRCA (płatnikiem musi być osoba fizyczna)
        public long WD0024_8(string i_sMiejscowosc, string i_sKod_pocztowy, string i_sNumer_domu, string i_sSymbol_panstwa, string i_sUlica)
        {            
            if (CzyOsobaFizyczna())
                return WD0024_6(i_sMiejscowosc, i_sKod_pocztowy, i_sUlica, i_sNumer_domu, i_sSymbol_panstwa);
                
            return 0L;
        }
        public long XB0084_2(string i_sKod_tytulu_ubezpieczenia, string i_sIdentyfikator_raportu___numer)
        {
            // For insurance titles 1250 to 1290 in steps of 10, the report number must be 50.
            if (i_sKod_tytulu_ubezpieczenia.Trim().Equals("1250") ||
                i_sKod_tytulu_ubezpieczenia.Trim().Equals("1260") ||
                i_sKod_tytulu_ubezpieczenia.Trim().Equals("1270") ||
                i_sKod_tytulu_ubezpieczenia.Trim().Equals("1280") ||
                i_sKod_tytulu_ubezpieczenia.Trim().Equals("1290")
                )
                if (this.atol(i_sIdentyfikator_raportu___numer) != 50)
                    return 63008402;

            return 0;
        }

        public long XP0150_5(string i_sIdentyfikator___numer)
        {
            int num;
            // The number must parse as an integer from 0 to 99. Leading zeros are accepted, for
            // example "07" is 7.
            if (int.TryParse(i_sIdentyfikator___numer, out num))
            {
                if (num < 0 || num > 99)
                    return 60008105;
                else
                    return 0;
            }
            else
            {
                // Nie udało się skonwertować na int
                return 60008105;
            } 
            
        }
        
        public long XP0019_1(string i_sCzy_platnik_jest_jedn_budzetowa, string i_sCzy_platnik_jest_jedn_pozabudzetowa) //zmieniłem z (UMOWY0_1_XaVII18_1, UMOWY_2_XaVII18_1) na nazwy używane w plikach F19
        {
            // Both fields filled at once is a conflict. One or neither filled passes.
            if (     i_sCzy_platnik_jest_jedn_budzetowa.Trim().Length > 0
                     && i_sCzy_platnik_jest_jedn_pozabudzetowa.Trim().Length > 0
                    )
                    return 61001901; //Konflikt w zawartości pól wymagający wyjaśnienia lub skorygowania
                return 0; //OK
            

        }

        public long XP0093_8(string i_skod_pocztowy, string i_smiejscowosc, string i_sgmina, string i_sulica, string i_snumer_domu, string i_snumer_lokalu, string i_snumer_telefonu, string i_ssymbol_kod)
        {
            //Przerobione na stałe XML 2021-03-19

            if (EXIST(i_skod_pocztowy) || EXIST(i_smiejscowosc) || EXIST(i_sgmina) || EXIST(i_sulica) || EXIST(i_snumer_domu) || EXIST(i_snumer_lokalu) || EXIST(i_snumer_telefonu) || EXIST(i_ssymbol_kod))
            {
                if (EXIST(i_smiejscowosc) && EXIST(i_skod_pocztowy) && EXIST(i_sgmina))
                    return 0; //OK
                if (EXIST(i_smiejscowosc) && EXIST(i_ssymbol_kod))
                    return 0; //OK
                if (i_sgmina.Trim().Replace(" ", "").ToUpper() == "BRAKADRESU")
                    return 0; //OK
                return 61009308; //Konflikt w zawartości pól wymagający wyjaśnienia lub skorygowania
            }
            return 0; //OK
        }
        public long XP0092_1(string i_szameld_miejsc, string i_szamieszk_miejsc) //zmieniłem z _3 i _4!!! <=== Przerobione na XML 2021-03-19 wykorzystane określone pola przekazane z wywołania
        {
            string z3 = ""; string z4 = "";
            string t3 = ""; string t4 = "";

            // The table name picks the commune columns of the two address blocks: XI_3 and XII_3
            // for ZUSZUA, VIII_3 and IX_3 for ZUSZZA. For other tables both stay empty and only
            // the passed fields count.
            if (m_DokRow.Table.TableName == "ZUSZUA")
            { z3 = "XI_3"; z4 = "XII_3"; }

            if (m_DokRow.Table.TableName == "ZUSZZA")
            { z3 = "VIII_3"; z4 = "IX_3"; }


            if (m_DokRow.Table.Columns.Contains(z3))
                t3 = m_DokRow[z3].ToString();

            if (m_DokRow.Table.Columns.Contains(z4))
                t4 = m_DokRow[z4].ToString();

            // At least one of the two towns must be filled, unless either commune says "BRAK
            // ADRESU".
            if (EXIST(i_szameld_miejsc) || EXIST(i_szamieszk_miejsc) ||
                t3.Trim().Replace(" ", "").ToUpper() == "BRAKADRESU" || t4.Trim().Replace(" ", "").ToUpper() == "BRAKADRESU"
                )
                return 0;

            return 61009201;
        }

        public long XP0092_2(string i_skod_pocztowy, string i_smiejscowosc, string i_sgmina, string i_sulica, string i_snumer_domu, string i_snumer_lokalu, string i_snumer_telefonu, string i_ssymbol_kod)
        {
            //Przerobione na XML 2021-03-19
            if (EXIST(i_skod_pocztowy) || EXIST(i_smiejscowosc) || EXIST(i_sulica) || EXIST(i_snumer_domu) || EXIST(i_snumer_lokalu) || EXIST(i_snumer_telefonu) || EXIST(i_ssymbol_kod))
            {
                if (i_sgmina.Trim().Replace(" ", "").ToUpper() == "BRAKADRESU")
                    return 61009202;
            }
            return 0;
        }
        public long XP0092_3(string i_sgmina)
        {
            //Przerobione na XML 2021-03-19
            if (i_sgmina.Trim().Replace(" ", "").ToUpper() == "BRAKADRESU")
                return 61009203;
            return 0;
        }
        public long XP0093_15(string i_sMiejscowosc, string i_sKod_pocztowy, string i_sGmina, string i_sSymbol_panstwa___zagraniczny_kod_pocztowy)
        {
            if (EXIST(i_sMiejscowosc) || EXIST(i_sKod_pocztowy) || EXIST(i_sGmina) || EXIST(i_sSymbol_panstwa___zagraniczny_kod_pocztowy))
            {
                if (EXIST(i_sMiejscowosc) && EXIST(i_sKod_pocztowy) && EXIST(i_sGmina))
                    return 0; //OK
                if (EXIST(i_sMiejscowosc) && EXIST(i_sSymbol_panstwa___zagraniczny_kod_pocztowy))
                    return 0; //OK
                if (i_sGmina.Trim().Replace(" ", "").ToUpper() == "BRAKADRESU")
                    return 0; //OK
                return 61009315; ; //Konflikt w zawartości pól wymagający wyjaśnienia lub skorygowania
            }
            return 0;
        }
        /// <summary>
        /// Checks an account number with the mod-97 rule, and only when NowyRachunek is "1". Any
        /// other value, or a number without exactly 26 digits after dropping non-digits, returns 0,
        /// so a wrong length is never reported here.
        /// </summary>
        public long GP0004_2(string NumerRachunku, string NowyRachunek)
        {
            if (NowyRachunek != "1")
                return 0;

            string Postac2 = "";
            string NRBO = "";

            // Sprawdziamy ilość cyfr (oraz dokonujemy pełnego przeglądu znaków numeru rachunku)
            for (int Indeks = 0; Indeks < POMINSPACJE(NumerRachunku); Indeks++)
            {
                if (isWRFdigit(NumerRachunku[Indeks]))
                    Postac2 = Postac2 + NumerRachunku[Indeks];
            }

            string sPostac2 = Postac2 + "";
            int liczbaCyfr = POMINSPACJE(Postac2);

            if (liczbaCyfr != 26)
                return 0; //Wynik z tego nie wynika!

            // Współczynniki Ai do sumowania
            int[] A = new int[] { 1, 10, 3, 30, 9, 90, 27, 76, 81, 34, 49, 5, 50, 15, 53, 45, 62, 38, 89, 17, 73, 51, 25, 56, 75, 71, 31, 19, 93, 57 };

            // Proces przekształcenia numeru rachunku do postaci do liczenia. 
            NRBO = string.Copy(Postac2);

            // Przestawienie 2 pierwszych cyfr numeru rachunku na koniec

            Postac2 = NRBO.Substring(2);

            // Ostatnie 4. cyfry to zawsze 2521 
            Postac2 = Postac2 + "2521";

            // Przestawiamy 2 pierwsze cyfry na koniec
            Postac2 = Postac2 + NRBO[0] + NRBO[1];

            Postac2 = Postac2 + "";

            liczbaCyfr = POMINSPACJE(Postac2);

            int sumator = 0;

            // Sumujemy iloczyny odpowiednich (ze współczynników Ai) cyfr

            for (int liczba = 0; liczba < liczbaCyfr; liczba++)
            {
                int iloczyn = A[liczba] * (Postac2[liczbaCyfr - 1 - liczba] - 48);
                sumator = sumator + iloczyn;
            }

            // The number is valid only when the whole rearranged number leaves remainder 1 mod 97.
            if (sumator % 97 == 1)
                return 0;
            return 62000402; //unsuccessful check of field value
        }

        public long XP0156_6(string i_sKod_tytulu_ubezpieczenia, string i_sPrawo_do_emer_i_rent, string i_sKod_stopnia_niepelnosprawnosci)
        {
            // If any of the three codes is filled, all three together must be exactly 6 digits.
            // For example a title of "0110" plus "0" plus "0" gives "011000", which is 6 digits.
            if (POMINSPACJE(i_sKod_tytulu_ubezpieczenia) > 0 || POMINSPACJE(i_sPrawo_do_emer_i_rent) > 0 || POMINSPACJE(i_sKod_stopnia_niepelnosprawnosci) > 0)
            {
                string s = i_sKod_tytulu_ubezpieczenia + i_sPrawo_do_emer_i_rent + i_sKod_stopnia_niepelnosprawnosci;
                if (s.Length != 6)
                    return 61015606;
                foreach (char c in s)
                {
                    if (!isWRFdigit(c))
                        return 61015606;
                }
            }
            return 0;
        }
        public long WD0007_2(string sPole)
        {
            if (POMINSPACJE(sPole) == 0)
                return 0;
            // The field may not start or end with '/'. Inside it, letters, digits, space, '/',
            // ',', '-' and '.' are accepted; any other character fails.
            if (sPole[0] == '/' || sPole[sPole.Length - 1] == '/')
                return 60007502;

            foreach (char sznak in sPole)
                if (f_WRFElemT_LITERA(sznak) != 0 && !isWRFdigit(sznak) && sznak != 32 && sznak != 47 && sznak != 47 && sznak != 32 && sznak != 44 && sznak != 45 && sznak != 46)
                    return 60007502;

            return 0;
        }
        public long XP0220_2(string i_sIdentyfikator___okres, string i_sKwota_wyplaconych_swiadczen_finansowanych_z_budzetu_panstwa)
        {
            // A period that is not a valid MMRRRR date is not reported here.
            if (this.sl_PoprawnaData_MMRRRR(i_sIdentyfikator___okres) != 0)
                return 0;
            long l = this.sl_PrzeksztalcDate_MMRRRR(i_sIdentyfikator___okres);
            // The period is compared as year and month, for example "052014" becomes 201405. Only
            // periods from 201001 to 201602 are checked; in those periods a non-zero amount is an
            // error. A blank amount always passes.
            return l <= 200912 || l >= 201603 ? 0 : (POMINSPACJE(i_sKwota_wyplaconych_swiadczen_finansowanych_z_budzetu_panstwa) == 0 ? 0 : (double.Parse(i_sKwota_wyplaconych_swiadczen_finansowanych_z_budzetu_panstwa) != 0.0 ? 61022002 : 0));
        }
        public long XP0222_3(string kodSwiadczenia, string dataOd, string dataDo, string kwota)
        {
            // 2023-04-13

            if (kodSwiadczenia == "329" && sl_PoprawnaData_DDMMRRRR(dataOd) == 0 && sl_PoprawnaData_DDMMRRRR(dataDo) == 0)
            {
                // Wzięcie dat do obliczeń
                DateTime dateOd; DateTime dateDo;
                DateTime.TryParseExact(dataOd, "ddMMyyyy", culture, DateTimeStyles.None, out dateOd);
                DateTime.TryParseExact(dataDo, "ddMMyyyy", culture, DateTimeStyles.None, out dateDo);
                decimal sumaKwot = new decimal(0);
                if (dateOd > dateDo) return 0; // Warunek wychodzi na wiersz SWZ_OD-SWZ_DO
                // Jeżeli podana okres jest niepoprawny  funkcja zwróci -1
                sumaKwot = DajSumeStawekdziennych(dateOd, dateDo);
                // A sum of -1 marks a period for which the daily rates could not be summed, and
                // then nothing is reported.
                if (sumaKwot == -1) return 0;
                // Porównanie wprowadzonej kwoty z sumą stawek dziennych pomnożoną przez 100
                if (decimal.Parse(kwota) > sumaKwot * 100) return 61022203;
            }
            return 0;
        }

        public long XU0120_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_EmRent, string Podst_Ch, string Podst_W, string Podst_Z)
        {
            // 2023-04-10 – sprawdzić okres – forma dzienna od 1 sierpnia 2018 roku obowiązuje zasada zerowości
            DateTime OKOD = new DateTime();
            DateTime OKDO = new DateTime();
            string s=String.Empty;
            string sPODST_FBFE;
            //znacznik = true oznacza, że sprawdzenie zerowości pola nie będzie wykonywane
            if (!f_sIdOkresu_bTryParsePoczKon(Identyfikator_okres, ref OKDO, ref OKOD)) //Identyfikator_okres musi być stringiem a nie dekodowanym do DateTime
                return 0; //mialformated  
            if (OKDO < new DateTime(2018, 8, 1)) return 0;
            if (Kod_tyt == "0540" && b_AllNumbersEmptyOrZero(new string[] { Podst_EmRent, Podst_Ch, Podst_W }) && atof(Podst_Z) != 0)
            {
                List<string> sl = repl_DajPodleganieKolumnaERCWZDataOD(Kod_tyt,Prawo_em_rent,St_niep,OKOD,OKDO,true);
                s = "NNNNO";
                sPODST_FBFE = "N";
                DateTime DZU = new DateTime();
                // When several entries match the "NNNNO" pattern, the date of the last match is
                // kept in DZU.
                foreach (string m in sl)
                {
                    string[] arr_m = m.Split('|');
                    if (PoprawnoscPodlegan(arr_m[0], s))
                    {
                        sPODST_FBFE = "T";
                        DateTime.TryParseExact(arr_m[1].ToString().Substring(0, 10), "yyyy-MM-dd", culture, DateTimeStyles.None, out DZU);
                    }
                }
                if (sPODST_FBFE == "N") return 0;
                DateTime dODOD = new DateTime();
                // Moves the start to the first day of the next month unless DZU is already the
                // first. For example 2018-09-15 becomes 2018-10-01.
                if (DZU.Day > 1)
                {
                    dODOD = DZU.AddMonths(1);
                    dODOD = new DateTime(dODOD.Year, dODOD.Month, 1);
                }
                else
                {
                    dODOD = DZU;
                }
                if (Kod_tyt == "0540"
                && atof(Podst_EmRent) == 0
                && atof(Podst_Ch) == 0
                && atof(Podst_W) == 0
                && atof(Podst_Z) > 0
                && DZU >= new DateTime(2018, 3, 31)
                )
                {
                    // Counts months inclusively from the start month to the period's month. For
                    // example, with DZU = 2018-09-15 and a period in 2019-03: (2019*12+3) -
                    // (2018*12+10) = 5, and 5 + 1 = 6, so the error is returned. A count other
                    // than exactly 6 passes.
                    int mO = OKDO.Year * 12 + OKDO.Month;
                    int mDOD = dODOD.Year * 12 + dODOD.Month;
                    int roznica = mO - mDOD;
                    if ((roznica + 1) == 6)
                        return 69012001;
                }
            }
            return 0; //OK
        }

        public long XU0121_1(string Kod_tyt, string Prawo_em_rent, string St_niep, string Identyfikator_numer, string Identyfikator_okres, string Podst_Z)
        {
            // 2023-04-10 – sprawdzić okres – forma dzienna od 1 sierpnia 2018 roku obowiązuje zasada zerowości
            DateTime OKOD = new DateTime();
            DateTime OKDO = new DateTime();
            string s = String.Empty;
            string sPODST_FBFE;
            //znacznik = true oznacza, że sprawdzenie zerowości pola nie będzie wykonywane
            if (!f_sIdOkresu_bTryParsePoczKon(Identyfikator_okres, ref OKDO, ref OKOD)) //Identyfikator_okres musi być stringiem a nie dekodowanym do DateTime
                return 0; //mialformated  
            if (OKDO < new DateTime(2018, 8, 1)) return 0;
            // Same rule as XU0120_1, except that the other bases are not required to be zero.
            if (Kod_tyt == "0540" && atof(Podst_Z) != 0)
            {
                List<string> sl = repl_DajPodleganieKolumnaERCWZDataOD(Kod_tyt, Prawo_em_rent, St_niep, OKOD, OKDO, true);
                s = "NNNNO";
                sPODST_FBFE = "N";
                DateTime DZU = new DateTime();
                foreach (string m in sl)
                {
                    string[] arr_m = m.Split('|');
                    if (PoprawnoscPodlegan(arr_m[0], s))
                    {
                        sPODST_FBFE = "T";
                        DateTime.TryParseExact(arr_m[1].ToString().Substring(0, 10), "yyyy-MM-dd", culture, DateTimeStyles.None, out DZU);
                    }
                }
                if (sPODST_FBFE == "N") return 0;
                DateTime dODOD = new DateTime();
                if (DZU.Day > 1)
                {
                    dODOD = DZU.AddMonths(1);
                    dODOD = new DateTime(dODOD.Year, dODOD.Month, 1);
                }
                else
                {
                    dODOD = DZU;
                }
                if (Kod_tyt == "0540"
                   && atof(Podst_Z) > 0
                   && DZU >= new DateTime(2018, 3, 31)
                )
                {
                    int mO = OKDO.Year * 12 + OKDO.Month;
                    int mDOD = dODOD.Year * 12 + dODOD.Month;
                    int roznica = mO - mDOD;
                    if ((roznica + 1) == 6)
                        return 69012101;
                }
            }
            return 0; //OK
        }
        #endregion

    }
}
