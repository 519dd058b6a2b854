// Stands in for the product's "About" program WRF_About.exe (not in the tree): its file version
// resource (ProductName "WRF", version) is what Narzedzia.WersjaProduktu reads; run, it prints them.
using System;
using System.Diagnostics;
using System.Reflection;

namespace WRF_About
{
    static class Program
    {
        static void Main()
        {
            var info = FileVersionInfo.GetVersionInfo(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            Console.WriteLine(info.ProductName + " " + info.ProductVersion);
        }
    }
}
