/*
 * Pairs a survey header's id, order, text and status with a list of EntidadEncuestaDetalle rows;
 * unlike the table entities, it has no key attribute.
 */
using SQLite;
using System.Collections.Generic;

namespace consumomasivo_masivo_2019.Entidades
{
    public class EntidadEncuestaCabeceraDetalle
    {
        public int IdEncuesta { get; set; }

        public int Orden { get; set; }

        public string Descripcion { get; set; }

        public string Estado { get; set; }

        public IList<EntidadEncuestaDetalle> LstDetalle { get; set; }
    }
}
