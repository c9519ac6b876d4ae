/*
 * Maps a status entry with description, value and Borrado flag, all strings, to a SQLite row with
 * an auto-incremented Id.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadEstado
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int Id { get; set; }
        public string Descripcion { get; set; }
        public string Valor { get; set; }
        public string Borrado { get; set; }
    }
}
