/*
 * Plain data classes with public properties and no behaviour. XmlSerializer can read and write the
 * four attributed classes, placing their elements under the data-contract namespace named on each.
 * The types follow one pattern: a non-nullable decimal key, nullable decimals for optional numbers
 * and strings for the rest. The abstract base at the end gives five empty subclasses one shared
 * set of members, so code that reads any of them can work through the base type.
 */
namespace consumo_masivo_2019.ImportService {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_EncuestaCabecera {
        
        /// <summary>
        /// Non-nullable, so a record whose ID element is absent deserializes with 0 rather than
        /// null, while the Nullable&lt;decimal&gt; fields beside it stay null.
        /// </summary>
        public decimal ID { get; set; }
        
        public string DESCRIPCION { get; set; }
        
        public System.Nullable<decimal> CAMPANIA { get; set; }
        
        public System.Nullable<decimal> ESTADO { get; set; }
        
        public System.Nullable<decimal> TIPO_ENCUESTA { get; set; }
        
        public System.Nullable<decimal> TIPO_SECTOR { get; set; }
        
        public System.Nullable<decimal> IDPAIS { get; set; }
        
        public System.Nullable<decimal> ORDEN { get; set; }
        
        public string APLICA { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_EncuestaDetalle {
        
        public decimal ID { get; set; }
        
        public string DESCRIPCION { get; set; }
        
        public System.Nullable<decimal> ORDEN { get; set; }
        
        public System.Nullable<decimal> IDENCUESTA { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_RelevamientoCat2 {
        
        public System.Nullable<decimal> CAMPANIA { get; set; }
        
        public System.Nullable<decimal> IDCADENA { get; set; }
        
        public System.Nullable<decimal> IDLOCAL { get; set; }
        
        public System.Nullable<decimal> ORDEN { get; set; }
        
        public string CAT1 { get; set; }
        
        public string CAT2 { get; set; }
        
        public System.Nullable<decimal> Suma_De_EXHIBICION { get; set; }
        
        public System.Nullable<decimal> Suma_De_FRENTE { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Locales {
        
        public decimal ID { get; set; }
        
        public System.Nullable<decimal> IDRENGLON { get; set; }
        
        public string NUMLOCAL { get; set; }
        
        public string ENCUESTAS { get; set; }
        
        /// <summary>
        /// Text here, while IDSECTOR and IDGRUPOCADENA below and Mob_RelevamientoCat2.IDCADENA are
        /// decimals, so comparing it with those needs a conversion first.
        /// </summary>
        public string IDCADENA { get; set; }
        
        public string IDTAMANIO { get; set; }
        
        public string DESCRIPCION { get; set; }
        
        public string IDESTADO { get; set; }
        
        public string DIRECCION { get; set; }
        
        public string CODIGO_POSTAL { get; set; }
        
        public System.Nullable<decimal> IDSECTOR { get; set; }
        
        public System.Nullable<decimal> IDGRUPOCADENA { get; set; }
        
        /// <summary>
        /// Kept as text, so no date parsing happens on deserialization and the value keeps whatever
        /// format the service sends.
        /// </summary>
        public string FECHA_INICIO { get; set; }
    }
    
    // Miembros con que los cargadores VALNEZA leen estos cinco tipos.
    public abstract class Mob_ParametroValneza {
        /// <summary>
        /// Id, Peso and Orden are decimal while IdCadena, IdLocal and IdGrupo are int, and Campania
        /// is a string unlike the decimal CAMPANIA of Mob_EncuestaCabecera, so copying between
        /// these types needs explicit casts or parsing.
        /// </summary>
        public decimal Id { get; set; }
        public string Descripcion { get; set; }
        public string Campania { get; set; }
        public decimal Peso { get; set; }
        public decimal Orden { get; set; }
        public int IdCadena { get; set; }
        public int IdLocal { get; set; }
        public int IdGrupo { get; set; }
    }
    
    public partial class Mob_Cuasifaltante : Mob_ParametroValneza { }
    
    public partial class Mob_Precio : Mob_ParametroValneza { }
    
    public partial class Mob_Frente : Mob_ParametroValneza { }
    
    public partial class Mob_Vencimiento : Mob_ParametroValneza { }
    
    public partial class Mob_Lote : Mob_ParametroValneza { }
}
