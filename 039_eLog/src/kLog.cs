/*
 * Appends one-line, timestamped text entries to a log file in the folder of the executing
 * assembly, with the file chosen by a kTyp value. Each public Write method passes a fixed label
 * and optional text to WriteLog, so all entries share one format. An entry is written only when
 * the target file already exists, and every exception inside WriteLog is caught and dropped.
 */
using System;
using System.Reflection;
using System.IO;
using System.Text;

namespace eLog
{
    public class kLog
    {
        public enum kTyp { Updater, UpdaterWatek, Uszczelka, UszczelkaWatek };

        public static void WriteLog(kTyp tp, string sType, string sFunction, string sContent)
        {
            try
            {
                string assDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            
                // This default is kept only when tp matches none of the four cases, for example an
                // integer cast to kTyp.
                string path = Path.Combine(assDir, "_NUSZ.log");
                switch (tp)
            {
                case kTyp.Updater: path = Path.Combine(assDir, "_NUSU.log"); break;
                case kTyp.UpdaterWatek: path = Path.Combine(assDir, "_NUSUWatek.log"); break;
                case kTyp.Uszczelka: path = Path.Combine(assDir, "_NUSUSZ.log"); break;
                case kTyp.UszczelkaWatek: path = Path.Combine(assDir, "_NUSUSZWatek.log"); break;
            }
            // The file is never created here, so with no file present the entry is silently
            // discarded.
            if (File.Exists(path))
            {
                // Date and time use the current culture's short formats.
                string txt = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

                // Null or empty parts are skipped, so WriteStart(tp, "Run") yields "date time
                // START Run" with no " - " suffix.
                if (!String.IsNullOrEmpty(sType)) txt += " " + sType;
                if (!String.IsNullOrEmpty(sFunction)) txt += " " + sFunction;
                if (!String.IsNullOrEmpty(sContent)) txt += " - " + sContent;
                txt += "\r\n";

                // The file is opened, appended and closed on every call.
                File.AppendAllText(path, txt, Encoding.UTF8);
            }
            }
            catch
            {
            }
        }

        public static void WriteError(kTyp tp, string sFunction, string sContent)
        {
            WriteLog(tp, "BŁĄD", sFunction, sContent);
        }

        public static void WriteInfo(kTyp tp, string sFunction, string sContent)
        {
            WriteLog(tp, "INFO", sFunction, sContent);
        }

        public static void WriteWarn(kTyp tp, string sFunction, string sContent)
        {
            WriteLog(tp, "OSTRZ", sFunction, sContent);
        }

        public static void WriteStart(kTyp tp, string sFunction)
        {
            WriteLog(tp, "START", sFunction, null);
        }

        public static void WriteStop(kTyp tp, string sFunction)
        {
            WriteLog(tp, "STOP", sFunction, null);
        }

        public static void WritePar(kTyp tp, string sFunction, string sParam, string sValue)
        {
            WriteLog(tp, "PARAM", sFunction, String.Format("{0} = {1}", sParam, sValue));
        }

        public static void WriteInfoPar(kTyp tp, string sFunction, string sParam, string sValue)
        {
            WriteLog(tp, "INFO", sFunction, String.Format("{0} = {1}", sParam, sValue));
        }

        public static void WriteInfoParN(kTyp tp, string sFunction, string sParam, string sValue)
        {
            // The brackets make empty or whitespace-only values visible, as "x = []".
            WriteLog(tp, "INFO", sFunction, String.Format("{0} = [{1}]", sParam, sValue));
        }
    }
}
