/*
 * Looks up rows in named dictionary tables and turns the result into a yes/no answer, one column
 * value, or a list of column values. Most methods build a list of cWarunek conditions and add a
 * condition only for an argument that POMINSPACJE measures above zero, so a blank argument leaves
 * that column unconstrained. A date argument usually becomes a pair of conditions on the row's
 * start and end columns, built from the first and last day of that date's month. The list then
 * goes to SlownikiXml.CzyIstniejeWierszW, DajWierszW or DajWierszeW, and a column is read only
 * after DajNazweKolumny maps its logical name to the attribute name. One check instead searches
 * DataRow tables through DaneRegwer.ListaIndeksow and compares the dates itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Xml;
using SlownikiXml_ns;

namespace SYVAFEN.Reguly_Werfikacyjne
{
    //////////////////////////////////////////////////////////////////////////
    /// OBS£UGA REJESTRÓW
    //////////////////////////////////////////////////////////////////////////

    public partial class RegulyWeryf : IRegulyWeryf
    {
        /// <summary>
        /// Zwraca wynik sprawdzenia czy pracownik mo¿e podlegaæ ubezpieczeniu o zadanych parametrach
        /// </summary>
        /// <param name="i_sIdSchem" type="text" >Id schematu ubieczpieczeñ na post± personel</param>
        /// <param name="i_sTyp" type="text" >Typ schematu ubieczpieczeñ na post± personel</param>
        /// <param name="i_sKod" type="text" >Kod tytu³u ubezpieczenia</param>
        /// <param name="i_sPrawoEmIRent" type="text" >Prawo do wiadczeñ emerytalnych i rentowych</param>
        /// <param name="i_sUbEmeryt" type="text" >Status ubezpieczenia na emeryture</param>
        /// <param name="i_sUbRent" type="text" >Status ubezpieczenia na rente</param>
        /// <param name="i_sUbChorob" type="text" >Status ubezpieczenia na chorobe</param>
        /// <param name="i_sUbWypadek" type="text" >Status ubezpieczenia w wypadku</param>
        /// <param name="i_sUbZdrow" type="text" >Status ubezpieczenia na zdrowote</param>
        /// <param name="i_sKodKontynu" type="text" >Kod kontynuacji podlegania w ubezpieczeniu zdrowotnym</param>
        /// <param name="i_sData" type="date" required="false" >Data w wierszu ze slownika</param>
        /// <returns type="boolean">false / true</returns>
        private bool sl_bSprawdzPodleganie(string i_sIdSchem, string i_sTyp, string i_sKod, string i_sPrawoEmIRent, string i_sUbEmeryt, string i_sUbRent, string i_sUbChorob, string i_sUbWypadek, string i_sUbZdrow, string i_sKodKontynu, string i_sData)
        {
            // Every argument, i_sData included, is optional; with all of them blank no condition
            // is added and the dictionary call receives an empty list.
            List<cWarunek> slWA = new List<cWarunek>();

            // The date is widened to its whole month: DateFirstDayInMonth feeds the SSU_DATA_OD
            // condition (mniejszy_rowny) and DateLastDayInMonth feeds SSU_DATA_DO
            // (wiekszy_rowny_data), so the row is tested against both ends of the month rather
            // than against the single day passed in.
            if(POMINSPACJE(i_sData) > 0)
            {
                slWA.Add(new cWarunek("SSU_DATA_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                slWA.Add(new cWarunek("SSU_DATA_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }

            // Each remaining argument adds one rowny condition on its own SSU_ column; a blank
            // argument adds none.
            if(POMINSPACJE(i_sIdSchem) > 0)
            {
                slWA.Add(new cWarunek("SSU_ID_SCHEMATU_UB", eOperator.rowny, i_sIdSchem));
            }

            if(POMINSPACJE(i_sTyp) > 0)
            {
                slWA.Add(new cWarunek("SSU_TYP_SCHEMATU", eOperator.rowny, i_sTyp));
            }

            if(POMINSPACJE(i_sKod) > 0)
            {
                slWA.Add(new cWarunek("SSU_KOD_TYT_UBEZP", eOperator.rowny, i_sKod));
            }

            if(POMINSPACJE(i_sPrawoEmIRent) > 0)
            {
                slWA.Add(new cWarunek("SSU_PRAWODOEMIREN", eOperator.rowny, i_sPrawoEmIRent));
            }

            if(POMINSPACJE(i_sUbEmeryt) > 0)
            {
                slWA.Add(new cWarunek("SSU_ST_UB_EMERYT", eOperator.rowny, i_sUbEmeryt));
            }

            if(POMINSPACJE(i_sUbRent) > 0)
            {
                slWA.Add(new cWarunek("SSU_ST_UB_RENT", eOperator.rowny, i_sUbRent));
            }

            if(POMINSPACJE(i_sUbChorob) > 0)
            {
                slWA.Add(new cWarunek("SSU_ST_UB_CHOROB", eOperator.rowny, i_sUbChorob));
            }

            if(POMINSPACJE(i_sUbWypadek) > 0)
            {
                slWA.Add(new cWarunek("SSU_ST_UB_WYPADK", eOperator.rowny, i_sUbWypadek));
            }

            if(POMINSPACJE(i_sUbZdrow) > 0)
            {
                slWA.Add(new cWarunek("SSU_ST_UB_ZDROW", eOperator.rowny, i_sUbZdrow));
            }

            if(POMINSPACJE(i_sKodKontynu) > 0)
            {
                slWA.Add(new cWarunek("SSU_KOD_KONT", eOperator.rowny, i_sKodKontynu));
            }

            // The dictionary name comes from fb_NazwaSlownika(10003), the same one used by the
            // other Podleganie lookups below; the result only says whether some row meets every
            // collected condition.
            bool blReturn = SlownikiXml.CzyIstniejeWierszW(fb_NazwaSlownika(10003), slWA);

            slWA.Clear();

            return blReturn;
        }

        /// <summary>
        /// Zwraca dane podleg³o¶ci
        /// </summary>
        /// <param name="i_sIdSchem" type="text" >Id schematu ubieczpieczeñ na post± personel</param>
        /// <param name="i_sTypSchem" type="text" >Typ schematu ubieczpieczeñ na post± personel</param>
        /// <param name="i_sKodTytUb" type="text">Kod tytu³u ubezpieczenia</param>
        /// <param name="i_sPrawoEmIRent" type="text">Prawo do wiadczeñ emerytalnych i rentowych</param>
        /// <param name="i_sKodKont" type="text">Kod kontynuacji podlegania w ubezpieczeniu zdrowotnym</param>
        /// <param name="i_sData" type="date" >Data (mo¿e byæ objêta dowolnie szerokim zakresem)</param>
        /// <param name="i_sWartoscOut" type="ref">Zwracana kolumna</param>
        /// <param name="i_sNazwaOut" type="text">Nazwa kolumny ze s³ownika</param>
        /// <returns type="boolean">false / true</returns>
        private bool sl_bDajPodleganie(string i_sIdSchem, string i_sTypSchem, string i_sKodTytUb, string i_sPrawoEmIRent, string i_sKodKont, string i_sData, out string i_sWartoscOut, string i_sNazwaOut)
        {
            // The out value is set first, so callers still get a defined string when no row is
            // found and false is returned.
            i_sWartoscOut = "";
            List<cWarunek> slWA = new List<cWarunek>();

            // Same month window and equality conditions as sl_bSprawdzPodleganie, but without the
            // five insurance status columns, so rows are matched only on schema id and type, title
            // code, pension right and continuation code.
            if(POMINSPACJE(i_sData) > 0)
            {
                slWA.Add(new cWarunek("SSU_DATA_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                slWA.Add(new cWarunek("SSU_DATA_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }

            if(POMINSPACJE(i_sIdSchem) > 0)
            {
                slWA.Add(new cWarunek("SSU_ID_SCHEMATU_UB", eOperator.rowny, i_sIdSchem));
            }

            if(POMINSPACJE(i_sTypSchem) > 0)
            {
                slWA.Add(new cWarunek("SSU_TYP_SCHEMATU", eOperator.rowny, i_sTypSchem));
            }

            if(POMINSPACJE(i_sKodTytUb) > 0)
            {
                slWA.Add(new cWarunek("SSU_KOD_TYT_UBEZP", eOperator.rowny, i_sKodTytUb));
            }

            if(POMINSPACJE(i_sPrawoEmIRent) > 0)
            {
                slWA.Add(new cWarunek("SSU_PRAWODOEMIREN", eOperator.rowny, i_sPrawoEmIRent));
            }

            if(POMINSPACJE(i_sKodKont) > 0)
            {
                slWA.Add(new cWarunek("SSU_KOD_KONT", eOperator.rowny, i_sKodKont));
            }

            // DajWierszW yields a single node or null; which row is chosen when several match is
            // decided inside SlownikiXml.
            XmlNode xmlTreeNode = SlownikiXml.DajWierszW(fb_NazwaSlownika(10003), slWA);

            if(xmlTreeNode == null)
            {
                return false;
            }

            // The logical name i_sNazwaOut is mapped to this dictionary's attribute name before
            // the row is read; if the row lacks that attribute, the indexer returns null and
            // reading Value throws NullReferenceException.
            string sKolumna = SlownikiXml.DajNazweKolumny(fb_NazwaSlownika(10003), i_sNazwaOut);

            i_sWartoscOut = xmlTreeNode.Attributes[sKolumna].Value;

            return true;
        }

        /// <summary>
        /// Returns every row of the fb_NazwaSlownika(10003) dictionary that meets the same
        /// conditions as sl_bDajPodleganie; sl_DajPodleganieKolumna builds on it to pull one column
        /// from each row.
        /// </summary>
        private ReadOnlyCollection<XmlNode> sl_DajPodleganieWiersze(string i_sIdSchem, string i_sTypSchem, string i_sKodTytUb, string i_sPrawoEmIRent, string i_sKodKont, string i_sData)
        {
            List<cWarunek> slWA = new List<cWarunek>();

            if(POMINSPACJE(i_sData) > 0)
            {
                slWA.Add(new cWarunek("SSU_DATA_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                slWA.Add(new cWarunek("SSU_DATA_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }

            if(POMINSPACJE(i_sIdSchem) > 0)
            {
                slWA.Add(new cWarunek("SSU_ID_SCHEMATU_UB", eOperator.rowny, i_sIdSchem));
            }

            if(POMINSPACJE(i_sTypSchem) > 0)
            {
                slWA.Add(new cWarunek("SSU_TYP_SCHEMATU", eOperator.rowny, i_sTypSchem));
            }

            if(POMINSPACJE(i_sKodTytUb) > 0)
            {
                slWA.Add(new cWarunek("SSU_KOD_TYT_UBEZP", eOperator.rowny, i_sKodTytUb));
            }

            if(POMINSPACJE(i_sPrawoEmIRent) > 0)
            {
                slWA.Add(new cWarunek("SSU_PRAWODOEMIREN", eOperator.rowny, i_sPrawoEmIRent));
            }

            if(POMINSPACJE(i_sKodKont) > 0)
            {
                slWA.Add(new cWarunek("SSU_KOD_KONT", eOperator.rowny, i_sKodKont));
            }

            // The collection from DajWierszeW is returned unchanged; sl_DajPodleganieKolumna tests
            // it for null before use.
            return SlownikiXml.DajWierszeW(fb_NazwaSlownika(10003), slWA);

        }

        /// <summary>
        /// Collects the value of one named column from every matching Podleganie row, keeping the
        /// row order given by sl_DajPodleganieWiersze.
        /// </summary>
        private List<string> sl_DajPodleganieKolumna(string i_sIdSchem, string i_sTypSchem, string i_sKodTytUb, string i_sPrawoEmIRent, string i_sKodKont, string i_sData, string i_sNazwaOut)
        {
            List<string> slReturn = new List<string>();

            ReadOnlyCollection<XmlNode> slZb = sl_DajPodleganieWiersze(i_sIdSchem, i_sTypSchem, i_sKodTytUb, i_sPrawoEmIRent, i_sKodKont, i_sData);

            string sKolumna = SlownikiXml.DajNazweKolumny(fb_NazwaSlownika(10003), i_sNazwaOut);

            // An unmapped column (empty name) or a null row collection gives an empty list rather
            // than null, so callers can iterate the result without a null check.
            if(sKolumna == "" || slZb == null)
            {
                return slReturn;
            }

            // One entry per row, with no de-duplication: three matching rows give a three-element
            // list even if all three hold the same value.
            foreach(XmlNode row in slZb)
            {
                string sw = row.Attributes[sKolumna].Value;
                slReturn.Add(sw);
            }

            return slReturn;
        }

        /// <summary>
        /// Delegates the whole search to m_SlowWyl.ZnajdzPodleganiaREG with the same six arguments
        /// and returns that method's list.
        /// </summary>
        private List<string> sl_DajPodleganieKolumnaERCWZ(string i_sIdSchem, string i_sTypSchem, string i_sKodTytUb, string i_sPrawoEmIRent, string i_sKodKont, string i_sData)
        {
            List<string> slReturn = new List<string>();
            slReturn = m_SlowWyl.ZnajdzPodleganiaREG(i_sIdSchem, i_sTypSchem, i_sKodTytUb, i_sPrawoEmIRent, i_sKodKont, i_sData);
            return slReturn;
        }

        /// <summary>
        /// Zwraca wynik sprawdzenia, czy dla pracownika istnieje szczególny warunek o zadanych parametrach
        /// </summary>
        /// <returns type="boolean">true/false</returns>
        private bool sl_bSprawdzSzczWar(string i_sKod, string i_sIdSchemUb, string i_sData)
        {
            // Same pattern as the Podleganie check, against slU_SschemUbezpSzczW and its SSR_
            // columns: an optional month window, then equality on the special-condition code and
            // on the schema id.
            List<cWarunek> slWA = new List<cWarunek>();

            if(POMINSPACJE(i_sData) > 0)
            {
                slWA.Add(new cWarunek("SSR_DATA_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                slWA.Add(new cWarunek("SSR_DATA_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }

            if(POMINSPACJE(i_sKod) > 0)
            {
                slWA.Add(new cWarunek("SSR_KODPRSZCZ", eOperator.rowny, i_sKod));
            }

            if(POMINSPACJE(i_sIdSchemUb) > 0)
            {
                slWA.Add(new cWarunek("SSR_ID_SCHEMATU_UB", eOperator.rowny, i_sIdSchemUb));
            }

            // Only existence is reported; no column of the matching row is read.
            bool blReturn = SlownikiXml.CzyIstniejeWierszW("slU_SschemUbezpSzczW", slWA);

            slWA.Clear();

            return blReturn;
        }

        /// <summary>
        /// Returns all slU_SschemUbezpSzczW rows that meet the conditions of sl_bSprawdzSzczWar,
        /// for sl_DajSzczWarKolumna to read one column from.
        /// </summary>
        private ReadOnlyCollection<XmlNode> sl_DajSzczWarWiersze(string i_sKod, string i_sIdSchemUb, string i_sData)
        {

            List<cWarunek> slWA = new List<cWarunek>();

            if(POMINSPACJE(i_sData) > 0)
            {
                slWA.Add(new cWarunek("SSR_DATA_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                slWA.Add(new cWarunek("SSR_DATA_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }

            if(POMINSPACJE(i_sKod) > 0)
            {
                slWA.Add(new cWarunek("SSR_KODPRSZCZ", eOperator.rowny, i_sKod));
            }

            if(POMINSPACJE(i_sIdSchemUb) > 0)
            {
                slWA.Add(new cWarunek("SSR_ID_SCHEMATU_UB", eOperator.rowny, i_sIdSchemUb));
            }

            return SlownikiXml.DajWierszeW("slU_SschemUbezpSzczW", slWA);
        }

        /// <summary>
        /// Column extraction over sl_DajSzczWarWiersze, with the same empty-list result as
        /// sl_DajPodleganieKolumna for an unmapped column or a null row collection.
        /// </summary>
        private List<string> sl_DajSzczWarKolumna(string i_sKod, string i_sIdSchemUb, string i_sData, string i_sNazwaOut)
        {
            List<string> slReturn = new List<string>();

            ReadOnlyCollection<XmlNode> slZb = sl_DajSzczWarWiersze(i_sKod, i_sIdSchemUb, i_sData);

            string sKolumna = SlownikiXml.DajNazweKolumny("slU_SschemUbezpSzczW", i_sNazwaOut);

            if(sKolumna == "" || slZb == null)
            {
                return slReturn;
            }

            foreach(XmlNode row in slZb)
            {
                string sw = row.Attributes[sKolumna].Value;
                slReturn.Add(sw);
            }

            return slReturn;

        }

        /// <summary>
        /// Zwraca nazwê wartoæ kolumny ze wiersza spe³niaj±cego przekazane kryteria
        /// </summary>
        /// <param name="i_sKod" type="text">Kod tytu³u ubezpieczenia</param>
        /// <param name="i_sCzyKwota" type="text">Czy wystêpuje kwota w zdarzeniu </param>
        /// <param name="i_sCzyDniZasil" type="text">Czy wystêpuj± dni zasi³kowe w miesi±cu</param>
        /// <param name="i_sCzyOkres" type="text">Czy wystêpuje okres zdarzenia w miesi±cu</param>
        /// <param name="i_sCzyDatyMc" type="text">Czy wystêpuj± daty zdarzenia zasi³kowe w miesi±cu</param>
        /// <param name="i_sWdr" type="text">Wyplata wynagrodzenia za czas zwolnienia lekarskiego</param>
        /// <param name="i_sIleMcWstecz" type="text">Czy dopuszczalne przerwanie mo¿e obj±æ okres wsteczny (w mcach/w dniach/w okresie zasi³kowym)</param>
        /// <param name="i_sData" type="date">Data w wierszu ze slownika</param>
        /// <param name="i_sNazwaOut" type="text">Nazwa kolumny ze s³ownika</param>
        /// <param name="i_sWartoscOut" type="out">Zwracana kolumna</param>
        /// <returns type="boolean">true / false</returns>
        private bool sl_bDajSwiadPrzerw(string i_sKod, string i_sCzyKwota, string i_sCzyDniZasil, string i_sCzyOkres, string i_sCzyDatyMc, string i_sWdr, string i_sIleMcWstecz, string i_sData, string i_sNazwaOut, out string i_sWartoscOut)
        {
            // The out value is set first, so a false return still leaves a defined string.
            i_sWartoscOut = "";
            List<cWarunek> slWA = new List<cWarunek>();

            // slU_SwiadPrzerw keeps its validity period in DATA_WAZN_OD and DATA_WAZN_DO; the
            // month of the requested date is tested against them with the same two operators as
            // elsewhere.
            if(POMINSPACJE(i_sData) > 0)
            {
                slWA.Add(new cWarunek("DATA_WAZN_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                slWA.Add(new cWarunek("DATA_WAZN_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }

            // Each of the remaining seven arguments, when non-blank, adds one equality condition
            // on its own column of slU_SwiadPrzerw.
            if(POMINSPACJE(i_sKod) > 0)
            {
                slWA.Add(new cWarunek("KOD_SWIADPRZERW", eOperator.rowny, i_sKod));
            }

            if(POMINSPACJE(i_sCzyKwota) > 0)
            {
                slWA.Add(new cWarunek("CZY_KWOTA", eOperator.rowny, i_sCzyKwota));
            }

            if(POMINSPACJE(i_sCzyDniZasil) > 0)
            {
                slWA.Add(new cWarunek("CZY_DNIZASIL", eOperator.rowny, i_sCzyDniZasil));
            }

            if(POMINSPACJE(i_sCzyOkres) > 0)
            {
                slWA.Add(new cWarunek("CZY_OKRES", eOperator.rowny, i_sCzyOkres));
            }

            if(POMINSPACJE(i_sCzyDatyMc) > 0)
            {
                slWA.Add(new cWarunek("CZY_DATY_MC", eOperator.rowny, i_sCzyDatyMc));
            }

            if(POMINSPACJE(i_sWdr) > 0)
            {
                slWA.Add(new cWarunek("WDR", eOperator.rowny, i_sWdr));
            }

            if(POMINSPACJE(i_sIleMcWstecz) > 0)
            {
                slWA.Add(new cWarunek("ILE_MC_WSTECZ", eOperator.rowny, i_sIleMcWstecz));
            }

            // Only one row is read; the requested column comes from it after DajNazweKolumny maps
            // i_sNazwaOut, as in sl_bDajPodleganie.
            XmlNode xmlTreeNode = SlownikiXml.DajWierszW("slU_SwiadPrzerw", slWA);

            if(xmlTreeNode == null)
            {
                return false;
            }

            string sKolumna = SlownikiXml.DajNazweKolumny("slU_SwiadPrzerw", i_sNazwaOut);

            i_sWartoscOut = xmlTreeNode.Attributes[sKolumna].Value;

            return true;
        }

        /// <summary>
        /// Searches slU_KodTytNieNaFormularzu in two passes over DataRow results and returns true
        /// at the first row whose DATA_OD..DATA_DO range covers i_sData, or at the first row found
        /// when i_sData is empty. The optional arguments are tested with Length rather than
        /// POMINSPACJE, so a null argument throws and a string of spaces counts as given.
        /// </summary>
        public bool sl_bSprawdzKodTytNieNaFormularzu(string i_sKodTytUb, string i_sEmIRent, string i_sKodNiepel, string i_sRodzForm, string i_sData)
        {
            string[] sNapis1 = { "KOD_TYT_UBEZ", "RODZ_FORM" };
            string[] sNapis2 = { i_sKodTytUb, i_sRodzForm };
            // The key columns grow with the arguments supplied, and KOD_ST_NIEPEL is used only
            // when PR_EM_RENT is also given. For example, with i_sEmIRent set and i_sKodNiepel
            // empty, the search uses KOD_TYT_UBEZ, PR_EM_RENT and RODZ_FORM; the two arrays stay
            // aligned by position.
            if(i_sEmIRent.Length > 0)
            {
                sNapis1 = new string[] { "KOD_TYT_UBEZ", "PR_EM_RENT", "RODZ_FORM" };
                sNapis2 = new string[] { i_sKodTytUb, i_sEmIRent, i_sRodzForm };
                if(i_sKodNiepel.Length > 0)
                {
                    sNapis1 = new string[] { "KOD_TYT_UBEZ", "PR_EM_RENT", "KOD_ST_NIEPEL", "RODZ_FORM" };
                    sNapis2 = new string[] { i_sKodTytUb, i_sEmIRent, i_sKodNiepel, i_sRodzForm };
                }
            }
            // PrzeszukajTablice pairs each sNapis2 value with the sNapis1 column at the same
            // position; a null result skips straight to the second pass.
            DataRow[] rows = DaneRegwer.ListaIndeksow.PrzeszukajTablice("slU_KodTytNieNaFormularzu", sNapis1, sNapis2);
            if(rows != null)
            {
                foreach(DataRow row in rows)
                {

                    // With no date to compare, any row found is enough for a true result.
                    if(i_sData.Length == 0)
                    {
                        return true;
                    }
                    // DATA_OD must parse under DateTime.Parse with the current culture or
                    // FormatException is thrown; an empty DATA_DO means the row has no end and is
                    // treated as DateTime.MaxValue.
                    DateTime dataOd = DateTime.Parse(row["DATA_OD"].ToString());
                    DateTime dataDo;
                    if(row["DATA_DO"].ToString() == "")
                    {
                        dataDo = DateTime.MaxValue;
                    }
                    else
                    {
                        dataDo = DateTime.Parse(row["DATA_DO"].ToString());
                    }
                    // Both bounds are inclusive, so a date equal to DATA_OD or DATA_DO still
                    // matches; i_sData is parsed again for each comparison.
                    if(dataOd <= DateTime.Parse(i_sData) && dataDo >= DateTime.Parse(i_sData))
                    {
                        return true;
                    }

                }
            }

            // The second pass is reached only when the first returned no covering row. It searches
            // on KOD_TYT_UBEZ and RODZ_FORM with PR_EM_RENT given as the empty string, leaves
            // KOD_ST_NIEPEL out, and applies the same date test.
            sNapis1 = new string[] { "KOD_TYT_UBEZ", "PR_EM_RENT", "RODZ_FORM" };
            sNapis2 = new string[] { i_sKodTytUb, "", i_sRodzForm };
            rows = DaneRegwer.ListaIndeksow.PrzeszukajTablice("slU_KodTytNieNaFormularzu", sNapis1, sNapis2);
            if(rows != null)
            {
                foreach(DataRow row in rows)
                {

                    if(i_sData.Length == 0)
                    {
                        return true;
                    }
                    DateTime dataOd = DateTime.Parse(row["DATA_OD"].ToString());
                    DateTime dataDo;
                    if(row["DATA_DO"].ToString() == "")
                    {
                        dataDo = DateTime.MaxValue;
                    }
                    else
                    {
                        dataDo = DateTime.Parse(row["DATA_DO"].ToString());
                    }
                    if(dataOd <= DateTime.Parse(i_sData) && dataDo >= DateTime.Parse(i_sData))
                    {
                        return true;
                    }
                }
            }
            // Neither pass produced a row that covers the date.
            return false;
        }

        /// <summary>
        /// Zwraca wynik sprawdzenia, czy podstawa wymiaru sk³adek mieci siê w przedziale przewidzianym prawem
        /// </summary>
        /// <returns type="boolean">true / false</returns>
        private bool sl_bSprawdzPodstawySkladek(string i_sKodTytUb, string i_sData, string i_sEmreOgranicz, string i_sChOgranicz, string i_sWyOgranicz, string i_sZdOgranicz)
        {
            // Checks slU_Podstawy with the month window on OKRES_OD and OKRES_DO and equality
            // filters on the title code and the four OGRANICZ columns; it only reports whether
            // such a row exists and compares no amounts itself.
            List<cWarunek> slWA = new List<cWarunek>();

            if(POMINSPACJE(i_sData) > 0)
            {
                slWA.Add(new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                slWA.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }

            if(POMINSPACJE(i_sKodTytUb) > 0)
            {
                slWA.Add(new cWarunek("KODTYTUB", eOperator.rowny, i_sKodTytUb));
            }

            if(POMINSPACJE(i_sEmreOgranicz) > 0)
            {
                slWA.Add(new cWarunek("EMRE_OGRANICZ", eOperator.rowny, i_sEmreOgranicz));
            }

            if(POMINSPACJE(i_sChOgranicz) > 0)
            {
                slWA.Add(new cWarunek("CH_OGRANICZ", eOperator.rowny, i_sChOgranicz));
            }

            if(POMINSPACJE(i_sWyOgranicz) > 0)
            {
                slWA.Add(new cWarunek("WY_OGRANICZ", eOperator.rowny, i_sWyOgranicz));
            }

            if(POMINSPACJE(i_sZdOgranicz) > 0)
            {
                slWA.Add(new cWarunek("ZD_OGRANICZ", eOperator.rowny, i_sZdOgranicz));
            }

            bool blReturn = SlownikiXml.CzyIstniejeWierszW("slU_Podstawy", slWA);

            slWA.Clear();

            return blReturn;
        }

        /// <summary>
        /// True when POMINSTRCMP reports s as differing from the empty string; EMPTY is simply the
        /// negation of this.
        /// </summary>
        private bool EXIST(string s)
        {
            return POMINSTRCMP(s, "") != 0;
        }

        private bool EMPTY(string s)
        {
            return !EXIST(s);
        }

        /// <summary>
        /// Tests for a slU_TerminCechaPlat row with DRASZS equal to "T" whose NR_OD and NR_DO bound
        /// Wart through the _int operators. The Insert puts the DRASZS condition first, so the list
        /// becomes DRASZS, NR_OD, NR_DO.
        /// </summary>
        private bool fb_slU_TerminCechaPlat(int Wart)
        {
            List<cWarunek> slWA = new List<cWarunek>();

            bool blReturn = false;
            slWA.Add(new cWarunek("NR_OD", eOperator.mniejszy_rowny_int, Wart));
            slWA.Add(new cWarunek("NR_DO", eOperator.wiekszy_rowny_int, Wart));
            slWA.Insert(0, new cWarunek("DRASZS", eOperator.rowny, "T"));
            blReturn = SlownikiXml.CzyIstniejeWierszW("slU_TerminCechaPlat", slWA);
            return blReturn;
        }

        /// <summary>
        /// Returns the earliest of the arguments for which sl_PoprawnaData_DDMMRRRR returns 0,
        /// ranking them by their sl_PrzeksztalcDate_DDMMRRRR value; when no argument is accepted,
        /// the empty starting value is returned.
        /// </summary>
        private string fb_Strings_sMinDate(params string[] i_sDaty)
        {
            string ps;
            ps = "";

            // The first pass seeds ps with the first accepted argument, so the later comparisons
            // never start from a rejected value.
            foreach(string a in i_sDaty)
            {
                if(sl_PoprawnaData_DDMMRRRR(a) == 0)
                {
                    ps = a;
                    break;
                }
            }
            // This is the case where no argument was accepted and ps is still empty; the result is
            // returned without any comparison.
            if(POMINSPACJE(ps) == 0)
            {
                return ps;
            }


            // The second pass keeps the smaller converted value. The comparison is strict, so the
            // earlier argument wins on equal values; with three arguments of which the second is
            // rejected, only the first and third are compared.
            foreach(string a in i_sDaty)
            {
                if(sl_PoprawnaData_DDMMRRRR(a) == 0)
                {
                    if(sl_PrzeksztalcDate_DDMMRRRR(ps) > sl_PrzeksztalcDate_DDMMRRRR(a))
                    {
                        ps = a;
                    }
                }
            }
            return ps;
        }

        /// <summary>
        /// Zwraca wynik sprawdzenia, czy szablon terminu p³atno¶ci jest zgodny z terminem p³atno¶ci w parametrach gospodarki kadrowo-p³acowej
        /// </summary>
        /// <param name="i_sDraszs">DRASZS</param>
        /// <param name="i_sTermin"> TERMIN_ID (slU_TerminCechaPlat)</param>
        /// <param name="i_sIdNr"> NR_ID  (slU_TerminCechaPlat)</param>
        /// <param name="i_sStatusPl"> Rodzaj termiu (slU_TerminCechaPlat)</param>
        /// <param name="i_sOstrzerzenie">Informuje czy sprawdzamy czy termin jest obs³ugiwany, czy te¿ termin nie jest obs³ugiwany.</param>
        /// <param name="i_sIdentyfikatorOkres"> Identyfikato termin p³atno¶ci (slU_TerminCechaPlat)</param>
        /// <returns>true/false</returns>
        private bool fb_bSprawdzTerminCechaPlat(string i_sDraszs, string i_sTermin, string i_sIdNr, string i_sStatusPl, string i_sOstrzerzenie, string i_sIdentyfikatorOkres = "")
        {
            // Fetches the slU_TerminCechaPlat rows that meet the optional number, DRASZS, TERMIN,
            // OSTRZEZENIE and period filters, then decides on each row's STATUSPL column;
            // i_sIdentyfikatorOkres defaults to empty and then adds no filter.
            string os1, os2;
            XmlNode zb;
            bool blReturn = false;

            //Metoda zwraca wiersze slownika slU_TerminCechaPlat zgodne ze zdefiniowanymi warunkami.
            List<cWarunek> slWA = new List<cWarunek>();

            if(POMINSPACJE(i_sIdNr) > 0)
            {
                // i_sIdNr is converted with atol and bounds the row through NR_OD
                // (mniejszy_rowny_int) and NR_DO (wiekszy), unlike fb_slU_TerminCechaPlat, where
                // NR_DO uses wiekszy_rowny_int.
                int iIn = atol(i_sIdNr);
                slWA.Add(new cWarunek("NR_OD", eOperator.mniejszy_rowny_int, iIn));
                slWA.Add(new cWarunek("NR_DO", eOperator.wiekszy, iIn));
            }
            if(POMINSPACJE(i_sDraszs) > 0)
            {
                slWA.Add(new cWarunek("DRASZS", eOperator.rowny, i_sDraszs));
            }
            if(POMINSPACJE(i_sTermin) > 0)
            {
                slWA.Add(new cWarunek("TERMIN", eOperator.rowny, i_sTermin));
            }
            if(POMINSPACJE(i_sOstrzerzenie) > 0)
            {
                slWA.Add(new cWarunek("OSTRZEZENIE", eOperator.rowny, i_sOstrzerzenie));
            }
            if(POMINSPACJE(i_sIdentyfikatorOkres) > 0)
            {
                // The period id is rearranged as characters 3 to 6, a dash, characters 1 to 2 and
                // "-01", so "123456" gives "3456-12-01". It needs at least six characters, or
                // Substring throws ArgumentOutOfRangeException. The same string feeds both
                // OKRES_OD and OKRES_DO.
                string sIn = i_sIdentyfikatorOkres.Substring(2, 4) + "-" + i_sIdentyfikatorOkres.Substring(0, 2) + "-01";
                slWA.Add(new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, sIn));
                slWA.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, sIn));
            }
            // The rows come back before any STATUSPL filtering, which is applied in the loop
            // below.
            ReadOnlyCollection<XmlNode> rows = SlownikiXml.DajWierszeW("slU_TerminCechaPlat", slWA);

            //W slU_TerminCechaPlat sa kolumny z cecha platnosci - >D- Dzienna, >U-Ustalona, >M-Miesieczna.
            //Metoda zwraca wiersze zgodne z precyzowanym rodzajem
            os1 = i_sStatusPl.Trim();
            // STATUSPL is mapped to its attribute name once, outside the loop, and then read from
            // each row in turn.
            string sKolumna = SlownikiXml.DajNazweKolumny("slU_TerminCechaPlat", "STATUSPL");
            foreach(XmlNode row in rows)
            {
                // If ObiektMaWartosc rejects a row's STATUSPL attribute, that row counts as a
                // match at once, whatever i_sStatusPl holds. A row with a value matches only when
                // i_sStatusPl is non-blank and equal to it after trimming, ignoring case under the
                // current culture. If the loop ends without a match, the result stays false.
                zb = row.Attributes[sKolumna];
                if(ObiektMaWartosc(zb))
                {
                    os2 = zb.Value.Trim();
                    if(POMINSPACJE(i_sStatusPl) > 0)
                    {
                        if(string.Equals(os1, os2, StringComparison.CurrentCultureIgnoreCase))
                        {
                            blReturn = true;
                            break;
                        }
                    }

                }
                else
                {
                    blReturn = true;
                    break;
                }
            }

            slWA.Clear();

            return blReturn;

        }

        /// <summary>
        /// Zwraca wynik sprawdzenia, czy dana identyfikacja sk³adnika p³acowego przypisana jest do danej skali p³acowej w zakresie przewidzianym okresem obowi±zywania i min. wysoko¶ci¹ skali p³acowej (rekord "Przedzia³y identyfikacji" s³ownika U)
        /// </summary>
        /// <param name="i_sZakres">Zakres w numerach identyfikacyjnych okre¶laj±cy czy identyfikacja skali, sk³adnika lub grupy sk³adników mie¶ci siê w przedziale zakreœlonym przez 'Numer pocz±tkowy' i 'Numer ko³cowy', tj. czy ³±cznie spe³niony jest warunek precyzowany przez NumerPocz±tkowy <= Identyfikacja <= NumerKoñcowy (je¿eli Zakres zawiera warto¶æ D), czy te¿ nie jest spe³niony warunek precyzowany przez NumerPocz±tkowy <= Identyfikacja <= NumerKoñcowy (je¿eli Zakres zawiera warto¶æ N).</param>
        /// <param name="i_sIdNr">Numer identyfikacyjny</param>
        /// <param name="i_sData">Data z okresu, dla którego sprawdzana jest identyfikacja i jej parametry</param>
        /// <param name="i_sCechaPlatn">Cecha p³atno¶ci w sk³adniku p³acowym , dla którego sprawdzana jest identyfikacja i jej parametry. S - Sk³adnik p³acowy, D - Dzienna, M - Miesiêczna, U - Ustalona.</param>
        private bool sl_bSprawdzPrzedzIdentCechaPlat(string i_sZakres, string i_sIdNr, string i_sData,
                                string i_sCechaPlatn)
        {
            // Tests slU_PrzedzIdentCechaPlat for a row whose period covers the month of i_sData
            // and whose NR_POCZ and NR_KON bound the number, filtered by ZAKRES and CECHA_PLATN
            // when given; only existence is reported.
            List<cWarunek> slWA = new List<cWarunek>();

             //Okres obejmuje podana date
            if(POMINSPACJE(i_sData) > 0)
            {
                slWA.Add(new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, DateFirstDayInMonth(i_sData)));
                slWA.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, DateLastDayInMonth(i_sData)));
            }

            if(POMINSPACJE(i_sIdNr) > 0)
            {
                // The number is converted with atol; NR_POCZ uses mniejszy_rowny and NR_KON uses
                // wiekszy, the non-_int operators, with an int value.
                int iIn = atol(i_sIdNr);
                slWA.Add(new cWarunek("NR_POCZ", eOperator.mniejszy_rowny, iIn));
                slWA.Add(new cWarunek("NR_KON", eOperator.wiekszy, iIn));
            }

            if(POMINSPACJE(i_sZakres) > 0)
            {
                slWA.Add(new cWarunek("ZAKRES", eOperator.rowny, i_sZakres));
            }

            if(POMINSPACJE(i_sCechaPlatn) > 0)
            {
                slWA.Add(new cWarunek("CECHA_PLATN", eOperator.rowny, i_sCechaPlatn));
            }

            bool blReturn = SlownikiXml.CzyIstniejeWierszW("slU_PrzedzIdentCechaPlat", slWA);

            slWA.Clear();

            return blReturn;
        }

        /// <summary>
        /// Unlike the other Wiersze methods, the period bounds arrive as separate strings and are
        /// passed straight through with no month widening, and NR_POCZ and NR_KON are passed as
        /// strings to the _int operators; each blank argument is skipped.
        /// </summary>
        private ReadOnlyCollection<XmlNode> sl_DajPrzedzIdentCechaPlatWiersze(string i_sZAKRES, string i_sNR_POCZ, string i_sNR_KON,
                                string i_sOKRES_OD, string i_sOKRES_DO, string i_sCECHA_PLATN)
        {
            List<cWarunek> slWA = new List<cWarunek>();

            if(POMINSPACJE(i_sZAKRES) > 0)
            {
                slWA.Add(new cWarunek("ZAKRES", eOperator.rowny, i_sZAKRES));
            }

            if(POMINSPACJE(i_sCECHA_PLATN) > 0)
            {
                slWA.Add(new cWarunek("CECHA_PLATN", eOperator.rowny, i_sCECHA_PLATN));
            }

            if(POMINSPACJE(i_sNR_POCZ) > 0)
            {
                slWA.Add(new cWarunek("NR_POCZ", eOperator.mniejszy_rowny_int, i_sNR_POCZ));
            }

            if(POMINSPACJE(i_sNR_KON) > 0)
            {
                slWA.Add(new cWarunek("NR_KON", eOperator.wiekszy_rowny_int, i_sNR_KON));
            }

            if(POMINSPACJE(i_sOKRES_OD) > 0)
            {
                slWA.Add(new cWarunek("OKRES_OD", eOperator.mniejszy_rowny, i_sOKRES_OD));
            }

            if(POMINSPACJE(i_sOKRES_DO) > 0)
            {
                slWA.Add(new cWarunek("OKRES_DO", eOperator.wiekszy_rowny_data, i_sOKRES_DO));
            }

            return SlownikiXml.DajWierszeW("slU_PrzedzIdentCechaPlat", slWA);

        }

        /// <summary>
        /// Reads one column from every row returned by sl_DajPrzedzIdentCechaPlatWiersze, and
        /// returns an empty list when the column name does not map or the row collection is null.
        /// </summary>
        private List<string> sl_DajDajPrzedzIdentCechaPlatKolumna(string i_sZAKRES, string i_sNR_POCZ, string i_sNR_KON,
                                string i_sOKRES_OD, string i_sOKRES_DO, string i_sCECHA_PLATN, string i_sNazwaOut)
        {
            List<string> slReturn = new List<string>();

            ReadOnlyCollection<XmlNode> slZb = sl_DajPrzedzIdentCechaPlatWiersze(i_sZAKRES, i_sNR_POCZ, i_sNR_KON,
                                i_sOKRES_OD, i_sOKRES_DO, i_sCECHA_PLATN);


            string sKolumna = SlownikiXml.DajNazweKolumny("slU_PrzedzIdentCechaPlat", i_sNazwaOut);

            if(sKolumna == "" || slZb == null)
            {
                return slReturn;
            }

            // Values are appended in row order with no de-duplication; a row missing the mapped
            // attribute throws when Value is read.
            foreach(XmlNode row in slZb)
            {
                string sw = row.Attributes[sKolumna].Value;
                slReturn.Add(sw);
            }

            return slReturn;
        }
    }
    //////////////////////////////////////////////////////////////////////////
    /// KONIEC OBS£UGI REJESTRÓW
    //////////////////////////////////////////////////////////////////////////

}
