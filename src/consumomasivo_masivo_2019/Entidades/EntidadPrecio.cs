/*
 * Maps an EAN code for one campaign, chain and store to a SQLite row; the ID property is stored in
 * a column named Id.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public partial class EntidadPrecio
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int ID { get; set; }
        public string CODIGOEAN { get; set; }
        public string IDCAMPAÑA { get; set; }
        public string IDCADENA { get; set; }
        public int IDLOCAL { get; set; }
    }
}
