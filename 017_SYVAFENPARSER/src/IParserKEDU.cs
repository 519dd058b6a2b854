/*
 * Node-by-node cursor used by Parser: after Start, Nastepny advances, the getters describe the
 * current node, and PierwszyAtrybut/NastepnyAtrybut walk its attributes.
 */
using System;
using System.Xml;
using System.IO;

namespace SYVAFEN.PARSER
{
    public interface IParserKEDU
    {
        void Start(string iNazwaPliku);
        void Start(Stream IStreamKEDU);
        XmlReader Reader { get; set; }

        string Nazwa { get; }
        XmlNodeType TypElementu { get; }
        string Wartosc { get; }
        Type WartoscTyp { get; }
        bool MaAtrybuty { get; }
        bool PierwszyAtrybut();
        bool NastepnyAtrybut();
        bool Nastepny();
    }
}
