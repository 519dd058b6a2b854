/*
 * Computes a checksum for a KEDU XML document by hashing each qualifying leaf value, multiplying
 * the hashes of the fields in each block, adding block products per document and adding document
 * sums into one total. Leaf hashes go into the shared sumyCRC map under underscore-separated path
 * keys. Three passes in WyliczCRC then fold fields into blocks, blocks into documents and
 * documents into the total, in that order. A separate path builds a running checksum in m_Crc from
 * DataRow values through DodajCRCBloku and DodajCRCBlokow; Clear resets it and Crc reads it. Both
 * paths hash text with PoliczCRC, which sums the string's UTF-16 data eight bytes at a time.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Xml;
using SYVAFEN.XMLINFO;

namespace SYVAFEN.WYLICZCRC
{
    public class CRC
    {
        /// <summary>
        /// Maps each path key to a decimal ulong string. WyliczCRC replaces it at the start of each
        /// call, and the helpers read and write it. The number of underscores in a key decides
        /// whether the entry is a field, a block or a document.
        /// </summary>
        private NameValueCollection sumyCRC;
        /// <summary>
        /// Running total for the DataRow path. DodajCRCBloku and DodajCRCBlokow add to it, and
        /// values from earlier calls stay in it until Clear sets it back to zero.
        /// </summary>
        private ulong m_Crc;
        /// <summary>
        /// Only DodajCRCBloku reads this, to get a block name for a table under the current
        /// version.
        /// </summary>
        private SchematyXML m_XmlInfo = new SchematyXML();

        public ulong Crc
        {
            get { return m_Crc; }
        }

        public ulong WyliczCRC(Stream iStreamKEDU)
        {
            XmlDocument xmlDok = new XmlDocument();
            // With a null resolver the loader does not fetch external DTDs or entities while
            // reading the stream.
            xmlDok.XmlResolver = null;
            xmlDok.Load(iStreamKEDU);
            return WyliczCRC(xmlDok);
        }

        public ulong WyliczCRC(XmlDocument i_xmlDok)
        {
            // A fresh map for each call, so keys and sums from a previous document do not carry
            // into this one.
            sumyCRC = new NameValueCollection();

            XmlDocument xmlDok = i_xmlDok;
            xmlDok.XmlResolver = null;

            // Only top-level children named KEDU are walked. If there is no KEDU, the final pass
            // finds no documents and the method returns 0.
            foreach (XmlNode nodeKEDU in xmlDok.ChildNodes)
            {
                if (nodeKEDU.Name == "KEDU")
                {
                    // The empty starting key makes the walk number KEDU's element children D1, D2
                    // and so on, which become the first key segment.
                    PoliczCRCPol("", nodeKEDU);
                }
            }
            int ii = 0;
            // Pass 1 runs while every key is still a field key. AllKeys returns a snapshot array,
            // so the block keys written inside the loop are neither visited here nor a problem for
            // the enumeration.
            foreach (string znacznik in sumyCRC.AllKeys)
            {
                ii++;
                ulong crcPola = ulong.Parse(sumyCRC[znacznik]);
                // The block key is the field key cut after its third segment, e.g. D1_ZUSDRA_I0_p1
                // gives D1_ZUSDRA_I0.
                string znacznikBloku = PobierzBlok(znacznik);
                ulong crcBloku = 1;
                string sCRCBloku = sumyCRC[znacznikBloku];
                if (sCRCBloku != null)
                {
                    crcBloku = ulong.Parse(sCRCBloku);
                }
                crcBloku = crcPola * crcBloku;
                // A zero product is stored as 1, which also drops what earlier fields of the block
                // contributed. For example, a stored 12 times a field hash of 0 becomes 1, and a
                // following field of 5 then gives 5.
                if (crcBloku == 0) crcBloku = 1;
                sumyCRC[znacznikBloku] = Convert.ToString(crcBloku);
            }
            // Pass 2 needs every block product finished, so it runs after pass 1. Only keys with
            // two underscores are added into their document key, starting from 0; e.g. blocks of
            // 12 and 5 under D1_ZUSDRA give that document 17.
            foreach (string znacznik in sumyCRC.AllKeys)
            {
                if (JakiZnacznik(znacznik) == "BLOK")
                {
                    ulong crcBloku = ulong.Parse(sumyCRC[znacznik]);
                    string znacznikDokumentu = PobierzDokument(znacznik);
                    ulong crcDok = 0;
                    string sCRCDok = sumyCRC[znacznikDokumentu];
                    if (sCRCDok != null)
                    {
                        crcDok = ulong.Parse(sCRCDok);
                    }
                    crcDok = crcDok + crcBloku;
                    sumyCRC[znacznikDokumentu] = Convert.ToString(crcDok);
                }
            }
            //Sumuję sumy CRC dla wszystkich dokumentów
            string znacznikKEDU = "SKROT_KEDU";
            // "SKROT_KEDU" would classify as a document; it starts at "0" and the loop below
            // skips it.
            sumyCRC[znacznikKEDU] = "0";
            // Every key now contains an underscore, so JakiZnacznik does not throw here. For
            // example, documents of 17 and 30 leave SKROT_KEDU at 47.
            foreach (string znacznik in sumyCRC.AllKeys)
            {
                if (znacznik != znacznikKEDU && JakiZnacznik(znacznik) == "DOKUMENT")
                {
                    ulong crcDokument = ulong.Parse(sumyCRC[znacznik]);
                    ulong crcKEDU = ulong.Parse(sumyCRC[znacznikKEDU]);
                    crcKEDU += crcDokument;
                    sumyCRC[znacznikKEDU] = Convert.ToString(crcKEDU);
                }
            }
            return ulong.Parse(sumyCRC[znacznikKEDU]);
        }

        /// <summary>
        /// Classifies a key by its number of underscores: one means document, two block, three or
        /// more field, and none throws. The first cut drops the text up to the first underscore,
        /// and each loop turn counts one and cuts again. The final turn finds IndexOf -1, where
        /// Substring(0, length) keeps the string whole, so D1_ZUSDRA_I_p1 counts 3.
        /// </summary>
        private string JakiZnacznik(string znacznik)
        {
            int ileOddzielono = 0;
            int pozSeparator = znacznik.IndexOf("_");
            if (pozSeparator >= 0)
                znacznik = znacznik.Substring(pozSeparator + 1, znacznik.Length - pozSeparator - 1);
            while (pozSeparator >= 0)
            {
                ileOddzielono++;
                pozSeparator = znacznik.IndexOf("_");
                znacznik = znacznik.Substring(pozSeparator + 1, znacznik.Length - pozSeparator - 1);
            }
            if (ileOddzielono == 0)
                throw new Exception("Nieprawidłowy znacznik");

            if (ileOddzielono == 1) return "DOKUMENT";
            if (ileOddzielono == 2) return "BLOK";
            return "POLE";
        }
        private string PobierzPole(string znacznik)
        {
            if (JakiZnacznik(znacznik) != "POLE") throw new Exception("Nieprawidłowy znacznik");

            int pozSeparator = znacznik.LastIndexOf("_");
            if (pozSeparator < 0) throw new Exception("Nieprawidłowy znacznik pola");
            string nazwaPola = znacznik.Substring(pozSeparator + 1, znacznik.Length - pozSeparator - 1);
            if (nazwaPola.Length < 2) throw new Exception("Nieprawidłowy znacznik");
            return nazwaPola;
        }
        /// <summary>
        /// Returns the first three segments of a field key, which is its block key. It throws
        /// unless the key is a field and the result has at least 11 characters: D1_ZUSDRA_I_p1
        /// gives D1_ZUSDRA_I (11), while D1_ZUS_I_p1 would throw.
        /// </summary>
        private string PobierzBlok(string znacznik)
        {
            if (JakiZnacznik(znacznik) != "POLE") throw new Exception("Nieprawidłowy znacznik");

            int pozSeparator = znacznik.IndexOf("_");
            if (pozSeparator < 0) throw new Exception("Nieprawidłowy znacznik pola");
            string znacznikBloku = znacznik.Substring(0, pozSeparator + 1);
            znacznik = znacznik.Substring(pozSeparator + 1, znacznik.Length - pozSeparator - 1);
            pozSeparator = znacznik.IndexOf("_");
            if (pozSeparator < 0) throw new Exception("Nieprawidłowy znacznik pola");
            znacznikBloku = znacznikBloku + znacznik.Substring(0, pozSeparator + 1);
            znacznik = znacznik.Substring(pozSeparator + 1, znacznik.Length - pozSeparator - 1);
            pozSeparator = znacznik.IndexOf("_");
            if (pozSeparator < 0) throw new Exception("Nieprawidłowy znacznik pola");
            znacznikBloku = znacznikBloku + znacznik.Substring(0, pozSeparator);

            if (znacznikBloku.Length < 11) throw new Exception("Nieprawidłowy znacznik pola");
            return znacznikBloku;
        }

        /// <summary>
        /// Returns the first two segments of a block key, which is its document key, and throws
        /// below 9 characters. D1_ZUSDRA passes with exactly 9.
        /// </summary>
        private string PobierzDokument(string znacznik)
        {
            int pozSeparator = znacznik.IndexOf("_");
            if (pozSeparator < 0) throw new Exception("Nieprawidłowy znacznik bloku");
            string znacznikDokumentu = znacznik.Substring(0, pozSeparator + 1);
            znacznik = znacznik.Substring(pozSeparator + 1, znacznik.Length - pozSeparator - 1);
            pozSeparator = znacznik.IndexOf("_");
            if (pozSeparator < 0) throw new Exception("Nieprawidłowy znacznik pola");
            znacznikDokumentu = znacznikDokumentu + znacznik.Substring(0, pozSeparator);

            if (znacznikDokumentu.Length < 9) throw new Exception("Nieprawidłowy znacznik bloku");
            return znacznikDokumentu;
        }

        /// <summary>
        /// Drops the Dn counter segment, so the hashed key reads e.g. ZUSDRA_I0_p1 and does not
        /// depend on the element's position under KEDU.
        /// </summary>
        private string PobierzZnacznikDlaCRC(string znacznik)
        {
            int pozSeparator = znacznik.IndexOf("_");
            if (pozSeparator < 0) throw new Exception("Nieprawidłowy znacznik bloku");
            string znacznikDlaCRC = znacznik.Substring(pozSeparator + 1, znacznik.Length - pozSeparator - 1);
            return znacznikDlaCRC;
        }
        private bool CzyPoprawnyZnacznik(string znacznik)
        {
            //pominięcie wewnętrznych znaczników identyfikacyjnych
            if (znacznik.IndexOf("_ID_WEW") > 0) return false;
            //pominięcie znacznika nadającego identyfikatory atrybutów
            if (znacznik.IndexOf("_ID_NAD") > 0) return false;
            //pominięcie znacznika głównego (ZUS)
            int pozSeparator = znacznik.IndexOf("_");
            if (pozSeparator < 0) return false;
            // Cutting from the first underscore lets the test below read the three characters
            // right after it, e.g. _ZUSDRA_I_p1 yields ZUS.
            znacznik = znacznik.Substring(pozSeparator, znacznik.Length - pozSeparator);
            if (znacznik.Length < 4) return false;
            if (znacznik.Substring(1, 3) != "ZUS") return false;
            return true;
        }

        /// <summary>
        /// Depth-first walk that carries the path key in znacznik. Element children append their
        /// name, while #text children keep the parent's key, so an element's text is hashed under
        /// the element's own path. Only the call with an empty key adds Dn numbering, which happens
        /// just for KEDU's children.
        /// </summary>
        private void PoliczCRCPol(string znacznik, XmlNode elem)
        {
            bool tylkoNazwaParenta = znacznik.Length == 0;
            int licznikBloku = 0;
            long wart = 0;
            // Leaves are text nodes and elements without children. An empty element is still
            // hashed if its key qualifies; only its key contributes, because InnerText is empty.
            if (elem.ChildNodes.Count == 0)
            {
                //W liściach odczytuję sumy CRC
                if (CzyPoprawnyZnacznik(znacznik) && JakiZnacznik(znacznik) == "POLE")
                {
                    string znacznikBloku = PobierzBlok(znacznik);
                    // The block segment gets a number starting at 0, e.g. D1_ZUSDRA_I_p1 becomes
                    // D1_ZUSDRA_I0_p1.
                    znacznik = znacznik.Replace(znacznikBloku, znacznikBloku + wart);
                    // A repeated key gets the next free number.
                    while (sumyCRC[znacznik] != null)
                    {
                        wart = wart + 1;
                        // Each turn swaps the previous number for the next one. If I0_p1 and I1_p1
                        // are taken, the third p1 on that path becomes D1_ZUSDRA_I2_p1.
                        znacznik = znacznik.Replace(znacznikBloku + (wart - 1), znacznikBloku + wart);
                    }
                    string znacznikDlaCRC = PobierzZnacznikDlaCRC(znacznik);
                    // Because the key is prefixed to the text, the same value in different fields
                    // hashes differently.
                    ulong sumaCRC = PoliczCRC(znacznikDlaCRC + elem.InnerText);
                    sumyCRC[znacznik] = Convert.ToString(sumaCRC);
                }
            }
            else
            {
                foreach (XmlNode nodeDziecko in elem.ChildNodes)
                {
                    // Restoring the key after each child makes every sibling extend the parent's
                    // key rather than the previous sibling's.
                    string znacznikPrzed = znacznik;
                    if (nodeDziecko.Name != "#text")
                    {
                        if (tylkoNazwaParenta)
                        {
                            licznikBloku++;
                            // The counter counts element children only, so the second element
                            // under KEDU gets D2_ plus its name.
                            znacznik = znacznik + "D" + licznikBloku + "_" + nodeDziecko.Name;
                        }
                        else
                            znacznik = znacznik + "_" + nodeDziecko.Name;
                    }
                    PoliczCRCPol(znacznik, nodeDziecko);
                    znacznik = znacznikPrzed;
                }
            }
        }

        private ulong PoliczCRC(string str)
        {
            ulong wynik = 0;
            if (str.Length == 0) return 0;

            char[] buf1 = str.ToCharArray();
            // Rounds the length up to a multiple of 4 chars, which is 8 bytes or one ulong. The
            // test length*2 % 8 > 0 holds exactly when the length is not a multiple of 4, so 5
            // chars give 4 + 4 = 8.
            int rozmiar = buf1.Length / 4 * 4;
            if (buf1.Length * 2 % 8 > 0)
            {
                rozmiar = rozmiar + 4;
            }
            // New arrays are zero-filled, so the padding after the copied chars is '\0'.
            char[] buf2 = new char[rozmiar];
            for (int i = rozmiar - 1; i >= rozmiar - 4; i--)
            {
                buf2[i] = '\0';
            }
            for (int i = 0; i < buf1.Length; i++)
            {
                buf2[i] = buf1[i];
            }

            unsafe
            {
                // The fixed block pins buf2 so the pointer stays valid while it is read; the
                // unsafe block needs a build that allows unsafe code.
                fixed (char* fBuf = buf2)
                {
                    // Each group of four chars is read as one ulong in the machine's byte order
                    // and added. On a little-endian machine, "AB" padded to four chars is 65 + 66
                    // × 65536 = 4325441.
                    for (int i = 0; i < rozmiar; i = i + 4)
                    {
                        ulong* lw = (ulong*)(fBuf + i);
                        wynik = wynik + (ulong)*lw;
                    }
                }
            }
            return wynik;
        }

        /// <summary>
        /// Multiplies the hashes of a block row's non-empty column values and adds the product to
        /// m_Crc. Each value is hashed after a prefix built from the document table name,
        /// ID_DOKUMENTU, the block name from m_XmlInfo, ID_BLOKU and the column name. If every
        /// column is empty, 1 is still added.
        /// </summary>
        public void DodajCRCBloku(DataRow rowDokument, DataRow rowBlok)
        {
            string znacznikBloku = rowDokument.Table.TableName + rowDokument["ID_DOKUMENTU"];
            string nazwaBloku = m_XmlInfo.PodajNazweBlokuPowtarzalnego(m_XmlInfo.AktualnaWersja, rowDokument.Table.TableName);
            znacznikBloku = znacznikBloku + "_" + nazwaBloku + rowBlok["ID_BLOKU"] + "_";
            ulong crcBloku = 1;
            foreach (DataColumn kolumna in rowBlok.Table.Columns)
            {
                if (kolumna.ColumnName != "ID_BLOKU")
                {
                    object wartosc = rowBlok[kolumna];
                    // A database null arrives as DBNull.Value rather than null; its ToString() is
                    // empty, so the length check below skips it.
                    if (wartosc != null && !(wartosc is Guid))
                    {
                        string tekst = wartosc.ToString().Trim();
                        if (tekst.Length > 0)
                        {
                            tekst = znacznikBloku + kolumna.ColumnName + tekst;
                            ulong crcPola = PoliczCRC(tekst);
                            crcBloku *= crcPola;
                        }
                    }
                }
            }
            m_Crc += crcBloku;
        }

        /// <summary>
        /// Groups the document row's columns by the part of each name before the first underscore,
        /// multiplies the hashes within each group and adds each group product to m_Crc. A group
        /// ends whenever the prefix changes, so A_x, A_y, B_z gives hash(A_x) × hash(A_y) +
        /// hash(B_z), while A_x, B_z, A_y adds A as two separate products.
        /// </summary>
        public void DodajCRCBlokow(DataRow rowDokument)
        {
            string znacznikDokumentu = rowDokument.Table.TableName + rowDokument["ID_DOKUMENTU"] + "_";
            ulong crcBloku = 1;
            ulong crcPola = 0;
            string poprzedniBlok = "";
            foreach (DataColumn kolumna in rowDokument.Table.Columns)
            {
                if (kolumna.ColumnName != "ID_DOKUMENTU")
                {
                    object wartosc = rowDokument[kolumna];
                    if (wartosc != null && !(wartosc is Guid))
                    {
                        // A column name without an underscore becomes its own group name.
                        string[] czesci = kolumna.ColumnName.Split(new char[] { '_' });
                        string nazwaBloku = czesci[0];
                        // The group switch comes before the empty-text check, so an empty column
                        // still starts a new group.
                        if (poprzedniBlok != nazwaBloku)
                        {
                            poprzedniBlok = nazwaBloku;
                            // A product still at 1 is treated as an empty group and is not added.
                            if (crcBloku > 1)
                            {
                                m_Crc += crcBloku;
                            }
                            crcBloku = 1;
                        }
                        string tekst = wartosc.ToString().Trim();
                        if (tekst.Length > 0)
                        {
                            tekst = znacznikDokumentu + kolumna.ColumnName + tekst;
                            crcPola = PoliczCRC(tekst);
                            crcBloku *= crcPola;
                        }
                    }
                }
            }
            // Adds the last group, which the loop closes only when the prefix changes.
            if (crcBloku > 1)
            {
                m_Crc += crcBloku;
            }
        }

        /// <summary>
        /// Resets only the DataRow total; WyliczCRC does not use m_Crc.
        /// </summary>
        public void Clear()
        {
            m_Crc = 0;
        }
    }
}
