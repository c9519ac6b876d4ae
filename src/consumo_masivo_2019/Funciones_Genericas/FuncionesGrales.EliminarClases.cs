/*
 * Clears locally stored survey data from the SQLite database opened through `contexto`. Each
 * method deletes rows one at a time, queries again to confirm that none are left, and reports the
 * outcome as a string. The string is "OK", a Spanish message for the user, or the text of any
 * exception. No transaction is used, so rows deleted before a failure stay deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android;
using Android.Locations;
using System.Threading.Tasks;
using Android.Content.Res;
using Java.IO;
using Newtonsoft.Json;
using consumomasivo_masivo_2019.Entidades;
using consumo_masivo_2019.ImportService;
using SQLite;
using System.Runtime.Remoting.Contexts;
using Android.Graphics;
using Android.Net;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {

        /// <summary>
        /// Drops the whole header and detail tables for every sample, but deletes result and
        /// observation rows only where `Muestra` equals `muestra`. Observations are touched only
        /// after a second query finds no results left for the sample. Callers must compare the
        /// returned string with "OK".
        /// </summary>
        public async Task<string> EliminarClaseImportacion(string muestra)
        {
            string resultado = "0";

            try
            {
                var sq_conn = this.contexto.CreateAsyncDB();

                // The existence check and `IF EXISTS` both guard the drop, so a missing table is
                // skipped instead of raising an error.
                if (await this.ExisteTablaAsync(sq_conn, typeof(EntidadEncuestaCabecera).Name))
                {
                    await sq_conn.ExecuteAsync("DROP TABLE IF EXISTS " + typeof(EntidadEncuestaCabecera).Name);
                }

                if (await this.ExisteTablaAsync(sq_conn, typeof(EntidadEncuestaDetalle).Name))
                {
                    await sq_conn.ExecuteAsync("DROP TABLE IF EXISTS " + typeof(EntidadEncuestaDetalle).Name);
                }

                // Each `DeleteAsync` call removes one matched row. For example, five results for
                // the sample mean five separate deletes.
                List<EntidadEncuestaResultado> encuestaResultado = await sq_conn.Table<EntidadEncuestaResultado>()
                                                                                        .Where(z => z.Muestra == muestra)
                                                                                        .ToListAsync();
                if (encuestaResultado.Count > 0)
                {
                    foreach (var fila in encuestaResultado)
                    {
                        await sq_conn.DeleteAsync(fila);
                    }

                    // Querying again confirms the deletes took effect. If any row is still
                    // present, the observations are left untouched and the failure message naming
                    // the sample is returned.
                    List<EntidadEncuestaResultado> resultadosRestantes = await sq_conn.Table<EntidadEncuestaResultado>()
                                                                                        .Where(z => z.Muestra == muestra)
                                                                                        .ToListAsync();

                    if (resultadosRestantes.Count == 0)
                    {
                        List<EntidadEncuestaResultadoObservacion> observaciones = await sq_conn.Table<EntidadEncuestaResultadoObservacion>()
                                                                                                                            .Where(z => z.Muestra == muestra)
                                                                                                                            .ToListAsync();
                        // For example, a sample with 3 results and 0 observations deletes the 3
                        // results, finds 0 remaining and 0 observations, and returns "OK".
                        if (observaciones.Count > 0)
                        {
                            foreach (var fila in observaciones)
                            {
                                await sq_conn.DeleteAsync(fila);
                            }

                            List<EntidadEncuestaResultadoObservacion> observacionesRestantes = await sq_conn.Table<EntidadEncuestaResultadoObservacion>()
                                                                                                                                            .Where(z => z.Muestra == muestra)
                                                                                                                                            .ToListAsync();
                            // The result rows are already gone at this point, so this message
                            // reports a partial clear: results are removed and some observations
                            // remain.
                            if (observacionesRestantes.Count > 0)
                            {
                                resultado = "No se pudieron eliminar las observaciones de las bitacoras asignadas para la muestra " + muestra + ", intente nuevamente traer la bitacoras.";
                            }
                            else
                            {
                                resultado = "OK";
                            }
                        }
                        else
                        {
                            resultado = "OK";
                        }
                    }
                    else
                    {
                        resultado = "No se pudieron eliminar las bitacoras asignadas para la muestra " + muestra + ", intente nuevamente traer la bitacoras.";
                    }
                }
                else
                {
                    // "OK" is returned when the sample has no results, even though the header and
                    // detail tables were already dropped above. Observations for the sample are
                    // not checked in this case.
                    resultado = "OK";
                }
            }
            catch (Exception ex)
            {
                // An exception partway through leaves every earlier drop and delete in place. Only
                // the message is returned.
                resultado = ex.Message;
            }

            return resultado;
        }

        /// <summary>
        /// Removes the stored category rows for one campaign, chain and store. It follows the same
        /// delete-then-verify pattern and returns "OK", a message, or the exception text.
        /// </summary>
        public async Task<string> EliminarClaseCategoria( int campania, int  cadena, int local)
        {
            String objRetorno = "0";

            try
            {
               var sq_conn = this.contexto.CreateAsyncDB();

               // A row matches only if all three ids are equal. Rows for another store in the same
               // campaign and chain are kept.
               List<EntidadRelevaCat2>    categoriarelevamiento =await sq_conn.Table<EntidadRelevaCat2>()
                                                                       .Where(z => z.IdCampaña == campania && z.IdCadena == cadena && z.IdLocal == local).ToListAsync();
                if (categoriarelevamiento.Count > 0)
                {
                   
                    foreach (var fila in categoriarelevamiento)
                    {
                        await sq_conn.DeleteAsync(fila);
                    }
                    
                    List<EntidadRelevaCat2>  objcategoriarelevamiento =  await sq_conn.Table<EntidadRelevaCat2>()
                                                                    .Where(z => z.IdCampaña == campania && z.IdCadena == cadena && z.IdLocal == local).ToListAsync();

                    // Any row still matching after the deletes makes the method return the message
                    // asking the user to fetch the categories again.
                    if (objcategoriarelevamiento.Count > 0)
                    {
                        objRetorno = "No se pudieron eliminar las categorias, intente nuevamente traer las categorias.";

                    }
                    else
                    {
                        objRetorno = "OK";
                    }

                }
                else
                {
                    // No matching rows counts as success.
                    objRetorno = "OK";
                }

            }
            catch (Exception e)
            {
                // The exception text is returned to the caller instead of being thrown, and rows
                // already deleted are not restored.
                objRetorno = e.Message;

            }

            return objRetorno;
        }

    }

}
