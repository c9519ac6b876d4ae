// Proxy del servicio web de exportación, al estilo del que genera "Agregar referencia web" (wsdl.exe).
// Cada operación recibe el JSON que arma la app; la dirección sale de ConfiguracionServicios.
namespace consumo_masivo_2019.ExportService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IExportService", Namespace="http://tempuri.org/")]
    public partial class ExportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback PutExportacionMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutExportacionImagenesMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutExportacionRendicionGastosMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutExportacionImagenRendicionGastosMobileOperationCompleted;
        
        /// <remarks/>
        public ExportService() {
            this.Url = global::consumo_masivo_2019.ImportService.ConfiguracionServicios.UrlExportacion;
        }
        
        /// <remarks/>
        public event PutExportacionMobileCompletedEventHandler PutExportacionMobileCompleted;
        
        /// <remarks/>
        public event PutExportacionImagenesMobileCompletedEventHandler PutExportacionImagenesMobileCompleted;
        
        /// <remarks/>
        public event PutExportacionRendicionGastosMobileCompletedEventHandler PutExportacionRendicionGastosMobileCompleted;
        
        /// <remarks/>
        public event PutExportacionImagenRendicionGastosMobileCompletedEventHandler PutExportacionImagenRendicionGastosMobileCompleted;
        

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IExportService/PutExportacionMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PutExportacionMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string json) {
            object[] results = this.Invoke("PutExportacionMobile", new object[] {
                        json});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PutExportacionMobileAsync(string json) {
            this.PutExportacionMobileAsync(json, null);
        }
        
        /// <remarks/>
        public void PutExportacionMobileAsync(string json, object userState) {
            if ((this.PutExportacionMobileOperationCompleted == null)) {
                this.PutExportacionMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutExportacionMobileOperationCompleted);
            }
            this.InvokeAsync("PutExportacionMobile", new object[] {
                        json}, this.PutExportacionMobileOperationCompleted, userState);
        }
        
        private void OnPutExportacionMobileOperationCompleted(object arg) {
            if ((this.PutExportacionMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutExportacionMobileCompleted(this, new PutExportacionMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IExportService/PutExportacionImagenesMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PutExportacionImagenesMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string json) {
            object[] results = this.Invoke("PutExportacionImagenesMobile", new object[] {
                        json});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PutExportacionImagenesMobileAsync(string json) {
            this.PutExportacionImagenesMobileAsync(json, null);
        }
        
        /// <remarks/>
        public void PutExportacionImagenesMobileAsync(string json, object userState) {
            if ((this.PutExportacionImagenesMobileOperationCompleted == null)) {
                this.PutExportacionImagenesMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutExportacionImagenesMobileOperationCompleted);
            }
            this.InvokeAsync("PutExportacionImagenesMobile", new object[] {
                        json}, this.PutExportacionImagenesMobileOperationCompleted, userState);
        }
        
        private void OnPutExportacionImagenesMobileOperationCompleted(object arg) {
            if ((this.PutExportacionImagenesMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutExportacionImagenesMobileCompleted(this, new PutExportacionImagenesMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IExportService/PutExportacionRendicionGastosMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PutExportacionRendicionGastosMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string json) {
            object[] results = this.Invoke("PutExportacionRendicionGastosMobile", new object[] {
                        json});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PutExportacionRendicionGastosMobileAsync(string json) {
            this.PutExportacionRendicionGastosMobileAsync(json, null);
        }
        
        /// <remarks/>
        public void PutExportacionRendicionGastosMobileAsync(string json, object userState) {
            if ((this.PutExportacionRendicionGastosMobileOperationCompleted == null)) {
                this.PutExportacionRendicionGastosMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutExportacionRendicionGastosMobileOperationCompleted);
            }
            this.InvokeAsync("PutExportacionRendicionGastosMobile", new object[] {
                        json}, this.PutExportacionRendicionGastosMobileOperationCompleted, userState);
        }
        
        private void OnPutExportacionRendicionGastosMobileOperationCompleted(object arg) {
            if ((this.PutExportacionRendicionGastosMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutExportacionRendicionGastosMobileCompleted(this, new PutExportacionRendicionGastosMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IExportService/PutExportacionImagenRendicionGastosMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PutExportacionImagenRendicionGastosMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string json) {
            object[] results = this.Invoke("PutExportacionImagenRendicionGastosMobile", new object[] {
                        json});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PutExportacionImagenRendicionGastosMobileAsync(string json) {
            this.PutExportacionImagenRendicionGastosMobileAsync(json, null);
        }
        
        /// <remarks/>
        public void PutExportacionImagenRendicionGastosMobileAsync(string json, object userState) {
            if ((this.PutExportacionImagenRendicionGastosMobileOperationCompleted == null)) {
                this.PutExportacionImagenRendicionGastosMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutExportacionImagenRendicionGastosMobileOperationCompleted);
            }
            this.InvokeAsync("PutExportacionImagenRendicionGastosMobile", new object[] {
                        json}, this.PutExportacionImagenRendicionGastosMobileOperationCompleted, userState);
        }
        
        private void OnPutExportacionImagenRendicionGastosMobileOperationCompleted(object arg) {
            if ((this.PutExportacionImagenRendicionGastosMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutExportacionImagenRendicionGastosMobileCompleted(this, new PutExportacionImagenRendicionGastosMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeleteCodigoCampañaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteCodigoCampañaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnviarEncuestaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnviarEncuestaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetImagenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetImagenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertMovimientosTempCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertMovimientosTempCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PutExportacionImagenRendicionGastosMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PutExportacionImagenRendicionGastosMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PutExportacionImagenesMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PutExportacionImagenesMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PutExportacionMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PutExportacionMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PutExportacionRendicionGastosMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PutExportacionRendicionGastosMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateCronogramaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateCronogramaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
}
