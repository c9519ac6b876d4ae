/*
 * Maps an EAN code with a minimum quantity for one campaign, chain and store to a SQLite row; the
 * ID property is stored in a column named Id.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public partial class EntidadCuasifaltante
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int ID { get; set; }
        public string CODIGOEAN { get; set; }
        public int CANTMINIMA { get; set; }
        public string IDCAMPAÑA { get; set; }
        public string IDCADENA { get; set; }
        public int IDLOCAL { get; set; }
    }
}
