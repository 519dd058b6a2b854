namespace SYVAFEN.KLIENT.WEBWRF.WylDokClient
{
    using System.CodeDom.Compiler;

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void WylDokByteCompletedEventHandler(object sender, WylDokByteCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void WylDokByteGZipCompletedEventHandler(object sender, WylDokByteGZipCompletedEventArgs e);
}
