using System;
using System.Linq;
using SQLite;

using consumomasivo_masivo_2019.Entidades;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Stores the visit comment of the survey report for one sample and supplier, the row that
        /// GetComentarioXmuestra reads back. Inserts or updates one row per sample and supplier
        /// pair, as GuardarObservacionGralProveedor does. Returns "OK" or the exception message.
        /// </summary>
        public string GuardarComentarioVisita(string muestra, string proveedor, string comentario)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    // The supplier is trimmed, so the screen must pass the same trimmed code to
                    // GetComentarioXmuestra. A null supplier throws and is returned as the message.
                    proveedor = proveedor.ToString().Trim();

                    // Keyed like the reader: the first row for the sample and supplier, whatever
                    // its Tipo.
                    EntidadEncuestaResultadoObservacion observacion = db.Table<EntidadEncuestaResultadoObservacion>().Where(z => z.Muestra == muestra && z.IdProveedor == proveedor).FirstOrDefault();

                    if (observacion == null)
                    {
                        EntidadEncuestaResultadoObservacion nueva = new EntidadEncuestaResultadoObservacion()
                        {
                            Muestra = muestra,
                            IdProveedor = proveedor,
                            ComnetarioVisita = comentario
                        };
                        db.Insert(nueva);
                    }
                    else
                    {
                        observacion.ComnetarioVisita = comentario;
                        db.Update(observacion);
                    }

                    return "OK";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Marks the survey report of the sample's schedule row as finished, as
        /// AceptarFinalizarCargaEncuesta(muestra) does for the survey. Returns "OK" or a message,
        /// never throws.
        /// </summary>
        public string AceptarFinalizarInformeRelevamiento(string muestra)
        {
            return FinalizarPasoCronograma(muestra, cronograma => cronograma.EstadoInformeRelevamiento = EstadoInformeRelevamientoFinalizado());
        }
    }
}
