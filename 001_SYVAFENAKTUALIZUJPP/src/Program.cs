/*
 * Entry point that picks between two modes. With command-line arguments it runs
 * AktualizujPPServer.Wykonaj directly as a program; without them it hands AktualizujA1 to the
 * service control manager. Exceptions are logged and become exit code -1.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;

using System.Reflection;

namespace SYVAFEN.AKTUALIZUJ.PP
{
    static class Program
    {


        static string assemblyImageRuntimeVersion;

        /// <summary>
        /// Major part of the entry assembly's runtime version, e.g. "v4.0.30319" gives "v4",
        /// computed on first read and then cached.
        /// </summary>
        public static string AssemblyImageRuntimeVersion
        {
            get
            {
                if (assemblyImageRuntimeVersion == null)
                {
                    var versions = Assembly.GetEntryAssembly().ImageRuntimeVersion.Split('.');
                    assemblyImageRuntimeVersion = versions[0];
                }
                return assemblyImageRuntimeVersion;
            }
        }



        /// <summary>
        /// The main entry point for the application.
        /// </summary>

        static int Main(string[] args)
        {
            LogPP log = new LogPP(null);
            try
            {
                if (args.Length != 0)
                {
                    int debug = 0;
                    // The debug level comes from a second argument only when there are exactly
                    // two; an unparsable value or any other count leaves 0.
                    if (args.Length == 2 && !Int32.TryParse(args[1], out debug))
                    {
                        debug = 0;
                    }
                    
                    AktualizujPPServer aktualizator = new AktualizujPPServer();
                    // Marks the run as started from the command line rather than by the service.
                    aktualizator.m_bWystartowanyJakoProgram = true;
                    aktualizator.Wykonaj(args[0], debug);
                }
                else
                {
                    ServiceBase[] ServicesToRun;
                    ServicesToRun = new ServiceBase[]
                                        {
                                            new AktualizujA1()
                                        };
                    ServiceBase.Run(ServicesToRun);
                }
            }
            catch (Exception e)
            {
                log.WriteEntry(EventLogEntryType.Error, e);
                return -1;
            }
            return 0;
        }
    }
}
