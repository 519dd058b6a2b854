// Stand-in for Apache FOP's org.apache.fop.apps API (FopFactory, FOUserAgent, Fop) as 044's
// InformacjaMiR.ProcessXslFo calls it under IKVM. A plain renderer: it reads the configuration
// file, takes the text of every fo:block of the XSL-FO document as one line (long lines wrapped)
// and writes the lines in Helvetica onto A4 pages of a PDF, with the user agent's creator, title
// and author in the document information. No layout, fonts or other formatting objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace org.apache.fop.apps
{
    public class FopFactory
    {
        private FopFactory() { }

        /// <summary>Like FOP, reads the configuration at once: a missing or malformed file throws.</summary>
        public static FopFactory newInstance(java.io.File fopConf)
        {
            XmlDocument conf = new XmlDocument();
            conf.Load(fopConf.path);
            if (conf.DocumentElement.Name != "fop")
                throw new XmlException("Not a FOP configuration: " + fopConf.path);
            return new FopFactory();
        }

        public FOUserAgent newFOUserAgent() { return new FOUserAgent(); }

        public Fop newFop(string outputFormat, FOUserAgent userAgent, java.io.OutputStream stream)
        {
            if (outputFormat != "application/pdf")
                throw new NotSupportedException("Output format not supported: " + outputFormat);
            return new Fop(userAgent, stream);
        }
    }

    public class FOUserAgent
    {
        internal string creator = "", title = "", author = "";
        public void setCreator(string creator) { this.creator = creator; }
        public void setTitle(string title) { this.title = title; }
        public void setAuthor(string author) { this.author = author; }
    }

    public class Fop
    {
        private readonly FOUserAgent userAgent;
        private readonly java.io.OutputStream stream;
        internal Fop(FOUserAgent userAgent, java.io.OutputStream stream) { this.userAgent = userAgent; this.stream = stream; }

        public org.xml.sax.ContentHandler getDefaultHandler() { return new BlockHandler(userAgent, stream); }
    }

    /// <summary>Collects the text of fo:block elements as lines; at the document's end writes the PDF.</summary>
    class BlockHandler : org.xml.sax.ContentHandler
    {
        const string FO = "http://www.w3.org/1999/XSL/Format";
        private readonly FOUserAgent userAgent;
        private readonly java.io.OutputStream stream;
        private readonly List<string> lines = new List<string>();
        private readonly StringBuilder line = new StringBuilder();
        private int blocks;

        internal BlockHandler(FOUserAgent userAgent, java.io.OutputStream stream) { this.userAgent = userAgent; this.stream = stream; }

        public void startDocument() { }
        public void startElement(string uri, string localName, string qName)
        {
            if (uri == FO && localName == "block") { EndLine(); blocks++; }
        }
        public void endElement(string uri, string localName, string qName)
        {
            if (uri == FO && localName == "block") { EndLine(); blocks--; }
        }
        public void characters(string text)
        {
            if (blocks > 0) line.Append(text);
        }
        public void endDocument()
        {
            if (lines.Count == 0)
                throw new InvalidOperationException("The XSL-FO document has no text in fo:block");
            stream.write(Pdf.Write(lines, userAgent));
        }

        private void EndLine()
        {
            string s = string.Join(" ", line.ToString().Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            line.Length = 0;
            while (s.Length > 90)
            {
                int cut = s.LastIndexOf(' ', 90);
                if (cut <= 0) cut = 90;
                lines.Add(s.Substring(0, cut));
                s = s.Substring(cut).TrimStart();
            }
            if (s.Length > 0) lines.Add(s);
        }
    }

    /// <summary>A minimal PDF 1.4 writer: Helvetica in WinAnsi with the Polish letters mapped in.</summary>
    static class Pdf
    {
        const int LinesPerPage = 52;
        const string Polish = "ĄĆĘŁŃŚŹŻąćęłńśźż";
        const string PolishGlyphs = "/Aogonek/Cacute/Eogonek/Lslash/Nacute/Sacute/Zacute/Zdotaccent/aogonek/cacute/eogonek/lslash/nacute/sacute/zacute/zdotaccent";

        internal static byte[] Write(List<string> lines, FOUserAgent ua)
        {
            int pages = (lines.Count + LinesPerPage - 1) / LinesPerPage;
            List<string> objects = new List<string>();
            StringBuilder kids = new StringBuilder();
            for (int p = 0; p < pages; p++) kids.Append(5 + 2 * p).Append(" 0 R ");
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding << /Type /Encoding /BaseEncoding /WinAnsiEncoding /Differences [128 " + PolishGlyphs + "] >> >>");
            objects.Add("<< /Creator " + Str(ua.creator) + " /Title " + Str(ua.title) + " /Author " + Str(ua.author) + " /Producer (fop stand-in) >>");
            for (int p = 0; p < pages; p++)
            {
                StringBuilder c = new StringBuilder("BT /F1 11 Tf 14 TL 50 800 Td\n");
                for (int i = p * LinesPerPage; i < Math.Min(lines.Count, (p + 1) * LinesPerPage); i++)
                    c.Append(Str(lines[i])).Append(" Tj T*\n");
                c.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (6 + 2 * p) + " 0 R >>");
                objects.Add("<< /Length " + c.Length + " >>\nstream\n" + c + "\nendstream");
            }

            MemoryStream ms = new MemoryStream();
            List<long> offsets = new List<long>();
            Put(ms, "%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(ms.Length);
                Put(ms, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = ms.Length;
            StringBuilder t = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long o in offsets) t.Append(o.ToString("D10")).Append(" 00000 n \n");
            t.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R /Info 4 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            Put(ms, t.ToString());
            return ms.ToArray();
        }

        /// <summary>A PDF string literal; every character is one byte of the font's encoding.</summary>
        static string Str(string s)
        {
            StringBuilder b = new StringBuilder("(");
            foreach (char ch in s ?? "")
            {
                int pl = Polish.IndexOf(ch);
                char c = pl >= 0 ? (char)(128 + pl) : ch < 256 ? ch : '?';
                if (c == '(' || c == ')' || c == '\\') b.Append('\\');
                b.Append(c);
            }
            return b.Append(')').ToString();
        }

        /// <summary>Every char of the text is below 256 and goes out as one byte.</summary>
        static void Put(MemoryStream ms, string s)
        {
            foreach (char c in s) ms.WriteByte((byte)c);
        }
    }
}
