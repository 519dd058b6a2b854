/*
 * Static helpers shared across the program, with no per-instance state. Arab2Rzym and Rzym2Arab
 * wrap Try methods that fill lookup dictionaries on first use, and those dictionaries and the
 * product version cache are guarded by one lock. The declaration readers go through
 * PobierzWartoscPola, which yields DBNull for a missing column instead of throwing. The stream
 * methods share StreamCopy and a 1 MiB threshold that decides between memory and a self-deleting
 * temp file.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Data;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Globalization;
using System.Collections.Generic;

namespace SYVAFEN.NARZEDZIA
{
    

    public class Narzedzia
    {
        /// <summary>
        /// Filled on the first TryArab2Rzym call under m_lockObject. It holds only the keys 1 to
        /// 20.
        /// </summary>
        private static Dictionary<int, string> m_DictArab2Rzym = null;
        /// <summary>
        /// Mirror of the table above for TryRzym2Arab, keyed by upper-case numerals only.
        /// </summary>
        private static Dictionary<string, int> m_DictRzym2Arab = null;
        /// <summary>
        /// Guards both dictionaries and the product version cache.
        /// </summary>
        private static Object m_lockObject = new Object();
        
        // wiele funkcji uzywa tego rozmiaru progowego, dlatego moze lepiej stworzyc parametry ogolne
        private static int m_StreamSizeMax = 1 * 1024 * 1024;
        /// <summary>
        /// Caches the first version found. Later calls return it whatever name they pass.
        /// </summary>
        private static FileVersionInfo m_WersjaProduktu = null;

        /// <summary>
        /// Numbers outside 1 to 20, such as 0 or 21, return false with oRzym set to null.
        /// </summary>
        static public bool TryArab2Rzym(int iArab, out string oRzym)
        {
            lock (m_lockObject)
            { 
                if (m_DictArab2Rzym==null)
	            {
                    m_DictArab2Rzym= new Dictionary<int,string>();
	                m_DictArab2Rzym[1]= "I";
                    m_DictArab2Rzym[2]= "II";
                    m_DictArab2Rzym[3]= "III";
                    m_DictArab2Rzym[4]= "IV";
                    m_DictArab2Rzym[5]= "V";
                    m_DictArab2Rzym[6]= "VI";
                    m_DictArab2Rzym[7]= "VII";
                    m_DictArab2Rzym[8]= "VIII";
                    m_DictArab2Rzym[9]= "IX";
                    m_DictArab2Rzym[10]= "X";
                    m_DictArab2Rzym[11]= "XI";
                    m_DictArab2Rzym[12]= "XII";
                    m_DictArab2Rzym[13]= "XIII";
                    m_DictArab2Rzym[14]= "XIV";
                    m_DictArab2Rzym[15]= "XV";
                    m_DictArab2Rzym[16]= "XVI";
                    m_DictArab2Rzym[17]= "XVII";
                    m_DictArab2Rzym[18]= "XVIII";
                    m_DictArab2Rzym[19]= "XIX";
                    m_DictArab2Rzym[20]= "XX";
                }
                return m_DictArab2Rzym.TryGetValue(iArab, out oRzym);
            }
        }
        /// <summary>
        /// Throws when TryArab2Rzym has no entry, that is, for anything outside 1 to 20.
        /// </summary>
        static public string Arab2Rzym(int iArab)
        {
            string outVal;
            if (TryArab2Rzym(iArab, out outVal))
            {
                return outVal;
            }
            else
            {
                throw new Exception("Nie znaleziono odpowiednika rzymskiego dla liczby arabskiej");
            }
        }

        /// <summary>
        /// Lookup is case-sensitive, so "iv" is not found while "IV" gives 4.
        /// </summary>
        static public bool TryRzym2Arab(string iRzym, out int oArab)
        {
            lock (m_lockObject)
            {
                if (m_DictRzym2Arab == null)
                {
                    m_DictRzym2Arab = new Dictionary<string, int>();
                    m_DictRzym2Arab["I"] = 1;
                    m_DictRzym2Arab["II"] = 2;
                    m_DictRzym2Arab["III"] = 3;
                    m_DictRzym2Arab["IV"] = 4;
                    m_DictRzym2Arab["V"] = 5;
                    m_DictRzym2Arab["VI"] = 6;
                    m_DictRzym2Arab["VII"] = 7;
                    m_DictRzym2Arab["VIII"] = 8;
                    m_DictRzym2Arab["IX"] = 9;
                    m_DictRzym2Arab["X"] = 10;
                    m_DictRzym2Arab["XI"] = 11;
                    m_DictRzym2Arab["XII"] = 12;
                    m_DictRzym2Arab["XIII"] = 13;
                    m_DictRzym2Arab["XIV"] = 14;
                    m_DictRzym2Arab["XV"] = 15;
                    m_DictRzym2Arab["XVI"] = 16;
                    m_DictRzym2Arab["XVII"] = 17;
                    m_DictRzym2Arab["XVIII"] = 18;
                    m_DictRzym2Arab["XIX"] = 19;
                    m_DictRzym2Arab["XX"] = 20;
                }
                return m_DictRzym2Arab.TryGetValue(iRzym, out oArab);
            }
        }
        static public int Rzym2Arab(string iRzym)
        {
            int outVal;
            if (TryRzym2Arab(iRzym, out outVal))
            {
                return outVal;
            }
            else
            {
                // Fallback: removes every '1' and retries, so "I1V" becomes "IV" and yields 4. If
                // the stripped text is still unknown, the exception below is thrown.
                if (iRzym.Contains("1"))
                {// do drugiej wersji danych kodowych doszła jedynka  przy rzymskich od 2-9
                    iRzym = iRzym.Replace("1", "");
                    if (TryRzym2Arab(iRzym, out outVal))
                    {
                        return outVal;
                    }
                }

                throw new Exception("Nie znaleziono odpowiednika rzymskiego dla liczby arabskiej");
            }
        }
        // bieżąca wersja produktu
        static public FileVersionInfo WersjaProduktu(string iNazwaProduktu=null)
        {
            if (m_WersjaProduktu == null)
            {
                lock (m_lockObject)
                {
                    // Without a name, the calling assembly's ProductName is used. For example,
                    // "Foo" leads to looking up Foo_About.exe below.
                    if (iNazwaProduktu == null)
                    {
                        string sPath = System.Reflection.Assembly.GetCallingAssembly().CodeBase;
                        // CodeBase is a URI, so LocalPath turns it into a file path before the
                        // version is read.
                        sPath = new Uri(sPath).LocalPath;
                        iNazwaProduktu = FileVersionInfo.GetVersionInfo(sPath).ProductName;
                    }
                    // Second check inside the lock, so a thread that waited on the lock does not
                    // repeat the lookup another thread already finished.
                    if (m_WersjaProduktu == null)
                    {
                        Assembly executingAssembly = Assembly.GetExecutingAssembly();
                        string sPath = executingAssembly.CodeBase;
                        sPath = Path.GetDirectoryName(new Uri(sPath).LocalPath);
                        // The file is looked for beside the executing assembly, not beside the
                        // calling one.
                        sPath = Path.Combine(sPath, iNazwaProduktu + "_About.exe");
                        m_WersjaProduktu = FileVersionInfo.GetVersionInfo(sPath);
                        if (m_WersjaProduktu == null)
                        {
                            throw new Exception("Nie udało się pobrać wersji produktu: " + iNazwaProduktu);
                        }
                    }
                }
            }

            return m_WersjaProduktu;
        }
        /// <summary>
        /// Adding the column changes the whole table: the new column is typed string, and every
        /// other row gets DBNull in it.
        /// </summary>
        public static void ZapiszWartoscPola(DataRow i_Wiersz, string i_NazwaPola, string i_Wartosc)
        {
            if (!i_Wiersz.Table.Columns.Contains(i_NazwaPola))
            {
                i_Wiersz.Table.Columns.Add(i_NazwaPola, typeof(string));
            }
            i_Wiersz[i_NazwaPola] = i_Wartosc;
        }
        /// <summary>
        /// A missing column gives DBNull.Value rather than an exception, which the declaration
        /// helpers below rely on.
        /// </summary>
        public static object PobierzWartoscPola(DataRow i_Wiersz, string i_NazwaPola)
        {
            if (i_Wiersz.Table.Columns.Contains(i_NazwaPola))
            {
                return i_Wiersz[i_NazwaPola];
            }
            return DBNull.Value;
        }
        /// <summary>
        /// True only when field X_1_1 exists and holds text that is non-blank after trimming. A
        /// missing column or DBNull turns into an empty string and gives false.
        /// </summary>
        public static bool DeklaracjaSamZaSiebie(DataRow i_Wiersz)
        {
            object o = PobierzWartoscPola(i_Wiersz, "X_1_1");
            if (o == null)
            {
                return false;
            }
            else
            {
                if (o.ToString().Trim().Length > 0)
                    return true;
                else
                    return false;
            }
        }
        //********************************************************
        // ZIP
        //********************************************************
        public static Stream StreamCompress(Stream iStream, bool i_bAlwaysUseMemory = false)
        {
            Stream outputStream;
            // Reading starts at iStream's current position. For example, a 2 MiB input goes to a
            // temp file, while a 500 KiB input goes to memory with a capacity of ten times its
            // length.
            bool bBigStream = iStream.Length > m_StreamSizeMax;

            if (bBigStream && !i_bAlwaysUseMemory)
            {
                String tempPath = System.IO.Path.GetTempFileName();
                // DeleteOnClose removes the temp file when the returned stream is disposed, so the
                // caller owns that stream and must dispose it.
                outputStream = System.IO.File.Create(tempPath, m_StreamSizeMax, System.IO.FileOptions.SequentialScan | System.IO.FileOptions.DeleteOnClose); // parametr - bufferSize
            }
            else
            {
                outputStream = new System.IO.MemoryStream((int)iStream.Length * 10);
            }

            // leaveOpen is true so that disposing the GZipStream writes the trailer without
            // closing outputStream. The rewind comes after that disposal, so the result is
            // complete and readable from the start.
            using (GZipStream compressionStream = new GZipStream(outputStream, CompressionMode.Compress,true))
            {
                StreamCopy(iStream, compressionStream);
            }
            outputStream.Position = 0;
            return outputStream;
        }
        // tylko dla plików zakodowanych funkcją powyżej
        public static Stream StreamDecompress(Stream iStream, bool i_bAlwaysUseMemory = false)
        {
                // The memory-or-disk choice uses the compressed length of iStream. iStream stays
                // open, and decompression reads from its current position.
                using (GZipStream compressionStream = new GZipStream(iStream, CompressionMode.Decompress,true))
                {
                    Stream outputStream;
                    bool bBigStream = iStream.Length > m_StreamSizeMax;

                    if (bBigStream && !i_bAlwaysUseMemory)
                    {
                        String tempPath = System.IO.Path.GetTempFileName();
                        outputStream = System.IO.File.Create(tempPath, m_StreamSizeMax, System.IO.FileOptions.SequentialScan | System.IO.FileOptions.DeleteOnClose); // parametr - bufferSize
                    }
                    else
                    {
                        outputStream = new System.IO.MemoryStream((int)iStream.Length * 10);
                    }

                    StreamCopy(compressionStream, outputStream);
                    outputStream.Position = 0;
                    return outputStream;
                }
        }
        /// <summary>
        /// With no stream, returns a plain backing stream, which is a self-deleting temp file only
        /// when i_bAlwaysUseDisk is set and i_bAlwaysUseMemory is not. With a stream, returns a
        /// compressing GZipStream that leaves that stream open, and the caller must dispose the
        /// wrapper for all data to be written out.
        /// </summary>
        public static Stream CreateGZipStream(Stream i_Stream, bool i_bAlwaysUseMemory = false, bool i_bAlwaysUseDisk = false)
        {
            if (i_Stream == null)
            {
                Stream outputStream;

                bool bBigStream = i_bAlwaysUseDisk && !i_bAlwaysUseMemory;

                if (bBigStream)
                {
                    String tempPath = System.IO.Path.GetTempFileName();
                    outputStream = System.IO.File.Create(tempPath, m_StreamSizeMax, System.IO.FileOptions.SequentialScan | System.IO.FileOptions.DeleteOnClose); // parametr - bufferSize
                }
                else
                {
                    outputStream = new MemoryStream();
                }

                return outputStream;
            }
            else
            { 
                GZipStream outputStream = new GZipStream(i_Stream, CompressionMode.Compress, true);
                return outputStream;
            }
        }

        /// <summary>
        /// Copies in 1 MiB chunks from input's current position until Read returns 0. Neither
        /// stream is rewound, flushed or closed.
        /// </summary>
        public static void StreamCopy(Stream input, Stream output)
        {
            byte[] buffer = new byte[1*1024*1024];
            int nRead;
            while ((nRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, nRead);
            }
        }
        /// <summary>
        /// Joins every column value, each followed by '|', in column order. Dates are written as
        /// yyyy-MM-dd, so the time of day is dropped; for example, values 7, "ab" and DBNull give
        /// "7|ab||".
        /// </summary>
        public static string DajKluczDlaDictionary(DataRow i_wpis)
        {
            string kluczDlaDictionary = "";

            foreach (DataColumn kolumna in i_wpis.Table.Columns)
            {
                object objValue = i_wpis[kolumna];
                if (objValue is DateTime)
                {
                    kluczDlaDictionary += ((DateTime)objValue).ToString("yyyy-MM-dd") + "|";
                }
                else
                {
                    kluczDlaDictionary += objValue.ToString() + "|";
                }
            }
            return kluczDlaDictionary;
        }
        /// <summary>
        /// Picks the period field by table name. An unknown table or a missing column gives
        /// DBNull.Value.
        /// </summary>
        public static object DajOkresDeklaracji(DataRow i_DokNadrzedny)
        {
            if (i_DokNadrzedny.Table.TableName == "ZUSDRA")
            {
                return PobierzWartoscPola(i_DokNadrzedny, "I_2_2");
            }
            else if (i_DokNadrzedny.Table.TableName == "ZUSRCA" || i_DokNadrzedny.Table.TableName == "ZUSRSA" || i_DokNadrzedny.Table.TableName == "ZUSRZA" || i_DokNadrzedny.Table.TableName == "ZUSRPA")
            {
                return PobierzWartoscPola(i_DokNadrzedny, "I_1_2");
            }
            else if (",ZUSRCA2,ZUSDRA2,".Contains(i_DokNadrzedny.Table.TableName))
            {
                // Reached when the name is found inside the list text by substring search, such as
                // ZUSRCA2 or ZUSDRA2. The exact names ZUSDRA and ZUSRCA also occur inside that
                // text, but the earlier branches catch them first, so branch order matters.
                return PobierzWartoscPola(i_DokNadrzedny, "I_2");
            }
            else 
            { 
                return DBNull.Value; 
            }
        }
        /// <summary>
        /// Same table dispatch as DajOkresDeklaracji, reading the number fields instead of the
        /// period fields.
        /// </summary>
        public static object DajNumerDeklaracji(DataRow i_DokNadrzedny)
        {
            if (i_DokNadrzedny.Table.TableName == "ZUSDRA")
            {
                return PobierzWartoscPola(i_DokNadrzedny, "I_2_1");
            }
            else if (i_DokNadrzedny.Table.TableName == "ZUSRCA" || i_DokNadrzedny.Table.TableName == "ZUSRSA" || i_DokNadrzedny.Table.TableName == "ZUSRZA" || i_DokNadrzedny.Table.TableName == "ZUSRPA")
            {
                return PobierzWartoscPola(i_DokNadrzedny, "I_1_1");
            }
            else if (",ZUSRCA2,ZUSDRA2,".Contains(i_DokNadrzedny.Table.TableName))
            {
                return PobierzWartoscPola(i_DokNadrzedny, "I_1");
            }
            else 
            {
                return DBNull.Value; 
            }
        }
        public static void GCCollect()
        {
            GC.Collect();
        }
        /// <summary>
        /// Returns 1 when the first three bytes from the start of the stream equal tabSig, else 0,
        /// and restores Position afterwards. A stream shorter than three bytes leaves zeros in the
        /// buffer and gives 0. The stream must support seeking.
        /// </summary>
        public static int IsGZipStream(Stream i_Stream)
        {
            // zachowac aktualną pozycję i przywrócić, bez zmian
            Int64 iLastPosition = i_Stream.Position;

            i_Stream.Position = 0;

            byte[] tabTemp = new byte[5];
            i_Stream.Read(tabTemp, 0, tabTemp.Length);
            i_Stream.Position = iLastPosition;


            byte[] tabSig = new byte[] { 31, 139, 8 };
            for (int i = 0; i < tabSig.Length; i++)
            {
                if (tabSig[i] != tabTemp[i])
                {
                    return 0;
                }
            }
            return 1;
        }
    
        /// <summary>
        /// The key is each element's text followed by '_', so {1, "a"} gives "1_a_". Unlike
        /// DajKluczDlaDictionary, dates keep their default ToString form.
        /// </summary>
        public static string CreateKeyForDataRow(object[] i_row)
        {
            string outKey = "";
            foreach (object obKey in i_row)
            {
                outKey += obKey.ToString() + "_";
                
            }
            return outKey;
        }
        /// <summary>
        /// Same key as the array overload, built from every column in table order.
        /// </summary>
        public static string CreateKeyForDataRow(DataRow i_row)
        {
            string outKey = "";
            foreach (DataColumn obKey in i_row.Table.Columns)
            {
                object value = i_row[obKey];
                outKey += value.ToString() + "_";

            }
            return outKey;
        }
        /// <summary>
        /// Returns a fresh instance on each call, and false ignores user overrides before the
        /// separators are fixed. For example, 1234.5 formatted with "N1" gives "1,234.5", and the
        /// short date pattern becomes yyyy-MM-dd.
        /// </summary>
        public static CultureInfo GetCultureInfoPL()
        {
            CultureInfo myCurrentThread = new CultureInfo("pl-PL", false);
                       
            myCurrentThread.NumberFormat.NumberGroupSeparator = ",";
            myCurrentThread.NumberFormat.NumberDecimalSeparator = ".";
            myCurrentThread.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            
            return myCurrentThread;
        }
        // skrot SHA-1
        public static string DajSkrot(Stream iKedu)
        {
            // Hashes from the stream's current position to its end. The 20-byte digest becomes a
            // 28-character Base64 string.
            using (SHA1Managed skrot = new SHA1Managed())
            {
                byte[] tabSkrot =  skrot.ComputeHash(iKedu);
                string stSkrot = Convert.ToBase64String(tabSkrot);

                return stSkrot;
            }
        }
        /// <summary>
        /// Reads the whole stream from the start as UTF-8 text and restores the original position
        /// afterwards. The reader is never disposed, which keeps iStream open.
        /// </summary>
        public static string Stream2Base64(Stream iStream)
        {
            Int64 iLastPosition = iStream.Position;
            iStream.Position = 0;

            string stResult;
            StreamReader sr = new StreamReader(iStream, Encoding.UTF8);
            StringBuilder builder = new StringBuilder(sr.ReadToEnd());
            // Only CR LF pairs are removed, so a lone LF stays in the result.
            builder.Replace("\r\n", "");

            stResult = builder.ToString();

            iStream.Position = iLastPosition;
            return stResult;
        }
    }
}
