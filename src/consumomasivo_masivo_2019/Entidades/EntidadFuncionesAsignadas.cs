/*
 * Maps a function description tied to a profile and campaign, both strings, to a SQLite row with
 * an auto-incremented Id.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadFuncionesAsignadas
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int Id { get; set; }
        public string Descripcion { get; set; }
        public string Perfil { get; set; }
        public string Campania { get; set; }
        
    }
}
