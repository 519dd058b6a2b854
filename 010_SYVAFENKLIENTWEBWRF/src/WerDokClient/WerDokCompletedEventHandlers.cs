namespace SYVAFEN.KLIENT.WEBWRF.WerDokClient
{
    using System.CodeDom.Compiler;

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void WerDokByteCompletedEventHandler(object sender, WerDokByteCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void WerDokByteGZipCompletedEventHandler(object sender, WerDokByteGZipCompletedEventArgs e);
}
