/*
 * Declares a COM-visible interface with a fixed GUID, so COM clients can call Start with three
 * string arguments and read Status, Postep and Opis, all exposed as strings.
 */
using System;
using System.Configuration.Install;
using System.ServiceProcess;
using System.EnterpriseServices;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using SYVAFEN.AKTUALIZUJ.PP.Properties;

namespace SYVAFEN.AKTUALIZUJ.PP
{
    #region COM
    [ComVisible(true), Guid("AC201406-9EBC-43A2-A0C0-A84C9FE97BBA")]
    public interface IAktualizacjaPlikow
    {
        void Start(String i_plikMetryka, String i_Katalogi, String i_ListaPlikow);
        String Status { get; }
        String Postep { get; }
        String Opis { get; }
    }
    #endregion
}
