/*
 * Maps an image to a SQLite row, keeping the file bytes in Archivo beside its sample, GTIN,
 * supplier, type, campaign, file name and note; sqlite-net stores the byte array as a blob.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadImagenes
    {
        [PrimaryKey, AutoIncrement, ColumnAttribute("_Id")]
        public int _Id { get; set; }
        public string Muestra { get; set; }
        public string Gtin { get; set; }
        public string Proveedor { get; set; }
        public string Tipo { get; set; }
        public byte[] Archivo { get; set; }
        public string Campaña { get; set; }
        public string NombreFile { get; set; }
        public string Observacion { get; set; }
    }
}
