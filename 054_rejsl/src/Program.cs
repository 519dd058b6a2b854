/*
 * A console tool that installs, removes or checks a SlownikiX assembly in the global assembly
 * cache, or registers and unregisters a SlownikiY assembly for COM. A numeric first argument picks
 * the action. Main checks for administrator rights on Windows NT and parses the mode. It then
 * builds default DLL paths next to the executable, and an optional second argument can replace the
 * path or the version part of the name. GAC work goes through the fusion.dll cache interface in
 * IsInGac, InstallGAC and UninstallGAC, each of which creates its own cache object, while COM work
 * goes through RegistrationServices. Results go to the console as messages and are returned as a
 * REJSL_STATUS code that becomes the exit code.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

// https://learn.microsoft.com/en-us/previous-versions/dotnet/regasm-process-reference/
// https://learn.microsoft.com/en-us/dotnet/api/system.runtime.interopservices.regassembly?view=netframework-4.8
// https://stackoverflow.com/questions/18177916/regasm-programmatically-or-how-to-register-a-dll-programmatically

namespace rejsl {
    class Program {

        /// <summary>
        /// Returns a REJSL_STATUS value as the process exit code: 0 on success, a negative value
        /// otherwise. Any exception not handled by the inner admin-check handlers reaches the outer
        /// catch and yields E_EXCEPTION (-5).
        /// </summary>
        static int Main( string[] args ) {

            try {
                try {
                    // The administrator check runs only on Windows NT platforms; elsewhere it is
                    // skipped. Writing to the GAC and to COM registration keys needs elevated
                    // rights, so a non-admin run stops here with E_NO_ADMIN (-20).
                    if ( Environment.OSVersion.Platform == PlatformID.Win32NT ) {
                        System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                        System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal( identity );
                        bool is_admin = principal.IsInRole( System.Security.Principal.WindowsBuiltInRole.Administrator );
                        if ( !is_admin ) {
                            Console.WriteLine( "Brak praw administratora." );
                            return REJSL_STATUS.E_NO_ADMIN;
                        }
                    }
                } catch ( UnauthorizedAccessException e ) {
                    // Access errors while reading the identity get their own code (-21), separate
                    // from any other failure in the check (-22).
                    Console.WriteLine( "Błąd pobrania praw.\r\n" + e.Message + "\r\n" );
                    return REJSL_STATUS.E_NO_ADMIN_ERR;
                } catch ( Exception e ) {
                    Console.WriteLine( "Błąd pobrania praw administratora.\r\n" + e.Message + "\r\n" );
                    return REJSL_STATUS.E_NO_ADMIN_EXC;
                }

                // The first argument is the mode. The second is a path or a version tail,
                // depending on the mode. The override applies only when exactly two arguments are
                // given, so with three or more the second one is ignored.
                if ( args.Length == 0 ) {
                    Console.WriteLine( "Brak parametru." );
                    return REJSL_STATUS.E_NO_PARAM;
                }

                string s_param = args[0];
                int param = 999;
                // Non-numeric input such as "abc" gives E_CONV_PARAM (-3). A number outside 1..5
                // parses but falls through to the final else and gives E_BAD_PARAM (-4).
                if ( !Int32.TryParse( s_param, out param ) ) {
                    Console.WriteLine( "Parametr jest nieprawidłowy.\r\n" );
                    return REJSL_STATUS.E_CONV_PARAM;
                }

                // Attribute tail appended after the simple name to form the full display name for
                // GAC calls, e.g. "SlownikiX," + version. In modes 2 and 3 the second argument
                // replaces this whole tail, so it must use the same comma-separated key="value"
                // form.
                string version = "Version=\"1.1.1.0\",ProcessorArchitecture=\"MSIL\",Culture=\"neutral\",PublicKeyToken=\"B26C0B1D32EAA1AF\"";

                // Default DLL paths are resolved against the folder holding this executable, not
                // the current working directory.
                string current_path = Assembly.GetExecutingAssembly().Location;
                current_path = Path.GetDirectoryName( current_path );
                // ustawiamy domyślną nazwę do zarejestrowania / odrejestrowania...
                string path_assembly_x = Path.Combine( current_path, "SlownikiX.dll" );
                string path_assembly_y = Path.Combine( current_path, "SlownikiY.dll" );

                // Mode 1 first removes any installed copy with the default version and ignores the
                // result, so installation goes ahead whether or not an earlier copy existed. This
                // removal uses the default version even when a path argument is given.
                if ( param == REJSL_DO.REJ_GAC_X ) {
                    // Rejestracja w GAC (wersja X)...
                    UninstallGAC( "SlownikiX," + version );
                    if ( args.Length == 2 ) {
                        // The path argument is used as given; unlike modes 4 and 5, it is not
                        // combined with the executable folder.
                        path_assembly_x = args[1];
                    }

                    return InstallGAC( path_assembly_x );

                } else if ( param == REJSL_DO.UNREJ_GAC_X ) {
                    // Wyrejestrowanie z GAC (wersja X)...
                    if ( args.Length == 2 ) {
                        version = args[1];
                    }

                    return UninstallGAC( "SlownikiX," + version );

                } else if ( param == REJSL_DO.CHECK_GAC_X ) {
                    // Sprawdzenie czy zainstalowany w GAC (wersja X)...
                    if ( args.Length == 2 ) {
                        version = args[1];
                    }

                    return IsInGac( "SlownikiX," + version );

                } else if ( param == REJSL_DO.INSTALL_Y ) {
                    // Rejestracja w COM (wersja Y)...
                    if ( args.Length == 2 ) {
                        // Relative names are resolved against the executable folder because
                        // Assembly.LoadFile requires an absolute path.
                        if ( !Path.IsPathRooted( args[1] ) ) {
                            path_assembly_y = Path.Combine( current_path, args[1] );
                        } else {
                            path_assembly_y = args[1];
                        }
                    }

                    if ( File.Exists( path_assembly_y ) ) {
                        // Loads the assembly into this process so RegistrationServices can reflect
                        // over its COM-visible types.
                        Assembly assembly = Assembly.LoadFile( path_assembly_y );

                        RegistrationServices regAsm = new RegistrationServices();

                        // SetCodeBase writes the file location into the registration, so COM
                        // clients can load the assembly from this path without it being in the
                        // GAC.
                        AssemblyRegistrationFlags asmFlags = AssemblyRegistrationFlags.SetCodeBase;

                        // Unregistering first clears entries left by an earlier registration.
                        // RegistrationServices reports false when the assembly has no types
                        // eligible for COM, and then the mode stops with E_UREGASM (-10) before
                        // trying to register.
                        if ( regAsm.UnregisterAssembly( assembly ) ) {
                            Console.WriteLine( "Odrejestrowano plik." );
                        } else {
                            Console.WriteLine( "Nie odrejestrowano pliku." );
                            return REJSL_STATUS.E_UREGASM;
                        }

                        // Registration reports true only when COM-eligible types were registered;
                        // otherwise the mode returns E_REGASM (-9).
                        if ( regAsm.RegisterAssembly( assembly, asmFlags ) ) {
                            Console.WriteLine( "Zarejestrowano plik." );
                            return REJSL_STATUS.S_OK;
                        }

                        Console.WriteLine( "Nie zarejestrowano pliku." );
                        return REJSL_STATUS.E_REGASM;
                    }

                    Console.WriteLine( "Brak pliku." );
                    return REJSL_STATUS.E_NO_FILE;

                } else if ( param == REJSL_DO.UNINSTALL_Y ) {
                    // Wyrejestrowanie z COM (wersja Y)...

                    if ( args.Length == 2 ) {
                        if ( !Path.IsPathRooted( args[1] ) ) {
                            path_assembly_y = Path.Combine( current_path, args[1] );
                        } else {
                            path_assembly_y = args[1];
                        }
                    }

                    if ( File.Exists( path_assembly_y ) ) {
                        Assembly assembly = Assembly.LoadFile( path_assembly_y );
                        RegistrationServices regAsm = new RegistrationServices();

                        if ( regAsm.UnregisterAssembly( assembly ) ) {
                            Console.WriteLine( "Odrejestrowano plik." );
                            return REJSL_STATUS.S_OK;
                        }

                        Console.WriteLine( "Nie odrejestrowano pliku." );
                        return REJSL_STATUS.E_REGASM;
                    }

                    // A missing file in either COM mode returns E_NO_FILE (-6) without loading
                    // anything.
                    Console.WriteLine( "Brak pliku." );
                    return REJSL_STATUS.E_NO_FILE;

                } else {
                    Console.WriteLine( "Podaj poprawny parametr.\r\n" );
                    return REJSL_STATUS.E_BAD_PARAM;
                }
            } catch ( Exception exc ) {
                Console.WriteLine( exc.Message );
                return REJSL_STATUS.E_EXCEPTION;
            }
        }

        /// <summary>
        /// Only S_OK is compared against; the callers in this file treat every other returned value
        /// as failure.
        /// </summary>
        private class HRESULT {
            public static readonly int S_OK = 0;
            public static readonly int S_FALSE = 1;
            public static readonly int E_NOTIMPL = 2;
            public static readonly int E_INVALIDARG = 3;
            public static readonly int E_FAIL = 4;
        }

        /// <summary>
        /// Exit codes for Main: zero for success, negatives for each kind of failure. Several
        /// entries follow the uninstall disposition numbers, e.g. disposition 3 maps to E_UNIST_3
        /// (-13).
        /// </summary>
        private class REJSL_STATUS {
            public static readonly int E_NO_REG_VALUE = -23;
            public static readonly int E_NO_ADMIN_EXC = -22;
            public static readonly int E_NO_ADMIN_ERR = -21;
            public static readonly int E_NO_ADMIN = -20;
            public static readonly int E_UNINSTALL_ASM = -19;
            public static readonly int E_INSTALL_ASM = -18;
            public static readonly int E_CREATE_ASM = -17;
            public static readonly int E_UNIST_6 = -16;
            public static readonly int E_UNIST_5 = -15;
            public static readonly int E_UNIST_4 = -14;
            public static readonly int E_UNIST_3 = -13;
            public static readonly int E_UNIST_2 = -12;
            public static readonly int E_UNIST_1 = -11;
            public static readonly int E_UREGASM = -10;
            public static readonly int E_REGASM = -9;
            public static readonly int E_UGAC = -8;
            public static readonly int E_GAC = -7;
            public static readonly int E_NO_FILE = -6;
            public static readonly int E_EXCEPTION = -5;
            public static readonly int E_BAD_PARAM = -4;
            public static readonly int E_CONV_PARAM = -3;
            public static readonly int E_NO_PARAM = -2;
            public static readonly int S_NOT_OK = -1;
            public static readonly int S_OK = 0;
        }

        /// <summary>
        /// Mode numbers accepted as the first argument: 1 to 3 act on SlownikiX in the GAC, and 4
        /// and 5 act on SlownikiY for COM.
        /// </summary>
        private class REJSL_DO {
            public static readonly int REJ_GAC_X = 1;
            public static readonly int UNREJ_GAC_X = 2;
            public static readonly int CHECK_GAC_X = 3;
            public static readonly int INSTALL_Y = 4;
            public static readonly int UNINSTALL_Y = 5;
        }

        // https://learn.microsoft.com/previous-versions/dotnet/regasm-process-reference/
        // https://learn.microsoft.com/pl-pl/dotnet/framework/tools/regasm-exe-assembly-registration-tool
        // Importuje informacje o typach z klas zawartych w zestawie i rejestruje zestaw, dzięki czemu można
        // go używać z komponentem COM.
        // https://learn.microsoft.com/pl-pl/dotnet/api/system.runtime.interopservices.regassembly?view=netframework-4.8
        // https://learn.microsoft.com/dotnet/framework/unmanaged-api/fusion/iassemblycache-interface
        // https://stackoverflow.com/questions/555032/install-net-assembly-in-gac-programmatically
        // https://learn.microsoft.com/previous-versions/visualstudio/visual-studio-2005/0zk4ks99(v=vs.80)
        // https://learn.microsoft.com/dotnet/framework/unmanaged-api/fusion/iassemblycache-createassemblycache-function
        // https://learn.microsoft.com/dotnet/framework/unmanaged-api/fusion/iassemblycache-installassembly-method
        // https://learn.microsoft.com/dotnet/framework/unmanaged-api/fusion/iassemblycache-uninstallassembly-method

        internal static class NativeMethods {
            /// <summary>
            /// Factory for the cache interface. The second argument is reserved and every caller
            /// here passes 0. A zero result means the out parameter holds a usable object.
            /// </summary>
            [DllImport( "fusion.dll" )]
            public static extern int CreateAssemblyCache( out IAssemblyCache ppAsmCache, int reserved );
        }

        /// <summary>
        /// Buffer filled by QueryAssemblyInfo; cchBuf gives the capacity, in characters, of
        /// currentAssemblyPath.
        /// </summary>
        internal struct ASSEMBLY_INFO {
            public int cbAssemblyInfo;
            public int assemblyFlags;
            public long assemblySizeInKB;
            [MarshalAs( UnmanagedType.LPWStr )]
            public string currentAssemblyPath;
            public int cchBuf; // size of path buf.
        }

        /// <summary>
        /// Method order must match the native vtable, because COM dispatches by slot, not by name.
        /// </summary>
        [Guid( "e707dcde-d1cd-11d2-bab9-00c04f8eceae" )]
        [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
        [ComImport]
        internal interface IAssemblyCache {
            /// <summary>
            /// PreserveSig returns the raw HRESULT as an int instead of throwing, which lets
            /// callers compare it with S_OK.
            /// </summary>
            [MethodImpl( MethodImplOptions.PreserveSig )]
            int UninstallAssembly( int dwFlags, [MarshalAs( UnmanagedType.LPWStr )] string assemblyName, IntPtr pRefData, out int pulDisposition );
            [MethodImpl( MethodImplOptions.PreserveSig )]
            int QueryAssemblyInfo( int flags, [MarshalAs( UnmanagedType.LPWStr )] string assemblyName, ref ASSEMBLY_INFO assemblyInfo );
            /// <summary>
            /// These placeholders stand for the two native methods between QueryAssemblyInfo and
            /// InstallAssembly, which keeps InstallAssembly in the fifth slot. Removing or
            /// reordering them would call the wrong native method.
            /// </summary>
            int Dummy1();
            int Dummy2();
            [MethodImpl( MethodImplOptions.PreserveSig )]
            int InstallAssembly( int dwFlags, [MarshalAs( UnmanagedType.LPWStr )] string FilePath, IntPtr pRefData );
        }

        /// <summary>
        /// Layout of an install reference record: size, flags, a scheme GUID and two identifier
        /// strings.
        /// </summary>
        internal struct FUSION_INSTALL_REFERENCE {
            public int cbSize;
            public int dwFlags;
            private System.Guid guidScheme;
            [MarshalAs( UnmanagedType.LPWStr )]
            public string szIdentifier;
            [MarshalAs( UnmanagedType.LPWStr )]
            public string szNonCannonicalData;
        }

        /// <summary>
        /// Returns S_OK when the cache reports the given display name as installed.
        /// </summary>
        public static int IsInGac( string assemblyName ) {

            int hr;
            ASSEMBLY_INFO aInfo = new ASSEMBLY_INFO();

            // Preallocates a 512-character buffer of nulls for the native side to write the
            // assembly's path into.
            aInfo.cchBuf = 512;
            aInfo.currentAssemblyPath = new string( '\0', aInfo.cchBuf );
            IAssemblyCache assemblyManagerCom3 = null;

            hr = NativeMethods.CreateAssemblyCache( out assemblyManagerCom3, 0 );

            if ( hr == HRESULT.S_OK ) {

                // Flag 1 asks the cache to validate the installed files, not only to find the
                // entry.
                hr = assemblyManagerCom3.QueryAssemblyInfo( 1, assemblyName, ref aInfo );

                if ( hr == HRESULT.S_OK ) {
                    Console.WriteLine( "Plik jest zainstalowany w GAC." );
                    return REJSL_STATUS.S_OK;
                } else {
                    Console.WriteLine( "Brak pliku w GAC." );
                }

                return REJSL_STATUS.E_CREATE_ASM;

            } else {
                Console.WriteLine( "Błąd utworzenia obiektu informacji o pliku w GAC." );
            }

            return REJSL_STATUS.E_CREATE_ASM;
        }

        /// <summary>
        /// Checks that the file exists before creating the cache object, so a missing file gives
        /// E_NO_FILE (-6) without touching the GAC.
        /// </summary>
        public static int InstallGAC( string assemblyPath ) {

            if ( File.Exists( assemblyPath ) ) {
                IAssemblyCache assemblyManagerCom3 = null;

                int hr = NativeMethods.CreateAssemblyCache( out assemblyManagerCom3, 0 );

                if ( hr == HRESULT.S_OK ) {
                    // Flag 2 forces the files to be overwritten even when the same version is
                    // already installed. No install reference is passed (IntPtr.Zero).
                    hr = assemblyManagerCom3.InstallAssembly( 2, assemblyPath, IntPtr.Zero );

                    if ( hr == HRESULT.S_OK ) {
                        Console.WriteLine( "Zainstalowano w GAC." );
                        return REJSL_STATUS.S_OK;
                    }

                    Console.WriteLine( "Błąd instalacji pliku w GAC." );

                    return REJSL_STATUS.E_INSTALL_ASM;
                }

                Console.WriteLine( "Błąd utworzenia obiektu informacji o pliku w GAC." );

                return REJSL_STATUS.E_CREATE_ASM;
            }

            Console.WriteLine( "Brak pliku." );
            return REJSL_STATUS.E_NO_FILE;
        }

        /// <summary>
        /// Takes a full display name, e.g. "SlownikiX," plus the version tail from Main. When the
        /// HRESULT is not S_OK, the disposition the cache writes back picks the result, and each
        /// known value maps to its own E_UNIST code. Disposition 5 triggers a registry cleanup
        /// followed by a single retry.
        /// </summary>
        public static int UninstallGAC( string in_asmName ) {

            IAssemblyCache assemblyManagerCom3 = null;

            int hr = NativeMethods.CreateAssemblyCache( out assemblyManagerCom3, 0 );

            if ( hr == HRESULT.S_OK ) {
                int uninstallDisposition = 0;

                // Flags 0 and a null reference request an uninstall with no install reference
                // attached.
                hr = assemblyManagerCom3.UninstallAssembly( 0, in_asmName, IntPtr.Zero, out uninstallDisposition );

                if ( hr == HRESULT.S_OK ) {
                    Console.WriteLine( "Odinstalowano z GAC." );
                    return REJSL_STATUS.S_OK;
                } else if ( uninstallDisposition == 1 ) {
                    Console.WriteLine( "Plik właśnie odinstalowano z GAC (1)." );
                    return REJSL_STATUS.E_UNIST_1;
                } else if ( uninstallDisposition == 2 ) {
                    Console.WriteLine( "Plik jest zablokowany w GAC (2)." );
                    return REJSL_STATUS.E_UNIST_2;
                } else if ( uninstallDisposition == 3 ) {
                    Console.WriteLine( "Plik jest już odinstalowany z GAC (3)." );
                    return REJSL_STATUS.E_UNIST_3;
                } else if ( uninstallDisposition == 4 ) {
                    Console.WriteLine( "Błąd odinstalowania pliku z GAC (4)." );
                    return REJSL_STATUS.E_UNIST_4;
                } else if ( uninstallDisposition == 5 ) {
                    // odinstalowanie wymu przez usunięcie z rejestru

                    try {
                        // Disposition 5 means install references still hold the assembly. Deleting
                        // their registry values is what lets the retry below succeed.
                        Microsoft.Win32.RegistryKey regkey = null;
                        Microsoft.Win32.RegistryKey runkeys = null;
                        // On non-NT platforms the values are looked up under the current user; on
                        // Windows NT they are under ClassesRoot. The key is opened writable so
                        // values can be deleted.
                        if ( Environment.OSVersion.Platform != PlatformID.Win32NT ) {
                            // brak ActiveX w Wine
                            regkey = Microsoft.Win32.Registry.CurrentUser;
                            runkeys = regkey.OpenSubKey( "SOFTWARE\\Microsoft\\Installer\\Assemblies\\Global", true );
                        } else {
                            regkey = Microsoft.Win32.Registry.ClassesRoot;
                            runkeys = regkey.OpenSubKey( "Installer\\Assemblies\\Global", true );
                        }

                        // The six value names differ only in FileVersion and always name
                        // SlownikiX, whatever in_asmName was passed. Each name is deleted only if
                        // present, because DeleteValue throws for a missing name.
                        if ( runkeys != null ) {
                            // lista zmian wraz z numerem wersji
                            string str_val_slow;
                            // pierwsza wersja
                            str_val_slow = "SlownikiX,Version=\"1.1.1.0\",ProcessorArchitecture=\"MSIL\","
                            + "FileVersion=\"1.2.1.1\",Culture=\"neutral\",PublicKeyToken=\"B26C0B1D32EAA1AF\"";
                            if ( runkeys.GetValue( str_val_slow ) != null ) {
                                // jest i usuwa...
                                Console.WriteLine( "Jest wartość pliku 1.2.1.1." );
                                runkeys.DeleteValue( str_val_slow );
                            }
                            // wersja pierwotna ElTeX / LaTeX
                            str_val_slow = "SlownikiX,Version=\"1.1.1.0\",ProcessorArchitecture=\"MSIL\","
                            + "FileVersion=\"1.2.1.2\",Culture=\"neutral\",PublicKeyToken=\"B26C0B1D32EAA1AF\"";
                            if ( runkeys.GetValue( str_val_slow ) != null ) {
                                // jest i usuwa...
                                Console.WriteLine( "Jest wartość pliku 1.2.1.2." );
                                runkeys.DeleteValue( str_val_slow );
                            }
                            // wersja SlownikiY na zwD
                            str_val_slow = "SlownikiX,Version=\"1.1.1.0\",ProcessorArchitecture=\"MSIL\","
                            + "FileVersion=\"1.2.1.3\",Culture=\"neutral\",PublicKeyToken=\"B26C0B1D32EAA1AF\"";
                            if ( runkeys.GetValue( str_val_slow ) != null ) {
                                // jest i usuwa...
                                Console.WriteLine( "Jest wartość pliku 1.2.1.3." );
                                runkeys.DeleteValue( str_val_slow );
                            }
                            // wersja przemianowana etxwrt
                            str_val_slow = "SlownikiX,Version=\"1.1.1.0\",ProcessorArchitecture=\"MSIL\","
                            + "FileVersion=\"1.2.1.4\",Culture=\"neutral\",PublicKeyToken=\"B26C0B1D32EAA1AF\"";
                            if ( runkeys.GetValue( str_val_slow ) != null ) {
                                // jest i usuwa...
                                Console.WriteLine( "Jest wartość pliku 1.2.1.4." );
                                runkeys.DeleteValue( str_val_slow );
                            }
                            // wersja przemianowana wordrt
                            str_val_slow = "SlownikiX,Version=\"1.1.1.0\",ProcessorArchitecture=\"MSIL\","
                            + "FileVersion=\"1.2.1.5\",Culture=\"neutral\",PublicKeyToken=\"B26C0B1D32EAA1AF\"";
                            if ( runkeys.GetValue( str_val_slow ) != null ) {
                                // jest i usuwa...
                                Console.WriteLine( "Jest wartość pliku 1.2.1.5." );
                                runkeys.DeleteValue( str_val_slow );
                            }
                            // wersja przemianowana abibrt
                            str_val_slow = "SlownikiX,Version=\"1.1.1.0\",ProcessorArchitecture=\"MSIL\","
                            + "FileVersion=\"1.2.1.6\",Culture=\"neutral\",PublicKeyToken=\"B26C0B1D32EAA1AF\"";
                            if ( runkeys.GetValue( str_val_slow ) != null ) {
                                // jest i usuwa...
                                Console.WriteLine( "Jest wartość pliku 1.2.1.6." );
                                runkeys.DeleteValue( str_val_slow );
                                // The key is closed on both branches of the last check, whether or
                                // not that value existed.
                                runkeys.Close();
                            } else {
                                // nie ma...
                                runkeys.Close();
                            }
                        } else {
                            // A missing key or any registry error ends with E_NO_REG_VALUE (-23),
                            // and no retry is made.
                            Console.WriteLine( "Brak klucza pliku." );
                            return REJSL_STATUS.E_NO_REG_VALUE;
                        }
                    } catch ( Exception exc ) {
                        Console.WriteLine( exc.Message );
                        return REJSL_STATUS.E_NO_REG_VALUE;
                    }
                    // Reset so the retry reports its own disposition rather than the earlier 5.
                    uninstallDisposition = 0;

                    hr = assemblyManagerCom3.UninstallAssembly( 0, in_asmName, IntPtr.Zero, out uninstallDisposition );

                    if ( hr == HRESULT.S_OK ) {
                        Console.WriteLine( "Odinstalowano." );
                        return REJSL_STATUS.S_OK;
                    }

                    // If the retry still fails, the new disposition is printed and E_UNIST_5 (-15)
                    // is returned.
                    Console.WriteLine( "Istnieją referencje - " + uninstallDisposition.ToString() );

                    return REJSL_STATUS.E_UNIST_5;
                } else if ( uninstallDisposition == 6 ) {
                    Console.WriteLine( "Referencje nie zostały odnalezione (6)." );
                    return REJSL_STATUS.E_UNIST_6;
                } else {
                    Console.WriteLine( "Błąd odinstalowania pliku z GAC." );
                }

                return REJSL_STATUS.E_UNINSTALL_ASM;
            }

            // Reached only when CreateAssemblyCache fails, giving E_CREATE_ASM (-17).
            Console.WriteLine( "Błąd utworzenia obiektu informacji o pliku." );

            return REJSL_STATUS.E_CREATE_ASM;
        }
    }
}
