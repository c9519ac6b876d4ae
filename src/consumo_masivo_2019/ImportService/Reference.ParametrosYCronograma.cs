namespace consumo_masivo_2019.ImportService {
    using System;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_Lote {
        
        private string CODIGOEANField;
        
        private decimal IDField;
        
        private bool IDFieldSpecified;
        
        private System.Nullable<decimal> IDCADENAField;
        
        private bool IDCADENAFieldSpecified;
        
        private System.Nullable<decimal> IDCAMPAÑAField;
        
        private bool IDCAMPAÑAFieldSpecified;
        
        private System.Nullable<decimal> IDLOCALField;
        
        private bool IDLOCALFieldSpecified;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGOEAN {
            get {
                return this.CODIGOEANField;
            }
            set {
                this.CODIGOEANField = value;
            }
        }
        
        public decimal ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.IDFieldSpecified;
            }
            set {
                this.IDFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCADENA {
            get {
                return this.IDCADENAField;
            }
            set {
                this.IDCADENAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCADENASpecified {
            get {
                return this.IDCADENAFieldSpecified;
            }
            set {
                this.IDCADENAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCAMPAÑA {
            get {
                return this.IDCAMPAÑAField;
            }
            set {
                this.IDCAMPAÑAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCAMPAÑASpecified {
            get {
                return this.IDCAMPAÑAFieldSpecified;
            }
            set {
                this.IDCAMPAÑAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDLOCAL {
            get {
                return this.IDLOCALField;
            }
            set {
                this.IDLOCALField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.IDLOCALFieldSpecified;
            }
            set {
                this.IDLOCALFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IdPais {
            get {
                return this.idPaisField;
            }
            set {
                this.idPaisField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdPaisSpecified {
            get {
                return this.idPaisFieldSpecified;
            }
            set {
                this.idPaisFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_Frente {
        
        private string CODIGOEANField;
        
        private decimal IDField;
        
        private bool IDFieldSpecified;
        
        private System.Nullable<decimal> IDCADENAField;
        
        private bool IDCADENAFieldSpecified;
        
        private System.Nullable<decimal> IDCAMPAÑAField;
        
        private bool IDCAMPAÑAFieldSpecified;
        
        private System.Nullable<decimal> IDLOCALField;
        
        private bool IDLOCALFieldSpecified;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGOEAN {
            get {
                return this.CODIGOEANField;
            }
            set {
                this.CODIGOEANField = value;
            }
        }
        
        public decimal ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.IDFieldSpecified;
            }
            set {
                this.IDFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCADENA {
            get {
                return this.IDCADENAField;
            }
            set {
                this.IDCADENAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCADENASpecified {
            get {
                return this.IDCADENAFieldSpecified;
            }
            set {
                this.IDCADENAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCAMPAÑA {
            get {
                return this.IDCAMPAÑAField;
            }
            set {
                this.IDCAMPAÑAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCAMPAÑASpecified {
            get {
                return this.IDCAMPAÑAFieldSpecified;
            }
            set {
                this.IDCAMPAÑAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDLOCAL {
            get {
                return this.IDLOCALField;
            }
            set {
                this.IDLOCALField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.IDLOCALFieldSpecified;
            }
            set {
                this.IDLOCALFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IdPais {
            get {
                return this.idPaisField;
            }
            set {
                this.idPaisField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdPaisSpecified {
            get {
                return this.idPaisFieldSpecified;
            }
            set {
                this.idPaisFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Estados {
        
        private string BORRADOField;
        
        private string DESCRIPCIONField;
        
        private decimal IDField;
        
        private bool IDFieldSpecified;
        
        private System.Nullable<decimal> VALORField;
        
        private bool VALORFieldSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BORRADO {
            get {
                return this.BORRADOField;
            }
            set {
                this.BORRADOField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DESCRIPCION {
            get {
                return this.DESCRIPCIONField;
            }
            set {
                this.DESCRIPCIONField = value;
            }
        }
        
        public decimal ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.IDFieldSpecified;
            }
            set {
                this.IDFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> VALOR {
            get {
                return this.VALORField;
            }
            set {
                this.VALORField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VALORSpecified {
            get {
                return this.VALORFieldSpecified;
            }
            set {
                this.VALORFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_EncuestaDetalleResultado {
        
        private decimal IDField;
        
        private bool IDFieldSpecified;
        
        private System.Nullable<decimal> ID_CABECERAField;
        
        private bool ID_CABECERAFieldSpecified;
        
        private System.Nullable<decimal> ID_ENCUESTAField;
        
        private bool ID_ENCUESTAFieldSpecified;
        
        private System.Nullable<decimal> ID_ENCUESTADETALLEField;
        
        private bool ID_ENCUESTADETALLEFieldSpecified;
        
        public decimal ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.IDFieldSpecified;
            }
            set {
                this.IDFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ID_CABECERA {
            get {
                return this.ID_CABECERAField;
            }
            set {
                this.ID_CABECERAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_CABECERASpecified {
            get {
                return this.ID_CABECERAFieldSpecified;
            }
            set {
                this.ID_CABECERAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ID_ENCUESTA {
            get {
                return this.ID_ENCUESTAField;
            }
            set {
                this.ID_ENCUESTAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_ENCUESTASpecified {
            get {
                return this.ID_ENCUESTAFieldSpecified;
            }
            set {
                this.ID_ENCUESTAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ID_ENCUESTADETALLE {
            get {
                return this.ID_ENCUESTADETALLEField;
            }
            set {
                this.ID_ENCUESTADETALLEField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_ENCUESTADETALLESpecified {
            get {
                return this.ID_ENCUESTADETALLEFieldSpecified;
            }
            set {
                this.ID_ENCUESTADETALLEFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_EncuestaCabeceraResultado {
        
        private string COMENTARIOField;
        
        private System.Nullable<int> ENCUESTAField;
        
        private bool ENCUESTAFieldSpecified;
        
        private decimal IDField;
        
        private bool IDFieldSpecified;
        
        private System.Nullable<decimal> ID_CADENAField;
        
        private bool ID_CADENAFieldSpecified;
        
        private System.Nullable<decimal> ID_CAMPAÑAField;
        
        private bool ID_CAMPAÑAFieldSpecified;
        
        private System.Nullable<decimal> ID_LOCALField;
        
        private bool ID_LOCALFieldSpecified;
        
        private System.Nullable<decimal> ID_MUESTRAField;
        
        private bool ID_MUESTRAFieldSpecified;
        
        private string ID_PROVEEDORField;
        
        private string ID_USUARIOField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string COMENTARIO {
            get {
                return this.COMENTARIOField;
            }
            set {
                this.COMENTARIOField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ENCUESTA {
            get {
                return this.ENCUESTAField;
            }
            set {
                this.ENCUESTAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ENCUESTASpecified {
            get {
                return this.ENCUESTAFieldSpecified;
            }
            set {
                this.ENCUESTAFieldSpecified = value;
            }
        }
        
        public decimal ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.IDFieldSpecified;
            }
            set {
                this.IDFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ID_CADENA {
            get {
                return this.ID_CADENAField;
            }
            set {
                this.ID_CADENAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_CADENASpecified {
            get {
                return this.ID_CADENAFieldSpecified;
            }
            set {
                this.ID_CADENAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ID_CAMPAÑA {
            get {
                return this.ID_CAMPAÑAField;
            }
            set {
                this.ID_CAMPAÑAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_CAMPAÑASpecified {
            get {
                return this.ID_CAMPAÑAFieldSpecified;
            }
            set {
                this.ID_CAMPAÑAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ID_LOCAL {
            get {
                return this.ID_LOCALField;
            }
            set {
                this.ID_LOCALField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_LOCALSpecified {
            get {
                return this.ID_LOCALFieldSpecified;
            }
            set {
                this.ID_LOCALFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ID_MUESTRA {
            get {
                return this.ID_MUESTRAField;
            }
            set {
                this.ID_MUESTRAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_MUESTRASpecified {
            get {
                return this.ID_MUESTRAFieldSpecified;
            }
            set {
                this.ID_MUESTRAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_PROVEEDOR {
            get {
                return this.ID_PROVEEDORField;
            }
            set {
                this.ID_PROVEEDORField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_USUARIO {
            get {
                return this.ID_USUARIOField;
            }
            set {
                this.ID_USUARIOField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_Cuasifaltante {
        
        private System.Nullable<decimal> CANTMINIMAField;
        
        private bool CANTMINIMAFieldSpecified;
        
        private string CODIGOEANField;
        
        private decimal IDField;
        
        private bool IDFieldSpecified;
        
        private System.Nullable<decimal> IDCADENAField;
        
        private bool IDCADENAFieldSpecified;
        
        private System.Nullable<decimal> IDCAMPAÑAField;
        
        private bool IDCAMPAÑAFieldSpecified;
        
        private System.Nullable<decimal> IDLOCALField;
        
        private bool IDLOCALFieldSpecified;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CANTMINIMA {
            get {
                return this.CANTMINIMAField;
            }
            set {
                this.CANTMINIMAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CANTMINIMASpecified {
            get {
                return this.CANTMINIMAFieldSpecified;
            }
            set {
                this.CANTMINIMAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGOEAN {
            get {
                return this.CODIGOEANField;
            }
            set {
                this.CODIGOEANField = value;
            }
        }
        
        public decimal ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.IDFieldSpecified;
            }
            set {
                this.IDFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCADENA {
            get {
                return this.IDCADENAField;
            }
            set {
                this.IDCADENAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCADENASpecified {
            get {
                return this.IDCADENAFieldSpecified;
            }
            set {
                this.IDCADENAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDCAMPAÑA {
            get {
                return this.IDCAMPAÑAField;
            }
            set {
                this.IDCAMPAÑAField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCAMPAÑASpecified {
            get {
                return this.IDCAMPAÑAFieldSpecified;
            }
            set {
                this.IDCAMPAÑAFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDLOCAL {
            get {
                return this.IDLOCALField;
            }
            set {
                this.IDLOCALField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.IDLOCALFieldSpecified;
            }
            set {
                this.IDLOCALFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IdPais {
            get {
                return this.idPaisField;
            }
            set {
                this.idPaisField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdPaisSpecified {
            get {
                return this.idPaisFieldSpecified;
            }
            set {
                this.idPaisFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class CronogramaMobile {
        
        private string campaniaField;
        
        private string desCadenaField;
        
        private string descLocalField;
        
        private string estadoField;
        
        private string fecha_Relgs1Field;
        
        private string idCadenaField;
        
        private string idGrupoField;
        
        private string idLocaLField;
        
        private string muestraField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Campania {
            get {
                return this.campaniaField;
            }
            set {
                this.campaniaField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DesCadena {
            get {
                return this.desCadenaField;
            }
            set {
                this.desCadenaField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DescLocal {
            get {
                return this.descLocalField;
            }
            set {
                this.descLocalField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Fecha_Relgs1 {
            get {
                return this.fecha_Relgs1Field;
            }
            set {
                this.fecha_Relgs1Field = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdCadena {
            get {
                return this.idCadenaField;
            }
            set {
                this.idCadenaField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdGrupo {
            get {
                return this.idGrupoField;
            }
            set {
                this.idGrupoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdLocaL {
            get {
                return this.idLocaLField;
            }
            set {
                this.idLocaLField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Muestra {
            get {
                return this.muestraField;
            }
            set {
                this.muestraField = value;
            }
        }
    }
}
