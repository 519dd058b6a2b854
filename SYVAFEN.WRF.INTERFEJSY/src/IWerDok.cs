using System.Data;
using System.IO;
using System.ServiceModel;

namespace SYVAFEN.WRF.INTERFEJSY
{
    /// <summary>
    /// Verification of a DataSet of documents (029 WeryfikujKEDU); the byte forms carry the DataSet
    /// as XML with its schema, the GZip forms that XML compressed.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface IWerDok
    {
        [OperationContract]
        byte[] WerDokByte(byte[] iDataSet);

        [OperationContract]
        byte[] WerDokByteGZip(byte[] iDataSetGzip);

        [OperationContract]
        DataSet WerDokDataSet(DataSet i_DataSet);

        Stream WerDokStrumien(Stream iDSET);

        Stream WerDokStrumienGZip(Stream iDataSetGZiped);
    }
}
