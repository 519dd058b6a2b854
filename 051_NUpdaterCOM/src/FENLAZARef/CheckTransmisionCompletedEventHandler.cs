namespace NUpdater_COM.FENLAZARef
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void CheckTransmisionCompletedEventHandler(object sender, CheckTransmisionCompletedEventArgs e);
}
