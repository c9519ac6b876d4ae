/*
 * Plain carrier for one Recorrido string, with no table mapping.
 */
namespace consumo_masivo_2019.Entidades
{
    public class EntidadLstDetRecorridos
    {
        public string Recorrido { get; set; }
    }
}
