/*
 * Exposes to COM an interface with two methods: one takes a single string of tables, the other
 * runs SQL text and returns an Int32 through an out parameter.
 */
#region Using directives

using System;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.EnterpriseServices;


#endregion

namespace SYVAFEN.KLIENT.WEBWRF
{
    #region Interfejs IExecSQL
    [ComVisible(true)]
    [
        Guid("AC202303-EA96-4FEB-A9C6-E326F6D2C001")
    ]
    public interface IExecSQL
    {
        void TabeleDoDodania(String listaTabel);
        void ExecuteNonQuery(String sql, out Int32 ret);
    }
    #endregion
}
