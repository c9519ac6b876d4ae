/*
 * SQLite row that stores a file's raw bytes in Archivo along with its name and amount, keyed by an
 * auto-incremented _Id; every other field is a string.
 */
using consumomasivo_masivo_2019.Entidades;
using SQLite;

namespace consumo_masivo_2019.Entidades
{
    public class EntidadImagenesRendicionGasto
    {
        [PrimaryKey, AutoIncrement, Column("_Id")]
        public int _Id { get; set; }

        public string IdSessionTiendaGrupo { get; set; }
        public byte[] Archivo { get; set; }
        public string NombreFile { get; set; }
        public string Importe { get; set; }
        public string fechasubidarendiciongasto { get; set; }
    }
}
