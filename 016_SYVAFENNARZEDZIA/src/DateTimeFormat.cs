/*
 * Builds date literals for SQL text and reads dates back from field values, keeping no state. The
 * literal's shape depends on the connection: SqlConnection gets a quoted string, and any other
 * connection is judged by the Provider key in its connection string.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Globalization;

namespace SYVAFEN.NARZEDZIA
{
    // To funkcja statyczna - nie ma stanu
    public class DateTimeFormat
    {
        /// <summary>
        /// The date is written with the "d" pattern of the current culture, so the literal's text
        /// follows the thread's culture settings.
        /// </summary>
        public static string ToString(DateTime i_Data, DbConnection i_Connection)
        {
            if (i_Connection is SqlConnection)
            {
                return "'" + i_Data.ToString("d") + "'";
            }
            else
            {//ACCESS
                DbConnectionStringBuilder stringBuilder = new DbConnectionStringBuilder();
                stringBuilder.ConnectionString = i_Connection.ConnectionString;
                // The connection string must hold a Provider key, because the builder's indexer
                // throws when the key is absent; key matching ignores case.
                object ob = stringBuilder["PROVIDER"];
                if (ob.ToString().ToUpper().IndexOf("MICROSOFT.JET") != -1)
                {
                    return "DateValue('" + i_Data.ToString("d") + "')";
                }
                else
                {
                    return "'" + i_Data.ToString("d") + "'";
                }
                
            }
        }
        public static DateTime? DajDateTime(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj is DateTime) // wartosc daty, NIE TEKST
            {
                return (DateTime)obj;
            }
            if (obj is string) // format yyyy-MM-dd
            {
                DateTime dtValue;
                // A null format provider means the current culture is used. Any other layout, an
                // added time part or a different type such as DBNull falls through to the final
                // null.
                if (DateTime.TryParseExact(obj.ToString(), "yyyy-MM-dd", null, DateTimeStyles.None, out dtValue))
                {
                    return dtValue;
                }
            }
            return null;
        }
    }
}
