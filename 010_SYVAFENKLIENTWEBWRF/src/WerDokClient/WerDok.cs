// SOAP client of the WerDok service (029/034 contract SYVAFEN.WRF.INTERFEJSY.IWerDok, served over basic
// HTTP with the XML serializer): the documents' DataSet as XML bytes, plain or GZip, in and out.
namespace SYVAFEN.KLIENT.WEBWRF.WerDokClient
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "BasicHttpBinding_IWerDok", Namespace = "http://tempuri.org/")]
    public partial class WerDok : SoapHttpClientProtocol
    {
        private SendOrPostCallback WerDokByteOperationCompleted;
        private SendOrPostCallback WerDokByteGZipOperationCompleted;

        public WerDok()
        {
            this.Url = SYVAFEN.USTAWIENIA.Ustawienia.UrlWerDok;
        }

        public event WerDokByteCompletedEventHandler WerDokByteCompleted;
        public event WerDokByteGZipCompletedEventHandler WerDokByteGZipCompleted;

        [SoapDocumentMethod("http://tempuri.org/IWerDok/WerDokByte", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
        public byte[] WerDokByte([System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] iDataSet)
        {
            object[] results = this.Invoke("WerDokByte", new object[] { iDataSet });
            return (byte[])results[0];
        }

        public void WerDokByteAsync(byte[] iDataSet, object userState = null)
        {
            if (this.WerDokByteOperationCompleted == null)
                this.WerDokByteOperationCompleted = new SendOrPostCallback(this.OnWerDokByteOperationCompleted);
            this.InvokeAsync("WerDokByte", new object[] { iDataSet }, this.WerDokByteOperationCompleted, userState);
        }

        private void OnWerDokByteOperationCompleted(object arg)
        {
            if (this.WerDokByteCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.WerDokByteCompleted(this, new WerDokByteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://tempuri.org/IWerDok/WerDokByteGZip", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
        public byte[] WerDokByteGZip([System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] iDataSetGzip)
        {
            object[] results = this.Invoke("WerDokByteGZip", new object[] { iDataSetGzip });
            return (byte[])results[0];
        }

        public void WerDokByteGZipAsync(byte[] iDataSetGzip, object userState = null)
        {
            if (this.WerDokByteGZipOperationCompleted == null)
                this.WerDokByteGZipOperationCompleted = new SendOrPostCallback(this.OnWerDokByteGZipOperationCompleted);
            this.InvokeAsync("WerDokByteGZip", new object[] { iDataSetGzip }, this.WerDokByteGZipOperationCompleted, userState);
        }

        private void OnWerDokByteGZipOperationCompleted(object arg)
        {
            if (this.WerDokByteGZipCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.WerDokByteGZipCompleted(this, new WerDokByteGZipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class WerDokByteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal WerDokByteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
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

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class WerDokByteGZipCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal WerDokByteGZipCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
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
