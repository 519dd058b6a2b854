namespace SYVAFEN.KLIENT.WEBWRF.A6_WRF_ASYNC_U_Client
{
    using System.CodeDom.Compiler;

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void A6_WRF_ASYNC_UCompletedEventHandler(object sender, A6_WRF_ASYNC_UCompletedEventArgs e);
}
