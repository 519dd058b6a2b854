/*
 * Runs the built command-line tools aktupd.exe, RejAsm.exe and rejsl.exe as separate processes,
 * then checks their exit codes, their console output and the files they leave behind. Each aktupd
 * test works in a fresh folder that holds a copy of the tool and a minimal app.config naming the
 * provider at version 1.0.0.0. This lets a test see whether the update step rewrote that version.
 */
using System.IO;
using System.Diagnostics;
using Xunit;

namespace SYVAFEN.Tests
{
    public class ProgramyTests
    {
        /// <summary>
        /// The provider entry whose "Version = ..." part the update is expected to replace. The
        /// spacing around "=" matters, because the replacement test searches for text in exactly
        /// this form.
        /// </summary>
        const string Config = "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
            "<add key=\"BazaDanychFabryka\" value=\"System.Data.SQLite, Version = 1.0.0.0, Culture=neutral\" /></appSettings></configuration>";

        /// <summary>
        /// Hands back both the exe path and, through out, its folder, so a caller can place .upd
        /// and .dll files beside the tool before running it. Every call makes a new folder, so no
        /// two tests share files.
        /// </summary>
        static string Aktupd(out string kat)
        {
            kat = Uruchom.NowyKatalog();
            string exe = Path.Combine(kat, "aktupd.exe");
            File.Copy(Path.Combine(Uruchom.Bin, "aktupd.exe"), exe);
            File.WriteAllText(Path.Combine(kat, "app.config"), Config);
            return exe;
        }

        [Fact]
        public void Aktupd_replaces_library_and_writes_version_into_app_config()
        {
            string kat, wyj;
            string exe = Aktupd(out kat);
            string upd = Path.Combine(kat, "System.Data.SQLite.dll.upd");
            // The .upd file gets xunit.core.dll's contents and the current library gets
            // eLog.dll's, so after the run the file version shows which one sits under the library
            // name.
            File.Copy(Path.Combine(Uruchom.Bin, "xunit.core.dll"), upd);
            File.Copy(Path.Combine(Uruchom.Bin, "eLog.dll"), Path.Combine(kat, "System.Data.SQLite.dll"));
            // Read before the run, because the .upd file is expected to be gone afterwards.
            string wersja = FileVersionInfo.GetVersionInfo(upd).FileVersion;

            Assert.Equal(0, Uruchom.Program(exe, "", out wyj));

            Assert.False(File.Exists(upd));
            Assert.Equal(wersja, FileVersionInfo.GetVersionInfo(Path.Combine(kat, "System.Data.SQLite.dll")).FileVersion);
            Assert.True(File.Exists(Path.Combine(kat, "System.Data.SQLite.dll.bak")));
            Assert.Contains("System.Data.SQLite, Version = " + wersja + ", Culture=neutral", File.ReadAllText(Path.Combine(kat, "app.config")));
        }

        [Fact]
        public void Aktupd_without_upd_file_changes_nothing()
        {
            string kat, wyj;
            string exe = Aktupd(out kat);
            // Even with nothing to update, the tool exits with 0, leaves the config byte-for-byte
            // the same and creates no library.
            Assert.Equal(0, Uruchom.Program(exe, "", out wyj));
            Assert.Equal(Config, File.ReadAllText(Path.Combine(kat, "app.config")));
            Assert.False(File.Exists(Path.Combine(kat, "System.Data.SQLite.dll")));
        }

        [Fact]
        public void RejAsm_reports_missing_and_wrong_argument()
        {
            string wyj;
            string exe = Path.Combine(Uruchom.Bin, "RejAsm.exe");
            Assert.Equal(0, Uruchom.Program(exe, "", out wyj));
            Assert.Contains("Brak nazwy assembly do zarejestrowania.", wyj);
            // A missing file still gives exit code 0, so only the output tells the two cases
            // apart.
            Assert.Equal(0, Uruchom.Program(exe, "nie_ma_takiego.dll", out wyj));
            // Under Mono a missing file fails to load with the runtime's own message, which is printed.
            Assert.DoesNotContain("Rejestracja", wyj);
            Assert.NotEqual("", wyj.Trim());
        }

        [Fact]
        public void Rejsl_reports_missing_and_wrong_argument_by_exit_code()
        {
            // The exit codes are negative; the system passes on their low byte.
            string wyj;
            string exe = Path.Combine(Uruchom.Bin, "rejsl.exe");
            // For example, -2 & 0xFF is 254, -3 gives 253 and -4 gives 252: no argument, a
            // non-numeric one, and the numeric but rejected "99".
            Assert.Equal(-2 & 0xFF, Uruchom.Program(exe, "", out wyj));
            Assert.Contains("Brak parametru.", wyj);
            Assert.Equal(-3 & 0xFF, Uruchom.Program(exe, "abc", out wyj));
            Assert.Contains("Parametr jest nieprawidłowy.", wyj);
            Assert.Equal(-4 & 0xFF, Uruchom.Program(exe, "99", out wyj));
            Assert.Contains("Podaj poprawny parametr.", wyj);
        }
    }
}
