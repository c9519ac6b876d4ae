/*
 * Maps a version string per country code to a SQLite row with an auto-incremented key.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadVersionado
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int ID { get; set; }
        public string idpais { get; set; }
        public string versionado { get; set; }
    }
}
