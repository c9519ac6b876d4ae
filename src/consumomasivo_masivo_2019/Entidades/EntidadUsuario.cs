/*
 * Maps a user account to a SQLite row with login, password, profile, group, flags, campaign and
 * country; Logueado is an int, so a new object starts at 0.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadUsuario
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int Id { get; set; }
        public int idUser { get; set; }
        public string Nombre { get; set; }
        public string Pass { get; set; }
        public string Login { get; set; }
        public int? Perfil { get; set; }
        public string IdGrupo { get; set; }
        public string Borrado { get; set; }
        public bool? TL { get; set; }
        public bool? SCORECARD { get; set; }
        public int Logueado { get; set; }
        public string Campania { get; set; }
        /// <summary>
        /// Pais is a nullable decimal, unlike the string or int country ids on the other entities.
        /// </summary>
        public decimal? Pais { get; set; }
    }
}
