/*
 * Maps a survey header to a SQLite row; Id_ is the local auto-increment key, while Id is a plain
 * column, so the table itself does not stop two rows sharing an Id.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadEncuestaCabecera
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id_")]
        public int Id_ { get; set; }

        public int Id { get; set; }
        public int Orden { get; set; }
        public string Descripcion { get; set; }
        public string Aplica { get; set; }
        public int Campania { get; set; }
        public int Estado { get; set; }
        public int TIPO_ENCUESTA { get; set; }
        public int TIPO_SECTOR { get; set; }
        public int IDPAIS { get; set; }
    }
}
