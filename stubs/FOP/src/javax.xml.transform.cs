// Stand-in for the IKVM class library's javax.xml.transform API (Source, Result, Transformer,
// stream.StreamSource, sax.SAXResult) as 044's InformacjaMiR.ProcessXslFo calls it: only the
// members called.
namespace javax.xml.transform
{
    public interface Source { }

    public interface Result { }

    public abstract class Transformer
    {
        public abstract void transform(Source xmlSource, Result outputTarget);
    }
}

namespace javax.xml.transform.stream
{
    public class StreamSource : javax.xml.transform.Source
    {
        internal readonly java.io.Reader reader;
        public StreamSource(java.io.Reader reader) { this.reader = reader; }
    }
}

namespace javax.xml.transform.sax
{
    public class SAXResult : javax.xml.transform.Result
    {
        internal readonly org.xml.sax.ContentHandler handler;
        public SAXResult(org.xml.sax.ContentHandler handler) { this.handler = handler; }
    }
}
