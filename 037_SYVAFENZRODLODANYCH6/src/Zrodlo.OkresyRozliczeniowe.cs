using System;
using System.Data;
using System.Data.Common;
using SYVAFEN.BAZAINFO;

namespace SYVAFEN.ZRODLODANYCH6
{
    // Druga część klasy Zrodlo: okresy rozliczeniowe.
    public partial class Zrodlo
    {
        /// <summary>
        /// Zwraca okresy rozliczeniowe dokumentów z podanych tabel: NUMER (identyfikator deklaracji)
        /// i OKRES, każda para raz. Deklaracje (ZUSDRA, DOKROZL_DEKLARACJA) trzymają je w polach
        /// I_2_1 i I_2_2, raporty w I_1_1 i I_1_2 - te same pola, po których filtruje
        /// GenerujFiltrRozliczeniowy. Tabele ZUS są zawężone do dokumentów bieżącego KEDU.
        /// </summary>
        public DataTable OkresyRozliczeniowe(string[] listaTabel)
        {
            DataTable okresy = new DataTable();
            foreach (string tabela in listaTabel)
            {
                string blok = (tabela == "ZUSDRA" || tabela == "DOKROZL_DEKLARACJA") ? "I_2" : "I_1";
                string query = "SELECT DISTINCT T." + blok + "_1 AS NUMER, T." + blok + "_2 AS OKRES FROM " + tabela + " T";
                bool dokumentyKEDU = tabela.StartsWith("ZUS");
                if (dokumentyKEDU)
                {
                    query = query + ", DOKUMENT D WHERE T.GUIDDOKUMENT = D.GUIDDOKUMENT AND D.GUIDKEDU = @GUIDKEDU";
                }

                using (DbDataAdapter adapter = new Obiekty().CreateDataAdapter(query, this.Connection))
                {
                    if (dokumentyKEDU)
                    {
                        DbParameter guidKEDU = adapter.SelectCommand.CreateParameter();
                        guidKEDU.ParameterName = "@GUIDKEDU";
                        guidKEDU.Value = this.GuidKEDU;
                        adapter.SelectCommand.Parameters.Add(guidKEDU);
                    }
                    adapter.Fill(okresy);
                }
            }
            return okresy.DefaultView.ToTable(true, "NUMER", "OKRES");
        }
    }
}
