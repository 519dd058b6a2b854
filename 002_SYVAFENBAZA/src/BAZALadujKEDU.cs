using System;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;      //FileVerionInfo
using System.Reflection;    //Do załadowania klasy zapisu do bazy.

using SYVAFEN.LOGOWANIE;
using SYVAFEN.LICZNIKI;
using SYVAFEN.PARSER;
using SYVAFEN.ZRODLODANYCH;
using SYVAFEN.BAZA.Properties;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.BAZA
{
    /// <summary>
    /// Controls the loading of KEDU entries into the database.
    /// </summary>
    public class BazaLadujKEDU
    {
        private LOG                                         m_log               = new LOG();
        private Liczniki                                    m_Liczniki          = new Liczniki();
        private Parser                                      m_Parser            = new Parser();

        private bool                                        m_bSciezkaAO4       = false;
        private IZapisDoBazy                                m_ZapisDoBazy;
        private bool                                        m_bIdentyfikuj      = true;
        /// <summary>
        /// Starts from the application setting when the instance is created, and can then be
        /// overridden for this instance.
        /// </summary>
        private bool                                        m_bZapisujBledy     = Settings.Default.bZapisujBledy;

        private DbConnection                                m_Connection;
        /// <summary>
        /// Dostęp do SCIEZKI/AO4 w procedurze <loadkedu>.
        /// </summary>
        public bool bSciezkaAO4 
        { 
            get { return m_bSciezkaAO4; }
            set { m_bSciezkaAO4 = value; }
        }

        /// <summary>
        /// Zmienna, która wykonuje zapis do bazy danych w konkretnej implementacji.
        /// </summary>
        public IZapisDoBazy ZapisDoBazy
        {
            get 
            { 
                // The writer is chosen from m_Parser.WersjaKEDU, so the first read must come after
                // Parsuj. A writer picked from the factory is picked again when a later document
                // on this instance has a different version.
                InicjujZapisDoBazy();
                return m_ZapisDoBazy; 
            }
            set { m_ZapisDoBazy = value; m_WersjaZapisuDoBazy = null; }
        }

        /// <summary>
        /// KEDU version for which the current writer was taken from the factory; null when the
        /// writer was set from outside.
        /// </summary>
        private String                                      m_WersjaZapisuDoBazy;

        /// <summary>
        /// Zapewnia załadowanie odpowiedniego zapisu do bazy w zależności o wersji KEDU.
        /// </summary>
        private void InicjujZapisDoBazy()
        {
            if ( m_ZapisDoBazy == null || ( m_WersjaZapisuDoBazy != null && m_WersjaZapisuDoBazy != m_Parser.WersjaKEDU ) )
            {
                m_ZapisDoBazy = PobierzInterfejsZapisuDoBazy( m_Parser.WersjaKEDU );
                m_WersjaZapisuDoBazy = m_Parser.WersjaKEDU;
            }
        }

        /// <summary>
        /// The connection to a database where entries from KEDU will be loaded.
        /// </summary>
        public DbConnection Connection
        {
            get { return m_Connection; }
            // The value is stored only when it differs from the current one. The writer gets it at
            // once only if it already exists; otherwise it gets it when it is created.
            set
            {
                // If the connection changed it should be propagated to the database writer.
                if( m_Connection != value )
                    OnConnectionChanged( value );
            }
        }

        /// <summary>
        /// In case the Connection has changed in this instance it should be propagated to other objects.
        /// </summary>
        /// <param name="i_NewConnection">New connection.</param>
        private void OnConnectionChanged( DbConnection i_NewConnection )
        {
            m_Connection = i_NewConnection;
            // Before the writer exists there is nothing to update, because
            // PobierzInterfejsZapisuDoBazy copies Connection into each writer it hands out.
            if( m_ZapisDoBazy != null )
                this.ZapisDoBazy.Connection = m_Connection;
        }

        /// <summary>
        /// Flaga oznaczająca czy chcemy dokonać identyfikacji rekordów obcych.
        /// </summary>
        public bool bIdentyfikuj { get { return m_bIdentyfikuj; } set { m_bIdentyfikuj = value; } }

        /// <summary>
        /// <para>Flaga oznaczająca czy w czasie przetwarzania paczek XML należy dokonać zapisu do tabeli WSTAWIANIE_BLEDYPARSOWANIA
        /// oraz WSTAWIANIE_NIEPOPRAWNE_POLA (True), czy nie (False).</para>
        /// 
        /// <para>(Pola bZapisujBledy występują w wielu klasach i w zależności od potrzeby każde z nich może mieć odmienną wartość.)</para>
        /// </summary>
        public bool bZapisujBledy
        {
            get { return m_bZapisujBledy; }
            set { m_bZapisujBledy = value; }
        }

        /// <summary>
        /// Creates an empty instance of <b>BazaLadujKEDU</b>.
        /// </summary>
        public BazaLadujKEDU()
        {
        }

        /// <summary>
        /// Creates an instance of <b>BazaLadujKEDU</b> using existing connection.
        /// </summary>
        /// <param name="iConnection">Connection to a database where entries from KEDU will be loaded.</param>
        public BazaLadujKEDU( DbConnection iConnection )
        {
            this.Connection     = iConnection;
        }

        /// <summary>
        /// Loads single KEDU entry file into the database.
        /// </summary>
        /// <param name="iNazwaPliku">Full path of KEDU entry.</param>
        public Guid                                         Laduj( String iNazwaPliku )
        {
            // Stopped in finally, so the counter also stops when parsing or loading throws.
            m_Liczniki.Start( Liczniki.enLicznik.CzasParsowaniaKEDUiZapisuDoBazy, true );

            try
            {
                m_Parser.Parsuj( iNazwaPliku );
                ZapisDoBazy.bZapisujBledy   = bZapisujBledy;
                // The setting is combined only for this call and the bIdentyfikuj field keeps its
                // value.
                ZapisDoBazy.bIdentyfikuj    = bIdentyfikuj && Settings.Default.bIdentyfikacjaWKEDU;
                ZapisDoBazy.Connection      = this.Connection;
                return ZapisDoBazy.Laduj( m_Parser );
            }
            finally
            {
                m_Liczniki.Stop( Liczniki.enLicznik.CzasParsowaniaKEDUiZapisuDoBazy, true );
            }
        }

        /// <summary>
        /// Loads single KEDU from given <b>Stream</b> into the database.
        /// </summary>
        /// <param name="iStreamKEDU"><b>Stream</b> containing entry data in KEDU format.</param>
        /// <returns><b>Guid</b> class instance that identifies uniquely the client in database.</returns>
        public Guid Laduj( Stream iStreamKEDU )
        {
            // Unlike the path overload, this changes the instance flag. Once the setting is False,
            // bIdentyfikuj stays False for every later call on this instance.
            bIdentyfikuj &= Settings.Default.bIdentyfikacjaWKEDU;
            m_log.debug( "bIdentyfikuj: {0}", bIdentyfikuj );

            m_log.debug( "KEDU wejscie: {0}", iStreamKEDU );
            m_Liczniki.Start( Liczniki.enLicznik.CzasParsowaniaKEDUiZapisuDoBazy, true );

            FileVersionInfo VersionInfo  = Narzedzia.WersjaProduktu( "WRF" );
            m_log.debug( "Wersja WRF: {0}", VersionInfo.ProductVersion );

            try
            {
                String OryginalKedu_Path        = null;
                // One start time serves both the archive name and the processing-time measurement.
                DateTime       DokumentData            = System.DateTime.Now;

                // Archiving errors are only logged, so loading goes on without the copy.
                try
                {
                    if ( Ustawienia.ZapisujPliki == "1" || Ustawienia.ZapisujPlikiPelne == "1")
                    {
                        // "GUID" and "IDENT" are placeholders, replaced after loading by the
                        // stored identifier and the processing time. The name is also built when
                        // only full snapshots are on, because it is the template for the snapshot
                        // file.
                        OryginalKedu_Path   = Path.Combine( Ustawienia.WEJSCIE, @"kedu.GUID." + DokumentData.ToString( "yyyMMdd.HHmmss.ffffff_IDENT_" ) + Process.GetCurrentProcess().Id.ToString() + "." + System.Threading.Thread.CurrentThread.ManagedThreadId + ".xml" );

                        if ( Ustawienia.ZapisujPliki == "1" )
                        {
                            m_log.Zapisz(enTypZdarzenia.Debug,  "BazaLadujKedu.Laduj.ZapisujPliki");
                            // The stream must be seekable. It is rewound so the copy starts at the
                            // beginning however far the caller has read.
                            iStreamKEDU.Position    = 0;

                            using (FileStream fs = File.Create(OryginalKedu_Path))
                            {
                                Narzedzia.StreamCopy(iStreamKEDU, fs);
                            }

                            m_log.Zapisz(enTypZdarzenia.WyjscieZMetody,  "BazaLadujKedu.Laduj.ZapisujPliki" );
                        }
                    }
                }
                catch ( Exception ex )
                {
                    m_log.ZapiszBlad( ex );
                }

                // Rewound again because the copy leaves the stream at its end.
                iStreamKEDU.Position        = 0;
                m_Parser.Parsuj( iStreamKEDU );
                // Parsing must come before this first ZapisDoBazy read, because the writer is
                // picked from the parsed version.
                ZapisDoBazy.bZapisujBledy   = bZapisujBledy;
                ZapisDoBazy.bIdentyfikuj    = bIdentyfikuj;
                ZapisDoBazy.Connection      = this.Connection;
                // Only the stream overload passes the AO4 flag to the writer.
                ZapisDoBazy.bSciezkaAO4     = m_bSciezkaAO4;

                // Load errors propagate to the caller. Only the archiving steps around this call
                // are swallowed.
                Guid GUID                   = ZapisDoBazy.Laduj( m_Parser );

                try
                {
                    if ( Ustawienia.ZapisujPliki == "1" || Ustawienia.ZapisujPlikiPelne == "1" )
                    {
                        DateTime Zarchiwizuj    = System.DateTime.Now;
                        TimeSpan CzasPrzetwarzania  = Zarchiwizuj - DokumentData;

                        if ( Ustawienia.ZapisujPliki == "1" )
                        {
                            String OryginalKedu_ZmienionaNazwa   = OryginalKedu_Path.Replace( "GUID", GUID.ToString() );

                            OryginalKedu_ZmienionaNazwa          = OryginalKedu_ZmienionaNazwa.Replace( "IDENT", CzasPrzetwarzania.Hours.ToString() + "." + CzasPrzetwarzania.Minutes.ToString() + "." + CzasPrzetwarzania.Seconds.ToString() + "." + CzasPrzetwarzania.Milliseconds.ToString() );

                            // When the earlier copy was not written, this throws and is only
                            // logged.
                            File.Move( OryginalKedu_Path, OryginalKedu_ZmienionaNazwa );
                        }

                        if ( Ustawienia.ZapisujPlikiPelne == "1" )
                        {
                            m_log.Zapisz( enTypZdarzenia.Debug,  "BazaLadujKedu.Laduj.ZapisujPlikiPelne" );

                            // The data source is created once and reused, but it takes the current
                            // connection on every call.
                            if ( m_zrodlo == null )
                                m_zrodlo                    = new ZrodloDanych();
                            m_zrodlo.Connection             = m_Connection;
                            using ( DataSet DSetDane        = m_zrodlo.ZapiszCalaBazeDoDataSet() )
                            {
                                // Time is measured again after the snapshot, so the full file's
                                // name includes the snapshot time.
                                Zarchiwizuj                 = DateTime.Now;
                                CzasPrzetwarzania           = Zarchiwizuj - DokumentData;

                                // "kedu.GUID.<time>_IDENT_<pid>.<tid>.xml" becomes
                                // "dset.<identifier>.<time>_<duration>_<pid>.<tid>_FULL.xml".
                                String DSetDane_ZmienionaNazwa   = OryginalKedu_Path.Replace( "kedu.GUID", "dset." + GUID.ToString() );
                                DSetDane_ZmienionaNazwa     = DSetDane_ZmienionaNazwa.Replace( "IDENT", CzasPrzetwarzania.Hours.ToString() + "." + CzasPrzetwarzania.Minutes.ToString() + "." + CzasPrzetwarzania.Seconds.ToString() + "." + CzasPrzetwarzania.Milliseconds.ToString() );
                                DSetDane_ZmienionaNazwa             = DSetDane_ZmienionaNazwa.Replace( ".xml", "_FULL.xml" ); 

                                using ( MemoryStream msDSetDane = new MemoryStream() )
                                {
                                    // The schema is written so the snapshot can be read back with
                                    // its column types. The stream is rewound because WriteXml
                                    // leaves it at the end.
                                    DSetDane.WriteXml( msDSetDane, XmlWriteMode.WriteSchema );
                                    msDSetDane.Position = 0;

                                    using(FileStream fs = File.Create(DSetDane_ZmienionaNazwa))
                                    {
                                        Narzedzia.StreamCopy(msDSetDane, fs);
                                    }
                                }
                            }

                            m_log.Zapisz( enTypZdarzenia.WyjscieZMetody,  "BazaLadujKedu.Laduj.ZapisujPlikiPelne" );
                        }
                    }
                }
                catch ( Exception ex )
                {
                    m_log.ZapiszBlad( ex );
                }

                // The identifier is returned even when archiving failed.
                return GUID;
            }
            finally
            {
                m_Liczniki.Stop( Liczniki.enLicznik.CzasParsowaniaKEDUiZapisuDoBazy, true );
            }
        }

        /// <summary>
        /// Keyed by WERSJA, and each value holds ASSEMBLY and KLASA. When this is set beforehand,
        /// the configuration file is not read.
        /// </summary>
        private Dictionary<String, NameValueCollection>     m_FabrykaZapisowDoBazy;
        /// <summary>
        /// In key -> WERSJAKEDU 
        /// and value -> name of dll of parser and further.
        /// </summary>
        public Dictionary<String, NameValueCollection>      FabrykaZapisowDoBazy
        {
            get { return m_FabrykaZapisowDoBazy; }
            set { m_FabrykaZapisowDoBazy = value; }
        }

        /// <summary>
        /// Writer objects cached per KEDU version, so each configured class is instantiated once
        /// per instance.
        /// </summary>
        private Dictionary<String, Object>                  m_InterfejsZapisowDoBazy;
        private SYVAFEN.ZRODLODANYCH.ZrodloDanych m_zrodlo;

        /// <summary>
        /// Pobiera interfejs zgodny z wersją KEDU.
        /// </summary>
        /// <param name="iWersjaKEDU">Z którym ma być zgodny.</param>
        /// <returns>Zgodny interfejs do parsingu.</returns>
        private IZapisDoBazy PobierzInterfejsZapisuDoBazy( String iWersjaKEDU )
        {
            m_log.Zapisz( enTypZdarzenia.WartoscZmiennej, "PobierzInterfejsZapisuDoBazy", iWersjaKEDU );

            IZapisDoBazy ZapisDoBazyWersja   = null;
            Object       ZapisDoBazyObiekt;

            // Wczytaj konfigurację zapisów do bazy danych jeśli to konieczne.
            if ( m_InterfejsZapisowDoBazy == null )
            {
                // The configuration is read only on the first call.
                m_InterfejsZapisowDoBazy     = new Dictionary<String, Object>();
                WczytajKonfiguracjeZapisowDoBazy();
            }

            // Jeśli brak interfejsu - załaduj.
            if ( !m_InterfejsZapisowDoBazy.TryGetValue( iWersjaKEDU, out ZapisDoBazyObiekt ) )
            {
                // Throws KeyNotFoundException when the version has no entry in the configuration.
                NameValueCollection ZapisDoBazyWersjaKEDU    = m_FabrykaZapisowDoBazy[ iWersjaKEDU ];
                Assembly            AssemblyDLL              = Assembly.Load( ZapisDoBazyWersjaKEDU[ "ASSEMBLY" ] );

                m_log.Zapisz( enTypZdarzenia.WartoscZmiennej, "ASSEMBLY", ZapisDoBazyWersjaKEDU[ "ASSEMBLY" ].ToString() );

                if ( AssemblyDLL == null )
                    throw new Exception( "Nie udało się załadować assembly: " + ZapisDoBazyWersjaKEDU[ "ASSEMBLY" ].ToString() );

                // KLASA must be the full type name. CreateInstance returns null when the type is
                // not found in the assembly.
                ZapisDoBazyObiekt                        = AssemblyDLL.CreateInstance( ZapisDoBazyWersjaKEDU[ "KLASA" ] );

                m_log.Zapisz( enTypZdarzenia.WartoscZmiennej, "KLASA", ZapisDoBazyWersjaKEDU[ "KLASA" ].ToString() );

                if ( ZapisDoBazyObiekt == null )
                    throw new Exception( "Nie udało się załadować klasy zapisu do bazy: " + ZapisDoBazyWersjaKEDU[ "KLASA" ].ToString() );

                // Later calls for this version return this same object.
                m_InterfejsZapisowDoBazy.Add( iWersjaKEDU, ZapisDoBazyObiekt );
            }

            // Zwróć pożądany obiekt.
            ZapisDoBazyWersja     = (IZapisDoBazy)ZapisDoBazyObiekt;

            if ( ZapisDoBazyWersja == null )
                throw new Exception( "Nie udało się pobrać interfejsu IZapisDoBazy." );

            // Set on every call so a cached writer gets the current connection.
            ZapisDoBazyWersja.Connection = this.Connection;

            m_log.Zapisz( enTypZdarzenia.WyjscieZMetody, "PobierzInterfejsParsera" );

            return ZapisDoBazyWersja;
        }

        /// <summary>
        /// Wczytuje plik konfiguracyjny zapisów do bazy danych.
        /// </summary>
        private void WczytajKonfiguracjeZapisowDoBazy()
        {
            m_log.Zapisz( enTypZdarzenia.WejscieDoMetody, "WczytajKonfiguracjeZapisowDoBazy" );

            // The file is read only when no factory was supplied through FabrykaZapisowDoBazy.
            if ( m_FabrykaZapisowDoBazy == null )
            {
                m_FabrykaZapisowDoBazy          = new Dictionary<String, NameValueCollection>();
                String pathZapisyDoBazy         = Path.Combine( Ustawienia.DANE, Ustawienia.ZapisyDoBazy );

                m_log.Zapisz( enTypZdarzenia.WartoscZmiennej, "pathZapisyDoBazy", pathZapisyDoBazy );

                DataSet      DKonfiguracyjny    = new DataSet();
                // ReadXml infers the tables from the elements. Each ZAPISYDOBAZY entry needs
                // WERSJA, ASSEMBLY and KLASA, otherwise the column access below throws.
                DKonfiguracyjny.ReadXml( pathZapisyDoBazy );

                DataTable DTZapisyDoBazy        = DKonfiguracyjny.Tables[ "ZAPISYDOBAZY" ];

                if ( DTZapisyDoBazy == null )
                    throw new Exception( "Błędny plik konfiguracyjny parserów. Brak tablicy - ZAPISDOBAZY " );

                if ( DTZapisyDoBazy.Rows.Count == 0 )
                    throw new Exception( "Błędny plik konfiguracyjny parserów. Brak wpisów dla tablicy - ZAPISDOBAZY " );

                foreach ( DataRow zapisDoBazy in DTZapisyDoBazy.Rows )
                {
                    NameValueCollection ZapisDoBazy = new NameValueCollection();

                    ZapisDoBazy[ "ASSEMBLY" ]    = zapisDoBazy[ "ASSEMBLY" ].ToString();
                    ZapisDoBazy[ "KLASA" ]       = zapisDoBazy[ "KLASA" ].ToString();

                    // With duplicate WERSJA values the last row wins. An empty cell becomes an
                    // empty string.
                    m_FabrykaZapisowDoBazy[ zapisDoBazy[ "WERSJA" ].ToString() ]    = ZapisDoBazy;
                }
            }

            m_log.Zapisz( enTypZdarzenia.WyjscieZMetody, "WczytajKonfiguracjeZapisowDoBazy" );
        }
    }
}
