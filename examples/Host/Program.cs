// Plays the part of the host program that creates the COM-visible classes: one command a job.
// Every public static method "Cmd_<name>(string[] args)" of the partial class Program, in any
// file of this folder, is the command <name>.
using System;
using System.Linq;
using System.Reflection;

namespace Host
{
    public static partial class Program
    {
        static int Main(string[] args)
        {
            var komendy = typeof(Program).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.Name.StartsWith("Cmd_")).ToDictionary(m => m.Name.Substring(4), StringComparer.OrdinalIgnoreCase);
            MethodInfo komenda;
            if (args.Length == 0 || !komendy.TryGetValue(args[0], out komenda))
            {
                Console.WriteLine("Użycie: mono Host.exe <komenda> [argumenty]\nKomendy: " + string.Join(", ", komendy.Keys.OrderBy(k => k)));
                return 1;
            }
            try
            {
                return (int)komenda.Invoke(null, new object[] { args.Skip(1).ToArray() });
            }
            catch (TargetInvocationException ex)
            {
                Console.WriteLine("Błąd: " + ex.InnerException);
                return 2;
            }
        }

        /// <summary>The data folder (setting DANE) beside the assemblies.</summary>
        public static string Dane
        {
            get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dane"); }
        }
    }
}
