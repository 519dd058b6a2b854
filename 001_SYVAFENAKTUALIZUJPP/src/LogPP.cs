/*
 * Formats each log entry as a brace-delimited block with a timestamp, assembly names and the
 * message lines. The block is appended to one temp file per process and written to the console.
 * Only Error entries also go to the Windows event log. Every exception is swallowed, so a logging
 * failure never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace SYVAFEN.AKTUALIZUJ.PP
{
    class LogPP
    {
        public System.Diagnostics.EventLog Log { get => m_log; set => m_log = value; }

        /// <summary>
        /// Its Source is set in the constructor; a default name is used when none is given.
        /// </summary>
        EventLog m_log = new System.Diagnostics.EventLog();


        private static readonly String tempLogDir = Path.Combine(Path.GetTempPath(), "A1AKT");
        /// <summary>
        /// Fixed once, when the type is initialized. Every LogPP in the process appends to the same
        /// %TEMP%\A1AKT\pp_yyyyMMdd_HHmmss_fff.log.
        /// </summary>
        private static readonly String tempLogNazwaPliku = Path.Combine(LogPP.tempLogDir, "pp_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".log");

        public LogPP(String i_source = null)
        {
            if (i_source==null)
                i_source = "Płatnik";
            m_log.Source = i_source;
        }

        /// <summary>
        /// Information level: the entry reaches only the temp file and the console.
        /// </summary>
        public void WriteEntry(params object[] i_komunikat)
        {
            WriteEntry(EventLogEntryType.Information,i_komunikat);
        }
        public void WriteEntry(Exception i_ex)
        {
            WriteEntry(EventLogEntryType.Error, i_ex);
        }
        public void WriteEntry(EventLogEntryType i_typ = EventLogEntryType.Information, params object[] i_komunikat)
        {
            try
            {
                StringBuilder sb = new StringBuilder(1024);
                sb.AppendLine("{");
                sb.AppendFormat("\"Date\":\"{0}\"\n", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss:ffff"));
                sb.AppendFormat("\"ExecutingAssembly\":\"{0}\"\n", Assembly.GetExecutingAssembly().GetName().Name);
                sb.AppendFormat("\"CallingAssembly\":\"{0}\"\n", Assembly.GetCallingAssembly().GetName().Name);
                if (Assembly.GetEntryAssembly() != null)
                {
                    sb.AppendFormat("\"EntryAssembly\":\"{0}\"\n", Assembly.GetEntryAssembly().GetName().Name);
                }
                string txt = "";
                // Each argument becomes one or more lines of the message; ZapiszParam flattens
                // nested sequences.
                foreach (object obj in i_komunikat)
                {
                    txt += ZapiszParam(obj);
                }
                sb.AppendFormat("\"Message\":\"{0}\"\n", txt);
                sb.AppendLine("}");

                try
                {
                    this.WriteTemp(sb);
                    Console.WriteLine(sb);
                }
                catch
                { }

                // Only Error entries are sent to the event log, with the full block as their text.
                if (i_typ == EventLogEntryType.Error)
                {
                    this.Log.WriteEntry(sb.ToString(), i_typ);
                    txt += "Szczegóły w pliku: " + LogPP.tempLogNazwaPliku + "\r\n";
                }
            }
            catch (Exception)
            {}
        }

        private string ZapiszParam(object i_obj)
        {
            string ret = "";
            // Flattens reference-type sequences such as string[] into one line per item,
            // recursively. A plain string is IEnumerable<char>, not IEnumerable<object>, so it is
            // not split. Example: new object[]{"a", null} yields "a\n\nNULL\n\n".
            if (i_obj is IEnumerable<Object>)
            {
                IEnumerable<Object> lst = i_obj as IEnumerable<Object>;
                if (lst != null)
                {
                    foreach (Object o in lst)
                    {
                        ret += ZapiszParam(o) + "\n";
                    }
                }
            }
            else if (i_obj == null)
                ret = "NULL\n";
            else
                ret = i_obj.ToString() + "\n";
            return ret;
        }

        public void WriteTemp(String i_tekst)
        {
            WriteTemp(new StringBuilder(i_tekst));
        }

        public void WriteTemp(StringBuilder i_string)
        {
            try
            {
                // CreateDirectory does nothing if the folder exists. Each call opens the file for
                // appending and closes it again.
                Directory.CreateDirectory(LogPP.tempLogDir);
                using (StreamWriter sw = File.AppendText(LogPP.tempLogNazwaPliku))
                {
                    sw.WriteLine(i_string);
                }
            }
            catch (Exception)
            { }
        }
    }
}
