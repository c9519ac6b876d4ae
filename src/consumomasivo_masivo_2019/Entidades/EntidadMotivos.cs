/*
 * Maps a reason entry for a campaign and chain to a SQLite row, with its submotive, detail and
 * flags.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadMotivos
    {
        /// <summary>
        /// IDRENGLON is the auto-increment key but is stored in a column named Id, so raw SQL must
        /// use Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, ColumnAttribute("Id")]
        public int IDRENGLON { get; set; }
        public string CAMPANIA { get; set; }
        public string IDCADENA { get; set; }
        public string ID_SUBMOTIVO { get; set; }
        public string DETALLE { get; set; }
        public string BORRADO { get; set; }
        public bool? CANTIDAD { get; set; }
        public string ENTERO { get; set; }
        public string IDUSER { get; set; }


    }
}
