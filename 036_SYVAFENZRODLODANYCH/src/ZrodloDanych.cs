/*
 * Wraps a version-specific IZrodloDanych implementation and forwards reads, writes and status
 * queries to it. The implementation is chosen by the KEDU schema version and created through
 * reflection from an XML configuration. The inner source is created lazily on first access to
 * Zrodlo, which the Connection setter also triggers. Its connection and GuidKEDU are refreshed by
 * the setter and before most forwarded calls. Verification errors become BLAD and MIEJSCE rows
 * through DopiszBledy, and ZapiszZmiany commits them. Other paths export the KEDU's tables to
 * DataSets, trim surplus errors to a configured limit, and bulk-insert statuses into a separate
 * database, driven by flags from PrzepiszParametrySterujaceWRF.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.BLEDYWERYFIKACJI;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.BAZAINFO;
using SYVAFEN.WRFCOM;
using SYVAFEN.XMLINFO;
using SYVAFEN.BULKINSERT;

namespace SYVAFEN.ZRODLODANYCH
{
	public class ZrodloDanych 
	{
		private LOG m_log = new LOG(typeof(ZrodloDanych));
		/// <summary>
		/// Supplies the current KEDU version that picks the implementation, and the repeated-block
		/// name per document used by the DataSet export.
		/// </summary>
		private SchematyXML m_XmlInfo = new SchematyXML();
        /// <summary>
        /// Maps a KEDU version to a collection holding ASSEMBLY and KLASA names.
        /// WczytajKonfiguracjeKlas fills it from the XML file only while it is still null, so a
        /// caller who presets it through FabrykaKlas bypasses the file entirely.
        /// </summary>
        private Dictionary<string, NameValueCollection> m_FabrykaKlas;
        /// <summary>
        /// Holds one created instance per KEDU version, so repeated lookups of the same version
        /// reuse one object. It stays null until the first PobierzInterfejsKlasy call.
        /// </summary>
        private Dictionary<string, object> m_InterfejsKlas;
        /// <summary>
        /// Null until Inicjuj runs. Once set it is never replaced here, so the implementation stays
        /// fixed for the life of this object even if WersjaKEDU would later report another version.
        /// </summary>
        private IZrodloDanych m_ZrodloDanych = null;

        private Guid m_GuidKEDU;
        /// <summary>
        /// PobierzDokument resets this to Guid.Empty before every read, so a document GUID set
        /// earlier does not carry over into document reads.
        /// </summary>
        private Guid m_GuidDokumentu = System.Guid.Empty;

		private DbConnection m_Connection = null;
		private BazaStruktura m_BazaInfo = null;
		private Obiekty m_BazaObiekty = null;
		/// <summary>
		/// Timing counters. Every Start below is paired with a Stop in a finally block, so the
		/// counter stops even when the timed call throws.
		/// </summary>
		private SYVAFEN.LICZNIKI.Liczniki m_liczniki = new SYVAFEN.LICZNIKI.Liczniki();
		private bool m_wer_kontekstowa = true;
		private bool m_bIdentyfikuj = true;
		private bool m_bPotwierdzPESEL = true;
		/// <summary>
		/// Loaded from PARAM_WRF. The value 3 is the only one that makes
		/// bPlatnikWylaczonyZUszczelki true.
		/// </summary>
		private int m_PUBDBDajDaneZKont;
		private bool m_bBezAktualizacjiKartotekA1 = false;
		private bool m_wer_dokumentu;
		private bool m_wer_bloku;
		private string m_ConnectionString;
		private long m_IdPlatnik;
		private long m_IdProgram;
		/// <summary>
		/// Stays -1 until PrzepiszParametrySterujaceWRF runs.
		/// </summary>
		private long m_WielkoscPlatnika = -1;

		private string m_SymbolAplikacji;
		private string m_WersjaAplikacji;

		/// <summary>
		/// This flag and the next have no setters. Only PrzepiszParametrySterujaceWRF assigns them.
		/// </summary>
		private bool m_bWeryfikujWszystko = false;
		private bool m_bWyliczTylkoDra = false;

        public Dictionary<string, NameValueCollection> FabrykaKlas
        {
            get
            {
                return m_FabrykaKlas;
            }
            set
            {
                this.m_FabrykaKlas = value;
            }
        }

        /// <summary>
        /// Each read runs Inicjuj. The first access to any forwarding member therefore loads the
        /// configuration and creates the implementation, and a configuration error surfaces from
        /// whichever member touched Zrodlo first.
        /// </summary>
        public IZrodloDanych Zrodlo
        {
            get
            {
                this.Inicjuj();
                return this.m_ZrodloDanych;
            }
        }

        public object Filtr
        {
            get
            {
                return this.Zrodlo.Filtr;
            }
            set
            {
                this.Zrodlo.Filtr = value;
            }
        }

        public enTypFiltruj Filtruj
        {
            get
            {
                return this.Zrodlo.Filtruj;
            }
            set
            {
                this.Zrodlo.Filtruj = value;
            }
        }

        public string WersjaKEDU
        {
            get
            {
                return this.m_XmlInfo.AktualnaWersja;
            }
        }

        public Guid GuidKEDU
        {
			get
			{
				return this.m_GuidKEDU;
			}
			set
			{
				this.m_GuidKEDU = value;
			}
        }

		/// <summary>
		/// GuidFormat receives the connection, so the text form can differ per connection type. The
		/// text is pasted unquoted into SQL, so it must already be a valid literal for that
		/// connection.
		/// </summary>
		public string GuidKEDUString
		{
			get
			{
				return GuidFormat.ToString(this.m_GuidKEDU, this.Connection);
			}
		}

		public Guid GuidDokumentu
		{
			get
			{
				return this.m_GuidDokumentu;
			}
			set
			{
				this.m_GuidDokumentu = value;
			}
		}

		/// <summary>
		/// Only a different reference triggers the update, so assigning the same connection again
		/// does nothing. Assigning null when the field is already null also does nothing.
		/// </summary>
		public DbConnection Connection
		{
			get
			{
				return this.m_Connection;
			}
			set
			{
				if (this.m_Connection != value)
				{
					this.OnConnectionChanged(value);
				}
			}
		}

		/// <summary>
		/// The field is assigned first so that Inicjuj, run by reading Zrodlo, hands the new
		/// connection to a freshly created source. BazaInfo then gets the same connection so schema
		/// lookups use it.
		/// </summary>
		private void OnConnectionChanged(DbConnection i_NewConnection)
		{
			this.m_Connection = i_NewConnection;
			this.Zrodlo.Connection = this.m_Connection;
			this.BazaInfo.Connection = this.m_Connection;
		}

		/// <summary>
		/// Created on first read if nothing was assigned. BazaObiekty below follows the same
		/// pattern.
		/// </summary>
		public BazaStruktura BazaInfo
		{
			get
			{
				if (this.m_BazaInfo == null)
				{
					this.m_BazaInfo = new BazaStruktura();
				}
				return this.m_BazaInfo;
			}
			set
			{
				this.m_BazaInfo = value;
			}
		}

		public Obiekty BazaObiekty
		{
			get
			{
				if (this.m_BazaObiekty == null)
				{
					this.m_BazaObiekty = new Obiekty();
				}
				return this.m_BazaObiekty;
			}
			set
			{
				this.m_BazaObiekty = value;
			}
		}

		/// <summary>
		/// With contextual verification the list comes from the implementation. Otherwise
		/// ListaDokumentow runs a query against DOKUMENT on every read.
		/// </summary>
		public string[] ObslugiwaneDokumenty
		{
			get
			{
				if (this.wer_kontekstowa)
				{
					return this.Zrodlo.ObslugiwaneDokumenty.ToArray();
				}
				else
				{
					return this.ListaDokumentow;
				}
			}
		}

		/// <summary>
		/// This property, ListaTKL and ListaDokumentow each run a fresh query on every read. Keep
		/// the result if it is needed more than once.
		/// </summary>
		public DataTable OkresyRozliczeniowe
		{
			get
			{
				return this.PobierzOkresyRozliczeniowe();
			}
		}

		public DataTable ListaTKL
		{
			get
			{
				return this.PobierzListeTKL();
			}
		}

		public string[] ListaDokumentow
		{
			get
			{
				return this.PobierzListeDokumentow();
			}
		}

		public bool wer_kontekstowa
		{
			get
			{
				return m_wer_kontekstowa;
			}
			set
			{
				m_wer_kontekstowa = value;
			}
		}

		public bool bIdentyfikuj
		{
			get
			{
				return m_bIdentyfikuj;
			}
			set
			{
				m_bIdentyfikuj = value;
			}
		}

		public bool bPotwierdzPESEL
		{
			get
			{
				return m_bPotwierdzPESEL;
			}
			set
			{
				m_bPotwierdzPESEL = value;
			}
		}

		public int PUBDBDajDaneZKont
		{
			get
			{
				return m_PUBDBDajDaneZKont;
			}
			set
			{
				m_PUBDBDajDaneZKont = value;
			}
		}

		public bool bBezAktualizacjiKartotekA1
		{
			get
			{
				return this.m_bBezAktualizacjiKartotekA1;
			}
			set
			{
				this.m_bBezAktualizacjiKartotekA1 = value;
			}
		}

		/// <summary>
		/// Derived from PUBDBDajDaneZKont rather than stored separately, so it follows that value
		/// automatically.
		/// </summary>
		public bool bPlatnikWylaczonyZUszczelki
		{
			get
			{
				return this.PUBDBDajDaneZKont == 3;
			}
		}

		public bool wer_dokumentu
		{
			get
			{
				return m_wer_dokumentu;
			}
			set
			{
				m_wer_dokumentu = value;
			}
		}

		public bool wer_bloku
		{
			get
			{
				return this.m_wer_bloku;
			}
			set
			{
				this.m_wer_bloku = value;
			}
		}

		public string ConnectionString
		{
			get
			{
				return this.m_ConnectionString;
			}
			set
			{
				this.m_ConnectionString = value;
			}
		}

		public Int64 IdPlatnik
		{
			get
			{
				return this.m_IdPlatnik;
			}
			set
			{
				this.m_IdPlatnik = value;
			}
		}

		public Int64 IdProgram
		{
			get
			{
				return this.m_IdProgram;
			}
			set
			{
				this.m_IdProgram = value;
			}
		}

		public Int64 WielkoscPlatnika
		{
			get
			{
				return this.m_WielkoscPlatnika;
			}
			set
			{
				this.m_WielkoscPlatnika = value;
			}
		}

		public string SymbolAplikacji
		{
			get
			{
				return this.m_SymbolAplikacji;
			}
		}

		public string WersjaAplikacji
		{
			get
			{
				return this.m_WersjaAplikacji;
			}
		}		

		public bool bWeryfikujWszystko
		{
			get
			{
				return this.m_bWeryfikujWszystko;
			}
		}
		
		public bool bWyliczTylkoDra
		{
			get
			{
				return this.m_bWyliczTylkoDra;
			}
		}

		public ZrodloDanych()
		{
		}

		/// <summary>
		/// Goes through the Connection setter, which creates the inner source immediately while
		/// GuidKEDU is still empty. Later calls copy the current GuidKEDU in before use, and a null
		/// argument leaves everything lazy.
		/// </summary>
		public ZrodloDanych(DbConnection iConnection)
		{
			this.Connection = iConnection;
		}

		/// <summary>
		/// Clears GuidDokumentu before reading, so the inner source receives Guid.Empty as the
		/// document GUID. Callers such as PobierzStatusy call this repeatedly until it returns
		/// null, and the elapsed time is counted.
		/// </summary>
		public DataRow PobierzDokument(string iNazwaDokumentu, Boolean i_bResetujStrumien = false)
		{
			this.m_liczniki.Start(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasPobieraniaDanychDokumentuZBazy, true);
			try
			{
				this.Inicjuj();
				this.GuidDokumentu = System.Guid.Empty;
				return this.PobierzDane(iNazwaDokumentu, i_bResetujStrumien);
			}
			finally
			{
				this.m_liczniki.Stop(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasPobieraniaDanychDokumentuZBazy, true);
			}
		}

		/// <summary>
		/// Forwards to the interface member spelled SymbolBlokuWielokrotego.
		/// </summary>
		public string[] SymbolBlokuWielokrotnego(string i_NazwaDokumentu)
		{
			return this.Zrodlo.SymbolBlokuWielokrotego(i_NazwaDokumentu);
		}

		public DataRow PobierzBlok(DataRow iRowDokument, Boolean ibResetujStrumien = false)
		{
			return this.PobierzDaneBloku(iRowDokument, ibResetujStrumien);
		}

		/// <summary>
		/// Copies both GUIDs in before every call because the inner source keeps whatever values it
		/// had when created. iNazwaTabeli is either a table name or a full SELECT, as the callers
		/// in this class show.
		/// </summary>
		public DataRow PobierzDane(string iNazwaTabeli, bool ibResetujStrumien = false)
		{
			this.Zrodlo.GuidKEDU = this.GuidKEDU;
			this.Zrodlo.GuidDokumentu = this.GuidDokumentu;
			return this.Zrodlo.PobierzDane(iNazwaTabeli, ibResetujStrumien);
		}

		/// <summary>
		/// Only GuidKEDU is copied here. Which document the block belongs to comes from the row
		/// passed in.
		/// </summary>
		public DataRow PobierzDaneBloku(DataRow iRowDokument, bool ibResetujStrumien = false)
		{
			this.Zrodlo.GuidKEDU = this.GuidKEDU;
			return this.Zrodlo.PobierzDaneBloku(iRowDokument, ibResetujStrumien);
		}

		/// <summary>
		/// Only creates a BLAD row through the inner source. DopiszBlad fills it and adds it with
		/// DodajWpis.
		/// </summary>
		public DataRow NowyBlad()
		{
			return this.Zrodlo.NowyWpis("BLAD");
		}

		/// <summary>
		/// The count is taken once before the loop. Each error is written and its list slot nulled,
		/// then the list is cleared, so the caller's collection is empty afterwards even though the
		/// objects were only written, not committed.
		/// </summary>
		public void DopiszBledy(BledyWeryfikacji iBledyWeryfikacji)
		{
			this.m_liczniki.Start(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasZapisuDoBazy_Bledow, true);
			try
			{
				int liczba = iBledyWeryfikacji.Bledy.Count;
				for (int i = 0; i < liczba; i++)
				{
					this.DopiszBlad(iBledyWeryfikacji.Bledy[i]);
					iBledyWeryfikacji.Bledy[i] = null;
				}
				iBledyWeryfikacji.Bledy.Clear();
			}
			finally
			{
				this.m_liczniki.Stop(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasZapisuDoBazy_Bledow, true);
			}
		}

		/// <summary>
		/// KLASA stores the Klasa value cast to char. The row is added before its places are
		/// written because each MIEJSCE row copies GUIDBLAD from it, and this method never assigns
		/// GUIDBLAD itself. It therefore relies on NowyWpis or DodajWpis having filled it.
		/// </summary>
		public void DopiszBlad(BladWeryfikacji iBladWeryfikacji)
		{
            DataRow rowBlad = this.NowyBlad();
            rowBlad["GUIDKEDU"] = this.GuidKEDU;
			rowBlad["GUIDDOKUMENT"] = iBladWeryfikacji.GuidDok;
			rowBlad["ID_MIEJSCA"] = iBladWeryfikacji.IdMiejsca;
			rowBlad["KOD"] = iBladWeryfikacji.Kod;
			rowBlad["KLASA"] = (char)iBladWeryfikacji.Klasa;
			rowBlad["ID_DOKUMENTU"] = iBladWeryfikacji.IDDokumentu;
			rowBlad["ID_BLOKU"] = iBladWeryfikacji.IDBloku;
			rowBlad["BLOK"] = iBladWeryfikacji.NrBloku;
			rowBlad["POLE"] = iBladWeryfikacji.NrPola;
			rowBlad["SEGMENT"] = iBladWeryfikacji.NrSegmentu;
			this.DodajWpis(rowBlad);
            foreach (var miejsce in iBladWeryfikacji.MiejscaBledow)
            {
                this.DopiszMiejsceBledu(rowBlad, miejsce);
            }
		}

        /// <summary>
        /// Each place row links to its error through GUIDBLAD. The place's IDDokumentu goes to
        /// ID_OBIEKTU and its document type to TYP.
        /// </summary>
        private void DopiszMiejsceBledu(DataRow iRowBlad, BladWeryfikacjiMiejsce iBladMiejsce)
        {
            DataRow NowyWiersz = this.Zrodlo.NowyWpis("MIEJSCE");
			NowyWiersz["GUIDBLAD"] = iRowBlad["GUIDBLAD"];
			NowyWiersz["ID_OBIEKTU"] = iBladMiejsce.IDDokumentu;
			NowyWiersz["ID_BLOKU"] = iBladMiejsce.IDBloku;
			NowyWiersz["BLOK"] = iBladMiejsce.NrBloku;
			NowyWiersz["POLE"] = iBladMiejsce.NrPola;
            NowyWiersz["SEGMENT"] = iBladMiejsce.NrSegmentu;
            NowyWiersz["TYP"] = iBladMiejsce.TypDokumentu;
            this.Zrodlo.DodajWpis(NowyWiersz);
        }

		/// <summary>
		/// The same SELECT text is passed on every call. The loop expects each call to return the
		/// next row and null after the last, so an empty result yields an empty array.
		/// </summary>
		private string[] PobierzListeDokumentow()
		{
			string SQL = "SELECT DISTINCT NAZWA FROM DOKUMENT WHERE GUIDKEDU=" + this.GuidKEDUString + " ORDER BY NAZWA ASC";
			List<string> lista = new List<string>();
			DataRow rowDane = this.Zrodlo.PobierzDane(SQL, false);
			while (rowDane != null)
			{
				lista.Add(rowDane["NAZWA"].ToString());
				rowDane = this.Zrodlo.PobierzDane(SQL, false);
			}
			return lista.ToArray();
		}

        public void DodajWpis(DataRow iWpis)
        {
            this.Zrodlo.DodajWpis(iWpis);
        }

        public void ZapiszZmiany()
		{
			this.m_liczniki.Start(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasZapisuDoBazy_ZapiszZmiany, true);
			try
			{
				this.Zrodlo.ZapiszZmiany();
			}
			finally
			{
				this.m_liczniki.Stop(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasZapisuDoBazy_ZapiszZmiany, true);
			}
		}

		/// <summary>
		/// This overload and the next, which narrows the query to the given tables, both copy
		/// GuidKEDU first, for the same reason as PobierzDane.
		/// </summary>
		public DataTable PobierzOkresyRozliczeniowe()
		{
			this.Zrodlo.GuidKEDU = this.GuidKEDU;
			return this.Zrodlo.OkresyRozliczeniowe();
		}

        public DataTable PobierzOkresyRozliczeniowe(string[] tabele)
        {
            this.Zrodlo.GuidKEDU = this.GuidKEDU;
            return this.Zrodlo.OkresyRozliczeniowe(tabele);
        }

        public DataTable PobierzListeTKL()
		{
			this.Zrodlo.GuidKEDU = this.GuidKEDU;
			return this.Zrodlo.ListaTKL();
		}

		/// <summary>
		/// Passes true on every read, unlike StatusWeryfikacji below, which passes false. Each read
		/// repeats both the call and its timing, so read it once and keep the value.
		/// </summary>
		public enStatusKontroli StatusKontroliUaktualnij
        {
			get
			{
				this.m_liczniki.Start(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_AktualizacjaStatusuKontroli, true);
				try
				{
					return this.Zrodlo.StatusKontroli(true);
				}
				finally
				{
					this.m_liczniki.Stop(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_AktualizacjaStatusuKontroli, true);
				}
			}
        }

		public enStatusWeryfikacji StatusWeryfikacjiUaktualnij
        {
			get
			{
				this.m_liczniki.Start(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_AktualizacjaStatusuWeryfikacji, true);
				try
				{
					return this.Zrodlo.StatusWeryfikacji(true);
				}
				finally
				{
					this.m_liczniki.Stop(SYVAFEN.LICZNIKI.Liczniki.enLicznik.CzasWeryfikacji_Weryfikuj_AktualizacjaStatusuWeryfikacji, true);
				}
			}
        }

		public enStatusWeryfikacji StatusWeryfikacji
        {
            get 
			{
                return this.Zrodlo.StatusWeryfikacji(false);
			}
        }

		public string StatusWyliczenia
        {
            get 
			{
                return this.Zrodlo.StatusWyliczenia();
			}
        }

        /// <summary>
        /// Funkcja kasuje szczególe (miejsca) błędów jeśli ich liczba nie mieści się do limitu
        /// </summary>
        public bool SkasujNadwyzkeBledow()
        {
            this.m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "ZrodloDanych.SkasujNadwyzkeBledow");
            string sql, guidKEDU = SYVAFEN.NARZEDZIA.GuidFormat.ToString(this.GuidKEDU, this.Connection);
            bool nadwyzkaDoSkasowania = false;
            // A limit of zero or less skips trimming altogether, and the method returns false.
            int LimitBledow = Properties.Settings.Default.MaksymalnaLiczbaBledowWDSET;
            if (LimitBledow > 0)
            {
                sql = "SELECT COUNT(*) FROM BLAD WHERE GUIDKEDU = " + guidKEDU;

                using (System.Data.Common.DbCommand dbCommand = this.BazaObiekty.CreateCommand(sql, this.Connection))
                {
                    int bledow;
                    object value = dbCommand.ExecuteScalar();
                    // A null or non-numeric count leaves the flag false. For example, with a limit
                    // of 1000, a count of 1500 starts trimming, while exactly 1000 does not.
                    if (value != null && int.TryParse(value.ToString(), out bledow))
                    {
                        nadwyzkaDoSkasowania = (bledow > LimitBledow);
                    }
                }
                if (nadwyzkaDoSkasowania)
                {
                    // Class 'K' errors are kept first, up to the limit. For example, with a limit
                    // of 1000 and 300 such rows, the remaining 700 are taken from other classes.
                    // With 1000 or more 'K' rows the remainder is zero and no other class is kept.
                    sql = "SELECT GUIDBLAD FROM BLAD WHERE GUIDKEDU = " + guidKEDU + " AND KLASA IN ('" + 'K' + "') LIMIT " + LimitBledow + " ";
                    using (System.Data.Common.DbDataAdapter adapter = this.BazaObiekty.CreateDataAdapter(sql, this.Connection))
                    {
                        using (DataTable tmpGUIDBLAD = this.BazaInfo.StworzObiektBazodanowy("BLAD_TMP"))
                        {
                            // ładujemy klasę K
                            adapter.Fill(tmpGUIDBLAD);
                            LimitBledow -= tmpGUIDBLAD.Rows.Count;

                            if (LimitBledow > 0)
                            {
                                // ładujemy pozostałe w zależności od limitu
                                sql = "SELECT GUIDBLAD FROM BLAD WHERE GUIDKEDU = " + guidKEDU + " AND KLASA NOT IN ('" + 'K' + "') LIMIT " + LimitBledow + " ";
                                adapter.SelectCommand.CommandText = sql;
                                adapter.Fill(tmpGUIDBLAD);
                            }

                            // Fill leaves rows in the Unchanged state. SetAdded marks them as new
                            // so the bulk insert writes the kept GUIDs into the BLAD_TMP table
                            // that the DELETE below reads.
                            foreach (DataRow drGUIDBLAD in tmpGUIDBLAD.Rows)
                            {
                                drGUIDBLAD.SetAdded();
                            }
                            WkladanieDoBAZY insertBulk = new WkladanieDoBAZY(this.Connection, null);
                            insertBulk.InsertBulk(tmpGUIDBLAD);
                        }
                    }

                    // BLAD rows of this KEDU are deleted first. The MIEJSCE statement then removes
                    // any place whose error no longer exists, with no GUIDKEDU filter, so the
                    // order of the two statements matters.
                    sql = "DELETE FROM BLAD WHERE GUIDKEDU = " + guidKEDU + " AND BLAD.GUIDBLAD NOT IN (SELECT GUIDBLAD FROM BLAD_TMP) ";
                    using (System.Data.Common.DbCommand cmd = this.BazaObiekty.CreateCommand(sql, this.Connection))
                    {
                        cmd.ExecuteNonQuery();
                        sql = "DELETE FROM MIEJSCE WHERE MIEJSCE.GUIDBLAD NOT IN (SELECT GUIDBLAD FROM BLAD) ";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            this.m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "ZrodloDanych.SkasujNadwyzkeBledow");
            return nadwyzkaDoSkasowania;
        }

		/// <summary>
		/// Funkcja zapisuje zawartość BAZY do obiektu DataSet
		/// </summary>
		/// <param name="i_TylkoStatusyDokumentowiBledy">Czy zapisać z dokumentów tylko ich statusy</param>
		/// <returns name="DataSet">DataSet z tabelami: KEDU, DOKUMENT, nazwa_dokumentu.
		/// Jeżeli w dokumencie były stwierdzone błędy nazwa_dokumentu zawiera także tabelę BLAD,
		/// zaś dodatkowo w przypadku błędu dotyczącego pojedyczch pól w tabeli MIEJSCE.
		/// </returns>
		public DataSet ZapiszDokumentyiBledyDoDataSet(bool i_TylkoStatusyDokumentowiBledy = false)
		{
			this.m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "ZrodloDanych.ZapiszDokumentyiBledyDoDataSet");

            System.Diagnostics.FileVersionInfo externalFileVersionInfo = SYVAFEN.NARZEDZIA.Narzedzia.WersjaProduktu("WRF");
            // The DataSet name carries the WRF product version, with spaces turned into
            // underscores.
            DataSet retDataSet = new DataSet("WRFSET_" + externalFileVersionInfo.ProductVersion.Replace(' ', '_'));
			string guidKEDU = GuidFormat.ToString(this.GuidKEDU, this.Connection);

			// Ensures the table schemas created below come from the same connection the data is
			// read from.
			this.BazaInfo.Connection = this.Connection;

			DataTable tableKEDU = this.BazaInfo.StworzObiektBazodanowy("KEDU");
			string sqlKEDU = "SELECT * FROM KEDU WHERE GUIDKEDU = " + guidKEDU;
			using (DbDataAdapter daKEDU = this.BazaObiekty.CreateDataAdapter(sqlKEDU, this.Connection))
			{
				daKEDU.Fill(tableKEDU);
			}
			retDataSet.Tables.Add(tableKEDU);

			DataTable tableBLAD = this.BazaInfo.StworzObiektBazodanowy("BLAD");
			retDataSet.Tables.Add(tableBLAD);
			string sqlBlad = "SELECT * FROM BLAD WHERE GUIDKEDU = " + guidKEDU;
			using (DbDataAdapter daBLAD = this.BazaObiekty.CreateDataAdapter(sqlBlad, this.Connection))
			{
				daBLAD.Fill(tableBLAD);
			}

			DataTable tableListaDokumentow = this.BazaInfo.StworzObiektBazodanowy("DOKUMENT");
			string sqlListaDokumentow = "SELECT * FROM DOKUMENT WHERE GUIDKEDU = " + guidKEDU;
			// With only-DRA calculation, both the DOKUMENT list and the per-document loop are
			// limited to ZUSDRA.
			if (this.bWyliczTylkoDra)
			{
				sqlListaDokumentow += " AND NAZWA = 'ZUSDRA' ";
			}
			using (DbDataAdapter daListaDokumentow = this.BazaObiekty.CreateDataAdapter(sqlListaDokumentow, this.Connection))
			{
				daListaDokumentow.Fill(tableListaDokumentow);
			}
			retDataSet.Tables.Add(tableListaDokumentow);
			
			foreach (string rowNazwaDokumentu in this.ObslugiwaneDokumenty)
			{
                if (this.bWyliczTylkoDra && rowNazwaDokumentu != "ZUSDRA")
                {
                    continue;
                }
                
                string pola = this.ListaPolDoZapisuWDataSet(rowNazwaDokumentu, i_TylkoStatusyDokumentowiBledy);
				DataTable tableDOKUMENT = this.BazaInfo.StworzObiektBazodanowy(rowNazwaDokumentu);
				// The status columns are appended only when the document's schema has them. This
				// also applies in status-only mode, whose field list otherwise leaves them out.
				if (tableDOKUMENT.Columns.IndexOf("ID_PL_DRAMERO_STATUS") >= 0)
				{
					pola += ",DOK.ID_PL_DRAMERO_STATUS ";
				}
				if (tableDOKUMENT.Columns.IndexOf("ID_UB_DRAMERO_STATUS") >= 0)
				{
					pola += ",DOK.ID_UB_DRAMERO_STATUS ";
				}
				// DOKUMENT ties each document row to this KEDU. The ID_DOKUMENTU >= 0 condition
				// drops rows with negative ids.
				string sqlDOKUMENT = "SELECT " + pola + " FROM " + rowNazwaDokumentu + " DOK, DOKUMENT WHERE DOKUMENT.GUIDKEDU = " + guidKEDU + " AND DOKUMENT.GUIDDOKUMENT = DOK.GUIDDOKUMENT AND DOK.ID_DOKUMENTU>=0 ";
				using (DbDataAdapter daDok = this.BazaObiekty.CreateDataAdapter(sqlDOKUMENT, this.Connection))
				{
					daDok.Fill(tableDOKUMENT);
				}
				// A document table is added only when it has rows, so consumers must accept
				// missing document tables. KEDU, BLAD and DOKUMENT are always present.
				if (tableDOKUMENT.Rows.Count > 0)
				{
					retDataSet.Tables.Add(tableDOKUMENT);
					// The block table name joins document and block names. For example, document
					// "A" with block "B" is read from "A_B", joined through the document table
					// back to this KEDU.
					string nazwaBlokuPowt = this.m_XmlInfo.PodajNazweBlokuPowtarzalnego(rowNazwaDokumentu, "");
					if (nazwaBlokuPowt.Length > 0)
					{
						// Dokument zawiera blok powtarzalny
						string nazwaBloku = rowNazwaDokumentu + "_" + nazwaBlokuPowt;
						tableDOKUMENT = this.BazaInfo.StworzObiektBazodanowy(nazwaBloku);
                        pola = this.ListaPolDoZapisuWDataSet(rowNazwaDokumentu, i_TylkoStatusyDokumentowiBledy, true);
						if (tableDOKUMENT.Columns.IndexOf("ID_UB_DRAMERO_STATUS") >= 0)
						{
							pola += ",BLOK.ID_UB_DRAMERO_STATUS ";
						}
                        string sqlBLOK = "SELECT " + pola + " FROM " + nazwaBloku + " BLOK, " + rowNazwaDokumentu + " DOK, DOKUMENT WHERE DOKUMENT.GUIDKEDU = " + guidKEDU + " AND DOKUMENT.GUIDDOKUMENT = DOK.GUIDDOKUMENT AND DOK.GUIDDOKUMENT = BLOK.GUIDDOKUMENT ";
						using (DbDataAdapter daBLOK = this.BazaObiekty.CreateDataAdapter(sqlBLOK, this.Connection))
						{
							daBLOK.Fill(tableDOKUMENT);
						}
						if (tableDOKUMENT.Rows.Count > 0)
						{
							retDataSet.Tables.Add(tableDOKUMENT);
						}
					}
				}
			}
			
			{
				// The MIEJSCE table is added before it is filled. If the query fails, the error is
				// only logged and the set still contains that table, empty or partly filled.
				try
				{
					DataTable tableMIEJSCE = this.BazaInfo.StworzObiektBazodanowy("MIEJSCE");
                    retDataSet.Tables.Add(tableMIEJSCE);
					string sqlMiejsceBledu = "SELECT MIEJSCE.* FROM MIEJSCE,BLAD WHERE BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD AND BLAD.GUIDKEDU = " + guidKEDU;
					using (DbDataAdapter daMIEJSCE = this.BazaObiekty.CreateDataAdapter(sqlMiejsceBledu, this.Connection))
					{
						daMIEJSCE.Fill(tableMIEJSCE);
					}
				}
				catch (Exception e)
				{
					this.m_log.ZapiszBlad(e);
				}
			}

			// The dump runs only when the setting equals "1". The file name uses the first KEDU
			// row's GUIDKEDU, a timestamp, the process id and the thread id. With no KEDU row,
			// Rows[0] throws, and the exception is caught and logged.
			if (SYVAFEN.USTAWIENIA.Ustawienia.ZapisujPliki == "1")
			{
				try
				{
					string dirOut = SYVAFEN.USTAWIENIA.Ustawienia.WYJSCIE;
					string fileXML = System.IO.Path.Combine(dirOut,
						"dset." + tableKEDU.Rows[0]["GUIDKEDU"].ToString() + "." + 
							System.DateTime.Now.ToString("yyyMMdd.HHmmss.ffffff.") +
							System.Diagnostics.Process.GetCurrentProcess().Id + "." +
							System.Threading.Thread.CurrentThread.ManagedThreadId + ".xml");
					using (System.IO.FileStream dSet = System.IO.File.Create(fileXML))
					{
						retDataSet.WriteXml(dSet, System.Data.XmlWriteMode.WriteSchema);
					}
				}
				catch (Exception ex)
				{
					m_log.ZapiszBlad(ex);
				}
			}

			this.m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "ZrodloDanych.ZapiszDokumentyiBledyDoDataSet");
			return retDataSet;
		}

		/// <summary>
		/// Reads every table BazaInfo lists, with no GUIDKEDU filter. Tables without rows are left
		/// out of the result.
		/// </summary>
		public DataSet ZapiszCalaBazeDoDataSet()
		{
			List<string> listaTabel = this.BazaInfo.ListaTabel();
            System.Diagnostics.FileVersionInfo externalFileVersionInfo = SYVAFEN.NARZEDZIA.Narzedzia.WersjaProduktu("WRF");
            DataSet retDataSet = new DataSet("WRFSET_FULL_" + externalFileVersionInfo.ProductVersion.Replace(' ', '_'));
			foreach (string nazwaTabeli in listaTabel)
			{
				DataTable tableTEMP = this.BazaInfo.StworzObiektBazodanowy(nazwaTabeli);
				string sqlTEMP = "SELECT * FROM " + nazwaTabeli;
				using (DbDataAdapter daTEMP = this.BazaObiekty.CreateDataAdapter(sqlTEMP, this.Connection))
				{
					daTEMP.Fill(tableTEMP);
				}
				if (tableTEMP.Rows.Count > 0)
				{
					retDataSet.Tables.Add(tableTEMP);
				}
			}
			return retDataSet;
		}

		/// <summary>
		/// Returns the SELECT list for a document or its repeated block. The DOK and BLOK aliases
		/// must match the aliases in the queries that use it. For example, status-only for ZUSDRA
		/// adds STATUS_WYLICZENIA, while for any other name it adds only the four base columns.
		/// </summary>
		private string ListaPolDoZapisuWDataSet(string i_NazwaDokumentu, bool i_TylkoStatusyDokumentow, bool i_BlokPowtarzalny = false)
		{
			string pola;
			if (i_BlokPowtarzalny)
			{
				if (i_TylkoStatusyDokumentow)
				{
					pola = " BLOK.GUIDDOKUMENT, BLOK.ID_BLOKU, BLOK.STATUS_WERYFIKACJI, BLOK.STATUS_KONTROLI ";
					if (i_NazwaDokumentu == "ZUSRCA" || i_NazwaDokumentu == "ZUSRSA" || i_NazwaDokumentu == "ZUSRZA" || i_NazwaDokumentu == "ZUSDRA")
					{
						pola += ", BLOK.STATUS_WYLICZENIA";
					}
				}
				else
				{
					pola = " BLOK.* ";
				}
			}
			else
			{
				if (i_TylkoStatusyDokumentow)
				{
					pola = " DOK.GUIDDOKUMENT, DOK.ID_DOKUMENTU, DOK.STATUS_WERYFIKACJI, DOK.STATUS_KONTROLI ";
					if (i_NazwaDokumentu == "ZUSRCA" || i_NazwaDokumentu == "ZUSRSA" || i_NazwaDokumentu == "ZUSRZA" || i_NazwaDokumentu == "ZUSDRA")
					{
						pola += ", DOK.STATUS_WYLICZENIA";
					}
				}
				else
				{
					pola = " DOK.* ";
				}
			}
			return pola;
		}

		/// <summary>
		/// Builds its own BazaStruktura and Obiekty instead of the shared ones. A failure reading
		/// BLAD propagates to the caller, while a failure on MIEJSCE is only logged.
		/// </summary>
		public DataSet ZapiszBledyDoDataSet()
		{
			this.m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "ZrodloDanych.ZapiszBledyDoDataSet");
			DataSet retDataSet = new DataSet("WEBWRF_Bledy");
			string guidKEDU = GuidFormat.ToString(this.GuidKEDU, this.Connection);
			BazaStruktura bazaInfo = new BazaStruktura(this.Connection);
			Obiekty bazaObiekty = new Obiekty();

			DataTable tableBLAD = bazaInfo.StworzObiektBazodanowy("BLAD");
			retDataSet.Tables.Add(tableBLAD);

			DataTable tableMIEJSCE = bazaInfo.StworzObiektBazodanowy("MIEJSCE");
			retDataSet.Tables.Add(tableMIEJSCE);
			
			string sql = "SELECT * FROM BLAD WHERE GUIDKEDU = " + guidKEDU;

			using (DbDataAdapter adapter = bazaObiekty.CreateDataAdapter(sql, this.Connection))
			{
				adapter.Fill(tableBLAD);
			}
			try
			{
				sql = "SELECT MIEJSCE.* FROM MIEJSCE,BLAD WHERE BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD AND BLAD.GUIDKEDU = " + guidKEDU;
				using (DbDataAdapter adapter = bazaObiekty.CreateDataAdapter(sql, this.Connection))
				{
					adapter.Fill(tableMIEJSCE);
				}
			}
			catch (Exception e)
			{
				this.m_log.ZapiszBlad(e);
			}
			this.m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "ZrodloDanych.ZapiszBledyDoDataSet");
			return retDataSet;
		}

		private DataRow PobierzStatusyNowyWiersz(DataTable i_tmpTab)
		{
			DataRow nowyWiersz = i_tmpTab.NewRow();
			return nowyWiersz;
		}

		/// <summary>
		/// TMP_TAB takes its shape from the target database. Its key and ID column are removed so
		/// rows can be added without supplying them. The first row carries the KEDU-level statuses
		/// without TYP_1 or ID_1.
		/// </summary>
		private DataTable PobierzStatusy(DbConnection i_connA1)
		{
			Dictionary<Guid, long> idDokumentow = new Dictionary<Guid, long>();
			DataRow rowKEDU = this.Zrodlo.PobierzDane("KEDU", false);
			BazaStruktura bazaA1 = new BazaStruktura(i_connA1);
			DataTable tmpTab = bazaA1.StworzObiektBazodanowy("TMP_TAB");
			tmpTab.PrimaryKey = null;
			tmpTab.Columns.Remove("ID");

			DataRow wiersz = this.PobierzStatusyNowyWiersz(tmpTab);
			wiersz["ID_PLATNIK"] = this.IdPlatnik;
			wiersz["ID_PROGRAM"] = this.IdProgram;
			string status = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowKEDU, "STATUS_WERYFIKACJI").ToString();
			int klasa;
			if (status.Length > 0)
			{
				// The first character of the status is cast to enStatusWeryfikacji and mapped to a
				// class number. Class 0 becomes "P", and any other class becomes its number as
				// text. An empty status leaves PRDOEM unset.
				klasa = StaleWeryfikacji.KlasaBledu((enStatusWeryfikacji)status[0]);
				status = klasa == 0 ? "P" : klasa.ToString();
				wiersz["PRDOEM"] = status;
			}
			wiersz["STNIEP"] = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowKEDU, "STATUS_KONTROLI").ToString();
			wiersz["KODTYTUB"] = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowKEDU, "STATUS_WYLICZENIA").ToString();
			tmpTab.Rows.Add(wiersz);

			DataRow rowDokument;
			foreach (string nazwaDokumentu in this.ListaDokumentow)
			{
				// Only ZUS names without an underscore are read here, and only documents with
				// ID_DOKUMENTU above zero produce rows.
				if (nazwaDokumentu.StartsWith("ZUS") && nazwaDokumentu.IndexOf("_") < 0)
				{
					enTypDokumentuA1 typDokumentu = StaleWeryfikacji.DajTypDokumentu(nazwaDokumentu);
					while ((rowDokument = this.PobierzDokument(nazwaDokumentu, false)) != null)
					{
						if (long.Parse(rowDokument["ID_DOKUMENTU"].ToString()) > 0)
						{
							wiersz = this.PobierzStatusyNowyWiersz(tmpTab);
							wiersz["TYP_1"] = typDokumentu;
							wiersz["ID_PLATNIK"] = this.IdPlatnik;
							wiersz["ID_PROGRAM"] = this.IdProgram;
							status = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowDokument, "STATUS_WERYFIKACJI").ToString();
							if (status.Length > 0)
							{
								klasa = StaleWeryfikacji.KlasaBledu((enStatusWeryfikacji)status[0]);
								status = klasa == 0 ? "P" : klasa.ToString();
								wiersz["PRDOEM"] = status;
							}
							wiersz["STNIEP"] = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowDokument, "STATUS_KONTROLI").ToString();
							wiersz["KODTYTUB"] = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowDokument, "STATUS_WYLICZENIA").ToString();
							string wartosc = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowDokument, "ID_UB_DRAMERO_STATUS").ToString();
							if (wartosc.Length > 0)
							{
								wiersz["TYPID"] = wartosc;
							}
							wartosc = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowDokument, "ID_PL_DRAMERO_STATUS").ToString();
							if (wartosc.Length > 0)
							{
								wiersz["IDENTYFIK"] = wartosc;
							}
							wiersz["ID_1"] = (long)rowDokument["ID_DOKUMENTU"];
							tmpTab.Rows.Add(wiersz);
							// The GUID-to-id map lets block rows below find their document id.
							// Dictionary.Add throws if the same document GUID appears twice.
							idDokumentow.Add((Guid)rowDokument["GUIDDOKUMENT"], (long)rowDokument["ID_DOKUMENTU"]);
						}
					}
				}
			}

			// The second pass reads documents again through PobierzDokument without a reset. It
			// therefore relies on the inner source yielding them anew after the first pass ended
			// at null.
			foreach (string nazwaDokumentu in this.ListaDokumentow)
			{
				if (nazwaDokumentu.StartsWith("ZUS"))
				{
					string[] symboleBlokow = this.Zrodlo.SymbolBlokuWielokrotego(nazwaDokumentu);
					if (symboleBlokow != null && symboleBlokow.Length > 0)
					{
						enTypDokumentuA1 typDokumentu = StaleWeryfikacji.DajTypDokumentu(nazwaDokumentu);
						while ((rowDokument = this.PobierzDokument(nazwaDokumentu, false)) != null)
						{
							DataRow rowBlok;
							while ((rowBlok = this.PobierzBlok(rowDokument, false)) != null)
							{
								wiersz = this.PobierzStatusyNowyWiersz(tmpTab);
								wiersz["TYP_1"] = typDokumentu;
								wiersz["ID_PLATNIK"] = this.IdPlatnik;
								wiersz["ID_PROGRAM"] = this.IdProgram;
								status = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowBlok, "STATUS_WERYFIKACJI").ToString();
								if (status.Length > 0)
								{
									klasa = StaleWeryfikacji.KlasaBledu((enStatusWeryfikacji)status[0]);
									status = klasa == 0 ? "P" : klasa.ToString();
									wiersz["PRDOEM"] = status;
								}
								wiersz["STNIEP"] = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowBlok, "STATUS_KONTROLI").ToString();
								wiersz["KODTYTUB"] = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowBlok, "STATUS_WYLICZENIA").ToString();
								string wartosc = SYVAFEN.NARZEDZIA.Narzedzia.PobierzWartoscPola(rowBlok, "ID_UB_DRAMERO_STATUS").ToString();
								if (wartosc.Length > 0)
								{
									wiersz["TYPID"] = wartosc;
								}
								long idDokumentu;
								// TryGetValue leaves 0 for blocks whose document was skipped above
								// or never read.
								idDokumentow.TryGetValue((Guid)rowBlok["GUIDDOKUMENT"], out idDokumentu);
								wiersz["ID_1"] = idDokumentu;
								wiersz["BLOK_1"] = rowBlok["ID_BLOKU"];
								tmpTab.Rows.Add(wiersz);
							}
						}
					}
				}
			}
			this.m_log.ZapiszWyjscie(tmpTab);
			return tmpTab;
		}

		/// <summary>
		/// A null or blank connection string returns false before anything is logged. Only a
		/// SqlConnection is opened and written to, and any other connection type returns false.
		/// Once opened, true is returned even if the status table came back null.
		/// </summary>
		public bool ZapiszStatusyDoBazyA1(string i_ConnectionStringA1, DbConnection i_Connection)
		{
			if (i_ConnectionStringA1 == null)
			{
				return false;
			}
			if (i_ConnectionStringA1.Trim().Length == 0)
			{
				return false;
			}
			this.m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "ZrodloDanych.ZapiszStatusyDoBazyA1");
			try
			{
				using (DbConnection connA1 = this.BazaObiekty.CreateConnection(i_ConnectionStringA1))
				{
					if (connA1 is SqlConnection)
					{
						connA1.Open();
						using (DataTable tabelaStatusow = this.PobierzStatusy(connA1))
						{
							if (tabelaStatusow != null)
							{
								try
								{
									WkladanieDoBAZY insertBulk = new WkladanieDoBAZY(connA1, null);
									insertBulk.InsertBulk(tabelaStatusow);
								}
								finally
								{
									connA1.Close();
								}
							}
						}
						return true;
					}
				}
				return false;
			}
			finally
			{
				this.m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "ZrodloDanych.ZapiszStatusyDoBazyA1");
			}
		}

		private void Inicjuj()
		{
			if (this.m_ZrodloDanych == null)
			{
				// Copies the current connection and GuidKEDU into the new source once. Later
				// changes reach it through the Connection setter and the methods that copy
				// GuidKEDU in.
				this.m_ZrodloDanych = this.PobierzInterfejsKlasy(this.WersjaKEDU);
				this.m_ZrodloDanych.Connection = this.m_Connection;
				this.m_ZrodloDanych.GuidKEDU = this.GuidKEDU;
			}
		}

		/// <summary>
		/// The first call loads the configuration. An unknown version makes the FabrykaKlas indexer
		/// throw. A missing assembly or class raises the exceptions below, and a created object
		/// that does not implement IZrodloDanych fails at the cast.
		/// </summary>
		private IZrodloDanych PobierzInterfejsKlasy(string iWersjaKEDU)
		{
			this.m_log.Zapisz(enTypZdarzenia.WartoscZmiennej, "PobierzInterfejsKlasy", iWersjaKEDU);
			IZrodloDanych interfejs = null;
			object instancja;
			if (this.m_InterfejsKlas == null)
			{
				this.m_InterfejsKlas = new Dictionary<string, object>();
				this.WczytajKonfiguracjeKlas();
			}
			if (!this.m_InterfejsKlas.TryGetValue(iWersjaKEDU, out instancja))
			{
				NameValueCollection konfiguracja = this.FabrykaKlas[iWersjaKEDU];
				Assembly assembly = Assembly.Load(konfiguracja["ASSEMBLY"]);
				this.m_log.Zapisz(enTypZdarzenia.WartoscZmiennej, "ASSEMBLY", konfiguracja["ASSEMBLY"].ToString());
				if (assembly == null)
				{
					throw new Exception("Nie udało się załadować assembly: " + konfiguracja["ASSEMBLY"].ToString());
				}
				instancja = assembly.CreateInstance(konfiguracja["KLASA"]);
				this.m_log.Zapisz(enTypZdarzenia.WartoscZmiennej, "KLASA", konfiguracja["KLASA"].ToString());
				if (instancja == null)
				{
					throw new Exception("Nie udało się załadować klasy: " + konfiguracja["KLASA"].ToString());
				}
				this.m_InterfejsKlas.Add(iWersjaKEDU, instancja);
			}
			interfejs = (IZrodloDanych)instancja;
			if (interfejs == null)
			{
				throw new Exception("Nie udało się pobrać interfejsu IZrodloDanych.");
			}
			this.m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "PobierzInterfejsKlasy");
			return interfejs;
		}

		/// <summary>
		/// Reads the ZRODLADANYCH table from the configured XML file, with DTDs prohibited and no
		/// resolver. Each row needs WERSJA, ASSEMBLY and KLASA columns, and a later row with the
		/// same WERSJA overwrites an earlier one.
		/// </summary>
		private void WczytajKonfiguracjeKlas()
		{
			this.m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "WczytajKonfiguracjeKlas");
			if (this.m_FabrykaKlas == null)
			{
				this.m_FabrykaKlas = new Dictionary<string, NameValueCollection>();
				string pathZrodlaDanych = System.IO.Path.Combine(Ustawienia.DANE, Ustawienia.ZrodlaDanych);
				this.m_log.Zapisz(enTypZdarzenia.WartoscZmiennej, "pathZrodlaDanych", pathZrodlaDanych);
				DataSet dsKonfiguracja = new DataSet();
				XmlReaderSettings ustawieniaXml = new XmlReaderSettings();
				ustawieniaXml.DtdProcessing = DtdProcessing.Prohibit;
				ustawieniaXml.XmlResolver = null;
				using (XmlReader reader = XmlReader.Create(pathZrodlaDanych, ustawieniaXml))
				{
					dsKonfiguracja.ReadXml(reader);
				}
				string nazwaTablicy = "ZRODLADANYCH";
				DataTable tablica = dsKonfiguracja.Tables[nazwaTablicy];
				if (tablica == null)
				{
					throw new Exception("Błędny plik konfiguracyjny. Brak tablicy - " + nazwaTablicy);
				}
				if (tablica.Rows.Count == 0)
				{
					throw new Exception("Błędny plik konfiguracyjny. Brak wpisów dla tablicy - " + nazwaTablicy);
				}
				foreach (DataRow wpis in tablica.Rows)
				{
					NameValueCollection konfiguracja = new NameValueCollection();
					konfiguracja["ASSEMBLY"] = wpis["ASSEMBLY"].ToString();
					konfiguracja["KLASA"] = wpis["KLASA"].ToString();
					this.FabrykaKlas[wpis["WERSJA"].ToString()] = konfiguracja;
				}
			}
			this.m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "WczytajKonfiguracjeKlas");
		}

		/// <summary>
		/// Reads only the first PARAM_WRF row. Most flags change only when their column exists and
		/// is not null; "1" means true and any other value false. The int cast for
		/// PUBDB_DAJDANEZKONT requires the stored value to be an int.
		/// </summary>
		public void PrzepiszParametrySterujaceWRF()
		{
			DataRow rowParam = this.PobierzDane("SELECT * FROM PARAM_WRF", false);
			if (rowParam != null)
			{
				DataColumnCollection kolumny = rowParam.Table.Columns;
				if (kolumny.Contains("WER_KONTEKSTOWA") && rowParam["WER_KONTEKSTOWA"] != DBNull.Value)
				{
					this.wer_kontekstowa = rowParam["WER_KONTEKSTOWA"].ToString() == "1";
				}
				if (kolumny.Contains("IDENTYFIKACJA") && rowParam["IDENTYFIKACJA"] != DBNull.Value)
				{
					this.bIdentyfikuj = rowParam["IDENTYFIKACJA"].ToString() == "1";
				}
				if (kolumny.Contains("POTWIERDZPESEL") && rowParam["POTWIERDZPESEL"] != DBNull.Value)
				{
					this.bPotwierdzPESEL = rowParam["POTWIERDZPESEL"].ToString() == "1";
				}
				if (kolumny.Contains("PUBDB_DAJDANEZKONT") && rowParam["PUBDB_DAJDANEZKONT"] != DBNull.Value)
				{
					this.PUBDBDajDaneZKont = (int)rowParam["PUBDB_DAJDANEZKONT"];
				}
				if (kolumny.Contains("WER_DOKUMENTU") && rowParam["WER_DOKUMENTU"] != DBNull.Value)
				{
					this.wer_dokumentu = rowParam["WER_DOKUMENTU"].ToString() == "1";
				}
				if (kolumny.Contains("WER_BLOKU") && rowParam["WER_BLOKU"] != DBNull.Value)
				{
					this.wer_bloku = rowParam["WER_BLOKU"].ToString() == "1";
				}
				// Unlike the flags above, these last columns have no null check. A null gives "",
				// so ConnectionString becomes empty, WERYFIKUJWSZYSTKO becomes false and the ids
				// become 0. Text such as "12a" also parses to 0.
				if (kolumny.Contains("CONNECTIONSTRING"))
				{
					this.ConnectionString = rowParam["CONNECTIONSTRING"].ToString();
				}
				if (kolumny.Contains("WERYFIKUJWSZYSTKO"))
				{
					this.m_bWeryfikujWszystko = rowParam["WERYFIKUJWSZYSTKO"].ToString() == "1";
				}
				if (kolumny.Contains("ID_PLATNIK"))
				{
					int idPlatnik;
					int.TryParse(rowParam["ID_PLATNIK"].ToString(), out idPlatnik);
					this.IdPlatnik = idPlatnik;
				}
				if (kolumny.Contains("IdProgram"))
				{
					int idProgram;
					int.TryParse(rowParam["IdProgram"].ToString(), out idProgram);
					this.IdProgram = idProgram;
				}
			}

			// The payer size stays -1 when PLATNIK_DRAMERO has no row or has no LICZBA_UBEZP column. A
			// value that cannot be parsed gives 0.
			this.m_WielkoscPlatnika = -1;
			DataRow rowDane = this.PobierzDane("SELECT * FROM PLATNIK_DRAMERO", false);
			if (rowDane != null && rowDane.Table.Columns.Contains("LICZBA_UBEZP"))
			{
				int liczbaUbezpieczonych;
				int.TryParse(rowDane["LICZBA_UBEZP"].ToString(), out liczbaUbezpieczonych);
				this.m_WielkoscPlatnika = liczbaUbezpieczonych;
			}

			// The KEDU row provides the application symbol and version. Either value stays
			// unchanged when its column is missing.
			rowDane = this.PobierzDane("KEDU", false);
			if (rowDane != null)
			{
				if (rowDane.Table.Columns.Contains("SYMBOL"))
				{
					this.m_SymbolAplikacji = rowDane["SYMBOL"].ToString();
				}
				if (rowDane.Table.Columns.Contains("WERSJA"))
				{
					this.m_WersjaAplikacji = rowDane["WERSJA"].ToString();
				}
			}

			// The flag is reset first so a value from an earlier run does not persist. Every
			// DSET_PARAM row is read until null, and the last WyliczTylkoDra row wins.
			this.m_bWyliczTylkoDra = false;
			DataRow rowDsetParam;
			while ((rowDsetParam = this.PobierzDane("SELECT * FROM DSET_PARAM", false)) != null)
			{
				string nazwa = rowDsetParam["NAZWA"].ToString();
				string wartosc = rowDsetParam["WARTOSC"].ToString();
				if (nazwa == "WyliczTylkoDra")
				{
					this.m_bWyliczTylkoDra = wartosc == "1";
				}
			}

			this.bBezAktualizacjiKartotekA1 = false;
			// The A1 database is asked only outside the server version, and only when a connection
			// string and a positive payer id are both set. A null ConnectionString counts as not set.
			if (!Ustawienia.WersjaSerwerowa && this.ConnectionString != null && this.ConnectionString.Trim().Length > 0 && this.IdPlatnik > 0)
			{
				DaneZBazyA1 daneA1 = new DaneZBazyA1();
				// The flag becomes true when at least one PARAMETRY_PRZEKAZU row for this payer
				// has NAZWA 'ZakresWektora' and WARTOSC '6'. No such row leaves it false.
				DataSet dsWynik = daneA1.PobierzDaneZBazy(this.ConnectionString, "SELECT TOP 1 WARTOSC FROM PARAMETRY_PRZEKAZU WHERE NAZWA = 'ZakresWektora' AND WARTOSC = '6' AND ID_PLATNIK=" + this.IdPlatnik);
				if (dsWynik.Tables.Count > 0 && dsWynik.Tables[0].Rows.Count > 0)
				{
					this.bBezAktualizacjiKartotekA1 = true;
				}
			}
			this.m_log.debug("bBezAktualizacjiKartotekA1: {0}", this.bBezAktualizacjiKartotekA1);
		}
	}
}
