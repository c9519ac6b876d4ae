/*
 * Maps a SQLite row pairing a user id with an application id, with an auto-assigned Id.
 */
using SQLite;

namespace consumo_masivo_2019.Entidades
{
    public class EntidadUsusarioAplicacion
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public int idUsuario { get; set; }
        public int idAplicacion { get; set; }
        public string Descripcion { get; set; }
    }
}
