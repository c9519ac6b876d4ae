/*
 * Maps an observation text for a campaign and country, both ints, to a SQLite row whose ID is
 * stored in column Id.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadObservacion
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int ID { get; set; }
        public string DESCRIPCION { get; set; }
        public int CAMPAÑA { get; set; }
        public int IDPAIS { get; set; }
    }
}
