/*
 * Maps to a SQLite row the same account fields EntidadUsuario has, plus idCliente and
 * usuarioLogeado; Id is the auto-incremented key, separate from the plain idUser column.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadCadenaProveedor
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int Id { get; set; }

        public int idUser { get; set; }
        public string idCliente { get; set; }
        public string Nombre { get; set; }
        public string Pass { get; set; }
        public string Login { get; set; }
        public int? Perfil { get; set; }
        public string IdGrupo { get; set; }
        public string Borrado { get; set; }
        public bool? TL { get; set; }
        public bool? SCORECARD { get; set; }
        public string usuarioLogeado { get; set; }
    }
}
