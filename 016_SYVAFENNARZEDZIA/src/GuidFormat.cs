/*
 * Turns a Guid into a SQL literal and back. An SqlConnection uses the quoted canonical text. Any
 * other connection uses an X'…' hex literal of the 16 bytes from ToByteArray, which FromString
 * parses back into the same Guid.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Globalization;

namespace SYVAFEN.NARZEDZIA
{
    // To funkcja statyczna - nie ma stanu

    public class GuidFormat
    {
        /// <summary>
        /// Example: 16 bytes give X' plus 32 hex digits plus a closing quote, 35 characters in all.
        /// The byte order follows ToByteArray, not the dashed text form.
        /// </summary>
        public static string ToString(Guid iguid, DbConnection iConnection)
        {
            if (iConnection is SqlConnection)
            {
                return "'" + iguid.ToString() + "'";
            }
            else
            {//ACCESS
                string xguid = "X'";
                byte[] bytes = iguid.ToByteArray();
                foreach (byte b in bytes)
                {
                    xguid += b.ToString("X2");
                }
                xguid += "'";
                return xguid;
            }
        }
        public static Guid FromString(string iguid, DbConnection iConnection)
        {
            if (iConnection is SqlConnection)
            {
                return new Guid(iguid);
            }
            else
            {//ACCESS

                // Drops the leading character (the X) and every quote, leaving only hex pairs.
                // Each pair is then parsed into the byte at the same position.
                iguid = iguid.Remove(0, 1).Replace("'", "");

                byte[] bytes = new byte[iguid.Length / 2];
                for (int i = bytes.Length - 1; i >= 0; i--)
                {
                    string value = iguid.Substring(i * 2, 2);
                    bytes[i] = Byte.Parse(value, System.Globalization.NumberStyles.HexNumber);
                }

                return new Guid(bytes);
            }
        }
    }
}
