using System.IO;
using System.ServiceModel;

namespace SYVAFEN.WRF.INTERFEJSY
{
    /// <summary>
    /// Calculation of a KEDU (034 WyliczeniaKEDU): KEDU in, the KEDU with the computed amounts out.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface IWebCalc
    {
        [OperationContract]
        string Wylicz(string iKEDUXml);

        [OperationContract]
        byte[] WyliczByte(byte[] iKEDUXmlByte);

        Stream WyliczStrumien(Stream iKEDUStream);

        Stream WyliczGZip(Stream iKEDUStreamGZip);
    }
}
