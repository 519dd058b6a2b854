using System.Data;
using System.IO;
using System.ServiceModel;

namespace SYVAFEN.WRF.INTERFEJSY
{
    /// <summary>
    /// Calculation of a DataSet of documents (034 WyliczeniaKEDU); the byte forms carry the DataSet
    /// as XML with its schema, the GZip forms that XML compressed.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface IWylDok
    {
        [OperationContract]
        byte[] WylDokByte(byte[] iDataSet);

        [OperationContract]
        byte[] WylDokByteGZip(byte[] iDataSetGzip);

        [OperationContract]
        DataSet WylDokDataSet(DataSet i_DataSet);

        Stream WylDokStrumien(Stream iDataSet);

        Stream WylDokStrumienGZip(Stream iDataSetGZiped);
    }
}
