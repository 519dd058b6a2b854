/*
 * Runs the SKROSNA rule occurrences that DaneRegwer lists for one GUIDKEDU, then settles the BLAD
 * rows and the control statuses in the database. Wykonaj reads the occurrence rows and skips those
 * excluded by the application symbol and TYLKO_PLATNIK. For each remaining row it calls the
 * RegulyWeryf method whose name equals the REGULA column, wraps every call in its own try/catch
 * and logs any row that takes more than one second. After the loop it calls
 * UstawPierwszyDokumentdlaBledu, which runs a fixed chain of SQL statements: it deletes negative
 * MIEJSCE rows, gives BLAD rows a document, deletes those left without one while logging their
 * codes, and sets STATUS_KONTROLI to 'K' or 'W' on the ZUS document and block tables. Both methods
 * share the Connection and a LOG created on first use, and Connection and DaneRegwer must be
 * assigned before Wykonaj is called.
 */
using System;
using System.Data;
using System.Data.Common;

using SYVAFEN.Reguly_Werfikacyjne;
using SYVAFEN.BAZAINFO;

using SYVAFEN.REGWER;
using SYVAFEN.NARZEDZIA;
using SYVAFEN.LOGOWANIE;


namespace SYVAFEN.WERYFIKACJASKROSNA
{
  /// <summary>
  /// State is limited to the connection, the DaneRegwer object and the log, and there is no
  /// constructor. Callers set the two properties, then call Wykonaj, or call
  /// UstawPierwszyDokumentdlaBledu directly; both reach the database only through the assigned
  /// connection.
  /// </summary>
  public class WeryfikacjaSkrosna
  {
    /// <summary>
    /// Assigned only through the Connection property. Both methods use it without a null check, and
    /// the code never opens it. It must therefore be set, and open for ExecuteNonQuery and
    /// ExecuteReader to work, before either method is called.
    /// </summary>
    private DbConnection m_Connection;
    /// <summary>
    /// Created on first use by whichever public method runs first, not at construction, so a new
    /// instance has no log until then. Later calls reuse the same LOG object, so entries from both
    /// methods go to it.
    /// </summary>
    private LOG m_log;
    /// <summary>
    /// Supplies the occurrence list, the application symbol and the error criticality to Wykonaj,
    /// which also hands this same object to RegulyWeryf. It has no default, so Wykonaj throws a
    /// NullReferenceException at its first use if it was never set.
    /// </summary>
    DaneRegwer m_daneRegwer;
    /// <summary>
    /// Plain pass-through to m_Connection. The setter does no validation and no open-state check,
    /// and it does not dispose a connection assigned earlier; whatever object is set last is used
    /// by the next call.
    /// </summary>
    public DbConnection Connection
    {
      get { return m_Connection; }
      set { m_Connection = value; }
    }
    /// <summary>
    /// Plain pass-through to m_daneRegwer. Replacing it between calls changes which occurrences,
    /// symbol and criticality the next Wykonaj call uses.
    /// </summary>
    public DaneRegwer DaneRegwer
    {
      get { return m_daneRegwer; }
      set { m_daneRegwer = value; }
    }


//-------------------- sprawdzenie poprawności dokumentu-----------------
    public long UstawPierwszyDokumentdlaBledu(Guid i_guidKEDU)
    {
       // Runs a fixed chain of SQL statements on one command, and later steps rely on the results
       // of earlier ones. Negative MIEJSCE rows go first, then BLAD rows of this GUIDKEDU receive
       // a document or are deleted after logging, and finally the ZUS tables get their control
       // status. Only the row count of the last UPDATE is returned. The log is created here as
       // well, so this method also works when called without Wykonaj.
       if (m_log == null) m_log = new LOG();
       // One command object is reused for every statement by replacing CommandText each time. No
       // parameters are used, so every value below is spliced into the SQL text.
       DbCommand l_Command = this.Connection.CreateCommand();
       // GuidFormat turns the GUID into SQL text for this connection. The result is concatenated
       // directly after '= ' in several statements, so it must form a complete SQL literal or
       // expression for that database.
       string l_GuidKEDUstring = GuidFormat.ToString(i_guidKEDU, l_Command.Connection);
       // The enum value is cast to its integer so it can be appended to the MIEJSCE.TYP condition
       // of the reassignment UPDATE. MIEJSCE rows of this type are left out when a document id is
       // chosen.
       int typ = (int)enTypMiejsca.Dokumentu;

       // This delete has no GUIDKEDU condition, so it removes every MIEJSCE row in the table with
       // a negative ID_OBIEKTU. Running it before the reassignment keeps negative ids out of the
       // MAX(ID_OBIEKTU) that the reassignment takes.
       l_Command.CommandText = "DELETE FROM MIEJSCE where  ID_OBIEKTU < 0 ";
       // ExecuteNonQuery returns an int row count. It is widened into the long variable that the
       // method later reuses for other counts and finally returns.
       long iliczba1 = l_Command.ExecuteNonQuery();
       // Zero deleted rows is the usual outcome and writes nothing. Any positive count is logged
       // at error level with the number, e.g. three removed rows give a message ending in '= 3'.
       if (iliczba1 > 0)
       {
           m_log.Zapisz(enTypZdarzenia.Blad, "USUNIĘTO MIEJSCA dla ID < 0 - w ilośći = "+iliczba1.ToString() );
       }

        // Applies to BLAD rows of this GUIDKEDU whose ID_DOKUMENTU is NULL or negative.
        // ID_DOKUMENTU becomes the largest ID_OBIEKTU among their MIEJSCE rows of any other TYP,
        // and BLOK and POLE are both set to 1. Example: MIEJSCE ids 12 and 40 for the same
        // GUIDBLAD give ID_DOKUMENTU 40. With no such MIEJSCE row, SQL MAX yields NULL, so the row
        // keeps a NULL document and is deleted further down.
        l_Command.CommandText = " UPDATE BLAD SET ID_DOKUMENTU = (select MAX(ID_OBIEKTU) FROM MIEJSCE where  BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD  AND MIEJSCE.TYP <> "+ typ.ToString()+"),BLOK =1 , POLE = 1  WHERE ( BLAD.ID_DOKUMENTU iS NULL OR BLAD.ID_DOKUMENTU < 0)   AND BLAD.GUIDKEDU = "
           + l_GuidKEDUstring; //najpierw cały dokument dla braku miejsca
       l_Command.ExecuteNonQuery();

       // Deletes BLAD rows of this GUIDKEDU that still carry a negative ID_DOKUMENTU after the
       // reassignment. The count replaces the MIEJSCE count held in iliczba1, which has already
       // been logged.
       l_Command.CommandText = "DELETE FROM BLAD   WHERE BLAD.ID_DOKUMENTU < 0  AND BLAD.GUIDKEDU = "
          + l_GuidKEDUstring; // usuwam błędy dokumentu Blok < 0 z id <0
       iliczba1 = l_Command.ExecuteNonQuery();
       // Only a positive count writes a message, so a run where nothing matched leaves no trace in
       // the log.
       if (iliczba1 > 0)
       {
           m_log.Zapisz(enTypZdarzenia.Blad, "USUNIĘTO BŁĘDY dla  ID < 0 - w ilośći = " + iliczba1.ToString());
       }
       
       // Raises BLOK and POLE from 0 and 0 to 1 and 1 on rows that already had a document, the
       // same pair the reassignment writes. After this step no row of this GUIDKEDU with a
       // document has both values at 0. A row with only one of the two at 0 is not changed.
       l_Command.CommandText = "UPDATE BLAD SET BLOK = 1 ,  POLE = 1  WHERE BLOK = 0 AND POLE = 0 AND  BLAD.ID_DOKUMENTU iS NOT NULL AND BLAD.GUIDKEDU = "
          + l_GuidKEDUstring; //teraz dla miejsc
       l_Command.ExecuteNonQuery();

       // Reads the codes of BLAD rows that have no document before they are deleted, because after
       // the delete they can no longer be reported. This query has no GUIDKEDU condition, so it
       // lists such rows whatever GUIDKEDU they belong to.
       l_Command.CommandText = " SELECT KOD FROM BLAD   WHERE BLAD.ID_DOKUMENTU iS NULL ";
       // The reader occupies the command and its connection until it is closed after the loop.
       DbDataReader l_Reader = l_Command.ExecuteReader();
       // kod is reset at the start of every row as well, so a NULL code never repeats the text
       // read for the previous row.
       String kod = "";
       while (l_Reader.Read()) 
       {
           // GetValue returns DBNull.Value, not null, for a NULL column. DBNull.ToString() gives
           // an empty string, so such rows fail the Length check and are not logged.
           object wartosc = l_Reader.GetValue(0);
           kod = "";
           if (wartosc != null) kod = wartosc.ToString();
   
          // Each non-empty code writes its own error entry, with no de-duplication. Two rows with
          // code 17 therefore produce the same message twice.
          if (kod.Length > 0) m_log.Zapisz(enTypZdarzenia.Blad, "BRAK MIEJSC DLA REGUŁY O NUMERZE BŁĘDU -> " + kod.ToString());
       }
       // Closing here is required before the same command runs another statement. Many ADO.NET
       // providers refuse a new command on a connection that still has an open reader.
       l_Reader.Close();


       // Removes the BLAD rows of this GUIDKEDU that no MIEJSCE row could place. Every row removed
       // here was visited by the reader above, so its code, if not NULL, has already been logged.
       l_Command.CommandText = "DELETE FROM BLAD   WHERE BLAD.ID_DOKUMENTU iS NULL AND BLAD.GUIDKEDU = "
          + l_GuidKEDUstring; // kasuje własciwe błędy reguły 
       iliczba1 = l_Command.ExecuteNonQuery();
       // A positive count is logged as one summary error entry, separate from the per-code
       // messages written by the loop.
       if (iliczba1 > 0)
       {
           m_log.Zapisz(enTypZdarzenia.Blad, "BŁĄD -> usunięto BŁĘDY reguły - w ilośći = " + iliczba1.ToString());
       }

 
/*------------  ozn. kontroli ---------------*/   

       l_Command.CommandText = 
          "UPDATE ZUSRCA SET STATUS_KONTROLI = 'K' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' ) "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'R' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU = ZUSRCA.ID_DOKUMENTU" 
        + ")";
      
        // Marks ZUSRCA rows 'K' when STATUS_KONTROLI is NULL or '0' and some joined BLAD/MIEJSCE
        // pair with KLASA 'R' has ID_OBIEKTU equal to the row's ID_DOKUMENTU. Any other status is
        // left unchanged. Neither MIEJSCE nor BLAD is restricted to the current GUIDKEDU here.
        l_Command.ExecuteNonQuery();


       // The 'W' update also accepts rows already at 'K', while the 'K' update never touches 'W'.
       // A document linked to both KLASA 'R' and 'I' therefore ends at 'W', whichever of the two
       // statements runs first.
       l_Command.CommandText = 
       "UPDATE ZUSRCA SET STATUS_KONTROLI = 'W' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' OR STATUS_KONTROLI = 'K') "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'I' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU =  ZUSRCA.ID_DOKUMENTU" 
        + ")";
        
        // After this pair, a ZUSRCA row that was NULL or '0' is 'W' if it has an 'I' link,
        // otherwise 'K' if it has an 'R' link, and otherwise unchanged.
        l_Command.ExecuteNonQuery();



       // Block-level version for ZUSRCA_III. The link runs through the ZUSRCA row with the same
       // GUIDDOKUMENT, and MIEJSCE.ID_BLOKU must equal the block's ID_BLOKU, so only blocks that
       // hold a located BLAD row are marked.
       l_Command.CommandText = 
          " UPDATE ZUSRCA_III SET STATUS_KONTROLI = 'K' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' ) "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD,ZUSRCA "
        + " WHERE KLASA = 'R'"
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD"
        + " AND ID_OBIEKTU = ZUSRCA.ID_DOKUMENTU"
        + " AND ZUSRCA.GUIDDOKUMENT = ZUSRCA_III.GUIDDOKUMENT"
        + " AND MIEJSCE.ID_BLOKU = ZUSRCA_III.ID_BLOKU"
        + ")";

       // Example: a document with ZUSRCA_III blocks 1 and 2 and a KLASA 'R' location in block 2
       // gets 'K' only on block 2. Its ZUSRCA row was already marked by the document-level
       // statement.
       l_Command.ExecuteNonQuery();


       // Same precedence as at document level: 'W' may replace 'K' on a block, but 'K' never
       // replaces 'W'.
       l_Command.CommandText = 
       "UPDATE ZUSRCA_III SET STATUS_KONTROLI = 'W' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0'  OR STATUS_KONTROLI = 'K') "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD,ZUSRCA " 
        + " WHERE KLASA = 'I'" 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU =  ZUSRCA.ID_DOKUMENTU"
        + " AND ZUSRCA.GUIDDOKUMENT = ZUSRCA_III.GUIDDOKUMENT"
        + " AND MIEJSCE.ID_BLOKU = ZUSRCA_III.ID_BLOKU"
        + ")";

        l_Command.ExecuteNonQuery();






       // ZUSRZA_III blocks are matched through their ZUSRZA parent, by GUIDDOKUMENT and ID_BLOKU,
       // in the same way that ZUSRCA_III is matched through ZUSRCA.
       l_Command.CommandText = 
          " UPDATE ZUSRZA_III SET STATUS_KONTROLI = 'K' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' ) "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD,ZUSRZA "
        + " WHERE KLASA = 'R'"
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD"
        + " AND ID_OBIEKTU = ZUSRZA.ID_DOKUMENTU"
        + " AND ZUSRZA.GUIDDOKUMENT = ZUSRZA_III.GUIDDOKUMENT"
        + " AND MIEJSCE.ID_BLOKU = ZUSRZA_III.ID_BLOKU"
        + ")";

       l_Command.ExecuteNonQuery();

        // The 'W' pass for ZUSRZA_III includes 'K' among the statuses it accepts, so a block with
        // both KLASA values finishes as 'W'.
        l_Command.CommandText =
       "UPDATE ZUSRZA_III SET STATUS_KONTROLI = 'W' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' OR STATUS_KONTROLI = 'K') "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD,ZUSRZA "
        + " WHERE KLASA = 'I'"
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD "
        + " AND ID_OBIEKTU =  ZUSRZA.ID_DOKUMENTU"
        + " AND ZUSRZA.GUIDDOKUMENT = ZUSRZA_III.GUIDDOKUMENT"
        + " AND MIEJSCE.ID_BLOKU = ZUSRZA_III.ID_BLOKU"
        + ")";

        l_Command.ExecuteNonQuery();





       // ZUSRSA_III blocks follow the same parent and ID_BLOKU matching, here through ZUSRSA.
       l_Command.CommandText = 
          " UPDATE ZUSRSA_III SET STATUS_KONTROLI = 'K' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' ) "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD,ZUSRSA "
        + " WHERE KLASA = 'R'"
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD"
        + " AND ID_OBIEKTU = ZUSRSA.ID_DOKUMENTU"
        + " AND ZUSRSA.GUIDDOKUMENT = ZUSRSA_III.GUIDDOKUMENT"
        + " AND MIEJSCE.ID_BLOKU = ZUSRSA_III.ID_BLOKU"
        + ")";

       l_Command.ExecuteNonQuery();


       // Completes the ZUSRSA_III pair; blocks with no located BLAD row keep whatever status they
       // had.
       l_Command.CommandText = 
       " UPDATE ZUSRSA_III SET STATUS_KONTROLI = 'W' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' OR STATUS_KONTROLI = 'K') "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD,ZUSRSA " 
        + " WHERE KLASA = 'I'" 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU =  ZUSRSA.ID_DOKUMENTU"
        + " AND ZUSRSA.GUIDDOKUMENT = ZUSRSA_III.GUIDDOKUMENT"
        + " AND MIEJSCE.ID_BLOKU = ZUSRSA_III.ID_BLOKU"
        + ")";

        l_Command.ExecuteNonQuery();


/*----------------------*/


       l_Command.CommandText = 
          "UPDATE ZUSRZA SET STATUS_KONTROLI = 'K' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' ) "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'R' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU =  ZUSRZA.ID_DOKUMENTU"
        + ")";
        
        // The document-level tables ZUSRZA, ZUSRSA, ZUSDRA and ZUSRPA repeat the ZUSRCA pair. Each
        // gets a 'K' pass for KLASA 'R' and then a 'W' pass for KLASA 'I', matched only on
        // ID_OBIEKTU = ID_DOKUMENTU.
        l_Command.ExecuteNonQuery();


       l_Command.CommandText = 
       "UPDATE ZUSRZA SET STATUS_KONTROLI = 'W' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0'  OR STATUS_KONTROLI = 'K') "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'I' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU = ZUSRZA.ID_DOKUMENTU" 
        + ")";

        // The ZUSRZA_III blocks were already marked from these ZUSRZA rows. Those block queries
        // never read the parent's STATUS_KONTROLI, so marking the parent afterwards gives the same
        // result as marking it first.
        l_Command.ExecuteNonQuery();


       l_Command.CommandText = 
          "UPDATE ZUSRSA SET STATUS_KONTROLI = 'K' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' ) "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'R' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU = ZUSRSA.ID_DOKUMENTU"
        + ")";
        
        // ZUSRSA rows become 'K' only from NULL or '0', like every other 'K' pass.
        l_Command.ExecuteNonQuery();

       l_Command.CommandText = 
       "UPDATE ZUSRSA SET STATUS_KONTROLI = 'W' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0'  OR STATUS_KONTROLI = 'K') "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'I' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU = ZUSRSA.ID_DOKUMENTU" 
        + ")";

        // Completes the ZUSRSA pair; its blocks in ZUSRSA_III were handled earlier and
        // independently of this status.
        l_Command.ExecuteNonQuery();


       l_Command.CommandText = 
          "UPDATE ZUSDRA SET STATUS_KONTROLI = 'K' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' ) "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'R' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU = ZUSDRA.ID_DOKUMENTU"
        + ")";
        
        // ZUSDRA is handled at document level only; no block table for it is updated here.
        l_Command.ExecuteNonQuery();

       l_Command.CommandText = 
       "UPDATE ZUSDRA SET STATUS_KONTROLI = 'W' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0'  OR STATUS_KONTROLI = 'K') "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'I' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU = ZUSDRA.ID_DOKUMENTU" 
        + ")";

        // As elsewhere, a ZUSDRA row with both KLASA values ends at 'W'.
        l_Command.ExecuteNonQuery();

       l_Command.CommandText = 
          "UPDATE ZUSRPA SET STATUS_KONTROLI = 'K' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' ) "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'R' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU = ZUSRPA.ID_DOKUMENTU "
        + ")";
        
        // ZUSRPA is marked before its block table, the reverse of the ZUSRZA and ZUSRSA order,
        // which makes no difference because the block queries do not read the parent status.
        l_Command.ExecuteNonQuery();


       l_Command.CommandText = 
       "UPDATE ZUSRPA SET STATUS_KONTROLI = 'W' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0'  OR STATUS_KONTROLI = 'K') "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD " 
        + " WHERE KLASA = 'I' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU =  ZUSRPA.ID_DOKUMENTU" 
        + ")";

        l_Command.ExecuteNonQuery();




       // ZUSRPA_III is the last block table, matched through ZUSRPA by GUIDDOKUMENT and ID_BLOKU.
       l_Command.CommandText = 
          "UPDATE ZUSRPA_III SET STATUS_KONTROLI = 'K' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0' ) "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD,ZUSRPA " 
        + " WHERE KLASA = 'R' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU = ZUSRPA.ID_DOKUMENTU"
        + " AND ZUSRPA.GUIDDOKUMENT = ZUSRPA_III.GUIDDOKUMENT"
        + " AND MIEJSCE.ID_BLOKU = ZUSRPA_III.ID_BLOKU"

        + ")";
        
        l_Command.ExecuteNonQuery();


       l_Command.CommandText =
       "UPDATE ZUSRPA_III SET STATUS_KONTROLI = 'W' "
        + " WHERE ( STATUS_KONTROLI IS NULL OR STATUS_KONTROLI = '0'  OR STATUS_KONTROLI = 'K') "
        + " AND EXISTS (select BLAD.GUIDBLAD FROM MIEJSCE, BLAD,ZUSRPA " 
        + " WHERE KLASA = 'I' " 
        + " AND BLAD.GUIDBLAD = MIEJSCE.GUIDBLAD " 
        + " AND ID_OBIEKTU =  ZUSRPA.ID_DOKUMENTU" 
        + " AND ZUSRPA.GUIDDOKUMENT = ZUSRPA_III.GUIDDOKUMENT"
        + " AND MIEJSCE.ID_BLOKU = ZUSRPA_III.ID_BLOKU"
        + ")";

        // Only this last count is kept and returned: the number of ZUSRPA_III rows set to 'W', as
        // reported by the provider. The counts of all the other status updates are discarded, and
        // Wykonaj ignores the returned value.
        iliczba1 = l_Command.ExecuteNonQuery();





//---------------------------------------------------
       return iliczba1;
    }



    /// <summary>
    /// Precondition: Connection and DaneRegwer are set. Each occurrence row runs at most one
    /// RegulyWeryf method, because no two branches test the same REGULA text; a name that matches
    /// no branch runs nothing but is still timed. After the loop the same GUIDKEDU goes to
    /// UstawPierwszyDokumentdlaBledu, and its returned count is dropped.
    /// </summary>
    public void Wykonaj(Guid iGuidKEDU)
    {
      // The same Obiekty instance is given to the RegulyWeryf constructor and is also used below
      // to create the three commands for each row.
      Obiekty oob = new Obiekty();
      // One RegulyWeryf object serves every row. Values set on it, such as NumerBledu_WerSkrosna,
      // stay there until the next row overwrites them.
      RegulyWeryf REGULY = new RegulyWeryf(oob, iGuidKEDU);
      
/*-------------------------grupowanie ------------------------------------*/      
/*--czytam reguły tylko z siebie */
      DataRow[] drowList = DaneRegwer.ListaWystapienDedykowanych(enTypReguly.SKROSNA, "Zestaw", "1");
      // The connection and DaneRegwer are copied onto REGULY after the occurrence list has been
      // read but before any rule method runs.
      REGULY.Connection = Connection;
      REGULY.DaneRegwer = DaneRegwer;

      // The catch blocks below need the log. It is created only after the occurrence list has been
      // requested, so an exception from that request is not written to it.
      if (m_log == null) m_log = new LOG();
      // A null list skips the loop, and UstawPierwszyDokumentdlaBledu still runs afterwards. An
      // empty array has the same effect.
      if (drowList != null)
       {
        for (int i = 0; i < drowList.Length; i++)
        {

             // A NULL REGULA becomes an empty string through DBNull.ToString(), which matches no
             // rule name, so such a row runs nothing.
             string REGULA = drowList[i]["REGULA"].ToString();
             // wystapienie is read for every row but is not passed to any call here.
             string wystapienie = drowList[i]["WYSTAPIENIE"].ToString();
             // KODBLEDU must hold a non-null Int32. Unboxing DBNull or another numeric type throws
             // InvalidCastException here, outside every try block. That ends Wykonaj before
             // UstawPierwszyDokumentdlaBledu is reached.
             int NumerBledu_in = (int)drowList[i]["KODBLEDU"];
              // The code is stored on REGULY as text before any rule runs, e.g. KODBLEDU 123
              // becomes "123".
              REGULY.NumerBledu_WerSkrosna = NumerBledu_in.ToString();
              bool czytamRegulę = false;

              // A row runs when the application symbol equals "A1", or, under any other symbol,
              // when TYLKO_PLATNIK is not "1". Example: symbol "B2" with TYLKO_PLATNIK "1" is
              // skipped, while the same row with "0" or NULL, which reads as an empty string,
              // runs.
              if (DaneRegwer.SymbolAplikacji == "A1" || drowList[i]["TYLKO_PLATNIK"].ToString() != "1") czytamRegulę = true;
              if (czytamRegulę)
              {
              
                string krytWykazu;
                // krytWykazu is filled from the current row by DaneRegwer and passed unchanged to
                // whichever rule method matches.
                DaneRegwer.DajKrytycznoscBledu(drowList[i], out krytWykazu);
                // Three fresh commands are created for every row that passes the filter. The
                // nested using blocks dispose them when the row is finished, even though most rule
                // methods receive none of them.
                using (DbCommand l_Command = oob.CreateCommand( "",Connection))
                {
                    using (DbCommand l_Command2 = oob.CreateCommand("", Connection))
                    { 
                        using (DbCommand l_Command3 = oob.CreateCommand("", Connection))
                        {
                            //------------------------------pomiar czasu wykoannia reguł
                            DateTime czasStart = DateTime.Now;
                            // Every rule check has its own try/catch. An exception is written to
                            // the log and the remaining checks still run, so the timing and the
                            // loop carry on with the next row.
                            try
                            {
                                // Each check compares REGULA with one fixed name using ordinal,
                                // case-sensitive string equality. Every check is evaluated for
                                // every row, even after one has already matched.
                                if (REGULA == "XF0001_1")
                                {
                                    // XF0001_1 receives the KEDU guid and the first two commands;
                                    // l_Command3 is not passed.
                                    REGULY.XF0001_1(iGuidKEDU, krytWykazu, l_Command, l_Command2);
                                }
                            }
                            catch (Exception exception)
                            {
                                // ZapiszBlad receives the exception and null. No rule name is
                                // added here, so the entry carries only what the exception itself
                                // contains.
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                 if (REGULA == "XF0002_1")
                                {
                                    // XF0002_1 is one of the two rules that receive all three
                                    // commands; XF0058_1 is the other.
                                    REGULY.XF0002_1(iGuidKEDU, krytWykazu, l_Command,l_Command2,l_Command3);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }    
                            try
                            {
                                 if (REGULA == "XF0003_1") 
                                {
                                   // XF0003_1 takes the same argument shape as XF0001_1: guid,
                                   // criticality and two commands.
                                   REGULY.XF0003_1(iGuidKEDU, krytWykazu, l_Command,l_Command2);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            
                            try
                            {
                                   if (REGULA == "XF0004_1")
                                {
                                    // The occurrence name XF0004_1 is dispatched to the method
                                    // XF0004_1_FAST. No method named exactly XF0004_1 is called
                                    // from this class.
                                    REGULY.XF0004_1_FAST(iGuidKEDU, krytWykazu, l_Command, l_Command2);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            
                            try
                            {
                                if (REGULA == "XF0005_1")
                                {
                                    // From here on, many rules get krytWykazu alone. The only KEDU
                                    // guid they receive from this class is the one passed to the
                                    // RegulyWeryf constructor.
                                    REGULY.XF0005_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0006_1")
                                {
                                    // XF0006_1 again receives the guid and two commands.
                                    REGULY.XF0006_1(iGuidKEDU, krytWykazu, l_Command, l_Command2);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                 if (REGULA == "XF0010_1")
                                {
                                    REGULY.XF0010_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0011_1")
                                {
                                    // XF0011_1 takes only the criticality, while XF0011_2 below
                                    // also takes the guid.
                                    REGULY.XF0011_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0011_2")
                                {
                                    // XF0011_2 takes the guid and the criticality but no command.
                                    REGULY.XF0011_2(iGuidKEDU, krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0020_2")
                                {
                                    REGULY.XF0020_2(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                  if (REGULA == "XF0020_3")
                                {
                                    REGULY.XF0020_3(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0021_1")
                                {
                                    
                                    // XF0021_1 takes the guid and the criticality but no command.
                                    REGULY.XF0021_1(iGuidKEDU, krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0023_1")
                                {
                                    // XF0023_1 follows the same guid-plus-criticality shape as
                                    // XF0021_1.
                                    REGULY.XF0023_1(iGuidKEDU, krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0024_1")
                                {
                                    REGULY.XF0024_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0040_1")
                                {
                                    REGULY.XF0040_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0043_1")
                                {
                                    REGULY.XF0043_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                    if (REGULA == "XF0043_2")
                                {
                                    REGULY.XF0043_2(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                 if (REGULA == "XF0057_1")
                                {
                                    // The argument order differs here: guid, then the command,
                                    // then krytWykazu.
                                    REGULY.XF0057_1(iGuidKEDU,l_Command, krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XF0058_1")
                                {
                                    // XF0058_1 receives all three commands but no guid.
                                    REGULY.XF0058_1(krytWykazu, l_Command, l_Command2,l_Command3);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                                {
                                 if (REGULA == "XU0025_4")
                                {
                                    // The XU-prefixed rules that follow mostly take krytWykazu
                                    // alone and are checked one per try block.
                                    REGULY.XU0025_4(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                 if (REGULA == "XU0025_6")
                                {
                                    REGULY.XU0025_6(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                               if (REGULA == "XU0040_1")
                                {
                                  REGULY.XU0040_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XU0041_1")
                                {
                                    REGULY.XU0041_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XU0041_2")
                                {
                                    REGULY.XU0041_2(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XU0041_3")
                                {
                                    REGULY.XU0041_3(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                               if (REGULA == "XU0041_4")
                                {
                                    REGULY.XU0041_4(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                            try
                            {
                                if (REGULA == "XU0043_1")
                                {
                                    REGULY.XU0043_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }

                             try
                            {
                                if (REGULA == "XU0051_1")
                                {
                                    REGULY.XU0051_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }

                             try
                            {
                               if (REGULA == "XU0051_2")
                                {
                                   REGULY.XU0051_2(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                             try
                            {
                             if (REGULA == "XU0051_3")
                                {
                                    REGULY.XU0051_3(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                             try
                            {
                                 if (REGULA == "XU0051_4")
                                {
                                    REGULY.XU0051_4(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                             try
                            {
                                 if (REGULA == "XU0051_5")
                                {
                                    REGULY.XU0051_5(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                             try
                            {
                                 if (REGULA == "XF0050_1")
                                {
                                    // XF0050_1 sits among the XU checks. The order of checks only
                                    // decides the order of comparisons, since at most one of them
                                    // matches a row.
                                    REGULY.XF0050_1(krytWykazu);
                                }
                            }
                            catch (Exception exception)
                            {
                                this.m_log.ZapiszBlad(exception, null);
                            }
                             try
                             {
                                if (REGULA == "XF0009_1")
                                    {
                                        REGULY.XF0009_1(krytWykazu);
                                    }
                             }
                             catch (Exception exception)
                             {
                                 this.m_log.ZapiszBlad(exception, null);
                             }

                              try
                            {
                                if (REGULA == "XF0039_1")
                                    {
                                        REGULY.XF0039_1(krytWykazu);
                                    }
                            }
                             catch (Exception exception)
                             {
                                 this.m_log.ZapiszBlad(exception, null);
                             }
                              try
                              {
                                  if (REGULA == "XU0035_1")
                                  {
                                      REGULY.XU0035_1(krytWykazu);
                                  }
                              }
                              catch (Exception exception)
                              {
                                  this.m_log.ZapiszBlad(exception, null);
                              }
                              try
                              {
                                  if (REGULA == "XU0036_1")
                                  {
                                      REGULY.XU0036_1(krytWykazu);
                                  }
                              }
                              catch (Exception exception)
                              {
                                  this.m_log.ZapiszBlad(exception, null);
                              }
                              try
                              {
                                  if (REGULA == "XU0024_1")
                                  {
                                      REGULY.XU0024_1(krytWykazu);
                                  }
                              }
                              catch (Exception exception)
                              {
                                  this.m_log.ZapiszBlad(exception, null);
                              }
                              try
                              {
                                  if (REGULA == "XM0152_1")
                                  {
                                      // XM0152_1 takes only the criticality, like the later XM
                                      // rules.
                                      REGULY.XM0152_1(krytWykazu);
                                  }
                              }
                              catch (Exception exception)
                              {
                                  this.m_log.ZapiszBlad(exception, null);
                              }
                                                   
                              try
                              {
                            // The six XU0045 variants share one try block. Because REGULA can
                            // equal only one of them, an exception still stops at most the one
                            // call that matched. They also receive the error code as text, the
                            // same value already stored in NumerBledu_WerSkrosna.
                            if (REGULA == "XU0045_12")
                            {
                                REGULY.XU0045_12(NumerBledu_in.ToString(), krytWykazu);
                            }
                            if (REGULA == "XU0045_13")
                            {
                                REGULY.XU0045_13(NumerBledu_in.ToString(), krytWykazu);
                            }
                            if (REGULA == "XU0045_14")
                            {
                                REGULY.XU0045_14(NumerBledu_in.ToString(), krytWykazu);
                            }
                            if (REGULA == "XU0045_18")
                            {
                                REGULY.XU0045_18(NumerBledu_in.ToString(), krytWykazu);
                            }
                            if (REGULA == "XU0045_19")
                            {
                                REGULY.XU0045_19(NumerBledu_in.ToString(), krytWykazu);
                            }
                            if (REGULA == "XU0045_20")
                            {
                                REGULY.XU0045_20(NumerBledu_in.ToString(), krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                     
                            if (REGULA == "XF0048_1")
                            {
                                REGULY.XF0048_1(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                            if (REGULA == "XF0055_1")
                            {
                                REGULY.XF0055_1(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                         
                            try
                            {
                            if (REGULA == "XU0038_1")
                            {
                                REGULY.XU0038_1(krytWykazu);
                            }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                          
                            if (REGULA == "XF0025_1")
                            {
                                REGULY.XF0025_1(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                         
                            try
                            {
                            if (REGULA == "XU0025_3")
                            {
                                REGULY.XU0025_3(krytWykazu);
                            }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                         
                            try
                            {
                            if (REGULA == "XF0008_1")
                            {
                                REGULY.XF0008_1(krytWykazu);
                            }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                            // XU0037_1, _2 and _3 share a try block, on the same reasoning as the
                            // XU0045 group.
                            if (REGULA == "XU0037_1")
                            {
                                REGULY.XU0037_1(krytWykazu);
                            }
                            if (REGULA == "XU0037_2")
                            {
                                REGULY.XU0037_2(krytWykazu);
                            }
                            if (REGULA == "XU0037_3")
                            {
                                REGULY.XU0037_3(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                            if (REGULA == "XU0037_4")
                            {
                                REGULY.XU0037_4(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                            if (REGULA == "XU0037_7")
                            {
                                REGULY.XU0037_7(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                            if (REGULA == "XU0037_8")
                            {
                                REGULY.XU0037_8(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                            if (REGULA == "XU0037_5")
                            {
                                // XU0037_5 and XU0037_6 call the same method, XU0037_5_6. They
                                // differ only in the character passed: 'W' for _5 and 'K' for _6.
                                REGULY.XU0037_5_6(krytWykazu, 'W');
                            }
                            if (REGULA == "XU0037_6")
                            {

                                REGULY.XU0037_5_6(krytWykazu, 'K');
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                            if (REGULA == "XF0056_1")
                            {
                                REGULY.XF0056_1(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            
                            try
                            {
                            // XF0034_1 and XU0053_1 share one try block; at most one of them can
                            // match a given row.
                            if (REGULA == "XF0034_1")
                            {
                                REGULY.XF0034_1(krytWykazu);
                            }
                            if (REGULA == "XU0053_1")
                            {
                                REGULY.XU0053_1(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                            if (REGULA == "XF0049_1")
                            {
                                REGULY.XF0049_1(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                            if (REGULA == "XF0049_2")
                            {
                                REGULY.XF0049_2(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                            if (REGULA == "XF0057_2")
                            {
                                // XF0057_2 takes the command first and krytWykazu second, with no
                                // guid, unlike XF0057_1.
                                REGULY.XF0057_2(l_Command, krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                            if (REGULA == "XF0023_3")
                            {
                                // XF0023_3 receives the guid, as XF0023_1 does.
                                REGULY.XF0023_3(iGuidKEDU, krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                            if (REGULA == "XF0050_2")
                            {
                                REGULY.XF0050_2(krytWykazu);
                            }
                        }
                          catch (Exception exception)
                          {
                              this.m_log.ZapiszBlad(exception, null);
                          }
                            try
                            {
                            if (REGULA == "XF0102_1")
                            {
                                REGULY.XF0102_1(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                            if (REGULA == "XF0103_1")
                            {
                                REGULY.XF0103_1(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                            if (REGULA == "XF0104_1")
                            {
                                REGULY.XF0104_1(krytWykazu);
                            }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                             if (REGULA == "XF0109_1")
                             {
                                 REGULY.XF0109_1(krytWykazu);
                             }
                        }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                             if (REGULA == "XF0110_1")
                             {
                                 REGULY.XF0110_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                         // The XH-prefixed rules below take krytWykazu alone and are checked one
                         // per try block.
                         if (REGULA == "XH0001_1")
                             {
                                 REGULY.XH0001_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                             if (REGULA == "XH0101_1")
                             {
                                 REGULY.XH0101_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XH0020_1")
                             {
                                 REGULY.XH0020_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XH0002_1")
                             {
                                 REGULY.XH0002_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0106_1")
                             {
                                 REGULY.XF0106_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0027_12")
                             {
                                 REGULY.XF0027_12(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0111_1")
                             {
                                 REGULY.XF0111_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0112_1")
                             {
                                 REGULY.XF0112_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                             try
                            {
                         if (REGULA == "XF0060_1")
                             {
                                 REGULY.XF0060_1(krytWykazu);
                             }
                             }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0113_1")
                             {
                                 REGULY.XF0113_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0113_2")
                             {
                                 REGULY.XF0113_2(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0114_1")
                             {
                                 REGULY.XF0114_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0114_2")
                             {
                                 REGULY.XF0114_2(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                         if (REGULA == "XU0035_2")
                             {
                                 REGULY.XU0035_2(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XU0053_3")
                             {
                                 REGULY.XU0053_3(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0107_1")
                             {
                                 REGULY.XF0107_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                             if (REGULA == "XF0108_1")
                             {
                                 REGULY.XF0108_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0112_2")
                             {
                                 REGULY.XF0112_2(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XF0112_3")
                             {
                                 REGULY.XF0112_3(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }

                            try
                            {
                         // The last three checks are XM rules, each taking only the criticality.
                         if (REGULA == "XM0163_1")
                             {
                                 REGULY.XM0163_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                             try
                            {
                         if (REGULA == "XM0162_1")
                             {
                                 REGULY.XM0162_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                            try
                            {
                         if (REGULA == "XM0153_1")
                             {
                                 REGULY.XM0153_1(krytWykazu);
                             }
                         }
                         catch (Exception exception)
                         {
                             this.m_log.ZapiszBlad(exception, null);
                         }
                    // czasStop is taken after every check has run. The measured span covers the
                    // matched rule, all string comparisons and any logging of caught exceptions.
                    DateTime czasStop = DateTime.Now;
                    // Both times come from DateTime.Now, the local wall clock, so a clock change
                    // while a rule runs alters the measured span.
                    TimeSpan ropznicaCzasu = czasStop -  czasStart ;
                    // Only spans over one second are logged. A span of 1.4 s writes an Informacja
                    // entry named WywolanieRegulySkrosnej. followed by the rule name, with the
                    // span; a span of 0.9 s writes nothing.
                    if (ropznicaCzasu.TotalSeconds > 1)
                    {
                        // The entry is written inside the using blocks, before this row's three
                        // commands are disposed.
                        m_log.Zapisz(enTypZdarzenia.Informacja, "WywolanieRegulySkrosnej." + REGULA, ropznicaCzasu);
                    }
                        }//using
                    }
                  }
                }
            }
        }
        // 01.10 - przepisanie ostatniego dokumentu dla błędu i eliminacja pustych miejsc

        UstawPierwszyDokumentdlaBledu(iGuidKEDU); 
    }
  }
}
