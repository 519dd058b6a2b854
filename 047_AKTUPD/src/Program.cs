/*
 * Installs a staged SQLite library beside the executable, then makes the version in a
 * comma-separated app.config setting match it. The ".upd" file is copied when no library exists,
 * or swapped in when file versions differ; the setting's version token is then rewritten and the
 * config saved.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Xml;

namespace AKTUPD
{
    class Program
    {
        static void Main(string[] args)
        {
            SqLiteUpdate();
        }

        static void SqLiteUpdate()
        {
            var FileName = "System.Data.SQLite.dll.upd";
            var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var fileupdate = Path.Combine(dir, FileName);
            // Dropping the ".upd" extension gives the target name, "System.Data.SQLite.dll".
            var fileOut = Path.Combine(dir, Path.GetFileNameWithoutExtension(FileName));
            var cfgName = Path.Combine(dir, "app.config");

            if (!File.Exists(fileupdate)) { return; }

            var Info = FileVersionInfo.GetVersionInfo(fileupdate);
            FileVersionInfo OutInfo = null;

            if (File.Exists(fileOut))
            {
                OutInfo = FileVersionInfo.GetVersionInfo(fileOut);
            }

            if (OutInfo == null)
            {
                File.Copy(fileupdate, fileOut, true);
            }
            else
            {
                if (Info.FileVersion != OutInfo.FileVersion)
                {
                    // File.Replace moves the staged file onto the target, so the ".upd" file is
                    // gone afterwards and the old library stays as ".bak".
                    File.Replace(fileupdate, fileOut, fileOut + ".bak");
                }
            }

            var xDoc = new XmlDocument();
            xDoc.Load(cfgName);
            var nodeFabr = xDoc.SelectSingleNode("//appSettings/add[@key='BazaDanychFabryka']");
            if (nodeFabr == null) return;
            var node = nodeFabr.Attributes["value"];
            if (node == null || node.Value == null) return;

            var arr = node.Value.Split(new char[] { ',' });
            for (var i = 0; i < arr.Length; i++)
            {
                arr[i] = arr[i].Trim();
                if (arr[i].ToLower().StartsWith("version"))
                {
                    if (arr[i].IndexOf(Info.FileVersion) > 0)
                        return; // nie trzeba nic ustawiac

                    else arr[i] = "Version = " + Info.FileVersion;
                }
            }

            // Rejoining with ", " normalizes the spacing of every token.
            node.Value = string.Join(", ", arr);
            xDoc.Save(cfgName);
        }
    }
}
