/*
 * Tree node for parsed KEDU data: a name, upper-cased attributes, text fields and child blocks
 * keyed by element name, filled by Parser.ParsujBlok and RozpocznijParsowanieDokumentu. Values are
 * read back with dot-separated paths, where every segment but the last selects a child block.
 */
using System;
using System.Collections.Generic;

namespace SYVAFEN.PARSER
{
    public class DaneDok
    {
        public string Nazwa;
        public DaneDok Nadrzedny;
        public Dictionary<string, string> Atrybuty = new Dictionary<string,string>();
        public Dictionary<string, string> Pola = new Dictionary<string,string>();
        public Dictionary<string, DaneDok> Bloki = new Dictionary<string,DaneDok>();

        /// <summary>
        /// For "A.B.p1" it follows Bloki["A"], then that block's Bloki["B"], and returns Pola["p1"]
        /// from there. A missing block returns false with wartosc still ""; a missing final key
        /// returns false and TryGetValue sets wartosc to null.
        /// </summary>
        public bool PobierzWartosc(string pole,out string wartosc)
        {
            wartosc = "";
            string[] cz = pole.Split('.');
            DaneDok blok = this;
            for (int i = 0; i < cz.Length; i++)
            {
                if (i < cz.Length - 1)
                {
                    // Blok musi zawierać element zagnieżdżony o numerze
                    if (!blok.Bloki.TryGetValue(cz[i], out blok))
                        return false;
                }
                else
                {   // Jeżeli to jest nazwa pola, wyszukaj pole w bloku i zwróć wartość
                    if (!blok.Pola.TryGetValue(cz[i], out wartosc))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Drops the success flag, so a missing path shows up only as "" or null.
        /// </summary>
        public string PobierzWartosc(string pole)
        {
            string wart;
            this.PobierzWartosc(pole, out wart);
            return wart;
        }

        /// <summary>
        /// Same walk as PobierzWartosc, but the last segment is looked up in Atrybuty, whose keys
        /// the parser stores upper-cased.
        /// </summary>
        public bool PobierzAtrybut(string pole, out string wartosc)
        {
            wartosc = "";
            string[] cz = pole.Split('.');
            DaneDok blok = this;
            for (int i = 0; i < cz.Length; i++)
            {
                if (i < cz.Length - 1)
                {
                    // Blok musi zawierać element zagnieżdżony o numerze
                    if (!blok.Bloki.TryGetValue(cz[i], out blok))
                        return false;
                }
                else
                {   // Jeżeli to jest nazwa pola, wyszukaj pole w bloku i zwróć wartość
                    if (!blok.Atrybuty.TryGetValue(cz[i], out wartosc))
                        return false;
                }
            }

            return true;
        }

        public string PobierzAtrybut(string pole)
        {
            string wart;
            this.PobierzAtrybut(pole, out wart);
            return wart;
        }

    }
}
