using System.IO;
using System.ServiceModel;

namespace SYVAFEN.WRF.INTERFEJSY
{
    /// <summary>
    /// Verification of a KEDU (029 WeryfikujKEDU). The operations are served over SOAP (basic HTTP
    /// binding, XML serializer); the stream members are for callers in the same process.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface IWebWer
    {
        /// <summary>KEDU XML in, error report XML out.</summary>
        [OperationContract]
        void Weryfikuj(string i_xmlKEDU, out string o_xmlBledy);

        /// <summary>KEDU XML (bytes) in, error report XML (bytes) out.</summary>
        [OperationContract]
        byte[] WeryfikujByte(byte[] i_KEDU);

        /// <summary>KEDU XML (bytes) in, the KEDU with its verification results out.</summary>
        [OperationContract]
        byte[] WeryfikujByteKEDU(byte[] iKEDUXmlByte);

        Stream WeryfikujStrumien(Stream iStreamKEDU);

        Stream WeryfikujGZip(Stream i_gzipKEDU);

        Stream WeryfikujStrumienKEDU(Stream iKEDUStream);

        Stream WeryfikujGZipKEDU(Stream iKEDUStreamGZip);
    }
}
