// Proxy del servicio web de importación, al estilo del que genera "Agregar referencia web" (wsdl.exe).
// La dirección sale de ConfiguracionServicios (variable de entorno CONSUMO_WS_URL).
namespace consumo_masivo_2019.ImportService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <summary>
    /// Dirección de los dos servicios web. Es el único lugar que la lee: la variable de entorno
    /// CONSUMO_WS_URL da la dirección base (por ejemplo http://127.0.0.1:8085/); sin ella se usa
    /// la de esta máquina. Cada proxy le agrega el nombre de su servicio.
    /// </summary>
    public static class ConfiguracionServicios {
        
        public const string VariableDireccion = "CONSUMO_WS_URL";
        
        public const string DireccionPorDefecto = "http://127.0.0.1:8085/";
        
        public static string DireccionBase {
            get {
                string valor = System.Environment.GetEnvironmentVariable(VariableDireccion);
                if (string.IsNullOrWhiteSpace(valor)) {
                    valor = DireccionPorDefecto;
                }
                valor = valor.Trim();
                return valor.EndsWith("/") ? valor : valor + "/";
            }
        }
        
        public static string UrlImportacion {
            get {
                return DireccionBase + "ImportService.svc";
            }
        }
        
        public static string UrlExportacion {
            get {
                return DireccionBase + "ExportService.svc";
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IImportService", Namespace="http://tempuri.org/")]
    public partial class ImportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetMascarasByUsuarioOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetImportacionMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetImportacionMobileMovimientosOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMovimientosMobile2RelevamientoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetImportacionMobileBitacoraOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetImportacionMobileCategoriasOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetControlStock2RelevaAutomaticoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInformeRelevamientoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetDivision2RelevamientoOperationCompleted;
        
        /// <remarks/>
        public ImportService() {
            this.Url = global::consumo_masivo_2019.ImportService.ConfiguracionServicios.UrlImportacion;
        }
        
        /// <remarks/>
        public event GetMascarasByUsuarioCompletedEventHandler GetMascarasByUsuarioCompleted;
        
        /// <remarks/>
        public event GetImportacionMobileCompletedEventHandler GetImportacionMobileCompleted;
        
        /// <remarks/>
        public event GetImportacionMobileMovimientosCompletedEventHandler GetImportacionMobileMovimientosCompleted;
        
        /// <remarks/>
        public event GetMovimientosMobile2RelevamientoCompletedEventHandler GetMovimientosMobile2RelevamientoCompleted;
        
        /// <remarks/>
        public event GetImportacionMobileBitacoraCompletedEventHandler GetImportacionMobileBitacoraCompleted;
        
        /// <remarks/>
        public event GetImportacionMobileCategoriasCompletedEventHandler GetImportacionMobileCategoriasCompleted;
        
        /// <remarks/>
        public event GetControlStock2RelevaAutomaticoCompletedEventHandler GetControlStock2RelevaAutomaticoCompleted;
        
        /// <remarks/>
        public event GetInformeRelevamientoCompletedEventHandler GetInformeRelevamientoCompleted;
        
        /// <remarks/>
        public event SetDivision2RelevamientoCompletedEventHandler SetDivision2RelevamientoCompleted;
        

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetMascarasByUsuario", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public MascaraMobile GetMascarasByUsuario([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string imei) {
            object[] results = this.Invoke("GetMascarasByUsuario", new object[] {
                        imei});
            return ((MascaraMobile)(results[0]));
        }
        
        /// <remarks/>
        public void GetMascarasByUsuarioAsync(string imei) {
            this.GetMascarasByUsuarioAsync(imei, null);
        }
        
        /// <remarks/>
        public void GetMascarasByUsuarioAsync(string imei, object userState) {
            if ((this.GetMascarasByUsuarioOperationCompleted == null)) {
                this.GetMascarasByUsuarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMascarasByUsuarioOperationCompleted);
            }
            this.InvokeAsync("GetMascarasByUsuario", new object[] {
                        imei}, this.GetMascarasByUsuarioOperationCompleted, userState);
        }
        
        private void OnGetMascarasByUsuarioOperationCompleted(object arg) {
            if ((this.GetMascarasByUsuarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMascarasByUsuarioCompleted(this, new GetMascarasByUsuarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetImportacionMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ListaMobileImportacion GetImportacionMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usuario, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string tipo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string imei) {
            object[] results = this.Invoke("GetImportacionMobile", new object[] {
                        usuario, password, tipo, imei});
            return ((ListaMobileImportacion)(results[0]));
        }
        
        /// <remarks/>
        public void GetImportacionMobileAsync(string usuario, string password, string tipo, string imei) {
            this.GetImportacionMobileAsync(usuario, password, tipo, imei, null);
        }
        
        /// <remarks/>
        public void GetImportacionMobileAsync(string usuario, string password, string tipo, string imei, object userState) {
            if ((this.GetImportacionMobileOperationCompleted == null)) {
                this.GetImportacionMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportacionMobileOperationCompleted);
            }
            this.InvokeAsync("GetImportacionMobile", new object[] {
                        usuario, password, tipo, imei}, this.GetImportacionMobileOperationCompleted, userState);
        }
        
        private void OnGetImportacionMobileOperationCompleted(object arg) {
            if ((this.GetImportacionMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportacionMobileCompleted(this, new GetImportacionMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetImportacionMobileMovimientos", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ListaMobileImportacionMovimientos GetImportacionMobileMovimientos([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idUsuario, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idPais) {
            object[] results = this.Invoke("GetImportacionMobileMovimientos", new object[] {
                        idUsuario, muestra, idPais});
            return ((ListaMobileImportacionMovimientos)(results[0]));
        }
        
        /// <remarks/>
        public void GetImportacionMobileMovimientosAsync(string idUsuario, string muestra, string idPais) {
            this.GetImportacionMobileMovimientosAsync(idUsuario, muestra, idPais, null);
        }
        
        /// <remarks/>
        public void GetImportacionMobileMovimientosAsync(string idUsuario, string muestra, string idPais, object userState) {
            if ((this.GetImportacionMobileMovimientosOperationCompleted == null)) {
                this.GetImportacionMobileMovimientosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportacionMobileMovimientosOperationCompleted);
            }
            this.InvokeAsync("GetImportacionMobileMovimientos", new object[] {
                        idUsuario, muestra, idPais}, this.GetImportacionMobileMovimientosOperationCompleted, userState);
        }
        
        private void OnGetImportacionMobileMovimientosOperationCompleted(object arg) {
            if ((this.GetImportacionMobileMovimientosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportacionMobileMovimientosCompleted(this, new GetImportacionMobileMovimientosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetMovimientosMobile2Relevamiento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ListaMobileImportacionMovimientos GetMovimientosMobile2Relevamiento([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idUsuario, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idPais) {
            object[] results = this.Invoke("GetMovimientosMobile2Relevamiento", new object[] {
                        idUsuario, muestra, idPais});
            return ((ListaMobileImportacionMovimientos)(results[0]));
        }
        
        /// <remarks/>
        public void GetMovimientosMobile2RelevamientoAsync(string idUsuario, string muestra, string idPais) {
            this.GetMovimientosMobile2RelevamientoAsync(idUsuario, muestra, idPais, null);
        }
        
        /// <remarks/>
        public void GetMovimientosMobile2RelevamientoAsync(string idUsuario, string muestra, string idPais, object userState) {
            if ((this.GetMovimientosMobile2RelevamientoOperationCompleted == null)) {
                this.GetMovimientosMobile2RelevamientoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMovimientosMobile2RelevamientoOperationCompleted);
            }
            this.InvokeAsync("GetMovimientosMobile2Relevamiento", new object[] {
                        idUsuario, muestra, idPais}, this.GetMovimientosMobile2RelevamientoOperationCompleted, userState);
        }
        
        private void OnGetMovimientosMobile2RelevamientoOperationCompleted(object arg) {
            if ((this.GetMovimientosMobile2RelevamientoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMovimientosMobile2RelevamientoCompleted(this, new GetMovimientosMobile2RelevamientoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetImportacionMobileBitacora", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ListaMobileImportacionBitacora GetImportacionMobileBitacora([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string campania, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idPais) {
            object[] results = this.Invoke("GetImportacionMobileBitacora", new object[] {
                        campania, idPais});
            return ((ListaMobileImportacionBitacora)(results[0]));
        }
        
        /// <remarks/>
        public void GetImportacionMobileBitacoraAsync(string campania, string idPais) {
            this.GetImportacionMobileBitacoraAsync(campania, idPais, null);
        }
        
        /// <remarks/>
        public void GetImportacionMobileBitacoraAsync(string campania, string idPais, object userState) {
            if ((this.GetImportacionMobileBitacoraOperationCompleted == null)) {
                this.GetImportacionMobileBitacoraOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportacionMobileBitacoraOperationCompleted);
            }
            this.InvokeAsync("GetImportacionMobileBitacora", new object[] {
                        campania, idPais}, this.GetImportacionMobileBitacoraOperationCompleted, userState);
        }
        
        private void OnGetImportacionMobileBitacoraOperationCompleted(object arg) {
            if ((this.GetImportacionMobileBitacoraCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportacionMobileBitacoraCompleted(this, new GetImportacionMobileBitacoraCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetImportacionMobileCategorias", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ListaMobileImportacionCategorias GetImportacionMobileCategorias([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string campania, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idCadena, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idLocal, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idPais) {
            object[] results = this.Invoke("GetImportacionMobileCategorias", new object[] {
                        campania, idCadena, idLocal, idPais});
            return ((ListaMobileImportacionCategorias)(results[0]));
        }
        
        /// <remarks/>
        public void GetImportacionMobileCategoriasAsync(string campania, string idCadena, string idLocal, string idPais) {
            this.GetImportacionMobileCategoriasAsync(campania, idCadena, idLocal, idPais, null);
        }
        
        /// <remarks/>
        public void GetImportacionMobileCategoriasAsync(string campania, string idCadena, string idLocal, string idPais, object userState) {
            if ((this.GetImportacionMobileCategoriasOperationCompleted == null)) {
                this.GetImportacionMobileCategoriasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportacionMobileCategoriasOperationCompleted);
            }
            this.InvokeAsync("GetImportacionMobileCategorias", new object[] {
                        campania, idCadena, idLocal, idPais}, this.GetImportacionMobileCategoriasOperationCompleted, userState);
        }
        
        private void OnGetImportacionMobileCategoriasOperationCompleted(object arg) {
            if ((this.GetImportacionMobileCategoriasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportacionMobileCategoriasCompleted(this, new GetImportacionMobileCategoriasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetControlStock2RelevaAutomatico", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlStock2Relevamiento GetControlStock2RelevaAutomatico([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idUsuario, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cadena) {
            object[] results = this.Invoke("GetControlStock2RelevaAutomatico", new object[] {
                        idUsuario, muestra, cadena});
            return ((ControlStock2Relevamiento)(results[0]));
        }
        
        /// <remarks/>
        public void GetControlStock2RelevaAutomaticoAsync(string idUsuario, string muestra, string cadena) {
            this.GetControlStock2RelevaAutomaticoAsync(idUsuario, muestra, cadena, null);
        }
        
        /// <remarks/>
        public void GetControlStock2RelevaAutomaticoAsync(string idUsuario, string muestra, string cadena, object userState) {
            if ((this.GetControlStock2RelevaAutomaticoOperationCompleted == null)) {
                this.GetControlStock2RelevaAutomaticoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetControlStock2RelevaAutomaticoOperationCompleted);
            }
            this.InvokeAsync("GetControlStock2RelevaAutomatico", new object[] {
                        idUsuario, muestra, cadena}, this.GetControlStock2RelevaAutomaticoOperationCompleted, userState);
        }
        
        private void OnGetControlStock2RelevaAutomaticoOperationCompleted(object arg) {
            if ((this.GetControlStock2RelevaAutomaticoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetControlStock2RelevaAutomaticoCompleted(this, new GetControlStock2RelevaAutomaticoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetInformeRelevamiento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InformeRelevamiento GetInformeRelevamiento([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string campania) {
            object[] results = this.Invoke("GetInformeRelevamiento", new object[] {
                        muestra, campania});
            return ((InformeRelevamiento)(results[0]));
        }
        
        /// <remarks/>
        public void GetInformeRelevamientoAsync(string muestra, string campania) {
            this.GetInformeRelevamientoAsync(muestra, campania, null);
        }
        
        /// <remarks/>
        public void GetInformeRelevamientoAsync(string muestra, string campania, object userState) {
            if ((this.GetInformeRelevamientoOperationCompleted == null)) {
                this.GetInformeRelevamientoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInformeRelevamientoOperationCompleted);
            }
            this.InvokeAsync("GetInformeRelevamiento", new object[] {
                        muestra, campania}, this.GetInformeRelevamientoOperationCompleted, userState);
        }
        
        private void OnGetInformeRelevamientoOperationCompleted(object arg) {
            if ((this.GetInformeRelevamientoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInformeRelevamientoCompleted(this, new GetInformeRelevamientoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/SetDivision2Relevamiento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SetDivision2Relevamiento([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idsUsuarios, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cantidadUsuarios) {
            object[] results = this.Invoke("SetDivision2Relevamiento", new object[] {
                        idsUsuarios, muestra, cantidadUsuarios});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SetDivision2RelevamientoAsync(string idsUsuarios, string muestra, string cantidadUsuarios) {
            this.SetDivision2RelevamientoAsync(idsUsuarios, muestra, cantidadUsuarios, null);
        }
        
        /// <remarks/>
        public void SetDivision2RelevamientoAsync(string idsUsuarios, string muestra, string cantidadUsuarios, object userState) {
            if ((this.SetDivision2RelevamientoOperationCompleted == null)) {
                this.SetDivision2RelevamientoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDivision2RelevamientoOperationCompleted);
            }
            this.InvokeAsync("SetDivision2Relevamiento", new object[] {
                        idsUsuarios, muestra, cantidadUsuarios}, this.SetDivision2RelevamientoOperationCompleted, userState);
        }
        
        private void OnSetDivision2RelevamientoOperationCompleted(object arg) {
            if ((this.SetDivision2RelevamientoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetDivision2RelevamientoCompleted(this, new SetDivision2RelevamientoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <summary>Respuesta de GetMascarasByUsuario: versión vigente de la app y usuario asignado al dispositivo (iduser "0" si no tiene).</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public partial class MascaraMobile {
        
        private string versionField;
        
        private string iduserField;
        
        private string loginField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string iduser {
            get {
                return this.iduserField;
            }
            set {
                this.iduserField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
    }
    
    /// <summary>Respuesta de GetImportacionMobile: Mobile_logueado es "OK" o el texto de rechazo; el resto son los datos del usuario.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public partial class ListaMobileImportacion {
        
        private Aplicaciones[] mobile_AplicacionField;
        
        private Usuarios[] mobile_CadenaProveedorField;
        
        private CronogramaMobile[] mobile_CronogramaField;
        
        private Mob_EncuestaCabecera[] mobile_Encuesta_CabeceraField;
        
        private Mob_EncuestaDetalle[] mobile_Encuesta_DetalleField;
        
        private Mob_Estados[] mobile_EstadosField;
        
        private Mob_RelevamientoCat2[] mobile_Frente_CategoriaField;
        
        private Mob_Frente[] mobile_Frente_ProductoField;
        
        private Locales[] mobile_LocalesField;
        
        private Mob_Lote[] mobile_LotesField;
        
        private Mob_Mascaras mobile_MascaraField;
        
        private Mob_MotivosAnteriores[] mobile_MotivoAnteriorField;
        
        private MotivosCampania[] mobile_MotivosField;
        
        private Movimientos[] mobile_MovimientosField;
        
        private Mob_Observaciones[] mobile_ObservacionesField;
        
        private Mob_Paises[] mobile_PaisesField;
        
        private Mob_Funcionalidades[] mobile_ParametrizacionField;
        
        private Mob_Precio[] mobile_PrecioField;
        
        private TiendasMobile[] mobile_TiendasField;
        
        private UsuarioAplicaciones[] mobile_UsuarioAplicacionField;
        
        private Usuarios mobile_UsuariosField;
        
        private Mob_Vencimiento[] mobile_VencimientosField;
        
        private Mob_Cuasifaltante[] mobile_CuasifaltantesField;
        
        private string mobile_logueadoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Aplicaciones[] Mobile_Aplicacion {
            get {
                return this.mobile_AplicacionField;
            }
            set {
                this.mobile_AplicacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Usuarios[] Mobile_CadenaProveedor {
            get {
                return this.mobile_CadenaProveedorField;
            }
            set {
                this.mobile_CadenaProveedorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
        public CronogramaMobile[] Mobile_Cronograma {
            get {
                return this.mobile_CronogramaField;
            }
            set {
                this.mobile_CronogramaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_EncuestaCabecera[] Mobile_Encuesta_Cabecera {
            get {
                return this.mobile_Encuesta_CabeceraField;
            }
            set {
                this.mobile_Encuesta_CabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_EncuestaDetalle[] Mobile_Encuesta_Detalle {
            get {
                return this.mobile_Encuesta_DetalleField;
            }
            set {
                this.mobile_Encuesta_DetalleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Estados[] Mobile_Estados {
            get {
                return this.mobile_EstadosField;
            }
            set {
                this.mobile_EstadosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_RelevamientoCat2[] Mobile_Frente_Categoria {
            get {
                return this.mobile_Frente_CategoriaField;
            }
            set {
                this.mobile_Frente_CategoriaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Frente[] Mobile_Frente_Producto {
            get {
                return this.mobile_Frente_ProductoField;
            }
            set {
                this.mobile_Frente_ProductoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Locales[] Mobile_Locales {
            get {
                return this.mobile_LocalesField;
            }
            set {
                this.mobile_LocalesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Lote[] Mobile_Lotes {
            get {
                return this.mobile_LotesField;
            }
            set {
                this.mobile_LotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Mob_Mascaras Mobile_Mascara {
            get {
                return this.mobile_MascaraField;
            }
            set {
                this.mobile_MascaraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_MotivosAnteriores[] Mobile_MotivoAnterior {
            get {
                return this.mobile_MotivoAnteriorField;
            }
            set {
                this.mobile_MotivoAnteriorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public MotivosCampania[] Mobile_Motivos {
            get {
                return this.mobile_MotivosField;
            }
            set {
                this.mobile_MotivosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Movimientos[] Mobile_Movimientos {
            get {
                return this.mobile_MovimientosField;
            }
            set {
                this.mobile_MovimientosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Observaciones[] Mobile_Observaciones {
            get {
                return this.mobile_ObservacionesField;
            }
            set {
                this.mobile_ObservacionesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Paises[] Mobile_Paises {
            get {
                return this.mobile_PaisesField;
            }
            set {
                this.mobile_PaisesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Funcionalidades[] Mobile_Parametrizacion {
            get {
                return this.mobile_ParametrizacionField;
            }
            set {
                this.mobile_ParametrizacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Precio[] Mobile_Precio {
            get {
                return this.mobile_PrecioField;
            }
            set {
                this.mobile_PrecioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
        public TiendasMobile[] Mobile_Tiendas {
            get {
                return this.mobile_TiendasField;
            }
            set {
                this.mobile_TiendasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public UsuarioAplicaciones[] Mobile_UsuarioAplicacion {
            get {
                return this.mobile_UsuarioAplicacionField;
            }
            set {
                this.mobile_UsuarioAplicacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Usuarios Mobile_Usuarios {
            get {
                return this.mobile_UsuariosField;
            }
            set {
                this.mobile_UsuariosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Vencimiento[] Mobile_Vencimientos {
            get {
                return this.mobile_VencimientosField;
            }
            set {
                this.mobile_VencimientosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Cuasifaltante[] Mobile_Cuasifaltantes {
            get {
                return this.mobile_CuasifaltantesField;
            }
            set {
                this.mobile_CuasifaltantesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mobile_logueado {
            get {
                return this.mobile_logueadoField;
            }
            set {
                this.mobile_logueadoField = value;
            }
        }
    }
    
    /// <summary>Respuesta de GetImportacionMobileBitacora: encuestas de una campaña y país.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public partial class ListaMobileImportacionBitacora {
        
        private Mob_EncuestaCabecera[] mobile_CabeceraField;
        
        private Mob_EncuestaDetalle[] mobile_DetalleField;
        
        private string resultadoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_EncuestaCabecera[] Mobile_Cabecera {
            get {
                return this.mobile_CabeceraField;
            }
            set {
                this.mobile_CabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_EncuestaDetalle[] Mobile_Detalle {
            get {
                return this.mobile_DetalleField;
            }
            set {
                this.mobile_DetalleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
    }
    
    /// <summary>Respuesta de GetImportacionMobileCategorias: categorías de una campaña, cadena y local.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public partial class ListaMobileImportacionCategorias {
        
        private Mob_RelevamientoCat2[] mobile_CategoriasField;
        
        private string resultadoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_RelevamientoCat2[] Mobile_Categorias {
            get {
                return this.mobile_CategoriasField;
            }
            set {
                this.mobile_CategoriasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
    }
    
    /// <summary>Respuesta de GetControlStock2RelevaAutomatico: movimientos a contar de nuevo y usuarios que pueden repartírselos.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public partial class ControlStock2Relevamiento {
        
        private string mensajeField;
        
        private Movimientos[] lstMovimientosField;
        
        private Usuarios[] lstusuariosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Movimientos[] lstMovimientos {
            get {
                return this.lstMovimientosField;
            }
            set {
                this.lstMovimientosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Usuarios[] lstusuarios {
            get {
                return this.lstusuariosField;
            }
            set {
                this.lstusuariosField = value;
            }
        }
    }
    
    /// <summary>Respuesta de GetInformeRelevamiento: cifras del relevamiento de un maestro.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public partial class InformeRelevamiento {
        
        private int cantidadFaltantesField;
        
        private bool cantidadFaltantesFieldSpecified;
        
        private int cantidadLeidosField;
        
        private bool cantidadLeidosFieldSpecified;
        
        private int cantidadMedicionesField;
        
        private bool cantidadMedicionesFieldSpecified;
        
        private string mensajeField;
        
        private decimal porcentajeZALVITIAField;
        
        private bool porcentajeZALVITIAFieldSpecified;
        
        /// <remarks/>
        public int CantidadFaltantes {
            get {
                return this.cantidadFaltantesField;
            }
            set {
                this.cantidadFaltantesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CantidadFaltantesSpecified {
            get {
                return this.cantidadFaltantesFieldSpecified;
            }
            set {
                this.cantidadFaltantesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int CantidadLeidos {
            get {
                return this.cantidadLeidosField;
            }
            set {
                this.cantidadLeidosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CantidadLeidosSpecified {
            get {
                return this.cantidadLeidosFieldSpecified;
            }
            set {
                this.cantidadLeidosFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int CantidadMediciones {
            get {
                return this.cantidadMedicionesField;
            }
            set {
                this.cantidadMedicionesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CantidadMedicionesSpecified {
            get {
                return this.cantidadMedicionesFieldSpecified;
            }
            set {
                this.cantidadMedicionesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
        
        /// <remarks/>
        public decimal PorcentajeZALVITIA {
            get {
                return this.porcentajeZALVITIAField;
            }
            set {
                this.porcentajeZALVITIAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PorcentajeZALVITIASpecified {
            get {
                return this.porcentajeZALVITIAFieldSpecified;
            }
            set {
                this.porcentajeZALVITIAFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnviarInformeRelevamientoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnviarInformeRelevamientoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCadenasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCadenasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetControlStock2RelevaAutomaticoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetControlStock2RelevaAutomaticoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ControlStock2Relevamiento Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ControlStock2Relevamiento)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDescripcionProveedorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDescripcionProveedorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetFamiliaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetFamiliaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetImportacionMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetImportacionMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ListaMobileImportacion Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ListaMobileImportacion)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetImportacionMobileBitacoraCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetImportacionMobileBitacoraCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ListaMobileImportacionBitacora Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ListaMobileImportacionBitacora)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetImportacionMobileCategoriasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetImportacionMobileCategoriasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ListaMobileImportacionCategorias Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ListaMobileImportacionCategorias)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetImportacionMobileMovimientosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetImportacionMobileMovimientosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ListaMobileImportacionMovimientos Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ListaMobileImportacionMovimientos)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetInformeRelevamientoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetInformeRelevamientoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public InformeRelevamiento Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((InformeRelevamiento)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLocalesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLocalesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMaestrosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMaestrosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMascaraCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMascaraCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMascarasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMascarasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMascarasByUsuarioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMascarasByUsuarioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public MascaraMobile Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MascaraMobile)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMotivosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMotivosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMovimientosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMovimientosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMovimientosMobile2RelevamientoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMovimientosMobile2RelevamientoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ListaMobileImportacionMovimientos Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ListaMobileImportacionMovimientos)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetNormalCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetNormalCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUsuariosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetUsuariosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetDivision2RelevamientoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SetDivision2RelevamientoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
}
