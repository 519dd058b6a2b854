using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace NUSZKlient_COM.PUBWEB_Ref
{
    [GeneratedCode("System.Web.Services", "2.0.50727.4016")]
    public delegate void CheckTransmisionCompletedEventHandler(object sender, CheckTransmisionCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.4016")]
    public delegate void DajFormularzDostepuCompletedEventHandler(object sender, DajFormularzDostepuCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.4016")]
    public delegate void DajMetrykeDanychCompletedEventHandler(object sender, DajMetrykeDanychCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.4016")]
    public delegate void DajPaczkeCompletedEventHandler(object sender, DajPaczkeCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.4016")]
    public delegate void DajStatusDokumentowCompletedEventHandler(object sender, DajStatusDokumentowCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.4016")]
    public delegate void SprawdzAktualnoscDanychCompletedEventHandler(object sender, SprawdzAktualnoscDanychCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.4016")]
    public delegate void WeryfikacjaRejPESELCompletedEventHandler(object sender, WeryfikacjaRejPESELCompletedEventArgs e);
}
