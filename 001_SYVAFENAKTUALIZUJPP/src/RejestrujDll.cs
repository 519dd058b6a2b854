/*
 * Registers and unregisters components for the updater. Native COM DLLs go through a silent
 * regsvr32 process, .NET assemblies for COM interop through Publish and RegistrationServices, and
 * global assembly cache installs through Publish. The registering methods throw an Exception when
 * they detect failure; the unregistering ones report no result.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.EnterpriseServices.Internal;


namespace SYVAFEN.AKTUALIZUJ.PP
{
    class RejestrujDll
    {

        internal void RejestrujCOM(string i_dllName)
        {
            ProcessStartInfo p = new ProcessStartInfo();
            p.FileName = "regsvr32";
            p.WindowStyle = ProcessWindowStyle.Maximized;
            // /s suppresses regsvr32 message boxes, and the quotes keep a path with spaces as one
            // argument.
            p.Arguments = "/s " + "\"" + i_dllName + "\"";
            using (Process pr = Process.Start(p))
            {
                // Blocks until regsvr32 ends; a non-zero exit code becomes a thrown Exception.
                pr.WaitForExit();
                int exitCode = pr.ExitCode;
                if (exitCode != 0)
                {
                    throw new Exception("Rejestracja biblioteki COM"+i_dllName +" nieudana.");
                }
            }
        }
        internal void WyrejestrujCOM(string i_dllName)
        {
            ProcessStartInfo p = new ProcessStartInfo();
            p.FileName = "regsvr32";
            p.WindowStyle = ProcessWindowStyle.Maximized;
            // /u unregisters; the exit code is not read.
            p.Arguments = "/s /u " + "\"" + i_dllName + "\"";
            using (Process pr = Process.Start(p))
            {
                pr.WaitForExit();
                //wynik operacji moze być nieistotny
                
            }
        }

        internal void RejestrujASM(string i_assName)
        {
            Publish pub = new Publish();
            pub.RegisterAssembly(i_assName);
			// Force CodeBase when registering assemblies.
			Assembly assemblyToRegister = Assembly.LoadFile(i_assName);
			RegistrationServices rs = new RegistrationServices();
			// SetCodeBase writes the file location into the COM registration of the assembly
			// loaded from i_assName, so clients can load it from that path outside the GAC.
			AssemblyRegistrationFlags flags = AssemblyRegistrationFlags.SetCodeBase;
			
            if (rs.RegisterAssembly(assemblyToRegister, flags))
            {
                return;
            }
            throw new Exception("Rejestracja " + i_assName + " nieudana.");
        }
        internal void WyrejestrujASM(string i_assName)
        {
            Publish pub = new Publish();
            pub.UnRegisterAssembly(i_assName);
        }
        internal void RejestrujGAC(string i_assName)
        {
            Publish pub = new Publish();
            pub.GacInstall(i_assName);
            // Success is judged by GlobalAssemblyCache on the assembly loaded by the name read from the given path.
            // If it is false, this throws.
            Assembly a = Assembly.Load(AssemblyName.GetAssemblyName(i_assName));
            if (a.GlobalAssemblyCache) return;
            throw new Exception("Instalacja " + i_assName + " w GAC nieudana.");
        }

        internal void WyrejestrujGAC(string i_assName)
        {
            Publish pub = new Publish();
            pub.GacRemove(i_assName);
        }
    }
}
