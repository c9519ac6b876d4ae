namespace consumo_masivo_2019.ImportService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class MotivosCampania {
        
        private string bORRADOField;
        
        private string cAMPANIAField;
        
        private System.Nullable<bool> cANTIDADField;
        
        private bool cANTIDADFieldSpecified;
        
        private string dETALLEField;
        
        private string eNTEROField;
        
        private string iDCLIENTEField;
        
        private System.Nullable<bool> iDMOTIVOCADENAField;
        
        private bool iDMOTIVOCADENAFieldSpecified;
        
        private System.Nullable<bool> iDMOTIVOPROVEEDORField;
        
        private bool iDMOTIVOPROVEEDORFieldSpecified;
        
        private System.Nullable<decimal> iDPAISField;
        
        private bool iDPAISFieldSpecified;
        
        private int iDRENGLONField;
        
        private bool iDRENGLONFieldSpecified;
        
        private System.Nullable<bool> iDVALIDOField;
        
        private bool iDVALIDOFieldSpecified;
        
        private string iD_SUBMOTIVOField;

        private System.Nullable<bool> pDAField;
        
        private bool pDAFieldSpecified;
        
        private string pROVEEDORField;
        
        private System.Nullable<bool> rECTIFICACION_ASIGNARField;
        
        private bool rECTIFICACION_ASIGNARFieldSpecified;
        
        private System.Nullable<bool> rECTIFICACION_FALTANTEField;
        
        private bool rECTIFICACION_FALTANTEFieldSpecified;
        
        private System.Nullable<bool> rECTIFICACION_XDALField;
        
        private bool rECTIFICACION_XDALFieldSpecified;
        
        private string rEEMPLAZO_XDALField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BORRADO {
            get {
                return this.bORRADOField;
            }
            set {
                this.bORRADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAMPANIA {
            get {
                return this.cAMPANIAField;
            }
            set {
                this.cAMPANIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> CANTIDAD {
            get {
                return this.cANTIDADField;
            }
            set {
                this.cANTIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CANTIDADSpecified {
            get {
                return this.cANTIDADFieldSpecified;
            }
            set {
                this.cANTIDADFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DETALLE {
            get {
                return this.dETALLEField;
            }
            set {
                this.dETALLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ENTERO {
            get {
                return this.eNTEROField;
            }
            set {
                this.eNTEROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDCLIENTE {
            get {
                return this.iDCLIENTEField;
            }
            set {
                this.iDCLIENTEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IDMOTIVOCADENA {
            get {
                return this.iDMOTIVOCADENAField;
            }
            set {
                this.iDMOTIVOCADENAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDMOTIVOCADENASpecified {
            get {
                return this.iDMOTIVOCADENAFieldSpecified;
            }
            set {
                this.iDMOTIVOCADENAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IDMOTIVOPROVEEDOR {
            get {
                return this.iDMOTIVOPROVEEDORField;
            }
            set {
                this.iDMOTIVOPROVEEDORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDMOTIVOPROVEEDORSpecified {
            get {
                return this.iDMOTIVOPROVEEDORFieldSpecified;
            }
            set {
                this.iDMOTIVOPROVEEDORFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDPAIS {
            get {
                return this.iDPAISField;
            }
            set {
                this.iDPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDPAISSpecified {
            get {
                return this.iDPAISFieldSpecified;
            }
            set {
                this.iDPAISFieldSpecified = value;
            }
        }

        public int IDRENGLON {
            get {
                return this.iDRENGLONField;
            }
            set {
                this.iDRENGLONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDRENGLONSpecified {
            get {
                return this.iDRENGLONFieldSpecified;
            }
            set {
                this.iDRENGLONFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IDVALIDO {
            get {
                return this.iDVALIDOField;
            }
            set {
                this.iDVALIDOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDVALIDOSpecified {
            get {
                return this.iDVALIDOFieldSpecified;
            }
            set {
                this.iDVALIDOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_SUBMOTIVO {
            get {
                return this.iD_SUBMOTIVOField;
            }
            set {
                this.iD_SUBMOTIVOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> PDA {
            get {
                return this.pDAField;
            }
            set {
                this.pDAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PDASpecified {
            get {
                return this.pDAFieldSpecified;
            }
            set {
                this.pDAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PROVEEDOR {
            get {
                return this.pROVEEDORField;
            }
            set {
                this.pROVEEDORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> RECTIFICACION_ASIGNAR {
            get {
                return this.rECTIFICACION_ASIGNARField;
            }
            set {
                this.rECTIFICACION_ASIGNARField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RECTIFICACION_ASIGNARSpecified {
            get {
                return this.rECTIFICACION_ASIGNARFieldSpecified;
            }
            set {
                this.rECTIFICACION_ASIGNARFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> RECTIFICACION_FALTANTE {
            get {
                return this.rECTIFICACION_FALTANTEField;
            }
            set {
                this.rECTIFICACION_FALTANTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RECTIFICACION_FALTANTESpecified {
            get {
                return this.rECTIFICACION_FALTANTEFieldSpecified;
            }
            set {
                this.rECTIFICACION_FALTANTEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> RECTIFICACION_XDAL {
            get {
                return this.rECTIFICACION_XDALField;
            }
            set {
                this.rECTIFICACION_XDALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RECTIFICACION_XDALSpecified {
            get {
                return this.rECTIFICACION_XDALFieldSpecified;
            }
            set {
                this.rECTIFICACION_XDALFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string REEMPLAZO_XDAL {
            get {
                return this.rEEMPLAZO_XDALField;
            }
            set {
                this.rEEMPLAZO_XDALField = value;
            }
        }
    }
}
