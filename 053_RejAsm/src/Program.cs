/*
 * Registers a .NET assembly for COM from the command line: resolves the first argument to a full
 * path, loads it, registers it and prints the result.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;

namespace RejAsm
{
	class Program
	{
		static void Main(string[] args)
		{
			try
			{
				if (args.Length == 0)
				{
					Console.WriteLine("Brak nazwy assembly do zarejestrowania.\r\n");
					return;
				}

				string asmName = args[0];

				// Relative names resolve against this executable's folder, not the current
				// directory.
				if (!Path.IsPathRooted(asmName))
				{
					string path = Assembly.GetExecutingAssembly().Location;
					path = Path.GetDirectoryName(path);
					asmName = Path.Combine(path, asmName);
				}

				Assembly asm = Assembly.LoadFile( asmName );

				RegistrationServices rs = new RegistrationServices();
				// SetCodeBase records the file's location in the registration.
				AssemblyRegistrationFlags arf = AssemblyRegistrationFlags.SetCodeBase;
				if (rs.RegisterAssembly(asm, arf))
					Console.WriteLine(asmName + "\r\nRejestracja ok.");
				else
					Console.WriteLine(asmName + "\r\nRejestracja nieudana.");

			}
			catch (Exception exc)
			{
				// Failures are reported only as the exception message.
				Console.WriteLine(exc.Message);
			}
		}
	}
}
