// Stand-in for com.sun.org.apache.xalan.internal.xsltc.trax.TransformerFactoryImpl of the IKVM
// class library, whose newTransformer() gives the identity transformer that 044's ProcessXslFo
// uses to pass the XSL-FO text to FOP as SAX events. Here the XML is read with .NET's XmlReader
// and its elements and text are sent to the SAXResult's handler.
using System;
using System.Xml;
using javax.xml.transform;
using javax.xml.transform.sax;
using javax.xml.transform.stream;

namespace com.sun.org.apache.xalan.@internal.xsltc.trax
{
    public class TransformerFactoryImpl
    {
        public Transformer newTransformer() { return new IdentityTransformer(); }
    }

    class IdentityTransformer : Transformer
    {
        public override void transform(Source xmlSource, Result outputTarget)
        {
            StreamSource src = xmlSource as StreamSource;
            SAXResult res = outputTarget as SAXResult;
            if (src == null || res == null)
                throw new NotSupportedException("Only StreamSource to SAXResult is supported");
            global::org.xml.sax.ContentHandler h = res.handler;
            using (XmlReader xr = XmlReader.Create(src.reader.TextReader()))
            {
                h.startDocument();
                while (xr.Read())
                {
                    switch (xr.NodeType)
                    {
                        case XmlNodeType.Element:
                            bool empty = xr.IsEmptyElement;
                            h.startElement(xr.NamespaceURI, xr.LocalName, xr.Name);
                            if (empty) h.endElement(xr.NamespaceURI, xr.LocalName, xr.Name);
                            break;
                        case XmlNodeType.EndElement:
                            h.endElement(xr.NamespaceURI, xr.LocalName, xr.Name);
                            break;
                        case XmlNodeType.Text:
                        case XmlNodeType.CDATA:
                        case XmlNodeType.Whitespace:
                        case XmlNodeType.SignificantWhitespace:
                            h.characters(xr.Value);
                            break;
                    }
                }
                h.endDocument();
            }
        }
    }
}
