/*
 * Converts a filled document of one form version into a target document of another, both given as
 * COM objects. Each path copies the source's field values into two detached DataRows keyed by
 * field symbol (PapName), one for fields of non-repeating blocks and one for repeating-block
 * fields. It then hands them to a version-specific KonwersjaDokumentow method and writes the
 * resulting rows into the target's fields. Host-library documents get their symbols through a
 * fresh client document built by DajDokument and its PobierzPole, while client-library documents
 * carry their symbols directly. The interfaces of the two objects pick the path, and a pair that
 * matches none leaves the target untouched.
 */
using System;
using System.Linq;
using SYVAFEN.LOGOWANIE;
using SYVAFEN.KONWDOK;
using System.Data;
using Libwrf_Com = Dokumenty_Platnik;
using EKLSP_Client = SYVAFEN.KLIENT.WEBWRF;
using EKLSP12_Client = SYVAFEN.KLIENT.DrameroDeclarations;
using EKLSP9_Client = SYVAFEN.KLIENT.WEBWRF.DrameroFormsSet3;
using EKLSP8_Client = SYVAFEN.KLIENT.WEBWRF.DrameroFormsSet2;
using EKLSP7_Client = SYVAFEN.KLIENT.WEBWRF7;
using EKLSP10_Client = SYVAFEN.KLIENT.DrameroDeclarationsSetA;
using EKLSP11_Client = SYVAFEN.KLIENT.WEBWRF11;
using System.Runtime.InteropServices;




namespace SYVAFEN.KonwDokWrapper
{
    /// <summary>
    /// COM clients create this class and call it through IKonwDokWrapper, made its default COM
    /// interface. Besides the log it keeps no state, so each call builds its rows from scratch.
    /// </summary>
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IKonwDokWrapper))]
    [System.Runtime.InteropServices.GuidAttribute("AC201206-5732-4A28-9CB8-E58D7BC12CC1")]
    public class KonwDokWrapper : IKonwDokWrapper
    {
        /// <summary>
        /// Used by every Konwertuj call on this instance; Konwertuj7 never writes to it.
        /// </summary>
        LOG m_log = new LOG();


        #region IKonwDokWrapper Members

        /// <summary>
        /// Handles the host-library C-to-D pairs of DRA, RCA and RZA. Both objects are tested by
        /// their form-version interfaces and then used through IDokument, and the target is filled
        /// in place. A pair matching none of the three does nothing, yet its output is still
        /// logged.
        /// </summary>
        public void Konwertuj(object i_DokSrc, object i_DokDst)
        {

            // Inputs are logged before the try block, so a call that fails still leaves its inputs
            // in the log beside the error.
            m_log.ZapiszWejscie(new object[] { i_DokSrc, i_DokDst });
            try
            {

                DataRow rowDok, rowBlokPowtarzalny;
                // && binds tighter than ||, so each line is one source/target pair; a DRA source
                // with an RCA target, for example, matches none.
                if ((i_DokSrc is Libwrf_Com.IDokZUSDRA_C) && (i_DokDst is Libwrf_Com.IDokZUSDRA_D) || 
                    (i_DokSrc is Libwrf_Com.IDokZUSRCA_C) && (i_DokDst is Libwrf_Com.IDokZUSRCA_D) ||
                   (i_DokSrc is Libwrf_Com.IDokZUSRZA_C) && (i_DokDst is Libwrf_Com.IDokZUSRZA_D))
                {
                    Libwrf_Com.IDokument dokSrc = i_DokSrc as Libwrf_Com.IDokument;
                    // The out arguments are listed in the opposite order to the parameters, so
                    // after this call rowBlokPowtarzalny holds the document row and rowDok the
                    // repeating-block row.
                    PrzepiszPola_LibwrfCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    // The rows go back in the order Konwertuj expects: document row first,
                    // repeating-block row second.
                    Konwertuj(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    // From here the variable names match their contents again.
                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;

                    Libwrf_Com.IDokument dokDst = i_DokDst as Libwrf_Com.IDokument;
                    // Writes into the caller's target object; nothing is returned.
                    PrzepiszPola_DataRow2LibwrfCom(rowDok, rowBlokPowtarzalny, dokDst);

                }

            }
            catch (Exception ex)
            {
                m_log.ZapiszBlad(ex);

                // With an inner exception, a new exception carries both messages joined by CRLF,
                // e.g. "Outer" and "Inner" become "Outer\r\nInner", and keeps the inner exception
                // and the outer Source. Without one, the caught exception itself is thrown again.
                Exception finalex = ex;
                if (ex.InnerException != null)
                {
                    string message = ex.Message + "\r\n" + ex.InnerException.Message;
                    finalex = new Exception(message, ex.InnerException);
                    finalex.Source = ex.Source;
                }

                throw finalex;
            }

            // Reached only when no exception was thrown.
            m_log.ZapiszWyjscie(i_DokDst);
        }


         /// <summary>
         /// Handles the newer pairs. Every target is used as a client IDokument and filled by
         /// PrzepiszDataRow2Com. Client-library sources are read by PrzepiszCom2DataRow and
         /// host-library ones by PrzepiszPola_LibwrfCom2DataRow. Unlike Konwertuj, it logs nothing.
         /// </summary>
         public void Konwertuj7(object i_DokSrc, object i_DokDst)
         {

            try
            {

                // Each branch below assigns both rows before it uses them.
                DataRow rowDok, rowBlokPowtarzalny;

                // The ifs are separate rather than else-if, so every pair the two objects satisfy
                // runs in turn, in this order, each rewriting the same target. A pair matching
                // none returns without change.
                if ((i_DokSrc is EKLSP11_Client.IDrameroDocumentDra) && (i_DokDst is EKLSP12_Client.IDrameroDraDocument))
                {
                    EKLSP_Client.IDokument dokSrc = i_DokSrc as EKLSP_Client.IDokument;
                    // The out order is swapped here as in Konwertuj: rowBlokPowtarzalny now holds
                    // the document row and rowDok the repeating-block row.
                    PrzepiszCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    Konwertuj12(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;



                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);

                }



                // Same flow as the DRA branch above, for RCA.
                if ((i_DokSrc is EKLSP11_Client.IDrameroDocumentRca) && (i_DokDst is EKLSP12_Client.IDrameroRcaDocument))
                {
                    EKLSP_Client.IDokument dokSrc = i_DokSrc as EKLSP_Client.IDokument;
                    PrzepiszCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    Konwertuj12(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;



                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);


                }


                // Converted by Konwertuj11, like the two branches that follow; its target type is
                // the source type of the first branch.
                if ((i_DokSrc is EKLSP7_Client.IDrameroDraDocument) && (i_DokDst is EKLSP11_Client.IDrameroDocumentDra))
                {
                    EKLSP_Client.IDokument dokSrc = i_DokSrc as EKLSP_Client.IDokument;
                    PrzepiszCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    Konwertuj11(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;
                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);
                }



                if ((i_DokSrc is EKLSP9_Client.IDrameroRcaDocument) && (i_DokDst is EKLSP11_Client.IDrameroDocumentRca))
                {
                    EKLSP_Client.IDokument dokSrc = i_DokSrc as EKLSP_Client.IDokument;
                    PrzepiszCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    Konwertuj11(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;
                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);

                }

                // A Libwrf_Com RZA source is paired here with an RCA target, so field names are
                // matched by their PapName text across the two document types.
                if ((i_DokSrc is Libwrf_Com.IDokZUSRZA_D) && (i_DokDst is EKLSP11_Client.IDrameroDocumentRca))
                {
                    Libwrf_Com.IDokument dokSrc = i_DokSrc as Libwrf_Com.IDokument;
                    PrzepiszPola_LibwrfCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    Konwertuj11(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;
                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);

                }



                // && before ||: two pairs, ZUA and ZZA, share this branch.
                if ((i_DokSrc is Libwrf_Com.IDokZUSZUA_D) && (i_DokDst is EKLSP10_Client.IDrameroZuaDocumentE) ||
                    (i_DokSrc is Libwrf_Com.IDokZUSZZA_D) && (i_DokDst is EKLSP10_Client.IDrameroDocumentZza))
                {
                    Libwrf_Com.IDokument dokSrc = i_DokSrc as Libwrf_Com.IDokument;
                    PrzepiszPola_LibwrfCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    // Null is passed for the repeating-block row, so Konwertuj10 returns a null
                    // repeating row and only the document row carries values into the target.
                    Konwertuj10(rowBlokPowtarzalny, null, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;
                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);

                }


                // Both this DRA branch and the ZWUA one go through Konwertuj7, whose conversion
                // runs only when the source has no repeating-block row.
                if ((i_DokSrc is Libwrf_Com.IDokZUSDRA_D) && (i_DokDst is EKLSP7_Client.IDrameroDraDocument))
                {
                    Libwrf_Com.IDokument dokSrc = i_DokSrc as Libwrf_Com.IDokument;
                    PrzepiszPola_LibwrfCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    Konwertuj7(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;
                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);

                }



                if ((i_DokSrc is Libwrf_Com.IDokZUSZWUA_D) && (i_DokDst is EKLSP7_Client.IDrameroZwuaDocument))
                {
                    Libwrf_Com.IDokument dokSrc = i_DokSrc as Libwrf_Com.IDokument;
                    PrzepiszPola_LibwrfCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    Konwertuj7(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;
                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);

                }




                // Two pairs, both within the client library, converted by Konwertuj8.
                if ((i_DokSrc is EKLSP7_Client.IDrameroDraDocumentTwo) && (i_DokDst is EKLSP8_Client.IDrameroDraDocumentTwoUpdated) ||
                (i_DokSrc is EKLSP7_Client.IDrameroRcaDocumentTwo) && (i_DokDst is EKLSP8_Client.IDrameroRcaDocumentTwoUpdated))
                {
                    EKLSP_Client.IDokument dokSrc = i_DokSrc as EKLSP_Client.IDokument;
                    PrzepiszCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    Konwertuj8(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;
                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);

                }




                // The target type here is the source type of the RCA branch that uses Konwertuj11.
                if ((i_DokSrc is Libwrf_Com.IDokZUSRCA_D) && (i_DokDst is EKLSP9_Client.IDrameroRcaDocument))
                {
                    Libwrf_Com.IDokument dokSrc = i_DokSrc as Libwrf_Com.IDokument;
                    PrzepiszPola_LibwrfCom2DataRow(dokSrc, out rowBlokPowtarzalny, out rowDok);

                    DataRow rowDokXX, rowBlokPowtarzalnyXX;
                    EKLSP_Client.IDokument dokDst = i_DokDst as EKLSP_Client.IDokument;
                    Konwertuj9(rowBlokPowtarzalny, rowDok, out rowDokXX, out rowBlokPowtarzalnyXX);

                    rowDok = rowDokXX;
                    rowBlokPowtarzalny = rowBlokPowtarzalnyXX;
                    PrzepiszDataRow2Com(rowDok, rowBlokPowtarzalny, dokDst);

                }

            }
            catch (Exception ex)
            {
                

                // Same message merging as in Konwertuj, without logging the error.
                Exception finalex = ex;
                if (ex.InnerException != null)
                {
                    string message = ex.Message + "\r\n" + ex.InnerException.Message;
                    finalex = new Exception(message, ex.InnerException);
                    finalex.Source = ex.Source;
                }

                throw finalex;
            }

            

         }



        #endregion


        /// <summary>
        /// Reads every non-empty field of a host-library document into two detached rows. One holds
        /// fields of non-repeating blocks, and the other is shared by all repeating-block fields. A
        /// document type that DajDokument does not know throws before any field is read. Both rows
        /// stay null when the document yields no IPole item.
        /// </summary>
        private void PrzepiszPola_LibwrfCom2DataRow(Libwrf_Com.IDokument i_Dok, out DataRow o_rowDok, out DataRow o_rowBlokPowtarzalny)
        {
            o_rowDok = null;
            o_rowBlokPowtarzalny = null;

            EKLSP_Client.IDokument dokImpl = DajDokument(i_Dok);

            Libwrf_Com.IBlok blokDok;
            foreach (object pBlok in i_Dok.BlokiDokumentu)
            {
                // Items that are not IBlok, or below not IPole, are skipped without notice.
                if (pBlok is Libwrf_Com.IBlok)
                {
                    blokDok = pBlok as Libwrf_Com.IBlok;
                    int nrBlokuDok = blokDok.Nr;

                    Libwrf_Com.IPole poleDok;
                    foreach (object pPole in blokDok.Pola)
                    {


                        if (pPole is Libwrf_Com.IPole)
                        {
                            poleDok = pPole as Libwrf_Com.IPole;

                            string tablica, symbolPola;
                            // Maps block Nr, field number and segment to the client field; the out
                            // values give the column name and the row's table name.
                            EKLSP_Client.IPole poleImpl = DajSymbolPola(dokImpl, blokDok.DokNad, blokDok, poleDok, out tablica, out symbolPola);

                            // The document row's table takes the name of the first field read, so
                            // if that field sits in a repeating block the name carries the suffix,
                            // e.g. "Doc_R" instead of "Doc".
                            if (o_rowDok == null)
                            {
                                DataTable tableDok = new DataTable(tablica);
                                o_rowDok = tableDok.NewRow();
                            }

                            DataRow currow;
                            // Every repeating-block field, whatever its block, goes into this one
                            // row; a later field with the same symbol overwrites an earlier value.
                            if (poleImpl.Blok.Powtarzalny)
                            {
                                if (o_rowBlokPowtarzalny == null)
                                {
                                    DataTable tableBlokPowtarzalny = new DataTable(tablica);
                                    o_rowBlokPowtarzalny = tableBlokPowtarzalny.NewRow();
                                }
                                currow = o_rowBlokPowtarzalny;
                            }
                            else
                            {
                                currow = o_rowDok;
                            }

                           
                            // An empty field gets no column, which PobierzWartoscPola later
                            // reports as null.
                            if (!(poleDok.Pole.Pusty))
                            {
                                UstawWartoscPola(currow, symbolPola, poleDok.Pole.XML);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Same as the host-library reader, for a client-library source whose fields already carry
        /// their symbols, so no lookup document is built. Blocks and fields are walked in the order
        /// their Values collections give.
        /// </summary>
        private void PrzepiszCom2DataRow(EKLSP_Client.IDokument i_Dok, out DataRow o_rowDok, out DataRow o_rowBlokPowtarzalny)
        {
            o_rowDok = null;
            o_rowBlokPowtarzalny = null;

            
            string tablica, symbolPola;
            foreach (EKLSP_Client.IBlok blok in i_Dok.Bloki.Values)
            {

                // Recomputed for each block, but only used when a row is first created.
                tablica = i_Dok.NazwaDokumentu;
                if (blok.Powtarzalny)
                {
                    tablica = tablica + "_" + blok.Symbol;
                }

                foreach (EKLSP_Client.IPole pole in blok.PolaPap.Values)
                {
                    symbolPola = pole.PapName;

                    if (o_rowDok == null)
                    {
                        DataTable tableDok = new DataTable(tablica);
                        o_rowDok = tableDok.NewRow();


                    }


                    DataRow currow;
                    // Decided by the field's own block, read through pole.Blok, rather than by the
                    // loop's blok.
                    if (pole.Blok.Powtarzalny)
                    {
                        if (o_rowBlokPowtarzalny == null)
                        {
                            DataTable tableBlokPowtarzalny = new DataTable(tablica);
                            o_rowBlokPowtarzalny = tableBlokPowtarzalny.NewRow();
                        }
                        currow = o_rowBlokPowtarzalny;
                    }
                    else
                    {
                        currow = o_rowDok;
                    }

                    
                    if (!(pole.Pole.Pusty))
                    {
                        UstawWartoscPola(currow, symbolPola, pole.Pole.XML);
                    
                    }

                }
            }

        }

        /// <summary>
        /// Output rows start empty in new tables named like the source tables, so i_RowSrc must not
        /// be null. With a repeating-block row, only KonwertujBlokPowtarzalny runs, receiving both
        /// source rows, and o_RowDst stays without columns. Otherwise only KonwertujDok runs.
        /// </summary>
        private void Konwertuj(DataRow i_RowSrc, DataRow i_RowBlokPowtarzalnySrc, out DataRow o_RowDst, out DataRow o_RowBlokPowtarzalnyDst)
        {
            o_RowDst = new DataTable(i_RowSrc.Table.TableName).NewRow();

            if (i_RowBlokPowtarzalnySrc == null)
            {
                o_RowBlokPowtarzalnyDst = null;
            }
            else
            {
                o_RowBlokPowtarzalnyDst = new DataTable(i_RowBlokPowtarzalnySrc.Table.TableName).NewRow();


            }
            KonwersjaDokumentow konw = new KonwersjaDokumentow();
            if (i_RowBlokPowtarzalnySrc != null)
            {
                konw.KonwertujBlokPowtarzalny(i_RowSrc, i_RowBlokPowtarzalnySrc, o_RowBlokPowtarzalnyDst);
            }
            else
            {
                konw.KonwertujDok(i_RowSrc, o_RowDst); 
            }
           


            
        }




        /// <summary>
        /// Converts only a source without a repeating-block row. Otherwise both outputs stay new
        /// rows with no columns, and writing them back marks every target field empty.
        /// </summary>
        private void Konwertuj7(DataRow i_RowSrc, DataRow i_RowBlokPowtarzalnySrc, out DataRow o_RowDst, out DataRow o_RowBlokPowtarzalnyDst)
        {
            o_RowDst = new DataTable(i_RowSrc.Table.TableName).NewRow();

            if (i_RowBlokPowtarzalnySrc == null)
            {
                o_RowBlokPowtarzalnyDst = null;
            }
            else
            {
                o_RowBlokPowtarzalnyDst = new DataTable(i_RowBlokPowtarzalnySrc.Table.TableName).NewRow();
               
            }
            KonwersjaDokumentow konw = new KonwersjaDokumentow();

            if (i_RowBlokPowtarzalnySrc == null)
            {
                konw.KonwertujDok6_7(i_RowSrc, o_RowDst);
            }
        }




        /// <summary>
        /// Same rule as Konwertuj7, with KonwertujDok7_8.
        /// </summary>
        private void Konwertuj8(DataRow i_RowSrc, DataRow i_RowBlokPowtarzalnySrc, out DataRow o_RowDst, out DataRow o_RowBlokPowtarzalnyDst)
        {
            o_RowDst = new DataTable(i_RowSrc.Table.TableName).NewRow();

            if (i_RowBlokPowtarzalnySrc == null)
            {
                o_RowBlokPowtarzalnyDst = null;
            }
            else
            {
                o_RowBlokPowtarzalnyDst = new DataTable(i_RowBlokPowtarzalnySrc.Table.TableName).NewRow();

            }
            KonwersjaDokumentow konw = new KonwersjaDokumentow();

            if (i_RowBlokPowtarzalnySrc == null)
            {
                konw.KonwertujDok7_8(i_RowSrc, o_RowDst);
            }

        }



        /// <summary>
        /// Unlike Konwertuj, both parts convert: the repeating-block row first when present, then
        /// the document row in every case.
        /// </summary>
        private void Konwertuj9(DataRow i_RowSrc, DataRow i_RowBlokPowtarzalnySrc, out DataRow o_RowDst, out DataRow o_RowBlokPowtarzalnyDst)
        {
            o_RowDst = new DataTable(i_RowSrc.Table.TableName).NewRow();

            if (i_RowBlokPowtarzalnySrc == null)
            {
                o_RowBlokPowtarzalnyDst = null;
            }
            else
            {
                o_RowBlokPowtarzalnyDst = new DataTable(i_RowBlokPowtarzalnySrc.Table.TableName).NewRow();

            }
            KonwersjaDokumentow konw = new KonwersjaDokumentow();
            if (i_RowBlokPowtarzalnySrc != null)
            {
                konw.KonwertujBlokPowtarzalny8_9(i_RowSrc, i_RowBlokPowtarzalnySrc, o_RowBlokPowtarzalnyDst);
            }
            konw.KonwertujDok8_9(i_RowSrc, o_RowDst);


        }



        /// <summary>
        /// Only the document row is converted; a repeating-block output row, when created, is
        /// returned with no columns.
        /// </summary>
        private void Konwertuj10(DataRow i_RowSrc, DataRow i_RowBlokPowtarzalnySrc, out DataRow o_RowDst, out DataRow o_RowBlokPowtarzalnyDst)
        {
            o_RowDst = new DataTable(i_RowSrc.Table.TableName).NewRow();

            if (i_RowBlokPowtarzalnySrc == null)
            {
                o_RowBlokPowtarzalnyDst = null;
            }
            else
            {
                o_RowBlokPowtarzalnyDst = new DataTable(i_RowBlokPowtarzalnySrc.Table.TableName).NewRow();

            }
            KonwersjaDokumentow konw = new KonwersjaDokumentow();
            konw.KonwertujDokDoKEDU53(i_RowSrc, o_RowDst);
            
        }

        /// <summary>
        /// Same order as Konwertuj9. The KEDU54 methods take the outputs by ref, so they may hand
        /// back a different row than the one created here, and the caller receives that row.
        /// </summary>
        private void Konwertuj11(DataRow i_RowSrc, DataRow i_RowBlokPowtarzalnySrc, out DataRow o_RowDst, out DataRow o_RowBlokPowtarzalnyDst)
        {
            o_RowDst = new DataTable(i_RowSrc.Table.TableName).NewRow();

            if (i_RowBlokPowtarzalnySrc == null)
            {
                o_RowBlokPowtarzalnyDst = null;
            }
            else
            {
                o_RowBlokPowtarzalnyDst = new DataTable(i_RowBlokPowtarzalnySrc.Table.TableName).NewRow();

            }
            KonwersjaDokumentow konw = new KonwersjaDokumentow();
            if (i_RowBlokPowtarzalnySrc != null)
            {
                konw.KonwertujBlokPowtarzalnyDoKEDU54(i_RowSrc, i_RowBlokPowtarzalnySrc, ref o_RowBlokPowtarzalnyDst);
            }

            konw.KonwertujDokDoKEDU54(i_RowSrc, ref o_RowDst); 

        }



        /// <summary>
        /// Same order as Konwertuj9, with the KEDU55 methods.
        /// </summary>
        private void Konwertuj12(DataRow i_RowSrc, DataRow i_RowBlokPowtarzalnySrc, out DataRow o_RowDst, out DataRow o_RowBlokPowtarzalnyDst)
        {
            o_RowDst = new DataTable(i_RowSrc.Table.TableName).NewRow();

            if (i_RowBlokPowtarzalnySrc == null)
            {
                o_RowBlokPowtarzalnyDst = null;
            }
            else
            {
                o_RowBlokPowtarzalnyDst = new DataTable(i_RowBlokPowtarzalnySrc.Table.TableName).NewRow();

            }
            KonwersjaDokumentow konw = new KonwersjaDokumentow();
            if (i_RowBlokPowtarzalnySrc != null)
            {
                konw.KonwertujBlokPowtarzalnyDoKEDU55(i_RowSrc, i_RowBlokPowtarzalnySrc, o_RowBlokPowtarzalnyDst);
            }

            konw.KonwertujDokDoKEDU55(i_RowSrc, o_RowDst);

        }





        /// <summary>
        /// Sets every field of the client document from the row its block kind selects, by the
        /// field's PapName. A missing column gives null and marks the field empty. Any other value,
        /// including DBNull whose text is empty, is written as its ToString text to pole.XML. Row
        /// columns that match no target field are ignored.
        /// </summary>
        private void PrzepiszDataRow2Com(DataRow i_RowDok, DataRow i_RowBlokPowtarzalny, EKLSP_Client.IDokument i_Dok)
        {

            

            string tablica, symbolPola;
            foreach (EKLSP_Client.IBlok blok in i_Dok.Bloki.Values)
            {
                

                tablica = i_Dok.NazwaDokumentu;
                if (blok.Powtarzalny)
                {
                    tablica = tablica + "_" + blok.Symbol;
                }

                foreach (EKLSP_Client.IPole pole in blok.PolaPap.Values)
                {
                    symbolPola = pole.PapName;

                    
                    DataRow currow;
                    // A repeating-block field reads i_RowBlokPowtarzalny, so that row must exist
                    // whenever the target has such fields.
                    if (pole.Blok.Powtarzalny)
                    {
                        currow = i_RowBlokPowtarzalny;
                    }
                    else
                    {
                        currow = i_RowDok;
                    }

                    object rowVal = PobierzWartoscPola(currow, symbolPola);
                    if (rowVal != null)
                    {
                        pole.XML = rowVal.ToString();
                    }
                    else
                    {
                        pole.Pole.Pusty = true;
                    }

                }

            }

        }

        /// <summary>
        /// Mirror of the host-library reader for a host-library target, with the same symbol lookup
        /// through DajDokument. A missing value empties only repeating-block fields; a
        /// non-repeating field with no column keeps whatever value the target already had.
        /// </summary>
        private void PrzepiszPola_DataRow2LibwrfCom(DataRow i_RowDok, DataRow i_RowBlokPowtarzalny, Libwrf_Com.IDokument i_Dok)
        {
            EKLSP_Client.IDokument dokImpl = DajDokument(i_Dok);

            Libwrf_Com.IBlok blokDok;
            foreach (object pBlok in i_Dok.BlokiDokumentu)
            {
                if (pBlok is Libwrf_Com.IBlok)
                {
                    blokDok = pBlok as Libwrf_Com.IBlok;
                    int nrBlokuDok = blokDok.Nr;

                    Libwrf_Com.IPole poleDok;
                    foreach (object pPole in blokDok.Pola)
                    {


                        if (pPole is Libwrf_Com.IPole)
                        {
                            poleDok = pPole as Libwrf_Com.IPole;

                            string tablica, symbolPola;
                            EKLSP_Client.IPole poleImpl = DajSymbolPola(dokImpl, blokDok.DokNad, blokDok, poleDok, out tablica, out symbolPola);

                            
                            DataRow currow;
                            if (poleImpl.Blok.Powtarzalny)
                            {
                                currow = i_RowBlokPowtarzalny;
                            }
                            else
                            {
                                currow = i_RowDok;
                            }

                            object rowVal = PobierzWartoscPola(currow, symbolPola);
                            if (rowVal != null)
                            {
                                poleDok.Pole.XML = rowVal.ToString();
                            }
                            else 
                            {
                                if (poleImpl.Blok.Powtarzalny)
                                {
                                    poleDok.Pole.Pusty = true;
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Builds an empty client document matching the host form version, used only to look up
        /// field symbols. The checks run in this order and the first interface matched wins; any
        /// other type throws with its Typ in the message.
        /// </summary>
        private EKLSP_Client.IDokument DajDokument(Libwrf_Com.IDokument i_pDokument)
        {
            if (i_pDokument is Libwrf_Com.IDokZUSDRA_C)
            {
                return new EKLSP_Client.DokZUSDRA_C();
            }
            else if (i_pDokument is Libwrf_Com.IDokZUSRZA_C)
            {
                return new EKLSP_Client.DrameroReturnFormC();
            }
            else if (i_pDokument is Libwrf_Com.IDokZUSRCA_C)
            {
                return new EKLSP_Client.DrameroReceiptFormC();
            }
            else if (i_pDokument is Libwrf_Com.IDokZUSDRA_D)
            {
                return new EKLSP_Client.DokZUSDRA_D();
            }
            else if (i_pDokument is Libwrf_Com.IDokZUSRZA_D)
            {
                return new EKLSP_Client.DrameroFormRza();
            }
            else if (i_pDokument is Libwrf_Com.IDokZUSRCA_D)
            {
                return new EKLSP_Client.DrameroFormRca();
            }
            else if (i_pDokument is Libwrf_Com.IDokZUSZWUA_D)
            {
                return new EKLSP_Client.DrameroFormZwua();
            }
            else if (i_pDokument is Libwrf_Com.IDokZUSZUA_D)
            {
                return new EKLSP_Client.DrameroFormZua();
            }
            else if (i_pDokument is Libwrf_Com.IDokZUSZZA_D)
            {
                return new EKLSP_Client.DrameroFormZza();
            }
            



            throw new Exception("Konwersji został poddany nie obsługiwany typ dokumentu: " + i_pDokument.Typ);

        }

        /// <summary>
        /// Finds the client field by block, field and segment number and derives the column name
        /// (PapName) and the table name. For example, document "Doc" with a repeating block of
        /// symbol "R" gives "Doc_R". The numbers are cast to Int16; in an unchecked context a value
        /// above 32767 wraps, e.g. 32768 becomes -32768.
        /// </summary>
        private EKLSP_Client.IPole DajSymbolPola(EKLSP_Client.IDokument i_Dok, Libwrf_Com.IDokument i_pDokument, 
                                                                                Libwrf_Com.IBlok i_pBlok,
                                                                                Libwrf_Com.IPole i_pPole,
                                                                                out string o_tablica, out string o_symbolPola)
        {

            o_symbolPola = null;
            o_tablica = null;

            EKLSP_Client.IPole poleImpl = i_Dok.PobierzPole((Int16)i_pBlok.Nr, (Int16)i_pPole.NrPola, (Int16)i_pPole.NrSegmentu);
            o_symbolPola = poleImpl.PapName;
            o_tablica = poleImpl.Blok.Dokument.NazwaDokumentu;
            if (poleImpl.Blok.Powtarzalny)
            {
                o_tablica = o_tablica + "_" + poleImpl.Blok.Symbol;
            }

            return poleImpl;

        }






        /// <summary>
        /// Adds a string column on first use of a name, so each row's table grows only with the
        /// symbols actually set; setting the same name again replaces the value.
        /// </summary>
        private void UstawWartoscPola(DataRow iRow, string NazwaPola, object iWartosc)
        {
            if (!(iRow.Table.Columns.Contains(NazwaPola)))
            {
                iRow.Table.Columns.Add(NazwaPola, typeof (string));
            }

            iRow[NazwaPola] = iWartosc;
        }


        /// <summary>
        /// Returns null only for a missing column; a column that exists but was never set gives
        /// DBNull.Value, which callers treat as a value.
        /// </summary>
        private object PobierzWartoscPola(DataRow iRow, string iNazwaKolumny)
        {
            if (iRow.Table.Columns.Contains(iNazwaKolumny))
            {
                return iRow[iNazwaKolumny];
            }

            return null;
        }




    }
}
