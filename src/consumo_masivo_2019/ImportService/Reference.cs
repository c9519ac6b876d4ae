namespace consumo_masivo_2019.ImportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public partial class ListaMobileImportacionMovimientos {
        
        private Movimientos[] mobile_MovimientosField;
        
        private string resultadoField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_Vencimiento {
        
        private string cODIGOEANField;
        
        private decimal idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<decimal> iDCADENAField;
        
        private bool iDCADENAFieldSpecified;
        
        private System.Nullable<decimal> iDCAMPAÑAField;
        
        private bool iDCAMPAÑAFieldSpecified;
        
        private System.Nullable<decimal> iDLOCALField;
        
        private bool iDLOCALFieldSpecified;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGOEAN {
            get {
                return this.cODIGOEANField;
            }
            set {
                this.cODIGOEANField = value;
            }
        }
        
        public decimal ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCADENA {
            get {
                return this.iDCADENAField;
            }
            set {
                this.iDCADENAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCADENASpecified {
            get {
                return this.iDCADENAFieldSpecified;
            }
            set {
                this.iDCADENAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCAMPAÑASpecified {
            get {
                return this.iDCAMPAÑAFieldSpecified;
            }
            set {
                this.iDCAMPAÑAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public partial class TiendasMobile {
        
        private string campaniaField;
        
        private string desCadenaField;
        
        private string desTiendaField;
        
        private string descLocalField;
        
        private string estadoField;
        
        private string fechaAltaRecorridoTiendaField;
        
        private string idCadenaField;
        
        private string idGrupoField;
        
        private string idLocaLField;
        
        private string idSessionTiendaGrupoField;
        
        private string idTiendaField;
        
        private string importeVariosField;
        
        private string kmEstablecidosField;
        
        private string kmRecorridosField;
        
        private string observacionField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Campania {
            get {
                return this.campaniaField;
            }
            set {
                this.campaniaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DesCadena {
            get {
                return this.desCadenaField;
            }
            set {
                this.desCadenaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DesTienda {
            get {
                return this.desTiendaField;
            }
            set {
                this.desTiendaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DescLocal {
            get {
                return this.descLocalField;
            }
            set {
                this.descLocalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FechaAltaRecorridoTienda {
            get {
                return this.fechaAltaRecorridoTiendaField;
            }
            set {
                this.fechaAltaRecorridoTiendaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdCadena {
            get {
                return this.idCadenaField;
            }
            set {
                this.idCadenaField = value;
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
        public string IdLocaL {
            get {
                return this.idLocaLField;
            }
            set {
                this.idLocaLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdSessionTiendaGrupo {
            get {
                return this.idSessionTiendaGrupoField;
            }
            set {
                this.idSessionTiendaGrupoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdTienda {
            get {
                return this.idTiendaField;
            }
            set {
                this.idTiendaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ImporteVarios {
            get {
                return this.importeVariosField;
            }
            set {
                this.importeVariosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KmEstablecidos {
            get {
                return this.kmEstablecidosField;
            }
            set {
                this.kmEstablecidosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KmRecorridos {
            get {
                return this.kmRecorridosField;
            }
            set {
                this.kmRecorridosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Observacion {
            get {
                return this.observacionField;
            }
            set {
                this.observacionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_ResultadosRelevaCat2 {
        
        private decimal cANTIDAD_RELEVADAField;
        
        private bool cANTIDAD_RELEVADAFieldSpecified;
        
        private string cAT1Field;
        
        private string cAT2Field;
        
        private System.Nullable<System.DateTime> fECHA_RELGS1Field;
        
        private bool fECHA_RELGS1FieldSpecified;
        
        private decimal idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<decimal> iDCADENAField;
        
        private bool iDCADENAFieldSpecified;
        
        private System.Nullable<decimal> iDCAMPAÑAField;
        
        private bool iDCAMPAÑAFieldSpecified;
        
        private System.Nullable<decimal> iDLOCALField;
        
        private bool iDLOCALFieldSpecified;
        
        private string iDUSUARIOField;
        
        private string mUESTRAField;
        
        public decimal CANTIDAD_RELEVADA {
            get {
                return this.cANTIDAD_RELEVADAField;
            }
            set {
                this.cANTIDAD_RELEVADAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CANTIDAD_RELEVADASpecified {
            get {
                return this.cANTIDAD_RELEVADAFieldSpecified;
            }
            set {
                this.cANTIDAD_RELEVADAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAT1 {
            get {
                return this.cAT1Field;
            }
            set {
                this.cAT1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAT2 {
            get {
                return this.cAT2Field;
            }
            set {
                this.cAT2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FECHA_RELGS1 {
            get {
                return this.fECHA_RELGS1Field;
            }
            set {
                this.fECHA_RELGS1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FECHA_RELGS1Specified {
            get {
                return this.fECHA_RELGS1FieldSpecified;
            }
            set {
                this.fECHA_RELGS1FieldSpecified = value;
            }
        }
        
        public decimal ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> IDCADENA {
            get {
                return this.iDCADENAField;
            }
            set {
                this.iDCADENAField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCADENASpecified {
            get {
                return this.iDCADENAFieldSpecified;
            }
            set {
                this.iDCADENAFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCAMPAÑASpecified {
            get {
                return this.iDCAMPAÑAFieldSpecified;
            }
            set {
                this.iDCAMPAÑAFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDUSUARIO {
            get {
                return this.iDUSUARIOField;
            }
            set {
                this.iDUSUARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MUESTRA {
            get {
                return this.mUESTRAField;
            }
            set {
                this.mUESTRAField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_Precio {
        
        private string cODIGOEANField;

        private decimal idField;

        private bool idFieldSpecified;

        private System.Nullable<decimal> iDCADENAField;

        private bool iDCADENAFieldSpecified;

        private System.Nullable<decimal> iDCAMPAÑAField;

        private bool iDCAMPAÑAFieldSpecified;

        private System.Nullable<decimal> iDLOCALField;

        private bool iDLOCALFieldSpecified;

        private System.Nullable<decimal> idPaisField;

        private bool idPaisFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CODIGOEAN {
            get {
                return this.cODIGOEANField;
            }
            set {
                this.cODIGOEANField = value;
            }
        }

        public decimal ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> IDCADENA {
            get {
                return this.iDCADENAField;
            }
            set {
                this.iDCADENAField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCADENASpecified {
            get {
                return this.iDCADENAFieldSpecified;
            }
            set {
                this.iDCADENAFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCAMPAÑASpecified {
            get {
                return this.iDCAMPAÑAFieldSpecified;
            }
            set {
                this.iDCAMPAÑAFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_Funcionalidades {
        
        private string dESCRIPCIONField;
        
        private string fUNCIONField;
        
        private decimal idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        private string nomenclaturaField;
        
        private string tipoappField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DESCRIPCION {
            get {
                return this.dESCRIPCIONField;
            }
            set {
                this.dESCRIPCIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FUNCION {
            get {
                return this.fUNCIONField;
            }
            set {
                this.fUNCIONField = value;
            }
        }
        
        public decimal ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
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
        public string Nomenclatura {
            get {
                return this.nomenclaturaField;
            }
            set {
                this.nomenclaturaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tipoapp {
            get {
                return this.tipoappField;
            }
            set {
                this.tipoappField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_Paises {
        
        private string bORRADOField;

        private string dESCRIPCIONField;

        private decimal idField;

        private bool idFieldSpecified;

        private System.Nullable<decimal> iDPAISField;

        private bool iDPAISFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string BORRADO {
            get {
                return this.bORRADOField;
            }
            set {
                this.bORRADOField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string DESCRIPCION {
            get {
                return this.dESCRIPCIONField;
            }
            set {
                this.dESCRIPCIONField = value;
            }
        }

        public decimal ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_Observaciones {
        
        private System.Nullable<decimal> campañaField;
        
        private bool campañaFieldSpecified;
        
        private string descripcionField;
        
        private decimal idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<decimal> idpaisField;
        
        private bool idpaisFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Campaña {
            get {
                return this.campañaField;
            }
            set {
                this.campañaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CampañaSpecified {
            get {
                return this.campañaFieldSpecified;
            }
            set {
                this.campañaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        public decimal Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> idpais {
            get {
                return this.idpaisField;
            }
            set {
                this.idpaisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idpaisSpecified {
            get {
                return this.idpaisFieldSpecified;
            }
            set {
                this.idpaisFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_MotivosAnteriores {
        
        private string gTINField;

        private decimal idField;

        private bool idFieldSpecified;

        private System.Nullable<decimal> iDCADENAField;

        private bool iDCADENAFieldSpecified;

        private System.Nullable<decimal> iDCAMPAÑAField;

        private bool iDCAMPAÑAFieldSpecified;

        private System.Nullable<decimal> iDLOCALField;

        private bool iDLOCALFieldSpecified;

        private System.Nullable<decimal> iDPAISField;

        private bool iDPAISFieldSpecified;

        private System.Nullable<decimal> iD_SUBMOTIVOField;

        private bool iD_SUBMOTIVOFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GTIN {
            get {
                return this.gTINField;
            }
            set {
                this.gTINField = value;
            }
        }

        public decimal ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCADENA {
            get {
                return this.iDCADENAField;
            }
            set {
                this.iDCADENAField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCADENASpecified {
            get {
                return this.iDCADENAFieldSpecified;
            }
            set {
                this.iDCADENAFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCAMPAÑASpecified {
            get {
                return this.iDCAMPAÑAFieldSpecified;
            }
            set {
                this.iDCAMPAÑAFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ID_SUBMOTIVO {
            get {
                return this.iD_SUBMOTIVOField;
            }
            set {
                this.iD_SUBMOTIVOField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_SUBMOTIVOSpecified {
            get {
                return this.iD_SUBMOTIVOFieldSpecified;
            }
            set {
                this.iD_SUBMOTIVOFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_Mascaras {
        
        private decimal idField;
        
        private bool idFieldSpecified;
        
        private string iMEIField;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        private string tIPOField;
        
        private System.Nullable<int> iduserField;
        
        private bool iduserFieldSpecified;
        
        public decimal ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IMEI {
            get {
                return this.iMEIField;
            }
            set {
                this.iMEIField = value;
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
        public string TIPO {
            get {
                return this.tIPOField;
            }
            set {
                this.tIPOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> iduser {
            get {
                return this.iduserField;
            }
            set {
                this.iduserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iduserSpecified {
            get {
                return this.iduserFieldSpecified;
            }
            set {
                this.iduserFieldSpecified = value;
            }
        }
    }
}
