/*
 * Runs the updater as a Windows service. OnStart picks the input file: either a ".dset" file
 * stored next to the executing assembly, or a file given as a start parameter, which is first
 * copied over that stored file. It then hands the file to a BackgroundWorker, so OnStart returns
 * while the update runs on another thread. bw_DoWork logs the argument, runs
 * AktualizujPPServer.Wykonaj on the file and then stops the service, so each start performs one
 * update pass. Errors in either stage are written to the LogPP log and are not propagated.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.IO;
using System.Reflection;
using System.Security;

namespace SYVAFEN.AKTUALIZUJ.PP
{
    public class AktualizujA1 : ServiceBase
    {
        private IContainer components;

        LogPP log = new LogPP(null);
        /// <summary>
        /// Carries the update off the service control thread; its DoWork handler is attached in
        /// OnStart, not here.
        /// </summary>
        BackgroundWorker bw = new BackgroundWorker();

        public AktualizujA1()
        {
            InitializeComponent();
            
        }

		//uruchomienie w osobnym watku procedury aktualizacji
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string trace = "OnStart->Zainicjowano proces aktualizacji.\r\n";

                String inputArg = "";
                String[] args = e.Argument as  String[];

                // OnStart always passes a one-element array, so this tab-joined list holds just
                // the .dset path; the "no input file" text below only appears for an empty array.
                foreach (String arg in args  )
                {
                    inputArg += arg +"\t";
                }

                if (inputArg == "") 
                    inputArg = "\tbrak pliku wejściowego.";

                trace += inputArg;

                log.WriteEntry(EventLogEntryType.Information, trace);

				//wyluskaj z listy argument - bezposrednio nazwa pliku dset
                if (args.Length == 1)
                {
                    // Only a single argument is taken as the update file; any other count is
                    // logged and the service then stops.
                    AktualizujPPServer aktualizator = new AktualizujPPServer();
                    aktualizator.Wykonaj(args[0],0);
                }
            }
            catch (Exception ex1)
            {
                log.WriteEntry(EventLogEntryType.Error, ex1.ToString());
            }

            // Reached after success or after a caught exception, so the service ends itself once
            // the update pass is over.
            Stop();
        }

        private void WystartujSkrypt()
        {

        }

		/*
		Start programu aktualizatora. Ustala plik wejściowy i uruchamia aktualizację w tle.
		*/
        protected override void OnStart(string[] args)
        {
            try
            {
                base.OnStart(args);
                string appCurrentPath = Assembly.GetExecutingAssembly().Location;
                // The working copy is the assembly path plus ".dset", e.g. "...\X.exe" becomes
                // "...\X.exe.dset".
                appCurrentPath += ".dset";

                if (args.Length == 0)
                {
                    if (File.Exists(appCurrentPath))
                    {

                        args = new string[] { appCurrentPath };
                    }
                    else
                    {
                        // With no parameter and no stored file there is nothing to update, so the
                        // service stops at once.
                        Stop();
                        return;
                    }
                }
                else
                {
                    // A start parameter overwrites the stored copy, so a later start without
                    // parameters reuses the last file given.
                    System.IO.File.Copy(args[0], appCurrentPath, true);
                    args = new string[] { appCurrentPath };
                }

                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.RunWorkerAsync(args);

            }
            catch (Exception x)
            {
                
                log.WriteEntry(x);
            }

        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnCustomCommand(int command)
        {
            base.OnCustomCommand(command);
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnContinue()
        {
            base.OnContinue();
        }

        protected override void OnShutdown()
        {
            base.OnShutdown();
        }

        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            base.OnSessionChange(changeDescription);
        }

        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            return base.OnPowerEvent(powerStatus);
        }


        /// <summary>
        /// Drives the service from a console: OnStart launches the background update, and OnStop
        /// follows once Enter is pressed.
        /// </summary>
        internal void TestStartupAndStop(string[] args)
        {
            this.OnStart(args);
            Console.ReadLine();
            this.OnStop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "Aktualizacja Programu Płatnik";
        }
    }
}
