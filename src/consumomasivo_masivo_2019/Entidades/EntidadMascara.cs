/*
 * Maps an imei, a type and a user id, all strings, to a SQLite row with an auto-incremented Id.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadMascara
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int Id { get; set; }
        public string imei { get; set; }
        public string tipo { get; set; }
        public string iduser { get; set; }

    }
}
