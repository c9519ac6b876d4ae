/*
 * Maps a country to a SQLite row; ID is the local key and IdPais a separate string code.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadPais
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("ID")]
        public int ID { get; set; }
        public string IdPais { get; set; }
        public string descripcion { get; set; }

    }
}
