using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Reflection;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.KLIENT.WEBWRF
{
    /// <summary>
    /// The client of the verification/calculation service. It holds the documents handed over by
    /// WeryfikujDokumenty/WyliczDokumenty as a DataSet shaped like the service's working database
    /// (KEDU, DOKUMENT, PARAM_WRF, DSET_PARAM, PLATN_DANEROZL and one table per document and per
    /// repeating block, columns named as the KEDU fields: I_2_2, III_B_1_1...), sends it to the
    /// service (WerDok/WylDok) or, with Ustawienia.WRFLokalny, to 029/034 in this process, and
    /// reads the errors and the values of the answer back into the documents.
    /// </summary>
    public class KlientWEBWRF
    {
        private LOG m_log = new LOG();

        /// <summary>Columns of the control row that only tell the client how to reach the service.</summary>
        private static readonly string[] m_KolumnyPolaczenia = { "AdresUslugi", "Timeout", "UseProxy", "SerwerProxyHttp", "sHttpProxyPort", "SerwerProxyHttpUzytkownik", "SerwerProxyHttpHaslo", "LokalizacjaKonfiguracjaXML" };
        private static readonly string[] m_KolumnyParametrow = { "WER_KONTEKSTOWA", "IDENTYFIKACJA", "WER_DOKUMENTU", "WER_BLOKU", "CONNECTIONSTRING", "ID_PLATNIK", "POTWIERDZPESEL", "WERYFIKUJWSZYSTKO", "IdProgram" };

        private DataTable m_ParamWRF;
        private DataSet m_DataSet;
        private DataSet m_Wynik;
        private Guid m_GuidKEDU;
        private Dictionary<IDokument, Guid> m_Dokumenty = new Dictionary<IDokument, Guid>();
        private List<string> m_TabeleDoDodania = new List<string>();
        private bool m_BuforowanieBlokowPowtarzalnych;
        private bool m_bWywolanieAsynchroniczne;
        private string m_IdZadania;

        public bool BuforowanieBlokowPowtarzalnych { get { return m_BuforowanieBlokowPowtarzalnych; } set { m_BuforowanieBlokowPowtarzalnych = value; } }
        public bool bWywolanieAsynchroniczne { get { return m_bWywolanieAsynchroniczne; } set { m_bWywolanieAsynchroniczne = value; } }
        public string IdZadania { get { return m_IdZadania; } set { m_IdZadania = value; } }
        public Guid GuidKEDU { get { return m_GuidKEDU; } }

        /// <summary>The control row: connection settings and verification flags; the last row holds the current ones.</summary>
        public DataRow WpisParam_WRF { get { return m_ParamWRF.Rows[m_ParamWRF.Rows.Count - 1]; } }

        public void Inicjuj()
        {
            m_ParamWRF = new DataTable("param_wrf");
            foreach (string kolumna in m_KolumnyPolaczenia)
                m_ParamWRF.Columns.Add(kolumna, typeof(string));
            foreach (string kolumna in m_KolumnyParametrow)
                m_ParamWRF.Columns.Add(kolumna, typeof(string));
            m_ParamWRF.Rows.Add(m_ParamWRF.NewRow());
            Czysc();
        }

        /// <summary>Drops the documents and parameters; the control row stays.</summary>
        public void Czysc()
        {
            m_GuidKEDU = Guid.NewGuid();
            m_Dokumenty.Clear();
            m_Wynik = null;
            m_DataSet = new DataSet("WRFSET");
            DataTable kedu = m_DataSet.Tables.Add("KEDU");
            kedu.Columns.Add("GUIDKEDU", typeof(Guid));
            kedu.Columns.Add("PRODUCENT", typeof(string));
            kedu.Columns.Add("SYMBOL", typeof(string));
            kedu.Columns.Add("WERSJA", typeof(string));
            kedu.Columns.Add("WERSJA_KEDU", typeof(string));
            kedu.Columns.Add("WERSJA_SCHEMATU", typeof(string));
            kedu.Columns.Add("DATA_UTWORZENIA_KEDU", typeof(DateTime));
            Wersja wersja = new Wersja();
            kedu.Rows.Add(m_GuidKEDU, wersja.ProducentAplikacji, wersja.SymbolAplikacji, wersja.WersjaAplikacji, wersja.WersjaKEDU, wersja.WersjaSchematu, DateTime.Now);
            DataTable dokument = m_DataSet.Tables.Add("DOKUMENT");
            dokument.Columns.Add("GUIDDOKUMENT", typeof(Guid));
            dokument.Columns.Add("GUIDKEDU", typeof(Guid));
            dokument.Columns.Add("NAZWA", typeof(string));
            dokument.Columns.Add("KOLEJNOSC", typeof(int));
            // The parameter tables are typed as the service's database has them, so a period
            // given as yyyy-MM becomes the date of its first day.
            DataTable param = m_DataSet.Tables.Add("DSET_PARAM");
            param.Columns.Add("NAZWA", typeof(string));
            param.Columns.Add("WARTOSC", typeof(string));
            DataTable rozl = m_DataSet.Tables.Add("PLATN_DANEROZL");
            rozl.Columns.Add("ID_PL_DRAMERO", typeof(long));
            rozl.Columns.Add("ID_PLATNIK", typeof(long));
            rozl.Columns.Add("NAZWA", typeof(string));
            rozl.Columns.Add("WARTOSC", typeof(string));
            rozl.Columns.Add("DATAOD", typeof(DateTime));
            rozl.Columns.Add("DATADO", typeof(DateTime));
            rozl.Columns.Add("ZAKRES_NUMEROW_DEKLARACJI", typeof(int));
        }

        #region dokumenty do wysłania

        public void DopiszDokument(IDokument iDok, bool i_bZBlokamiPowtarzalnymi)
        {
            m_log.trace("DopiszDokument({0},{1})", iDok, i_bZBlokamiPowtarzalnymi);
            Guid guid = WierszDokumentu(iDok);
            DataTable tabela = Tabela(iDok.NazwaDokumentu, false);
            DataRow wiersz = tabela.NewRow();
            wiersz["GUIDDOKUMENT"] = guid;
            wiersz["ID_DOKUMENTU"] = iDok.Id;
            IIdentyfikatory id = iDok as IIdentyfikatory;
            if (id != null && id.PayerDrameroId != 0)
            {
                wiersz["ID_PL_DRAMERO"] = (long)id.PayerDrameroId;
                wiersz["ID_PL_DRAMERO_STATUS"] = id.Id_PL_DRAMERO_Status;
            }
            foreach (IBlok blok in iDok.Bloki.Values)
            {
                if (!blok.Powtarzalny)
                    PrzepiszPola(blok, wiersz);
            }
            tabela.Rows.Add(wiersz);

            if (i_bZBlokamiPowtarzalnymi)
            {
                foreach (IBlok blok in iDok.Bloki.Values)
                {
                    if (blok.Powtarzalny)
                        DopiszBlokPowtarzalny(blok);
                }
            }
        }

        /// <summary>Adds the repeating blocks of a document; the document itself is added first when the set lacks it.</summary>
        public void DopiszBlokPowtarzalny(IDokument iDok)
        {
            if (!m_Dokumenty.ContainsKey(iDok))
            {
                DopiszDokument(iDok, true);
                return;
            }
            foreach (IBlok blok in iDok.Bloki.Values)
            {
                if (blok.Powtarzalny)
                    DopiszBlokPowtarzalny(blok);
            }
        }

        /// <summary>Adds the block's current values as a row of its table; a row with the same block id is replaced.</summary>
        public void DopiszBlokPowtarzalny(IBlok iBlok)
        {
            IDokument dok = iBlok.Dokument;
            Guid guid;
            if (!m_Dokumenty.TryGetValue(dok, out guid))
            {
                DopiszDokument(dok, false);
                guid = m_Dokumenty[dok];
            }
            DataTable tabela = Tabela(dok.NazwaDokumentu + "_" + iBlok.Symbol, true);
            foreach (DataRow stary in Wiersze(tabela, "GUIDDOKUMENT", guid, "ID_BLOKU", iBlok.Id))
                tabela.Rows.Remove(stary);
            DataRow wiersz = tabela.NewRow();
            wiersz["GUIDDOKUMENT"] = guid;
            wiersz["ID_BLOKU"] = iBlok.Id;
            IIdentyfikatory id = iBlok as IIdentyfikatory;
            if (id != null && id.InsuredDrameroId != 0)
            {
                wiersz["ID_UB_DRAMERO"] = (long)id.InsuredDrameroId;
                wiersz["ID_UB_DRAMERO_STATUS"] = id.Id_UB_DRAMERO_Status;
            }
            PrzepiszPola(iBlok, wiersz);
            tabela.Rows.Add(wiersz);
        }

        /// <summary>
        /// Adds a row to a parameter table (DSET_PARAM, PLATN_DANEROZL...), creating the table and
        /// its columns as needed. In DSET_PARAM a parameter of the same NAZWA is replaced.
        /// </summary>
        public void DopiszParametr(string[] i_Kolumny, object[] i_Wartosci, string i_Tabela)
        {
            DataTable tabela = m_DataSet.Tables[i_Tabela] ?? m_DataSet.Tables.Add(i_Tabela);
            for (int i = 0; i < i_Kolumny.Length; i++)
            {
                if (!tabela.Columns.Contains(i_Kolumny[i]))
                    tabela.Columns.Add(i_Kolumny[i], i_Wartosci[i] == null ? typeof(string) : i_Wartosci[i].GetType());
            }
            if (i_Tabela == "DSET_PARAM")
            {
                foreach (DataRow stary in Wiersze(tabela, "NAZWA", i_Wartosci[0]))
                    tabela.Rows.Remove(stary);
            }
            DataRow wiersz = tabela.NewRow();
            for (int i = 0; i < i_Kolumny.Length; i++)
            {
                object wartosc = i_Wartosci[i];
                if (wartosc != null && tabela.Columns[i_Kolumny[i]].DataType == typeof(string))
                    wartosc = Convert.ToString(wartosc, CultureInfo.InvariantCulture);
                // An empty string means no value (e.g. no declaration number range found).
                if (wartosc is string && (string)wartosc == "" && tabela.Columns[i_Kolumny[i]].DataType != typeof(string))
                    wartosc = null;
                wiersz[i_Kolumny[i]] = wartosc ?? DBNull.Value;
            }
            tabela.Rows.Add(wiersz);
        }

        /// <summary>
        /// The set as the service takes it: the documents, the parameters and PARAM_WRF built from
        /// the control row without the connection settings, plus the tables named by TabeleDoDodania.
        /// </summary>
        public DataSet DajDatasetZDokumentami()
        {
            DataSet ds = m_DataSet.Copy();
            DataTable param = ds.Tables.Add("PARAM_WRF");
            param.Columns.Add("GUIDKEDU", typeof(Guid));
            foreach (string kolumna in m_KolumnyParametrow)
                param.Columns.Add(kolumna, typeof(string));
            DataRow wiersz = param.NewRow();
            wiersz["GUIDKEDU"] = m_GuidKEDU;
            foreach (string kolumna in m_KolumnyParametrow)
                wiersz[kolumna] = WpisParam_WRF[kolumna];
            param.Rows.Add(wiersz);
            if (m_TabeleDoDodania.Count > 0)
                DodajTabeleZBazy(ds);
            return ds;
        }

        public Stream SerializujDokumentyDoXml()
        {
            MemoryStream ms = new MemoryStream();
            using (DataSet ds = DajDatasetZDokumentami())
            {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
            }
            ms.Position = 0;
            return ms;
        }

        #endregion

        #region usługa

        /// <summary>
        /// Verification. Locally (WRFLokalny) the DataSet is verified by 029 in this process and
        /// replaced by its answer, and no stream is returned; otherwise the stream goes to the
        /// WerDok service and its answer comes back as a stream.
        /// </summary>
        public Stream Weryfikuj(Stream i_Dokumenty, ref DataSet x_DataSet)
        {
            if (Ustawienia.WRFLokalny)
            {
                SYVAFEN.WERYFIKUJKEDU.WeryfikujKEDU wer = new SYVAFEN.WERYFIKUJKEDU.WeryfikujKEDU();
                x_DataSet = wer.WerDokDataSet(x_DataSet ?? DajDatasetZDokumentami());
                PoWyslaniu();
                return null;
            }
            WerDokClient.WerDok klient = new WerDokClient.WerDok();
            UstawPolaczenie(klient, Ustawienia.UrlWerDok);
            // With KompresujDane (setting KompresjaDanych) the DataSet travels GZip-compressed both ways.
            byte[] wynik = Ustawienia.KompresujDane
                ? Rozpakuj(klient.WerDokByteGZip(Spakuj(i_Dokumenty)))
                : klient.WerDokByte(DajBajty(i_Dokumenty));
            PoWyslaniu();
            return new MemoryStream(wynik);
        }

        /// <summary>Calculation: 034 in this process (WRFLokalny) or the WylDok service, as Weryfikuj.</summary>
        public Stream Wylicz(Stream i_Dokumenty, ref DataSet x_DataSet)
        {
            if (Ustawienia.WRFLokalny)
            {
                DataSet wejscie = x_DataSet;
                if (wejscie == null)
                {
                    // Wylicz2 hands over a stream even in local mode.
                    wejscie = new DataSet();
                    wejscie.ReadXml(i_Dokumenty, XmlReadMode.ReadSchema);
                }
                SYVAFEN.WYLICZKEDU.WyliczeniaKEDU wyl = new SYVAFEN.WYLICZKEDU.WyliczeniaKEDU();
                x_DataSet = wyl.WylDokDataSet(wejscie);
                PoWyslaniu();
                if (i_Dokumenty == null)
                    return null;
                MemoryStream ms = new MemoryStream();
                x_DataSet.WriteXml(ms, XmlWriteMode.WriteSchema);
                ms.Position = 0;
                return ms;
            }
            WylDokClient.WylDok klient = new WylDokClient.WylDok();
            UstawPolaczenie(klient, Ustawienia.UrlWylDok);
            byte[] wynik = Ustawienia.KompresujDane
                ? Rozpakuj(klient.WylDokByteGZip(Spakuj(i_Dokumenty)))
                : klient.WylDokByte(DajBajty(i_Dokumenty));
            PoWyslaniu();
            return new MemoryStream(wynik);
        }

        /// <summary>Parameters travel once: after a send only the documents stay in the set.</summary>
        private void PoWyslaniu()
        {
            foreach (string tabela in new string[] { "DSET_PARAM", "PLATN_DANEROZL" })
            {
                if (m_DataSet.Tables.Contains(tabela))
                    m_DataSet.Tables[tabela].Rows.Clear();
            }
        }

        private void UstawPolaczenie(System.Web.Services.Protocols.SoapHttpClientProtocol i_Klient, string i_Url)
        {
            DataRow row = WpisParam_WRF;
            string adres = row["AdresUslugi"] as string;
            i_Klient.Url = string.IsNullOrEmpty(adres) ? i_Url : adres;
            int timeout;
            i_Klient.Timeout = int.TryParse(row["Timeout"] as string, out timeout) && timeout > 0 ? timeout : Ustawienia.TimeoutDlaUslug;
            if (row["UseProxy"] as string == bool.TrueString && !string.IsNullOrEmpty(row["SerwerProxyHttp"] as string))
            {
                System.Net.WebProxy proxy = new System.Net.WebProxy(row["SerwerProxyHttp"].ToString(), int.Parse(row["sHttpProxyPort"].ToString()));
                if (!string.IsNullOrEmpty(row["SerwerProxyHttpUzytkownik"] as string))
                    proxy.Credentials = new System.Net.NetworkCredential(row["SerwerProxyHttpUzytkownik"].ToString(), row["SerwerProxyHttpHaslo"].ToString());
                i_Klient.Proxy = proxy;
            }
        }

        private static byte[] Spakuj(Stream i_Strumien)
        {
            using (Stream spakowany = SYVAFEN.NARZEDZIA.Narzedzia.StreamCompress(i_Strumien, true))
                return DajBajty(spakowany);
        }

        private static byte[] Rozpakuj(byte[] i_Dane)
        {
            using (MemoryStream ms = new MemoryStream(i_Dane))
            using (Stream rozpakowany = SYVAFEN.NARZEDZIA.Narzedzia.StreamDecompress(ms, true))
                return DajBajty(rozpakowany);
        }

        private static byte[] DajBajty(Stream i_Strumien)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                i_Strumien.CopyTo(ms);
                return ms.ToArray();
            }
        }

        #endregion

        #region odpowiedź

        public void WczytajXMLZBledamiWeryfikacji(Stream i_Wynik, IObjectCollection iBledy, IDokument iDok, List<IBlok> i_BlokiPowtarzalne)
        {
            WczytajXMLZBledamiWeryfikacji(CzytajDataSet(i_Wynik), iBledy, iDok, i_BlokiPowtarzalne);
        }

        /// <summary>
        /// Keeps the answer (for PobierzDokument/PobierzStatusy), takes the task id it carries and
        /// adds one Blad per BLAD row to iBledy, with its places from MIEJSCE (or from the BLAD row
        /// itself when it has none).
        /// </summary>
        public void WczytajXMLZBledamiWeryfikacji(DataSet i_Wynik, IObjectCollection iBledy, IDokument iDok, List<IBlok> i_BlokiPowtarzalne)
        {
            WczytajXMLzDokumentamiIBledami(i_Wynik);
            if (iBledy == null || i_Wynik == null || !i_Wynik.Tables.Contains("BLAD"))
                return;
            DataTable miejsca = i_Wynik.Tables["MIEJSCE"];
            foreach (DataRow rowBlad in i_Wynik.Tables["BLAD"].Rows)
            {
                Blad blad = new Blad(rowBlad);
                if (miejsca != null)
                {
                    foreach (DataRow rowMiejsce in Wiersze(miejsca, "GUIDBLAD", rowBlad["GUIDBLAD"]))
                        blad.WszystkieMiejsca.Add(Miejsce(rowMiejsce["ID_OBIEKTU"], rowMiejsce["ID_BLOKU"], rowMiejsce["BLOK"], rowMiejsce["POLE"], rowMiejsce["SEGMENT"]));
                }
                if (blad.WszystkieMiejsca.Count == 0)
                    blad.WszystkieMiejsca.Add(Miejsce(rowBlad["ID_DOKUMENTU"], rowBlad["ID_BLOKU"], rowBlad["BLOK"], rowBlad["POLE"], rowBlad["SEGMENT"]));
                blad.Miejsce = (IMiejsceWystBledu)blad.WszystkieMiejsca.Item2(0);
                iBledy.Add(blad);
            }
        }

        private MiejsceWystBledu Miejsce(object i_IdDokumentu, object i_IdBloku, object i_Blok, object i_Pole, object i_Segment)
        {
            MiejsceWystBledu miejsce = new MiejsceWystBledu();
            long idDok;
            long.TryParse(i_IdDokumentu.ToString(), out idDok);
            miejsce.IdDokumentu = idDok;
            int liczba;
            int.TryParse(i_IdBloku.ToString(), out liczba);
            miejsce.IdBloku = liczba;
            int.TryParse(i_Blok.ToString(), out liczba);
            miejsce.NrBloku = liczba;
            int.TryParse(i_Pole.ToString(), out liczba);
            miejsce.NrPola = liczba;
            int.TryParse(i_Segment.ToString(), out liczba);
            miejsce.NrSegmentu = liczba;
            // The document type is the client's own: the document of that id in the set.
            foreach (IDokument dok in m_Dokumenty.Keys)
            {
                if (dok.Id == idDok)
                {
                    miejsce.Dokument = dok.Typ;
                    break;
                }
            }
            return miejsce;
        }

        public void WczytajXMLzDokumentamiIBledami(Stream i_Wynik)
        {
            WczytajXMLzDokumentamiIBledami(CzytajDataSet(i_Wynik));
        }

        private void WczytajXMLzDokumentamiIBledami(DataSet i_Wynik)
        {
            m_Wynik = i_Wynik;
            if (i_Wynik != null && i_Wynik.Tables.Contains("DSET_PARAM"))
            {
                foreach (DataRow row in Wiersze(i_Wynik.Tables["DSET_PARAM"], "NAZWA", "ID_ZADANIA"))
                    m_IdZadania = row["WARTOSC"].ToString();
            }
        }

        private static DataSet CzytajDataSet(Stream i_Wynik)
        {
            if (i_Wynik == null)
                return null;
            DataSet ds = new DataSet();
            ds.ReadXml(i_Wynik, XmlReadMode.ReadSchema);
            return ds;
        }

        /// <summary>Writes the answer's values of the document (its non-repeating blocks) into its fields.</summary>
        public bool PobierzDokument(IDokument iDok)
        {
            DataRow wiersz = WierszWyniku(iDok.NazwaDokumentu, "ID_DOKUMENTU", iDok.Id, null, null);
            if (wiersz == null)
                return false;
            foreach (IBlok blok in iDok.Bloki.Values)
            {
                if (!blok.Powtarzalny)
                    WpiszPola(blok, wiersz);
            }
            return true;
        }

        /// <summary>Writes the answer's values of the document's repeating blocks (matched by block id) into their fields.</summary>
        public bool PobierzBlokPowtarzalny(IDokument iDok)
        {
            DataRow dokument = WierszWyniku(iDok.NazwaDokumentu, "ID_DOKUMENTU", iDok.Id, null, null);
            if (dokument == null)
                return false;
            bool wynik = false;
            foreach (IBlok blok in iDok.Bloki.Values)
            {
                if (!blok.Powtarzalny)
                    continue;
                DataRow wiersz = WierszWyniku(iDok.NazwaDokumentu + "_" + blok.Symbol, "GUIDDOKUMENT", dokument["GUIDDOKUMENT"], "ID_BLOKU", blok.Id);
                if (wiersz != null)
                {
                    WpiszPola(blok, wiersz);
                    wynik = true;
                }
            }
            return wynik;
        }

        /// <summary>Adds the statuses of every document and repeating block of the answer to the collection.</summary>
        public bool PobierzStatusy(IObjectCollection iKolekcjaStatusow, IDokument iDok)
        {
            if (m_Wynik == null || iKolekcjaStatusow == null)
                return false;
            foreach (DataTable tabela in m_Wynik.Tables)
            {
                if (!tabela.Columns.Contains("STATUS_WERYFIKACJI") || tabela.TableName == "KEDU")
                    continue;
                string[] nazwa = tabela.TableName.Split('_');
                enTypDokumentu typ = 0;
                foreach (IDokument dok in m_Dokumenty.Keys)
                {
                    if (dok.NazwaDokumentu == nazwa[0])
                        typ = dok.Typ;
                }
                foreach (DataRow wiersz in tabela.Rows)
                {
                    if (iDok != null && nazwa.Length == 1 && Convert.ToInt64(wiersz["ID_DOKUMENTU"]) != iDok.Id)
                        continue;
                    iKolekcjaStatusow.Add(new Statusy(wiersz, typ));
                }
            }
            return true;
        }

        private DataRow WierszWyniku(string i_Tabela, string i_Kolumna1, object i_Wartosc1, string i_Kolumna2, object i_Wartosc2)
        {
            if (m_Wynik == null || !m_Wynik.Tables.Contains(i_Tabela))
                return null;
            List<DataRow> wiersze = Wiersze(m_Wynik.Tables[i_Tabela], i_Kolumna1, i_Wartosc1, i_Kolumna2, i_Wartosc2);
            return wiersze.Count > 0 ? wiersze[0] : null;
        }

        /// <summary>Rows whose columns hold the given values, compared as text (GUIDs and ids alike).</summary>
        private static List<DataRow> Wiersze(DataTable i_Tabela, string i_Kolumna1, object i_Wartosc1, string i_Kolumna2 = null, object i_Wartosc2 = null)
        {
            List<DataRow> wynik = new List<DataRow>();
            if (!i_Tabela.Columns.Contains(i_Kolumna1) || (i_Kolumna2 != null && !i_Tabela.Columns.Contains(i_Kolumna2)))
                return wynik;
            foreach (DataRow wiersz in i_Tabela.Rows)
            {
                if (wiersz.RowState == DataRowState.Deleted)
                    continue;
                if (wiersz[i_Kolumna1].ToString() == i_Wartosc1.ToString() && (i_Kolumna2 == null || wiersz[i_Kolumna2].ToString() == i_Wartosc2.ToString()))
                    wynik.Add(wiersz);
            }
            return wynik;
        }

        #endregion

        #region pola

        /// <summary>Registers the document in the set (DOKUMENT row); a document added again replaces its earlier rows.</summary>
        private Guid WierszDokumentu(IDokument iDok)
        {
            Guid guid;
            if (m_Dokumenty.TryGetValue(iDok, out guid))
            {
                foreach (DataTable tabela in m_DataSet.Tables)
                {
                    if (tabela.TableName == iDok.NazwaDokumentu || tabela.TableName.StartsWith(iDok.NazwaDokumentu + "_"))
                        foreach (DataRow stary in Wiersze(tabela, "GUIDDOKUMENT", guid))
                            tabela.Rows.Remove(stary);
                }
                return guid;
            }
            guid = Guid.NewGuid();
            m_Dokumenty.Add(iDok, guid);
            DataTable dokument = m_DataSet.Tables["DOKUMENT"];
            dokument.Rows.Add(guid, m_GuidKEDU, iDok.NazwaDokumentu, dokument.Rows.Count + 1);
            return guid;
        }

        private DataTable Tabela(string i_Nazwa, bool i_BlokPowtarzalny)
        {
            DataTable tabela = m_DataSet.Tables[i_Nazwa];
            if (tabela != null)
                return tabela;
            tabela = m_DataSet.Tables.Add(i_Nazwa);
            tabela.Columns.Add("GUIDDOKUMENT", typeof(Guid));
            if (i_BlokPowtarzalny)
            {
                tabela.Columns.Add("ID_BLOKU", typeof(long));
                tabela.Columns.Add("ID_UB_DRAMERO", typeof(long));
                tabela.Columns.Add("ID_UB_DRAMERO_STATUS", typeof(string));
            }
            else
            {
                tabela.Columns.Add("ID_DOKUMENTU", typeof(long));
                tabela.Columns.Add("ID_PL_DRAMERO", typeof(long));
                tabela.Columns.Add("ID_PL_DRAMERO_STATUS", typeof(string));
            }
            return tabela;
        }

        /// <summary>The filled fields of a block go into the row, one column per field, named as KEDU names it (PapName).</summary>
        private void PrzepiszPola(IBlok iBlok, DataRow x_Wiersz)
        {
            foreach (IPole pole in iBlok.Pola.Values)
            {
                string xml = (string)WlasnoscXML(pole).GetValue(pole, null);
                if (string.IsNullOrEmpty(xml))
                    continue;
                // Dates travel as dates (a period yyyy-MM as its first day), everything else as the XML text.
                if (!x_Wiersz.Table.Columns.Contains(pole.PapName))
                    x_Wiersz.Table.Columns.Add(pole.PapName, pole is T_DATA_MMRRRR || pole is T_DATA_DDMMRRRR ? typeof(DateTime) : typeof(string));
                x_Wiersz[pole.PapName] = xml;
            }
        }

        /// <summary>Values of the answer that differ from a field's XML form are written into it through its own XML setter.</summary>
        private void WpiszPola(IBlok iBlok, DataRow i_Wiersz)
        {
            foreach (IPole pole in iBlok.Pola.Values)
            {
                if (!i_Wiersz.Table.Columns.Contains(pole.PapName) || i_Wiersz[pole.PapName] == DBNull.Value)
                    continue;
                PropertyInfo xml = WlasnoscXML(pole);
                string wartosc = WartoscXML(i_Wiersz[pole.PapName], pole);
                if (wartosc != (string)xml.GetValue(pole, null))
                    xml.SetValue(pole, wartosc, null);
            }
        }

        private static string WartoscXML(object i_Wartosc, IPole i_Pole)
        {
            if (i_Wartosc is DateTime)
            {
                string typ = i_Pole.GetType().Name;
                if (typ.EndsWith("DDMMRRRR"))
                    return ((DateTime)i_Wartosc).ToString("yyyy-MM-dd");
                if (typ.EndsWith("MMRRRR"))
                    return ((DateTime)i_Wartosc).ToString("yyyy-MM");
                if (typ.EndsWith("RRRR"))
                    return ((DateTime)i_Wartosc).ToString("yyyy");
                return ((DateTime)i_Wartosc).ToString("yyyy-MM-dd");
            }
            if (i_Wartosc is decimal || i_Wartosc is double)
                return Convert.ToDecimal(i_Wartosc).ToString("0.00", CultureInfo.InvariantCulture);
            return Convert.ToString(i_Wartosc, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The typed fields convert in their own XML property, which hides DanePola.XML; the most
        /// derived declaration is the one to use.
        /// </summary>
        private static PropertyInfo WlasnoscXML(IPole i_Pole)
        {
            for (Type typ = i_Pole.GetType(); typ != null; typ = typ.BaseType)
            {
                PropertyInfo wlasnosc = typ.GetProperty("XML", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (wlasnosc != null)
                    return wlasnosc;
            }
            return null;
        }

        #endregion

        #region SQL

        /// <summary>Runs a statement on the program's database named by CONNECTIONSTRING of the control row.</summary>
        public void ExecuteNonQuery(string i_Sql, out int o_Wynik)
        {
            using (SqlConnection conn = new SqlConnection(WpisParam_WRF["CONNECTIONSTRING"].ToString()))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(i_Sql, conn))
                {
                    o_Wynik = cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Names (comma separated) the tables of the program's database that travel with the documents.</summary>
        public void TabeleDoDodania(string i_ListaTabel)
        {
            m_TabeleDoDodania.Clear();
            foreach (string tabela in i_ListaTabel.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                m_TabeleDoDodania.Add(tabela.Trim());
        }

        private void DodajTabeleZBazy(DataSet x_DataSet)
        {
            using (SqlConnection conn = new SqlConnection(WpisParam_WRF["CONNECTIONSTRING"].ToString()))
            {
                foreach (string tabela in m_TabeleDoDodania)
                {
                    using (SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM " + tabela, conn))
                    {
                        da.Fill(x_DataSet, tabela);
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>Statuses of one document or repeating block of the service's answer.</summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AC201206-1D4A-4A6C-970A-A11AB30B2002")]
    public class Statusy : IStatusy
    {
        private DataRow m_Wiersz;
        private enTypDokumentu m_Typ;

        public Statusy(DataRow i_Wiersz, enTypDokumentu i_Typ)
        {
            m_Wiersz = i_Wiersz;
            m_Typ = i_Typ;
        }

        private string Tekst(string i_Kolumna) { return m_Wiersz.Table.Columns.Contains(i_Kolumna) ? m_Wiersz[i_Kolumna].ToString() : ""; }
        private long Liczba(string i_Kolumna) { long wynik; long.TryParse(Tekst(i_Kolumna), out wynik); return wynik; }

        public bool Zestawu { get { return false; } }
        public bool Dokumentu { get { return m_Wiersz.Table.Columns.Contains("ID_DOKUMENTU"); } }
        public bool BlokuPowtarzalnego { get { return m_Wiersz.Table.Columns.Contains("ID_BLOKU"); } }
        public long IdDokumentu { get { return Liczba("ID_DOKUMENTU"); } }
        public long IdBloku { get { return Liczba("ID_BLOKU"); } }
        public string StatusWeryfikacji { get { return Tekst("STATUS_WERYFIKACJI"); } }
        public string StatusKontroli { get { return Tekst("STATUS_KONTROLI"); } }
        public string StatusWyliczenia { get { return Tekst("STATUS_WYLICZENIA"); } }
        public long ID_PL_DRAMERO { get { return Liczba("ID_PL_DRAMERO"); } }
        public string ID_PL_DRAMERO_Status { get { return Tekst("ID_PL_DRAMERO_STATUS"); } }
        public long ID_UB_DRAMERO { get { return Liczba("ID_UB_DRAMERO"); } }
        public string ID_UB_DRAMERO_Status { get { return Tekst("ID_UB_DRAMERO_STATUS"); } }
        public enTypDokumentu TypDokumentu { get { return m_Typ; } }
    }
}
