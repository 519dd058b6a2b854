/*
 * Reads data about installed products, named by the codes A1, WRF, WRFKL and WRFSL, from
 * HKEY_LOCAL_MACHINE. Each code maps to a GUID whose uninstall entry gives version, publisher,
 * display name and install directory. The version and display name then locate the vendor's own
 * key for the product, which holds the dictionary and data locations and the database settings
 * under "Baza". GetProductsDirectories joins the paths into one delimited string, and
 * GetProductConnectionString builds a connection string from the "Baza" values, decoding passwords
 * with Decrypt. Missing keys are logged through LogPP and come back as null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;

namespace SYVAFEN.AKTUALIZUJ.PP
{

    /// <summary>
    /// Odczyty z rejestru parametrów 
    /// produktów Systemu Płatnik
    /// </summary>
    public class ProductRegistryTools
    {
        string unKey = @"Microsoft\Windows\CurrentVersion\Uninstall\";
        // collection for products's GUIDs;

        NameValueCollection prodGuids = new NameValueCollection();

        /// <summary>
        /// Registers the four product codes; an unknown code gets null from prodGuids.Get, which
        /// leaves the GUID part of a path empty.
        /// </summary>
        public ProductRegistryTools()
        {
            // fill collection of products GUIDs

            prodGuids.Add("A1", "{05381030-963D-4779-BECA-0D7D49268EDB}");
            prodGuids.Add("WRF", "{460BE803-88CF-4FD2-9082-2450A5959959}");
            prodGuids.Add("WRFKL", "{A98C53C1-D7D5-43FE-82F4-EACD66292004}");
            prodGuids.Add("WRFSL", "{98A95680-71E0-4C6B-B3D0-384193FCA4F6}");
        }

        private RegistryKey GetProductUninstalRegistryKey(string i_productName)
        {
            string prodGuid = prodGuids.Get(i_productName);
            // Builds the path below SOFTWARE from unKey and the product's GUID.
            string unKeyName = @"SOFTWARE\" + unKey + @"\" + prodGuid;
            RegistryKey unKey1 = Registry.LocalMachine.OpenSubKey(unKeyName);
            // A missing entry is logged but not thrown, so callers must handle a null key.
            if (unKey1 == null)
            {
                LogPP log = new LogPP(null);
                log.WriteEntry(new Exception("Brak klucza w rejestrze:" + unKeyName));
            }
            return unKey1;

        }
        /// <summary>
        /// Null when the entry or its DisplayVersion value is missing; GetProductRegKey uses this
        /// value as the last segment of the vendor key path.
        /// </summary>
        public string GetProductVersion(string i_productName)
        {
            RegistryKey reg = GetProductUninstalRegistryKey(i_productName);

            object version = null;
            if (reg != null)
            {
                version = reg.GetValue("DisplayVersion");
            }
            if (version == null) return null;
            return version.ToString();
        }

        public string GetProductPublisher(string i_productName)
        {
            RegistryKey reg = GetProductUninstalRegistryKey(i_productName);
            if (reg == null) return null;
            object publisher = reg.GetValue("Publisher");
            if (publisher == null) return null;
            return publisher.ToString();
        }

        public string GetProductDisplayName(string i_productName)
        {
            RegistryKey reg = GetProductUninstalRegistryKey(i_productName);
            if (reg == null) return null;
            object displayName = reg.GetValue("DisplayName");
            if (displayName == null) return null;
            return displayName.ToString();
        }


        /// <summary>
        /// Opens SOFTWARE\&lt;vendor&gt;\&lt;product folder&gt;\&lt;version&gt;, where the version
        /// is the DisplayVersion of the uninstall entry; WRFSL uses a different vendor name from
        /// the other codes.
        /// </summary>
        public RegistryKey GetProductRegKey(string i_productName)
        {
            string version = GetProductVersion(i_productName);
            string sDisplayName = GetProductDisplayName(i_productName);
            string vendor = "Syvafen Poland SA";
            if (i_productName == "WRFSL")
                vendor = "KSI";
            else if (i_productName == "A1")
            {
                // For A1 the folder name is fixed unless the display name lacks it; in that case
                // the first word of the display name is used, e.g. a display name "Abc 10.1" gives
                // folder "Abc".
                i_productName = "Płatnik";
                if (sDisplayName != null &&  !sDisplayName.Contains(i_productName))
                {
                    //gdy różne
                    string[] sub = sDisplayName.Split(' ');
                    i_productName = sub[0].Trim();
                }
            }
            // A null version adds nothing to the string, so the path then ends with a backslash
            // after the product folder.
            string productKeyName = @"SOFTWARE\" + vendor + @"\" + i_productName + @"\" + version;
            RegistryKey prodkey = Registry.LocalMachine.OpenSubKey(productKeyName);
            // Logged and returned as null, like a missing uninstall entry.
            if (prodkey == null)
            {
                LogPP log = new LogPP(null);
                log.WriteEntry(new Exception("Brak klucza w rejestrze:" + productKeyName));
            }
            return prodkey;
        }


        /// <summary>
        /// Treats i_keyName as a path: each segment but the last is a subkey opened in turn, and
        /// the last is the value name, e.g. "Baza\Serwer" opens "Baza" and reads "Serwer". A single
        /// segment reads straight from i_regKey, and a null key or a missing subkey gives null.
        /// </summary>
        public object GetRegistryValue(RegistryKey i_regKey, string i_keyName)
        {
            string[] keyuj = i_keyName.Split('\\');
            RegistryKey reg = i_regKey;
            int i = 0;
            // The loop leaves i at the last index, which names the value read below.
            for (; i < keyuj.Length - 1; i++)
            {
                if (reg != null)
                {
                    reg = reg.OpenSubKey(keyuj[i]);
                }
            }
            if (reg == null)
            {
                return null;
            }
            return reg.GetValue(keyuj[i]);
        }

        /// <summary>
        /// Zapisuje do rejestru wskazaną wartość
        /// </summary>
        public void SetRegistryValue(RegistryKey i_regKey, string i_keyName, object i_value)
        {
            string[] keyuj = i_keyName.Split('\\');
            RegistryKey reg = i_regKey;
            int i = 0;
            // Follows the same path rule as GetRegistryValue, but only the subkey holding the
            // value is opened for writing: for "A\B\V", A opens read-only and B writable.
            for (; i < keyuj.Length - 1; i++)
            {
                if (reg != null)
                {
                    // i + 2 == keyuj.Length marks the last subkey segment.
                    if (i + 2 == keyuj.Length) reg = reg.OpenSubKey(keyuj[i], true);
                    else reg = reg.OpenSubKey(keyuj[i]);
                }
            }

            // A missing subkey skips the write silently; with a single segment the value is set on
            // i_regKey itself, which the caller must have opened writable.
            if (reg != null) reg.SetValue(keyuj[i], i_value);

        }



        /// <summary>
        /// InstallLocation from the uninstall entry, or null.
        /// </summary>
        public string GetProductInstallDirectory(string i_productName)
        {
            RegistryKey reg = GetProductUninstalRegistryKey(i_productName);
            if (reg == null) return null;
            object installDir = reg.GetValue("InstallLocation");
            if (installDir == null) return null;
            return installDir.ToString();
        }

        /// <summary>
        /// Pobiera lokalizację słowników programu WRF
        /// </summary>
        public string PobierzLokalizacjeSlownikow()
        {
            RegistryKey reg = GetProductRegKey("WRFSL");
            RegistryKey regAktualizacji = null;
            string keyName = "";
            List<string> tab = new List<string>();
            if (reg == null) return null;
            // reg.Name includes the hive, e.g. "HKEY_LOCAL_MACHINE\SOFTWARE\V\WRFSL\1.0"; dropping
            // the first and last segments gives "SOFTWARE\V\WRFSL", the product key above the
            // version.
            tab.AddRange(reg.Name.Split('\\'));
            if (tab.Count > 2)
            {
                tab.RemoveAt(0);
                tab.RemoveAt(tab.Count - 1);
                keyName = string.Join("\\", tab.ToArray());
                RegistryKey regBaza = Registry.LocalMachine.OpenSubKey(keyName);
                // An "aktualizacja" subkey at this version-independent level takes priority over
                // the "Lokalizacja" subkey of the versioned key.
                if (regBaza != null) regAktualizacji = regBaza.OpenSubKey(@"aktualizacja");
            }

            if (regAktualizacji != null) reg = regAktualizacji;
            else reg = reg.OpenSubKey(@"Lokalizacja");
            if (reg == null) return null;
            object oSlowniki = reg.GetValue("LokalizacjaSlowniki");
            if (oSlowniki == null) return null;

            return oSlowniki.ToString();
        }

        /// <summary>
        /// Pobiera lokalizację danych programu WRF
        /// </summary>
        public string PobierzLokalizacjaDaneProgramu()
        {
            // Default used when A1's vendor key, its "Lokalizacja" subkey or a non-blank
            // "LokalizacjaDaneProgramu" value is missing.
            string dane = "c:\\ProgramData\\Syvafen Poland SA\\Płatnik\\";
            RegistryKey reg = GetProductRegKey("A1");
            if (reg != null) reg = reg.OpenSubKey(@"Lokalizacja");
            if (reg != null)
            {
                object oSlowniki = reg.GetValue("LokalizacjaDaneProgramu");
                if (oSlowniki != null && oSlowniki.ToString().Trim().Length > 0) dane = oSlowniki.ToString();
            }
            return dane;
        }

        /// <summary>
        /// Produces "code|letter;path;letter;path...|code|..." for A1, WRF, WRFKL and WRFSL in that
        /// order; only A1 gets the extra E entry, and the letters are not explained here.
        /// </summary>
        public string GetProductsDirectories()
        {
            string dirA1 = GetProductInstallDirectory("A1");
            string dirWRF = GetProductInstallDirectory("WRF");
            string dirWRFCL = GetProductInstallDirectory("WRFKL");
            string dirWRFSL = GetProductInstallDirectory("WRFSL");

            string slowniki = PobierzLokalizacjeSlownikow();

            string dane = PobierzLokalizacjaDaneProgramu();

            string directories = "";
            directories += "A1" + "|";
            directories += "X;" + dirA1;
            directories += ";B;" + dirA1;

            directories += ";S;" + slowniki;
            directories += ";C;" + slowniki;
            directories += ";K;" + dane;
            directories += ";G;" + dirA1;
            // Path.Combine throws ArgumentNullException on a null argument, so every product must
            // have an install directory; other null paths are concatenated as empty text.
            directories += ";D;" + Path.Combine (dirA1, "Dane" );
            directories += ";I;" + dirA1;
            directories += ";A;" + dirA1;
            directories += ";R;" + dirA1;
            directories += ";U;" + dirA1;
            directories += ";E;" + dane;

            directories += "|WRF" + "|";
            directories += "X;" + dirWRF;
            directories += ";B;" + dirWRF;
            directories += ";S;" + slowniki;
            directories += ";C;" + slowniki;
            directories += ";K;" + dane;
            directories += ";G;" + dirWRF;
            directories += ";D;" + Path.Combine (dirWRF, "Dane");
            directories += ";I;" + dirWRF;
            directories += ";A;" + dirWRF;
            directories += ";R;" + dirWRF;

            directories += "|WRFKL" + "|";
            directories += "X;" + dirWRFCL;
            directories += ";B;" + dirWRFCL;
            directories += ";S;" + slowniki;
            directories += ";C;" + slowniki;
            directories += ";K;" + dane;
            directories += ";G;" + dirWRFCL;
            directories += ";D;" + Path.Combine (dirWRFCL, "Dane");
            directories += ";I;" + dirWRFCL;
            directories += ";A;" + dirWRFCL;
            directories += ";R;" + dirWRFCL;

            directories += "|WRFSL" + "|";
            directories += "X;" + dirWRFSL;
            directories += ";B;" + dirWRFSL;
            directories += ";S;" + slowniki;
            directories += ";C;" + slowniki;
            directories += ";K;" + dane;
            directories += ";G;" + dirWRFSL;
            directories += ";D;" + Path.Combine (dirWRFSL, "Dane");
            directories += ";I;" + dirWRFSL;
            directories += ";A;" + dirWRFSL;
            directories += ";R;" + dirWRFSL;



            return directories;
        }

        /// <summary>
        /// Decodes a stored password: input characters are taken in pairs, the first giving the low
        /// nibble and the second the high nibble of one output byte. Each nibble is the character's
        /// offset from 'l', XORed with the key byte that repeats for that pair.
        /// </summary>
        private string Decrypt(string textToDecrypt)
        {
            string owekey1 = "OWE_KEY_PLACEHOLDER";

            if (textToDecrypt.Length == 0)
            {
                return "";
            }
            
            byte[] bytesIn = System.Text.Encoding.ASCII.GetBytes(textToDecrypt);
            byte bFirst = System.Text.Encoding.ASCII.GetBytes('l'.ToString())[0];
            byte[] bOweKey = System.Text.Encoding.ASCII.GetBytes(owekey1);
            int nLen = bytesIn.Length;
            // Input beyond 2048 characters is ignored, and an odd last character has no partner
            // and is dropped, e.g. a 7-character input yields 3 bytes.
            if (nLen > 2048) nLen = 2048;

            byte[] bytesOut = new byte[2048 / 2 + 2];
            byte b1, b2;
            byte j = 0;

            for (; j < nLen / 2; j++)
            {
                b2 = (byte)(bytesIn[2 * j] - bFirst);    // low nibble   
                b2 ^= bOweKey[j % bOweKey.Length];

                b1 = (byte)(bytesIn[2 * j + 1] - bFirst);    // high nibble
                b1 ^= bOweKey[j % bOweKey.Length];
                b1 <<= 4;

                // Only the low four bits of the first value and the high four of the shifted
                // second are kept, so any other bits from the offset or the key are discarded.
                bytesOut[j] = (byte)((b1 & 0xF0) | (b2 & 0x0F));
            }

            bytesOut[nLen / 2] = 0;

            // Only the j bytes written are returned; the zero at nLen / 2 lies outside that range.
            return System.Text.Encoding.ASCII.GetString(bytesOut, 0, j);
        }

        /// <summary>
        /// Copies each non-blank value of the product's "Baza" subkey into the builder, using the
        /// value names as keywords; returns an empty string when the key is missing.
        /// </summary>
        public string GetProductConnectionString(string productName)
        {
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            RegistryKey baza = GetProductRegKey( productName);
            if (baza != null) baza = baza.OpenSubKey("Baza");
            if (baza != null)
            {
                foreach (string key in baza.GetValueNames())
                {
                    object value = baza.GetValue(key);
                    if (value != null)
                    {
                        string v = value.ToString().Trim();
                        if (v.Length > 0)
                        {
                            // Names ending in "password", in any letter case, are stored encoded
                            // and go through Decrypt first.
                            if (key.ToLower().EndsWith("password"))
                            {
                                //zaszyfrowane hasło
                                v = Decrypt(v);
                            }
                            csb.Add(key, v);
                        }
                    }
                }
            }
            return csb.ConnectionString;
        }
            
    }
}
