/*
 * Writes diagnostic entries into one shared per-process text file and, for failures, into the
 * Windows event log. Two formats go into the same file: single-line JSON-like records, from Zapisz
 * for low event codes and from debug/trace/error via WriteEntry, and multi-line detailed blocks
 * with call-stack and parameter dumps. The PoziomSzczegolow trace switch and the
 * Ustawienia.MiniLog setting choose which of these are written. All output passes through the
 * private Write/WriteLine helpers, which target whatever m_Bufor points at: the shared file writer
 * or a per-entry StringWriter that ZakonczWpis copies out afterwards. Enter and Exit records are
 * timestamped in m_zdarzenia so ZapiszPodsumowanie can later emit per-method durations.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.IO.Compression;
using System.Runtime.Remoting.Messaging;
using System.Globalization;

using SYVAFEN.NARZEDZIA;
using SYVAFEN.USTAWIENIA;

namespace SYVAFEN.LOGOWANIE
{
    /// <summary>
    /// The member name, through ToString, becomes the Windows event log name used by
    /// ZapiszDoDziennikaZdarzen; the parameterless constructor picks WEBWRF.
    /// </summary>
    public enum enApplikacja
    {
        WEBWRF = 1,
        WEBWRFQ = 2,
        WEBWRFQNLB = 3
    };

    /// <summary>
    /// Codes below Informacja (1001) are written by Zapisz as one-line records and timestamped for
    /// the summary, while the 1000-range codes only reach the detailed block. ZapiszPodsumowanie
    /// pairs only Enter and Exit keys, so WejscieDoMetody and WyjscieZMetody yield no durations.
    /// </summary>
    public enum enTypZdarzenia
    {
        Blad = 1
        , Enter = 100
        , Exit = 101
        , Warrning = 102
        , Info = 103
        
        , Debug = 501
        , Trace = 601

        ,Informacja = 1001
        ,WejscieDoMetody = 1002
        ,WyjscieZMetody = 1003
        ,WartoscZmiennej = 1004
    };

    /// <summary>
    /// Values are ordered thresholds: isEnabled passes a level whose number is at most the
    /// configured one, so INFO (400) enables FATAL, ERROR, WARRNING and INFO but not DEBUG (500).
    /// </summary>
    public enum enLogLevel
    {
        Off = 0
        , FATAL = 100
        , ERROR = 200
        , WARRNING = 300
        , INFO = 400

        ,DEBUG = 500
        ,TRACE = 600
    };



    /// <summary>
    /// Level checks and debug output; LOG answers them from the MiniLog setting parsed in
    /// isEnabled.
    /// </summary>
    public interface ILOG
    {
        bool isEnabled(enLogLevel iLogLevel);
        bool isDebug();
        void debug(string iKomunikat, params object[] iParametry);
    }

    /// <summary>
    /// Each instance keeps its own caller type, trace switch and summary table, while the output
    /// file and the lock are process-wide.
    /// </summary>
    public class LOG : ILOG
    {
        /// <summary>
        /// Event log name for reporting failures of the logger itself; only the first two
        /// constructors set it.
        /// </summary>
        string m_Aplikacja;
        /// <summary>
        /// Type written in the "klasa" field of one-line records; while null, Init fills it with
        /// the first non-LOG type found on the call stack.
        /// </summary>
        private System.Type klasa;
        /// <summary>
        /// Current target of Write/WriteLine; every entry reassigns it inside the lock before
        /// writing, because other calls leave it pointing elsewhere.
        /// </summary>
        TextWriter m_Bufor;

        /// <summary>
        /// Static, so writes from every LOG instance and thread are serialised against the one
        /// shared file.
        /// </summary>
        static object lockObject = new object();
        /// <summary>
        /// Process-wide writer to the log file, opened lazily by UtworzPlikLog and kept once set.
        /// </summary>
        static StreamWriter m_BufStream2;

        /// <summary>
        /// Trace switch named PoziomSzczegolow, created by Inicjuj; its level decides how much the
        /// detailed block contains.
        /// </summary>
        TraceSwitch m_tsPoziomSzczegolow;
        /// <summary>
        /// Maps "EventType.message" to a dictionary holding that record's timestamp; a repeated key
        /// keeps only the latest time. RozpocznijPodsumowanie clears it, and so does every
        /// ZapiszPodsumowanie.
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> m_zdarzenia = null;


        /// <summary>
        /// Inicjuj records the calling type from the stack and creates the trace switch.
        /// </summary>
        public LOG()
        {
            m_Aplikacja = enApplikacja.WEBWRF.ToString();
            Inicjuj();
        }



        public LOG(enApplikacja iAplikacja)
        {
            m_Aplikacja = iAplikacja.ToString();
            Inicjuj();
        }

        /// <summary>
        /// Full name of LOG, compared with stack frames so the detailed block skips LOG's own
        /// methods when naming the calling method.
        /// </summary>
        string m_FullNameLogAssembly = typeof(LOG).FullName;

        /// <summary>
        /// The type is given explicitly, so Init never searches the stack; the trace switch is
        /// created by the first Zapisz through Inicjuj.
        /// </summary>
        public LOG(System.Type klasa)
        {
            this.klasa = klasa;

        }


        /// <summary>
        /// Informacja never produces a one-line record; it appears only in the detailed block, when
        /// the switch allows one.
        /// </summary>
        public void Zapisz(string iKomunikat)
        {
            Zapisz(enTypZdarzenia.Informacja, iKomunikat);
        }
        public void ZapiszParametr(string iKomunikat, object iParametr)
        {
            ZapiszParametry(iKomunikat, new object[] { iParametr });
        }
        /// <summary>
        /// Values are dumped after the message by the private ZapiszParametry, under
        /// WartoscZmiennej.
        /// </summary>
        public void ZapiszParametry(string iKomunikat, params object[] iParametry)
        {

            Zapisz(enTypZdarzenia.WartoscZmiennej, iKomunikat, iParametry);

        }
        public void ZapiszWejscie()
        {
            // The cast picks the string overload, so the call is not ambiguous with the Exception
            // overload.
            Zapisz(enTypZdarzenia.WejscieDoMetody, (string)null, null);
        }

        public void ZapiszWejscie(params object[] iParametry)
        {
            Zapisz(enTypZdarzenia.WejscieDoMetody, null, iParametry);
        }

        /// <summary>
        /// Wrapping one argument in an array makes a null value show as one NULL parameter instead
        /// of no parameters.
        /// </summary>
        public void ZapiszWyjscie(Object iParametr)
        {
            ZapiszWyjscie(new object[] 
                { iParametr });
        }
        public void ZapiszWyjscie(params Object[] iParametry)
        {
            Zapisz(enTypZdarzenia.WyjscieZMetody, null, iParametry);
        }
        public void Zapisz(enTypZdarzenia iTypZdarzenia)
        {
            Zapisz(iTypZdarzenia, (string)null, null);
        }
        public void Zapisz(enTypZdarzenia iTypZdarzenia, string iKomunikat)
        {
            Zapisz(iTypZdarzenia, iKomunikat, null);
        }

        public void Zapisz(enTypZdarzenia iTypZdarzenia, object[] iParametry)
        {
            Zapisz(iTypZdarzenia, null, iParametry);
        }

        /// <summary>
        /// Blad is always worth writing; any other type only when the trace switch is not Off.
        /// Inicjuj runs first so the switch exists before it is read.
        /// </summary>
        public bool CzyZapisywac(enTypZdarzenia iTypZdarzenia)
        {
            Inicjuj();
            if (iTypZdarzenia == enTypZdarzenia.Blad || m_tsPoziomSzczegolow.Level != TraceLevel.Off)
            {
                return true;
            }
            return false;
        }
     
      

        /// <summary>
        /// Writes one event in up to two forms: a one-line record when MiniLog or the switch allows
        /// it, then a detailed block when the switch is at Warning or above, or for any Blad.
        /// </summary>
        public void Zapisz(enTypZdarzenia iTypZdarzenia, string iKomunikat, params Object[] iParametry)
        {

            Inicjuj();

            // Copied into a local because a Blad event raises it to Verbose for this call only.
            TraceLevel tsPoziomSzczegolow = m_tsPoziomSzczegolow.Level;

            #region szczegolowy log

            // MiniLog is compared as a string, so "1" or "2" enable the one-line record and "0"
            // does not; a switch set exactly to Error enables it as well.
            if (Ustawienia.MiniLog.CompareTo("1") >= 0 || tsPoziomSzczegolow == TraceLevel.Error)
            {
                // Only codes below Informacja (Blad, Enter, Exit, Warrning, Info, Debug, Trace)
                // produce the one-line record.
                if (iTypZdarzenia < enTypZdarzenia.Informacja)
                {

                    lock (lockObject)
                    {
                        // m_Bufor is pointed at the shared file writer, which is opened first if
                        // this is the process's first entry.
                        m_Bufor = null;
                        UtworzPlikLog();
                        m_Bufor = m_BufStream2;

                        Dictionary<string, object> zdarzenie = new Dictionary<string, object>();
                        if (m_zdarzenia == null)
                            m_zdarzenia = new Dictionary<string, Dictionary<string, object>>();
                        
                        // The key joins type and message, e.g. Enter with "Load" gives
                        // "Enter.Load", which ZapiszPodsumowanie later pairs with "Exit.Load".
                        m_zdarzenia[iTypZdarzenia.ToString() + "." + iKomunikat] = zdarzenie;


                        DateTime czas = System.DateTime.Now;
                        zdarzenie["timestamp"] = czas;
                        
                        Write("{");
                        // Seven fractional digits after a colon, e.g. 12:30:05:1234567.
                        Write("\"timestamp\":\"" + czas.ToString("yyyy-MM-dd HH:mm:ss:fffffff") + "\",");
                        // Combines process and managed thread ids, e.g. P4120T7.
                        Write("\"thread\":\"P" + Process.GetCurrentProcess().Id + "T" + Thread.CurrentThread.ManagedThreadId + "\",");
                        Write("\"event\":\"" + iTypZdarzenia.ToString() + "\",");
                        Write("\"klasa\":\"" + klasa.ToString() + "\",");
                        Write("\"message\":\"" + iKomunikat + "\"");
                        if (iParametry != null)
                        {
                            Write(",\"Params\":\"");
                            // Streams are base64-encoded here so binary content stays on this
                            // single line.
                            ZapiszParametry(iParametry, true);
                            Write("\"");
                        }
                        WriteLine("}");


                    }
                }
            }
            #endregion

            #region detailed log
            // The detailed block is skipped for non-error events unless the switch is Warning (2),
            // Info (3) or Verbose (4).
            if (iTypZdarzenia != enTypZdarzenia.Blad && tsPoziomSzczegolow < TraceLevel.Warning)
                return;

            // An error always gets the fullest block, including the parameter types of every
            // frame.
            if (iTypZdarzenia == enTypZdarzenia.Blad)
                tsPoziomSzczegolow = TraceLevel.Verbose;

            if (tsPoziomSzczegolow == TraceLevel.Off)
                tsPoziomSzczegolow = TraceLevel.Verbose;


            try
            {
                lock (lockObject)
                {
                    // A null message becomes empty so the Length and Substring calls below work.
                    if (iKomunikat == null)
                        iKomunikat = "";


                    StackTrace stackTrace = null;

                    m_Bufor = null;
                    UtworzPlikLog();

                    if (tsPoziomSzczegolow >= TraceLevel.Warning || iParametry != null)
                    {
                        // An error block is collected in memory so ZakonczWpis can copy the same
                        // text to the event log before appending it to the file; other events go
                        // straight to the file.
                        if (iTypZdarzenia == enTypZdarzenia.Blad)
                        {
                            m_Bufor = new StringWriter(new StringBuilder());
                        }
                        else
                        {
                            m_Bufor = m_BufStream2;
                        }
                        WriteLine("");

                        // The header line is capped at 255 characters; a 300-character message
                        // shows its first 255 here, and the full text follows after the timestamp.
                        int dlugosc = iKomunikat.Length;
                        if (dlugosc > 255)
                            dlugosc = 255;
                        WriteLine("" + iKomunikat.Substring(0, dlugosc));
                        WriteLine("IdWatku: P" + Process.GetCurrentProcess().Id + "T" + Thread.CurrentThread.ManagedThreadId );

                        if (tsPoziomSzczegolow >= TraceLevel.Warning)
                        {
                            // The calling method is looked up only for entry, exit and error
                            // events.
                            if (iTypZdarzenia == enTypZdarzenia.WejscieDoMetody ||
                              iTypZdarzenia == enTypZdarzenia.WyjscieZMetody ||
                              iTypZdarzenia == enTypZdarzenia.Blad)
                            {
                                stackTrace = new StackTrace();

                                // Walks outward from the current frame, skips frames of LOG
                                // itself, and reports only the first foreign method before
                                // breaking out.
                                foreach (StackFrame frame in stackTrace.GetFrames())
                                {
                                    MethodBase methodBase = frame.GetMethod();
                                    if (methodBase != null)
                                    {
                                        if (methodBase.ReflectedType != null && methodBase.ReflectedType.FullName == m_FullNameLogAssembly)
                                        {
                                            continue;
                                        }

                                        Object o = methodBase.ReflectedType;
                                        if (o != null)
                                        {
                                            WriteLine("Klasa:\t\t" + o.ToString().Trim());
                                        }
                                        WriteLine("Metoda:\t" + methodBase.ToString().Trim());
                                        if (tsPoziomSzczegolow < TraceLevel.Warning)
                                            break;
                                        WriteLine("Frame:\t" + frame.ToString().Trim());

                                        ParameterInfo[] parametryMetody = (ParameterInfo[])methodBase.GetParameters();
                                        if (parametryMetody == null)
                                            break;
                                        // Parameters here are numbered from 1, unlike the 0-based
                                        // list in the full stack dump below.
                                        int Licznik = 1;
                                        foreach (ParameterInfo parametr in parametryMetody)
                                        {
                                            Write("\t\t" + Licznik.ToString() + ". ");
                                            Licznik++;
                                            o = parametr.ParameterType;
                                            if (o != null)
                                            {
                                                WriteLine(parametr.Name + " " + parametr.ParameterType.ToString().Trim());
                                            }
                                        }
                                        break;
                                    }
                                }
                            }

                        }

                        WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffffff"));

                        // Event name then message, e.g. "Blad Timeout".
                        WriteLine(String.Format(iTypZdarzenia.ToString() + " {0}", iKomunikat));
                        ZapiszParametry(iParametry, false);

                        // Info and Verbose add a full stack dump; the StackTrace taken for the
                        // caller lookup is reused when there is one.
                        if (tsPoziomSzczegolow >= TraceLevel.Info)
                        {

                            WriteLine("------------------------------SZCZEGÓŁY");

                            WriteLine("------------------------------STOS");

                            if (stackTrace == null)
                                stackTrace = new StackTrace();

                            // Frames are numbered downward from FrameCount, so the innermost
                            // frame, inside LOG, gets the highest number and the outermost gets 1.
                            int iLicznik = stackTrace.FrameCount;

                            foreach (StackFrame frame in stackTrace.GetFrames())
                            {
                                WriteLine(iLicznik + "----------------");
                                iLicznik--;
                                WriteLine("\nFrame:" + frame.ToString().Trim());
                                MethodBase methodBase = frame.GetMethod();
                                if (methodBase != null)
                                {
                                    Object o = methodBase.ReflectedType;
                                    if (o != null)
                                    {
                                        WriteLine("Klasa:\t" + o.ToString().Trim());
                                    }
                                    WriteLine("Metoda:\t" + methodBase.ToString().Trim());
                                    WriteLine("Frame:\t" + frame.ToString().Trim());

                                    o = methodBase.Module;
                                    if (o != null)
                                    {
                                        WriteLine("Assembly:\t" + o.ToString().Trim());
                                    }
                                    // Only Verbose lists each frame's parameter names and types.
                                    if (tsPoziomSzczegolow >= TraceLevel.Verbose)
                                    {
                                        ParameterInfo[] parametryMetody = (ParameterInfo[])methodBase.GetParameters();
                                        if (parametryMetody != null)
                                        {
                                            int iLicznik2 = 0;
                                            foreach (ParameterInfo parametr in parametryMetody)
                                            {
                                                Write("\t\t" + iLicznik2.ToString() + ". ");
                                                iLicznik2++;
                                                o = parametr.ParameterType;
                                                if (o != null)
                                                {
                                                    WriteLine(parametr.Name + " " + parametr.ParameterType.ToString().Trim());
                                                }
                                            }

                                        }
                                    }
                                }


                            }

                            WriteLine("");
                            WriteLine("");
                        }


                    }
                    // Only errors are marked Error, which tells ZakonczWpis to also send the text
                    // to the event log.
                    TraceLevel level = TraceLevel.Info;
                    if (iTypZdarzenia == enTypZdarzenia.Blad)
                    {
                        level = TraceLevel.Error;
                    }
                    // A line holding '*' ends every detailed block so entries can be told apart.
                    WriteLine("*" + Environment.NewLine);
                    ZakonczWpis(level);
                }

            }
            catch (Exception ex)
            {
                // An exception while logging is reported to the Windows event log instead of
                // reaching the caller.
                ZapiszDoDziennikaZdarzen(m_Aplikacja, this.GetType().ToString(), ex);
            }
            #endregion
        }

        /// <summary>
        /// Writes the values between PAR BEGIN and END markers, each preceded by its runtime type
        /// name or NULL. Nested object arrays recurse without base64, DataTable and DataSet go out
        /// as XML, and byte arrays are wrapped in a MemoryStream and copied as raw or decompressed
        /// content.
        /// </summary>
        private void ZapiszParametry(object[] iParametry, bool iBase64 = false)
        {
            if (iParametry != null && iParametry.Length > 0)
            {
                Write("PAR\tBEGIN");
                foreach (Object o in iParametry)
                {
                    Write("\ttype: ");
                    if (o == null)
                    {
                        Write("NULL");
                    }
                    else
                    {
                        Write(o.GetType().ToString() + "\t");
                    }
                    if (o is Object[])
                        ZapiszParametry((o as Object[]));
                    else
                        if (o is DataTable)
                        {
                            WriteLine(o as DataTable);
                        }
                        else
                            if (o is DataSet)
                            {
                                WriteLine(o as DataSet);
                            }
                            else
                                if (o is byte[])
                                {
                                    using (MemoryStream Strumien = new MemoryStream(o as byte[]))
                                    {
                                        ZapiszParametr(Strumien);
                                    }
                                }
                                else
                                {

                                    ZapiszParametr(o,iBase64);
                                }
                }
                Write("\tEND\t");
            }
        }

        /// <summary>
        /// Strings and unknown types are written through ToString with no line break; integers,
        /// char and bool get one; decimals use two places; streams are copied, as base64 when
        /// asked; a DataRow gives its table name and one line per column. Null writes nothing,
        /// since the caller already wrote NULL.
        /// </summary>
        private void ZapiszParametr(object iParametr, bool iBase64 = false)
        {
            if (iParametr == null)
            {
                return;
            }

            if (iParametr is String)
            {
                Write("\t" + iParametr);
            }
            else
                if (iParametr is Decimal)
                {
                    // Invariant culture with two places, e.g. 1234.5m becomes 1234.50 whatever the
                    // server locale.
                    WriteLine("\t" + ((Decimal)iParametr).ToString("0.00", CultureInfo.InvariantCulture));
                }
                else
                    if (iParametr is int ||
                        iParametr is UInt32
                        || iParametr is Int64
                        || iParametr is UInt64
                        || iParametr is Int16
                        || iParametr is UInt16
                        || iParametr is byte
                        || iParametr is char
                        || iParametr is bool)
                    {
                        WriteLine("\t" + iParametr.ToString());
                    }
                    else
                        if (iParametr is Stream)
                        {
                            Stream iStream = iParametr as Stream;
                            // The encoded copy is a new stream, so the caller's stream is not
                            // changed.
                            if (iBase64)
                                iStream = ConvertToBase64(iStream);

                            if (iStream != null)
                            {
                                WriteLine(iStream);
                            }
                        }
                        else
                                if (iParametr is DataRow)
                                {
                                    DataRow row = iParametr as DataRow;
                                    if (row != null)
                                    {
                                        // Each column then prints as name: value, e.g. a tab, then
                                        // "Id: 42".
                                        WriteLine("Tabela: " + row.Table.TableName);
                                        foreach (DataColumn Licznik in row.Table.Columns)
                                        {
                                            WriteLine("\t" + Licznik.ColumnName + ": " + row[Licznik].ToString());
                                        }
                                    }
                                }
                                else
                                {
                                    Write(iParametr.ToString());
                                }
        }

        /// <summary>
        /// Serialises the table as XML into m_Bufor.
        /// </summary>
        private void WriteLine(DataTable i_dataTable)
        {
            i_dataTable.WriteXml(m_Bufor);
        }

        private void WriteLine(DataSet i_dataset)
        {
            i_dataset.WriteXml(m_Bufor);
        }



        /// <summary>
        /// Reads the whole stream from position 0, restores the original position, and returns a
        /// new MemoryStream of the base64 text in UTF-8, e.g. bytes 1, 2, 3 become "AQID". The
        /// stream must be seekable, since Position is read and set.
        /// </summary>
        public Stream ConvertToBase64(Stream stream)
    {
        long pos = stream.Position;
        stream.Position = 0;
        byte[] bytes;
        using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
        {
            stream.CopyTo(memoryStream);
            bytes = memoryStream.ToArray();
        }

        stream.Position = pos;

        String s64 = System.Convert.ToBase64String(bytes);
        return new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(s64));
    }

        /// <summary>
        /// Copies a stream's content into m_Bufor from its start and restores the caller's position
        /// afterwards. Content that Narzedzia.IsGZipStream reports as 1 is decompressed on the way,
        /// through a wrapper opened with leaveOpen so the caller's stream is not closed by it.
        /// </summary>
        private void WriteLine(Stream i_Stream)
        {
            long Tekst = i_Stream.Position;
            i_Stream.Position = 0;


            Stream iStream = i_Stream;
            if (m_Bufor != null)
            {
                if (Narzedzia.IsGZipStream(iStream) == 1)
                {
                    iStream = new System.IO.Compression.GZipStream(iStream, System.IO.Compression.CompressionMode.Decompress, true);
                }

                StreamWriter iStreamWriter = m_Bufor as StreamWriter;
                if (iStreamWriter != null)
                {
                    // Flushing first puts text already buffered in the writer into the file before
                    // the raw bytes copied to its base stream.
                    iStreamWriter.Flush();
                    Narzedzia.StreamCopy(iStream, iStreamWriter.BaseStream);

                }
                else
                {
                    // An in-memory buffer gets the content read as text and appended.
                    StreamReader iStreamReader = new StreamReader(iStream);
                    { Write(iStreamReader.ReadToEnd()); }
                }
            }

            i_Stream.Position = Tekst;
        }

        /// <summary>
        /// Does nothing when no buffer is set, whereas Write needs one.
        /// </summary>
        private void WriteLine(string ibuf)
        {
            if (m_Bufor != null)
            {
                m_Bufor.WriteLine(ibuf);
            }
        }
        private void Write(string ibuf)
        {
            m_Bufor.Write(ibuf);
        }

        /// <summary>
        /// Logs an exception as Blad; a failure while doing so goes to the Windows event log, not
        /// to the caller.
        /// </summary>
        public void ZapiszBlad(Exception iEx, string i_sKomunikatDodatkowy = null)
        {
            try
            {
                Zapisz(enTypZdarzenia.Blad, iEx, i_sKomunikatDodatkowy);
            }
            catch (System.Exception ex)
            {
                ZapiszDoDziennikaZdarzen(m_Aplikacja, this.GetType().ToString(), ex);
            }

        }
        /// <summary>
        /// Builds the text from the exception's ToString, then its inner exception under an
        /// InnerException heading, with the extra message, when given, on the first line.
        /// </summary>
        public void Zapisz(enTypZdarzenia iTypZdarzenia, Exception iEx, string i_sKomunikatDodatkowy = null)
        {
            try
            {
                string iTekst = PobierzKomunikatBledu(iEx);
                if (iEx.InnerException != null)
                {
                    iTekst = iTekst + Environment.NewLine + "InnerException:" + Environment.NewLine + PobierzKomunikatBledu(iEx.InnerException);
                }

                if (i_sKomunikatDodatkowy != null)
                    iTekst = i_sKomunikatDodatkowy + Environment.NewLine + iTekst;


                Zapisz(iTypZdarzenia, iTekst);

            }
            catch (Exception ex)
            {
                ZapiszDoDziennikaZdarzen(m_Aplikacja, this.GetType().ToString(), ex);
            }

        }

        /// <summary>
        /// Full ToString text: type, message and stack trace.
        /// </summary>
        public string PobierzKomunikatBledu(Exception i_ex)
        {
            return i_ex.ToString();
        }

        /// <summary>
        /// Can run on every entry: Init fills klasa only while it is null, and the switch is
        /// created once per instance.
        /// </summary>
        private void Inicjuj()
        {
            try
            {
                Init();
                if (m_tsPoziomSzczegolow == null)
                {
                    // With no PoziomSzczegolow entry in configuration, the default "0" leaves the
                    // switch Off.
                    m_tsPoziomSzczegolow = new System.Diagnostics.TraceSwitch("PoziomSzczegolow", "poziom szczegółowości opisów zdarzeń", "0");
                }
            }
            catch (Exception ex)
            {
                ZapiszDoDziennikaZdarzen(m_Aplikacja, this.GetType().ToString(), ex);
            }
        }

        /// <summary>
        /// Writes the object's text as an Error entry with event id 1 to the log named
        /// i_NazwaDziennika, under the source name.source. If that throws, it tries a log with _LOG
        /// appended and records the second exception instead; a failure there is swallowed so this
        /// method never throws.
        /// </summary>
        public void ZapiszDoDziennikaZdarzen(string i_NazwaDziennika, string i_source, Object ex)
        {
            try
            {
                System.Diagnostics.EventLog AW = new System.Diagnostics.EventLog(i_NazwaDziennika);
                AW.Source = i_NazwaDziennika + "." + i_source;
                string komunikat = ex.ToString();
                AW.WriteEntry(komunikat, System.Diagnostics.EventLogEntryType.Error, 1);
            }
            catch (Exception ex2)
            {
                try
                {
                    System.Diagnostics.EventLog AW = new System.Diagnostics.EventLog(i_NazwaDziennika + "_LOG");
                    AW.Source = i_NazwaDziennika + "." + i_source + "_log";
                    string komunikat = ex2.ToString();
                    AW.WriteEntry(komunikat, System.Diagnostics.EventLogEntryType.Error, 1);
                }
                catch
                { }
            }

        }
        /// <summary>
        /// Records the message as an error, then throws a plain Exception with the same text.
        /// </summary>
        public void ZapiszIRzucWyjatek(string iKomunikat)
        {
            Zapisz(enTypZdarzenia.Blad, iKomunikat);
            throw new Exception(iKomunikat);

        }
        /// <summary>
        /// Opens the process-wide log file once; later calls return at once because the static
        /// writer is set. The name joins the upper-cased main module name, process and thread ids,
        /// a timestamp with seven fractional digits, and product name and version from
        /// Narzedzia.WersjaProduktu, ending in .log.
        /// </summary>
        private void UtworzPlikLog()
        {
            if (m_BufStream2 == null)
            {
                try
                {
                    Process currentProcess = Process.GetCurrentProcess();

                    String plikLog = "";

                    plikLog = currentProcess.MainModule.ModuleName.ToUpper() + "P" + currentProcess.Id + "T" + Thread.CurrentThread.ManagedThreadId;
                    plikLog = plikLog + "_" + System.DateTime.Now.ToString("yyyyMMdd.HHmmss.fffffff");
                    plikLog = plikLog + "_" + Narzedzia.WersjaProduktu().ProductName + "_" + Narzedzia.WersjaProduktu().ProductVersion;
                    plikLog = plikLog + @".log";
                    String NazwaProduktu = Narzedzia.WersjaProduktu().ProductName;

                    String PlikLog = Ustawienia.LOG;

                    // A configured folder that does not exist is dropped, so the probe below falls
                    // back to the temp folder.
                    if (!Directory.Exists(PlikLog))
                    {
                        PlikLog = null;
                    }

                    #region próba zapisu do wskazanej w ustawieniach lokalizacji logu

                    // Probe: any failure to combine, create or open in the configured folder
                    // switches to the temp folder.
                    try
                    {
                        string PlikLogCombine = Path.Combine(PlikLog, NazwaProduktu);
                        Directory.CreateDirectory(PlikLogCombine);
                        string tp = Path.Combine(PlikLog, plikLog);
                        FileStream x = File.Open(tp, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    }
                    catch (Exception)
                    {
                        PlikLog = Path.GetTempPath();
                    }
                    #endregion

                    // The file itself lives in a product-named subfolder of the chosen folder,
                    // created if missing.
                    PlikLog = Path.Combine(PlikLog, NazwaProduktu);
                    Directory.CreateDirectory(PlikLog);
                    String PlikLogTemp = Path.Combine(PlikLog, plikLog);

                    // Append with ReadWrite sharing lets others read or write the file while it is
                    // open; AutoFlush sends every write to the file at once.
                    FileStream FileStr = File.Open(PlikLogTemp, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    m_BufStream2 = new StreamWriter(FileStr);
                    m_BufStream2.AutoFlush = true;

                }
                catch (System.Exception ex)
                {
                    // If opening fails, the static writer stays null and the next entry tries
                    // again.
                    ZapiszDoDziennikaZdarzen(m_Aplikacja, this.GetType().ToString(), ex);
                }
            }
        }

        /// <summary>
        /// Finishes an entry collected in a StringWriter, which is the error path; a StreamWriter
        /// buffer has already written to the file, so nothing is left to do.
        /// </summary>
        private void ZakonczWpis(TraceLevel level)
        {
            if (m_Bufor == null)
            {
                return;
            }
            if (m_Bufor is StreamWriter)
            {
                return;
            }

            
            // Blank collected text is written nowhere.
            string iTekst = m_Bufor.ToString().Trim();
            if (iTekst == "")
                return;

            switch (level)
            {
                case TraceLevel.Error:
                    // Error entries also go to the event log, untrimmed.
                    ZapiszDoDziennikaZdarzen(m_Aplikacja, this.GetType().ToString(), m_Bufor.ToString());
                    break;
                default:
                    break;
            }

            // The trimmed text is then appended to the shared file.
            m_BufStream2.WriteLine(iTekst);
        }



        /// <summary>
        /// Starts a new measurement window by discarding the timestamps collected so far.
        /// </summary>
        public void RozpocznijPodsumowanie()
        {

            lock (lockObject)
            {
                m_zdarzenia = null;
           }
        }

        /// <summary>
        /// Writes one Summary record listing, for each Enter key with a matching Exit key, the time
        /// between them, then clears the table. Enter.Load at 10:00:00.100 and Exit.Load at
        /// 10:00:00.350 add "Load":"00:00:00.2500000". An Enter without its Exit is left out, and
        /// nothing is written when no events were collected.
        /// </summary>
        public void ZapiszPodsumowanie()
        {
            lock (lockObject)
            {
                try
                {
                    Init();
                    if (m_zdarzenia != null)
                    {
                        StringBuilder buf = new StringBuilder();


                        buf.Append("{\"timestamp\":\"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffffff") + "\",");
                        buf.Append("\"thread\":\"P" + Process.GetCurrentProcess().Id + "T" + Thread.CurrentThread.ManagedThreadId + "\",");
                        buf.Append("\"event\":\"Summary\",");
                        buf.Append("\"klasa\":\"" + klasa.ToString() + "\",");

                        foreach (string key in m_zdarzenia.Keys)
                        {
                            // Splitting and rejoining on '.' handles messages with dots:
                            // "Enter.A.B" looks for "Exit.A.B".
                            string[] dzialanie = key.Split('.');
                            if (dzialanie[0] == "Enter")
                            {
                                string metoda = key.Replace("Enter.", "");
                                Dictionary<string, object> p_enter = m_zdarzenia[key];
                                DateTime timeStampEnter = (DateTime)p_enter["timestamp"];
                                dzialanie[0] = "Exit";

                                string keyExit = String.Join(".", dzialanie);

                                Dictionary<string, object> p_exit = null;
                                if (m_zdarzenia.TryGetValue(keyExit, out p_exit))
                                {
                                    DateTime timeStampExit = (DateTime)p_exit["timestamp"];
                                    TimeSpan czasPracyMetody = timeStampExit - timeStampEnter;

                                    buf.Append("\"" + metoda + "\":\"" + czasPracyMetody + "\",");
                                }
                            }
                        }

                        buf.Append("\"end\":\"\"}");

                        // Written through the static writer directly, not through m_Bufor.
                        m_BufStream2.WriteLine(buf.ToString());
                    }
                }
                finally
                {
                    // Cleared even when building the summary throws, so the next window starts
                    // empty.
                    m_zdarzenia = null;
                }




            }
        }

        /// <summary>
        /// MiniLog level parsed on the first isEnabled call and kept for this instance; later
        /// changes to the setting are not seen.
        /// </summary>
        private enLogLevel? logLevel = null;

        public bool isEnabled(enLogLevel iLogLevel)
        {
            if (logLevel == null)
            {
                logLevel = enLogLevel.Off;

                String iPoziom = Ustawienia.MiniLog;

                enLogLevel x;
                // Names in any case and numbers are accepted, so "debug" and "500" both give
                // DEBUG; an unparseable value leaves Off, which passes only isEnabled(Off).
                if (Enum.TryParse<enLogLevel>(iPoziom, true, out x))
                { 
                    logLevel = x;
                }
            }

            if (iLogLevel <= logLevel)
                return true;

            return false;
        }


        public bool isDebug()
        {
            return isEnabled(enLogLevel.DEBUG);
        }

        public bool isTrace()
        {
            return isEnabled(enLogLevel.TRACE);
        }

        /// <summary>
        /// Writes a one-line Debug record only when the MiniLog level is DEBUG or higher.
        /// </summary>
        public void debug(string iKomunikat, params object[] iParametry)
        {
            if (isDebug())
                WriteEntry(enTypZdarzenia.Debug, iKomunikat, iParametry);
        }


        public void trace(string iKomunikat, params object[] iParametry)
        {
            if (isTrace())
                WriteEntry(enTypZdarzenia.Trace, iKomunikat, iParametry);
        }

        /// <summary>
        /// Errors are written whatever the configured level.
        /// </summary>
        public void error(string iKomunikat, params object[] iParametry)
        {
            WriteEntry(enTypZdarzenia.Blad, iKomunikat, iParametry);
        }
        
        /// <summary>
        /// Writes one JSON-like line. Stream and DataSet arguments are replaced in the argument
        /// array by base64 text before formatting, so an array the caller passes directly is
        /// modified.
        /// </summary>
        private void WriteEntry(enTypZdarzenia iTypZdarzenia, string iKomunikat, Object[] iParametry)
        {
            lock (lockObject)
            {
                Init();
                UtworzPlikLog();
                m_Bufor = m_BufStream2;

                DateTime czas = System.DateTime.Now;

                Write("{");
                Write("\"timestamp\":\"" + czas.ToString("yyyy-MM-dd HH:mm:ss:fffffff") + "\",");
                Write("\"thread\":\"P" + Process.GetCurrentProcess().Id + "T" + Thread.CurrentThread.ManagedThreadId + "\",");
                Write("\"event\":\"" + iTypZdarzenia.ToString() + "\",");
                Write("\"klasa\":\"" + klasa.ToString() + "\",");

                #region pętla po argumentach - sprawdzanie i kodowanie stream'ów

                for(int i = 0; i < iParametry.Length; i++)
                {
                    var p = iParametry[i];
                    if (p is Stream)
                    {
                        iParametry[i] = KodujStream((Stream)p);
                    }
                    else
                        if (p is DataSet)
                        {
                            using (MemoryStream iStream = new MemoryStream())
                            {
                                ((DataSet)p).WriteXml(iStream, XmlWriteMode.WriteSchema);
                                iParametry[i] = KodujStream(iStream);
                            }
                        }
                }
                #endregion
                // Arguments fill {0}, {1} placeholders of the message; a message given no
                // arguments is written as it is, braces included.
                var message = iParametry.Length > 0 ? string.Format(iKomunikat, iParametry) : iKomunikat;
                Write("\"message\":\"" + message + "\"");
                WriteLine("}");
            }
        }
        
        /// <summary>
        /// Fills klasa with the declaring type of the first stack frame outside this type; a LOG
        /// created in a field of OrderService records OrderService. Does nothing once klasa is set.
        /// </summary>
        private void Init()
        {
            if (klasa == null)
            {
                StackTrace stackTrace = new StackTrace();

                foreach (StackFrame frame in stackTrace.GetFrames())
                {
                    if (!frame.GetMethod().DeclaringType.Equals(this.GetType()))
                    {
                        klasa = frame.GetMethod().DeclaringType;
                        return;

                    }

                }
            }
        }

        /// <summary>
        /// Returns the text Narzedzia.Stream2Base64 produces for the stream.
        /// </summary>
        private string KodujStream(Stream iStream)
        {
            string iTekst = Narzedzia.Stream2Base64(iStream);
            return iTekst;
        }

        }

    
}
