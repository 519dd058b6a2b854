// Stand-in for SYVAFEN.REGULY_C.REGULY, the rule engine that runs the rules named in 028's
// REGULY_C_Lista (and the rules 032 calls). The engine and its rules are not in the tree, so this
// plain stand-in runs none of them: Wykonaj finds no error (returns 0) for every rule and value.
using System;

namespace SYVAFEN.REGULY_C
{
    public class REGULY
    {
        /// <summary>
        /// Runs rule i_NazwaReguly on its parameters (placed by parameter number) and returns the
        /// error number, 0 when there is none. This stand-in has no rules: it always returns 0.
        /// </summary>
        public int Wykonaj(string i_NazwaReguly, params string[] i_Parametry)
        {
            if (i_NazwaReguly == null)
                throw new ArgumentNullException("i_NazwaReguly");
            return 0;
        }
    }
}
