/*
 * Holds one row of mobile data as plain string properties; it has no SQLite attributes, so nothing
 * here maps it to a table.
 */
namespace consumo_masivo_2019.Entidades
{
    public class CronogramaMobile
    {

        public string Campania { get; set; }
        public string IdCadena { get; set; }
        public string IdLocaL { get; set; }
        public string Fecha_Relgs1 { get; set; }
        public string Muestra { get; set; }

        public string Estado { get; set; }

        public string IdGrupo { get; set; }
        public string DesCadena { get; set; }
        public string DescLocal { get; set; }

    }
}
