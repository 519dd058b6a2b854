namespace NUpdater_COM.FENLAZARef {
    
    
    /// <summary>
    /// SOAP proxy of the FENLAZA service (the generated file was not kept; written from its
    /// callers and delegates). The address is set by the caller (NUpdater.UstawParametryPolaczenia).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FENLAZA", Namespace="http://tempuri.org/")]
    public class FENLAZA : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IFENLAZA/CheckTransmision", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckTransmision([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] DataIn, uint DataInLength, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] DataOut, out uint DataOutLength) {
            object[] results = this.Invoke("CheckTransmision", new object[] {
                        DataIn,
                        DataInLength});
            DataOut = ((byte[])(results[0]));
            DataOutLength = ((uint)(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IFENLAZA/DajMetryke", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DajMetryke(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string WersjaSystemu, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] Metryka) {
            object[] results = this.Invoke("DajMetryke", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        WersjaSystemu});
            Metryka = ((byte[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckTransmisionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CheckTransmisionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] DataOut {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
        
        /// <remarks/>
        public uint DataOutLength {
            get {
                this.RaiseExceptionIfNecessary();
                return ((uint)(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DajMetrykeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DajMetrykeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Metryka {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
}
