/*
 * Maps one survey answer to a SQLite row keyed by an auto-incremented Id; the detail and survey
 * ids, ints on the other survey entities, are strings here.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadEncuestaResultado
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int Id { get; set; }
        public string IdEncDetalle { get; set; }

        public string IdEncuesta { get; set; }

        public string IdCampaña { get; set; }
        public string IdCadena { get; set; }
        public string IdLocal { get; set; }
        public string IdProveedor { get; set; }
        public string NroEncuesta { get; set; }
        public string Muestra { get; set; }
    }
}
