using SQLite;

namespace consumo_masivo_2019.Entidades
{
    /// <summary>
    /// Describes one SQLite row linking a store to a group, with its route distances, amount, state
    /// and remarks. Every value except Id is stored as a string.
    /// </summary>
    public class EntidadRelacionTiendaGrupo
    {
        /// <summary>
        /// SQLite assigns Id on insert, so a new row needs no Id set.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public string Campania { get; set; }
        public string IdCadena { get; set; }
        public string IdLocaL { get; set; }
        public string IdTienda { get; set; }
        public string IdGrupo { get; set; }
        public string DesTienda { get; set; }
        public string DesCadena { get; set; }
        public string DescLocal { get; set; }

        /// <summary>
        /// Kilometres are kept as text, so any arithmetic needs a parse first, and an empty or
        /// non-numeric value will fail it.
        /// </summary>
        public string KmEstablecidos { get; set; }

        public string KmRecorridos { get; set; }

        /// <summary>
        /// The date is also text, so comparing or sorting it goes by characters, not by time.
        /// </summary>
        public string FechaAltaRecorrido { get; set; }

        public string IdSessiontiendaGrupo { get; set; }

        public string ImporteVarios { get; set; }

        public string Estado { get; set; }

        public string Observacion { get; set; }
    }
}
