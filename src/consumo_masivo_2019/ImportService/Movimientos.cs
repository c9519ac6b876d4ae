namespace consumo_masivo_2019.ImportService
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Movimientos {
        
        private string aCTUALIZAField;
        
        private System.Nullable<int> aNIOField;

        private bool aNIOFieldSpecified;

        private string aSIGNAField;

        private string bORRADOField;

        private string cAMPANIAField;

        private string cANT_SUGERIDAField;

        private string cAT1Field;

        private string cAT2Field;

        private string cAT3Field;

        private string cATEGORIAField;

        private string cDNROField;

        private string cODEMPREField;

        private string cODGPCField;

        private string cODIGO_EANField;

        private string cRUCE_AUTOMATICOField;

        private System.Nullable<decimal> cUASIFALTANTE_PARAMETRIZADOField;

        private bool cUASIFALTANTE_PARAMETRIZADOFieldSpecified;

        private System.Nullable<decimal> cUASIFALTANTE_RELEVADOField;

        private bool cUASIFALTANTE_RELEVADOFieldSpecified;

        private string dESCRIPCIONField;

        private string dISTRIBUIDORField;

        private string dISTRICUITField;

        private string ecField;

        private string eNTREGAField;

        private string eSTADOField;

        private string fAMILIAField;

        private string fECHA_MAESTROField;

        private string fECHA_RELCADENAField;

        private string fECHA_RELGS1Field;

        private string fECHA_RELPROVField;

        private System.Nullable<decimal> fRENTEField;

        private bool fRENTEFieldSpecified;

        private string iDALMACENField;

        private string iDCADENAField;

        private string iDENTREGAField;

        private int iDRENGLONField;

        private bool iDRENGLONFieldSpecified;

        private string iDROTACIONField;

        private string iD_MOT_CADENAField;

        private string iD_MOT_GS1Field;

        private string iD_MOT_PROVField;

        private string iD_MUESTRAField;

        private string iD_SUBMOTIVOField;

        private System.Nullable<decimal> iD_USERField;

        private bool iD_USERFieldSpecified;

        private System.Nullable<decimal> iD_USER_2RELEVField;

        private bool iD_USER_2RELEVFieldSpecified;

        private string iD_VALIDOField;

        private string iMAGENField;

        private string lECTURAField;

        private string lECTURA_HORAField;

        private string lOTEField;

        private string mARCAField;

        private string mpField;

        private string nUEVOCODIGOField;

        private string nUMLOCALField;

        private string oBSERVAField;

        private System.Nullable<decimal> oRDENField;

        private bool oRDENFieldSpecified;

        private System.Nullable<decimal> oRDEN_2RELEVField;

        private bool oRDEN_2RELEVFieldSpecified;

        private string pEDIDOField;

        private string pEDIDO_CDField;

        private string pEDIDO_PROVField;

        private string pENDIENTE_ENTREGASField;

        private string pLUField;

        private System.Nullable<double> pRECIOField;

        private bool pRECIOFieldSpecified;

        private string pRODGS1Field;

        private string pROD_ESPField;

        private string qUIEBREField;

        private string rEVISAATRIBField;

        private string rOLField;

        private string sECTORField;

        private string sTOCKField;

        private string sTOCK_CDField;

        private string sTOCK_PROVEEDORField;

        private string sUBFAMILIAField;

        private string sUB_CAT3Field;

        private string tRANSITOField;

        private string uNIDADES_NECESARIASField;

        private string vENCIMIENTOField;

        private string vTA_PROMField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ACTUALIZA {
            get {
                return this.aCTUALIZAField;
            }
            set {
                this.aCTUALIZAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ANIO {
            get {
                return this.aNIOField;
            }
            set {
                this.aNIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ANIOSpecified {
            get {
                return this.aNIOFieldSpecified;
            }
            set {
                this.aNIOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ASIGNA {
            get {
                return this.aSIGNAField;
            }
            set {
                this.aSIGNAField = value;
            }
        }
        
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
        public string CANT_SUGERIDA {
            get {
                return this.cANT_SUGERIDAField;
            }
            set {
                this.cANT_SUGERIDAField = value;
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
        public string CAT3 {
            get {
                return this.cAT3Field;
            }
            set {
                this.cAT3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CATEGORIA {
            get {
                return this.cATEGORIAField;
            }
            set {
                this.cATEGORIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CDNRO {
            get {
                return this.cDNROField;
            }
            set {
                this.cDNROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODEMPRE {
            get {
                return this.cODEMPREField;
            }
            set {
                this.cODEMPREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODGPC {
            get {
                return this.cODGPCField;
            }
            set {
                this.cODGPCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGO_EAN {
            get {
                return this.cODIGO_EANField;
            }
            set {
                this.cODIGO_EANField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CRUCE_AUTOMATICO {
            get {
                return this.cRUCE_AUTOMATICOField;
            }
            set {
                this.cRUCE_AUTOMATICOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CUASIFALTANTE_PARAMETRIZADO {
            get {
                return this.cUASIFALTANTE_PARAMETRIZADOField;
            }
            set {
                this.cUASIFALTANTE_PARAMETRIZADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUASIFALTANTE_PARAMETRIZADOSpecified {
            get {
                return this.cUASIFALTANTE_PARAMETRIZADOFieldSpecified;
            }
            set {
                this.cUASIFALTANTE_PARAMETRIZADOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CUASIFALTANTE_RELEVADO {
            get {
                return this.cUASIFALTANTE_RELEVADOField;
            }
            set {
                this.cUASIFALTANTE_RELEVADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUASIFALTANTE_RELEVADOSpecified {
            get {
                return this.cUASIFALTANTE_RELEVADOFieldSpecified;
            }
            set {
                this.cUASIFALTANTE_RELEVADOFieldSpecified = value;
            }
        }
        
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
        public string DISTRIBUIDOR {
            get {
                return this.dISTRIBUIDORField;
            }
            set {
                this.dISTRIBUIDORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DISTRICUIT {
            get {
                return this.dISTRICUITField;
            }
            set {
                this.dISTRICUITField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EC {
            get {
                return this.ecField;
            }
            set {
                this.ecField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ENTREGA {
            get {
                return this.eNTREGAField;
            }
            set {
                this.eNTREGAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ESTADO {
            get {
                return this.eSTADOField;
            }
            set {
                this.eSTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAMILIA {
            get {
                return this.fAMILIAField;
            }
            set {
                this.fAMILIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FECHA_MAESTRO {
            get {
                return this.fECHA_MAESTROField;
            }
            set {
                this.fECHA_MAESTROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FECHA_RELCADENA {
            get {
                return this.fECHA_RELCADENAField;
            }
            set {
                this.fECHA_RELCADENAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FECHA_RELGS1 {
            get {
                return this.fECHA_RELGS1Field;
            }
            set {
                this.fECHA_RELGS1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FECHA_RELPROV {
            get {
                return this.fECHA_RELPROVField;
            }
            set {
                this.fECHA_RELPROVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FRENTE {
            get {
                return this.fRENTEField;
            }
            set {
                this.fRENTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FRENTESpecified {
            get {
                return this.fRENTEFieldSpecified;
            }
            set {
                this.fRENTEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDALMACEN {
            get {
                return this.iDALMACENField;
            }
            set {
                this.iDALMACENField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDCADENA {
            get {
                return this.iDCADENAField;
            }
            set {
                this.iDCADENAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDENTREGA {
            get {
                return this.iDENTREGAField;
            }
            set {
                this.iDENTREGAField = value;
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
        public string IDROTACION {
            get {
                return this.iDROTACIONField;
            }
            set {
                this.iDROTACIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_MOT_CADENA {
            get {
                return this.iD_MOT_CADENAField;
            }
            set {
                this.iD_MOT_CADENAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_MOT_GS1 {
            get {
                return this.iD_MOT_GS1Field;
            }
            set {
                this.iD_MOT_GS1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_MOT_PROV {
            get {
                return this.iD_MOT_PROVField;
            }
            set {
                this.iD_MOT_PROVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_MUESTRA {
            get {
                return this.iD_MUESTRAField;
            }
            set {
                this.iD_MUESTRAField = value;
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
        public System.Nullable<decimal> ID_USER {
            get {
                return this.iD_USERField;
            }
            set {
                this.iD_USERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_USERSpecified {
            get {
                return this.iD_USERFieldSpecified;
            }
            set {
                this.iD_USERFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ID_USER_2RELEV {
            get {
                return this.iD_USER_2RELEVField;
            }
            set {
                this.iD_USER_2RELEVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_USER_2RELEVSpecified {
            get {
                return this.iD_USER_2RELEVFieldSpecified;
            }
            set {
                this.iD_USER_2RELEVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_VALIDO {
            get {
                return this.iD_VALIDOField;
            }
            set {
                this.iD_VALIDOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IMAGEN {
            get {
                return this.iMAGENField;
            }
            set {
                this.iMAGENField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LECTURA {
            get {
                return this.lECTURAField;
            }
            set {
                this.lECTURAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LECTURA_HORA {
            get {
                return this.lECTURA_HORAField;
            }
            set {
                this.lECTURA_HORAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LOTE {
            get {
                return this.lOTEField;
            }
            set {
                this.lOTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MARCA {
            get {
                return this.mARCAField;
            }
            set {
                this.mARCAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MP {
            get {
                return this.mpField;
            }
            set {
                this.mpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NUEVOCODIGO {
            get {
                return this.nUEVOCODIGOField;
            }
            set {
                this.nUEVOCODIGOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NUMLOCAL {
            get {
                return this.nUMLOCALField;
            }
            set {
                this.nUMLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OBSERVA {
            get {
                return this.oBSERVAField;
            }
            set {
                this.oBSERVAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ORDEN {
            get {
                return this.oRDENField;
            }
            set {
                this.oRDENField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORDENSpecified {
            get {
                return this.oRDENFieldSpecified;
            }
            set {
                this.oRDENFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ORDEN_2RELEV {
            get {
                return this.oRDEN_2RELEVField;
            }
            set {
                this.oRDEN_2RELEVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORDEN_2RELEVSpecified {
            get {
                return this.oRDEN_2RELEVFieldSpecified;
            }
            set {
                this.oRDEN_2RELEVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PEDIDO {
            get {
                return this.pEDIDOField;
            }
            set {
                this.pEDIDOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PEDIDO_CD {
            get {
                return this.pEDIDO_CDField;
            }
            set {
                this.pEDIDO_CDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PEDIDO_PROV {
            get {
                return this.pEDIDO_PROVField;
            }
            set {
                this.pEDIDO_PROVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PENDIENTE_ENTREGAS {
            get {
                return this.pENDIENTE_ENTREGASField;
            }
            set {
                this.pENDIENTE_ENTREGASField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PLU {
            get {
                return this.pLUField;
            }
            set {
                this.pLUField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> PRECIO {
            get {
                return this.pRECIOField;
            }
            set {
                this.pRECIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRECIOSpecified {
            get {
                return this.pRECIOFieldSpecified;
            }
            set {
                this.pRECIOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PRODGS1 {
            get {
                return this.pRODGS1Field;
            }
            set {
                this.pRODGS1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PROD_ESP {
            get {
                return this.pROD_ESPField;
            }
            set {
                this.pROD_ESPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QUIEBRE {
            get {
                return this.qUIEBREField;
            }
            set {
                this.qUIEBREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string REVISAATRIB {
            get {
                return this.rEVISAATRIBField;
            }
            set {
                this.rEVISAATRIBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ROL {
            get {
                return this.rOLField;
            }
            set {
                this.rOLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SECTOR {
            get {
                return this.sECTORField;
            }
            set {
                this.sECTORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string STOCK {
            get {
                return this.sTOCKField;
            }
            set {
                this.sTOCKField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string STOCK_CD {
            get {
                return this.sTOCK_CDField;
            }
            set {
                this.sTOCK_CDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string STOCK_PROVEEDOR {
            get {
                return this.sTOCK_PROVEEDORField;
            }
            set {
                this.sTOCK_PROVEEDORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SUBFAMILIA {
            get {
                return this.sUBFAMILIAField;
            }
            set {
                this.sUBFAMILIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SUB_CAT3 {
            get {
                return this.sUB_CAT3Field;
            }
            set {
                this.sUB_CAT3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TRANSITO {
            get {
                return this.tRANSITOField;
            }
            set {
                this.tRANSITOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UNIDADES_NECESARIAS {
            get {
                return this.uNIDADES_NECESARIASField;
            }
            set {
                this.uNIDADES_NECESARIASField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VENCIMIENTO {
            get {
                return this.vENCIMIENTOField;
            }
            set {
                this.vENCIMIENTOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VTA_PROM {
            get {
                return this.vTA_PROMField;
            }
            set {
                this.vTA_PROMField = value;
            }
        }
    }
}
