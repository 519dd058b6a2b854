namespace NUSZKlient_COM.PUBWEB_Ref {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Microsoft.Web.Services3;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NawsUslugiSoap", Namespace="www.dramero.pl/uszczelka")]
    public class PUBWEB : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        private System.Threading.SendOrPostCallback CheckTransmisionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SprawdzAktualnoscDanychOperationCompleted;
        
        private System.Threading.SendOrPostCallback DajFormularzDostepuOperationCompleted;
        
        private System.Threading.SendOrPostCallback DajStatusDokumentowOperationCompleted;
        
        private System.Threading.SendOrPostCallback WeryfikacjaRejPESELOperationCompleted;
        
        private System.Threading.SendOrPostCallback DajMetrykeDanychOperationCompleted;
        
        private System.Threading.SendOrPostCallback DajPaczkeOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public PUBWEB() {
            this.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            this.Url = global::NUSZKlient_COM.Properties.Settings.Default.NUSZKlient_COM_PUBWEB_Ref_PUBWEB;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event CheckTransmisionCompletedEventHandler CheckTransmisionCompleted;
        
        /// <remarks/>
        public event SprawdzAktualnoscDanychCompletedEventHandler SprawdzAktualnoscDanychCompleted;
        
        /// <remarks/>
        public event DajFormularzDostepuCompletedEventHandler DajFormularzDostepuCompleted;
        
        /// <remarks/>
        public event DajStatusDokumentowCompletedEventHandler DajStatusDokumentowCompleted;
        
        /// <remarks/>
        public event WeryfikacjaRejPESELCompletedEventHandler WeryfikacjaRejPESELCompleted;
        
        /// <remarks/>
        public event DajMetrykeDanychCompletedEventHandler DajMetrykeDanychCompleted;
        
        /// <remarks/>
        public event DajPaczkeCompletedEventHandler DajPaczkeCompleted;
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("www.dramero.pl/uszczelka/CheckTransmision", RequestNamespace="www.dramero.pl/uszczelka", ResponseNamespace="www.dramero.pl/uszczelka", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckTransmision([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] DataIn, uint DataInLength, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] DataOut, ref uint DataOutLength) {
            object[] results = this.Invoke("CheckTransmision", new object[] {
                        DataIn,
                        DataInLength,
                        DataOut,
                        DataOutLength});
            DataOut = ((byte[])(results[0]));
            DataOutLength = ((uint)(results[1]));
        }
        
        /// <remarks/>
        public void CheckTransmisionAsync(byte[] DataIn, uint DataInLength, byte[] DataOut, uint DataOutLength) {
            this.CheckTransmisionAsync(DataIn, DataInLength, DataOut, DataOutLength, null);
        }
        
        /// <remarks/>
        public void CheckTransmisionAsync(byte[] DataIn, uint DataInLength, byte[] DataOut, uint DataOutLength, object userState) {
            if ((this.CheckTransmisionOperationCompleted == null)) {
                this.CheckTransmisionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckTransmisionOperationCompleted);
            }
            this.InvokeAsync("CheckTransmision", new object[] {
                        DataIn,
                        DataInLength,
                        DataOut,
                        DataOutLength}, this.CheckTransmisionOperationCompleted, userState);
        }
        
        private void OnCheckTransmisionOperationCompleted(object arg) {
            if ((this.CheckTransmisionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckTransmisionCompleted(this, new CheckTransmisionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("www.dramero.pl/uszczelka/SprawdzAktualnoscDanych", RequestNamespace="www.dramero.pl/uszczelka", ResponseNamespace="www.dramero.pl/uszczelka", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SprawdzAktualnoscDanych(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string IdentyfikatorSesji, string NIP, string REGON, string PESEL, string NazwaSkrocona, string Nazwisko, string Imie, string SeriaiNumerDokumentu, string IdentyfikatorWewDRAMERO, string ZnacznikCzasu, short ZakresWektora, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] Ubezpieczeni[] WektorUbezpieczonych, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] Komplety[] WektorKompletow) {
            object[] results = this.Invoke("SprawdzAktualnoscDanych", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        IdentyfikatorSesji,
                        NIP,
                        REGON,
                        PESEL,
                        NazwaSkrocona,
                        Nazwisko,
                        Imie,
                        SeriaiNumerDokumentu,
                        IdentyfikatorWewDRAMERO,
                        ZnacznikCzasu,
                        ZakresWektora,
                        WektorUbezpieczonych,
                        WektorKompletow});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SprawdzAktualnoscDanychAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string IdentyfikatorSesji, string NIP, string REGON, string PESEL, string NazwaSkrocona, string Nazwisko, string Imie, string SeriaiNumerDokumentu, string IdentyfikatorWewDRAMERO, string ZnacznikCzasu, short ZakresWektora, Ubezpieczeni[] WektorUbezpieczonych, Komplety[] WektorKompletow) {
            this.SprawdzAktualnoscDanychAsync(NazwaProducenta, NazwaOprogramowania, WersjaOprogramowania, IdentyfikatorSesji, NIP, REGON, PESEL, NazwaSkrocona, Nazwisko, Imie, SeriaiNumerDokumentu, IdentyfikatorWewDRAMERO, ZnacznikCzasu, ZakresWektora, WektorUbezpieczonych, WektorKompletow, null);
        }
        
        /// <remarks/>
        public void SprawdzAktualnoscDanychAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string IdentyfikatorSesji, string NIP, string REGON, string PESEL, string NazwaSkrocona, string Nazwisko, string Imie, string SeriaiNumerDokumentu, string IdentyfikatorWewDRAMERO, string ZnacznikCzasu, short ZakresWektora, Ubezpieczeni[] WektorUbezpieczonych, Komplety[] WektorKompletow, object userState) {
            if ((this.SprawdzAktualnoscDanychOperationCompleted == null)) {
                this.SprawdzAktualnoscDanychOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSprawdzAktualnoscDanychOperationCompleted);
            }
            this.InvokeAsync("SprawdzAktualnoscDanych", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        IdentyfikatorSesji,
                        NIP,
                        REGON,
                        PESEL,
                        NazwaSkrocona,
                        Nazwisko,
                        Imie,
                        SeriaiNumerDokumentu,
                        IdentyfikatorWewDRAMERO,
                        ZnacznikCzasu,
                        ZakresWektora,
                        WektorUbezpieczonych,
                        WektorKompletow}, this.SprawdzAktualnoscDanychOperationCompleted, userState);
        }
        
        private void OnSprawdzAktualnoscDanychOperationCompleted(object arg) {
            if ((this.SprawdzAktualnoscDanychCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SprawdzAktualnoscDanychCompleted(this, new SprawdzAktualnoscDanychCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("www.dramero.pl/uszczelka/DajFormularzDostepu", RequestNamespace="www.dramero.pl/uszczelka", ResponseNamespace="www.dramero.pl/uszczelka", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DajFormularzDostepu(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string IdentyfikatorSesji, string NIP, string REGON, string PESEL, string NazwaSkrocona, string Nazwisko, string Imie, string SeriaINumerDokumentu, string IdentyfikatorWewDRAMERO, string StempelPlatnika, short ZakresWektora, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] Ubezpieczeni[] WektorUbezpieczonych, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] Komplety[] WektorKompletow, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] Formularz) {
            object[] results = this.Invoke("DajFormularzDostepu", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        IdentyfikatorSesji,
                        NIP,
                        REGON,
                        PESEL,
                        NazwaSkrocona,
                        Nazwisko,
                        Imie,
                        SeriaINumerDokumentu,
                        IdentyfikatorWewDRAMERO,
                        StempelPlatnika,
                        ZakresWektora,
                        WektorUbezpieczonych,
                        WektorKompletow,
                        Formularz});
            Formularz = ((byte[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DajFormularzDostepuAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string IdentyfikatorSesji, string NIP, string REGON, string PESEL, string NazwaSkrocona, string Nazwisko, string Imie, string SeriaINumerDokumentu, string IdentyfikatorWewDRAMERO, string StempelPlatnika, short ZakresWektora, Ubezpieczeni[] WektorUbezpieczonych, Komplety[] WektorKompletow, byte[] Formularz) {
            this.DajFormularzDostepuAsync(NazwaProducenta, NazwaOprogramowania, WersjaOprogramowania, IdentyfikatorSesji, NIP, REGON, PESEL, NazwaSkrocona, Nazwisko, Imie, SeriaINumerDokumentu, IdentyfikatorWewDRAMERO, StempelPlatnika, ZakresWektora, WektorUbezpieczonych, WektorKompletow, Formularz, null);
        }
        
        /// <remarks/>
        public void DajFormularzDostepuAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string IdentyfikatorSesji, string NIP, string REGON, string PESEL, string NazwaSkrocona, string Nazwisko, string Imie, string SeriaINumerDokumentu, string IdentyfikatorWewDRAMERO, string StempelPlatnika, short ZakresWektora, Ubezpieczeni[] WektorUbezpieczonych, Komplety[] WektorKompletow, byte[] Formularz, object userState) {
            if ((this.DajFormularzDostepuOperationCompleted == null)) {
                this.DajFormularzDostepuOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDajFormularzDostepuOperationCompleted);
            }
            this.InvokeAsync("DajFormularzDostepu", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        IdentyfikatorSesji,
                        NIP,
                        REGON,
                        PESEL,
                        NazwaSkrocona,
                        Nazwisko,
                        Imie,
                        SeriaINumerDokumentu,
                        IdentyfikatorWewDRAMERO,
                        StempelPlatnika,
                        ZakresWektora,
                        WektorUbezpieczonych,
                        WektorKompletow,
                        Formularz}, this.DajFormularzDostepuOperationCompleted, userState);
        }
        
        private void OnDajFormularzDostepuOperationCompleted(object arg) {
            if ((this.DajFormularzDostepuCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DajFormularzDostepuCompleted(this, new DajFormularzDostepuCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("www.dramero.pl/uszczelka/DajStatusDokumetow", RequestNamespace="www.dramero.pl/uszczelka", ResponseNamespace="www.dramero.pl/uszczelka", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DajStatusDokumentow(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string IdentyfikatorSesji, string[] IdentyfikatorPrzesylki, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] StatusyDokumentow) {
            object[] results = this.Invoke("DajStatusDokumentow", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        IdentyfikatorSesji,
                        IdentyfikatorPrzesylki,
                        StatusyDokumentow});
            StatusyDokumentow = ((byte[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DajStatusDokumentowAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string IdentyfikatorSesji, string[] IdentyfikatorPrzesylki, byte[] StatusyDokumentow) {
            this.DajStatusDokumentowAsync(NazwaProducenta, NazwaOprogramowania, WersjaOprogramowania, IdentyfikatorSesji, IdentyfikatorPrzesylki, StatusyDokumentow, null);
        }
        
        /// <remarks/>
        public void DajStatusDokumentowAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string IdentyfikatorSesji, string[] IdentyfikatorPrzesylki, byte[] StatusyDokumentow, object userState) {
            if ((this.DajStatusDokumentowOperationCompleted == null)) {
                this.DajStatusDokumentowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDajStatusDokumentowOperationCompleted);
            }
            this.InvokeAsync("DajStatusDokumentow", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        IdentyfikatorSesji,
                        IdentyfikatorPrzesylki,
                        StatusyDokumentow}, this.DajStatusDokumentowOperationCompleted, userState);
        }
        
        private void OnDajStatusDokumentowOperationCompleted(object arg) {
            if ((this.DajStatusDokumentowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DajStatusDokumentowCompleted(this, new DajStatusDokumentowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("www.dramero.pl/uszczelka/WeryfikacjaRejPESEL", RequestNamespace="www.dramero.pl/uszczelka", ResponseNamespace="www.dramero.pl/uszczelka", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int WeryfikacjaRejPESEL(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] KolekcjaPESEL[] WektorKolekcjiPesel, ref long[] StatusyPESEL) {
            object[] results = this.Invoke("WeryfikacjaRejPESEL", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        WektorKolekcjiPesel,
                        StatusyPESEL});
            StatusyPESEL = ((long[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void WeryfikacjaRejPESELAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, KolekcjaPESEL[] WektorKolekcjiPesel, long[] StatusyPESEL) {
            this.WeryfikacjaRejPESELAsync(NazwaProducenta, NazwaOprogramowania, WersjaOprogramowania, WektorKolekcjiPesel, StatusyPESEL, null);
        }
        
        /// <remarks/>
        public void WeryfikacjaRejPESELAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, KolekcjaPESEL[] WektorKolekcjiPesel, long[] StatusyPESEL, object userState) {
            if ((this.WeryfikacjaRejPESELOperationCompleted == null)) {
                this.WeryfikacjaRejPESELOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWeryfikacjaRejPESELOperationCompleted);
            }
            this.InvokeAsync("WeryfikacjaRejPESEL", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        WektorKolekcjiPesel,
                        StatusyPESEL}, this.WeryfikacjaRejPESELOperationCompleted, userState);
        }
        
        private void OnWeryfikacjaRejPESELOperationCompleted(object arg) {
            if ((this.WeryfikacjaRejPESELCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WeryfikacjaRejPESELCompleted(this, new WeryfikacjaRejPESELCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("www.dramero.pl/uszczelka/DajMetrykeDanych", RequestNamespace="www.dramero.pl/uszczelka", ResponseNamespace="www.dramero.pl/uszczelka", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DajMetrykeDanych(string IdentyfikatorSesji, string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Oswiadczenie, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] MetrykaDanych) {
            object[] results = this.Invoke("DajMetrykeDanych", new object[] {
                        IdentyfikatorSesji,
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        Oswiadczenie,
                        MetrykaDanych});
            MetrykaDanych = ((byte[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DajMetrykeDanychAsync(string IdentyfikatorSesji, string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, byte[] Oswiadczenie, byte[] MetrykaDanych) {
            this.DajMetrykeDanychAsync(IdentyfikatorSesji, NazwaProducenta, NazwaOprogramowania, WersjaOprogramowania, Oswiadczenie, MetrykaDanych, null);
        }
        
        /// <remarks/>
        public void DajMetrykeDanychAsync(string IdentyfikatorSesji, string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, byte[] Oswiadczenie, byte[] MetrykaDanych, object userState) {
            if ((this.DajMetrykeDanychOperationCompleted == null)) {
                this.DajMetrykeDanychOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDajMetrykeDanychOperationCompleted);
            }
            this.InvokeAsync("DajMetrykeDanych", new object[] {
                        IdentyfikatorSesji,
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        Oswiadczenie,
                        MetrykaDanych}, this.DajMetrykeDanychOperationCompleted, userState);
        }
        
        private void OnDajMetrykeDanychOperationCompleted(object arg) {
            if ((this.DajMetrykeDanychCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DajMetrykeDanychCompleted(this, new DajMetrykeDanychCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("www.dramero.pl/uszczelka/DajPaczke", RequestNamespace="www.dramero.pl/uszczelka", ResponseNamespace="www.dramero.pl/uszczelka", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DajPaczke(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Oswiadczenie, string IdentyfikatorPaczki, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] PaczkaDanych) {
            object[] results = this.Invoke("DajPaczke", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        Oswiadczenie,
                        IdentyfikatorPaczki,
                        PaczkaDanych});
            PaczkaDanych = ((byte[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DajPaczkeAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, byte[] Oswiadczenie, string IdentyfikatorPaczki, byte[] PaczkaDanych) {
            this.DajPaczkeAsync(NazwaProducenta, NazwaOprogramowania, WersjaOprogramowania, Oswiadczenie, IdentyfikatorPaczki, PaczkaDanych, null);
        }
        
        /// <remarks/>
        public void DajPaczkeAsync(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, byte[] Oswiadczenie, string IdentyfikatorPaczki, byte[] PaczkaDanych, object userState) {
            if ((this.DajPaczkeOperationCompleted == null)) {
                this.DajPaczkeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDajPaczkeOperationCompleted);
            }
            this.InvokeAsync("DajPaczke", new object[] {
                        NazwaProducenta,
                        NazwaOprogramowania,
                        WersjaOprogramowania,
                        Oswiadczenie,
                        IdentyfikatorPaczki,
                        PaczkaDanych}, this.DajPaczkeOperationCompleted, userState);
        }
        
        private void OnDajPaczkeOperationCompleted(object arg) {
            if ((this.DajPaczkeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DajPaczkeCompleted(this, new DajPaczkeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SprawdzAktualnoscDanychCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal SprawdzAktualnoscDanychCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DajFormularzDostepuCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal DajFormularzDostepuCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public byte[] Formularz {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DajStatusDokumentowCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal DajStatusDokumentowCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public byte[] StatusyDokumentow {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class WeryfikacjaRejPESELCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal WeryfikacjaRejPESELCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public long[] StatusyPESEL {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long[])(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DajMetrykeDanychCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal DajMetrykeDanychCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public byte[] MetrykaDanych {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DajPaczkeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal DajPaczkeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public byte[] PaczkaDanych {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
    }
    
    /// <remarks>The data classes' fields were lost with the end of this file; no caller reads any.</remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="www.dramero.pl/uszczelka")]
    public partial class Ubezpieczeni {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="www.dramero.pl/uszczelka")]
    public partial class Komplety {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="www.dramero.pl/uszczelka")]
    public partial class KolekcjaPESEL {
        
        /// <remarks>The insured person's data that RUPESELKlient (002) sends for confirmation.</remarks>
        public string PESEL;
        
        /// <remarks/>
        public string Nazwisko;
        
        /// <remarks/>
        public string Imie;
    }
}
