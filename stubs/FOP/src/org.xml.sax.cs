// Stand-in for the IKVM class library's org.xml.sax.ContentHandler: the SAX receiver that FOP's
// Fop.getDefaultHandler returns and SAXResult carries. Only the events the identity transform
// sends; attributes are not passed, and characters come as a string.
namespace org.xml.sax
{
    public interface ContentHandler
    {
        void startDocument();
        void endDocument();
        void startElement(string uri, string localName, string qName);
        void endElement(string uri, string localName, string qName);
        void characters(string text);
    }
}
