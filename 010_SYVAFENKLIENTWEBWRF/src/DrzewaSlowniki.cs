/*
 * Builds pipe-delimited dictionary lists for a COM client: each entry is code, description, start
 * date and end date joined with "||", optionally followed by extra columns. Which columns to read,
 * how to sort and filter, and whether to add a duplicated branch of rows all come from a
 * per-dictionary row of a configuration table loaded once from an XML file in the data folder.
 * PobierzSlownik drives the flow: it loads the configuration, fetches the source table, extends
 * it, applies sort and filter, then formats each row through the column lookups.
 * PobierzOkresySlownika reuses those lists to turn their dates into a text list of validity
 * periods. The lookups share the configuration table's default view, and each sets its row filter
 * before reading it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LOGOWANIE;
using System.Data;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// Exposed to COM with a fixed GUID and IDrzewaSlowniki as its default interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("AC201206-E96B-48CB-9F1E-A61B06BB0601")]
    [ComDefaultInterface(typeof(IDrzewaSlowniki))]
    public class DrzewaSlowniki : IDrzewaSlowniki
    {
        private SYVAFEN.LOGOWANIE.LOG m_log = new SYVAFEN.LOGOWANIE.LOG();

        /// <summary>
        /// Configuration table POLA_SLOWNIKOW, one row per dictionary keyed by SLOWNIK_ID; it stays
        /// null until Inicjuj first runs, and every lookup below depends on it.
        /// </summary>
        private DataTable m_table = null;
        /// <summary>
        /// Loads the configuration only on the first call; later calls keep the loaded table, so
        /// edits to the file after that are not seen by this instance.
        /// </summary>
        private void Inicjuj()
        {
            if (m_table == null)
            {
                String dop_nazwa = Path.Combine(Ustawienia.DANE, "Dane_Dodatkowe.xml");
                DataSet dane = new DataSet();
                dane.ReadXml(dop_nazwa);
                m_table = dane.Tables["POLA_SLOWNIKOW"];
            }
        }

        /// <summary>
        /// The out array is marshalled as a plain array for COM, and the size out value repeats its
        /// final length. The Filtr and Filtruj properties set beforehand change which rows are
        /// returned.
        /// </summary>
        public void PobierzSlownik(enSlowniki iTyp, [MarshalAs(UnmanagedType.LPArray)] out string[] o_Slownik, out int o_RozmiarSlownika)
        {
            Inicjuj();

            m_log.ZapiszWejscie(iTyp);

            TabeleSlownikow tabKraje = new TabeleSlownikow(Ustawienia.DANE);
            using (DataTable dt = tabKraje.PobierzSlownik((SLU.enNazwaSlownika)iTyp))
            {
                DataTable dtDodatkowe = TworzDodatkoweGalezie(dt, iTyp);
                DataView dv = dtDodatkowe.DefaultView;
                dv.Sort = PoleDoSortowania(iTyp);

                // The configured filter and the caller's filter are combined: config "A" with
                // Filtruj set and Filtr "B" gives "A AND B"; an empty configured filter gives just
                // "B".
                var filtr = PolaDoFiltrowania(iTyp);
                if (Filtruj)
                {
                    if (filtr.Length > 0)
                        filtr += " AND ";
                    filtr += Filtr;
                }

                if (filtr.Length > 0)
                    dv.RowFilter = filtr;
                else
                    dv.RowFilter = "";

                // Sized for every visible row; the array is trimmed at the end to the number of
                // entries actually written.
                o_Slownik = new string[dv.Count];
                o_RozmiarSlownika = dv.Count;
                var odPozycjiSlownika = 0;
                // For these two lists slot 0 is kept for the PL entry. The placeholder is written
                // into slot 0, and writing starts from slot 1.
                if (iTyp == enSlowniki.SL_OBYWATELSTWA || iTyp == enSlowniki.SL_PANSTWA)
                {
                    // wyczyścić pierwszą komórkę żeby Polska tam nie leżała
                    odPozycjiSlownika = 1;
                    // One extra slot is needed because PL rows do not advance the counter.
                    // Example: 5 rows including PL fill slots 0..4 and the array is cut to 5;
                    // without PL, slot 0 keeps the placeholder and the result has 6 entries.
                    o_Slownik = new string[dv.Count + 1];
                    o_Slownik[0] = "||||||||";
                }

                foreach (DataRowView wiersz in dv)
                {
                    string kod;
                    string opis;
                    DateTime? dataod;
                    DateTime? datado;
                    string[] dodatkowePola;

                    PobierzPolaZeSlownika(iTyp,wiersz,out kod,out opis,out dataod,out datado,out dodatkowePola);

                    StringBuilder sb = new StringBuilder(100);
                    sb.Append(kod + "||" + opis + "||");

                    // Missing dates fall back to 19980101 and 99990101, so every entry has at
                    // least four fields; PobierzOkresySlownika ignores 99990101 and later.
                    if (dataod.HasValue)
                        sb.Append(dataod.Value.ToString("yyyyMMdd"));
                    else
                        sb.Append("19980101");
                    sb.Append("||");
                    if (datado.HasValue)
                        sb.Append(datado.Value.ToString("yyyyMMdd"));
                    else
                        sb.Append("99990101");

                    // dla Polski
                    if (iTyp == enSlowniki.SL_OBYWATELSTWA || iTyp == enSlowniki.SL_PANSTWA)
                    {
                        // The PL entry goes to slot 0 without its extra fields and does not
                        // advance the write position; if several rows have code PL, the last one
                        // wins.
                        if (kod == "PL")
                        {
                            o_Slownik[0] = sb.ToString();
                            continue;
                        }
                    }


                    // dla innych
                    if(dodatkowePola != null)
                        foreach (String pole in dodatkowePola)
                            sb.Append("||" + pole);

                    o_Slownik[odPozycjiSlownika] = sb.ToString();
                    odPozycjiSlownika++;
                }
                Array.Resize(ref o_Slownik, odPozycjiSlownika);
                o_RozmiarSlownika = odPozycjiSlownika;
            }

            m_log.ZapiszWyjscie(o_Slownik, o_RozmiarSlownika);
        }

        /// <summary>
        /// Tworzy drzewo z rozszerzoną galęzią
        /// </summary>
        /// <param name="iTabelaOrg">Tabela bazowa</param>
        /// <param name="iTyp">Typ słownika</param>
        /// <returns>rozszerzona tablica</returns>
        private DataTable TworzDodatkoweGalezie(DataTable iTabelaOrg, enSlowniki iTyp)
        {
            DataRowView rowDaneDodatkowe = PobierzDaneDodatkowe(iTyp);
            // A new table is built only when GALAZ_FILTR is set; otherwise the source table is
            // returned as is, and the caller sorts and filters its view directly.
            if (rowDaneDodatkowe["GALAZ_FILTR"] != DBNull.Value)
            {
                // kopia bazowej tablicy z rozszerzeniem o pola dodatkowe
                DataTable tabela = iTabelaOrg.Clone();
                foreach (DataRow wiersz in iTabelaOrg.Rows)
                    tabela.Rows.Add(wiersz.ItemArray);

                // Rows matching GALAZ_FILTR are added a second time, with the columns named by KOD
                // and OPIS overwritten from the columns named by GALAZ_KOD and GALAZ_OPIS. Each
                // match therefore appears once under its own code and once under the branch code.
                DataView dwDodatkowe = iTabelaOrg.DefaultView;
                dwDodatkowe.RowFilter = rowDaneDodatkowe["GALAZ_FILTR"].ToString();
                string kodGalaz = rowDaneDodatkowe["GALAZ_KOD"].ToString();
                string opisGalaz = rowDaneDodatkowe["GALAZ_OPIS"].ToString();
                string kod = rowDaneDodatkowe["KOD"].ToString();
                string opis = rowDaneDodatkowe["OPIS"].ToString();
                DataRow nowyWiersz;
                foreach (DataRowView dtr in dwDodatkowe)
                {
                    nowyWiersz = tabela.Rows.Add(dtr.Row.ItemArray);
                    nowyWiersz[kod] = nowyWiersz[kodGalaz];
                    nowyWiersz[opis] = nowyWiersz[opisGalaz];
                }
                return tabela;
            }
            return iTabelaOrg;
        }

        /// <summary>
        /// Maps the dictionary to its name and returns whatever DajWartosc gives for that name in
        /// the Metryka section.
        /// </summary>
        public String PobierzOpis(enSlowniki iTyp)
        {
            SLU.enNazwaSlownika typ = (SLU.enNazwaSlownika)iTyp;
            String nazwa = SLU.NazwaSlownika(typ);
            String opis = SlownikiXml_ns.SlownikiXml.DajWartosc("Metryka", "nazwa_komponentu", nazwa, "opis_komponentu");

            return opis;
        }

        /// <summary>
        /// Reads one row through the column names configured for the dictionary. An empty DATAOD or
        /// DATADO name, or a DBNull cell, leaves the date null, so the caller writes the default
        /// date.
        /// </summary>
        private void PobierzPolaZeSlownika(enSlowniki iTyp, DataRowView iRowView, 
            out string o_kod, out string o_opis, out DateTime? o_dataod, out DateTime? o_datado, out String[] o_dodatkowePola)
        {
            o_dodatkowePola = null;
            string kolumna_kod;
            string kolumna_opis;
            string kolumna_dataod;
            string kolumna_datado;
            String[] dodatkowePola;

            PobierzNazwyKolumn(iTyp, out kolumna_kod, out kolumna_opis, out kolumna_dataod, out kolumna_datado, out dodatkowePola);

            o_kod = iRowView[kolumna_kod].ToString();
            o_opis = iRowView[kolumna_opis].ToString();
            o_dataod = null;
            if (kolumna_dataod != "" && iRowView[kolumna_dataod] != DBNull.Value)
                o_dataod = (DateTime)iRowView[kolumna_dataod];
            o_datado = null;
            if (kolumna_datado != "" && iRowView[kolumna_datado] != DBNull.Value)
                o_datado = (DateTime)iRowView[kolumna_datado];

            if (dodatkowePola != null)
            {
                o_dodatkowePola = new string[dodatkowePola.Length];
                // Extra columns are read in configured order; in SL_TYPFINPODM a missing
                // KONTYNUACJA column is filled with "0" instead of failing the lookup.
                for (int i = 0; i < o_dodatkowePola.Length; i++)
                {
                    // ponieważ dla kolumny KONTYNUACJA słownika SL_TYPFINPODM jest nie należy się dziwić, nie pobrac takiej kolumny ze zrodla
                    if (iTyp == enSlowniki.SL_TYPFINPODM && dodatkowePola[i] == "KONTYNUACJA" && !iRowView.Row.Table.Columns.Contains(dodatkowePola[i]))
                        o_dodatkowePola[i] = "0";
                    else
                        o_dodatkowePola[i] = iRowView[dodatkowePola[i]].ToString();
                }
            }
        }

        /// <summary>
        /// Filters the shared configuration view to the dictionary's id and returns the first
        /// matching row. The filter stays on the view, so the next lookup must set its own.
        /// </summary>
        private DataRowView PobierzDaneDodatkowe(enSlowniki iTyp)
        {
            m_log.ZapiszWejscie(iTyp);

            DataView dvDoPobraniaDanych = m_table.DefaultView;
            dvDoPobraniaDanych.RowFilter = "SLOWNIK_ID = '" + (Int32)iTyp + "' ";

            // A missing configuration row is reported through the log helper together with the
            // dictionary id.
            if (dvDoPobraniaDanych.Count == 0)
                m_log.ZapiszIRzucWyjatek("Brak wpisu dla słownika w danych dodatkowych. " + iTyp);

            DataRowView row = dvDoPobraniaDanych[0];
            m_log.ZapiszWyjscie();
            return row;
        }

        private String PoleDoSortowania(enSlowniki iTyp)
        {
            m_log.ZapiszWejscie(iTyp);
            DataRowView row = this.PobierzDaneDodatkowe(iTyp);
            m_log.ZapiszWyjscie();
            return row["SORTUJ"].ToString();
        }

        private String PolaDoFiltrowania(enSlowniki iTyp)
        {
            m_log.ZapiszWejscie(iTyp);
            DataRowView row = this.PobierzDaneDodatkowe(iTyp);
            m_log.ZapiszWyjscie();
            // An empty FILTRUJ cell holds DBNull, whose ToString gives an empty string, so no
            // filter is added.
            if (row["FILTRUJ"] == null)
                return "";
            return (String)row["FILTRUJ"].ToString();
        }

        private void PobierzNazwyKolumn(enSlowniki iTyp, out string o_kolumna_kod, out string o_kolumna_opis, out string o_kolumna_dataod, out string o_kolumna_datado, out String[] dodatkowePola)
        {
            m_log.ZapiszWejscie(iTyp);
            dodatkowePola = null;

            DataView dv = m_table.DefaultView;
            String filtr = "SLOWNIK_ID = " + (Int32)iTyp;
            // Called once per row, so the filter is reapplied only when another lookup has changed
            // it in the meantime.
            if (dv.RowFilter != filtr)
                dv.RowFilter = filtr;

            if (dv.Count == 0)
                m_log.ZapiszIRzucWyjatek("Brak pól do pobrania ze słownika.");

            DataRowView rwDaneSlownika = dv[0];

            o_kolumna_kod = (String)rwDaneSlownika["KOD"].ToString();
            o_kolumna_opis = (String)rwDaneSlownika["OPIS"].ToString();
            o_kolumna_dataod = (String)rwDaneSlownika["DATAOD"].ToString();
            o_kolumna_datado = (String)rwDaneSlownika["DATADO"].ToString();

            if (rwDaneSlownika.Row.Table.Columns.Contains("DODATKOWE") && rwDaneSlownika["DODATKOWE"] != DBNull.Value)
            {
                String pola_dodatkowe = rwDaneSlownika["DODATKOWE"].ToString();
                // DODATKOWE is a comma list of column names used exactly as written, so spaces
                // after commas become part of a name.
                dodatkowePola = (pola_dodatkowe).Split(',');
            }
            m_log.ZapiszWyjscie();
        }

        /// <summary>
        /// Returns validity periods as lines of "od dd.MM.yyyy do dd.MM.yyyy", with the last line
        /// possibly open-ended, or null when no entry has a usable date.
        /// </summary>
        public String PobierzOkresySlownika(enSlowniki iTyp)
        {
            string[] pozycje;
            int rozmiar;

            PobierzSlownik(iTyp, out pozycje, out rozmiar);
            String wynik = null;

            SortedList<DateTime, String> daty = new SortedList<DateTime, string>();

            // For this dictionary the periods also cover SL_KOD_EM_RENT and SL_KOD_ST_NIEP_RAP;
            // the current Filtr applies to these calls too.
            if (iTyp == enSlowniki.SL_KOD_TYTULU_UBEZPIECZENIA)
            {
                // dodać jeszcze inne dwa słowniki
                String[] pozycjaSlownikuRent;
                String[] pozycjaSlownikuRaport;
                PobierzSlownik(enSlowniki.SL_KOD_EM_RENT, out pozycjaSlownikuRent, out rozmiar);
                PobierzSlownik(enSlowniki.SL_KOD_ST_NIEP_RAP, out pozycjaSlownikuRaport, out rozmiar);

                List<String> wszystko = new List<string>(pozycje);
                wszystko.AddRange(pozycjaSlownikuRent);
                wszystko.AddRange(pozycjaSlownikuRaport);

                pozycje = wszystko.ToArray();
            }

            foreach (string item in pozycje)
            {
                string[] pola = item.Split(new string[] { "||" }, StringSplitOptions.None);
                DateTime data;
                // Field 2 is the start and field 3 the end; the placeholder entry's empty fields
                // fail to parse and are skipped. Each start also records the day before it, which
                // marks where a preceding period ends.
                if (DateTime.TryParseExact(pola[2], "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out data))
                    if (data < new DateTime(9999, 1, 1))
                    {
                        daty[data] = "1";
                        daty[data.AddDays(-1)] = "1";
                    }
                if (DateTime.TryParseExact(pola[3], "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out data))
                    if (data < new DateTime(9999, 1, 1))
                        daty[data] = "1";
            }

            // Adjacent keys one day apart mark a boundary and are skipped. Example: entries
            // 20100101–20121231 and 20130101–99990101 give keys 31.12.2009, 01.01.2010, 31.12.2012
            // and 01.01.2013, which produce "od 01.01.2010 do 31.12.2012" and "od 01.01.2013".
            for (int i = 0; i < daty.Keys.Count; i++)
            {
                DateTime? od = daty.Keys[i];
                DateTime? doD;

                if (i + 1 < daty.Keys.Count)
                    doD = daty.Keys[i + 1];
                else
                    doD = null;

                if (doD.HasValue && od.Value == doD.Value.AddDays(-1))
                    continue;

                if (wynik != null) wynik += "\r\n";
                wynik += "od " + od.Value.ToString("dd.MM.yyyy");
                if (doD.HasValue) wynik += " do " + doD.Value.ToString("dd.MM.yyyy");
            }

            return wynik;
        }

        /// <summary>
        /// Row filter expression added to the configured one; it is used only while Filtruj is true
        /// and is kept across calls.
        /// </summary>
        private String m_Filtr;
        public String Filtr
        {
            get
            {
                return m_Filtr;
            }
            set
            {
                m_Filtr = value;
            }
        }


        private bool m_Filtruj;
        public bool Filtruj
        {
            get { return m_Filtruj; }
            set { m_Filtruj = value; }
        }
    }
}
