namespace consumo_masivo_2019.ImportService
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Usuarios {
        
        private string aliasField;
        
        private string emailField;
        
        private string idGrupoField;
        
        private System.Nullable<decimal> idPaisField;

        private bool idPaisFieldSpecified;
        
        private System.Nullable<bool> scorcardField;

        private bool scorcardFieldSpecified;
        
        private System.Nullable<bool> transporte_LogisticaField;

        private bool transporte_LogisticaFieldSpecified;
        
        private string borradoField;
        
        private System.Nullable<System.DateTime> fechaAltaField;

        private bool fechaAltaFieldSpecified;
        
        private System.Nullable<System.DateTime> fechaBajaField;

        private bool fechaBajaFieldSpecified;
        
        private string idClienteField;
        
        private int idUserField;

        private bool idUserFieldSpecified;
        
        private string loginField;
        
        private string nombreField;
        
        private string passField;
        
        private System.Nullable<int> perfilField;

        private bool perfilFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdGrupo {
            get {
                return this.idGrupoField;
            }
            set {
                this.idGrupoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IdPais {
            get {
                return this.idPaisField;
            }
            set {
                this.idPaisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdPaisSpecified {
            get {
                return this.idPaisFieldSpecified;
            }
            set {
                this.idPaisFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Scorcard {
            get {
                return this.scorcardField;
            }
            set {
                this.scorcardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScorcardSpecified {
            get {
                return this.scorcardFieldSpecified;
            }
            set {
                this.scorcardFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Transporte_Logistica {
            get {
                return this.transporte_LogisticaField;
            }
            set {
                this.transporte_LogisticaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Transporte_LogisticaSpecified {
            get {
                return this.transporte_LogisticaFieldSpecified;
            }
            set {
                this.transporte_LogisticaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> fechaAlta {
            get {
                return this.fechaAltaField;
            }
            set {
                this.fechaAltaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fechaAltaSpecified {
            get {
                return this.fechaAltaFieldSpecified;
            }
            set {
                this.fechaAltaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> fechaBaja {
            get {
                return this.fechaBajaField;
            }
            set {
                this.fechaBajaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fechaBajaSpecified {
            get {
                return this.fechaBajaFieldSpecified;
            }
            set {
                this.fechaBajaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idCliente {
            get {
                return this.idClienteField;
            }
            set {
                this.idClienteField = value;
            }
        }
        
        public int idUser {
            get {
                return this.idUserField;
            }
            set {
                this.idUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idUserSpecified {
            get {
                return this.idUserFieldSpecified;
            }
            set {
                this.idUserFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pass {
            get {
                return this.passField;
            }
            set {
                this.passField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> perfil {
            get {
                return this.perfilField;
            }
            set {
                this.perfilField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool perfilSpecified {
            get {
                return this.perfilFieldSpecified;
            }
            set {
                this.perfilFieldSpecified = value;
            }
        }
    }
}
