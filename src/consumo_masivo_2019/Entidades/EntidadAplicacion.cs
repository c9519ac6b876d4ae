/*
 * SQLite row type whose auto-incremented key is stored in column Id, apart from idAplicacion.
 */
using SQLite;

namespace consumo_masivo_2019.Entidades
{
    public class EntidadAplicacion
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public int idAplicacion { get; set; }
        public string Descripcion { get; set; }
        public string Tipo { get; set; }
    }
}
