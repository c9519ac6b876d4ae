/*
 * Carries a schedule row's chain, store, date, sample, status and names, the same fields and names
 * as on EntidadCronograma, but with no key or SQLite attributes.
 */
namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadLstDetCronograma
    {
        public string IdCadena { get; set; }
        public string IdLocaL { get; set; }
        public string Fecha_Relgs1 { get; set; }
        public string Muestra { get; set; }
        public string Estado { get; set; }

        public string DesCadena { get; set; }
        public string DescLocal { get; set; }
    }
}
