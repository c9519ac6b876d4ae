/*
 * Maps a schedule row for one campaign, chain and store to a SQLite table, with the sample, date,
 * overall Estado and one status string for each step of the visit.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadCronograma
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int Id { get; set; }

        public string Campania { get; set; }
        public string IdCadena { get; set; }
        public string IdLocaL { get; set; }
        /// <summary>
        /// The date is held as text, so ordering rows by it follows string order, not date order.
        /// </summary>
        public string Fecha_Relgs1 { get; set; }
        public string Muestra { get; set; }
        public string Estado { get; set; }
        public string IdGrupo { get; set; }
        public string DesCadena { get; set; }
        public string DescLocal { get; set; }

        public string EstadoPrimerRelevamiento { get; set; }
        public string EstadoSegundoRelevamiento { get; set; }
        public string EstadoBitacora { get; set; }
        public string EstadoRelevaCategoria { get; set; }
        public string EstadoEncuesta { get; set; }
        public string EstadoCierreyControl { get; set; }
        public string EstadoInformeRelevamiento { get; set; }
        public string EstadoAsignacionMotivosAutomaticos { get; set; }
        /// <summary>
        /// idUser is a string here but an int on EntidadUsuario, so matching the two needs a
        /// conversion.
        /// </summary>
        public string idUser { get; set; }

        public string ObservacionGral { get; set; }
    }
}
