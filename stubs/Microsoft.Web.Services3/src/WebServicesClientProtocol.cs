// Stand-in for WSE 3.0 (Microsoft.Web.Services3.WebServicesClientProtocol), which is not on NuGet:
// the base class of the SOAP proxies in 051 (FENLAZA) and 052 (PUBWEB). It adds RequireMtom to
// SoapHttpClientProtocol; the message goes out as plain SOAP text (no MTOM packaging), which the
// stand-in services under stubs/ read.
namespace Microsoft.Web.Services3
{
    public class WebServicesClientProtocol : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>Asks for MTOM-encoded messages; kept for callers, sent as text here.</summary>
        public bool RequireMtom { get; set; }
    }
}
