/*
 * SQLite row with an auto-incremented key; property ID is stored in a column named Id, and the
 * others keep their uppercase names.
 */
using SQLite;

namespace consumo_masivo_2019.Entidades
{
    public class EntidadObservacionGralProveedor
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int ID { get; set; }
        public string DESCRIPCION { get; set; }
        public string PROVEEDOR { get; set; }
        public string MUESTRA { get; set; }
    }
}
