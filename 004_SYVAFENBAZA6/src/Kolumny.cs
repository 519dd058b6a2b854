/*
 * Resolves a key to an array of strings read once from an XML file, scoped by an application name.
 * The indexer builds a dictionary on first use, then looks up "application.key" and throws if the
 * entry is absent.
 */
namespace SYVAFEN.BAZA6 
{
    using System;
	using System.Collections.Generic;
    using System.IO;


    public class Kolumny
    {
        private string m_NazwaAplikacji = null;
        private System.Collections.Generic.Dictionary<string, string[]> m_kol = null;

        public Kolumny(string iNazwaAplikacji)
        {
m_NazwaAplikacji = iNazwaAplikacji;
        }

        public string[] this[string key]
        {
get { return PobierzNazweKolumny(key); }
        }


        private string[] PobierzNazweKolumny(string key)
        {
Inicjuj();

string[] tab;
// For application "X" and key "Y" the lookup key is "X.Y". A missing entry raises an exception
// instead of returning null.
if (!m_kol.TryGetValue(m_NazwaAplikacji + "." + key, out tab))
{
    throw new Exception("Nie znaleziono pola: " + m_NazwaAplikacji + "." + key + ".");
}

return tab;
        }

        private void Inicjuj()
        {
// Loading happens only on first access, while m_kol is still null.
if (m_kol == null)
{
    var path = Path.Combine(SYVAFEN.USTAWIENIA.Ustawienia.DANE, "ZrodloDanychKolumny.xml");

    System.Data.DataSet ds = new System.Data.DataSet();
    ds.ReadXml(path);


    m_kol = new Dictionary<string, string[]>();

    foreach (System.Data.DataTable table in ds.Tables)
    {
        var nazwatablicy = table.TableName;
        foreach (System.Data.DataRow r in table.Rows)
        {
            // Each table name acts as the application prefix for column A's value, so it must
            // match m_NazwaAplikacji.
            string klucz = nazwatablicy + "." + r["A"].ToString();
            string wartosc = r["B"].ToString();

            try
            {
                string[] tab;
                var lista = new List<string>();
                // Rows sharing a key accumulate. Each row's column B is appended, so two matching
                // rows give a two-element array in file order.
                if (m_kol.TryGetValue(klucz, out tab))
                {
                    lista.AddRange(tab);
                }
                lista.Add(wartosc);
                m_kol[klucz] = lista.ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}


        }
    }
}
