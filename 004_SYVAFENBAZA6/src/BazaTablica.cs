/*
 * Wraps a named DataTable whose columns are all text and are created on demand. UstawWartosc adds
 * a missing column before writing. PobierzWartosc returns null for a missing column, and otherwise
 * the cell's ToString, so a DBNull cell reads as an empty string.
 */
using System;
using System.Data;


namespace SYVAFEN.BAZA6
{
    class BazaTablica
    {
        DataTable m_tablica;
        public String NazwaTablicy
        {
            get
            {
                return Tablica.TableName;
            }
            set
            {
                Tablica.TableName = value;
            }
        }

        public BazaTablica(String iNazwa)
        {
            m_tablica = new DataTable();
            m_tablica.TableName = iNazwa;
        }



        public DataTable Tablica
        {
            get
            {
                return m_tablica;
            }
            set
            {
                m_tablica = value;
            }
        }

        /// <summary>
        /// The row at iIndex must already exist; this method adds only columns.
        /// </summary>
        public void UstawWartosc(int iIndex, String iNazwa, String iWartosc)
        {
            if (!m_tablica.Columns.Contains(iNazwa))
            {
                m_tablica.Columns.Add(iNazwa, typeof(String));
            }
            m_tablica.Rows[iIndex][iNazwa] = iWartosc;
        }

        public String PobierzWartosc(Int32 iIndex, String iNazwa)
        {
            if (!m_tablica.Columns.Contains(iNazwa))
            {
                return null;
            }
            return m_tablica.Rows[iIndex][iNazwa].ToString();
        }
    }
}
