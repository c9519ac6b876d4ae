/*
 * Maps a visit comment for a supplier, sample and type to a SQLite row; the column takes the
 * property name ComnetarioVisita as written.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadEncuestaResultadoObservacion
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int Id { get; set; }
        public string IdProveedor { get; set; }
        public string ComnetarioVisita { get; set; }
        public string Muestra { get; set; }
        public string Tipo { get; set; }
    }
}
