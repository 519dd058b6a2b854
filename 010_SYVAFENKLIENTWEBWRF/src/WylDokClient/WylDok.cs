// SOAP client of the WylDok service (029/034 contract SYVAFEN.WRF.INTERFEJSY.IWylDok, served over basic
// HTTP with the XML serializer): the documents' DataSet as XML bytes, plain or GZip, in and out.
namespace SYVAFEN.KLIENT.WEBWRF.WylDokClient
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
    [WebServiceBinding(Name = "BasicHttpBinding_IWylDok", Namespace = "http://tempuri.org/")]
    public partial class WylDok : SoapHttpClientProtocol
    {
        private SendOrPostCallback WylDokByteOperationCompleted;
        private SendOrPostCallback WylDokByteGZipOperationCompleted;

        public WylDok()
        {
            this.Url = SYVAFEN.USTAWIENIA.Ustawienia.UrlWylDok;
        }

        public event WylDokByteCompletedEventHandler WylDokByteCompleted;
        public event WylDokByteGZipCompletedEventHandler WylDokByteGZipCompleted;

        [SoapDocumentMethod("http://tempuri.org/IWylDok/WylDokByte", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
        public byte[] WylDokByte([System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] iDataSet)
        {
            object[] results = this.Invoke("WylDokByte", new object[] { iDataSet });
            return (byte[])results[0];
        }

        public void WylDokByteAsync(byte[] iDataSet, object userState = null)
        {
            if (this.WylDokByteOperationCompleted == null)
                this.WylDokByteOperationCompleted = new SendOrPostCallback(this.OnWylDokByteOperationCompleted);
            this.InvokeAsync("WylDokByte", new object[] { iDataSet }, this.WylDokByteOperationCompleted, userState);
        }

        private void OnWylDokByteOperationCompleted(object arg)
        {
            if (this.WylDokByteCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.WylDokByteCompleted(this, new WylDokByteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://tempuri.org/IWylDok/WylDokByteGZip", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
        public byte[] WylDokByteGZip([System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] iDataSetGzip)
        {
            object[] results = this.Invoke("WylDokByteGZip", new object[] { iDataSetGzip });
            return (byte[])results[0];
        }

        public void WylDokByteGZipAsync(byte[] iDataSetGzip, object userState = null)
        {
            if (this.WylDokByteGZipOperationCompleted == null)
                this.WylDokByteGZipOperationCompleted = new SendOrPostCallback(this.OnWylDokByteGZipOperationCompleted);
            this.InvokeAsync("WylDokByteGZip", new object[] { iDataSetGzip }, this.WylDokByteGZipOperationCompleted, userState);
        }

        private void OnWylDokByteGZipOperationCompleted(object arg)
        {
            if (this.WylDokByteGZipCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.WylDokByteGZipCompleted(this, new WylDokByteGZipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class WylDokByteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal WylDokByteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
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
    public partial class WylDokByteGZipCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal WylDokByteGZipCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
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
