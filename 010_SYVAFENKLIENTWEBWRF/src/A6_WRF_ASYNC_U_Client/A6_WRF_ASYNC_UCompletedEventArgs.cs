namespace SYVAFEN.KLIENT.WEBWRF.A6_WRF_ASYNC_U_Client
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;

    /// <summary>Result of an A6_WRF_ASYNC_U call: the answer's bytes.</summary>
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class A6_WRF_ASYNC_UCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal A6_WRF_ASYNC_UCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public byte[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (byte[])this.results[0];
            }
        }
    }
}
