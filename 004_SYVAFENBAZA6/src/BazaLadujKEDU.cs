/*
 * Loads one parsed KEDU file into the in-memory tables of m_BazaBufory and then writes them out
 * with ZapiszBufory. Laduj reads the file header into a KEDU row and reads each document with its
 * blocks and its error footer. When the file's version is older than AktualnaWersja, it sends the
 * rows through a chain of conversion methods. It adds each repeated block and each document to a
 * running checksum. After that it identifies payers and insured persons through LadujDataSet and
 * saves the buffers. The methods share m_IdBloku, m_AtrIdDokumentu, m_IdDokumentu and
 * m_bKonwertujDokumenty, which Laduj resets or sets before the conversion methods read them.
 */
using System;
using System.Collections.Generic;
using SYVAFEN.BAZA;
using SYVAFEN.WYLICZCRC;
using SYVAFEN.LICZNIKI;
using SYVAFEN.PARSER;
using SYVAFEN.BAZAINFO;
using SYVAFEN.LOGOWANIE;
using System.Xml.Schema;
using SYVAFEN.XMLINFO;
using System.Data;
using SYVAFEN.KONWDOK;
using System.Data.Common;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.BAZA6
{
    /// <summary>
    /// Holds state for one load at a time. Laduj clears the buffer tables, the checksum and both
    /// dictionaries at its start, but it never resets m_IdDokumentu, so the numbers it hands out
    /// keep rising across loads made by the same instance.
    /// </summary>
    public class BazaLadujKEDU : IZapisDoBazy
    {
        /// <summary>
        /// Holds the DataSet of buffer tables that every step writes to. It is created in Inicjuj,
        /// and the Connection property reads and writes through it.
        /// </summary>
        BazaBufory m_BazaBufory;
        /// <summary>
        /// Identyfikator obiektu do obsługi identyfikacji płatników i ubezpieczonych
        /// </summary>
        LadujDataSet m_ladujDataSet;
        /// <summary>
        /// Created the first time it is read. Laduj copies the connection, the flags and GUIDKEDU
        /// into it before identification, so a value set here from outside is overwritten by the
        /// next load.
        /// </summary>
        public LadujDataSet LadujDataSet
        {
            get
            {
                if (m_ladujDataSet == null)
                {
                    m_ladujDataSet = new LadujDataSet();
                }
                return m_ladujDataSet;
            }
            set
            {
                m_ladujDataSet = value;
            }
        }

        /// <summary>
        /// Supplies ID_DOKUMENTU for converted documents that arrive without one. It starts at 0
        /// and is post-incremented, so the first document filled in gets 0, the next gets 1, and so
        /// on.
        /// </summary>
        int m_IdDokumentu;

        /// <summary>
        /// konwertowanie dokumentów. Zgodność wsteczna z poprzednimi wersjami
        /// </summary>
        KonwersjaDokumentow m_KonwersjaDokumentow;
        /// <summary>
        /// Created on first use and shared by every conversion method below.
        /// </summary>
        public KonwersjaDokumentow KonwersjaDokumentow
        {
            get
            {
                if (m_KonwersjaDokumentow == null)
                {
                    m_KonwersjaDokumentow = new KonwersjaDokumentow();
                }
                return m_KonwersjaDokumentow;
            }

            set
            {
                m_KonwersjaDokumentow = value;
            }
        }


        /// <summary>
        /// Names the buffer that receives the fields of an error block in ZapiszBlad.
        /// </summary>
        const string BLAD = "BLAD";

        /// <summary>
        /// Names the buffer that receives the fields of each location nested inside an error block.
        /// </summary>
        const string MIEJSCE = "MIEJSCE";



        /// <summary>
        /// Laduj stores this flag in the IDENTYFIKACJA parameter as "1" or "0", and the flag alone
        /// decides whether the identification phase runs.
        /// </summary>
        bool m_bIdentyfikuj = true;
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

        /// <summary>
        /// służy do potwierdzania ze znanmi PESELami dostarczonymi w KEDU
        /// do bazy SSO
        /// </summary>
        bool m_bPotwierdzPESEL = true;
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

        /// <summary>
        /// Laduj overwrites this flag on every call from the version comparison, so a value set
        /// before Laduj has no effect. Every conversion method returns its input row unchanged
        /// while the flag is false.
        /// </summary>
        bool m_bKonwertujDokumenty;

        public bool bKonwertujDokumenty
        {
            get
            {
                return m_bKonwertujDokumenty;
            }
            set
            {
                m_bKonwertujDokumenty = value;
            }
        }

        /// <summary>
        /// When false, ZapiszBlad drops the error blocks of a document footer. The footer is still
        /// parsed, so the parser stays in step.
        /// </summary>
        bool m_bZapisujBledy = true;

        public bool bZapisujBledy
        {
            get
            {
                return m_bZapisujBledy;
            }
            set
            {
                m_bZapisujBledy = value;
            }
        }

        /// <summary>
        /// Passes the connection through to m_BazaBufory, which exists from the constructor on.
        /// Laduj later hands the same connection to LadujDataSet.
        /// </summary>
        public DbConnection Connection
        {
            get
            {
                return m_BazaBufory.Connection;
            }
            set
            {
                m_BazaBufory.Connection = value;
            }
        }


        /// <summary>
        /// Sums the checksum over the repeated blocks and documents of one file. It is cleared at
        /// the start of each Laduj, and its total goes into SKROT.
        /// </summary>
        CRC m_CRC = new CRC();
        Liczniki m_Liczniki = new Liczniki();
        LOG m_log = new LOG(typeof(BazaLadujKEDU));
        /// <summary>
        /// Read only for AktualnaWersja, which decides whether the file needs conversion.
        /// </summary>
        SchematyXML m_XmlInfo = new SchematyXML();
        /// <summary>
        /// Looks up schema elements by the key that CzyBlokWielokrotny builds, to learn how many
        /// times a block may occur.
        /// </summary>
        SchematyXML schematKEDU = new SchematyXML();

        /// <summary>
        /// Maps the table name of a repeated block to the ID_BLOKU expected next within the current
        /// document. It is cleared before the first document and after each document, so numbering
        /// restarts at 1 for every table in every document.
        /// </summary>
        Dictionary<string, int> m_IdBloku = new Dictionary<string, int>();

        /// <summary>
        /// Obsługuje IDDokumentu.
        /// </summary>
        /// <remarks>
        /// W poprzednich wersjach nie było unikalnosci dla IDDokumentu w ramach pliku KEDU. 
        /// Dla starszych wersji pliku KEDU tworzy unikalne i zgłasza błąd dla kolidujacych z istniejącymi.
        /// </remarks>
        Dictionary<string, Int16> m_AtrIdDokumentu = new Dictionary<string, Int16>();

        /// <summary>
        /// Builds the buffers at once, so Connection can be set right after construction.
        /// </summary>
        public BazaLadujKEDU()
        {
            Inicjuj();
        }

        void Inicjuj()
        {
            // Creates a fresh buffer holder and drops any block numbering left from before.
            m_BazaBufory = new BazaBufory("DRAMERO", null, null);
            m_IdBloku.Clear();
        }

        /// <summary>
        /// Parses the whole file first and then loads the result through the Parser overload.
        /// </summary>
        public Guid Laduj(string iNazwaPliku)
        {
            Parser parser = new Parser();
            parser.Parsuj(iNazwaPliku);
            return Laduj(parser);
        }
        /// <summary>
        /// Returns the GUIDKEDU of the new KEDU row. A gap in block numbering or a repeated
        /// document id throws XmlSchemaValidationException from inside the parsing try, so the exit
        /// is still logged but nothing is saved and no counter is raised.
        /// </summary>
        public Guid Laduj(Parser iParser)
        {
            m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "BazaLadujKEDU.ParsujemyKEDU");
            
            Guid guidKEDU;

            DataRow rowKEDU, rowParam;


            try
            {
                // Clearing both the DataSet and the table list keeps rows from an earlier load out
                // of this file's buffers.
                m_BazaBufory.DataSet.Tables.Clear();
                m_BazaBufory.Tablice.Clear();

                // The new KEDU row supplies GUIDKEDU, which keys the parameter row, the error rows
                // and every document of this file.
                rowKEDU = m_BazaBufory.NowyWpisKEDU();

                m_CRC.Clear();

                String klucz, wartosc;


                guidKEDU = (System.Guid)rowKEDU["GUIDKEDU"];
                m_log.debug("GuidKEDU: {0}", guidKEDU);

                // Creates one parameter row per file; later steps add PUBDB_DAJDANEZKONT to it.
                rowParam = m_BazaBufory.NowyWpisParamWRF(guidKEDU);
                m_BazaBufory.ZapiszPoleDoBufora(rowParam, "IDENTYFIKACJA", bIdentyfikuj ? "1" : "0");


                DaneDok dokument;
                DaneDok blokOlaczenia;
                DaneDok blad;

                DataRow rowDokument;
                DataRow rowBlok;
                Guid Guiddok;
                Int16 Atrybut;
                int idBloku;


                String klDokId;

                // Duplicate document ids are detected per file, so the set starts empty here.
                m_AtrIdDokumentu.Clear();

                // This is a string comparison, so a file at "4_2" sorts before any later version
                // and is converted. A file at AktualnaWersja or above is loaded as it is.
                if (iParser.WersjaKEDU.CompareTo(m_XmlInfo.AktualnaWersja) < 0)
                {
                    bKonwertujDokumenty = true;
                }
                else
                {
                    bKonwertujDokumenty = false;
                }

                // Each header attribute is copied only when the parser found it. The attribute
                // name doubles as the field name in the KEDU row.
                if (iParser.AtrybutyKEDU.TryGetValue(klucz = "producent", out wartosc)) m_BazaBufory.ZapiszPoleDoBufora(rowKEDU, klucz, wartosc);

                if (iParser.AtrybutyKEDU.TryGetValue(klucz = "symbol", out wartosc)) m_BazaBufory.ZapiszPoleDoBufora(rowKEDU, klucz, wartosc);
                if (iParser.AtrybutyKEDU.TryGetValue(klucz = "wersja", out wartosc)) m_BazaBufory.ZapiszPoleDoBufora(rowKEDU, klucz, wartosc);
                if (iParser.AtrybutyKEDU.TryGetValue(klucz = "data_utworzenia_KEDU", out wartosc)) m_BazaBufory.ZapiszPoleDoBufora(rowKEDU, klucz, wartosc);
                if (iParser.AtrybutyKEDU.TryGetValue(klucz = "WERSJA_SCHEMATU", out wartosc)) m_BazaBufory.ZapiszPoleDoBufora(rowKEDU, klucz, wartosc);
                if (iParser.AtrybutyKEDU.TryGetValue(klucz = "status_weryfikacji", out wartosc)) m_BazaBufory.ZapiszPoleDoBufora(rowKEDU, klucz, wartosc);
                if (iParser.AtrybutyKEDU.TryGetValue(klucz = "status_wyliczenia", out wartosc)) m_BazaBufory.ZapiszPoleDoBufora(rowKEDU, klucz, wartosc);

                // The version is stored both in the KEDU row and on the buffers, which read it
                // when building rows.
                m_BazaBufory.ZapiszPoleDoBufora(rowKEDU, "WERSJA_KEDU", iParser.WersjaKEDU);
                m_BazaBufory.WersjaKEDU = iParser.WersjaKEDU;

                // The do-while handles the document returned here before testing for null. Each
                // later document is tested at the foot of the loop.
                dokument = iParser.RozpocznijParsowanieDokumentu();

                m_IdBloku.Clear();

                DaneDok authdokument;

                do
                {
                    // GUIDDOKUMENT of this row links the document's repeated blocks and error rows
                    // to it.
                    rowDokument = m_BazaBufory.NowyWpis(dokument);
                    Guiddok = (System.Guid)rowDokument["GUIDDOKUMENT"];
                    m_BazaBufory.ZapiszPola(dokument, "", dokument.Atrybuty);

                    // ParsujBlok returns null when the current document has no more blocks.
                    while ((blokOlaczenia = iParser.ParsujBlok()) != null)
                    {
                        // A block with no name is skipped entirely: it is neither stored nor
                        // counted in the checksum.
                        if (blokOlaczenia.Nazwa != null)
                        {
                            // The block is kept in dokument.Bloki by name, so a later block of the
                            // same name replaces an earlier one there. Repeated blocks still get
                            // rows of their own.
                            dokument.Bloki[blokOlaczenia.Nazwa] = blokOlaczenia;

                            // Only blocks whose schema element has MaxOccurs above 1 get a row of
                            // their own. Every other block is written into the document only
                            // through ZapiszBlok.
                            if (CzyBlokWielokrotny(dokument.Nazwa, blokOlaczenia.Nazwa, iParser.WersjaKEDU))
                            {
                                rowBlok = m_BazaBufory.NowyWpis(dokument, blokOlaczenia, Guiddok);
                            }
                            else
                            {
                                rowBlok = null;
                            }

                            m_BazaBufory.ZapiszBlok(dokument, blokOlaczenia);
                            if (rowBlok != null)
                            {
                                // Each step runs when the file's version is below its threshold,
                                // so a "4_2" file passes through all three steps in order. The row
                                // each step returns replaces rowBlok for the next step and for the
                                // numbering check.
                                if (bKonwertujDokumenty)
                                {
                                    if (iParser.WersjaKEDU.CompareTo("4_3") < 0)
                                    {
                                        rowBlok = KonwersjaBlokowPowtarzalnych5_6(rowDokument, rowBlok);
                                    }
                                    if (iParser.WersjaKEDU.CompareTo("5_2") < 0)
                                    {
                                        rowBlok = KonwersjaBlokowPowtarzalnych8_9(rowDokument, rowBlok);
                                    }
                                    if (iParser.WersjaKEDU.CompareTo("5_4") < 0)
                                    {
                                        rowBlok = KonwersjaBlokowPowtarzalnychDoKEDU54(rowDokument, rowBlok,m_BazaBufory);
                                    }
                                }
                                // The first block seen for a table is expected to be 1. The table
                                // name of the converted row is used, so numbering is counted per
                                // target table.
                                if (!m_IdBloku.TryGetValue(rowBlok.Table.TableName, out idBloku))
                                {
                                    idBloku = 1;
                                }
                                // The values are compared as text. Blocks numbered 1, 2, 4 pass
                                // twice and then throw on 4, because 3 was expected; a value such
                                // as "01" also fails against 1.
                                if (rowBlok["ID_BLOKU"].ToString() != idBloku.ToString())
                                {
                                    throw new XmlSchemaValidationException("Stwierdzono nieciągłą numerację bloków powtarzanych.");
                                }

                                m_IdBloku[rowBlok.Table.TableName] = ++idBloku;
                                // Only repeated blocks that have rows add to the checksum here.
                                m_CRC.DodajCRCBloku(rowDokument, rowBlok);
                            }
                        }
                    }
                    // The DP footer holds the error blocks of the current document, and each one
                    // is stored against GUIDKEDU and this document.
                    if (iParser.RozpocznijParsowanieStopkiDP())
                    {
                        while ((blad = iParser.ParsujBlok()) != null)
                        {
                            ZapiszBlad(blad, guidKEDU, Guiddok);
                        }
                        iParser.ZakonczParsowanieStopkiDP();
                    }
                    iParser.ZakonczParsowanieDokumentu();


                    // Each document conversion runs when the version is below its threshold, in
                    // order. The "5_4" step may rename dokument.Nazwa to the table of the
                    // converted row.
                    if (bKonwertujDokumenty)
                    {
                        if (iParser.WersjaKEDU.CompareTo("4_3") < 0)
                        {
                            rowDokument = KonwersjaDokumentu5_6(rowDokument);
                        }
                        if (iParser.WersjaKEDU.CompareTo("5_0") < 0)
                        {
                            rowDokument = KonwersjaDokumentu6_7(rowDokument);
                        }
                        if (iParser.WersjaKEDU.CompareTo("5_1") < 0)
                        {
                            rowDokument = KonwersjaDokumentu7_8(rowDokument);
                        }
                        if (iParser.WersjaKEDU.CompareTo("5_3") < 0)
                        {
                            rowDokument = KonwersjaDokumentuDoKEDU5_3(rowDokument);
                        }
                        if (iParser.WersjaKEDU.CompareTo("5_4") < 0)
                        {
                            rowDokument = KonwersjaDokumentuDoKEDU5_4(rowDokument, dokument,m_BazaBufory);
                        }
                    }

                    // The checksum (SKROT) sums the document's blocks and its repeated blocks above.
                    m_CRC.DodajCRCBlokow(rowDokument);
                    // The document entry is created after conversion, so it sees any name that the
                    // "5_4" step set on dokument.
                    m_BazaBufory.NowyWpisDokument(dokument, guidKEDU, Guiddok);
                    // Clears the numbering so the next document's repeated blocks start again at
                    // 1.
                    m_IdBloku.Clear();

                    // The id is read from the row that exists after conversion. For example, a
                    // second document with id 7 in the same file throws, whatever its content.
                    // Only the presence of the key matters, not the stored 1.
                    klDokId = rowDokument["ID_DOKUMENTU"].ToString();
                    if (m_AtrIdDokumentu.TryGetValue(klDokId, out Atrybut))
                    {
                        throw new XmlSchemaValidationException("Stwierdzono brak unikalności identyfikatorów dokumentów.");
                    }
                    else
                    {
                        m_AtrIdDokumentu.Add(klDokId, 1);
                    }




                    // A null result ends the loop after the current document has been fully
                    // stored.
                    authdokument = iParser.RozpocznijParsowanieDokumentu();
                    dokument = authdokument;
                } while (authdokument != null);




                // The blocks of the KEDU footer are read only to move the parser past them; their
                // content is discarded.
                if (iParser.RozpocznijParsowanieStopkiKEDU())
                {
                    while ((blokOlaczenia = iParser.ParsujBlok()) != null)
                    {
                    }
                    iParser.ZakonczParsowanieStopkiKEDU();
                }

                // The checksum is written only after every document has been added to it.
                m_BazaBufory.ZapiszPoleDoBufora(rowKEDU, "SKROT", (long)m_CRC.Crc);



                // Checks id uniqueness again, this time over the whole buffer DataSet and not only
                // over the ids seen while parsing.
                LadujDataSet.SprawdzUnikalnoscIdDokumentu(m_BazaBufory.DataSet);


                // Pairing runs after all documents are loaded, because it matches rows across
                // documents.
                if (bKonwertujDokumenty)
                {
                    PodlaczRZAdoRCA(iParser.WersjaKEDU);
                }
            }
            finally
            {
                m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "BazaLadujKEDU.ParsujemyKEDU");
            }

            // Everything from here on runs outside the parsing try, so a failure in identification
            // or saving is not logged as an exit.
            m_log.ZapiszParametr("m_bIdentyfikuj", m_bIdentyfikuj);

            DataRow[] RowPlatnicy;
            String[] idplatnicy;
            DataRow[] WierszeZUbezpieczonymi;
            DataRow[] RowAdres;



            // These values are copied into LadujDataSet on every load, which keeps them in step
            // with this instance's settings.
            LadujDataSet.Connection = Connection;
            LadujDataSet.bIdentyfikuj = bIdentyfikuj;
            LadujDataSet.bPotwierdzPESEL = bPotwierdzPESEL;


            LadujDataSet.GuidKEDU = guidKEDU;

            LadujDataSet.bSciezkaAO4 = bSciezkaAO4;

            if (bIdentyfikuj)
            {
                m_log.Zapisz(enTypZdarzenia.WejscieDoMetody, "BazaLadujKEDU.Identyfikacja");
                try
                {
                    // Identyfikacja płatników i ubezpieczonych
                    RowPlatnicy = LadujDataSet.DajWierszeZDanymiPlatnikow(m_BazaBufory.DataSet);

                    // The first identified payer, or null when none is found, becomes the payer
                    // for identifying insured persons.
                    idplatnicy = LadujDataSet.IdentyfikujPlatnikow(RowPlatnicy);

                    String idplatnik = null;
                    if (idplatnicy.Length > 0)
                    {
                        idplatnik = idplatnicy[0];
                    }

                    WierszeZUbezpieczonymi = LadujDataSet.DajWierszeZDanymiUbezpieczonych(m_BazaBufory.DataSet);
                    LadujDataSet.IdentyfikujUbezpieczonych(idplatnik, WierszeZUbezpieczonymi, RowPlatnicy);
                }
                finally
                {
                    m_Liczniki.Stop(Liczniki.enLicznik.CzasIdentyfikacji, true);
                }

                Int32 bledyDDEpub = 0;

                // Account data is fetched only when at least one payer was identified. Its error
                // count is stored in the parameter row before the buffers are saved.
                if (idplatnicy != null && idplatnicy.Length > 0)
                {
                    LadujDataSet.DajWierszeZDokumentamiRozliczeniowymi(m_BazaBufory.DataSet);

                    LadujDataSet.bWeryfikacjaKontekstowa = true;

                    LadujDataSet.DajDanezKont(idplatnicy, WierszeZUbezpieczonymi, RowPlatnicy, out bledyDDEpub, null);
                    m_BazaBufory.ZapiszPoleDoBufora(rowParam, "PUBDB_DAJDANEZKONT", bledyDDEpub);
                }
                // Orders for documents from the queue are fetched only when the returned table has
                // at least one row.
                DataTable tablica = LadujDataSet.DajZamowieniaNaDokumentyZKolejki(m_BazaBufory.DataSet);
                if (tablica != null && tablica.Rows.Count > 0)
                {
                    LadujDataSet.PobierzDokumentyZKolejki(tablica, null);
                }
                m_log.Zapisz(enTypZdarzenia.WyjscieZMetody, "BazaLadujKEDU.Identyfikacja");
            }


            // The address rows are collected before saving and checked only after ZapiszBufory has
            // finished.
            RowAdres = LadujDataSet.DajWierszeZDanymiAdresowymi(m_BazaBufory.DataSet);

            // Stop sits in a finally block, so the timer is stopped even when saving throws.
            m_Liczniki.Start(Liczniki.enLicznik.CzasZapisuKEDUiDanychDoBazy, true);
            try
            {
                m_BazaBufory.ZapiszBufory();
            }
            finally
            {
                m_Liczniki.Stop(Liczniki.enLicznik.CzasZapisuKEDUiDanychDoBazy, true);
            }

            LadujDataSet.SprawdzDaneAdresowe(RowAdres);

            // This counter is raised only when the whole load, identification and save included,
            // has completed without an exception.
            m_Liczniki.Zwieksz(Liczniki.enLicznik.LiczbaZapisanychKEDUDoBazy, 1);

            return guidKEDU;
        }

        /// <summary>
        /// Applies only to converted files older than "5_4". Each ZUSRCA row marked KONW=1 is
        /// looked up among the unmarked ZUSRCA rows that have equal values in every I_ and II_
        /// column. On a match, the converted row's ZUSRCA_III blocks move to the first matching
        /// document, numbered after its highest ID_BLOKU, and the converted row is deleted.
        /// </summary>
        void PodlaczRZAdoRCA(String iWersjaKEDU)
        {
            if (iWersjaKEDU.CompareTo("5_4") >= 0)
            {
                return;
            }
            DataTable tablicaRZA, tablicaRCA, tablica_III;

            tablicaRZA = m_BazaBufory.PobierzTablice("ZUSRZA");
            if (tablicaRZA == null)
            {
                return;
            }

            tablicaRCA = m_BazaBufory.PobierzTablice("ZUSRCA");
            if (tablicaRCA == null)
            {
                return;
            }

            // With fewer than two ZUSRCA rows there is nothing to pair, so the method returns at
            // once.
            if (tablicaRCA.Rows.Count < 2)
            {
                return;
            }

            tablica_III = m_BazaBufory.PobierzTablice("ZUSRCA_III");
            if (tablica_III == null)
            {
                return;
            }
            if (tablica_III.Rows.Count == 0)
            {
                return;
            }


            // Filtering DefaultView limits the outer loop to converted rows; the filter is reset
            // at the end.
            tablicaRCA.DefaultView.RowFilter = "KONW=1";

            if (tablicaRCA.DefaultView.Count > 0)
            {
                String filtr;

                foreach (DataRowView rowView in tablicaRCA.DefaultView)
                {
                    // Builds a filter such as I_A='x' AND II_B IS NULL, with each apostrophe
                    // doubled, so the text a'b becomes 'a''b'.
                    filtr = "";
                    foreach (DataColumn kolumna in tablicaRCA.Columns)
                    {
                        String klucz = kolumna.ColumnName;
                        Object wartosc = rowView[klucz];
                        if (klucz.StartsWith("I_") || klucz.StartsWith("II_"))
                        {
                            if (filtr.Length > 0) filtr += " AND ";
                            if (wartosc == null || wartosc == DBNull.Value)
                            {
                                filtr += (klucz) + " IS NULL ";
                            }
                            else
                            {
                                filtr += (klucz) + "='" + wartosc.ToString().Replace("'", "''") + "' ";
                            }
                        }
                    }



                    // Using a separate view keeps the outer loop's DefaultView filter in place.
                    DataView dv_RZA = new DataView(tablicaRCA);
                    dv_RZA.RowFilter = "KONW IS NULL AND " + filtr;

                    if (dv_RZA.Count > 0)
                    {
                        tablica_III.DefaultView.RowFilter = "GUIDDOKUMENT = '" + dv_RZA[0]["GUIDDOKUMENT"].ToString() + "'";

                        // Rows whose ID_BLOKU does not parse as a number are ignored. If the
                        // target's blocks are numbered 1 and 2, the moved blocks become 3, 4 and
                        // so on.
                        Int32 bloki_III_MaxNrBloku = 0;

                        foreach (DataRowView rowView3 in tablica_III.DefaultView)
                        {
                            object oNrBloku = rowView3["ID_BLOKU"];
                            if (oNrBloku != null)
                            {
                                int bloki_III_NrBloku;
                                if (Int32.TryParse(oNrBloku.ToString(), out bloki_III_NrBloku))
                                bloki_III_MaxNrBloku = (bloki_III_MaxNrBloku > bloki_III_NrBloku) ? bloki_III_MaxNrBloku : bloki_III_NrBloku;
                            }
                        }

                        // The blocks of the current converted row are the ones moved.
                        tablica_III.DefaultView.RowFilter = "GUIDDOKUMENT = '" + rowView["GUIDDOKUMENT"].ToString() + "'";

                        if (tablica_III.DefaultView.Count > 0)
                        {
                            foreach (DataRowView rowViewIII in tablica_III.DefaultView)
                            {
                                // Renumbering comes before the reassignment, and the counter is
                                // shared, so the moved blocks follow on without clashing with the
                                // target's numbers.
                                rowViewIII["ID_BLOKU"] = ++bloki_III_MaxNrBloku; 
                                rowViewIII["GUIDDOKUMENT"] = dv_RZA[0]["GUIDDOKUMENT"];
                            }
                        }
                        // Deleting the converted row leaves its data only in the matched document
                        // and in the moved blocks.
                        rowView.Delete();//pomijaj przepisane wiersze
                    }
                }
            }
            // Clears the filter so that later readers of DefaultView see every row.
            tablicaRCA.DefaultView.RowFilter = "";
        }



        /// <summary>
        /// The schema key joins the three parts with underscores: version "5_3", document "D" and
        /// block "B" give "5_3_D_B". A block counts as repeated when its element allows more than
        /// one occurrence.
        /// </summary>
        bool CzyBlokWielokrotny(String iDokumentNazwa, String iBlokNazwa, String iWersjaKEDU)
        {
            XmlSchemaElement dane;

            dane = schematKEDU.PodajElementPola(iWersjaKEDU + "_" + iDokumentNazwa +
                    "_" + iBlokNazwa);

            // When no element is found, the parts of the key are logged before MaxOccurs is read.
            if (dane == null)
            {
                m_log.ZapiszParametr("iWersjaKEDU: " + iWersjaKEDU, null);
                m_log.ZapiszParametr("iDokumentNazwa: " + iDokumentNazwa, null);
                m_log.ZapiszParametr("iBlokNazwa: " + iBlokNazwa, null);
            }
            return dane.MaxOccurs > 1;

        }


        /// <summary>
        /// Creates one error row for the block and then one location row for each nested block.
        /// Each new row is created before its fields are written through the named buffer, so that
        /// order must stay.
        /// </summary>
        void ZapiszBlad(DaneDok blad, Guid iGuidKEDU, Guid GuidDok)
        {
            if (bZapisujBledy)
            {
                DataRow rowBlad = m_BazaBufory.NowyWpisBledu(iGuidKEDU, GuidDok);

                Guid GuidBladu = (Guid)rowBlad["GUIDBLAD"];

                m_BazaBufory.ZapiszPolaDoBufora(BLAD, blad.Pola);

                foreach (string Klucz in blad.Bloki.Keys)
                {
                    DaneDok Miejsce = blad.Bloki[Klucz];
                    m_BazaBufory.NowyWpisMiejscaBledu(GuidBladu);
                    m_BazaBufory.ZapiszPolaDoBufora(MIEJSCE, Miejsce.Pola);
                }
            }
        }

        /// <summary>
        /// Konwertowanie pojedyncczego bloku powtarzalnego z Dok DRAMERO 5 do DRAMERO 6
        /// </summary>
        /// <remarks>
        /// Przy konwersji trzeba będzie uwzględnić, że bloki powtarzalne będą przekazywane w połączeniu z kontekstem dokumentu.
        /// </remarks>
        DataRow KonwersjaBlokowPowtarzalnych5_6(DataRow iDok, DataRow iRowBlok)
        {

            if (!m_bKonwertujDokumenty)
            {
                return iRowBlok;
            }

            m_Liczniki.Start(Liczniki.enLicznik.CzasKonwersjiDokumentow, true);

            string[] podzieloneNazwyTablic;
            try
            {
                // Splitting "ZUSRCA_III" on "ZUS" and "_" gives "", "RCA" and "III", three parts,
                // so the block is converted. "ZUSRCA" gives only two parts and is returned
                // unchanged.
                podzieloneNazwyTablic = iRowBlok.Table.TableName.Split(new String[] { "ZUS", "_" }, StringSplitOptions.None);

                if (podzieloneNazwyTablic.Length < 3)
                {
                    return iRowBlok;
                }

                // The column is added as text, to match the text comparison of ID_BLOKU in Laduj.
                if (!iRowBlok.Table.Columns.Contains("ID_BLOKU"))
                {
                    iRowBlok.Table.Columns.Add("ID_BLOKU", typeof(String));
                }
                if (iRowBlok["ID_BLOKU"] == DBNull.Value)
                {
                    // A block without its own number takes the next number of its table.
                    iRowBlok["ID_BLOKU"] = m_IdBloku.ContainsKey(iRowBlok.Table.TableName) ? m_IdBloku[iRowBlok.Table.TableName] : 1;
                }

                // The new row is not added to the table unless the conversion succeeds, so a
                // failed conversion leaves the table unchanged.
                DataRow row_RCA = iRowBlok.Table.NewRow();

                if (KonwersjaDokumentow.KonwertujBlokPowtarzalny(iDok, iRowBlok, row_RCA))
                {
                    iRowBlok.Delete();
                    row_RCA.Table.Rows.Add(row_RCA);
                    return row_RCA;
                }
            }
            finally
            {
                // The timer is stopped on every exit, including the early returns.
                m_Liczniki.Stop(Liczniki.enLicznik.CzasKonwersjiDokumentow, true);
            }
            return iRowBlok;
        }

        /// <summary>
        /// Konwertowanie całego dokumentu z wiersza DRAMERO 5 do ZUSRCA 6
        /// </summary>
        DataRow KonwersjaDokumentu5_6(DataRow iRowDokument)
        {
            // Converts the document into a new row of the same table. On success the new row
            // replaces the input row; on failure the input row is kept.
            if (!m_bKonwertujDokumenty)
            {
                return iRowDokument;
            }

            DataRow row_RCA = iRowDokument.Table.NewRow();

            if (!iRowDokument.Table.Columns.Contains("ID_DOKUMENTU"))
            {
                iRowDokument.Table.Columns.Add("ID_DOKUMENTU", typeof(String));
            }
            // A missing id takes the next value of m_IdDokumentu, so the duplicate check in Laduj
            // has a value to compare.
            if (iRowDokument["ID_DOKUMENTU"] == DBNull.Value)
            {
                iRowDokument["ID_DOKUMENTU"] = m_IdDokumentu++;
            }
            
            if (KonwersjaDokumentow.KonwertujDok(iRowDokument, row_RCA))
            {
                iRowDokument.Delete();
                row_RCA.Table.Rows.Add(row_RCA);
                return row_RCA;
            }

            return iRowDokument;
        }


        /// <summary>
        /// Konwertowanie całego dokumentu z wiersza DRAMERO 6 do ZUSRCA 7 (kwota zadeklarowana)
        /// </summary>
        DataRow KonwersjaDokumentu6_7(DataRow iRowDokument)
        {
            // The target table's name is the input table's name with its last underscore part
            // dropped and the rest joined without separators, so "ZUSRCA_X" gives "ZUSRCA" and
            // "A_B_C" gives "AB".
            if (!m_bKonwertujDokumenty)
            {
                return iRowDokument;
            }

            String nazwaTabeliRCA = iRowDokument.Table.TableName;
            String[] nzwTabelPodzielonNaCzsci = nazwaTabeliRCA.Split('_');
            if (nzwTabelPodzielonNaCzsci.Length > 1)
            {
                nazwaTabeliRCA = "";
                for (int i = 0; i < nzwTabelPodzielonNaCzsci.Length - 1; i++)
                {
                    nazwaTabeliRCA = nazwaTabeliRCA + nzwTabelPodzielonNaCzsci[i];
                }
            }

            // The target row is created in the buffers before conversion and deleted again when
            // KonwertujDok6_7 rejects the document.
            DataRow row_RCA = m_BazaBufory.NowyWpis(nazwaTabeliRCA);

            if (!iRowDokument.Table.Columns.Contains("ID_DOKUMENTU"))
            {
                iRowDokument.Table.Columns.Add("ID_DOKUMENTU", typeof(String));
            }
            if (iRowDokument["ID_DOKUMENTU"] == DBNull.Value)
            {
                iRowDokument["ID_DOKUMENTU"] = m_IdDokumentu++;
            }

            if (KonwersjaDokumentow.KonwertujDok6_7(iRowDokument, row_RCA))
            {
                // The input row is deleted only after the converted row exists, so the document is
                // never left without a row.
                iRowDokument.Delete();
                return row_RCA;
            }
            else
            {
                row_RCA.Delete();
            }
            return iRowDokument;
        }

        /// <summary>
        /// Konwertowanie całego dokumentu z wiersza DRAMERO 7 do ZUSRCA 8 (niepełnosprawność)
        /// </summary>
        DataRow KonwersjaDokumentu7_8(DataRow iRowDokument)
        {
            // Follows the same steps as KonwersjaDokumentu6_7, but calls KonwertujDok7_8.
            if (!m_bKonwertujDokumenty)
            {
                return iRowDokument;
            }

            String nazwaTabeliRCA = iRowDokument.Table.TableName;
            String[] nzwTabelPodzielonNaCzsci = nazwaTabeliRCA.Split('_');
            if (nzwTabelPodzielonNaCzsci.Length > 1)
            {
                nazwaTabeliRCA = "";
                for (int i = 0; i < nzwTabelPodzielonNaCzsci.Length - 1; i++)
                {
                    nazwaTabeliRCA = nazwaTabeliRCA + nzwTabelPodzielonNaCzsci[i];
                }
            }

            DataRow row_RCA = m_BazaBufory.NowyWpis(nazwaTabeliRCA);

            if (!iRowDokument.Table.Columns.Contains("ID_DOKUMENTU"))
            {
                iRowDokument.Table.Columns.Add("ID_DOKUMENTU", typeof(String));
            }
            if (iRowDokument["ID_DOKUMENTU"] == DBNull.Value)
            {
                iRowDokument["ID_DOKUMENTU"] = m_IdDokumentu++;
            }


            if (KonwersjaDokumentow.KonwertujDok7_8(iRowDokument, row_RCA))
            {
                iRowDokument.Delete();
                return row_RCA;
            }
            else
            {
                row_RCA.Delete();
            }
            return iRowDokument;
        }


        /// <summary>
        /// Follows the same steps as KonwersjaBlokowPowtarzalnych5_6, but calls
        /// KonwertujBlokPowtarzalny8_9.
        /// </summary>
        DataRow KonwersjaBlokowPowtarzalnych8_9(DataRow iDok, DataRow iRowBlok)  // KONW DRAMERO 9
        {
            if (!m_bKonwertujDokumenty)
            {
                return iRowBlok;
            }

            m_Liczniki.Start(Liczniki.enLicznik.CzasKonwersjiDokumentow, true);

            string[] podzieloneNazwyTablic;
            try
            {
                podzieloneNazwyTablic = iRowBlok.Table.TableName.Split(new String[] { "ZUS", "_" }, StringSplitOptions.None);

                if (podzieloneNazwyTablic.Length < 3)
                {
                    return iRowBlok;
                }

                if (!iRowBlok.Table.Columns.Contains("ID_BLOKU"))
                {
                    iRowBlok.Table.Columns.Add("ID_BLOKU", typeof(String));
                }
                if (iRowBlok["ID_BLOKU"] == DBNull.Value)
                {
                    iRowBlok["ID_BLOKU"] = m_IdBloku.ContainsKey(iRowBlok.Table.TableName) ? m_IdBloku[iRowBlok.Table.TableName] : 1;
                }

                DataRow row_RZA = iRowBlok.Table.NewRow();

                if (KonwersjaDokumentow.KonwertujBlokPowtarzalny8_9(iDok, iRowBlok, row_RZA))
                {
                    iRowBlok.Delete();
                    row_RZA.Table.Rows.Add(row_RZA);
                    return row_RZA;
                }
            }
            finally
            {
                m_Liczniki.Stop(Liczniki.enLicznik.CzasKonwersjiDokumentow, true);
            }
            return iRowBlok;
        }


        /// <summary>
        /// Writes a value into the row. A missing column is added only when the value is neither
        /// null nor DBNull, and it takes the value's runtime type; otherwise nothing is written.
        /// </summary>
        void UstawPoleWRow(DataRow i_rowPlatnika, String i_NazwaPola, object i_Wartosc)
        {
            DataColumn column = null;
            if (i_rowPlatnika.Table.Columns.Contains(i_NazwaPola))
            {
                column = i_rowPlatnika.Table.Columns[i_NazwaPola];
            }
            else
                if (i_Wartosc != null && i_Wartosc != System.DBNull.Value)
            {
                column = i_rowPlatnika.Table.Columns.Add(i_NazwaPola, i_Wartosc.GetType());
            }
            if (column != null)
            {
                i_rowPlatnika[column] = i_Wartosc;
            }
        }


        /// <summary>
        /// Jeżeli obsługujemy drugi nurt KEDU
        /// </summary>
        Boolean m_bSciezkaAO4 = false;

        /// <summary>
        /// Laduj copies this flag into LadujDataSet before identification.
        /// </summary>
        public Boolean bSciezkaAO4
        {
            set { m_bSciezkaAO4 = value; }
            get { return m_bSciezkaAO4; }
        }
        /// <summary>
        /// Follows the same steps as KonwersjaDokumentu6_7, but calls KonwertujDokDoKEDU53.
        /// </summary>
        DataRow KonwersjaDokumentuDoKEDU5_3(DataRow iRowDokument)
        {
            if (!m_bKonwertujDokumenty)
            {
                return iRowDokument;
            }

            String nazwaTabeliRCA = iRowDokument.Table.TableName;
            String[] nzwTabelPodzielonNaCzsci = nazwaTabeliRCA.Split('_');
            if (nzwTabelPodzielonNaCzsci.Length > 1)
            {
                nazwaTabeliRCA = "";
                for (int i = 0; i < nzwTabelPodzielonNaCzsci.Length - 1; i++)
                {
                    nazwaTabeliRCA = nazwaTabeliRCA + nzwTabelPodzielonNaCzsci[i];
                }
            }

            DataRow row_RCA = m_BazaBufory.NowyWpis(nazwaTabeliRCA);

            if (!iRowDokument.Table.Columns.Contains("ID_DOKUMENTU"))
            {
                iRowDokument.Table.Columns.Add("ID_DOKUMENTU", typeof(String));
            }
            if (iRowDokument["ID_DOKUMENTU"] == DBNull.Value)
            {
                iRowDokument["ID_DOKUMENTU"] = m_IdDokumentu++;
            }

            if (KonwersjaDokumentow.KonwertujDokDoKEDU53(iRowDokument, row_RCA))
            {
                iRowDokument.Delete();
                return row_RCA;
            }
            else
            {
                row_RCA.Delete();
            }
            return iRowDokument;
        }

        /// <summary>
        /// The m_BazaBufory parameter hides the field of the same name; Laduj passes the field
        /// itself.
        /// </summary>
        DataRow KonwersjaDokumentuDoKEDU5_4(DataRow iRowDokument, DaneDok dokument, BazaBufory m_BazaBufory)
        {
            if (!m_bKonwertujDokumenty)
            {
                return iRowDokument;
            }

            String nazwaTabeliRCA = iRowDokument.Table.TableName;
            String[] nzwTabelPodzielonNaCzsci = nazwaTabeliRCA.Split('_');
            if (nzwTabelPodzielonNaCzsci.Length > 1)
            {
                nazwaTabeliRCA = "";
                for (int i = 0; i < nzwTabelPodzielonNaCzsci.Length - 1; i++)
                {
                    nazwaTabeliRCA = nazwaTabeliRCA + nzwTabelPodzielonNaCzsci[i];
                }
            }

            DataRow row_RCA = m_BazaBufory.NowyWpis(nazwaTabeliRCA);

            if (!iRowDokument.Table.Columns.Contains("ID_DOKUMENTU"))
            {
                iRowDokument.Table.Columns.Add("ID_DOKUMENTU", typeof(String));
            }
            if (iRowDokument["ID_DOKUMENTU"] == DBNull.Value)
            {
                iRowDokument["ID_DOKUMENTU"] = m_IdDokumentu++;
            }

            // The ZUSRCA buffer is created before conversion. Because row_RCA is passed by ref,
            // the converter may replace it with a row from another table.
            m_BazaBufory.UtworzBufor("ZUSRCA");

            if (KonwersjaDokumentow.KonwertujDokDoKEDU54(iRowDokument, ref row_RCA))
            {
                iRowDokument.Delete();
                // Renaming the document to the converted row's table makes NowyWpisDokument in
                // Laduj record the new document kind.
                dokument.Nazwa = row_RCA.Table.TableName;
                return row_RCA;
            }
            else
            {
                row_RCA.Delete();
            }
            return iRowDokument;
        }

        /// <summary>
        /// The ZUSRCA_III buffer is created before the block is converted. rowDane is built from
        /// the block's table but is not added to it here. The converter gets it by ref, and on
        /// success whatever row it leaves there is returned.
        /// </summary>
        DataRow KonwersjaBlokowPowtarzalnychDoKEDU54(DataRow iDok, DataRow iRowBlok, BazaBufory m_BazaBufory)
        {
            if (!m_bKonwertujDokumenty)
            {
                return iRowBlok;
            }

            m_Liczniki.Start(Liczniki.enLicznik.CzasKonwersjiDokumentow, true);

            string[] podzieloneNazwyTablic;
            try
            {
                podzieloneNazwyTablic = iRowBlok.Table.TableName.Split(new String[] { "ZUS", "_" }, StringSplitOptions.None);

                if (podzieloneNazwyTablic.Length < 3)
                {
                    return iRowBlok;
                }

                if (!iRowBlok.Table.Columns.Contains("ID_BLOKU"))
                {
                    iRowBlok.Table.Columns.Add("ID_BLOKU", typeof(String));
                }
                if (iRowBlok["ID_BLOKU"] == DBNull.Value)
                {
                    iRowBlok["ID_BLOKU"] = m_IdBloku.ContainsKey(iRowBlok.Table.TableName) ? m_IdBloku[iRowBlok.Table.TableName] : 1;
                }

                DataRow rowDane = iRowBlok.Table.NewRow();

                m_BazaBufory.UtworzBufor("ZUSRCA_III");
                if (KonwersjaDokumentow.KonwertujBlokPowtarzalnyDoKEDU54(iDok, iRowBlok, ref rowDane))
                {
                    iRowBlok.Delete();
                    return rowDane;
                }
            }
            finally
            {
                m_Liczniki.Stop(Liczniki.enLicznik.CzasKonwersjiDokumentow, true);
            }
            return iRowBlok;
        }
    }
}
