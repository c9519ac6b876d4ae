/*
 * Maps a store to a SQLite row with its number, chain, size, status, address, postal code, sector,
 * chain group and start date; ID is the auto-increment key and IDRENGLON a separate plain int.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadLocal
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("ID")]
        public int ID { get; set; }
        public int IDRENGLON { get; set; }
        public string NUMLOCAL { get; set; }
        public string ENCUESTAS { get; set; }
        /// <summary>
        /// sqlite-net takes the column name from the property, so queries must use IDCACDENA as
        /// written.
        /// </summary>
        public string IDCACDENA { get; set; }
        public string IDTAMANIO { get; set; }
        public string DESCRIPCION { get; set; }
        public string IDESTADO { get; set; }
        public string DIRECCION { get; set; }
        public string CODIGO_POSTAL { get; set; }
        public int IDSECTOR { get; set; }
        public int IDGRUPOCADENA { get; set; }
        public string FECHA_INICIO { get; set; }
    }
}
