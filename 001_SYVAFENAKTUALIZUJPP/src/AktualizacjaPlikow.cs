/*
 * Hands an update job to the Windows service named AktualizujPP and reads back how it is going.
 * Start packs the metadata file, folder list and file list into a DataSet and writes it as XML to
 * a temp file. It then starts the service with that path and waits for the service to stop.
 * Status, Postep and Opis read fields from the aktualizacja table of a .dset file beside the
 * assembly. ProcesAktualizacji relaunches an executable from a timestamped copy in the temp
 * folder, passing on its argument and an optional port.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Configuration.Install;
using System.ServiceProcess;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Data;
using System.Threading;



namespace SYVAFEN.AKTUALIZUJ.PP
{
	[ComVisible(true)]
	[Guid("AC201406-9EBC-43A2-A0C0-A84C9FE97BBC")]
	public class AktualizacjaPlikow : IAktualizacjaPlikow
	{
		private LogPP m_log = new LogPP(null);
		private Guid m_guidWRF = new Guid("460BE803-88CF-4FD2-9082-2450A5959959");
		public Guid GuidWRF
		{
			get { return m_guidWRF; }
		}

		private Guid m_guidWRFKL = new Guid("A98C53C1-D7D5-43FE-82F4-EACD66292004");
		public Guid GuidWRFKL
		{
			get { return m_guidWRFKL; }
		}

		private Guid m_guidWRFSL = new Guid("98A95680-71E0-4C6B-B3D0-384193FCA4F6");
		public Guid GuidWRFSL
		{
			get { return m_guidWRFSL; }
		}

		private Guid m_guidA1 = new Guid("98A95680-71E0-4C6B-B3D0-384193FCA4F6");
		public Guid GuidA1
		{
			get { return m_guidA1; }
		}

		#region Klient AktualizacjaPikow
		private string m_path;
		private AktualizujPPClient m_klientAktualizujPP;
		/// <summary>
		/// Klient UsługiPośrednika.
		/// </summary>
		public AktualizujPPClient KlientAktualizujPP
		{
			get
			{
				if (m_klientAktualizujPP == null)
				{
					m_klientAktualizujPP = new AktualizujPPClient();
				}
				return m_klientAktualizujPP;
			}
			set
			{
				m_klientAktualizujPP = value;
			}
		}

		private ServiceController m_kontrolerUslug;
		/// <summary>
		/// Created on first use and bound to the service named AktualizujPP; Start,
		/// StartUpdateService and WaitForUpdateService share this one controller.
		/// </summary>
		private ServiceController KontrolerUslug
		{
			get
			{
				if (m_kontrolerUslug == null)
				{
					m_kontrolerUslug = new ServiceController("AktualizujPP");
				}
				return m_kontrolerUslug;
			}
		}

		int ExecuteCommand(int i_komenda)
		{
			return 0;
		}
		#endregion

		/// <summary>
		/// Blocks the caller up to 180 seconds while the service runs; a wait timeout is swallowed,
		/// and any other failure is logged and rethrown.
		/// </summary>
		public void Start(string i_plikMetryka, string i_Katalogi, string i_ListaPlikow)
		{
			try
			{
				var dset = new DataSet("AktualizujPP");

				var tablePostep = new DataTable("aktualizacja");
				tablePostep.Columns.Add("postep");
				tablePostep.LoadDataRow(new object[] { "0" }, true);
				dset.Tables.Add(tablePostep);

				var tableMetryka = new DataTable("metryka");
				tableMetryka.Columns.Add("plik");
				tableMetryka.LoadDataRow(new object[] { i_plikMetryka }, true);
				dset.Tables.Add(tableMetryka);
				
				var wRozkazach = i_Katalogi.IndexOf("|") > 0;

				var tableKatalogi = new DataTable("katalogi");
				tableKatalogi.Columns.Add("aplikacja");
				tableKatalogi.Columns.Add("typ");
				tableKatalogi.Columns.Add("katalog");

				// With a "|" the string alternates application name and block, e.g.
				// "app1|typA;dirA;typB;dirB" gives rows (app1,typA,dirA) and (app1,typB,dirB);
				// without one the whole string is a single block whose application is null.
				var dataRows = i_Katalogi.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
				if (dataRows.Length == 1)
				{
					dataRows = new[] { null, i_Katalogi };
				}
				for (var ii = 0; ii < dataRows.Length - 1; ii+=2)
				{
					var split = dataRows[ii + 1].Split(new[] { "\r\n", ";" }, StringSplitOptions.RemoveEmptyEntries);
					// Entries in a block are type/value pairs split on ";" or CRLF; an odd count
					// makes split[iii + 1] throw, which the outer catch logs and rethrows.
					for (var iii = 0; iii < split.Length; iii += 2)
						tableKatalogi.LoadDataRow(new[] { dataRows[ii], split[iii], split[iii + 1] }, true);
				}
				dset.Tables.Add(tableKatalogi);

				var tablePliki = new DataTable("pliki");
				tablePliki.Columns.Add("aplikacja");
				tablePliki.Columns.Add("typ");
				tablePliki.Columns.Add("plik");

				dataRows = i_ListaPlikow.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
				if (dataRows.Length == 1)
				{
					dataRows = new[] { null, i_ListaPlikow };
				}
				else
				{
					// With several applications, CRLF also separates names from blocks here,
					// unlike the folder list.
					dataRows = i_ListaPlikow.Split(new[] { "\r\n", "|" }, StringSplitOptions.RemoveEmptyEntries);
				}
				for (var ii = 0; ii < dataRows.Length - 1; ii += 2)
				{
					var split = dataRows[ii + 1].Split(new[] { "\r\n", ";" }, StringSplitOptions.RemoveEmptyEntries);
					for (var iii = 0; iii < split.Length; iii += 2)
						tablePliki.LoadDataRow(new[] { dataRows[ii], split[iii], split[iii + 1] }, true);
				}
				dset.Tables.Add(tablePliki);

				// A random file name plus the current ticks keeps each job file distinct; the
				// service receives this path as its only start argument.
				m_path = Path.Combine(Path.GetTempPath(), string.Concat("pp.", Path.GetRandomFileName(), ".", DateTime.Now.Ticks, ".dset"));
				dset.WriteXml(m_path);
				KontrolerUslug.Start(new string[] { m_path });
				try
				{
					// The wait ends early once the service stops; if it is still running after 180
					// seconds the method simply returns.
					KontrolerUslug.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 180));
				}
				catch (System.ServiceProcess.TimeoutException )
				{
				}
			}
			catch (Exception ex)
			{
				m_log.WriteEntry(ex);
				throw;
			}
		}

		/// <summary>
		/// Reports "ok" when the field or the .dset file is missing.
		/// </summary>
		public string Status
		{
			get
			{
				var result = PobierzPoleAktualizacji("status");
				if (result == null)
				{
					result = "ok";
				}
				return result;
			}
		}
		/// <summary>
		/// A missing file or field reads as "100".
		/// </summary>
		public string Postep
		{
			get
			{
				var result = PobierzPoleAktualizacji("postep");
				if (result == null)
				{
					result = "100";
				}
				return result;
			}
		}
		public string Opis
		{
			get
			{
				var result = PobierzPoleAktualizacji("opis");
				return result;
			}
		}

		private static string ms_sciezkaDoDset;
		/// <summary>
		/// Builds the .dset path beside the executing assembly once and caches it in a static field
		/// shared by all instances.
		/// </summary>
		private string SciezkaDoDset()
		{
			if (ms_sciezkaDoDset == null)
			{
				var sciezkaDoDset = Assembly.GetExecutingAssembly().Location;
				sciezkaDoDset = Path.GetDirectoryName(sciezkaDoDset);
				sciezkaDoDset = Path.Combine(sciezkaDoDset, "SYVAFEN.AKTUALIZUJ.PP.exe.dset");
				ms_sciezkaDoDset = sciezkaDoDset;
			}
			return ms_sciezkaDoDset;
		}
		/// <summary>
		/// Returns one column of the first row of the aktualizacja table, or null when the file,
		/// table, row or column is absent, because every exception ends in the outer catch.
		/// </summary>
		private string PobierzPoleAktualizacji(string i_nazwaPola)
		{
			string result = null;
			try
			{
				// CodeBase is a URI, so GetDirectoryName leaves a "file:\" prefix that is stripped
				// before the file name is added.
				var pathDset = Assembly.GetExecutingAssembly().CodeBase;
				pathDset = Path.GetDirectoryName(pathDset);
				if (!Path.IsPathRooted(pathDset))
				{
					pathDset = pathDset.Replace(@"file:\", "");
				}
				pathDset = Path.Combine(pathDset, "SYVAFEN.AKTUALIZUJ.PP.exe.dset");
				if (!File.Exists(pathDset))
				{
					pathDset = null;
				}
				if (pathDset != null)
				{
					var loop = false;
					var retryCount = 0;
					do
					{
						var dset = new DataSet();
						// Retries while the file cannot be opened or parsed: passes with
						// retryCount 1 to 5 first sleep 1 to 5 seconds, so up to six reads and 15
						// seconds of waiting before null is returned.
						loop = retryCount > 5;
						if (!loop)
						{
							if (retryCount > 0)
							{
								Thread.Sleep(1000 * retryCount);
							}
							try
							{
								// ReadWrite and Delete sharing let another process keep writing or
								// replacing the file while it is read.
								using (var stream = File.Open(pathDset, FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
								{
									dset.ReadXml(stream);
								}
								retryCount = 0;
							}
							catch (FileNotFoundException)
							{
								loop = true;
							}
							catch (IOException )
							{
								retryCount++;
								// continue jumps to the while test, where loop is still false, so
								// the next pass retries.
								continue;
							}
							catch (System.Xml.XmlException )
							{
								retryCount++;
								continue;
							}
						}

						if (!loop)
						{
							var tableInfo = dset.Tables["aktualizacja"];
							if (tableInfo.Columns.Contains(i_nazwaPola))
							{
								result = tableInfo.Rows[0][i_nazwaPola].ToString();
							}
						}

						// Any pass that reaches this point ends the loop, whether or not the field
						// was found.
						loop = true;
					} while (!loop);
				}
			}
			catch
			{
			}
			return result;
		}


		public void StartUpdateService()
		{
			KontrolerUslug.Start();
		}

		public ServiceControllerStatus WaitForUpdateService(ServiceControllerStatus i_status, long i_timeout)
		{
			try
			{
				// The timeout arrives in milliseconds and becomes 100-nanosecond ticks, e.g. 5000
				// ms gives 50,000,000 ticks, five seconds.
				i_timeout *= 10000; 
				KontrolerUslug.WaitForStatus(i_status, new TimeSpan(i_timeout));
			}
			catch (System.ServiceProcess.TimeoutException)
			{
			}
			// After a timeout this can differ from i_status.
			return KontrolerUslug.Status;
		}
	}

	class ProcesAktualizacji
	{
		LogPP log = new LogPP(null);
		/// <summary>
		/// Runs a copy of the executable rather than the file itself; returns the child's exit code
		/// only when i_czekajNaZakonczenie is true, otherwise 0, also when the launch fails and is
		/// logged.
		/// </summary>
		public int Start(string[] args, bool i_czekajNaZakonczenie = false, string i_sciezkaDoExe = null)
		{
			var nazwa = Assembly.GetExecutingAssembly().Location;
			if (i_sciezkaDoExe != null)
			{
				nazwa = i_sciezkaDoExe;
			}
			var nowaNazwa = Path.GetFileNameWithoutExtension(nazwa) + "." + DateTime.Now.ToString("yyyyMMdd.HHmmss.ffff") + ".exe";
			var dirTemp = Path.Combine(Path.GetTempPath(), "PP.A1");
			try	// doskonale wiemy, co robimy, więc nie przejmujemy się wyjątkiem
			{
				// Every call wipes PP.A1 and its earlier copies; a failed delete, e.g. of a copy
				// still running, is ignored.
				Directory.Delete(dirTemp, true);
			}
			catch(Exception )
			{
			}
			Directory.CreateDirectory(dirTemp);
			var sciezkaNowaNazwa = Path.Combine(dirTemp, nowaNazwa);
			File.Copy(nazwa, sciezkaNowaNazwa, true);
			var cfgMiss = false;
			try
			{
				File.Copy(nazwa + ".config", sciezkaNowaNazwa + ".config", true);		   
			}
			catch
			{
				cfgMiss = true;
			}
			// If the source has no config, the executing assembly's config is tried instead;
			// lacking both is tolerated.
			if (cfgMiss)
			{
				try
				{
					var a = Assembly.GetExecutingAssembly();
					File.Copy(a.Location + ".config", sciezkaNowaNazwa + ".config", true);
				}
				catch
				{
				}
			}
			#region Run Process
			var pInfo = new ProcessStartInfo();
			pInfo.FileName = sciezkaNowaNazwa;
			pInfo.WindowStyle = ProcessWindowStyle.Maximized;
			// args needs at least one element; the first is quoted so a path with spaces stays one
			// argument.
			pInfo.Arguments = "\"" + args[0] + "\"";
			pInfo.UseShellExecute = false;
			int port;
			if (args.Length == 2 && int.TryParse(args[1], out port))
				// mamy przekazany port przez parametr więc to nie pierwsze uruchomienie
				// przekazujemy port dalej do kolejnej (podmienionej) instancji AktualizujPP.
				pInfo.Arguments += " " + port;
			try
			{
				var xx = Process.Start(pInfo);
				// czekającka na zakonczenwnie pracy
				if (i_czekajNaZakonczenie)
				{
					xx.WaitForExit();
					var ret = xx.ExitCode;
					return ret;
				}
			}
			catch (Exception ex)
			{
				log.WriteEntry(ex);
			}
			#endregion
			return 0;
		}
	}
}
