namespace consumo_masivo_2019.ImportService
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class UsuarioAplicaciones {

        private System.Nullable<bool> borradoField;

        private bool borradoFieldSpecified;

        private decimal idField;

        private bool idFieldSpecified;

        private int idAplicacionField;

        private bool idAplicacionFieldSpecified;

        private int idUsuarioField;

        private bool idUsuarioFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<bool> Borrado
        {
            get
            {
                return this.borradoField;
            }
            set
            {
                this.borradoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorradoSpecified
        {
            get
            {
                return this.borradoFieldSpecified;
            }
            set
            {
                this.borradoFieldSpecified = value;
            }
        }

        public decimal Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
            }
        }

        public int IdAplicacion
        {
            get
            {
                return this.idAplicacionField;
            }
            set
            {
                this.idAplicacionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdAplicacionSpecified
        {
            get
            {
                return this.idAplicacionFieldSpecified;
            }
            set
            {
                this.idAplicacionFieldSpecified = value;
            }
        }

        public int IdUsuario
        {
            get
            {
                return this.idUsuarioField;
            }
            set
            {
                this.idUsuarioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdUsuarioSpecified
        {
            get
            {
                return this.idUsuarioFieldSpecified;
            }
            set
            {
                this.idUsuarioFieldSpecified = value;
            }
        }
    }
}
