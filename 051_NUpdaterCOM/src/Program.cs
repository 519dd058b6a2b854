using System;
using System.Reflection;
using System.Text;
using System.Xml;
using System.IO;
using eLog;
using eCrypt;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;


namespace NUpdater_COM
{


    /// <summary>
    /// COM-visible class with no generated class interface, so COM clients use the INUpdater
    /// interface it implements. One instance holds one session: connection settings, the parsed
    /// metryka and the state of one download run all live in its fields.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("8816A4B2-97E2-4e5b-85B9-23A8564EA114")]
    [System.Runtime.InteropServices.ProgId("NUpdater_COM.NUpdater")]
    public class NUpdater : INUpdater
    {

        /// <summary>
        /// Size in bytes of the read buffer in the download loop of m_Downer_DoWork; each Read asks
        /// for at most this many bytes, and fewer for the last piece of a file.
        /// </summary>
        private const long MaxBuff = 8000;
        private const string AdresUslugi = "FENLAZA/FENLAZA/FENLAZA.svc";	//V 1.0.0.1

        private const string HttpPrefix = "http://";
        /// <summary>
        /// Raw node list as given to UstawParametryPolaczenia, kept so that DajMetryke can draw
        /// again from it when the current node fails. With a ";" it holds alternating node and
        /// weight items; without one it is used whole as the service URL.
        /// </summary>
        private string m_Adresy;  //V 1.0.0.1
        /// <summary>
        /// Current service URL: either a drawn node plus AdresUslugi or m_Adresy unchanged.
        /// m_Downer_DoWork takes only its scheme, host and port to build download addresses.
        /// </summary>
        private string m_AdresUslugi;
        /// <summary>
        /// Timeout in milliseconds, used for the SOAP client and for each download request.
        /// </summary>
        private int m_Timeout;
        /// <summary>
        /// Proxy settings applied in the same way to the SOAP client in DajMetryke and to each
        /// WebRequest in the worker; an empty user name makes both use the default credentials
        /// instead.
        /// </summary>
        private bool m_bUseProxy;
        private string m_SerwerProxyHttp;
        private ushort m_sHttpProxyPort;
        private string m_SerwerProxyHttpUzytkownik;
        private string m_SerwerProxyHttpHaslo;
        /// <summary>
        /// Either a path ending in ".xml", used as the certificate engine's configuration file, or
        /// a folder in which "konfiguracja.xml" is used; the test is a case-insensitive suffix
        /// check.
        /// </summary>
        private string m_LokalizacjaKonfiguracjaXML;
        /// <summary>
        /// True while the worker runs. RozpocznijPobieranie sets it before starting the worker, the
        /// worker clears it when it ends, and TrwaPobieranie reads it to report whether downloading
        /// is still going on.
        /// </summary>
        private bool m_bPobieranie;
        /// <summary>
        /// Abort request set by PrzerwijPobieranie; the worker checks it before each file, so a
        /// file already in progress is finished first.
        /// </summary>
        private bool m_bAbort;
        /// <summary>
        /// Set when a run has ended: by the worker itself, again by the RunWorkerCompleted handler,
        /// or at once by RozpocznijPobieranie when there is nothing to download.
        /// </summary>
        private bool m_bComplete;
        /// <summary>
        /// Set together with m_ThError when the worker ends on an exception; TrwaPobieranie then
        /// logs the message and DajWynik reports it.
        /// </summary>
        private bool m_bThError;
        /// <summary>
        /// Message from the worker's failure; RozpocznijPobieranie empties it, so TrwaPobieranie
        /// returns an empty text for a run without errors.
        /// </summary>
        private string m_ThError;
        /// <summary>
        /// Last URL in use: the service URL during DajMetryke, then each built download URL, so the
        /// worker's error text can name where a failure happened.
        /// </summary>
        private string m_OstURL;
        /// <summary>
        /// Error text left by Ping, which DajMetryke hands on to its caller when both connection
        /// attempts fail.
        /// </summary>
        private string m_KomunikatBladu;
        /// <summary>
        /// Chooses the worker's data source: true (set by DajMetryke) downloads over HTTP, false
        /// (set by DajMetrykeOffline) copies from m_FolderOffline.
        /// </summary>
        private bool m_OnLine;
        /// <summary>
        /// Folder of the metryka picked in DajMetrykeOffline; in offline mode the worker reads each
        /// component from here under its nazwa_pliku.
        /// </summary>
        private string m_FolderOffline;

        /// <summary>
        /// Temporary location passed to RozpocznijPobieranie; DajWynik passes it as the files
        /// location to its final check.
        /// </summary>
        private string m_Lokalizacja;
        /// <summary>
        /// Metryka path and version stored by RozpocznijPobieranie; the path is reused by DajWynik
        /// for its final check, and the version is only stored.
        /// </summary>
        private string m_LokalizacjaPlikuMetryki;
        private string m_WersjaMetryki;
        /// <summary>
        /// Entries still to be fetched, from GenerujListeIdent; their order fixes the index used in
        /// the two result arrays, and JestWIdent looks names up in it.
        /// </summary>
        private System.Collections.Generic.List<MetrykaElement> m_ListaIdentyfikatorow;
        /// <summary>
        /// Per-entry results in the form "typ;path", null until the worker handles that index; same
        /// length and order as m_ListaIdentyfikatorow.
        /// </summary>
        private string[] m_ListaPlikow;
        /// <summary>
        /// Per-entry status, parallel to m_ListaPlikow: -1 not done, 1 already present with the
        /// right hash, 0 written by this run.
        /// </summary>
        private int[] m_ListaStatusowPobraniaPlikow;
        /// <summary>
        /// Overall result: -1 while running or after an error, 0 when the loop ran to the end, 1
        /// when it stopped on m_bAbort.
        /// </summary>
        private int m_StatusPobraniaPlikow;
        /// <summary>
        /// Worker created anew by each RozpocznijPobieranie that has something to fetch;
        /// PrzerwijPobieranie calls CancelAsync on it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_Downer;

        /// <summary>
        /// Progress shared with DajPostep: the current component name, its percentage, and the
        /// overall percentage computed as m_PostepRozmiary * 100 / m_Rozmiary.
        /// </summary>
        private string m_NazwaKomponentu;
        private int m_PostepProcKomponentu;
        private int m_PostepProcWszystkich;
        /// <summary>
        /// Total bytes to fetch, summed from the rozmiar fields by GenerujListeIdent;
        /// m_PostepRozmiary counts bytes read plus the sizes of files skipped because they already
        /// matched.
        /// </summary>
        private long m_Rozmiary;
        private long m_PostepRozmiary;

        /// <summary>
        /// All entries of the metryka from GenerujListe; GenerujListeIdent reads it, so it has to
        /// be filled first.
        /// </summary>
        System.Collections.Generic.List<MetrykaElement> m_ListaMetryki;

        /// <summary>
        /// Extra entropy passed to every ProtectedData call in this class, so text protected by one
        /// of the Protect methods can only be recovered by the matching Unprotect method using this
        /// same array.
        /// </summary>
        private static byte[] s_aditionalEntropy = new byte[] { 0, 0, 0, 0, 0 };

        /// <summary>
        /// One &lt;komponent&gt; element of the metryka as read by GenerujListe. Every field holds
        /// the text as it stands in the XML, and rozmiar is converted to a byte count only where it
        /// is used; lokalizacja and lokalizacja_tmp do not come from the XML but from the folder
        /// arguments of GenerujListe.
        /// </summary>
        public class MetrykaElement
        {
            public string nazwa_komponentu;
            public string rozmiar;
            public string nazwa_pliku;
            public string adreswz_url;
            public string skrot;
            public string typ;
            public string lokalizacja;
            public string lokalizacja_tmp;
            /// <summary>
            /// True when a &lt;spakowany&gt; child is present. The code then compares
            /// skrot_po_spakowaniu with the archive file as named (WeryfikujAutentycznoscSPC), and
            /// skrot with the file whose name has ".zip" removed (WeryfikujAutentycznosc,
            /// GenerujListeIdent).
            /// </summary>
            public bool spakowany;
            public string skrot_po_spakowaniu;

        }

        /// <summary>
        /// Encrypts ASCII text with the Windows data protection API in the current user's scope and
        /// returns it as Base64; UnprotectU run by the same user reverses it. Null or empty input
        /// throws.
        /// </summary>
        public string ProtectU(string strIN)
        {
            if (String.IsNullOrEmpty(strIN))
            {
                throw new Exception("Podany parametr wejsciowy strIN jest pusty.");
            }
            // ASCII encoding turns every character outside 0 to 127 into "?", so such characters
            // do not survive a round trip.
            byte[] data = ASCIIEncoding.ASCII.GetBytes(strIN);
            byte[] Protected = System.Security.Cryptography.ProtectedData.Protect(
                userData: data,
                optionalEntropy: s_aditionalEntropy,
                scope: System.Security.Cryptography.DataProtectionScope.CurrentUser);
            //zwracany wynik jest kodowany w base64
            return (Convert.ToBase64String(Protected));
        }

        /// <summary>
        /// Reverses ProtectU: decodes Base64, decrypts in the current user's scope and reads the
        /// bytes as ASCII. Null or empty input throws, and text that is not Base64 throws
        /// FormatException.
        /// </summary>
        public string UnprotectU(string base64strIN)
        {
            if (String.IsNullOrEmpty(base64strIN))
            {
                throw new Exception("Podany parametr wejsciowy base64strIN jest pusty.");
            }
            byte[] data = Convert.FromBase64String(base64strIN);
            byte[] unProtected = System.Security.Cryptography.ProtectedData.Unprotect(
                encryptedData: data,
                optionalEntropy: s_aditionalEntropy,
                scope: System.Security.Cryptography.DataProtectionScope.CurrentUser);
            //Wejscie w base64 jest tym samym tekstem juz odkodowanym
            return (ASCIIEncoding.ASCII.GetString(unProtected));
        }

        /// <summary>
        /// Same as ProtectU but in the machine scope, so any account on this computer can reverse
        /// it with Unprotect.
        /// </summary>
        public string Protect(string strIN)
        {
            if (String.IsNullOrEmpty(strIN))
            {
                throw new Exception("Podany parametr wejsciowy strIN jest pusty.");
            }
            byte[] data = ASCIIEncoding.ASCII.GetBytes(strIN);
            byte[] Protected = System.Security.Cryptography.ProtectedData.Protect(
                userData: data,
                optionalEntropy: s_aditionalEntropy,
                scope: System.Security.Cryptography.DataProtectionScope.LocalMachine);
            //zwracany wynik jest kodowany w base64
            return (Convert.ToBase64String(Protected));
        }

        /// <summary>
        /// Reverses Protect; null or empty input throws, and text that is not Base64 throws
        /// FormatException.
        /// </summary>
        public string Unprotect(string base64strIN)
        {
            if (String.IsNullOrEmpty(base64strIN))
            {
                throw new Exception("Podany parametr wejsciowy base64strIN jest pusty.");
            }
            byte[] data = Convert.FromBase64String(base64strIN);
            byte[] unProtected = System.Security.Cryptography.ProtectedData.Unprotect(
                encryptedData: data,
                optionalEntropy: s_aditionalEntropy,
                scope: System.Security.Cryptography.DataProtectionScope.LocalMachine);
            //Wejscie w base64 jest tym samym tekstem juz odkodowanym
            return (ASCIIEncoding.ASCII.GetString(unProtected));
        }
        /// <summary>
        /// Leaves all settings unset; UstawParametryPolaczenia has to run before DajMetryke or
        /// DajMetrykeOffline, which read the fields it fills.
        /// </summary>
        public NUpdater()
        {
            
        }


        /// <summary>
        /// Stores connection settings and resets the session flags. It returns true unless
        /// LosujAdres throws, in which case that exception reaches the caller. The proxy password
        /// is stored but not written to the log.
        /// </summary>
        public bool UstawParametryPolaczenia(string Adresy, //V 1.0.0.1	   
                                             int Timeout, 
                                             bool UseProxy, 
                                             string SerwerProxyHttp, 
                                             ushort sHttpProxyPort, 
                                             string SerwerProxyHttpUzytkownik, 
                                             string SerwerProxyHttpHaslo, 
                                             string LokalizacjaKonfiguracjaXML)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "m_Adresy", Adresy);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "m_Timeout", Convert.ToString(Timeout));
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "m_bUseProxy", Convert.ToString(UseProxy));
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "m_SerwerProxyHttp", SerwerProxyHttp);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "m_sHttpProxyPort", Convert.ToString(sHttpProxyPort));
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "m_SerwerProxyHttpUzytkownik", SerwerProxyHttpUzytkownik);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "m_LokalizacjaKonfiguracjaXML", LokalizacjaKonfiguracjaXML);
            // This is a process-wide static, so it affects every HttpWebRequest and SOAP call in
            // the process: requests with a body are sent without first waiting for a "100
            // Continue" reply.
            System.Net.ServicePointManager.Expect100Continue = false;
            m_Adresy = Adresy;  //V.1.0.0.1
            // The first node is drawn here with nothing excluded; for a value without ";" the
            // string itself becomes the service URL.
            m_AdresUslugi = LosujAdres(m_Adresy, null);
            // e.g. a Timeout of 30 gives 30000.
            m_Timeout = Timeout * 1000;  // Ustawione w komponencie oczekiwane w sekundach -> konwersja na milisekundy
            m_bUseProxy = UseProxy;
            m_SerwerProxyHttp = SerwerProxyHttp;
            m_sHttpProxyPort = sHttpProxyPort;
            m_SerwerProxyHttpUzytkownik = SerwerProxyHttpUzytkownik;
            m_SerwerProxyHttpHaslo = SerwerProxyHttpHaslo;
            m_LokalizacjaKonfiguracjaXML = LokalizacjaKonfiguracjaXML;
            // Download flags and offline settings start from a clean state, so a previous session
            // on the same object does not carry into the next one.
            m_bPobieranie = false;
            m_bComplete = false;
            m_bAbort = false;
            m_OstURL = "";
            m_OnLine = true;
            m_FolderOffline = "";
            m_KomunikatBladu = "";

            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "m_AdresUslugi", m_AdresUslugi);

            kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            return true;
        }

        /// <summary>
        /// Echo test of the service: sends the bytes 0 to 9 to CheckTransmision and succeeds only
        /// if the same ten bytes come back in the same order. On failure it returns false and
        /// leaves its reason in m_KomunikatBladu; an exception from the call, such as a timeout, is
        /// caught and also gives false.
        /// </summary>
        private bool Ping( ref FENLAZARef.FENLAZA pub)
        {
            try
            {
                kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);

                uint ArrayLen = 10;


                byte[] ArrayDAT = new Byte[ArrayLen];
                int i;
                for (i = 0; i < ArrayLen; i++)
                {
                    ArrayDAT[i] = Convert.ToByte(i);
                }

                byte[] ArrayO = null;
                uint ArrayLenO = 0;
                kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Wejście: CheckTransmision");
                
                pub.CheckTransmision(ArrayDAT, ArrayLen, out ArrayO, out ArrayLenO);
                kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Wyjście: CheckTransmision");
                bool bOk = true;

                // A length mismatch fails before the element loop, so the loop reads ArrayO only
                // when the service reported ten bytes.
                if (ArrayLenO != ArrayLen)
                {
                    bOk = false;
                }
                else
                {
                    for (i = 0; i < ArrayLen; i++)
                    {
                        if (ArrayO[i] != ArrayDAT[i])
                        {
                            bOk = false;
                            break;
                        }
                    }
                }

                if (!bOk)
                {
                    m_KomunikatBladu = "Błąd połączenia z usługą. Serwer zwrócił niepoprawne dane zwrotne.";
                    kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, m_KomunikatBladu);
                }
                else
                {
                    // The stop entry is written only on success; the failure branches write an
                    // error entry instead.
                    kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                }
                return bOk;
            }
            catch (Exception e)
            {
                m_KomunikatBladu = "Błąd połączenia z usługą. Wyjątek wewn.: " + e.Message;
                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Wyjątek: " + m_KomunikatBladu);
                return false;
            }

        }

        /// <summary>
        /// Funkcja losuje adres usługi webserwisu na podstawie otrzymanej listy adresów i ich wag.
        /// </summary>
        /// <param name="Adresy"></param>
        /// <param name="Pomin"></param>
        /// <returns></returns>
        public string LosujAdres(string Adresy, string Pomin)                   //V.1.0.0.1
        {
            try
            {
                kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);

                // Without ";" there is nothing to draw from: the input is returned unchanged, with
                // no prefix or service path added.
                if ((Adresy.Length > 0) && (Adresy.Contains(";")))
                {
                    kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Rozpoczęcie losowania");

                    string m_AdresyBuffer = Adresy;
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Adresy", Adresy);
                    // The http:// prefix is stripped so that the host part of each pair is uniform.
                    // It is added back once the node has been chosen; an https:// address keeps its
                    // scheme.
                    if (m_AdresyBuffer.Contains(HttpPrefix))
                    {
                        m_AdresyBuffer = Adresy.Replace(HttpPrefix, "");
                    }
                    System.Collections.Generic.Dictionary<string, int> adresyDict = new System.Collections.Generic.Dictionary<string, int>();
                    string result = null;
                    string losowanyAdres = null;

                    string[] arr = m_AdresyBuffer.Split(';');
                    int i, pomInt;
                    int ileRekordow = arr.GetLength(0);

                    if (ileRekordow > 0)
                    {
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Liczba adresów wyodrębniona", Convert.ToString(ileRekordow / 2));
                        for (i = 0; i < ileRekordow; i += 2)
                        {
                            kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Element 1", arr[i]);
                            kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Element 2", arr[i + 1]);
                            pomInt = 0;
                            try
                            {
                                pomInt = Convert.ToInt32(arr[i + 1]);
                                // The exclusion is a case-insensitive substring test, so a node is
                                // dropped whenever its name appears anywhere in Pomin, which in
                                // DajMetryke is the full URL of the failed node.
                                if ((Pomin != null) && (Pomin.ToLower().Contains(arr[i].ToLower())))
                                {
                                    pomInt = 0;
                                }
                                if (pomInt > 0)
                                {
                                    // Dictionary.Add throws on a node listed twice; the catch just
                                    // below handles that like a bad weight, so the second entry is
                                    // skipped with an error log.
                                    adresyDict.Add(arr[i], pomInt);
                                }
                                else if (pomInt == -1) //tryb WIND 
                                {
                                    // A weight of -1 discards all nodes gathered so far and ends
                                    // the scan, so this node is chosen for certain and pairs after
                                    // it are not read.
                                    adresyDict.Clear();
                                    adresyDict.Add(arr[i], 100);
                                    break;
                                }
                            }
                            catch
                            {
                                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Błąd konwersji liczby całkowitej dla Elementu 2.");
                            }
                        }
                        // e.g. A with 30 and B with 70 give 100; an empty dictionary gives 0.
                        int sumaWag = 0;
                        foreach (int wag in adresyDict.Values)
                        {
                            sumaWag += wag;
                        }
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Suma wag", Convert.ToString(sumaWag));

                        // Seeded from the clock ticks, so two calls within the same tick draw the
                        // same number.
                        System.Random rnd = new Random((int)DateTime.Now.Ticks);
                        // Next(sumaWag) gives 0 to sumaWag - 1, and 0 when the sum is 0.
                        int losowanaWartosc = rnd.Next(sumaWag);
                        int sumaItemow = 0;
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Wartość losowa", Convert.ToString(losowanaWartosc));
                        // Keys are walked in the dictionary's enumeration order. With A 30 and B
                        // 70, draws 0 to 30 satisfy draw - 30 <= 0 and pick A, while draws 31 to
                        // 99 pick B at the running total 100. With an empty dictionary nothing is
                        // picked.
                        foreach (string item in adresyDict.Keys)
                        {
                            sumaItemow += adresyDict[item];
                            if ((losowanaWartosc - sumaItemow) <= 0)
                            {
                                losowanyAdres = item;
                                break;
                            }
                        }
                    }

                    // When no node was picked, result stays null and null is returned; DajMetryke
                    // then keeps its current URL through the ?? operator.
                    if (losowanyAdres != null)
                    {
                        if (!losowanyAdres.StartsWith(HttpPrefix) && !losowanyAdres.StartsWith("https://")) losowanyAdres = HttpPrefix + losowanyAdres;
                        if (!losowanyAdres.EndsWith("/")) losowanyAdres += "/";
                        result = losowanyAdres + AdresUslugi;
                    }
                    kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Wylosowany adres: " + result);
                    
                    kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);

                    return result;
                }
                else
                {
                    kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                    return Adresy;
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a null Adresy, is rethrown as a new exception whose text
                // names the input; the original survives only as its message.
                throw new Exception("Błąd losowania adresów. Przekazany parametr adresu: " + Adresy + " jest niepoprawny. " + ex.Message);
            }
        }

        /// <summary>
        /// Online fetch of the metryka. Returns true with StatusMetryki 1 when a validly signed
        /// metryka differs from the file at LokalizacjaObecnejMetryki, or that file is unreadable,
        /// and has been saved to LokalizacjaTymczasowaMetryki; true with StatusMetryki 0 when both
        /// hash the same. Returns false with KomunikatBladu set when both nodes fail Ping, a
        /// signature, certificate list or chain check fails, PUB_METRYKA is absent, or anything
        /// throws. Metryka and WielkoscMetryki keep the received bytes even when a later check
        /// fails.
        /// </summary>
        public bool DajMetryke(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string WersjaSystemu, string LokalizacjaObecnejMetryki, string LokalizacjaTymczasowaMetryki, out int StatusMetryki, out long WielkoscMetryki, out byte[] Metryka, out string KomunikatBladu)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "NazwaProducenta", NazwaProducenta);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "NazwaOprogramowania", NazwaOprogramowania);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "WersjaOprogramowania", WersjaOprogramowania);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "WersjaSystemu", WersjaSystemu);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaObecnejMetryki", LokalizacjaObecnejMetryki);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaTymczasowaMetryki", LokalizacjaTymczasowaMetryki);
            KomunikatBladu = "";
            WielkoscMetryki = 0;
            Metryka = null;
            StatusMetryki = 0;
            // Recorded first; the worker's error text uses it until the worker builds a download
            // URL of its own.
            m_OstURL = m_AdresUslugi;
            // Switches the worker to HTTP downloads; DajMetrykeOffline sets the opposite.
            m_OnLine = true;
            try
            {
                FENLAZARef.FENLAZA pub = new FENLAZARef.FENLAZA();
                // With an empty URL the client keeps whatever Url the FENLAZARef.FENLAZA
                // constructor gave it.
                if (m_AdresUslugi.Length > 0)
                {
                    pub.Url = m_AdresUslugi;
                }
                // The client is set to SOAP 1.2 with MTOM required, and to the millisecond timeout
                // from UstawParametryPolaczenia.
                pub.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                pub.RequireMtom = true;
                pub.Timeout = m_Timeout;

                if (m_bUseProxy)
                {
                    kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Użycie serwera proxy.");
                    string prefix = "";
                    if (!m_SerwerProxyHttp.StartsWith(HttpPrefix) && !m_SerwerProxyHttp.StartsWith("https://")) prefix = HttpPrefix;
                    System.Net.WebProxy proxy = new System.Net.WebProxy(String.Format("{0}{1}:{2}", prefix, m_SerwerProxyHttp, m_sHttpProxyPort));
                    // Explicit credentials are used when a user name is set; otherwise the proxy
                    // gets the default credentials of the current account.
                    proxy.UseDefaultCredentials = false;
                    if (!String.IsNullOrEmpty(m_SerwerProxyHttpUzytkownik))
                    {
                        proxy.Credentials = new System.Net.NetworkCredential(
                            m_SerwerProxyHttpUzytkownik,
                            m_SerwerProxyHttpHaslo);
                    }
                    else
                    {
                        proxy.UseDefaultCredentials = true;
                    }
                    pub.Proxy = proxy;
                }

                // The same client object is reused for the second attempt; only its Url changes,
                // so proxy, timeout and SOAP settings carry over.
                bool res = Ping(ref pub);
                if (!res)
                {
                    kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Wystąpił problem z połączeniem z węzłem (następuje próba przełączenia na inny).");
                    // The failed URL is passed as Pomin, which drops its node from the draw; if no
                    // other node has weight, LosujAdres returns null and the same URL is tried
                    // once more. With a single-address setting the input comes back unchanged, so
                    // the retry also goes to the same address.
                    m_AdresUslugi = LosujAdres(m_Adresy, m_AdresUslugi) ?? m_AdresUslugi;
                    if (m_AdresUslugi.Length > 0)
                    {
                        pub.Url = m_AdresUslugi;
                    }
                    // Only two attempts in total; a second failure returns false with Ping's
                    // message.
                    res = Ping(ref pub);
                    if (!res)
                    {
                        KomunikatBladu = m_KomunikatBladu;
                        return false;
                    }
                    kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Nastąpiło poprawne przełączenie na drugi węzeł.");
                    kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Adres usługi", m_AdresUslugi);
                }

                // The configuration file follows the same rule as everywhere in this class: a path
                // ending in ".xml" is used as is, and anything else is treated as a folder
                // containing "konfiguracja.xml".
                SCertificatesLib.VCertificateChain certEngine = new SCertificatesLib.VCertificateChainClass();
                if (m_LokalizacjaKonfiguracjaXML.ToLower().EndsWith(".xml"))
                {
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "SetConfigFile", m_LokalizacjaKonfiguracjaXML);
                    certEngine.SetConfigFile(m_LokalizacjaKonfiguracjaXML);
                }
                else
                {
                    string konfFullPath = System.IO.Path.Combine(m_LokalizacjaKonfiguracjaXML, "konfiguracja.xml");
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "SetConfigFile", konfFullPath);
                    certEngine.SetConfigFile(konfFullPath);
                }
                eCryptXML eCXML = new eCryptXML();

                System.Xml.XmlDocument xd = new XmlDocument();
                xd.PreserveWhitespace = true;
                // The signed document arrives as raw bytes in Metryka; nothing is checked until
                // the hashes and signature below.
                pub.DajMetryke(NazwaProducenta, NazwaOprogramowania, WersjaOprogramowania, WersjaSystemu, out Metryka);

                // GetLength(0) is the byte count; a null Metryka would throw here into the outer
                // catch.
                WielkoscMetryki = Metryka.GetLength(0);

                // Hash of the current metryka; any read failure, such as a missing file, leaves it
                // null, which later counts as a change.
                string obecny_hash = null;
                try
                {
                    byte[] obecnaMetryka = File.ReadAllBytes(LokalizacjaObecnejMetryki);
                    obecny_hash = eCryptCMS.SHA1AsB64String(obecnaMetryka);
                }
                catch (Exception)
                {
                    // Plik nie istnieje.
                }
                string nowy_hash = eCryptCMS.SHA1AsB64String(Metryka);

                System.IO.MemoryStream ms = new System.IO.MemoryStream(Metryka);
                System.Xml.XmlTextReader xr = new System.Xml.XmlTextReader(ms);
                // With no resolver, external entities and DTD references in the received XML are
                // not fetched.
                xr.XmlResolver = null;
                xd.Load(xr);

                System.Security.Cryptography.X509Certificates.X509Certificate2 certBack;
                // Checks the signature in xd and returns a certificate through certBack, which the
                // chain checks below use.
                if (eCXML.VerifySignatureFile(ref xd, out certBack))
                {
                    byte[] certData = certBack.GetRawCertData();
                    // The chain is built for the current time with the OCSP and CRL revocation
                    // mode; the results are read from rr after VerifyAndReportCertChain.
                    certEngine.BuildCertificateChain(ref certData[0], (uint)certBack.GetRawCertData().GetLength(0), SCertificatesLib.CERTIFCATE_REVOCATION_CHECK_MODE.OCSP_AND_CRL, System.DateTime.Now);
                    SCertificatesLib.CertVerificationReportTree rr = new SCertificatesLib.CertVerificationReportTreeClass();
                    certEngine.VerifyAndReportCertChain(rr);
                    kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, rr.VerifyChainError);
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Lista CRL", rr.CrlPresent == true ? "brak" : "znaleziona");
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Revocation", rr.Revocation == true ? "występuje" : "brak");
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "VerifyStatus", rr.VerifyStatus == true ? "pozytywny" : "negatywny");
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Chain", rr.NoFullChain == true ? "niekompletny" : "kompletny");
                    // CAOnList is read from the engine after the chain check; false ends the
                    // method before any status or file change.
                    if (!certEngine.CAOnList)
                    {
                        KomunikatBladu = "Certyfikat nie znajduje się na liście obsługiwanych certyfikatów.";
                        return false;
                    }
					/*
						W przypadku gdy w wyniku weryfiakcji zwróconej przez silnik certyfikatów pojawiłay się problemy występuje dodatkowa weryfikacja CRL jeśli dostępne.
					*/
                    if (!rr.VerifyStatus || rr.CrlPresent || rr.Revocation)
                    {
                        // The fallback check replaces res only when the engine reported a problem;
                        // otherwise res still holds true from the last successful Ping, so a clean
                        // engine report passes.
                        res = eCXML.VerifyChain(certBack, out KomunikatBladu);
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Weryfikacja post", res ? "pozytywna" : "negatywna");
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Weryfikacja komunikat", KomunikatBladu);
                    }
                    if (!res)
                    {
                        // On failure the engine's chain error text replaces whatever VerifyChain
                        // put in KomunikatBladu.
                        KomunikatBladu = rr.VerifyChainError;
                        return false;
                    }
                    // A document with a valid signature but no PUB_METRYKA element is still
                    // rejected.
                    System.Xml.XmlNodeList xn = xd.GetElementsByTagName("PUB_METRYKA");
                    if (xn.Count < 1)
                    {
                        KomunikatBladu = "Niepoprawny format metryki. Brak danych.";
                        return false;
                    }

                    // Comparison is on hashes of the whole byte content, so any byte difference,
                    // such as a whitespace change, counts as a new metryka.
                    if ((obecny_hash == null) || (obecny_hash != nowy_hash))
                    {
                        StatusMetryki = 1;  // Oznacza, że należy uruchomić pobieranie plików.
                        string folderName = System.IO.Path.GetDirectoryName(LokalizacjaTymczasowaMetryki);
                        string fileName = System.IO.Path.GetFileNameWithoutExtension(LokalizacjaTymczasowaMetryki);
                        string fileExt = System.IO.Path.GetExtension(LokalizacjaTymczasowaMetryki);
                        string newFullFileName = null;
                        int i = 0;
                        // Builds a free backup name next to the temporary file, e.g. "metryka.xml"
                        // becomes "metryka_yyyy_MM_dd_HH_mm_ss_0.xml" with the current time, and
                        // the counter rises until no file has that name.
                        do
                        {
                            newFullFileName = System.IO.Path.Combine(folderName, fileName) + "_" + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "_" + Convert.ToString(i) + fileExt;	//V.1.0.0.1
                            i++;
                        }
                        while(System.IO.File.Exists(newFullFileName));
                        // An existing temporary metryka is moved aside first; WriteAllBytes then
                        // creates or overwrites the file at LokalizacjaTymczasowaMetryki.
                        if ((System.IO.File.Exists(LokalizacjaTymczasowaMetryki)) && (!System.IO.File.Exists(newFullFileName)))
                        {
                            System.IO.File.Move(LokalizacjaTymczasowaMetryki,  newFullFileName);
                        }
                        System.IO.File.WriteAllBytes(LokalizacjaTymczasowaMetryki, Metryka);
                    }
                    kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                    return true;
                }
                else
                {
                    KomunikatBladu = "Niepoprawny format podpisu pod metryką.";
                    return false;
                }
            }
            catch (System.Exception e)
            {
                // Every exception ends as false with its message; the inner exception and stack
                // trace go only to the log.
                KomunikatBladu = e.Message;
                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "InnerException", e.InnerException != null ? e.InnerException.Message : "");
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StackTrace", e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Checks the signature and certificate chain of a metryka file on disk and returns a code:
        /// 0 valid; 1 when the engine's configuration file or the metryka is missing, or the
        /// signature check fails; 2 when the certificate is not on the engine's list; 3 when the
        /// chain check fails; -1 on an exception, with its message in KomunikatBladu. The public
        /// verification methods turn 0 into file checks, 2 and 3 into status 3, 1 into 4 and -1
        /// into 2.
        /// </summary>
        private int WalidacjaPlikuMetryki(string LokalizacjaPlikuMetryki, out string KomunikatBladu)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikuMetryki", LokalizacjaPlikuMetryki);
            KomunikatBladu = "";

            try
            {


                SCertificatesLib.VCertificateChain certEngine = new SCertificatesLib.VCertificateChainClass();

                // The existence check applies to the file that the folder-or-file choice below
                // gives: the file itself, or "konfiguracja.xml" in the folder given.
                if (!System.IO.File.Exists(m_LokalizacjaKonfiguracjaXML.ToLower().EndsWith(".xml") ? m_LokalizacjaKonfiguracjaXML : System.IO.Path.Combine(m_LokalizacjaKonfiguracjaXML, "konfiguracja.xml")))
                {
                    KomunikatBladu = "Nie znaleziono pliku konfiguracja.xml w podanej lokalizacji.";
                    return 1;
                }

                if (m_LokalizacjaKonfiguracjaXML.ToLower().EndsWith(".xml"))
                {
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "SetConfigFile", m_LokalizacjaKonfiguracjaXML);
                    certEngine.SetConfigFile(m_LokalizacjaKonfiguracjaXML);
                }
                else
                {
                    string konfFullPath = System.IO.Path.Combine(m_LokalizacjaKonfiguracjaXML, "konfiguracja.xml");
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "SetConfigFile", konfFullPath);
                    certEngine.SetConfigFile(konfFullPath);
                }
                eCryptXML eCXML = new eCryptXML();



                // The metryka is looked for after the configuration file, so a missing
                // configuration is reported first, with the same code 1.
                if (!System.IO.File.Exists(LokalizacjaPlikuMetryki))
                {
                    KomunikatBladu = "Nie znaleziono pliku metryki w podanej lokalizacji.";
                    return 1;
                }

                System.Security.Cryptography.X509Certificates.X509Certificate2 certBack;
                // Here the signature is checked from the file path, while DajMetryke and
                // DajMetrykeOffline check an XmlDocument they loaded with no resolver.
                if (eCXML.VerifySignatureFile(LokalizacjaPlikuMetryki, out certBack))
                {
                    byte[] certData = certBack.GetRawCertData();
                    certEngine.BuildCertificateChain(ref certData[0], (uint)certBack.GetRawCertData().GetLength(0), SCertificatesLib.CERTIFCATE_REVOCATION_CHECK_MODE.OCSP_AND_CRL, System.DateTime.Now);
                    SCertificatesLib.CertVerificationReportTree rr = new SCertificatesLib.CertVerificationReportTreeClass();
                    certEngine.VerifyAndReportCertChain(rr);
                    if (!certEngine.CAOnList)
                    {
                        KomunikatBladu = "Certyfikat nie znajduje się na liście obsługiwanych certyfikatów.";
                        return 2;
                    }
					/*
						W przypadku gdy w wyniku weryfiakcji zwróconej przez silnik certyfikatów pojawiłay się problemy występuje dodatkowa weryfikacja CRL jeśli dostępne.
					*/
                    bool  res = rr.VerifyStatus;
                    // The fallback VerifyChain runs when the engine reports a negative status, a
                    // CRL or a revocation, and its result then decides; otherwise res keeps the
                    // engine's positive VerifyStatus.
                    if (!rr.VerifyStatus || rr.CrlPresent || rr.Revocation)
					{
						 res = eCXML.VerifyChain(certBack, out KomunikatBladu);
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Weryfikacja post", res ? "pozytywna" : "negatywna");
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Weryfikacja komunikat", KomunikatBladu);
					}
                    
                    if (!res)
                    {
                        KomunikatBladu = rr.VerifyChainError;
                        return 3;
                    }
                    
                    kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);

                    return 0;
                }
                else
                {
                    KomunikatBladu = "Walidacja sygnatury pliku metryki zwróciła wynik negatywny.";
                    return 1;  // Negatywna walidacja podpisu.
                }
            }
            catch (Exception e)
            {
                KomunikatBladu = e.Message;
                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "InnerException", e.InnerException != null ? e.InnerException.Message : "");
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StackTrace", e.StackTrace);
                return -1;  // Wyjątek
            }
        }



        /// <summary>
        /// Checks installed files against a validly signed metryka. Kompletna true hashes every
        /// listed file and counts a missing or unreadable one as failed; false hashes only files
        /// that exist and treats absent ones as matching. StatusWeryfikacji is 0 when all match, 5
        /// when some differ (names in KomunikatBledu), 3, 4 or 2 from the metryka check, 1 when the
        /// metryka is missing and -1 on an exception; the method returns false only for 1 and -1.
        /// </summary>
        public bool WeryfikujAutentycznosc(bool Kompletna, string LokalizacjaPlikow, string LokalizacjaPlikuMetryki, out int StatusWeryfikacji, out string KomunikatBledu)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Kompletna", Kompletna?"true":"false");
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikow", LokalizacjaPlikow);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikuMetryki", LokalizacjaPlikuMetryki);
            // 6 is only a starting value; each return path below sets another status.
            StatusWeryfikacji = 6;
            KomunikatBledu = "";
            System.Collections.Generic.List<string> listaBledow = new System.Collections.Generic.List<string>();

            try
            {
                if (!System.IO.File.Exists(LokalizacjaPlikuMetryki))
                {
                    KomunikatBledu = "Nie znaleziono pliku metryki.";
                    StatusWeryfikacji = 1;
                    return false;
                }

                int res = WalidacjaPlikuMetryki(LokalizacjaPlikuMetryki, out KomunikatBledu);
                if (res == 0)
                {
                    bool bOsk = true;
                    // LokalizacjaPlikow may be one folder or "typ;folder" pairs; GenerujListe
                    // resolves each entry's folder from it, and the null temporary location is not
                    // used by these checks.
                    System.Collections.Generic.List<MetrykaElement> lista = GenerujListe(LokalizacjaPlikuMetryki, LokalizacjaPlikow, null);
                    string pliknazwa = null;
                    foreach (MetrykaElement m in lista)
                    {
                        pliknazwa = m.nazwa_pliku;
                        if (String.IsNullOrEmpty(pliknazwa))
                        {
                            pliknazwa = System.IO.Path.GetFileName(m.adreswz_url);
                        }
                        // For a packed entry the unpacked file is checked, e.g. "lib.zip" becomes
                        // "lib", and compared with skrot. Replace removes every ".zip" in the
                        // name, not only the ending.
                        if (m.spakowany && pliknazwa.EndsWith(".zip")) pliknazwa = pliknazwa.Replace(".zip", "");
                        if (String.IsNullOrEmpty(m.lokalizacja))
                        {
                            // An entry whose type has no folder in a "typ;folder" list leaves
                            // lokalizacja empty, and the whole check then ends with status -1.
                            throw new Exception("Błędny format parametru LokalizacjaPlikow w metodzie WeryfikujAutentycznosc.");
                        }

                        string fpath = System.IO.Path.Combine(m.lokalizacja, pliknazwa);
                        string b = null;
                        // Any hashing error is swallowed and leaves b null, which the comparison
                        // below counts as a mismatch.
                        try
                        {
                            if (Kompletna)
                            {
                                b = eCrypt.eCryptCMS.SHA1FileAsB64String(fpath);
                            }
                            else
                            {
                                if (System.IO.File.Exists(fpath))
                                {
                                    //tryb !Kompletna
                                    b = eCrypt.eCryptCMS.SHA1FileAsB64String(fpath);
                                }
                                else
                                {
                                    // In the partial mode an absent file is given the expected
                                    // hash, so only files that exist can fail.
                                    b = m.skrot;
                                }
                            }
                        }
                        catch
                        {
                        }

                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "sciezka", fpath);
                        if ((b == null) || (m.skrot == null) || (b != m.skrot))
                        {
                            bOsk = false;
                            listaBledow.Add(m.nazwa_pliku);
                        }
                    }
                    if (bOsk)
                    {
                        StatusWeryfikacji = 0;
                    }
                    else
                    {
                        // pliknazwa is non-null whenever an entry failed, because GenerujListe
                        // requires nazwa_pliku, so status 5 always comes with a header line
                        // followed by one failed name per line.
                        if (pliknazwa != null)
                        {
                            KomunikatBledu = "Błąd walidacji komponentu(ów):";
                            foreach (string s in listaBledow)
                            {
                                KomunikatBledu += "\n";
                                KomunikatBledu += s;
                            }
                        }
                        StatusWeryfikacji = 5;
                    }
                }
                else if (res == 2 || res == 3)
                {
                    StatusWeryfikacji = 3;
                }
                else if (res == 1)
                {
                    StatusWeryfikacji = 4;
                }
                else
                {
                    StatusWeryfikacji = 2;
                }
                kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                return true;
            }
            catch (Exception e)
            {
                KomunikatBledu = e.Message;
                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBledu);
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "InnerException", e.InnerException != null ? e.InnerException.Message : "");
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StackTrace", e.StackTrace);
                StatusWeryfikacji = -1;
                return false;
            }
        }


        /// <summary>
        /// Same checks and status codes as WeryfikujAutentycznosc, but in the partial mode a file
        /// is hashed only if it exists and its name is among the entries RozpocznijPobieranie
        /// queued for download; every other entry is taken as matching. DajWynik uses this mode for
        /// its final check.
        /// </summary>
        public bool WeryfikujAutentycznoscIdent(bool Kompletna, string LokalizacjaPlikow, string LokalizacjaPlikuMetryki, out int StatusWeryfikacji, out string KomunikatBledu)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Kompletna", Kompletna ? "true" : "false");
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikow", LokalizacjaPlikow);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikuMetryki", LokalizacjaPlikuMetryki);
            StatusWeryfikacji = 6;
            KomunikatBledu = "";
            System.Collections.Generic.List<string> listaBledow = new System.Collections.Generic.List<string>();

            try
            {
                if (!System.IO.File.Exists(LokalizacjaPlikuMetryki))
                {
                    KomunikatBledu = "Nie znaleziono pliku metryki.";
                    StatusWeryfikacji = 1;
                    return false;
                }

                int res = WalidacjaPlikuMetryki(LokalizacjaPlikuMetryki, out KomunikatBledu);
                if (res == 0)
                {
                    bool bOsk = true;
                    System.Collections.Generic.List<MetrykaElement> lista = GenerujListe(LokalizacjaPlikuMetryki, LokalizacjaPlikow, null);
                    string pliknazwa = null;
                    foreach (MetrykaElement m in lista)
                    {
                        pliknazwa = m.nazwa_pliku;
                        if (String.IsNullOrEmpty(pliknazwa))
                        {
                            pliknazwa = System.IO.Path.GetFileName(m.adreswz_url);
                        }
                        if (m.spakowany && pliknazwa.EndsWith(".zip")) pliknazwa = pliknazwa.Replace(".zip", "");

                        if (String.IsNullOrEmpty(m.lokalizacja))
                        {
                            throw new Exception("Błędny format parametru LokalizacjaPlikow w metodzie WeryfikujAutentycznosc.");
                        }

                        string fpath = System.IO.Path.Combine(m.lokalizacja, pliknazwa);
                        string b = null;
                        try
                        {
                            if (Kompletna)
                            {
                                b = eCrypt.eCryptCMS.SHA1FileAsB64String(fpath);
                                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "sciezka", fpath);
                            }
                            else
                            {
                                // JestWIdent reads m_ListaIdentyfikatorow; before any
                                // RozpocznijPobieranie that list is null, the lookup throws into
                                // the empty catch below, b stays null and the entry counts as
                                // failed.
                                bool jest = JestWIdent(pliknazwa);
                                if (jest)
                                {
                                    kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Plik na liście", pliknazwa);
                                }
                                else
                                {
                                    kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Plik pominięty", pliknazwa);
                                }
                                if ((System.IO.File.Exists(fpath)) && (jest != false))
                                {
                                    //tryb !Kompletna = „false” – weryfikowanie wybranych plików (tzw. weryfikacja kompletności lub przyrostowa)
                                    //weryfikowane pliki należą do grupy „Komponenty ewoluujące” (tzw. identyfikatory)
                                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "sciezka", fpath);
                                    b = eCrypt.eCryptCMS.SHA1FileAsB64String(fpath);
                                }
                                else
                                {
                                    // A file that is absent, or not among the queued entries, gets
                                    // the expected hash and passes.
                                    b = m.skrot;
                                }
                            }
                        }
                        catch
                        {
                        }

                        if ((b == null) || (m.skrot == null) || (b != m.skrot))
                        {
                            bOsk = false;
                            listaBledow.Add(m.nazwa_pliku);
                        }
                    }
                    if (bOsk)
                    {
                        StatusWeryfikacji = 0;
                    }
                    else
                    {
                        if (pliknazwa != null)
                        {
                            KomunikatBledu = "Błąd walidacji komponentu(ów):";
                            foreach (string s in listaBledow)
                            {
                                KomunikatBledu += "\n";
                                KomunikatBledu += s;
                            }
                        }
                        StatusWeryfikacji = 5;
                    }
                }
                else if (res == 2 || res == 3)
                {
                    StatusWeryfikacji = 3;
                }
                else if (res == 1)
                {
                    StatusWeryfikacji = 4;
                }
                else
                {
                    StatusWeryfikacji = 2;
                }
                kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                return true;
            }
            catch (Exception e)
            {
                KomunikatBledu = e.Message;
                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBledu);
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "InnerException", e.InnerException != null ? e.InnerException.Message : "");
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StackTrace", e.StackTrace);
                StatusWeryfikacji = -1;
                return false;
            }
        }

        /// <summary>
        /// Case-insensitive lookup of a file name among the queued entries, with ".zip" removed
        /// from each queued nazwa_pliku first, so "a.dll.zip" in the list matches "a.dll". Unlike
        /// in its callers, the removal here does not depend on spakowany.
        /// </summary>
        private bool JestWIdent(string nazwa)
        {
            for (int i = 0; i < m_ListaIdentyfikatorow.Count; i++)
            {
                MetrykaElement element = m_ListaIdentyfikatorow[i];
                string pliknazwa = element.nazwa_pliku;
                if (pliknazwa.EndsWith(".zip")) pliknazwa = pliknazwa.Replace(".zip", "");
                if (pliknazwa.ToLower() == nazwa.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the files exactly as named in the metryka, packed archives included: a packed
        /// entry is compared with skrot_po_spakowaniu, any other with skrot, and a missing file
        /// fails. Each failed entry's nazwa_pliku and typ are appended at matching positions to
        /// PlikiDoPodmiany and PlikiTyp when these are not null, after any items already in them.
        /// Status codes and return values follow WeryfikujAutentycznosc.
        /// </summary>
        public bool WeryfikujAutentycznoscSPC(
            string LokalizacjaPlikow,
            string LokalizacjaPlikuMetryki,
            out int StatusWeryfikacji,
            ref System.Collections.Generic.List<string> PlikiDoPodmiany,
            ref System.Collections.Generic.List<string> PlikiTyp,
            out string KomunikatBledu)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikow", LokalizacjaPlikow);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikuMetryki", LokalizacjaPlikuMetryki);
            StatusWeryfikacji = 6;
            KomunikatBledu = "";

            try
            {
                if (!System.IO.File.Exists(LokalizacjaPlikuMetryki))
                {
                    KomunikatBledu = "Nie znaleziono pliku metryki.";
                    StatusWeryfikacji = 1;
                    return false;
                }

                int res = WalidacjaPlikuMetryki(LokalizacjaPlikuMetryki, out KomunikatBledu);
                if (res == 0)
                {
                    bool bOsk = true;
                    System.Collections.Generic.List<MetrykaElement> lista = GenerujListe(LokalizacjaPlikuMetryki, LokalizacjaPlikow, null);
                    string pliknazwa = null;
                    foreach (MetrykaElement m in lista)
                    {
                        pliknazwa = m.nazwa_pliku;
                        if (String.IsNullOrEmpty(pliknazwa))
                        {
                            pliknazwa = System.IO.Path.GetFileName(m.adreswz_url);
                        }

                        if (String.IsNullOrEmpty(m.lokalizacja))
                        {
                            throw new Exception("Błędny format parametru LokalizacjaPlikow w metodzie WeryfikujAutentycznosc.");
                        }

                        string fpath = System.IO.Path.Combine(m.lokalizacja, pliknazwa);

                        string b = null;
                        try
                        {
                            // A missing file is only logged; b stays null, so the entry fails
                            // below.
                            if (System.IO.File.Exists(fpath))
                            {
                                b = eCryptCMS.SHA1FileAsB64String(fpath);
                            }
                            else
                            {
                                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Brak pliku do skrótu", fpath);
                            }
                        }
                        catch
                        {
                        }

                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "sciezka", fpath);
                        string mskrot = m.skrot;
                        if (m.spakowany)
                        {
                            mskrot = m.skrot_po_spakowaniu;
                        }

                        if ((b == null) || (mskrot == null) || (b != mskrot))
                        {
                            bOsk = false;
                            kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Skrot pliku", b );
                            kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Skrot z metryki", mskrot);
                            if (PlikiDoPodmiany != null) PlikiDoPodmiany.Add(m.nazwa_pliku);
                            if (PlikiTyp != null) PlikiTyp.Add(m.typ);
                        }
                    }
                    if (bOsk)
                    {
                        StatusWeryfikacji = 0;
                    }
                    else
                    {
                        if (pliknazwa != null)
                        {
                            KomunikatBledu = "Błąd walidacji komponentu(ów): ";
                            // The message lists PlikiDoPodmiany as a whole, so items the caller
                            // put there before the call appear too.
                            foreach (string s in PlikiDoPodmiany)
                            {
                                KomunikatBledu += "\n";
                                KomunikatBledu += s;
                            }
                        }
                        StatusWeryfikacji = 5;
                    }
                }
                else if (res == 2 || res == 3)
                {
                    StatusWeryfikacji = 3;
                }
                else if (res == 1)
                {
                    StatusWeryfikacji = 4;
                }
                else
                {
                    StatusWeryfikacji = 2;
                }
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StatusWeryfikacji", Convert.ToString(StatusWeryfikacji));
                kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                return true;
            }
            catch (Exception e)
            {
                KomunikatBledu = e.Message;
                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBledu);
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "InnerException", e.InnerException != null ? e.InnerException.Message : "");
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StackTrace", e.StackTrace);
                StatusWeryfikacji = -1;
                return false;
            }
        }


        /// <summary>
        /// Offline counterpart of DajMetryke: the user picks a metryka file in a dialog, and its
        /// signature, chain and the component files beside it are checked before it is saved as the
        /// temporary metryka. Returns 2 when the dialog is cancelled, 0 when the chosen path is the
        /// current metryka or its bytes hash the same, 1 when a new metryka was saved, 3 when
        /// components beside it fail the check, and -1 on any other failure with KomunikatBladu
        /// set.
        /// </summary>
        public int DajMetrykeOffline(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string WersjaSystemu, string LokalizacjaMetryki, string LokalizacjaTymczasowaMetryki, out long WielkoscMetryki, out byte[] Metryka, out string KomunikatBladu)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "NazwaProducenta", NazwaProducenta);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "NazwaOprogramowania", NazwaOprogramowania);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "WersjaOprogramowania", WersjaOprogramowania);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "WersjaSystemu", WersjaSystemu);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaMetryki", LokalizacjaMetryki);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaTymczasowaMetryki", LokalizacjaTymczasowaMetryki);
            KomunikatBladu = "";
            WielkoscMetryki = 0;
            Metryka = null;
            // Switches the worker to reading files from m_FolderOffline; this happens before the
            // dialog, so it stays set even if the user cancels.
            m_OnLine = false;
            try
            {
                string FileUrl = "";
                bool busePangaStringiem = false;
                // A modal dialog on the calling thread: the method blocks until the user closes
                // it, and WinForms requires that thread to be a single-threaded apartment for
                // ShowDialog.
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                openFileDialog1.Title = "Wskazanie pliku metryki komponentów.";
                openFileDialog1.Filter = "Metryka komponentów (*.xml)|*.xml|Wszystkie pliki (*.*)|*.*||";
                openFileDialog1.FilterIndex = 0;
                openFileDialog1.DefaultExt = ".xml";
                openFileDialog1.FileName = "metryka.xml";

                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Paths are compared as lowercase strings, so the same file reached through a
                    // different path form counts as a new choice.
                    if (openFileDialog1.FileName.ToLower() != LokalizacjaMetryki.ToLower())
                    {
                        FileUrl = openFileDialog1.FileName;
                        Metryka = System.IO.File.ReadAllBytes(openFileDialog1.FileName);
                        if (Metryka == null)
                        {
                            KomunikatBladu = "Wskazany plik metryki jest pusty.";
                            kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                            return -1;
                        }
                    }
                    else
                    {
                        kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Ścieżka do pliku metryki i wskazanie użytkownika są identyczne.");
                        kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                        return 0;
                    }

                }
                else
                {
                    kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Wybrano opcję Anuluj w oknie wskazania metryki.");
                    kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                    return 2;
                }

                SCertificatesLib.VCertificateChain certEngine = new SCertificatesLib.VCertificateChainClass();
                if (m_LokalizacjaKonfiguracjaXML.ToLower().EndsWith(".xml"))
                {
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "SetConfigFile", m_LokalizacjaKonfiguracjaXML);
                    certEngine.SetConfigFile(m_LokalizacjaKonfiguracjaXML);
                }
                else
                {
                    string konfFullPath = System.IO.Path.Combine(m_LokalizacjaKonfiguracjaXML, "konfiguracja.xml");
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "SetConfigFile", konfFullPath);
                    certEngine.SetConfigFile(konfFullPath);
                }

                eCryptXML eCXML = new eCryptXML();

                System.Xml.XmlDocument xd = new XmlDocument();
                xd.PreserveWhitespace = true;


                // Metryka holds the chosen file's bytes here, since every other way out of the
                // dialog returned earlier.
                WielkoscMetryki = Metryka.GetLength(0);

                //Sprawdzenie czy nowa metryka jest identyczna co aktualnie operacyjna. 
                string obecny_hash = null;
                // Hash of the current metryka; a missing or unreadable file leaves it null, and
                // the chosen file then counts as new.
                try
                {
                    byte[] obecnaMetryka = File.ReadAllBytes(LokalizacjaMetryki);
                    obecny_hash = eCryptCMS.SHA1AsB64String(obecnaMetryka);
                }
                catch (Exception)
                {
                    // Plik nie istnieje.
                }
                string nowy_hash = eCryptCMS.SHA1AsB64String(Metryka);

                System.IO.MemoryStream ms = new System.IO.MemoryStream(Metryka);
                System.Xml.XmlTextReader xr = new System.Xml.XmlTextReader(ms);
                xr.XmlResolver = null;
                xd.Load(xr);

                System.Security.Cryptography.X509Certificates.X509Certificate2 certBack;
                if (eCXML.VerifySignatureFile(ref xd, out certBack))
                {
                    kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Sygnatura podpisu poprawna.");
                    byte[] certData = certBack.GetRawCertData();
                    certEngine.BuildCertificateChain(ref certData[0], (uint)certBack.GetRawCertData().GetLength(0), SCertificatesLib.CERTIFCATE_REVOCATION_CHECK_MODE.OCSP_AND_CRL, System.DateTime.Now);
                    SCertificatesLib.CertVerificationReportTree rr = new SCertificatesLib.CertVerificationReportTreeClass();
                    certEngine.VerifyAndReportCertChain(rr);
                    if (!certEngine.CAOnList)
                    {
                        KomunikatBladu = "Certyfikat nie znajduje się na liście obsługiwanych certyfikatów.";
                        kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                        return -1;
                    }
					/*
						W przypadku gdy w wyniku weryfiakcji zwróconej przez silnik certyfikatów pojawiłay się problemy występuje dodatkowa weryfikacja CRL jeśli dostępne.
					*/
                  
                     bool res = rr.VerifyStatus;
                    if (!rr.VerifyStatus || rr.CrlPresent || rr.Revocation)
                    {
                         res = eCXML.VerifyChain(certBack, out KomunikatBladu);
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Weryfikacja post", res ? "pozytywna" : "negatywna");
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Weryfikacja komunikat", KomunikatBladu);
					}

                    if (!res)
                    {
                        KomunikatBladu = rr.VerifyChainError;
                        kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                        return -1;
                    }
                    System.Xml.XmlNodeList xn = xd.GetElementsByTagName("PUB_METRYKA");
                    if (xn.Count < 1)
                    {
                        KomunikatBladu = "Niepoprawny format metryki. Brak danych.";
                        return -1;
                    }

                    // The chosen file's folder becomes both the place whose components are checked
                    // below and, through m_FolderOffline, the source the worker copies from.
                    string folder2 = System.IO.Path.GetDirectoryName(FileUrl);
                    m_FolderOffline = folder2;

                    System.Collections.Generic.List<string> plikiDoPodmiany = new System.Collections.Generic.List<string>();
                    System.Collections.Generic.List<string> plikiTyp = new System.Collections.Generic.List<string>();
                    int StatusWeryfikacji = -1;
                    // Checks the files next to the chosen metryka against it, with packed entries
                    // compared as archives, the form in which the offline worker later reads and
                    // unpacks them.
                    bool verRes = WeryfikujAutentycznoscSPC(folder2, FileUrl, out StatusWeryfikacji, ref plikiDoPodmiany, ref plikiTyp, out KomunikatBladu);
                    if (!verRes)
                    {
                        kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                        return -1;
                    }
                    // Status 5 returns 3, with the names of failed components from
                    // WeryfikujAutentycznoscSPC in KomunikatBladu.
                    if (StatusWeryfikacji == 5)
                    {
                        kLog.WriteWarn(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                        return 3;
                    }

                    bool lokalneCompOk = true;
                    foreach (string s in plikiDoPodmiany)
                    {
                        string fp = System.IO.Path.Combine(folder2, s);
                        if (!System.IO.File.Exists(fp))
                        {
                            lokalneCompOk = false;
                            break;
                        }
                    }
                    if (!lokalneCompOk)
                    {
                        KomunikatBladu = "We wskazanej lokalizacji brakuje elementów zawartych w metryce.";
                        if (plikiDoPodmiany.Count > 0)
                        {
                            KomunikatBladu += "\nLista brakujących elementów (plików): ";
                            foreach (string s in plikiDoPodmiany)
                            {
                                KomunikatBladu += "\n";
                                KomunikatBladu += s;
                            }
                        }
                        kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                        return 3;
                    }

                    // Statuses 3, 4 and 2 from the metryka check end here as -1.
                    if (StatusWeryfikacji != 0)
                    {
                        return -1;
                    }

                    //Sprawdzenie czy nowa metryka jest identyczna co aktualnie operacyjna.	

                    if ((obecny_hash != null) && (nowy_hash != null) && (obecny_hash == nowy_hash) && (!busePangaStringiem))
                    {
                        kLog.WriteInfo(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Skróty metryk są identyczne. Zwrócono status 0.");
                        kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                        return 0;
                    }

                    // Saving uses the same backup-and-write steps as DajMetryke, with the backup
                    // name built from the current time and a counter.
                    if ((obecny_hash == null) || (obecny_hash != nowy_hash))
                    {
                        string folderName = System.IO.Path.GetDirectoryName(LokalizacjaTymczasowaMetryki);
                        string fileName = System.IO.Path.GetFileNameWithoutExtension(LokalizacjaTymczasowaMetryki);
                        string fileExt = System.IO.Path.GetExtension(LokalizacjaTymczasowaMetryki);
                        string newFullFileName = null;
                        int i = 0;
                        do
                        {
                            newFullFileName = System.IO.Path.Combine(folderName, fileName) + "_" + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "_" + Convert.ToString(i) + fileExt;	//V.1.0.0.1
                            i++;
                        }
                        while(System.IO.File.Exists(newFullFileName));
                        if ((System.IO.File.Exists(LokalizacjaTymczasowaMetryki)) && (!System.IO.File.Exists(newFullFileName)))
                        {
                            System.IO.File.Move(LokalizacjaTymczasowaMetryki,  newFullFileName);
                        }
                        System.IO.File.WriteAllBytes(LokalizacjaTymczasowaMetryki, Metryka);
                    }
                    kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                    return 1;       // Aktualizacja przeprowadzona poprawnie
                }
                else
                {
                    // KomunikatBladu is still the empty text set at the start of the method here,
                    // so the generic signature message is what the caller receives.
                    if (String.IsNullOrEmpty(KomunikatBladu))
                    {
                        KomunikatBladu = "Niepoprawny format podpisu pod metryką.";
                    }
                    kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                    return -1;
                }
            }
            catch (System.Exception e)
            {
                KomunikatBladu = e.Message;
                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "InnerException", e.InnerException != null ? e.InnerException.Message : "");
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StackTrace", e.StackTrace);
                return -1;
            }
        }
  

        /// <summary>
        /// Reads every &lt;komponent&gt; element of the metryka into MetrykaElement objects in
        /// document order. Children are matched by exact name, unknown ones are ignored, and a
        /// later duplicate child overwrites an earlier one. Six fields are required, and one
        /// missing throws and stops the whole list. Each entry's folder comes from
        /// LokalizacjaPlikowInstalacyjnych, and the temporary location is copied unchanged.
        /// </summary>
        private System.Collections.Generic.List<MetrykaElement> GenerujListe(string LokalizacjaPlikuMetryki, string LokalizacjaPlikowInstalacyjnych, string LokalizacajaTymczasowa)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikuMetryki", LokalizacjaPlikuMetryki);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikowInstalacyjnych", LokalizacjaPlikowInstalacyjnych);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacajaTymczasowa", LokalizacajaTymczasowa);

            System.Collections.Generic.List<MetrykaElement> lista = new System.Collections.Generic.List<MetrykaElement>();

            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
            xd.PreserveWhitespace = true;
            xd.XmlResolver = null;

            // The file is parsed without a signature check; the verification methods call
            // WalidacjaPlikuMetryki before this, while RozpocznijPobieranie does not.
            xd.Load(LokalizacjaPlikuMetryki);

            // GetElementsByTagName finds <komponent> elements at any depth of the document.
            System.Xml.XmlNodeList xn = xd.GetElementsByTagName("komponent");
            foreach (System.Xml.XmlNode node in xn)
            {
                MetrykaElement m = new MetrykaElement();
                m.spakowany = false;
                foreach (System.Xml.XmlNode child in node.ChildNodes)
                {
                    if (child.Name == "nazwa_komponentu")
                    {
                        m.nazwa_komponentu = child.InnerText;
                    }
                    else if (child.Name == "adres_url_komponentu")
                    {
                        m.adreswz_url = child.InnerText;
                    }
                    else if (child.Name == "rozmiar_komponentu")
                    {
                        m.rozmiar = child.InnerText;
                    }
                    else if (child.Name == "skrot_komponentu")
                    {
                        m.skrot = child.InnerText;
                    }
                    else if (child.Name == "nazwa_pliku")
                    {
                        m.nazwa_pliku = child.InnerText;
                    }
                    else if (child.Name == "typ_komponentu")
                    {
                        m.typ = child.InnerText;
                    }
                    else if (child.Name == "spakowany")
                    {
                        // Presence alone decides: "<spakowany>false</spakowany>" also gives true.
                        m.spakowany = true;
                    }
                    else if (child.Name == "skrot_komponentu_po_spakowaniu")
                    {
                        m.skrot_po_spakowaniu = child.InnerText;
                    }
                }
                // Checked after all children are read, so their order inside the element does not
                // matter; an element present with empty text counts as missing.
                if (String.IsNullOrEmpty(m.nazwa_komponentu))
                {
                    throw new Exception("Błąd w strukturze metryki. Brak elementu <nazwa_komponentu>. Lokalizacja: " + node.Name + ".");
                }

                if (String.IsNullOrEmpty(m.adreswz_url))
                {
                    throw new Exception("Błąd w strukturze metryki. Brak elementu <adreswz_url>. Lokalizacja: " + node.Name + ".");
                }

                if (String.IsNullOrEmpty(m.rozmiar))
                {
                    throw new Exception("Błąd w strukturze metryki. Brak elementu <rozmiar_komponentu>. Lokalizacja: " + node.Name + ".");
                }

                if (String.IsNullOrEmpty(m.skrot))
                {
                    throw new Exception("Błąd w strukturze metryki. Brak elementu <skrot_komponentu>. Lokalizacja: " + node.Name + ".");
                }

                if (String.IsNullOrEmpty(m.nazwa_pliku))
                {
                    throw new Exception("Błąd w strukturze metryki. Brak elementu <nazwa_pliku>. Lokalizacja: " + node.Name + ".");
                }

                if (String.IsNullOrEmpty(m.typ))
                {
                    throw new Exception("Błąd w strukturze metryki. Brak elementu <typ_komponentu>. Lokalizacja: " + node.Name + ".");
                }

                // A value with ";" maps types to folders as "typ;folder" pairs, e.g.
                // "EXE;C:\a;DLL;C:\b" gives an entry of type DLL the folder "C:\b". Type names are
                // compared case-sensitively and the first matching pair wins.
                if (LokalizacjaPlikowInstalacyjnych.Contains(";"))
                {
                    string[] tab = LokalizacjaPlikowInstalacyjnych.Split(';');
                    int len = tab.GetLength(0);
                    // With an odd number of items no folder is set and lokalizacja stays null for
                    // every entry; the callers then throw on the empty folder.
                    if ((len % 2) == 0)
                    {
                        for (int i = 0; i < len; i += 2)
                        {
                            if ((tab[i] == m.typ) && (i + 1 < len))
                            {
                                m.lokalizacja = tab[i + 1];
                                break;	
							}
                        }
                    }
                }
                else
                {
                    // A single folder is used for every type and always ends in the directory separator, e.g. "C:\app"
                    // becomes "C:\app\".
                    m.lokalizacja = LokalizacjaPlikowInstalacyjnych;
                    if (!m.lokalizacja.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        m.lokalizacja += System.IO.Path.DirectorySeparatorChar;
                    }
                }

                // Only the download path uses this value; the verification callers pass null.
                m.lokalizacja_tmp = LokalizacajaTymczasowa;

                lista.Add(m);
            }

            kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            return lista;
        }

        /// <summary>
        /// Starts a download run. It resets progress and results, builds the full list and the list
        /// of entries whose installed file is missing or differs, sizes the result arrays to that
        /// list, and either starts the worker or, when nothing differs, marks the run complete with
        /// status 0 at once. It returns true once started, and the files arrive later, tracked
        /// through TrwaPobieranie, DajPostep and DajWynik. An exception while building the lists
        /// returns false with its message, and no worker starts.
        /// </summary>
        public bool RozpocznijPobieranie(string LokalizacjaTymczasowa, string LokalizacjaPlikowInstalacyjnych, string LokalizacjaPlikuMetryki, string WersjaMetryki, out string KomunikatBladu)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaTymczasowa", LokalizacjaTymczasowa);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikowInstalacyjnych", LokalizacjaPlikowInstalacyjnych);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikuMetryki", LokalizacjaPlikuMetryki);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "WersjaMetryki", WersjaMetryki);
            KomunikatBladu = "";
            try
            {
                // -1 stays the overall status until the worker finishes.
                m_StatusPobraniaPlikow = -1;
                m_Lokalizacja = LokalizacjaTymczasowa;
                m_LokalizacjaPlikuMetryki = LokalizacjaPlikuMetryki;
                m_WersjaMetryki = WersjaMetryki;
                m_ListaStatusowPobraniaPlikow = null;
                m_ListaPlikow = null;
                m_NazwaKomponentu = null;
                m_PostepProcKomponentu = 0;
                m_PostepProcWszystkich = 0;
                m_PostepRozmiary = 0;
                m_Rozmiary = 0;
                m_ThError = "";
                m_bThError = false;
                // GenerujListeIdent reads m_ListaMetryki and resets m_Rozmiary, so this order is
                // required. The installed files are compared here, while the worker writes into
                // the temporary location.
                m_ListaMetryki = GenerujListe(LokalizacjaPlikuMetryki, LokalizacjaPlikowInstalacyjnych, LokalizacjaTymczasowa);
                m_ListaIdentyfikatorow = GenerujListeIdent();

                // Both arrays are created only when something is queued; with nothing queued they
                // stay null.
                int ileP = m_ListaIdentyfikatorow.Count;
                if (ileP > 0)
                {
                    m_ListaStatusowPobraniaPlikow = new int[ileP];
                    m_ListaPlikow = new string[ileP];
                    for (int i = 0; i < ileP; i++)
                    {
                        m_ListaStatusowPobraniaPlikow[i] = -1;
                        m_ListaPlikow[i] = null;
                    }
                }

                m_bPobieranie = false;

                if (ileP > 0)
                {
                    // A new worker is created for each run, and its handlers are attached before
                    // RunWorkerAsync so the completion event cannot be missed.
                    m_Downer = new System.ComponentModel.BackgroundWorker();
                    m_Downer.DoWork += new System.ComponentModel.DoWorkEventHandler(m_Downer_DoWork);
                    m_Downer.WorkerSupportsCancellation = true;
                    m_Downer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_Downer_RunWorkerCompleted);
                    // The flags are set before RunWorkerAsync: a worker that finishes at once
                    // clears them itself, and must not have them set again after it. The worker
                    // also resets m_bAbort itself.
                    m_bPobieranie = true;
                    m_bComplete = false;
                    m_bAbort = false;
                    m_Downer.RunWorkerAsync();
                }
                else
                {
                    // Results are set directly; m_bPobieranie is already false, so TrwaPobieranie
                    // reports the run as finished on its first call.
                    m_StatusPobraniaPlikow = 0;
                    m_PostepProcKomponentu = 100;
                    m_PostepProcWszystkich = 100;
                    m_bComplete = true;
                }
                kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                return true;
            }
            catch (System.Exception e)
            {
                KomunikatBladu = e.Message;
                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBladu);
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "InnerException", e.InnerException != null ? e.InnerException.Message : "");
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StackTrace", e.StackTrace);
                return false;
            }
        }


        /// <summary>
        /// Selects entries that need fetching: an entry is queued when its file is absent from its
        /// install folder or hashes differently from skrot, and its rozmiar is then added to
        /// m_Rozmiary. An entry with no folder throws. A rozmiar that is not a whole number throws,
        /// but only for a queued entry.
        /// </summary>
        private System.Collections.Generic.List<MetrykaElement> GenerujListeIdent()
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);

            System.Collections.Generic.List<MetrykaElement> lista2 = new System.Collections.Generic.List<MetrykaElement>();
            m_Rozmiary = 0;

            foreach (MetrykaElement m in m_ListaMetryki)
            {

                string pliknazwa = m.nazwa_pliku;
                if (String.IsNullOrEmpty(pliknazwa))
                {
                    pliknazwa = System.IO.Path.GetFileName(m.adreswz_url);
                }

                // Packed entries are looked for under the unpacked name, e.g. "lib.zip" as "lib",
                // and compared with skrot.
                if (m.spakowany && pliknazwa.EndsWith(".zip")) pliknazwa = pliknazwa.Replace(".zip", "");

                if ((m.lokalizacja == null) || (m.lokalizacja.Length == 0))
                {
                    throw new Exception(String.Format("Brak wskazania lokalizacji komponentów typu {0}.", m.typ));
                }
                string fpath = System.IO.Path.Combine(m.lokalizacja, pliknazwa);
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "sprawdzanie pliku", fpath);

                if (System.IO.File.Exists(fpath))
                {
                    //sprawdzenie istniejącego pliku
                    string b = eCrypt.eCryptCMS.SHA1FileAsB64String(fpath);
                    // Any hash difference queues the entry; the installed file itself is left in
                    // place here.
                    if (b != m.skrot)
                    {
                        lista2.Add(m);
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "[+] skróty różne", fpath);
                        try
                        {
                            Int64 pli = Convert.ToInt64(m.rozmiar);
                            m_Rozmiary += pli;
                        }
                        catch
                        {
                            throw new Exception("Błąd konwersji pola rozmiar dla elementu metryki.");
                        }
                    }
                }
                else
                {
                    //dopisanie do listy plików do pobrania
                    lista2.Add(m);
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "[+] brak pliku", fpath);
                    try
                    {
                        Int64 pli = Convert.ToInt64(m.rozmiar);
                        m_Rozmiary += pli;
                    }
                    catch
                    {
                        throw new Exception("Błąd konwersji pola rozmiar dla elementu metryki.");
                    }
                }
            }
            kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            return lista2;
        }


        /// <summary>
        /// Sets m_bComplete again after DoWork returns; DoWork has already set it at the end of
        /// both its normal and its error path.
        /// </summary>
        void m_Downer_RunWorkerCompleted(
            object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            m_bComplete = true;
        }


        /// <summary>
        /// Runs on the BackgroundWorker thread and walks m_ListaIdentyfikatorow in order, so index
        /// i in m_ListaPlikow and m_ListaStatusowPobraniaPlikow always refers to the same
        /// component. Per-file status stays -1 if the file was never reached, becomes 1 if an
        /// existing copy already matched its hash, and 0 once the file has been written. Any
        /// exception ends the whole loop, and the catch below records it in m_ThError for
        /// TrwaPobieranie and DajWynik and closes the response, reader and file of the transfer.
        /// </summary>
        void m_Downer_DoWork(
            object sender,
            System.ComponentModel.DoWorkEventArgs e)
        {
            // Reader, response and writer are declared outside the loop so that the catch can
            // close those of the file in progress.
            kLog.WriteStart(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]");
            System.IO.BinaryReader brrs = null;
            System.Net.WebResponse rsps = null;
            System.IO.BinaryWriter Writer = null;
            try
            {
                m_bAbort = false;
                for (int i = 0; i < m_ListaIdentyfikatorow.Count; i++)
                {
                    // Checked once per file: an abort stops before the next file and leaves later
                    // statuses at -1.
                    if (m_bAbort)
                    {
                        break;
                    }

                    m_ListaStatusowPobraniaPlikow[i] = -1;

                    MetrykaElement m = m_ListaIdentyfikatorow[i];

                    // rozmiar is the exact number of bytes the loop below reads; a value that is
                    // not a whole number ends the run with an error.
                    Int64 rozm = 0;
                    try
                    {
                        rozm = Convert.ToInt64(m.rozmiar);
                    }
                    catch
                    {
                        throw new Exception("Błąd konwersji pola rozmiar dla elementu metryki.");
                    }

                    // Only the scheme, host and port of the chosen service address are kept.
                    // The service path is dropped and the component's adres_url_komponentu is
                    // appended to the bare host.
                    Uri baseUrl = new Uri(m_AdresUslugi);
                    string x1 = baseUrl.Scheme + "://" + baseUrl.Host;
                    if (!x1.EndsWith("/")) x1 += "/";
                    x1 += m.adreswz_url;

                    if (baseUrl.Port > 0)
                    {
                        x1 = baseUrl.Scheme + "://" + baseUrl.Host + ":" + Convert.ToString(baseUrl.Port);
                        if (!x1.EndsWith("/") && !m.adreswz_url.StartsWith("/")) x1 += "/";
                        x1 += m.adreswz_url;
                    }
                    m_OstURL = x1;

                    kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "m_OstURL", m_OstURL);

                    if (String.IsNullOrEmpty(m.lokalizacja))
                    {
                        throw new Exception("Błędny format parametru LokalizacjaPlikowInstalacyjnych w metodzie RozpocznijPobieranie (wątek).");
                    }

                    string plikNazwa = m.nazwa_pliku;
                    if (String.IsNullOrEmpty(plikNazwa))
                    {
                        plikNazwa = System.IO.Path.GetFileName(m.adreswz_url);
                    }
                    // Files go into the directory part of the temporary location: "C:\tmp\" and
                    // "C:\tmp\x" both give "C:\tmp", which is combined with the file name.
                    string plik = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m.lokalizacja_tmp), plikNazwa);
                    kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "plik", plik);
                    kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "rozmiar (z metryki)", m.rozmiar);
                    if (m.spakowany)
                    {
                        kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "skrot spakowany (z metryki)", m.skrot_po_spakowaniu);
                    }
                    kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "skrot (z metryki)", m.skrot);
                    m_NazwaKomponentu = plikNazwa;

                    if (System.IO.File.Exists(plik))
                    {
                        kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "plik istniał", plik);
                        try
                        {
                            //Odczyt sumy kontrolnej pliku
                            string b = eCrypt.eCryptCMS.SHA1FileAsB64String(plik);
                            kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "skrot (wyliczony)", b);
                            // An earlier copy in the temporary folder with the expected hash is
                            // kept and not fetched again, and its size still counts towards the
                            // overall percentage; a copy with another hash is deleted before a
                            // fresh one is written.
                            if (b != m.skrot)
                            {
                                kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "plik do usunięcia", plik);
                                System.IO.File.Delete(plik);
                                kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "plik usunięto", plik);
                            }
                            else
                            {
                                kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "plik pominięty w pobieraniu", plik);
                                m_PostepRozmiary += rozm;
                                m_PostepProcKomponentu = 100;
                                // e.g. if this is the first entry, a 3000-byte file out of 12000
                                // queued bytes gives 3000 * 100 / 12000 = 25; integer division
                                // drops fractions.
                                m_PostepProcWszystkich = Convert.ToInt32((m_PostepRozmiary * 100) / m_Rozmiary);
                                m_NazwaKomponentu = plik;
                                // Recorded in the same form as a fresh download, but with status 1
                                // instead of 0.
                                m_ListaPlikow[i] = m.typ + ";" + plik; //Tablica zwracanych plików "typ;pelna_sciezka"
                                m_ListaStatusowPobraniaPlikow[i] = 1;
                                continue;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any hashing or delete error, such as a locked file, ends the run
                            // with this message and the original as inner exception.
                            throw new Exception("Próba nadpisania pliku " + plik + " nie powiodła się. Plik jest zablokowany.", ex);
                        }
                    }


                    // Cleared while this file is transferred; the end of the run sets it again.
                    m_bComplete = false;
                    System.Net.WebRequest req = null;
                    brrs = null;
                    rsps = null;

                    // Online mode makes a new WebRequest per file; offline mode opens the file of
                    // the same name in m_FolderOffline, and a missing one ends the run.
                    if (m_OnLine)
                    {
                        kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "żądanie", x1);
                        req = System.Net.WebRequest.Create(x1);

                        req.Timeout = m_Timeout;

                        // The request uses the default credentials of the current account if the
                        // server asks for authentication.
                        req.UseDefaultCredentials = true;

                        if (m_bUseProxy)
                        {
                            string prefix = "";
                            if (!m_SerwerProxyHttp.StartsWith(HttpPrefix) && !m_SerwerProxyHttp.StartsWith("https://")) prefix = HttpPrefix;
                            System.Net.WebProxy proxy = new System.Net.WebProxy(String.Format("{0}{1}:{2}", prefix, m_SerwerProxyHttp, m_sHttpProxyPort));
                            proxy.UseDefaultCredentials = false;
                            if (!String.IsNullOrEmpty(m_SerwerProxyHttpUzytkownik))
                            {
                                proxy.Credentials = new System.Net.NetworkCredential(
                                    m_SerwerProxyHttpUzytkownik,
                                    m_SerwerProxyHttpHaslo);
                            }
                            else
                            {
                                proxy.UseDefaultCredentials = true;
                            }
                            req.Proxy = proxy;
                        }

                        // GetResponse throws WebException on HTTP error statuses and timeouts,
                        // which ends the run in the catch below.
                        rsps = req.GetResponse();
                        brrs = new System.IO.BinaryReader(rsps.GetResponseStream());
                    }
                    else
                    {
                        kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "Tryb offline", "włączony");
                        string scieznka = System.IO.Path.Combine(m_FolderOffline, m.nazwa_pliku);
                        if (System.IO.File.Exists(scieznka))
                        {
                            brrs = new System.IO.BinaryReader(System.IO.File.OpenRead(scieznka));
                        }
                        else
                        {
                            throw new Exception("Nie znaleziono pliku: " + scieznka + ".");
                        }
                    }
                    kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "Otwarcie pliku", "Start");
                    // File.Create creates the target or overwrites an existing file of that name.
                    Writer = new System.IO.BinaryWriter(System.IO.File.Create(plik));
                    kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "Otwarcie pliku", "Ok");
                    // Copies exactly rozm bytes in pieces of at most MaxBuff; e.g. for 20000 bytes
                    // the reads ask for 8000, 8000 and 4000. Data past rozm is not read.
                    Int64 buffer = MaxBuff;
                    Int64 wczyt = 0;
                    byte[] bytes = new byte[buffer];
                    while (wczyt < rozm)
                    {
                        if ((rozm - wczyt) < buffer)
                        {
                            buffer = rozm - wczyt;
                        }
                        int rea = brrs.Read(bytes, 0, (int)buffer);
                        // A stream that ends early gives a shorter file without an error here;
                        // only the hash check in DajWynik can reject it.
                        if (rea == 0)
                        {
                            kLog.WriteWarn(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "Koniec strumienia (rozmiar w metryce nie zgadza się z ilością danych do odbioru).");
                            kLog.WriteWarn(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", String.Format("Odczytano {0} z oczekiwanych {1}", wczyt, rozm));
                            break;
                        }
                        wczyt = wczyt + rea;
                        m_PostepRozmiary += rea;
                        // e.g. after the first 8000 of 20000 bytes the component shows 40; rozm
                        // cannot be 0 here, because the loop runs only while wczyt < rozm.
                        m_PostepProcKomponentu = Convert.ToInt32((wczyt * 100) / rozm);
                        m_PostepProcWszystkich = Convert.ToInt32((m_PostepRozmiary * 100) / m_Rozmiary);
                        Writer.Write(bytes, 0, rea);
                    }
                    // Both streams are closed before unpacking, since the archive is reopened by
                    // ZipFile and later deleted.
                    brrs.Close();
                    Writer.Close();
                    kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "Zamknięcie pliku", "Ok");
                    //Jeśli oczekuje w metryce plik ZIP, należy go rozpakować. Powstanie dodatkowo kilka kolejnych plików.
                    if (m.spakowany && plik.EndsWith(".zip") && System.IO.File.Exists(plik))
                    {
                        string zipPath = plik;
                        ICSharpCode.SharpZipLib.Zip.ZipFile zp = null;
                        try
                        {
                            
                            // Each file entry is written next to the archive under its stored
                            // name, overwriting an existing file of that name; folder entries are
                            // skipped.
                            zp = new ICSharpCode.SharpZipLib.Zip.ZipFile(plik);
                            foreach (ZipEntry targetFile in zp)
                            {
                                if (targetFile.IsFile)
                                {
                                    String targetFileName = targetFile.Name;
                                    byte[] buffer2 = new byte[4096];

                                    Stream targetStream = zp.GetInputStream(targetFile);
                                    String folderName = Path.GetDirectoryName(plik);
                                    string pelnyFolder = Path.GetFullPath(String.IsNullOrEmpty(folderName) ? "." : folderName);
                                    if (!pelnyFolder.EndsWith(Path.DirectorySeparatorChar.ToString())) pelnyFolder += Path.DirectorySeparatorChar;
                                    string pelnaSciezka = Path.GetFullPath(Path.Combine(pelnyFolder, targetFileName));
                                    // The entry's full path has to lie inside the archive's
                                    // folder: e.g. with folder "C:\tmp\" an entry "..\x.dll"
                                    // resolves to "C:\x.dll" and is rejected, which ends the run.
                                    if (!pelnaSciezka.StartsWith(pelnyFolder, StringComparison.OrdinalIgnoreCase))
                                    {
                                        throw new Exception("Element archiwum ZIP wskazuje lokalizację poza folderem docelowym: " + targetFileName + ".");
                                    }
                                    // plik takes each extracted file in turn, so the path recorded
                                    // below is that of the last file entry in the archive.
                                    plik = Path.Combine(folderName, targetFileName);
                                    using (FileStream outF = File.Create(plik))
                                    {
                                        StreamUtils.Copy(targetStream, outF, buffer2);
                                        outF.Close();
                                    }
                                }
                            }
                        }
                        catch (Exception ezip)
                        {
                            throw new Exception("Błąd w czasie rozpakowywania archiwum ZIP.", ezip);
                        }
                        finally
                        {
                            // Runs whether extraction succeeded or not: the archive is closed
                            // together with its stream, then deleted, and a failure to delete is
                            // ignored.
                            if (zp != null)
                            {
                                // Wymagane do unblockowania pliku.
                                zp.IsStreamOwner = true;
                                zp.Close();
                            }
                            try
                            {
                                if (zipPath.Length > 0)
                                {
                                    if (File.Exists(zipPath))
                                    {
                                        try
                                        {
                                            File.Delete(zipPath);
                                        }
                                        catch { }
                                    }
                                }
                            }
                            catch
                            { }
                        }
                    }
                    // An index reaches status 0 only after its file, or its archive's contents,
                    // has been written.
                    m_ListaPlikow[i] = m.typ + ";" + plik; //Tablica zwracanych plików "typ;pelna_sciezka"
                    m_ListaStatusowPobraniaPlikow[i] = 0;
                }
                m_bPobieranie = false;
                m_bComplete = true;
                // An abort that arrives after the last file's check still gives status 1, even
                // though every file was handled.
                if (!m_bAbort)
                {
                    m_StatusPobraniaPlikow = 0;
                }
                else
                {
                    m_StatusPobraniaPlikow = 1;
                }
                kLog.WriteStop(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]");
            }
            catch (System.Exception ex)
            {
                // Any exception ends the whole run: later entries keep status -1 and null paths,
                // the overall status becomes -1, and m_ThError names m_OstURL, the last URL built.
                m_bPobieranie = false;
                m_bComplete = true;
                m_bThError = true;
                m_StatusPobraniaPlikow = -1;
                if (ex.Message.Length > 0)
                {
                    if (m_OstURL.Length > 0)
                    {
                        m_ThError = "Błąd pobierania pliku z zasobu: " + m_OstURL + ". Wyjątek: " + ex.Message;
                    }
                    else
                    {
                        m_ThError = "Błąd pobierania pliku. Wyjątek: " + ex.Message;
                    }
                }
                else
                {
                    m_ThError = "Błąd w trakcie pobierania plików.";
                }
                kLog.WriteError(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", m_ThError);

                kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "InnerException", ex.InnerException != null ? ex.InnerException.Message : "");
                kLog.WriteInfoPar(kLog.kTyp.UpdaterWatek, "[Wątek przetwarzania]", "StackTrace", ex.StackTrace);
                // Closes only the streams of the file in progress; earlier files were closed on
                // their normal path.
                if (Writer != null) Writer.Close();
                if (brrs != null) brrs.Close();
                if (rsps != null) rsps.Close();
            }
        }

        /// <summary>
        /// Requests an abort: sets the flag, waits a second, then calls CancelAsync. DoWork stops
        /// through m_bAbort before the next file and does not read CancellationPending, so the file
        /// being transferred is completed. A worker must exist, so RozpocznijPobieranie must have
        /// started one.
        /// </summary>
        public void PrzerwijPobieranie()
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            m_bAbort = true;
            System.Threading.Thread.Sleep(1000);
            m_Downer.CancelAsync();
            kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Returns true while the worker is running. Once it has stopped it returns false with
        /// m_ThError, which is empty when the run ended without an exception; an error message is
        /// logged on each such call.
        /// </summary>
        public bool TrwaPobieranie(out string KomunikatBledu)
        {
            // In a polling loop this sleep paces each call by at least 10 ms.
            System.Threading.Thread.Sleep(10);
            if (m_bPobieranie)
            {
                KomunikatBledu = "";
                return true;
            }
            else
            {
                if (m_bThError)
                {
                    kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, m_ThError);
                }
                KomunikatBledu = m_ThError;
                return false;
            }
        }

        /// <summary>
        /// Copies the progress values the worker last wrote; they are read without locking, so
        /// consecutive calls show the worker's latest state, not a consistent snapshot.
        /// </summary>
        public void DajPostep(out string NazwaKomponentu, out int PostepProcKomponentu, out int PostepProcWszystkich)
        {
            NazwaKomponentu = m_NazwaKomponentu;
            PostepProcKomponentu = m_PostepProcKomponentu;
            PostepProcWszystkich = m_PostepProcWszystkich;
        }

        /// <summary>
        /// Hands out the run's results and checks them again. The arrays are the instance's own, so
        /// their contents reflect the worker's writes even while it is still running.
        /// StatusPobraniaPlikow is the stored status, turned into -1 when the final check fails.
        /// </summary>
        public void DajWynik(out string[] ListaPlikow, out int[] ListaStatusowPobraniaPlikow, out int StatusPobraniaPlikow)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);

            ListaPlikow = m_ListaPlikow;
            ListaStatusowPobraniaPlikow = m_ListaStatusowPobraniaPlikow;
            StatusPobraniaPlikow = m_StatusPobraniaPlikow;

            try
            {
                // With nothing queued both arrays are null; GetLength then throws into the empty
                // catch, so the logging and the final check are skipped and the stored status 0 is
                // returned.
                int ile1 = m_ListaPlikow.GetLength(0);
                int ile2 = m_ListaStatusowPobraniaPlikow.GetLength(0);
                if ((ile1 == ile2) && (ile1 > 0) && (ile2 > 0))
                {
                    for (int i = 0; i < ile2; i++)
                    {
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Plik[" + Convert.ToString(i) + "]", m_ListaPlikow[i]);
                        kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Status[" + Convert.ToString(i) + "]", Convert.ToString(m_ListaStatusowPobraniaPlikow[i]));
                    }
                }
                if (m_bThError)
                {
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Komunikat", m_ThError);
                }

                /* Ostateczna weryfikacja komponentów na wyjściu z komponentu. */
                int statusWeryfikacji = 0;
                string komunikatWeryfikacji;
                // Checks the temporary location in partial mode: only queued files present there
                // are hashed, packed ones under their unpacked names, so a short or damaged queued
                // file fails the check.
                bool verRes = WeryfikujAutentycznoscIdent(false, m_Lokalizacja, m_LokalizacjaPlikuMetryki, out statusWeryfikacji, out komunikatWeryfikacji);
                if ((verRes == false) || (statusWeryfikacji != 0))
                {
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Status weryfikacji", Convert.ToString(statusWeryfikacji));
                    kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "Komunikat weryfikacji", komunikatWeryfikacji);
                    // Only the returned value is lowered; m_StatusPobraniaPlikow keeps the
                    // worker's status.
                    StatusPobraniaPlikow = -1;
                }

                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StatusPobraniaPlikow", Convert.ToString(StatusPobraniaPlikow));
            }
            catch
            { }

            kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Returns eCryptCMS.SHA1FileAsB64String for the file, the same form of hash string that
        /// the metryka's skrot fields are compared with. Errors from reading the file reach the
        /// caller.
        /// </summary>
        public string DajSkrot(string SciezkaDoPliku)
        {
            return eCrypt.eCryptCMS.SHA1FileAsB64String(SciezkaDoPliku);
        }

        /// <summary>
        /// Checks one file against a validly signed metryka: the first entry whose nazwa_pliku
        /// equals the file name, ignoring case, gives status 0 on a matching skrot or 5 otherwise,
        /// and 6 means no entry has that name. Metryka errors give 3, 4 or 2 as in
        /// WeryfikujAutentycznosc, a missing metryka 1 with false, and an exception -1 with false.
        /// </summary>
        public bool SprawdzAutentycznoscPliku(string LokalizacjaPlikuMetryki, string LokalizacjaWeryfikowanegoPliku, out int StatusWeryfikacji, out string KomunikatBledu)
        {
            kLog.WriteStart(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaPlikuMetryki", LokalizacjaPlikuMetryki);
            kLog.WritePar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "LokalizacjaWeryfikowanegoPliku", LokalizacjaWeryfikowanegoPliku);
            StatusWeryfikacji = 6;
            KomunikatBledu = "";
            System.Collections.Generic.List<string> listaBledow = new System.Collections.Generic.List<string>();

            try
            {
                if (!System.IO.File.Exists(LokalizacjaPlikuMetryki))
                {
                    KomunikatBledu = "Nie znaleziono pliku metryki.";
                    StatusWeryfikacji = 1;
                    return false;
                }

                int res = WalidacjaPlikuMetryki(LokalizacjaPlikuMetryki, out KomunikatBledu);
                if (res == 0)
                {
                    bool bOsk = true;
                    string pliknazwa = System.IO.Path.GetFileName(LokalizacjaWeryfikowanegoPliku);
                    // The file's own folder is passed as the single install folder, so every entry
                    // gets that folder; only the name match below picks the entry.
                    System.Collections.Generic.List<MetrykaElement> lista = GenerujListe(LokalizacjaPlikuMetryki, System.IO.Path.GetDirectoryName(LokalizacjaWeryfikowanegoPliku), null);
                    string wynikNaPliku = null;
                    bool czyOdnaleziono = false;
                    foreach (MetrykaElement m in lista)
                    {
                        wynikNaPliku = m.nazwa_pliku;
                        // Names are compared as written in the metryka, so a packed entry named
                        // "x.zip" matches only a file named "x.zip", whose hash is then compared
                        // with skrot.
                        if (wynikNaPliku.ToLower() != pliknazwa.ToLower()) continue;
                        string b = null;
                        try
                        {
                            b = eCryptCMS.SHA1FileAsB64String(LokalizacjaWeryfikowanegoPliku);
                        }
                        catch { }

                        if ((b == null) || (m.skrot == null) || (b != m.skrot))
                        {
                            bOsk = false;
                        }

                        if (bOsk)
                        {
                            StatusWeryfikacji = 0;
                        }
                        else
                        {
                            StatusWeryfikacji = 5;
                        }
                        czyOdnaleziono = true;
                        break;
                    }
                    if (!czyOdnaleziono)
                    {
                        StatusWeryfikacji = 6;
                    }
                }
                else if (res == 2 || res == 3)
                {
                    StatusWeryfikacji = 3;
                }
                else if (res == 1)
                {
                    StatusWeryfikacji = 4;
                }
                else
                {
                    StatusWeryfikacji = 2;
                }
                kLog.WriteStop(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name);
                return true;
            }
            catch (Exception e)
            {
                KomunikatBledu = e.Message;
                kLog.WriteError(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, KomunikatBledu);
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "InnerException", e.InnerException != null ? e.InnerException.Message : "");
                kLog.WriteInfoPar(kLog.kTyp.Updater, MethodBase.GetCurrentMethod().Name, "StackTrace", e.StackTrace);
                StatusWeryfikacji = -1;
                return false;
            }
        }
    }
}
