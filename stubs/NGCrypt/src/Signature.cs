// Stands in for NGCryptSign.Signature of the outside library NGCryptSign.dll. 027 only creates it
// (default constructor) and keeps it in its verification report.
namespace NGCryptSign
{
    public class Signature
    {
    }
}
