/*
 * Maps a reason recorded for a GTIN in a country, campaign, chain and store to a SQLite row; every
 * id is an int, and the key sits in column Id.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadMotivosAnteriores
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int ID { get; set; }
        public int IDCADENA { get; set; }
        public int IDLOCAL { get; set; }

        public int IDPAIS { get; set; }
        public int IDCAMPAÑA { get; set; }
        public int  ID_SUBMOTIVO { get; set; }
        public string GTIN { get; set; }
    }
}
