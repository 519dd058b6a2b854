/*
 * Computes a checksum over an error-report XML document with a three-level fold: leaf hashes are
 * multiplied per block, block products added per document and document sums added into
 * SKROT_BLEDOW. The walk covers only the bledy_dokumentow and bledy_kontekstowe children of the
 * root element. Keys under bledy_kontekstowe get an extra bledykontekstowe segment after the Dn
 * counter. Underscores are removed from element names, so a key's underscore count still follows
 * nesting depth. Each WyliczCRC call replaces the shared sumyCRC map that holds all intermediate
 * sums.
 */
using System;
using System.Collections.Specialized;
using System.Xml;

namespace SYVAFEN.WYLICZCRC
{
    public class CRCBledy
    {
        /// <summary>
        /// Maps each path key to a decimal ulong string; each WyliczCRC call rebuilds it and the
        /// private helpers share it.
        /// </summary>
        private NameValueCollection sumyCRC;

        public ulong WyliczCRC(string i_xml)
        {
            XmlDocument xmlDok = new XmlDocument();
            // No external DTDs or entities are resolved while the string is parsed.
            xmlDok.XmlResolver = null;
            xmlDok.LoadXml(i_xml);
            return WyliczCRC(xmlDok);
        }

        public ulong WyliczCRC(XmlDocument i_xmlDok)
        {
            sumyCRC = new NameValueCollection();

            // The resolver is set on the caller's document object as well, because xmlDok refers
            // to the same instance.
            XmlDocument xmlDok = (XmlDocument)i_xmlDok;
            xmlDok.XmlResolver = null;

            // The walk starts at the document element. Without a document element the result is 0.
            if (xmlDok.DocumentElement == null) return 0;

            //Począwszy od węzła Dokument wyliczam sumy CRC żeby nie włączać sum CRC od niektórych węzłów
            foreach (XmlNode nodeDokument in xmlDok.DocumentElement)
            {
                // Each matching node starts its own walk with the counter at D1, so D1 can appear
                // under both names.
                if (nodeDokument.Name == "bledy_dokumentow")
                {
                    PoliczCRCPol(nodeDokument);
                }
                if (nodeDokument.Name == "bledy_kontekstowe")
                {
                    // The start tag becomes the second key segment, e.g. child Y is keyed
                    // D1_bledykontekstowe_Y. That segment begins with bledy, so these keys pass
                    // CzyPoprawnyZnacznik whatever the child is called.
                    PoliczCRCPol(nodeDokument, "bledykontekstowe");
                }
            }
            int ii = 0;
            // Pass 1 folds each field into its block by multiplication. AllKeys is a snapshot
            // array, so the new block keys written here are not revisited.
            foreach (string znacznik in sumyCRC.AllKeys)
            {
                ii++;
                ulong crcPola = ulong.Parse(sumyCRC[znacznik]);
                string znacznikBloku = PobierzBlok(znacznik);
                ulong crcBloku = 1;
                string sCRCBloku = sumyCRC[znacznikBloku];
                if (sCRCBloku != null)
                {
                    crcBloku = ulong.Parse(sCRCBloku);
                }
                crcBloku = crcPola * crcBloku;
                // A zero product is replaced by 1, which discards the block's earlier factors as
                // well.
                if (crcBloku == 0) crcBloku = 1;
                sumyCRC[znacznikBloku] = Convert.ToString(crcBloku);
            }
            foreach (string znacznik in sumyCRC.AllKeys)
            {
                // Only two-underscore keys are blocks; e.g. blocks of 12 and 5 under
                // D1_bledykontekstowe give that document 17.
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
            string znacznikDok = "SKROT_BLEDOW";
            // The total key has exactly one underscore, so it would be classed as a document.
            // It starts at "0" and the next loop skips it.
            sumyCRC[znacznikDok] = "0";
            foreach (string znacznik in sumyCRC.AllKeys)
            {
                // Every key has an underscore by now, so JakiZnacznik does not throw in this pass.
                if (znacznik != znacznikDok && JakiZnacznik(znacznik) == "DOKUMENT")
                {
                    ulong crcDokument = ulong.Parse(sumyCRC[znacznik]);
                    ulong crcKEDU = ulong.Parse(sumyCRC[znacznikDok]);
                    crcKEDU += crcDokument;
                    sumyCRC[znacznikDok] = Convert.ToString(crcKEDU);
                }
            }
            return ulong.Parse(sumyCRC[znacznikDok]);
        }

        /// <summary>
        /// One underscore means document, two block, three or more field; a key without one throws.
        /// The loop counts one per cut, including the final turn, where IndexOf is -1.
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
        /// Keeps the first three segments and requires at least 11 characters: D1_bledyA_B_c gives
        /// D1_bledyA_B, exactly 11.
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
        /// Keeps the first two segments and requires at least 9 characters. D1_bledyA passes, but a
        /// child named just bledy gives D1_bledy (8) and throws.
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
        /// Drops the Dn counter before hashing, so position under the starting node does not change
        /// the hash.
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
            //pominięcie znacznika głównego
            int pozSeparator = znacznik.IndexOf("_");
            if (pozSeparator < 0) return false;
            // From the first underscore on, at least 6 characters are needed, so the five after
            // the underscore can be compared with bledy.
            znacznik = znacznik.Substring(pozSeparator, znacznik.Length - pozSeparator);
            if (znacznik.Length < 6) return false;
            if (znacznik.Substring(1, 5) != "bledy") return false;
            return true;
        }

        /// <summary>
        /// These overloads supply an empty key or start tag. The recursion calls the (string,
        /// XmlNode) form, so the start tag affects only the top level.
        /// </summary>
        private void PoliczCRCPol(XmlNode elem)
        {
            PoliczCRCPol("", elem, "");
        }
        private void PoliczCRCPol(XmlNode elem, string znacznik_startowy)
        {
            PoliczCRCPol("", elem, znacznik_startowy);
        }
        private void PoliczCRCPol(string znacznik, XmlNode elem)
        {
            PoliczCRCPol(znacznik, elem, "");
        }
        /// <summary>
        /// Depth-first walk: element children extend the key, #text children keep it, and leaves
        /// whose key qualifies as a field are hashed with their text.
        /// </summary>
        private void PoliczCRCPol(string znacznik, XmlNode elem, string znacznik_startowy)
        {
            bool tylkoNazwaParenta = znacznik.Length == 0;
            int licznikBloku = 0;
            long wart = 0;
            if (elem.ChildNodes.Count == 0)
            {
                //W liściach odczytuję sumy CRC
                if (CzyPoprawnyZnacznik(znacznik) && JakiZnacznik(znacznik) == "POLE")
                {
                    string znacznikBloku = PobierzBlok(znacznik);
                    // The block segment is numbered from 0, e.g. D1_bledyA_B_c becomes
                    // D1_bledyA_B0_c.
                    znacznik = znacznik.Replace(znacznikBloku, znacznikBloku + wart);
                    // When a key repeats, the next free number is used instead.
                    while (sumyCRC[znacznik] != null)
                    {
                        wart = wart + 1;
                        // Moves to the next free number, so a third repeat of c in that block path
                        // becomes D1_bledyA_B2_c.
                        znacznik = znacznik.Replace(znacznikBloku + (wart - 1), znacznikBloku + wart);
                    }
                    string znacznikDlaCRC = PobierzZnacznikDlaCRC(znacznik);
                    // Prefixing the key makes equal values in different fields hash differently.
                    ulong sumaCRC = PoliczCRC(znacznikDlaCRC + elem.InnerText);
                    sumyCRC[znacznik] = Convert.ToString(sumaCRC);
                }
            }
            else
            {
                foreach (XmlNode nodeDziecko in elem.ChildNodes)
                {
                    string znacznikPrzed = znacznik;
                    if (nodeDziecko.Name != "#text")
                    {
                        if (tylkoNazwaParenta)
                        {
                            licznikBloku++;
                            // At the top level the key starts as Dn_, where n counts element
                            // children only.
                            znacznik = znacznik + "" + "D" + licznikBloku + "_";
                            if (znacznik_startowy.Length > 0)
                            {
                                znacznik = znacznik + znacznik_startowy.Replace("_","") + "_";
                            }
                            // Removing underscores keeps one separator per level: a child named
                            // bledy_pola adds the single segment bledypola, so JakiZnacznik
                            // classifies the key by depth alone.
                            znacznik += nodeDziecko.Name.Replace("_","");
                        }
                        else
                            znacznik = znacznik + "_" + nodeDziecko.Name.Replace("_","");
                    }
                    PoliczCRCPol(znacznik, nodeDziecko);
                    // Restores the key so each sibling extends the parent's key.
                    znacznik = znacznikPrzed;
                }
            }
        }

        private ulong PoliczCRC(string str)
        {
            ulong wynik = 0;
            if (str.Length == 0) return 0;

            char[] buf1 = str.ToCharArray();
            // Rounds up to a multiple of 4 chars, one ulong each; 5 chars give 8.
            int rozmiar = buf1.Length / 4 * 4;
            if (buf1.Length * 2 % 8 > 0)
            {
                rozmiar = rozmiar + 4;
            }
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
                fixed (char* fBuf = buf2)
                {
                    // Each group of four UTF-16 chars is read as one ulong in the machine's byte
                    // order and summed. An empty string has already returned 0.
                    for (int i = 0; i < rozmiar; i = i + 4)
                    {
                        ulong* lw = (ulong*)(fBuf + i);
                        wynik = wynik + (ulong)*lw;
                    }
                }
            }
            return wynik;
        }
    }
}
