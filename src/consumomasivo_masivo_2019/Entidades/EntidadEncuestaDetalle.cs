/*
 * Maps one survey detail line to a SQLite row; Id_ is the auto-increment key, and IdEncuesta is a
 * plain int with no constraint behind it.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadEncuestaDetalle
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id_")]
        public int Id_ { get; set; }
        public int Id { get; set; }
        public int IdEncuesta { get; set; }
        public int Orden { get; set; }
        public string Descripcion { get; set; }
    }
}
