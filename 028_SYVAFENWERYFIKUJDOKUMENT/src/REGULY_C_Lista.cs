/*
 * Answers whether a named rule is on a fixed, hard-coded list. The constructor fills a private
 * dictionary with rule names, and Wywolac reports only whether the given name is a key in it.
 * Nothing changes the list after construction, so every instance gives the same answers.
 * Membership alone decides the result, and the bool stored with each name plays no part in it.
 */
using System.Collections.Generic;

namespace SYVAFEN.WERYFIKUJDOKUMENT
{
    /// <summary>
    /// Klasa przechowuje informacje o tym czy regula powinna byc wywolana w PF czy nie
    /// </summary>
    class REGULY_C_Lista
    {
        /// <summary>
        /// Metoda sprawdza czy regula z parametru wejsciowego powinna byc wywolywana
        /// </summary>
        /// <param name="i_NazwaReguly">Nazwa sprawdzanej reguly</param>
        /// <returns>True - reguly powinna byc wywolana w PF, False - w przeciwnym wypadku</returns>
        public bool Wywolac(string i_NazwaReguly)
        {
            // Receives the stored flag from TryGetValue but is never read, so the value paired
            // with a name does not affect the result; only the name's presence does.
            bool wywolac;
            // The result is TryGetValue's found or not-found flag. Lookup uses the default
            // case-sensitive ordinal string comparison, so "XP0088_1" yields true while "xp0088_1"
            // or "XP0088_1 " yields false. A null name makes the dictionary throw
            // ArgumentNullException instead of returning false.
            return m_lista.TryGetValue(i_NazwaReguly, out wywolac);
        }

        /// <summary>
        /// Maps each rule name to a flag. The field initializer runs before the constructor body,
        /// so the dictionary already exists when the constructor adds entries.
        /// </summary>
        private Dictionary<string, bool> m_lista = new Dictionary<string, bool>();

        /// <summary>
        /// Registers every rule name for this instance. Dictionary.Add throws ArgumentException
        /// when a key is already present, so repeating a name in this list would make construction
        /// itself fail; each name must appear exactly once.
        /// </summary>
        public REGULY_C_Lista()
        {
            // Names follow a prefix, four digits, an underscore and a variant number. The variant
            // is part of the key, so having "XP0088_1" on the list says nothing about "XP0088_2".
            m_lista.Add("XP0088_1", true);
            m_lista.Add("XB0061_1", true);
            m_lista.Add("XB0084_1", true);
            m_lista.Add("GB0007_1", true);
            m_lista.Add("GB0021_2", true);
            m_lista.Add("XP0137_1", true);
            m_lista.Add("XP0098_7", true);
            m_lista.Add("XP0098_4", true);
            m_lista.Add("GB0022_2", true);
            m_lista.Add("XP0149_4", true);
            m_lista.Add("XP0076_1", true);
            m_lista.Add("GP0014_1", true);
            m_lista.Add("XP0161_1", true); 
            m_lista.Add("GB0042_1", true);
            m_lista.Add("XP0025_1", true);
            m_lista.Add("XB0002_1", true);
            m_lista.Add("XB0085_1", true);
            m_lista.Add("XP0017_2", true);
            m_lista.Add("XP0050_2", true);
            m_lista.Add("XP0215_1", true);
            m_lista.Add("XB0004_1", true);
            m_lista.Add("XB0005_1", true);
            m_lista.Add("XP0029_1", true);
            m_lista.Add("XP0134_4", true);
            m_lista.Add("XP0147_1", true);
            m_lista.Add("XP0009_1", true);
            m_lista.Add("XP0072_1", true);
            m_lista.Add("XP0148_1", true);
            m_lista.Add("XP0093_7", true);
            m_lista.Add("XP0093_9", true);
            // Insertion order has no effect on lookups, so variants of one rule, such as GB0006_1,
            // GB0006_3, GB0006_2 and GB0006_5, can sit far apart in the list.
            m_lista.Add("GB0005_1", true);
            m_lista.Add("GB0006_1", true);
            m_lista.Add("XP0150_2", true);
            m_lista.Add("XP0164_2", true);
            m_lista.Add("XP0003_3", true);
            m_lista.Add("XP0073_2", true);
            m_lista.Add("XP0138_1", true);
            m_lista.Add("XP0156_5", true);
            m_lista.Add("XP0136_1", true);
            m_lista.Add("XP0165_2", true);
            m_lista.Add("XB0060_1", true);
            m_lista.Add("XB0062_1", true);
            m_lista.Add("XP0061_1", true);
            m_lista.Add("XP0021_2", true);
            m_lista.Add("GB0015_1", true);
            m_lista.Add("GB0033_1", true);
            m_lista.Add("GB0035_1", true);
            m_lista.Add("GB0006_3", true);
            m_lista.Add("GB0050_1", true);
            // Keys are compared as whole strings, so the two-digit variant "XP0093_10" is an entry
            // separate from "XP0093_1". That name is not on the list, so a lookup of "XP0093_1"
            // returns false.
            m_lista.Add("XP0093_10", true);
            m_lista.Add("GB0052_1", true);
            m_lista.Add("XB0083_1", true);
            m_lista.Add("GB0022_3", true);
            m_lista.Add("GB0053_1", true);
            m_lista.Add("XP0020_1", true);
            m_lista.Add("WD0008_2", true);
            m_lista.Add("WD0008_1", true);
            m_lista.Add("GP0040_5", true);
            m_lista.Add("XP0211_1", true);
            m_lista.Add("XP0157_1", true);
            m_lista.Add("GB0006_2", true);
            m_lista.Add("GB0006_5", true);
            m_lista.Add("GB0023_1", true);
            m_lista.Add("GP0002_2", true);
            m_lista.Add("GP0009_1", true);
            m_lista.Add("WD0020_1", true);
            m_lista.Add("XB0001_1", true);
            m_lista.Add("GP0039_1", true);
            m_lista.Add("GB0051_1", true);
            m_lista.Add("XP0097_1", true);
            m_lista.Add("GP0040_2", true);
            m_lista.Add("WD0012_1", true);
            m_lista.Add("XP0176_1", true);
            m_lista.Add("GB0028_1", true);
            m_lista.Add("XB0063_1", true);
            m_lista.Add("XP0096_2", true);
            m_lista.Add("GB0041_1", true);
            m_lista.Add("ZF0001_2", true);
            m_lista.Add("XB0081_1", true);
            m_lista.Add("XP0162_2", true);
            m_lista.Add("XB0023_1", true);
            m_lista.Add("XP0147_5", true);
            m_lista.Add("XP0163_2", true);
            m_lista.Add("XP0093_12", true);
            m_lista.Add("WD0013_1", true);
            m_lista.Add("XP0026_1", true);
            m_lista.Add("WD0014_1", true);
            m_lista.Add("GB0030_1", true);
            m_lista.Add("XP0159_2", true);
            m_lista.Add("XP0095_2", true);
            m_lista.Add("XP0027_1", true);
            m_lista.Add("XP0049_1", true);
            m_lista.Add("XP0050_1", true);
            m_lista.Add("XP0051_1", true);
            m_lista.Add("XP0051_2", true);
            m_lista.Add("WD0012_2", true);
            m_lista.Add("WD0018_1", true);
            m_lista.Add("XP0147_3", true);
            m_lista.Add("WD0015_1", true);
            m_lista.Add("GB0029_1", true);
            m_lista.Add("GB0030_2", true);
            m_lista.Add("WD0023_1", true);
            m_lista.Add("WD0016_1", true);
            m_lista.Add("GB0044_2", true);
            m_lista.Add("GP0015_1", true);
            m_lista.Add("GP0004_1", true);
            m_lista.Add("XP0095_3", true);
            m_lista.Add("XP0095_4", true);
            m_lista.Add("XP0093_14", true);
            m_lista.Add("WD0011_1", true);
            m_lista.Add("GB0044_3", true);
            m_lista.Add("GB0049_1", true);
            m_lista.Add("XP0218_1", true);
            m_lista.Add("XP0219_1", true);
            m_lista.Add("XP0094_1", true);
            m_lista.Add("XP0032_1", true);
            m_lista.Add("XP0382_1", true);
            m_lista.Add("XB0060_2", true);
            m_lista.Add("GB0001_1", true);
            m_lista.Add("XP0002_1", true);
            m_lista.Add("XP0003_1", true);
            m_lista.Add("XP0024_1", true);
            m_lista.Add("XP0130_1", true);
            m_lista.Add("XP0131_1", true);
            m_lista.Add("XP0132_2", true);
            m_lista.Add("XP0134_2", true);
            m_lista.Add("XP0134_3", true);
            m_lista.Add("XP0175_1", true);
            m_lista.Add("XP0200_2", true);
            m_lista.Add("GP0005_1", true);
            m_lista.Add("GP0040_3", true);
            m_lista.Add("WD0017_1", true);
            m_lista.Add("XP0005_1", true);
            m_lista.Add("XP0012_2", true);
            m_lista.Add("XP0051_4", true);
            m_lista.Add("XP0046_1", true);
            m_lista.Add("XP0093_16", true);
            m_lista.Add("XP0138_2", true);
            m_lista.Add("XP0384_1", true);
            m_lista.Add("XP0149_10", true);
            m_lista.Add("XP0149_11", true);
            m_lista.Add("XP0385_1", true);
            m_lista.Add("XP0149_12", true);
            m_lista.Add("XP0385_2", true);
            m_lista.Add("GP0040_4", true);
            m_lista.Add("GB0009_1", true);
            m_lista.Add("GP0003_1", true);
            m_lista.Add("GP0013_2", true);
            m_lista.Add("GP0039_2", true);
            m_lista.Add("WD0003_1", true);
            m_lista.Add("WD0004_1", true);
            m_lista.Add("WD0005_1", true);
            m_lista.Add("XP0003_4", true);
            m_lista.Add("XP0003_5", true);
            m_lista.Add("XP0003_6", true);
            m_lista.Add("XB0082_2", true);
            // These two names have no variant suffix, so only the bare strings "XU0005" and
            // "XU0006" match. A caller passing "XU0005_1" gets false.
            m_lista.Add("XU0005", true);
            m_lista.Add("XU0006", true);
            // Last entry. A rule is enabled by adding its exact name here with Add. Removing its
            // line makes Wywolac return false for that name.
            m_lista.Add("WD0017_2", true);
        }
    } 
}
