/*
 * Publishes one updater object over a local IPC remoting channel and applies an update described
 * by an XML DataSet file. Wykonaj loads that file and checks its tables, then verifies the metric
 * file. It copies each listed file into the directory found in the "katalogi" table and registers
 * the copied files by type. After each stage it writes per-file status columns back into the same
 * XML, so a later call can skip rows that are already done. Remote callers can poll Status, Opis
 * and Postep while Wykonaj runs, because it updates those fields as it goes. When the run ends
 * with status "ok", the dataset survives only as a timestamped copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Diagnostics;
using System.Data;
using System.Xml;
using System.IO;
using System.Security.Principal;
using System.Collections;
using Microsoft.Win32;
namespace SYVAFEN.AKTUALIZUJ.PP
{
    public class AktualizujPPServer : System.MarshalByRefObject, IAktualizujPP
    {
        /// <summary>
        /// Resolves a well-known SID to the account name the local system uses for it.
        /// SecurityIdentifier.Translate throws if the SID cannot be mapped, which would make the
        /// constructor fail.
        /// </summary>
        static string GetNameForSid(WellKnownSidType wellKnownSidType)
        {
            SecurityIdentifier sid = new SecurityIdentifier(wellKnownSidType, null);
            NTAccount account = (NTAccount)sid.Translate(typeof(NTAccount));
            return account.Value;
        }

        /// <summary>
        /// One logger per server instance, shared by every method here; error entries also go to
        /// the event log.
        /// </summary>
        LogPP m_log = new LogPP();

        /// <summary>
        /// Reads Blad until Wykonaj starts; it becomes Ok on success and Blad again on any
        /// exception.
        /// </summary>
        enSTATUS m_Status = enSTATUS.Blad;
        string m_Opis = "";
        public static string m_PortName = "AktualizujPP";
        public static string m_UriRem = "AktualizujPP.rem";

        /// <summary>
        /// Registers the IPC channel and publishes this very instance, so every client shares its
        /// status fields. Channel names must be unique in a process, so registering a second
        /// channel named ipcAktualizujPPServer throws.
        /// </summary>
        public AktualizujPPServer()
        {
            BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            // Low limits the binary formatter to the basic set of types it will deserialize from
            // incoming calls.
            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
            Hashtable propBag = new Hashtable();
            propBag.Add("portName", m_PortName);
            // Puts the account name of the everyone group into authorizedGroup, so any local
            // account may open the pipe.
            propBag.Add("authorizedGroup", GetNameForSid(WellKnownSidType.WorldSid));
            propBag.Add("secure", "false");
            propBag.Add("exclusiveAddressUse", false);
            propBag.Add("name", "ipcAktualizujPPServer");

            m_Channel = new IpcChannel(propBag, clientProvider, serverProvider);
            ChannelServices.RegisterChannel(m_Channel, false);
            // After Marshal the instance is reachable under m_UriRem until the channel is
            // unregistered.
            RemotingServices.Marshal(this, m_UriRem);
        }

        /// <summary>
        /// Called from the finalizer. Any exception from unregistering is swallowed, and m_Channel
        /// is cleared only after the unregister call returns.
        /// </summary>
        void Unregister()
        {
            try
            {
                if (m_Channel != null)
                    ChannelServices.UnregisterChannel(m_Channel);
                m_Channel = null;
            }
            catch
            {

            }
        }
        ~AktualizujPPServer()
        {
            Unregister();
        }

        private IpcChannel m_Channel;

        /// <summary>
        /// Set by the host when running as a standalone program. It turns on waiting for P2,
        /// marking skipped rows as "chwilowo pominiety" at the end, and the process lookup after
        /// the run.
        /// </summary>
        public bool m_bWystartowanyJakoProgram;

        /// <summary>
        /// Reads two uninstall entries. When the first install location is exactly c:\appksi\wrfkl
        /// (compared in lower case) and the second folder holds SYVAFEN.KLIENT.WEBWRF.dll, it
        /// deletes from the second folder every file named like a SYVAFEN.*.dll or interop.*.dll
        /// found in the first folder. It then starts the batch file. If an uninstall key is absent,
        /// GetValue returns null and ToString throws; both callers swallow that.
        /// </summary>
        private void A1_540_Poprawka()
        {
            string sDir_A1 = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{A98C53C1-D7D5-43FE-82F4-EACD66292004}", "InstallLocation", "").ToString();
            if(sDir_A1.ToLower()=="c:\\appksi\\wrfkl")
            {
                string sDir_ML = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{05381030-963D-4779-BECA-0D7D49268EDB}", "InstallLocation", "").ToString();
                if (File.Exists(sDir_ML + "\\SYVAFEN.KLIENT.WEBWRF.dll"))
                {
                    List<string> lst = new List<string>();
                    lst.AddRange(Directory.GetFiles(sDir_A1, "SYVAFEN.*.dll"));
                    lst.AddRange(Directory.GetFiles(sDir_A1, "interop.*.dll"));
                    foreach (string plik in lst)
                    {
                        string plik2 = Path.Combine(sDir_ML, Path.GetFileName(plik));
                        // Case-sensitive check: a name such as SYVAFEN.WRF.X.dll is kept, while
                        // SYVAFEN.wrf.X.dll would be deleted.
                        if (!(plik2.Contains(".WRF.")))
                            try
                            {
                                File.Delete(plik2);                               
                            }
                            catch (Exception ex_del_dll)
                            {
                                // A failed delete is only logged, and the loop moves on to the
                                // next file.
                                m_log.WriteEntry(ex_del_dll);
                            }
                    }
                    // przejdź w edycję WRF
                    try
                    {
                        System.Diagnostics.ProcessStartInfo startInf1 = new System.Diagnostics.ProcessStartInfo();
                        startInf1.FileName = Path.Combine(sDir_A1, "SYVAFEN.WRFKL.bat");
                        startInf1.WindowStyle = ProcessWindowStyle.Hidden;
                        startInf1.WorkingDirectory = sDir_A1;
                        // The batch file is not waited for, so this method returns while it may
                        // still be running.
                        Process.Start(startInf1);
                    }
                    catch(Exception ex_wrf)
                    {
                        m_log.WriteEntry(ex_wrf);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the path of the dataset file: the timestamped .dset copy when the final status
        /// is "ok", otherwise the path passed in. i_retry sets both the number of retries for the
        /// copy loop and the number of one-second waits for P2. On any failure the dataset is
        /// marked "Error" and saved, and the exception is rethrown.
        /// </summary>
        public string Wykonaj(string i_sciezkaDoPlikuAktualizacji,int i_retry=0)
        {
            int ileRetry = i_retry;
            DataTable tAktualizacja = null;
            DataTable tMetryka = null;
            DataTable tKatalogi = null;
            DataTable tPliki = null;

            DataSet dat = null;
            string status = null;
            string sciezkaDoPliku_NewVersion;
            // True only on a call with i_retry 0. It is cleared after the first pass through the
            // loading loop.
            bool bRestart = i_retry == 0;

            bool uzaleznienieOdP2=false;//true jeśli program musi czekać na zamknięcie płatnika

            try
            {
                m_Postep = 0;
                m_Status = enSTATUS.Aktualizuje;
                string plikKonfiguracjiAktualizatora = "SYVAFEN.AKTUALIZUJ.PP.exe";
                try
                {
                    // poprawa błędu w którym aktualizcje 1.5.4.0 i starszych instalowano z ustawieniami katalogów A1 i WRF zakodowanymi jako A1 + WRF
                    A1_540_Poprawka();
                }
                catch { }

                WeryfikujPodpis verifier = new WeryfikujPodpis();
                bool ponow;
                // Loads and validates the dataset. ponow is never set to true here, so the body
                // runs once.
                do
                {
                    ponow = false;
                    try
                    {
                        dat = new DataSet();
                        dat.ReadXml(i_sciezkaDoPlikuAktualizacji);
                    }
                    catch (XmlException)
                    {
                        // Malformed XML is renamed to "<name>.yyyyMMdd.HHmmss.ff.bad" before
                        // rethrowing, so the next call does not read the same broken file again.
                        string sciezkaDoPliku_OldVersion_ext = i_sciezkaDoPlikuAktualizacji + "." + DateTime.Now.ToString("yyyyMMdd.HHmmss.ff") + ".bad";
                        File.Move(i_sciezkaDoPlikuAktualizacji, sciezkaDoPliku_OldVersion_ext);
                        throw;
                    }

                    // Only a DataSet whose root is named AktualizujPP is accepted.
                    if (dat.DataSetName != "AktualizujPP")
                        throw new Exception("Brak dset.");

                    // The table "aktualizacja" must exist and have a row 0; that row holds the
                    // overall status, progress and description.
                    tAktualizacja = dat.Tables["aktualizacja"];
                    if (!tAktualizacja.Columns.Contains("status"))
                        tAktualizacja.Columns.Add("status");

                    if (!tAktualizacja.Columns.Contains("postep"))
                        tAktualizacja.Columns.Add("postep");

                    if (!tAktualizacja.Columns.Contains("opis"))
                        tAktualizacja.Columns.Add("opis");

                    // status is still null here, so this clears the stored status, sets progress
                    // to 0 and saves at once, marking the run as started.
                    tAktualizacja.Rows[0]["status"] = status;
                    tAktualizacja.Rows[0]["postep"] = 0;
                    dat.WriteXml(i_sciezkaDoPlikuAktualizacji);

                    tMetryka = dat.Tables["metryka"];
                    if (tMetryka == null)
                        throw new Exception("Brak metryki.");

                    tKatalogi = dat.Tables["katalogi"];
                    if (tKatalogi == null)
                        throw new Exception("Brak listy katalogów.");

                    tPliki = dat.Tables["pliki"];
                    if (tPliki == null)
                        throw new Exception("Brak listy plików.");

                    // These columns are added when the input lacks them, so the later assignments
                    // and DBNull checks on them work.
                    if (!tPliki.Columns.Contains("PlikDocelowy"))
                        tPliki.Columns.Add("PlikDocelowy");

                    if (!tPliki.Columns.Contains("PlikBackup"))
                        tPliki.Columns.Add("PlikBackup");

                    if (!tPliki.Columns.Contains("UslugaZaktualizowana"))
                        tPliki.Columns.Add("UslugaZaktualizowana");

                    if (!tPliki.Columns.Contains("StatusAktualizacji"))
                        tPliki.Columns.Add("StatusAktualizacji");

                    if (!tPliki.Columns.Contains("StatusRejestracji"))
                        tPliki.Columns.Add("StatusRejestracji");

                    if (!tPliki.Columns.Contains("Opis"))
                        tPliki.Columns.Add("Opis");

                    // The metric path comes from row 0 of metryka. If no file exists there, the
                    // pliki row whose plik ends with the same file name supplies its PlikDocelowy.
                    // Example: metryka "C:\tmp\m.xml" is missing, so the row with plik "...\m.xml"
                    // gives the location it was copied to on an earlier run.
                    sciezkaDoPliku_NewVersion = tMetryka.Rows[0]["plik"].ToString();

                    if (!File.Exists(sciezkaDoPliku_NewVersion))
                    {
                        tPliki.DefaultView.RowFilter = "plik like '%" + Path.GetFileName(sciezkaDoPliku_NewVersion) + "'";
                        if (tPliki.DefaultView.Count == 0)
                            throw new Exception("Brak pliku metryki");
                        sciezkaDoPliku_NewVersion = tPliki.DefaultView[0]["plikDocelowy"].ToString();
                    }
                    verifier.WeryfikujMetryke(sciezkaDoPliku_NewVersion);

                    if (bRestart)
                    {
                        bRestart = false;

                        tPliki.DefaultView.RowFilter = "plik like '%" + Path.GetFileName(plikKonfiguracjiAktualizatora) + "' AND StatusAktualizacji IS NULL";
                    }
                } while (ponow);

                // Progress scheme: 1% once the metric is checked, up to 49 more over the copy loop
                // and another 49 over registration, then set to 100. Each step divides by the full
                // row count, not the filtered view. Example: 10 rows with 4 visible, so copying
                // ends at 1 + 4*49/10 = 20.6.
                m_Postep = 1;
                float postepBazowy = m_Postep;
                float postepAktualny = 0;
                float postepZwiekszenie = 49;//49% - 1% (1% na sprawdzenie pliku metryki)

                Process[] pr = System.Diagnostics.Process.GetProcessesByName("P2");
                if (pr != null)
                    uzaleznienieOdP2 = pr.Length > 0;

                // While P2 runs, this polls once a second. It sleeps ileRetry times, but at least
                // once: with ileRetry 0, wait drops to -1 after one sleep and the loop stops.
                if (m_bWystartowanyJakoProgram)
                {
                    int wait = ileRetry;
                    do
                    {
                        if (!uzaleznienieOdP2)
                            break;
                        System.Threading.Thread.Sleep(1000);
                        pr = System.Diagnostics.Process.GetProcessesByName("P2");
                        if (pr != null)
                            uzaleznienieOdP2 = pr.Length > 0;
                        wait--;
                    } while (wait > 0);
                }
                if (uzaleznienieOdP2)
                {
                    // While P2 is still running, only WRFSL rows, the updater exe and the P2Start
                    // files are processed. The smaller view later turns the status into "restart".
                    tPliki.DefaultView.RowFilter = "APLIKACJA='WRFSL' OR PLIK LIKE '%" + plikKonfiguracjiAktualizatora + "%' OR PLIK LIKE '%P2Start.exe%' OR PLIK LIKE '%P2Startv4.exe%' ";
                }
                else
                    tPliki.DefaultView.RowFilter = "";
                foreach (DataRowView drv in tPliki.DefaultView)
                {
                    DataRow drow = drv.Row;
                    postepAktualny++;
                    m_Postep = postepBazowy + postepAktualny * postepZwiekszenie / tPliki.Rows.Count;
                    string plik = drow["plik"].ToString();
                    m_Opis = "Kopiowanie pliku: " + Path.GetFileName(plik);
                    int idx = drow.Table.Columns.IndexOf("aplikacja");
                    string aplikacja = "";
                    if (idx >= 0)
                        aplikacja = drow[idx].ToString();
                    string typ = drow["typ"].ToString();

                    // A missing source counts as an error only for rows never updated. Rows
                    // already copied had their source deleted, so they are skipped silently.
                    if (!File.Exists(plik))
                    {
                        if (drow["StatusAktualizacji"] == DBNull.Value)
                        {
                            drow["Opis"] = "Brak pliku: " + plik;
                            status = "brak pliku";
                        }
                        continue;
                    }
                    
                    string docelowyPlik =null;
                    // Rows with any other status from an earlier run are left alone; this is what
                    // lets a repeated call resume.
                    if (drow["StatusAktualizacji"] == DBNull.Value ||  drow["StatusAktualizacji"].ToString()=="chwilowo pominiety")
                    {
                        // Retry loop: break ends it on success. ileRetry is shared by all rows and
                        // never reset. Example with i_retry 2: the first failing file gets 3
                        // attempts and leaves ileRetry at -1, so every later file gets one
                        // attempt.
                        do
                        {
                            try
                            {
                                // The target directory is the first katalogi row matching both the
                                // file's typ and its aplikacja.
                                DataRow[] drIde = tKatalogi.Select("typ='" + typ + "' and aplikacja='" + aplikacja + "' ");
                                if (drIde.Length == 0)
                                {
                                    string mess = "Nie znaleziono katalogu docelowego dla typu pliku:" + typ + ";" + plik;
                                    ZapiszDoLogu(mess);
                                    throw new Exception(mess);
                                }

                                string katalog = drIde[0]["katalog"].ToString();

                                // The target must occur in the lower-cased directory list that
                                // SprawdzKatalog reads from the product registry.
                                if (!SprawdzKatalog(katalog))
                                    throw new Exception("Niedozwolony katalog");

                                string nazwaPliku = Path.GetFileName(plik);

                                // The per-file hash check runs only when the WeryfikujPliki
                                // setting is on.
                                if (Properties.Settings.Default.WeryfikujPliki)
                                {
                                    verifier.WeryfikujSkrotPliku(plik);
                                }
                                docelowyPlik = Path.Combine(katalog, nazwaPliku);
                                string docelowyPlik_Backup = docelowyPlik + "$$$";

                                drow["PlikDocelowy"] = docelowyPlik;
                                bool najpierwKonWrapuj = true;

                                // For the updater itself, P2Start, SYVAFEN.UZAL, NGCrypt and
                                // NGCryptSign, File.Replace is tried first. It moves the current
                                // target to the "$$$" backup and moves the source into its place.
                                // StartsWith(nazwaPliku) also matches any shorter prefix of the
                                // updater name. Any failure here falls through to the copy branch.
                                if (plikKonfiguracjiAktualizatora.StartsWith(nazwaPliku) || nazwaPliku.StartsWith("P2Start.") || nazwaPliku.StartsWith("SYVAFEN.UZAL.") || nazwaPliku.StartsWith("NGCrypt.") || nazwaPliku.StartsWith("NGCryptSign."))
                                {// ta aplikacja, p2start,           SYVAFEN.UZAL.dll                      NGCrypt.dll                 NGCryptSign.dll

                                    try
                                    {
                                        string plikZrodlowy = plik;
                                        // File.Replace needs source and target on the same volume.
                                        // When the roots differ case-insensitively (e.g. "D:\" vs
                                        // "c:\"), the source is first copied to target + "#" on
                                        // the target volume.
                                        if ((Path.GetPathRoot(plikZrodlowy)).ToLower() != (Path.GetPathRoot(docelowyPlik)).ToLower())
                                        {// przenoszenie do innej partycji
                                            File.Copy(plikZrodlowy, docelowyPlik + "#", true);
                                            plikZrodlowy = docelowyPlik + "#";
                                        }
                                        // File.Replace throws when the target does not exist yet,
                                        // so new files always take the copy branch.
                                        File.Replace(plikZrodlowy, docelowyPlik, docelowyPlik_Backup, true);
                                        drow["StatusAktualizacji"] = "podmieniony";
                                        najpierwKonWrapuj = false;
                                    }
                                    catch { }
                                }

                                // Copy branch: back up the existing target, overwrite it, mark the
                                // row "zastąpiony" or "skopiowany", then delete the source and the
                                // backup.
                                if (najpierwKonWrapuj)
                                {
                                    if (File.Exists(docelowyPlik))
                                    {
                                        File.Copy(docelowyPlik, docelowyPlik_Backup, true);
                                        drow["PlikBackup"] = docelowyPlik_Backup;
                                        drow["StatusAktualizacji"] = "zastąpiony";
                                    }
                                    File.Copy(plik, docelowyPlik, true);
                                    if (drow["StatusAktualizacji"] is DBNull)
                                        drow["StatusAktualizacji"] = "skopiowany";

                                    if (File.Exists(plik))
                                        File.Delete(plik);
                                    if (File.Exists(docelowyPlik_Backup))
                                        File.Delete(docelowyPlik_Backup);
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                // A failed attempt clears StatusAktualizacji so a later call
                                // retries the row. It also forces the overall status to "restart".
                                drow["Opis"] = ex.ToString();
                                drow["StatusAktualizacji"] = DBNull.Value;
                                status = "restart"; // nieudało sie zaaktualizowć w trybie ciągłym
                                m_log.WriteEntry(EventLogEntryType.Error, ex, docelowyPlik);
                            }
                            if (ileRetry > 0)
                                System.Threading.Thread.Sleep(1000);
                        } while (ileRetry-- > 0);
                    }
                }

                // aktupd.exe in the A1/B directory must exist and exit with 0; otherwise the whole
                // update ends in the Error branch.
                AKTUPD(tKatalogi);
                // Saves the copy results before registration starts, so they survive a failure
                // there.
                dat.WriteXml(i_sciezkaDoPlikuAktualizacji);

                try
                {
                    // poprawa błędu w którym aktualizcje 1.5.4.0 i starszych instalowano z ustawieniami katalogów A1 i WRF zakodowanymi jako A1 + WRF
                    A1_540_Poprawka();
                }
                catch { }

                // rejestracja
                postepBazowy = m_Postep;
                postepAktualny = 0;
                RejestrujDll reg = new RejestrujDll();
                // Registration walks the same view. Rows with no PlikDocelowy (never reached the
                // copy step) are skipped. Type A goes to RejestrujASM, G to RejestrujGAC, R to
                // RejestrujCOM, and other types are only copied.
                foreach (DataRowView drv in tPliki.DefaultView)
                {
                    DataRow drow = drv.Row;
                    postepAktualny++;
                    m_Postep = postepBazowy + postepAktualny * postepZwiekszenie / tPliki.Rows.Count;
                    string plik = drow["plikDocelowy"].ToString();
                    if (plik.Length == 0)
                        continue;
                    m_Opis = "Rejestrowanie pliku: " + Path.GetFileName(plik);

                    string typ = drow["typ"].ToString();

                    if (!File.Exists(plik))
                    {
                        ZapiszDoLogu("Brak pliku: File.Exists(" + plik + ")==false.");
                        continue;
                    }

                    try
                    {
                        bool zarejestrowana = false;
                        if (typ == "A")
                        {
                            reg.RejestrujASM(plik);
                            zarejestrowana = true;
                        }
                        else if (typ == "G")
                        {
                            reg.RejestrujGAC(plik);
                            zarejestrowana = true;
                        }
                        else if (typ == "R")
                        {
                            reg.RejestrujCOM(plik);
                            zarejestrowana = true;
                        }
                        if (zarejestrowana)
                            drow["StatusRejestracji"] = "zarejestrowana";
                    }
                    catch (Exception ex)
                    {
                        drow["Opis"] = ex.ToString();
                        // A registration error is recorded against its row, but the loop continues
                        // with the remaining files.
                        status = "restart";
                        m_log.WriteEntry(EventLogEntryType.Error, ex, plik);
                    }

                    // Saved after every row, so each row's registration result is persisted as it
                    // is produced.
                    dat.WriteXml(i_sciezkaDoPlikuAktualizacji);

                }

                m_Status = enSTATUS.Ok;
                m_Postep = 100;
                // status is still null only if no row was missing or failed. Exceptions in the
                // follow-up steps below go to the outer catch.
                if (status == null)
                {
                    status = "ok";
                    // ToTable counts only the rows visible under the current filter. Example: P2
                    // running with 3 of 20 rows visible, so the status becomes "restart".
                    if (tPliki.Rows.Count != tPliki.DefaultView.ToTable().Rows.Count)
                    {
                        status = "restart";
                    }
                    else
                        if (Program.AssemblyImageRuntimeVersion != "v2") //tylko dla .NET 4
                    { 
                        // Each follow-up step replaces the view's RowFilter; the steps only run on
                        // a runtime other than v2.
                        tPliki.DefaultView.RowFilter = "PLIK LIKE '%UZAL.init.xml'";
                        if (tPliki.DefaultView.Count > 0)
                        {
                            IncjalnyPlikUZAL(tKatalogi, tPliki.DefaultView[0]);
                        }

                        tPliki.DefaultView.RowFilter = "APLIKACJA='A1' AND TYP='U' ";
                        if (tPliki.DefaultView.Count > 0)
                        {
                            ZaktualizujParametryUZAL(tKatalogi, tPliki.DefaultView[0]);
                        }

                        tPliki.DefaultView.RowFilter = "APLIKACJA='WRF' AND PLIK LIKE '%System.Data.SQLite.dll' ";
                        if (tPliki.DefaultView.Count > 0)
                        {
                            KopiujSQLite(tKatalogi, tPliki);
                        }
                    }
                }

                tAktualizacja.Rows[0]["postep"] = 100;
                tAktualizacja.Rows[0]["status"] = status;

                // In standalone mode, rows outside '*.exe' that still have no status become
                // "chwilowo pominiety", which the copy loop treats as not done on the next call.
                // In this expression syntax, '*' is a wildcard like '%'.
                if (m_bWystartowanyJakoProgram)
                {
                    tPliki.DefaultView.RowFilter = "PLIK NOT LIKE '*.exe'";
                    foreach (DataRowView drv in tPliki.DefaultView)
                    {
                        DataRow drow = drv.Row;
                        if (drow["StatusAktualizacji"] == DBNull.Value)
                            drow["StatusAktualizacji"] = "chwilowo pominiety";
                    }
                }
                dat.WriteXml(i_sciezkaDoPlikuAktualizacji);
                m_Opis = "Zakończono aktualizację plików.";
                {
                    // Keeps a copy named "<name>.yyyyMMdd.HHmmss.ff.dset". File.Copy without
                    // overwrite throws if that name already exists.
                    string tymsciezkaDoPliku_OldVersion_ = i_sciezkaDoPlikuAktualizacji + "." + DateTime.Now.ToString("yyyyMMdd.HHmmss.ff") + ".dset";
                    File.Copy(i_sciezkaDoPlikuAktualizacji, tymsciezkaDoPliku_OldVersion_);
                    if (status == "ok")
                    {
                        // czyszczenie starych backapów
                        try
                        {
                            // Deletes only copies from the day exactly one year earlier: the
                            // pattern is "<dataset name>.<yyyyMMdd of that day>*" in the dataset's
                            // folder. Errors here are ignored.
                            DirectoryInfo d = new DirectoryInfo(Path.GetDirectoryName(i_sciezkaDoPlikuAktualizacji));
                            string filtr = "." + DateTime.Now.AddYears(-1).ToString("yyyyMMdd") + "*";
                            filtr = (Path.GetFileName(i_sciezkaDoPlikuAktualizacji)) + filtr;
                            foreach (FileInfo f in d.GetFiles(filtr))
                            {
                                f.Delete();
                            }
                        }
                        catch (Exception) { }

                        // On "ok" the working file is removed, and the returned path becomes the
                        // .dset copy.
                        File.Delete(i_sciezkaDoPlikuAktualizacji);
                        i_sciezkaDoPlikuAktualizacji = tymsciezkaDoPliku_OldVersion_;
                    }
                }

                if (m_bWystartowanyJakoProgram)
                {
                    Process[] pr2 = System.Diagnostics.Process.GetProcessesByName("SYVAFEN.AKTUALIZUJ.PP");
                    if (pr != null && pr.Length > 0)
                    {
                        pr2[0].Kill();
                    }
                }


                return i_sciezkaDoPlikuAktualizacji;
            }
            catch (Exception ex2)
            {
                // Makes the failure visible to polling clients and to readers of the dataset, then
                // rethrows the original exception. Saving the file is best-effort.
                m_Opis = ex2.ToString();
                m_Status = enSTATUS.Blad;
                m_log.WriteEntry(ex2);
                if (tAktualizacja != null)
                {
                    tAktualizacja.Rows[0]["status"] = "Error";
                    tAktualizacja.Rows[0]["opis"] = m_Opis;
                    tAktualizacja.Rows[0]["postep"] = 100;
                }
                try
                {
                    if (dat != null)
                        dat.WriteXml(i_sciezkaDoPlikuAktualizacji);
                }
                catch { }
                throw;
            }
        }

        /// <summary>
        /// Runs aktupd.exe from the A1/B directory with no arguments and waits for it to exit.
        /// </summary>
        private void AKTUPD(DataTable tKatalogi)
        {
            string katal = DajKatalog(tKatalogi, "A1", "B");
            string exe = Path.Combine(katal, "aktupd.exe");
            ExecuteExe(exe, "");
        }

        /// <summary>
        /// Lower-cased product directory list, read from the registry on the first check and reused
        /// for the life of the instance.
        /// </summary>
        string productsDirectories = null;

        private bool SprawdzKatalog(string i_katalog)
        {
            if (productsDirectories == null)
            {
                ProductRegistryTools prt = new ProductRegistryTools();
                productsDirectories = prt.GetProductsDirectories().ToLower();
            }
            // Returns true only when the directory is found at an index above 0. A match at index
            // 0 returns false.
            return (productsDirectories.IndexOf(i_katalog.ToLower()) > 0);
        }

        /// <summary>
        /// Works only when the WRFKL/B and WRF/B directories differ (ordinal comparison). It then
        /// copies the SQLite dll from the WRF directory over the one in the WRFKL directory. The
        /// view filter set here stays on tPliki.
        /// </summary>
        private void KopiujSQLite(DataTable tKatalogi, DataTable tPliki)
        {
            #region szukanie dll
            tPliki.DefaultView.RowFilter = "APLIKACJA='WRF' AND PLIK LIKE '%System.Data.SQLite.dll' ";
            if (tPliki.DefaultView.Count == 0)
                return;
            DataRowView drv = tPliki.DefaultView[0];
            #endregion szukanie dll

            string katDLL_wrfkl = DajKatalog(tKatalogi, "WRFKL", "B");
            string katEXE_wrfkl = DajKatalog(tKatalogi, "WRF", "B");

            if (katEXE_wrfkl == katDLL_wrfkl)
                return;

            string plikDLL = Path.GetFileName(drv["plik"].ToString().Trim());
            string sciezkaSQLite = Path.Combine(katEXE_wrfkl, plikDLL);
            string sciezkasSQLite = Path.Combine(katDLL_wrfkl, plikDLL);

            File.Copy(sciezkaSQLite, sciezkasSQLite, true);
        }

        /// <summary>
        /// Copies the UZAL.init.xml file in the A1/K directory to uzal.xml in the same directory,
        /// but only when uzal.xml does not exist, so an existing uzal.xml is kept.
        /// </summary>
        private void IncjalnyPlikUZAL(DataTable tKatalogi,DataRowView dataRowView)
        {
            string katKata = DajKatalog(tKatalogi, "A1", "K");
            string plikXML = Path.GetFileName(dataRowView["plik"].ToString().Trim());
            plikXML =Path.Combine(katKata,plikXML);
            string uzalXml = Path.Combine(katKata, "uzal.xml");
            if (!File.Exists(uzalXml))
            {
                File.Copy(plikXML, uzalXml);
            }

        }

        private bool ZaktualizujParametryUZAL(DataTable tKatalogi, DataRowView dataRowView)
        {
            string katRun = DajKatalog(tKatalogi, "A1", "B");
            string katUzaldata = DajKatalog(tKatalogi, "A1", "U");
            string katKata = DajKatalog(tKatalogi, "A1", "K");

            if (dataRowView == null)
                throw new Exception("Brak globalnych danych konfiguracyjnych UZAL.");
            

            string oldFile = dataRowView["plik"].ToString().Trim();
            if (oldFile.Length == 0)
                throw new Exception("Brak nazwy pliku globalnych danych konfiguracyjnych UZAL.");
            oldFile = Path.GetFileName(oldFile);
            oldFile = Path.Combine(katUzaldata, oldFile);

            //update konfiguracji UZAL
            string exe = Path.Combine(katRun, "uzalu.exe");
            string newFile = Path.Combine(katKata, "uzal.xml");
            ExecuteExe(exe, @"""" + newFile + @"""  """ + oldFile + @"""");

            return true;
        }

        /// <summary>
        /// Logs the call, runs the program hidden without the shell and blocks until it exits. A
        /// non-zero exit code or a missing file throws.
        /// </summary>
        private void ExecuteExe(string sciezkaExe, string args)
        {
            m_log.WriteEntry(EventLogEntryType.Information, "Argumenty wywołania ExecuteExe:", sciezkaExe,args);
            if (File.Exists(sciezkaExe))
            {
                
                Process p = new Process();
                p.StartInfo.FileName = sciezkaExe;
                p.StartInfo.Arguments = args;
                p.StartInfo.RedirectStandardError = false;
                p.StartInfo.RedirectStandardOutput = false;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                if (p.Start())
                {
                    p.WaitForExit();
                    if (p.ExitCode != 0)
                    {
                        throw new Exception(string.Format("Nie udało się wykonać poprawnie programu {0} {1}.",
                            p.StartInfo.FileName, args));
                    }
                }
            }
            else
            {
                throw new Exception(string.Format("Nie znaleziono programu {0}", sciezkaExe));
            }
            
        }

        /// <summary>
        /// Returns the trimmed katalog of the first row matching app and typ. Example: ("A1","B")
        /// uses filter " aplikacja='A1' and typ='B' ". Throws when there is no match or the value
        /// is empty.
        /// </summary>
        private string DajKatalog(DataTable tKatalogi, string app, string typ)
        {
            string filtr = string.Format(" aplikacja='{0}' and typ='{1}' ", app, typ);
            DataRow[] drIde = tKatalogi.Select(filtr);

            if (drIde.Length == 0)
                throw new Exception("Brak katalogu dla plików" + filtr);
            string katalog = drIde[0]["katalog"].ToString().Trim();

            if (katalog.Length == 0)
                throw new Exception("Pusty katalog dla plików" + filtr);

            return katalog;
        }

        /// <summary>
        /// Copies the script into the A1/B directory unless it is already there, runs it and waits.
        /// The arguments carry redirection text that appends output to "&lt;script&gt;.log". A
        /// non-zero exit code or a missing script throws.
        /// </summary>
        private void WystartujSkrypt(string skrypt, DataTable tKatalogi)
        {
            string katTymczSkryptu = Path.GetDirectoryName(skrypt);
            string nazwaSkryptu = Path.GetFileName(skrypt);
            string katRun = DajKatalog(tKatalogi, "A1", "B");
            string sciezkaSkryptu = Path.Combine(katRun, nazwaSkryptu);

            if (katTymczSkryptu != null  && katTymczSkryptu.Length > 0 && !katTymczSkryptu.Equals(katRun) && File.Exists(skrypt))
                File.Copy(skrypt, sciezkaSkryptu, true);

            if (File.Exists(sciezkaSkryptu))
            {
                Process p = new Process();
                p.StartInfo.FileName = sciezkaSkryptu;
                p.StartInfo.Arguments = @">> """ + sciezkaSkryptu + @".log"" 2>&1 ";
                p.StartInfo.RedirectStandardError = false;
                p.StartInfo.RedirectStandardOutput = false;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                if (p.Start())
                {
                    p.WaitForExit();
                    if (p.ExitCode != 0)
                    {
                        throw new Exception("Nie udało się wykonać poprawnie skryptu: " + p.StartInfo.FileName);
                    }
                }
            }
            else
            {
                throw new Exception("Brak skryptu: " + sciezkaSkryptu);
            }
        }

        /// <summary>
        /// Forwards to the Information overload, so these messages reach only the temp file and the
        /// console.
        /// </summary>
        private void ZapiszDoLogu(params string[] i_komunikat)
        {
            m_log.WriteEntry(i_komunikat);
        }

        /// <summary>
        /// Read by remote clients while Wykonaj runs on another call.
        /// </summary>
        public enSTATUS Status { get { return m_Status; } }
        public string Opis { get { return m_Opis; } }
        /// <summary>
        /// Percentage from 0 to 100; see the progress scheme in Wykonaj.
        /// </summary>
        private float m_Postep;
        public float Postep { get { return m_Postep; } }
    }
}
