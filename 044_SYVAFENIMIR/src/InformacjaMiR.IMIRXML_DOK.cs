/*
 * Holds helper members of the partial InformacjaMiR class, and IMIRXML_DOK passes all its
 * arguments unchanged to IMIRXML_DOK_5_6. The helpers prepare database commands with a minimum
 * timeout, check whether a data reader row has enough positive values, and sort numeric
 * identifiers. UtworzCommand calls UstawCommandTimeOut on every command it returns, so all of them
 * share the IMIR_CommandTimeOut floor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace SYVAFEN.IMIR
{
    public partial class InformacjaMiR : IInformacjaMiR
    {
        public string IMIRXML_DOK(string PatchIn, int ID_UB_DRAMERO, int ID_PL_DRAMERO, string OKROZLOD, string OKROZLDO, string ROK, string NUMER,
            string ConnectionString)
        {
            return IMIRXML_DOK_5_6(PatchIn,  ID_UB_DRAMERO,  ID_PL_DRAMERO,  OKROZLOD,  OKROZLDO,  ROK,  NUMER, ConnectionString);
        }

        /// <summary>
        /// Sorts the caller's list in place and puts each identifier in the range 2 to 49 into all
        /// five buckets, but returns only the fixed " in ( " prefix. Identyfikatory_B is not read.
        /// int.Parse throws on any identifier that is not an integer.
        /// </summary>
        private string MaxPoPrzedzialach(List<string> Identyfikatory_A, List<string> Identyfikatory_B = null)
        {
            String Wartosc_A = " in ( ";
            Identyfikatory_A.Sort();
            List<string> Gr_Wz = new List<string> { "1", "49" };
            List<string> Gr_Wu = new List<string> { "1", "49" };
            List<string> Gr_E = new List<string> { "1", "49" };
            List<string> Gr_I = new List<string> { "1", "49" };
            List<string> Gr_Oz = new List<string> { "1", "49" };
       
            List<int> tm0 = new List<int>();
            List<int> tm1 = new List<int>();
            List<int> tm2 = new List<int>();
            List<int> tm3 = new List<int>();
            List<int> tm4 = new List<int>();
            foreach (String l in Identyfikatory_A)
            {
                if (int.Parse(l) > int.Parse(Gr_Wz[0]) && int.Parse(l) <= int.Parse(Gr_Wz[1]))
                    tm0.Add(int.Parse(l));
                if (int.Parse(l) > int.Parse(Gr_Wu[0]) && int.Parse(l) <= int.Parse(Gr_Oz[1]))
                    tm1.Add(int.Parse(l));
                if (int.Parse(l) > int.Parse(Gr_Oz[0]) && int.Parse(l) <= int.Parse(Gr_Oz[1]))
                    tm2.Add(int.Parse(l));
                if (int.Parse(l) > int.Parse(Gr_E[0]) && int.Parse(l) <= int.Parse(Gr_E[1]))
                    tm3.Add(int.Parse(l));
                if (int.Parse(l) > int.Parse(Gr_I[0]) && int.Parse(l) <= int.Parse(Gr_I[1]))
                    tm4.Add(int.Parse(l));
            }
            tm0.Sort();
            tm1.Sort();
            tm2.Sort();
            tm3.Sort();
            tm4.Sort();

            return Wartosc_A;
        }

        /// <summary>
        /// Counts the row's fields whose value parses to a decimal above zero and returns true only
        /// when that count is greater than IleStałych. For example, values 0, 3, DBNull, 2.5 and 7
        /// with IleStałych 2 give a count of 3, so it returns true. A database null becomes an
        /// empty string and is skipped, but non-numeric text makes decimal.Parse throw.
        /// </summary>
        private bool BrakDanych(DbDataReader readerin, int IleStałych)
        {
            int ileczegos = 0;
            for (int i = 0; i < readerin.FieldCount; i++)
            {
                String X = "0";
                object o = readerin.GetValue(i);
                if (o != null)
                {
                    X = o.ToString();
                }
                if (X.ToString().Length > 0)
                {
                    if (decimal.Parse(X) > 0.0m)
                        ileczegos++;
                }

            }
            if (ileczegos > IleStałych)
                return true;

            return false;
        }

        /// <summary>
        /// Raises the timeout to IMIR_CommandTimeOut and never lowers a larger one.
        /// </summary>
        private bool UstawCommandTimeOut(DbCommand DB)
        {

            if (DB.CommandTimeout < IMIR_CommandTimeOut)
            {
                DB.CommandTimeout = IMIR_CommandTimeOut;
            }

            return true;
        }

        private DbCommand UtworzCommand(DbConnection Connection, bool NoweConne = false)
        {
            if (!NoweConne)
            {

                // When msAccess is false and WersjaSQL is below 9, the command goes on a separate,
                // newly opened connection with the same connection string. Closing that connection
                // is left to the caller.
                if (!msAccess && WersjaSQL < 9)
                {
                    DbConnection con = CreateConnection(Connection.ConnectionString);
                    con.ConnectionString = Connection.ConnectionString;
                    con.Open();
                    DbCommand DB_XML_OUT_3 = con.CreateCommand();
                    UstawCommandTimeOut(DB_XML_OUT_3);
                    return DB_XML_OUT_3;
                }
                else
                    if (Connection.State == ConnectionState.Closed)
                        Connection.Open();

                DbCommand DB_XML_OUT_2 = Connection.CreateCommand();
                UstawCommandTimeOut(DB_XML_OUT_2);
                return DB_XML_OUT_2;
            }
            // With NoweConne true, the connection is not opened here, so the caller must open it
            // before running the command.
            DbCommand DB_XML = Connection.CreateCommand();
            UstawCommandTimeOut(DB_XML);
            return DB_XML;
        }
    }
}
