// Stand-in for the IKVM class library's java.io types that 044's InformacjaMiR.ProcessXslFo calls
// (File, StringReader, ByteArrayOutputStream with their bases Reader and OutputStream): only the
// members called, on .NET's own streams.
namespace java.io
{
    public class File
    {
        internal readonly string path;
        public File(string pathname) { path = pathname; }
    }

    public abstract class Reader
    {
        internal abstract System.IO.TextReader TextReader();
    }

    public class StringReader : Reader
    {
        private readonly string s;
        public StringReader(string s) { this.s = s; }
        internal override System.IO.TextReader TextReader() { return new System.IO.StringReader(s); }
    }

    public abstract class OutputStream
    {
        public abstract void write(byte[] b);
        public virtual void close() { }
    }

    public class ByteArrayOutputStream : OutputStream
    {
        private readonly System.IO.MemoryStream buf = new System.IO.MemoryStream();
        public override void write(byte[] b) { buf.Write(b, 0, b.Length); }
        // As in Java, the contents stay readable after close().
        public byte[] toByteArray() { return buf.ToArray(); }
    }
}
