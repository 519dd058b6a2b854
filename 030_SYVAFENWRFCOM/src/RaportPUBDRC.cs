/*
 * Writes an HTML report file that shows, table by table, how the DRAMERO side of a payer's and
 * insured persons' data differs from the payer's own stored data. Rozpocznij opens the database
 * connection and the output file, loads the field-description index and writes the head and
 * header. Porownaj then appends payer or insured sections, and Zakoncz closes the body and html
 * tags, the file and the connection. DRAMERO rows sit in the same tables as stored rows and are
 * told apart by an owner id of 0, except the payer row itself, which comes from the
 * PLATNIK_DRAMERO table. Some tables are compared column by column through Z_/P_ aliases, others
 * as whole entries keyed by their described columns, and in both cases only fields with a
 * description in the index reach the report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using System.Text;
using System.Web.UI;
using System.Xml;
using System.Web.UI.WebControls;
using Microsoft.Win32;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.BAZAINFO;
using SYVAFEN.XMLINFO;
using SYVAFEN.TABLEINDEX;
using SYVAFEN.REGWER;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.NARZEDZIA;

namespace SYVAFEN.WRFCOM
{
    /// <summary>
    /// Raport z operacji pobrania (PUBDRC)
    /// </summary>
    [ComDefaultInterface(typeof(IRaportPUBDRC))]
    [Guid("AC201206-E65D-4CA7-9F67-9A6DB54F30B2")]
    [ComVisible(true)]
    public class RaportPUBDRC: IRaportPUBDRC 
    {
        #region Zmienne prywatne

        /// <summary>
        /// Receives entry, exit, parameter and error records from each public method and from
        /// PobierzIdPlDRAMERO; every catch block logs the exception before rethrowing it.
        /// </summary>
        private LOG m_log = new LOG();
        // HtmlTextWriter: Mono's XhtmlTextWriter throws on every attribute (its OnAttributeRender is
        // not implemented); for the tags written here both give the same markup.
        private HtmlTextWriter m_XhtmlWriter;
        /// <summary>
        /// File stream under the report writer; created in Rozpocznij and disposed, then nulled, in
        /// Zakoncz, which is what flushes the written text to disk.
        /// </summary>
        private StreamWriter m_StreamWriter;
        /// <summary>
        /// Provider-neutral factory that InicjujPolaczenie uses for the connection, command and
        /// data adapter, so the class works only through the Db* base types.
        /// </summary>
        private Obiekty m_baza = new Obiekty();
        /// <summary>
        /// Schema reader bound to the current connection; SQLListaPol asks it for a table's
        /// columns, so it is rebuilt whenever a new connection is opened.
        /// </summary>
        private BazaStruktura m_bazaStruktura;
        private DataTableIndexes m_slowniki = new DataTableIndexes("");
        /// <summary>
        /// Field descriptions keyed on NAZWAPOLA, read once from RaportPUBDRC.xml and kept for
        /// later reports; a table or field with no entry, or with an empty description, is left out
        /// of the report.
        /// </summary>
        private DataTableIndex m_IndeksPol;
        /// <summary>
        /// Shared by every query of one report; opened in InicjujPolaczenie and disposed in
        /// ZamknijPolaczenie.
        /// </summary>
        private DbConnection m_Connection;
        /// <summary>
        /// Holds only the short read-uncommitted transaction of PorownajUbezpieczonych(string); it
        /// is kept in a field so ZamknijPolaczenie disposes it with the other objects.
        /// </summary>
        private DbTransaction m_Transaction;
        /// <summary>
        /// One adapter for all table reads: each caller overwrites SelectCommand.CommandText and
        /// fills a DataTable completely before the next query replaces the text.
        /// </summary>
        private DbDataAdapter m_DataAdapter;
        /// <summary>
        /// Used for the scalar queries of PobierzIdPlDRAMERO; its text is replaced on each call.
        /// </summary>
        private DbCommand m_Command;
        /// <summary>
        /// Stored identity row (PESEL, NIP, REGON, short name) of the payer, read by
        /// PobierzDanePlatnika and printed in the report header.
        /// </summary>
        private DataRow m_DanePlatnika;
        /// <summary>
        /// Handed to the connection factory; it must be set before Rozpocznij.
        /// </summary>
        private string m_sConnectionString;
        /// <summary>
        /// Id of the payer's stored records, spliced as text into the header query, the payer joins
        /// and the whole-entry filters; it must be set before Rozpocznij.
        /// </summary>
        private long m_IdPlatnik;
        /// <summary>
        /// Set by PobierzIdPlDRAMERO and used by SQLFrom to restrict the DRAMERO-side insured rows
        /// to this value.
        /// </summary>
        private long m_Id_PL_DRAMERO;
        /// <summary>
        /// Filters the NIEJED rows of the second insured section; no other query reads it.
        /// </summary>
        private long m_IdProgram;
        #endregion

        public string ConnectionString
        {
            get
            {
                return m_sConnectionString;
            }
            set
            {
                m_sConnectionString = value;
            }
        }

        public long IdPlatnik
        {
            get
            {
                return m_IdPlatnik;
            }
            set
            {
                m_IdPlatnik = value;
            }
        }

        /// <summary>
        /// Public, so a COM client can read the id that PobierzIdPlDRAMERO settled on, or preset
        /// the value that is kept when neither of its queries yields an Int32.
        /// </summary>
        public long Id_PL_DRAMERO
        {
            get
            {
                return m_Id_PL_DRAMERO;
            }
            set
            {
                m_Id_PL_DRAMERO = value;
            }
        }
    
        public long IdProgram
        {
            get
            {
                return m_IdProgram;
            }
            set
            {
                m_IdProgram = value;
            }
        }

        /// <summary>
        /// Rozpoczyna tworzenie raportu
        /// </summary>
        /// <param name="i_NazwaPliku">nazwa_pliku</param>
        public void Rozpocznij(string i_NazwaPliku)
        {
            // On failure the catch below logs and rethrows, leaving a partly written file open
            // until the next Zakoncz or Rozpocznij.
            m_log.ZapiszWejscie(i_NazwaPliku);

            try
            {
                // Finishes any report still open, closing its tags and file, so one instance can
                // produce several reports in sequence.
                Zakoncz();
                // Needs ConnectionString set; the first call also loads the field index that every
                // description lookup depends on.
                InicjujPolaczenie();

                // The path-only StreamWriter constructor overwrites an existing file and writes
                // UTF-8, which matches the declaration and meta tag below.
                m_StreamWriter = new StreamWriter(i_NazwaPliku);
                m_XhtmlWriter = new HtmlTextWriter(m_StreamWriter);

                // Written as raw text because HtmlTextWriter has no call for an XML declaration;
                // it must come before the html tag.
                m_XhtmlWriter.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                // Html and the Body opened further down stay on the writer's tag stack after this
                // method; Zakoncz closes exactly those two.
                m_XhtmlWriter.RenderBeginTag(HtmlTextWriterTag.Html);
                m_XhtmlWriter.WriteLine();

                m_XhtmlWriter.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"/>");

                m_XhtmlWriter.RenderBeginTag(HtmlTextWriterTag.Head);

                // The third argument false writes the value without HTML encoding; for this
                // literal the encoded and plain forms are the same.
                m_XhtmlWriter.AddAttribute("type", "text/css", false);
                m_XhtmlWriter.RenderBeginTag("style");
                m_XhtmlWriter.WriteLine("table { border-width: 3px; border-style: solid; border-collapse: collapse; width:80%; text-align:left;margin-bottom:10px;}");
                m_XhtmlWriter.WriteLine("table tr{ border-width: 1px; border-style: solid;border-collapse: collapse; width:80%; text-align:left;margin-bottom:10px;}");
                m_XhtmlWriter.WriteLine("table td{ border-width: 1px; border-style: solid;border-collapse: collapse; width:30%;}");
                m_XhtmlWriter.WriteLine("table th{ border-width: 1px; border-style: solid;border-collapse: collapse; width:30%; font-style:normal}");
                // The typAdresu and wielokrotny classes style the separator rows that the
                // comparison methods write before each changed address or whole entry.
                m_XhtmlWriter.WriteLine("table tr.typAdresu th{border-width:3px;}");
                m_XhtmlWriter.WriteLine("table tr.wielokrotny th{border-top-width:2px;}");
                m_XhtmlWriter.RenderEndTag();

                // A relative href, so a browser looks for raport.styl.css beside the report file;
                // its rules come after the inline ones and win where they conflict.
                m_XhtmlWriter.AddAttribute("rel", "stylesheet");
                m_XhtmlWriter.AddAttribute("href", "raport.styl.css");
                m_XhtmlWriter.RenderBeginTag("link");
                m_XhtmlWriter.RenderEndTag();

                m_XhtmlWriter.RenderBeginTag(HtmlTextWriterTag.Title);
                m_XhtmlWriter.Write("Raport z pobrania danych z DRAMERO");
                m_XhtmlWriter.RenderEndTag();

                // Closes Head; the Body opened next holds every section that Porownaj appends
                // later.
                m_XhtmlWriter.RenderEndTag();

                m_XhtmlWriter.RenderBeginTag(HtmlTextWriterTag.Body);

                //nagłówek raportu
                m_XhtmlWriter.AddAttribute("class", "naglowek");
                // This table is opened through the tag stack, but its last three rows are written
                // as raw strings that the stack does not track, so they must stay balanced by
                // hand; the RenderEndTag after them closes the table.
                m_XhtmlWriter.RenderBeginTag("table");
                m_XhtmlWriter.AddAttribute("class", "opisKolumn");
                m_XhtmlWriter.RenderBeginTag("tr");
                m_XhtmlWriter.RenderBeginTag("th");

                m_XhtmlWriter.Write("Raport z pobrania danych z DRAMERO");
                m_XhtmlWriter.RenderEndTag();
                m_XhtmlWriter.RenderBeginTag("th");
                // Local time of report generation.
                m_XhtmlWriter.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                m_XhtmlWriter.RenderEndTag();
                m_XhtmlWriter.RenderEndTag();

                // Both queries need the connection opened above; the first sets Id_PL_DRAMERO,
                // later used by the insured joins, and the second fills m_DanePlatnika for the
                // lines below.
                PobierzIdPlDRAMERO();
                PobierzDanePlatnika();

                m_XhtmlWriter.WriteLine("<tr>");
                m_XhtmlWriter.WriteLine("<th>");
                // DBNull values print as empty strings, so a missing NIP or REGON leaves its label
                // with nothing after it.
                m_XhtmlWriter.Write("Identyfikator płatnika: " + " PESEL: " + m_DanePlatnika["PESEL"].ToString() + "  NIP: " + m_DanePlatnika["NIP"].ToString() + "  REGON: " + m_DanePlatnika["REGON"].ToString());
                m_XhtmlWriter.WriteLine("</th>");
	            m_XhtmlWriter.WriteLine("</tr>");
	            m_XhtmlWriter.WriteLine("<tr>");
                m_XhtmlWriter.WriteLine("<th>");
                m_XhtmlWriter.Write("Nazwa skrócona: " + m_DanePlatnika["NAZWASKR"].ToString());
                m_XhtmlWriter.WriteLine("</th>");
	            m_XhtmlWriter.WriteLine("</tr>");
	            m_XhtmlWriter.WriteLine("<tr>");
                m_XhtmlWriter.WriteLine("<th>");
                m_XhtmlWriter.Write("Status operacji: dane pobrane z DRAMERO i zaktualizowane");
                m_XhtmlWriter.WriteLine("</th>");
                m_XhtmlWriter.WriteLine("</tr>");
                m_XhtmlWriter.RenderEndTag();

                // A one-cell table acting as the heading for the sections that Porownaj appends
                // after it.
                m_XhtmlWriter.AddAttribute("class", "zakresDanych");
                m_XhtmlWriter.RenderBeginTag("table");
                m_XhtmlWriter.AddAttribute("class", "opisKolumn");
                m_XhtmlWriter.RenderBeginTag("tr");
                m_XhtmlWriter.RenderBeginTag("th");
                m_XhtmlWriter.WriteLine("Zakres pobranych danych:");
                m_XhtmlWriter.RenderEndTag();
                m_XhtmlWriter.RenderEndTag();
                m_XhtmlWriter.RenderEndTag();
                
                m_log.ZapiszWyjscie();
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
        }

        /// <summary>
        /// Inicjuje połączenie z bazą obliczeniową w trybie Optimistic Concurrency 
        /// (normalny dostęp do BO przez aplikację narzędziową DRAMERO+)
        /// </summary>
        private void InicjujPolaczenie()
        {
            // Disposes anything left from an earlier connection before the fields are replaced.
            ZamknijPolaczenie();
            m_Connection = m_baza.CreateConnection(ConnectionString);
            m_Connection.Open();
            m_bazaStruktura = new BazaStruktura(m_Connection);
            // Command and adapter start with empty text; each query sets CommandText before it
            // runs.
            m_Command = m_baza.CreateCommand("", m_Connection);
            m_DataAdapter = m_baza.CreateDataAdapter("", m_Connection);
            // The description index does not depend on the connection, so it is read only on the
            // first call per instance.
            if (m_IndeksPol == null)
            {
                TabeleSlownikow ts = new TabeleSlownikow(null);
                DataSet DS_Slowniki = new DataSet();
                // A missing or unreadable file makes ReadXml throw, which aborts Rozpocznij.
                string sciezka_Slowniki = Path.Combine(Ustawienia.DANE, "RaportPUBDRC.xml");
                DS_Slowniki.ReadXml(sciezka_Slowniki);
                // Only the first table of the file is used, so its NAZWAPOLA values must be
                // written the way DajOpisZeSlownika concatenates table and field names.
                DataTable tabelaSlowniki = DS_Slowniki.Tables[0];
                m_IndeksPol = new DataTableIndex("NAZWAPOLA", tabelaSlowniki);
            }
        }

        /// <summary>
        /// Zamyka połączenia i obiekty bazodanowe
        /// </summary>
        private void ZamknijPolaczenie()
        {
            // A using block with an empty body on a field calls Dispose when the field is not null
            // and does nothing for null; the dependent objects go first and the connection last,
            // and the fields keep their references afterwards.
            using (m_Command) { };
            using (m_DataAdapter) { };
            using (m_Transaction) { };
            using (m_Connection) { };
        }

        /// <summary>
        /// Kończy tworzenie raportu
        /// </summary>
        public void Zakoncz()
        {
            // Rozpocznij also calls this as its first step, so it must work when no report was
            // started; each step below tolerates null fields.
            m_log.ZapiszWejscie();
            try
            {
                ZamknijPolaczenie();

                // The two end tags close Body and Html, the only tags Rozpocznij leaves open.
                if (m_XhtmlWriter != null)
                {
                    m_XhtmlWriter.RenderEndTag();
                    m_XhtmlWriter.RenderEndTag();
                }
                // Disposing the writers flushes the buffered text to the file and closes it.
                using (m_XhtmlWriter) { };
                using (m_StreamWriter) { };
                // Dropped once disposed, so a second report (or a second Zakoncz) does not
                // render on them.
                m_XhtmlWriter = null;
                m_StreamWriter = null;
                
                m_log.ZapiszWyjscie();
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
        }

        public void Porownaj(enPOROWNAJ i_Porownaj)
        {
            m_log.ZapiszWejscie(i_Porownaj.ToString());
            try
            {

                // There is no default branch, so any other value writes nothing and returns
                // normally.
                switch (i_Porownaj)
                {
                    case enPOROWNAJ.Platnika:
                        PorownajPlatnika();
                        break;
                    case enPOROWNAJ.Ubezpieczonych:
                        PorownajUbezpieczonych();
                        break;
                }
                m_log.ZapiszWyjscie();
            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);
                throw;
            }
        }

        /// <summary>
        /// Writes the payer section heading, then the per-table comparisons, and a 'Brak zmian'
        /// table when none of them produced any text.
        /// </summary>
        private void PorownajPlatnika()
        {
            m_XhtmlWriter.AddAttribute("class", "sekcjaPlatnika");
            m_XhtmlWriter.RenderBeginTag("table");
            m_XhtmlWriter.AddAttribute("class", "opisKolumn");
            m_XhtmlWriter.RenderBeginTag("tr");
            m_XhtmlWriter.RenderBeginTag("th");

            m_XhtmlWriter.Write("Zaktualizowane dane płatnika składek:");
            m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
            PobierzIdPlDRAMERO();
            bool bWyciety = PorownajDanePlatnika();
            if (!bWyciety)
            {
                BrakZmian();
            }
        }

        /// <summary>
        /// Takes the highest id from PLATNIK_DRAMERO, or else the id stored on the payer. Only an Int32
        /// result is accepted; any other type, DBNull included, leaves the previous value in place.
        /// </summary>
        private void PobierzIdPlDRAMERO()
        {
            m_log.ZapiszWejscie();
            // MAX returns one row even for an empty table, holding DBNull, which is not an Int32
            // and so falls through to the PLATNIK lookup.
            string sql = "SELECT MAX(ID_PL_DRAMERO) AS ID_PL_DRAMERO FROM PLATNIK_DRAMERO";
            m_Command.CommandText = sql;
            object obj = m_Command.ExecuteScalar();
            if (obj is Int32)
            {
                Id_PL_DRAMERO = (Int32)obj;
            }
            else
            {
                // If no PLATNIK row matches, ExecuteScalar gives null and Id_PL_DRAMERO keeps its
                // earlier value, possibly one a COM client set.
                sql = "SELECT ID_PL_DRAMERO FROM PLATNIK WHERE ID=" + IdPlatnik.ToString();
                m_Command.CommandText = sql;
                obj = m_Command.ExecuteScalar();
                if (obj is Int32)
                {
                    Id_PL_DRAMERO = (Int32)obj;
                }
            }
            m_log.ZapiszParametr("Id_PL_DRAMERO", Id_PL_DRAMERO);
            m_log.ZapiszWyjscie();
        }

        private void PobierzDanePlatnika()
        {
            // Reads only the payer's own 'K' identity row; DRAMERO identity rows have ID_PLATNIK 0
            // and do not match here.
            string sql = "SELECT PESEL,NIP,REGON,NAZWASKR FROM PLATN_IDENT WHERE STATUS_DANE='K' AND ID_PLATNIK=" + IdPlatnik.ToString();
            m_DataAdapter.SelectCommand.CommandText = sql;
            DataTable tabela = new DataTable();
            m_DataAdapter.Fill(tabela);
            // Takes the first row; an empty result throws here, and Rozpocznij logs and rethrows.
            m_DanePlatnika = tabela.Rows[0];
        }

        private bool PorownajDanePlatnika()
        {
            // Set as soon as any table yields non-empty text.
            bool bWyciety = false;
            string tekst;
            string dane;

            // Null comes back only for PLATNIK when its join yields no row, that is when
            // PLATNIK_DRAMERO has no row with a non-zero ID or PLATNIK has no row with ID equal to
            // IdPlatnik; then no table is compared and the method returns false, so the caller
            // prints 'Brak zmian'.
            dane = GenerujPorownanieTabel("PLATNIK");
            if (dane != null)
            {
                // PLATN_IDENT is generated and written before the PLATNIK text held in dane, so
                // identity changes come first in the report.
                tekst = GenerujPorownanieTabel("PLATN_IDENT");
                if (tekst.Length > 0)
                    bWyciety = true;
                // Writes nothing for whitespace-only text, while the flag above tests Length, so
                // any non-empty text sets it.
                ZapiszPorownanieTabeli(tekst);

                if (dane.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(dane);

                // PLATN_ADRES is handled twice inside GenerujPorownanieTabel: field by field for
                // address types other than 'G', and as whole entries for type 'G'.
                tekst = GenerujPorownanieTabel("PLATN_ADRES");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                // From here on every table is on GenerujPorownanieTabel's whole-entry list, so its
                // rows are reported as added or removed entries, not as changed fields.
                tekst = GenerujPorownanieTabel("PLATN_DANEROZL");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_RACHBANK");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_RACHBANK_NRS");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_OBOWIWA");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);
                
                tekst = GenerujPorownanieTabel("PLATN_OBOWOPLSKL");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_STATUS");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_IWA");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_ZSWA");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_OSWRIA");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_MDG");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                // No insured ids are passed in this section, so SQLWhereCaleWpisy filters these
                // UBEZP_ tables by ID_PLATNIK instead.
                tekst = GenerujPorownanieTabel("UBEZP_MDG_ROK");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("UBEZP_MDG_MIESIAC");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_DRA2RCA2");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("PLATN_SPOLKA");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("UBEZP_DG_ZDROWOTNA");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("DG_ROCZNEZDR");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);

                tekst = GenerujPorownanieTabel("RZSR_WNIOSEK");
                if (tekst.Length > 0)
                    bWyciety = true;
                ZapiszPorownanieTabeli(tekst);
            }

            // True when any table, PLATNIK included, produced text; false also when PLATNIK had no
            // row.
            return bWyciety;
        }

        /// <summary>
        /// Writes three insured sections, each with its own heading followed by per-person blocks
        /// or a 'Brak zmian' table.
        /// </summary>
        private void PorownajUbezpieczonych()
        {
            m_XhtmlWriter.AddAttribute("class", "ubezpDaneIdentyfikator");
            m_XhtmlWriter.RenderBeginTag("table");
            m_XhtmlWriter.AddAttribute("class", "opisKolumn");
            m_XhtmlWriter.RenderBeginTag("tr");
            m_XhtmlWriter.RenderBeginTag("th");

            m_XhtmlWriter.WriteLine("Zaktualizowane dane ubezpieczonych, których kartoteki zostały wcześniej potwierdzone w DRAMERO:");
            m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
            bool auto = false;
            // Section one: UBEZPIECZONY_DRAMERO rows with STATUSPT 'L' joined to DRAMERO-side
            // identity rows (ID_UBEZPIECZONY 0, STATUS_DANE 'L'); ID_UZYTKOWNIK supplies the
            // stored insured id, and the ORDER BY fixes the report order by surname, first name
            // and DRAMERO id.
            bool owo = PorownajUbezpieczonych("SELECT UZ.ID_UZYTKOWNIK AS ID_UBEZPIECZONY, UZ.ID_UB_DRAMERO , UIZ.IMIEPIERW, UIZ.NAZWISKO FROM UBEZPIECZONY_DRAMERO UZ, UBEZP_IDENT UIZ WHERE UZ.STATUSPT = 'L' AND UZ.ID_PL_DRAMERO = UIZ.ID_PL_DRAMERO AND UZ.ID_UB_DRAMERO = UIZ.ID_UB_DRAMERO AND UIZ.STATUS_DANE = 'L' AND UIZ.ID_UBEZPIECZONY = 0 ORDER BY UIZ.NAZWISKO, UIZ.IMIEPIERW, UZ.ID_UB_DRAMERO ");
            auto |= owo;
            // 'Brak zmian' here means the query listed nobody; a listed person can still show no
            // changed tables, because PorownajUbezpieczonych(string) returns true for any row.
            if (!owo)
            {
                BrakZmian();
            }

            

            m_XhtmlWriter.AddAttribute("class", "ubezpDaneIdentyfikacyjne");
            m_XhtmlWriter.RenderBeginTag("table");
            m_XhtmlWriter.AddAttribute("class", "opisKolumn");
            m_XhtmlWriter.RenderBeginTag("tr");
            m_XhtmlWriter.RenderBeginTag("th");

            m_XhtmlWriter.WriteLine("Zaktualizowane dane ubezpieczonych, których kartoteki były niepotwierdzone z DRAMERO:");	
            m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
            // Section two: NIEJED rows with STATUS 'Z' for IdProgram; TYP1 links to the
            // UBEZPIECZONY_DRAMERO row and TYP2 gives the stored insured id to compare against.
            owo = PorownajUbezpieczonych("SELECT NJ.TYP2 AS ID_UBEZPIECZONY , UZ.ID_UB_DRAMERO, UIZ.IMIEPIERW, UIZ.NAZWISKO FROM NIEJED NJ, UBEZPIECZONY_DRAMERO UZ, UBEZP_IDENT UIZ WHERE NJ.STATUS           = 'Z' AND NJ.TYP1             = UZ.ID AND UZ.ID_PL_DRAMERO        = UIZ.ID_PL_DRAMERO AND UZ.ID_UB_DRAMERO        = UIZ.ID_UB_DRAMERO AND UIZ.STATUS_DANE     = 'Z' AND UIZ.ID_UBEZPIECZONY = 0 AND NJ.ID_PROGRAM=" + IdProgram.ToString() + " ORDER BY UIZ.NAZWISKO, UIZ.IMIEPIERW, UZ.ID_UB_DRAMERO ");
            auto |= owo;
            if (!owo)
            {
                BrakZmian();
            } 

            m_XhtmlWriter.AddAttribute("class", "ubezpDaneNiejednoznaczne");
            m_XhtmlWriter.RenderBeginTag("table");
            m_XhtmlWriter.AddAttribute("class", "opisKolumn");
            m_XhtmlWriter.RenderBeginTag("tr");
            m_XhtmlWriter.RenderBeginTag("th");
            m_XhtmlWriter.WriteLine("Zaktualizowane dane ubezpieczonych, których kartoteki były niepotwierdzone w DRAMERO – decyzja użytkownika przy wyjaśnianiu niejednoznaczności po identyfikacji – wyświetlane są kartoteki tych ubezpieczonych, przy których użytkownik zdecydował podczas pobierania danych, że mają być zaktualizowane danymi z DRAMERO:");
	        m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
            // Section three has the same shape with status 'V' on both NIEJED and the identity
            // row, and no IdProgram filter.
            owo = PorownajUbezpieczonych("SELECT NJ.TYP2 AS ID_UBEZPIECZONY , UZ.ID_UB_DRAMERO, UIZ.IMIEPIERW, UIZ.NAZWISKO FROM NIEJED NJ, UBEZPIECZONY_DRAMERO UZ, UBEZP_IDENT UIZ WHERE NJ.STATUS           = 'V' AND NJ.TYP1             = UZ.ID AND UZ.ID_PL_DRAMERO        = UIZ.ID_PL_DRAMERO AND UZ.ID_UB_DRAMERO        = UIZ.ID_UB_DRAMERO AND UIZ.STATUS_DANE     = 'V' AND UIZ.ID_UBEZPIECZONY = 0 ORDER BY UIZ.NAZWISKO, UIZ.IMIEPIERW, UZ.ID_UB_DRAMERO");
            auto |= owo;
            if (!owo)
            {
                BrakZmian();
            }
        }

        /// <summary>
        /// Writes a one-cell table with class brakZmian, used after a section heading that got no
        /// content.
        /// </summary>
        private void BrakZmian()
        {
            m_XhtmlWriter.AddAttribute("class", "brakZmian");
            m_XhtmlWriter.RenderBeginTag("table");
            m_XhtmlWriter.AddAttribute("class", "opisKolumn");
            m_XhtmlWriter.RenderBeginTag("tr");
            m_XhtmlWriter.RenderBeginTag("th");
            m_XhtmlWriter.Write("Brak zmian.");
            m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
            m_XhtmlWriter.RenderEndTag();
        }

        /// <summary>
        /// Returns true when the query lists at least one person, whether or not any of that
        /// person's tables differ.
        /// </summary>
        private bool PorownajUbezpieczonych(string i_sql)
        {
            bool bWyciety = false;
            DataTable result = new DataTable();
            // The list is read in its own read-uncommitted transaction, which may also see rows
            // other connections have not yet committed.
            m_Transaction = m_Connection.BeginTransaction(IsolationLevel.ReadUncommitted);
            m_DataAdapter.SelectCommand.CommandText = i_sql;
            m_DataAdapter.SelectCommand.Transaction = m_Transaction;
            m_DataAdapter.Fill(result);
            // Cleared before the commit because the same SelectCommand serves every later query,
            // and those run without a transaction.
            m_DataAdapter.SelectCommand.Transaction = null;
            m_Transaction.Commit();
            if (result.Rows.Count > 0)
            {
                string sIdUbezpieczony;
                string sIdUbDramero;
                string tekst;
                foreach (DataRow wiersz in result.Rows)
                {
                    // Both ids are passed on as text and spliced straight into the SQL of the
                    // table comparisons.
                    sIdUbezpieczony = wiersz["ID_UBEZPIECZONY"].ToString();
                    sIdUbDramero = wiersz["ID_UB_DRAMERO"].ToString();

                    // Heading with surname, first name and PESEL from the person's stored 'K'
                    // identity row; nothing when there is no such row.
                    tekst = GenerujDaneIdentyfikacyjneUbezpieczonego(sIdUbezpieczony, sIdUbDramero);
                    m_XhtmlWriter.Write(tekst);

                    // UBEZP_IDENT, UBEZP_INNE and UBEZP_ADRES take the field-by-field path; the
                    // last three tables take the whole-entry path, filtered by both ids.
                    tekst = GenerujPorownanieTabel("UBEZP_IDENT", sIdUbezpieczony, sIdUbDramero);
                    ZapiszPorownanieTabeli(tekst);
                    
                    tekst = GenerujPorownanieTabel("UBEZP_INNE", sIdUbezpieczony, sIdUbDramero);
                    ZapiszPorownanieTabeli(tekst);
                    
                    tekst = GenerujPorownanieTabel("UBEZP_PODLEGANIE", sIdUbezpieczony, sIdUbDramero);
                    ZapiszPorownanieTabeli(tekst);
                    
                    tekst = GenerujPorownanieTabel("UBEZP_ADRES", sIdUbezpieczony, sIdUbDramero);
                    ZapiszPorownanieTabeli(tekst);
                    
                    tekst = GenerujPorownanieTabel("UBEZP_KOD_PRACY", sIdUbezpieczony, sIdUbDramero);
                    ZapiszPorownanieTabeli(tekst);
                    
                    tekst = GenerujPorownanieTabel("UBEZP_CZLONEK_RODZINY", sIdUbezpieczony, sIdUbDramero);
                    ZapiszPorownanieTabeli(tekst);

                    bWyciety = true;
                }
            }
            return bWyciety;
        }

        /// <summary>
        /// Skips blank or whitespace-only text; a null argument would throw at Trim, which is why
        /// the PLATNIK result is null-checked before it reaches here.
        /// </summary>
        private void ZapiszPorownanieTabeli(string i_bufor)
        {
            if (i_bufor.Trim().Length > 0)
                m_XhtmlWriter.Write(i_bufor);
        }

        /// <summary>
        /// Builds the extra AND conditions for the field-by-field query, with XX standing for the
        /// table name. For UBEZP_ADRES the result is 'AND UBEZP_ADRES.STATUS_DANE IN ( 'K' ) AND
        /// UBEZP_ADRES.TYP_ADRESU = Z_UBEZP_ADRES.TYP_ADRESU AND UBEZP_ADRES.TYP_ADRESU&lt;&gt;'G'
        /// '; PLATNIK and PLATN_IDENT get nothing, since both start with PLATN and neither ends
        /// with _ADRES.
        /// </summary>
        private string DodatkoweWarunkiWhere(string i_NazwaTabeli)
        {
            string warunki = "";
            if (!i_NazwaTabeli.StartsWith("PLATN"))
            {
                if (i_NazwaTabeli == "UBEZP_IDENT")
                {
                    // Only UBEZP_IDENT limits the DRAMERO (Z_) side by status, to the three
                    // statuses the insured sections use.
                    warunki += "AND Z_XX.STATUS_DANE IN ( 'L', 'Z', 'V' ) ";
                }
                // These conditions test the right-hand table of a LEFT JOIN, so DRAMERO rows with
                // no matching stored 'K' row drop out of the result.
                if (i_NazwaTabeli != "UBEZP_KOD_PRACY" && i_NazwaTabeli != "UBEZP_CZLONEK_RODZINY" && i_NazwaTabeli != "UBEZP_30KROTNOSC" && i_NazwaTabeli != "UBEZP_PODLEGANIE" )
                {
                    warunki += "AND XX.STATUS_DANE IN ( 'K' ) ";
                }
            }
            if (i_NazwaTabeli.EndsWith("_ADRES"))
            {
                // Pairs addresses of the same type and leaves type 'G' to the whole-entry
                // comparison.
                warunki += "AND XX.TYP_ADRESU = Z_XX.TYP_ADRESU AND XX.TYP_ADRESU<>'G' ";
            }
            // Z_XX becomes Z_ plus the table name as well, since Replace covers every occurrence.
            warunki = warunki.Replace("XX", i_NazwaTabeli);
            return warunki;
        }

        /// <summary>
        /// Builds the person heading in its own string buffer for the caller to write into the
        /// report; returns an empty string when no stored 'K' identity row exists for the id.
        /// </summary>
        private string GenerujDaneIdentyfikacyjneUbezpieczonego(string i_IdUbezpieczony, string i_IdUbDRAMERO)
        {
            StringBuilder buffer = new StringBuilder();
            StringWriter Writer = new StringWriter(buffer);
            using (HtmlTextWriter xhtmlWriter = new HtmlTextWriter(Writer))
            {
                string SQL_ListaPol = "NAZWISKO, IMIEPIERW, PESEL ";
                string SQL_From = "FROM UBEZP_IDENT ";
                string SQL_Lista = "SELECT " + SQL_ListaPol;
                // Only the stored insured id takes part in this query; i_IdUbDRAMERO is not used.
                string SQL_Where = "WHERE STATUS_DANE='K' AND ID_UBEZPIECZONY=" + i_IdUbezpieczony + " ";
                string SQL = SQL_Lista + SQL_From + SQL_Where;
                m_DataAdapter.SelectCommand.CommandText = SQL;
                using (DataTable dane = new DataTable())
                {
                    m_DataAdapter.Fill(dane);
                    if (dane.Rows.Count > 0)
                    {
                        xhtmlWriter.AddAttribute("class", "daneIdentyfikacyjneUbezpieczonego");
                        xhtmlWriter.RenderBeginTag("table");
                        xhtmlWriter.AddAttribute("class", "opisKolumn");
                        xhtmlWriter.RenderBeginTag("tr");
                        xhtmlWriter.RenderBeginTag("th");
                        // When several 'K' rows match, only the first is shown.
                        xhtmlWriter.WriteLine(dane.Rows[0]["NAZWISKO"].ToString());
                        xhtmlWriter.RenderEndTag();
                        xhtmlWriter.RenderBeginTag("th");
                        xhtmlWriter.WriteLine(dane.Rows[0]["IMIEPIERW"].ToString());
                        xhtmlWriter.RenderEndTag();
                        xhtmlWriter.RenderBeginTag("th");
                        xhtmlWriter.WriteLine(dane.Rows[0]["PESEL"].ToString());
                        xhtmlWriter.RenderEndTag();
                        xhtmlWriter.RenderEndTag();
                        xhtmlWriter.RenderEndTag();
                    }
                }
            }
            Writer.Flush();
            return buffer.ToString();
        }

        /// <summary>
        /// Table description lookup: with an empty field name the key is the table name alone; the
        /// result is trimmed, and null passes through unchanged.
        /// </summary>
        private string DajOpisZeSlownika(string i_NazwaTabeli)
        {
            string result = DajOpisZeSlownika(i_NazwaTabeli, "");
            return result != null ? result.Trim(): result;
        }

        private string DajOpisZeSlownika(string i_NazwaTabeli, string i_NazwaPola)
        {
            // The key is table and field name joined with no separator, e.g. PLATN_ADRES and ULICA
            // give PLATN_ADRESULICA; the address-type headings pass their whole key as the table
            // argument, e.g. PLATN_ADRESTYP_ADRESU_G.
            string NazwaPola = i_NazwaTabeli + i_NazwaPola;
            // A null result and an empty array are both treated as no entry; only the first
            // matching row's OPISPOLA is read.
            DataRow[] znaleziony = m_IndeksPol[NazwaPola];
            if (znaleziony != null && znaleziony.Length>0)
            {
                string opis_pola = znaleziony[0]["OPISPOLA"].ToString();
                // An empty description counts the same as a missing entry, so callers need only a
                // null test.
                if (opis_pola.Length == 0)
                {
                    return null;
                }
                return opis_pola;
            }
            else
            {
                return null;
            }
        
        }

        /// <summary>
        /// Generuje zawartość raportu
        /// </summary>
        private string GenerujPorownanieTabel(string i_NazwaTabeli, string i_IdUbezpieczony = null, string i_IdUbDramero = null)
        {
            // Returns null only for PLATNIK with no joined rows, an empty string when nothing is
            // reported, and otherwise a complete table whose class is the lower-cased table name,
            // with a description/było/jest header row.
            StringBuilder buffer = new StringBuilder();
            StringWriter Writer = new StringWriter(buffer);

            StringBuilder buffer2 = new StringBuilder();
            StringWriter tekstWiersza = new StringWriter(buffer2);

            string OpisTabeli;
            string wynik = "";
            // Tables on this list skip the field-by-field comparison and are handled only as whole
            // entries below; PLATN_ADRES is not on it but is on the second list, so it goes
            // through both.
            if (i_NazwaTabeli != "PLATN_RACHBANK" && i_NazwaTabeli != "PLATN_RACHBANK_NRS" && i_NazwaTabeli != "PLATN_DANEROZL" && i_NazwaTabeli != "PLATN_OBOWIWA" && i_NazwaTabeli != "PLATN_OBOWOPLSKL" && i_NazwaTabeli != "PLATN_STATUS" && i_NazwaTabeli != "PLATN_IWA" && i_NazwaTabeli != "PLATN_ZSWA" && i_NazwaTabeli != "UBEZP_30KROTNOSC" && i_NazwaTabeli != "UBEZP_KOD_PRACY" && i_NazwaTabeli != "UBEZP_CZLONEK_RODZINY" && i_NazwaTabeli != "UBEZP_PODLEGANIE" && i_NazwaTabeli != "PLATN_OSWRIA" && i_NazwaTabeli != "PLATN_MDG" && i_NazwaTabeli != "PLATN_DRA2RCA2" && i_NazwaTabeli != "PLATN_SPOLKA" && i_NazwaTabeli != "UBEZP_MDG_ROK" && i_NazwaTabeli != "UBEZP_MDG_MIESIAC" && i_NazwaTabeli != "UBEZP_DG_ZDROWOTNA" && i_NazwaTabeli != "DG_ROCZNEZDR" && i_NazwaTabeli != "RZSR_WNIOSEK")
            {
                OpisTabeli = DajOpisZeSlownika(i_NazwaTabeli);

                // The query pairs DRAMERO rows (alias Z_table, columns Z_name) with stored rows
                // (the bare table name, columns P_name), e.g. SELECT Z_T.A AS Z_A, T.A AS P_A FROM
                // T AS Z_T LEFT JOIN T ON ... WHERE ...
                String SQL_ListaPol = SQLListaPol(i_NazwaTabeli);
                String SQL_From = SQLFrom(i_NazwaTabeli, i_IdUbezpieczony, i_IdUbDramero);
                string SQL_Lista = "SELECT " + SQL_ListaPol;
                string SQL_Where = SQLWhere(i_NazwaTabeli);
                string SQL = SQL_Lista + SQL_From + SQL_Where;
                m_DataAdapter.SelectCommand.CommandText = SQL;
                bool bDwaTypyAdresow = false;
                // Named after the database table because RoznicaWPolach and the description
                // lookups read the name from wiersz.Table.TableName.
                using (DataTable tabelaDanych = new DataTable(i_NazwaTabeli))
                {
                    m_DataAdapter.Fill(tabelaDanych);
                    if (i_NazwaTabeli == "PLATNIK" && tabelaDanych.Rows.Count == 0)
                    {
                        return null;
                    }

                    // Z_TYP_ADRESU exists only for tables with a TYP_ADRESU column; when it does,
                    // each changed row gets an address-type heading.
                    bDwaTypyAdresow = tabelaDanych.Columns.Contains("Z_TYP_ADRESU");
                    foreach (DataRow wiersz in tabelaDanych.Rows)
                    {
                        bool roznicePelne = false;
                        foreach (DataColumn kolumna in tabelaDanych.Columns)
                        {
                            string nazwaKolumnyZ = kolumna.ColumnName;
                            // Walks only the Z_ columns and finds the partner by swapping the
                            // prefix, so Z_ULICA is compared with P_ULICA.
                            if (nazwaKolumnyZ.StartsWith("Z_"))
                            {
                                string nazwaKolumnyP = "P_" + (nazwaKolumnyZ.Remove(0, 2));
                                // Compares upper-cased text, so 'Polna' and 'POLNA' count as
                                // equal, and DBNull equals an empty string since both print as '';
                                // in a joined row with no stored match every P_ value is DBNull,
                                // so each non-empty Z_ value counts as different.
                                if ((wiersz[nazwaKolumnyZ]).ToString().ToUpper() != (wiersz[nazwaKolumnyP]).ToString().ToUpper())
                                {
                                    // Comes back empty for a column with no description, so
                                    // undescribed columns never make a row count as changed.
                                    string roznice = RoznicaWPolach(wiersz, nazwaKolumnyZ, nazwaKolumnyP);
                                    if (roznice.Length > 0)
                                    {
                                        tekstWiersza.WriteLine(roznice);
                                        roznicePelne = true;
                                    }
                                }
                            }
                        }
                        // A row with no reported field adds nothing, not even its heading.
                        if (roznicePelne)
                        {
                            if (bDwaTypyAdresow)
                            {
                                // The heading text uses a key of table name, TYP_ADRESU_ and the
                                // row's type code; with type code A in UBEZP_ADRES the key is
                                // UBEZP_ADRESTYP_ADRESU_A.
                                string NazwaTypuAdresu = DajOpisZeSlownika(i_NazwaTabeli + "TYP_ADRESU_" + wiersz["Z_TYP_ADRESU"].ToString());
                                Writer.Write("<tr class=\"typAdresu\"><th colspan=\"3\">");
                                Writer.WriteLine(NazwaTypuAdresu);
                                Writer.Write("</th></tr>");
                            }
                            tekstWiersza.Flush();
                            Writer.WriteLine(buffer2);
                            if (buffer2.Length > 0)
                                buffer2.Remove(0, buffer2.Length - 1);
                        }
                    }
                }
                Writer.Flush();
                wynik = buffer.ToString();
            }

            // Whole-entry tables, and PLATN_ADRES, get their added and removed entries appended
            // after any field-level rows.
            if (i_NazwaTabeli == "PLATN_ADRES" || i_NazwaTabeli == "PLATN_RACHBANK" || i_NazwaTabeli == "PLATN_RACHBANK_NRS" || i_NazwaTabeli == "PLATN_DANEROZL" || i_NazwaTabeli == "PLATN_OBOWIWA" || i_NazwaTabeli == "PLATN_OBOWOPLSKL" || i_NazwaTabeli == "PLATN_STATUS" || i_NazwaTabeli == "PLATN_IWA" || i_NazwaTabeli == "PLATN_ZSWA" || i_NazwaTabeli == "UBEZP_KOD_PRACY" || i_NazwaTabeli == "UBEZP_30KROTNOSC" || i_NazwaTabeli == "UBEZP_CZLONEK_RODZINY" || i_NazwaTabeli == "UBEZP_PODLEGANIE" || i_NazwaTabeli == "PLATN_OSWRIA" || i_NazwaTabeli == "PLATN_MDG" || i_NazwaTabeli == "PLATN_DRA2RCA2" || i_NazwaTabeli == "PLATN_SPOLKA" || i_NazwaTabeli == "UBEZP_MDG_ROK" || i_NazwaTabeli == "UBEZP_MDG_MIESIAC" || i_NazwaTabeli == "UBEZP_DG_ZDROWOTNA" || i_NazwaTabeli == "DG_ROCZNEZDR" || i_NazwaTabeli == "RZSR_WNIOSEK")
            {
                wynik+=GenerujPorownanieTabelCaleWpisy(i_NazwaTabeli, i_IdUbezpieczony, i_IdUbDramero);
            }

	        // generowanie opisow atrybutow
            if (wynik.Length > 0)
            {
                // A fresh buffer replaces the first one, so the returned text is only the wrapped
                // table; when wynik is empty the original buffer, also empty, is returned instead.
                buffer = new StringBuilder();
                Writer = new StringWriter(buffer);
                using (HtmlTextWriter DataXHTML = new HtmlTextWriter(Writer))
                {
                    // The class is the lower-cased table name, e.g. platn_adres, so each table can
                    // be styled on its own.
                    DataXHTML.AddAttribute("class", i_NazwaTabeli.ToLower());
                    DataXHTML.RenderBeginTag("table");

                    //opis tabeli 
                    DataXHTML.AddAttribute("class", "opisKolumn");
                    DataXHTML.RenderBeginTag("tr");
                    DataXHTML.AddAttribute("class", "opisTabeli");
                    DataXHTML.RenderBeginTag("th");

                    // A table with no description gets an empty first header cell, since writing a
                    // null string writes nothing.
                    DataXHTML.Write(DajOpisZeSlownika(i_NazwaTabeli));
                    DataXHTML.RenderEndTag();

                    DataXHTML.RenderBeginTag("th");
                    DataXHTML.Write("było");
                    DataXHTML.RenderEndTag();


                    DataXHTML.RenderBeginTag("th");
                    DataXHTML.Write("jest");
                    DataXHTML.RenderEndTag();

                    DataXHTML.RenderEndTag();

                    // wynik is ready markup and goes into the table as it is.
                    DataXHTML.Write(wynik);
                    DataXHTML.RenderEndTag();
                }

            }
            Writer.Flush();
            return buffer.ToString();
        }

        /// <summary>
        /// Builds one report row for a changed column: the description, the old value from the P_
        /// column under class bylo and the new value from the Z_ column under class jest; returns
        /// an empty string when the column has no description.
        /// </summary>
        private string RoznicaWPolach(DataRow wiersz, string nazwaKolumnyZ, string nazwaKolumnyP)
        {
            StringBuilder buffer = new StringBuilder();
            StringWriter tekstWiersza = new StringWriter(buffer);
            // XmlTextWriter escapes the text given to WriteString, so values containing < or &
            // keep the markup well-formed.
            XmlTextWriter xhtmlTekstow = new XmlTextWriter(tekstWiersza);
            string NazwaTabeli = wiersz.Table.TableName;
            // Strips the Z_ prefix to get the database column name for the description lookup.
            string NazwaKolumny = nazwaKolumnyZ.Remove(0, 2);
            string OpisNazwyKolumny = DajOpisZeSlownika(NazwaTabeli, NazwaKolumny);

            if (OpisNazwyKolumny != null && OpisNazwyKolumny.Length>0)
            {
                string tobylo;
                string tojest;
                // bylo is the stored side (P_) and jest the DRAMERO side (Z_), matching the było
                // and jest header cells.
                object bylo = wiersz[nazwaKolumnyP];
                object jest = wiersz[nazwaKolumnyZ];

                // Dates are shown as yyyy-MM-dd, dropping any time part, and other values are
                // trimmed, while the comparison that selected this column used the full untrimmed
                // text.
                if (bylo is DateTime)
                {
                    tobylo = ((DateTime)bylo).ToString("yyyy-MM-dd");
                }
                else
                {
                    tobylo = bylo.ToString().Trim();
                }
                if (jest is DateTime)
                {
                    tojest = ((DateTime)jest).ToString("yyyy-MM-dd");
                }
                else
                {
                    tojest = jest.ToString().Trim();
                }
                if (NazwaTabeli == "PLATN_OBOWIWA" && NazwaKolumny == "STATUS_ZAPISU")
                {
                    if (tobylo.Length > 0)
                    {
                        var wynik = m_slowniki.PrzeszukajTablice(SYVAFEN.TABLEINDEX.SLU.enNazwaSlownika.War, new string[] { "WAR_KOD_NAZWA", "WAR_KOD_SYMBOL" }, new string[] { "ObowiazekIWAOpis", tobylo });
                        if (wynik.Length == 1)
                        {
                            tobylo = wynik[0]["WAR_KOD_WARTOSC"].ToString();
                        }
                    }
                    if (tojest.Length > 0)
                    {
                        var wynik = m_slowniki.PrzeszukajTablice(SYVAFEN.TABLEINDEX.SLU.enNazwaSlownika.War, new string[] { "WAR_KOD_NAZWA", "WAR_KOD_SYMBOL" }, new string[] { "ObowiazekIWAOpis", tojest });
                        if (wynik.Length == 1)
                        {
                            tojest = wynik[0]["WAR_KOD_WARTOSC"].ToString();
                        }
                    }
                }
                xhtmlTekstow.WriteStartElement("tr");
                xhtmlTekstow.WriteStartElement("th");
                xhtmlTekstow.WriteAttributeString("class", "opisPola");
                // Wraps the description in an element named after the lower-cased column, e.g.
                // ulica, inside the th.
                xhtmlTekstow.WriteStartElement(NazwaKolumny.ToLower());
                xhtmlTekstow.WriteString(DajOpisZeSlownika(NazwaTabeli, NazwaKolumny));
                xhtmlTekstow.WriteEndElement();
                xhtmlTekstow.WriteEndElement();
                xhtmlTekstow.WriteStartElement("td");
                xhtmlTekstow.WriteAttributeString("class", "bylo");
                xhtmlTekstow.WriteString(tobylo);
                xhtmlTekstow.WriteEndElement();
                xhtmlTekstow.WriteStartElement("td");
                xhtmlTekstow.WriteAttributeString("class", "jest");
                xhtmlTekstow.WriteString(tojest);
                xhtmlTekstow.WriteEndElement();
                xhtmlTekstow.WriteEndElement();
                xhtmlTekstow.Flush();
                tekstWiersza.Flush();
            }
            return buffer.ToString();
        }

        /// <summary>
        /// Turns the AND conditions into a WHERE clause by replacing the leading AND; with no
        /// conditions it returns an empty string and the query has no WHERE. Example: 'AND A=1 AND
        /// B=2 ' becomes 'WHERE A=1 AND B=2 '.
        /// </summary>
        private string SQLWhere(string i_NazwaTabeli)
        {

            string SQLWhere = "";

            SQLWhere += DodatkoweWarunkiWhere(i_NazwaTabeli);

            // XX was already replaced in DodatkoweWarunkiWhere, so this pass changes text only if
            // the table name itself contains XX.
            SQLWhere = SQLWhere.Replace("XX", i_NazwaTabeli);
            SQLWhere = SQLWhere.TrimStart();
            if (SQLWhere.StartsWith("AND"))
            {
                SQLWhere = SQLWhere.Remove(0, 3);
                SQLWhere = "WHERE" + SQLWhere;
            }

            return SQLWhere;
                
        }

        /// <summary>
        /// Builds the WHERE clause for the whole-entry query. Insured tables given a DRAMERO id
        /// take the stored person's rows plus DRAMERO rows (ID_UBEZPIECZONY 0) with that id; every
        /// other call takes rows with ID_PLATNIK 0 or IdPlatnik, e.g. 'WHERE ID_PLATNIK IN (0, 123)
        /// '.
        /// </summary>
        private string SQLWhereCaleWpisy(string i_NazwaTabeli, string i_IdUbezpieczony = null, string i_IdUbDramero = null)
        {
            string warunkiWhere;
            // The payer section passes no ids, so UBEZP_ tables compared there fall to the
            // ID_PLATNIK branch.
            if (i_NazwaTabeli.StartsWith("UBEZP_") && i_IdUbDramero != null)
            {
                warunkiWhere = "WHERE (ID_UBEZPIECZONY =" + i_IdUbezpieczony + " ";
                warunkiWhere += ") OR ( ID_UBEZPIECZONY=0 AND ID_UB_DRAMERO=" + i_IdUbDramero + ") ";
            }
            else
            {
                warunkiWhere = "WHERE ID_PLATNIK IN (0, " + IdPlatnik + ") ";
                // Takes only type 'G' addresses, the complement of the field-by-field address
                // query.
                if (i_NazwaTabeli.StartsWith("PLATN_ADRES"))
                {
                    warunkiWhere += " AND TYP_ADRESU = 'G' ";
                }
            }
            return warunkiWhere;

        }

        /// <summary>
        /// Builds the FROM clause with X as a placeholder: the DRAMERO side is aliased Z_table and
        /// the stored side keeps the bare table name. Every capital X in a template is replaced, so
        /// text added to these templates must not contain one.
        /// </summary>
        private string SQLFrom(string i_NazwaTabeli, string i_IdUbezpieczony = null, string i_IdUbDramero = null)
        {
            string SQL_From;
            if (i_NazwaTabeli.StartsWith("PLATNIK"))
            {
                // The payer itself is read from the PLATNIK_DRAMERO table, which is joined to the
                // stored PLATNIK row of the current payer.
                SQL_From = "FROM  X_DRAMERO AS Z_X INNER JOIN X ON (Z_X.ID<>0 AND " + IdPlatnik + "= X.ID) ";
            }
            else if (i_NazwaTabeli.StartsWith("PLATN"))
            {
                if (i_NazwaTabeli.StartsWith("PLATN_IDENT"))
                {
                    // PLATN_IDENT uses an INNER JOIN restricted to the stored 'K' row, pairing
                    // each DRAMERO identity row (ID_PLATNIK 0) with it; nothing is shown when
                    // either side is missing.
                    SQL_From = "FROM X AS Z_X INNER JOIN X ON (Z_X.ID_PLATNIK=0 AND X.ID_PLATNIK=" + IdPlatnik + " AND X.STATUS_DANE='K') ";
                }
                else
                {
                    // Among the field-by-field tables only PLATN_ADRES reaches this join; the ON
                    // clause matches stored rows of IdPlatnik, as a LEFT JOIN it keeps every left
                    // row, and the WHERE from SQLWhere then keeps only same-type pairs of non-'G'
                    // addresses.
                    SQL_From = "FROM X AS Z_X LEFT JOIN  X ON (Z_X.ID_PLATNIK=0 AND X.ID_PLATNIK=" + IdPlatnik + ") ";
                }
            }
            else
            {
                // Joins the given person's stored rows to DRAMERO rows (ID_UBEZPIECZONY 0) with
                // the given DRAMERO ids; Z_X.ID<>X.ID stops a row pairing with itself.
                SQL_From = "FROM X AS Z_X LEFT JOIN X ON (Z_X.ID<>X.ID AND Z_X.ID_UB_DRAMERO = " + i_IdUbDramero + " AND X.ID_UBEZPIECZONY = " + i_IdUbezpieczony + " AND Z_X.ID_PL_DRAMERO=" + Id_PL_DRAMERO + " AND Z_X.ID_UBEZPIECZONY=0 ) ";
            }
            SQL_From = SQL_From.Replace("X", i_NazwaTabeli);

            return SQL_From;
        }

        /// <summary>
        /// Whole-entry queries read the table directly with no alias; the id parameters are not
        /// used here.
        /// </summary>
        private string SQLFromCaleWpisy(string i_NazwaTabeli, string i_IdUbezpieczony, string i_IdUbDramero)
        {
            string SQL_From = "FROM " + i_NazwaTabeli + " ";
            return SQL_From;
        }

        /// <summary>
        /// Lists every column twice, DRAMERO alias first; for columns A and B of T: 'Z_T.A AS
        /// Z_A,Z_T.B AS Z_B,T.A AS P_A,T.B AS P_B '. GenerujPorownanieTabel pairs the columns by
        /// these prefixes.
        /// </summary>
        private string SQLListaPol(string i_NazwaTabeli)
        {
            string SQL_ListaPolDRAMERO = "";
            string SQL_ListaPoUpcorrect = "";
            string rezultat;

            // Only the columns of the returned table are used, and the table is disposed
            // afterwards.
            using (DataTable tabela = m_bazaStruktura.StworzObiektBazodanowy(i_NazwaTabeli))
            {
                string alias1 = "Z_" + i_NazwaTabeli;
                string alias2 = i_NazwaTabeli;

                foreach (DataColumn kolumna in tabela.Columns)
                {

                    SQL_ListaPolDRAMERO = SQL_ListaPolDRAMERO + alias1 + "." + kolumna + " AS Z_" + kolumna + ",";
                    SQL_ListaPoUpcorrect = SQL_ListaPoUpcorrect + alias2 + "." + kolumna + " AS P_" + kolumna + ",";
                }
                rezultat = SQL_ListaPolDRAMERO + SQL_ListaPoUpcorrect;
                // Drops the trailing comma and adds the space the FROM clause needs after the
                // list.
                rezultat = rezultat.Remove(rezultat.Length - 1) + " ";
            }
            return rezultat;
        }

        /// <summary>
        /// Whole-entry queries read all columns, so DajKluczWpisu and DajWartosciXHTMLWiersza see
        /// the table's full column set.
        /// </summary>
        private string SQLListaPolCaleWpisy(string i_NazwaTabeli)
        {
            string SQL_ListaPol = " * ";
            return SQL_ListaPol;
        }

        /// <summary>
        /// Generuje zawartość raportu
        /// </summary>
        private string GenerujPorownanieTabelCaleWpisy(string i_NazwaTabeli, string i_IdUbezpieczony = null, string i_IdUbDramero = null)
        {
            // Returns bare table rows, without an enclosing table, for entries present on only one
            // side: DRAMERO-only entries as added and stored-only entries as removed, plus a
            // closing warning row for PLATN_RACHBANK when it applies.
            StringBuilder buffer = new StringBuilder();
            StringWriter Writer = new StringWriter(buffer);

            StringBuilder buffer2 = new StringBuilder();
            StringWriter tekstWiersza = new StringWriter(buffer2);

            string OpisTabeli = DajOpisZeSlownika(i_NazwaTabeli);

            string SQL_ListaPol = SQLListaPolCaleWpisy(i_NazwaTabeli);
            string SQL_From = SQLFromCaleWpisy(i_NazwaTabeli, i_IdUbezpieczony, i_IdUbDramero);
            string SQL_Lista = "SELECT " + SQL_ListaPol;
            string SQL_Where = SQLWhereCaleWpisy(i_NazwaTabeli, i_IdUbezpieczony, i_IdUbDramero);



            bool bOstrzezNRSRachunku = false;
            string SQL = SQL_Lista + SQL_From + SQL_Where;
            m_DataAdapter.SelectCommand.CommandText = SQL;
            using (DataTable tabelaDanych = new DataTable(i_NazwaTabeli))
            {
                m_DataAdapter.Fill(tabelaDanych);

                string NazwaKolumnyIdPlatnika;
                // Owner column: value 0 marks the DRAMERO side, anything else the stored side. For
                // UBEZP_ tables this is ID_UBEZPIECZONY even when the payer section filtered them
                // by ID_PLATNIK.
                if (i_NazwaTabeli.StartsWith("UBEZP_"))
                {
                    NazwaKolumnyIdPlatnika = "ID_UBEZPIECZONY";
                }
                else
                {
                    NazwaKolumnyIdPlatnika = "ID_PLATNIK";
                }

                // wpisy maps an entry key to its row, or to null once the key has appeared on both
                // sides; rachunkiNRS maps stored PLATN_RACHBANK account numbers to their rows.
                Dictionary<string, DataRow> wpisy = new Dictionary<string, DataRow>();
                Dictionary<string, DataRow> rachunkiNRS = new Dictionary<string, DataRow>();

                // przepisujemy wiersze rozpoznane als Klucz to wpisy
                foreach (DataRow wiersz in tabelaDanych.Rows)
                {
                    string klucz = DajKluczWpisu(wiersz);
                    // Indexes only stored accounts (owner not 0), for the new-format check below.
                    if (i_NazwaTabeli == "PLATN_RACHBANK" && (wiersz[NazwaKolumnyIdPlatnika]).ToString() != "0")
                    {
                        rachunkiNRS[wiersz["NR_RACH_BANK"].ToString()] = wiersz;
                    }
                    DataRow stary;
                    // For a repeated key with a different owner the entry exists on both sides and
                    // is unchanged, so it is set to null and stays null; a repeat with the same
                    // owner keeps the first row. A stored row and a DRAMERO row with key 'A|B|'
                    // cancel out, while a lone DRAMERO row 'A|C|' remains as added.
                    if (wpisy.TryGetValue(klucz, out stary))
                    {
                        if (stary != null && ((wiersz[NazwaKolumnyIdPlatnika].ToString()) != stary[NazwaKolumnyIdPlatnika].ToString()))
                        {
                            wpisy[klucz] = null;
                        }

                    }
                    else
                    {
                        wpisy.Add(klucz, wiersz);
                    }
                }


                foreach (DataRow wiersz in wpisy.Values)
                {
                    if (wiersz != null)
                    {
                        // True when the entry exists only on the DRAMERO side (owner 0) and is
                        // shown as added; otherwise it exists only on the stored side and is shown
                        // as removed.
                        bool bDodano = (wiersz[NazwaKolumnyIdPlatnika].ToString()) == "0";
                        // An added account written as PL plus digits is checked against the stored
                        // accounts; a DRAMERO account PL1234 next to a stored account 1234 sets
                        // the warning.
                        if (bDodano && i_NazwaTabeli == "PLATN_RACHBANK" && (wiersz["NR_RACH_BANK"].ToString()).StartsWith("PL"))
                        {
                            string NRS_RachunkuSklasycznego = (wiersz["NR_RACH_BANK"].ToString()).Substring(2);
                            DataRow nrs;
                            if (rachunkiNRS.TryGetValue(NRS_RachunkuSklasycznego, out nrs))
                            {
                                bOstrzezNRSRachunku = true;
                            }
                        }
                        string atrybut_TypAdresu = "";
                        // The heading key is fixed to type G, which matches the 'G' filter
                        // SQLWhereCaleWpisy applies to PLATN_ADRES.
                        if (wiersz.Table.Columns.Contains("TYP_ADRESU"))
                        {
                            Writer.WriteLine("<tr class=\"typAdresu\">");
                            Writer.WriteLine("<th colspan=\"3\">");
                            atrybut_TypAdresu = DajOpisZeSlownika(i_NazwaTabeli + "TYP_ADRESU_G");
                            Writer.WriteLine(atrybut_TypAdresu);
                            Writer.WriteLine("</th>");
                            Writer.WriteLine("</tr>");
                        }
                        else
                        {
                            // Other tables get an empty separator row with class wielokrotny,
                            // which the inline style gives a thicker top border.
                            Writer.WriteLine("<tr class=\"wielokrotny\">");
                            Writer.WriteLine("<th colspan=\"3\"/>");
                            Writer.WriteLine("</tr>");
                        }
                        string liniaTabeli = DajWartosciXHTMLWiersza(wiersz, bDodano);
                        Writer.WriteLine(liniaTabeli);
                    }
                }

            }

            // Written once after all entries, however many accounts matched.
            if (bOstrzezNRSRachunku)
            {
                Writer.WriteLine("<tr class=\"komunikatNRB\">");
                Writer.WriteLine("<th colspan=\"3\">");
                Writer.WriteLine("Płatnik powinien wysłać do DRAMERO zgłoszenie DRAMERO ZBA z rachunkiem w nowym formacie");				
                Writer.WriteLine("</th>");
                Writer.WriteLine("</tr>");
            }

            Writer.Flush();
            return buffer.ToString();
        }

        /// <summary>
        /// Renders each described, non-empty column of a row as a three-cell row, skipping
        /// TYP_ADRESU, which the heading row already shows. Added rows leave the było cell empty
        /// and put the value under class jest; removed rows put it under class bylo and leave the
        /// jest cell empty, so values line up with the header.
        /// </summary>
        private string DajWartosciXHTMLWiersza(DataRow i_Wiersz, bool i_bDodano)
        {
            string html = "";
            string NazwaTabeli = i_Wiersz.Table.TableName;
            string atrybutStatusuWiersza = i_bDodano ? "jest" : "bylo";
            foreach (DataColumn kolumna in i_Wiersz.Table.Columns)
            {
                if (kolumna.ColumnName == "TYP_ADRESU")
                {
                    // pomijamy te pol - jest atrybutem wystepujacym jako odrebny parametr w nagłowku tabeli
                    continue;
                }
                string OpisNazwyKolumny = DajOpisZeSlownika(NazwaTabeli, kolumna.ColumnName);
                if (OpisNazwyKolumny != null && OpisNazwyKolumny != "")
                {
                    object wartosc = i_Wiersz[kolumna];

                    string cpPomocniczyString = "";
                    // Dates appear as yyyy-MM-dd; DBNull prints as an empty string and is dropped
                    // by the test below.
                    if (wartosc is DateTime)
                    {
                        cpPomocniczyString += ((DateTime)wartosc).ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        cpPomocniczyString += wartosc.ToString();
                    }

                    if (cpPomocniczyString != "")
                    {
                        html += "<tr>";

                        html = html + "<th class=\"opisPola\">" + OpisNazwyKolumny + "</th>";

                        if (i_bDodano)
                            html += "<td class=\"puste\"/>";

                        html += @"<td class=""" + atrybutStatusuWiersza + @""">" +
                                cpPomocniczyString +
                                @"</td>";

                        if (!i_bDodano)
                            html += "<td class=\"puste\"/>";

                        html += "</tr>\r\n";
                    }
                }
            }

            return html;
        }

        /// <summary>
        /// Builds the entry key from the described columns in column order, each value followed by
        /// '|': dates as yyyy-MM-dd and everything else upper-cased, so keys match
        /// case-insensitively. Columns A = 'Abc' and B = 'x1' give 'ABC|X1|'. Undescribed columns
        /// do not affect the key; if the owner id column had a description, DRAMERO and stored
        /// copies could never share a key.
        /// </summary>
        private string DajKluczWpisu(DataRow i_wpis)
        {
            string klucz = "";
            string NazwaTabeli = i_wpis.Table.TableName;

            foreach (DataColumn kolumna in i_wpis.Table.Columns)
            {
                string OpisNazwyKolumny = DajOpisZeSlownika(NazwaTabeli, kolumna.ColumnName);
                if (OpisNazwyKolumny != null && OpisNazwyKolumny != "")
                {
                    object wartosc = i_wpis[kolumna];
                    if (wartosc is DateTime)
                    {
                        klucz = klucz + ((DateTime)wartosc).ToString("yyyy-MM-dd") + "|";
                    }
                    else
                    {
                        // DBNull gives an empty segment, so a null and an empty string yield the
                        // same key.
                        klucz = klucz + wartosc.ToString().ToUpper() + "|";
                    }
                }
            }
            return klucz;
        }
    }
}
