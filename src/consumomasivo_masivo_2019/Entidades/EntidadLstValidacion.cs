/*
 * Holds one result string per kind of movement and per other check (bitacora, category, images,
 * survey), plus a separate Error text; it has no key attribute.
 */
namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadLstValidacion
    {
        public string MovimientosNoLeidos { get; set; }
        public string MovimientosNoEncontrados { get; set; }
        public string MovimientosCuasifaltantes { get; set; }
        public string MovimientosPrecios { get; set; }
        public string MovimientosFrentes { get; set; }
        public string MovimientosFaltantes { get; set; }
        public string Bitacora { get; set; }
        public string Categoria { get; set; }

        public string Error { get; set; }

        public string Imagenes { get; set; }

        public string MovimientosLotes { get; set; }

        public string MovimientosVencimientos { get; set; }

        public string Encuesta { get; set; }

    }
}
