/*
 * Maps one Cat1 and Cat2 pair of a store visit to a SQLite row, with counted and checked
 * quantities, display and facing sums, averages, order and status.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    /// <summary>
    /// Category survey per store.
    /// </summary>
    public class EntidadRelevaCat2
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int Id { get; set; }
        public int IdCampaña { get; set; }
        public int IdLocal { get; set; }
        public string Cat1 { get; set; }
        public string Cat2 { get; set; }
        public int IdCadena { get; set; }
        public string CantidadRelevada { get; set; }
        public string EstadoRelevaCategoria { get; set; }
        public int Orden { get; set; }

        public int SubOrden { get; set; }

        public string FechaRelevado { get; set; }
        /// <summary>
        /// The sums are nullable decimals, so a missing value stays distinct from 0, while the
        /// averages are kept as text.
        /// </summary>
        public decimal? Suma_De_Exhibicion { get; set; }
        public decimal? Suma_De_Frente { get; set; }
        public string Promedio { get; set; }
        public string Prom_Exhib { get; set; }
        public string Estado { get; set; }
        public string CantidadControlada { get; set; }
    }
}
