/*
 * Read-only lookups against the local SQLite database for survey answers, survey headers, supplier
 * observations, photo rules, survey-progress rows, table existence and user data. Each method
 * opens its own connection through contexto.CreateSyncDB inside a using block, so calls share no
 * connection state and each connection is disposed when its method returns. Every query is turned
 * into a list, a count or a single row before that happens. Errors are handled per method: some
 * rethrow, while the existence checks and a few others turn failures into false, 0, a message text
 * or an empty user.
 */
using consumo_masivo_2019.Entidades;
using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Consulta las Observaciones Generales para proveedor
        /// </summary>
        public IList<EntidadObservacionGralProveedor> GetObservacionGralProveedor(string muestra)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // ToList runs the query here, while the connection is still open; handing back
                    // the deferred query would leave it to run after the using block has disposed
                    // the connection.
                    return cn.Table<EntidadObservacionGralProveedor>().Where(z => z.MUESTRA == muestra).ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Devuelve una lista con la respuestas de la pregunta
        /// de bitacora anterior
        /// </summary>
        public IList<EntidadEncuestaResultado> GetBitacoraResultadoXEncuesta(string encuesta, string muestra)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // A row is returned only when both the survey number and the sample match; no
                    // match gives an empty list, not null.
                    return cn.Table<EntidadEncuestaResultado>().Where(z => (z.NroEncuesta == encuesta) && (z.Muestra == muestra)).ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Devuelve listado de encuesta llenada
        /// </summary>
        public IList<EntidadEncuestaDetalle> GetEncuestaDetallexId(int id)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // Rows are filtered on IdEncuesta alone; the result is always a list, empty
                    // when the id has no details.
                    return cn.Table<EntidadEncuestaDetalle>().Where(z => z.IdEncuesta == id).OrderBy(x => x.IdEncuesta).ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Verifica si la encuesta llenada anteriormente
        /// </summary>
        public bool ExisteRespuestaBitacora(string muestra, string objProveedor, string idDetalle, string idEncuesta)
        {
            // Keeps the trimmed text before the first '-', so "123 - Name" becomes "123"; text
            // without '-' is used whole. This runs before the try, so a null objProveedor throws
            // to the caller instead of returning false.
            string proveedor = objProveedor.Split('-')[0].Trim();
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // All four keys must match; a single existing row is enough to count the
                    // question as already answered.
                    var cantidad = cn.Table<EntidadEncuestaResultado>().Where(z => z.Muestra == muestra && z.IdEncDetalle == idDetalle && z.IdEncuesta == idEncuesta && z.IdProveedor == proveedor).Count();
                    if (cantidad > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any database failure reads as "not answered", so the caller cannot tell an error
                // from a missing answer.
                return false;
            }
        }

        /// <summary>
        /// Verifica si la encuesta llenada anteriormente
        /// </summary>
        public bool ExisteRespuestaEncuesta(string muestra, string objEncuesta, string idDetalle, string idEncuesta)
        {
            // Keeps the trimmed text after the first '.', so "E.12" becomes "12". Text without a
            // '.' has no second part, and the index throws before the try, so the caller gets the
            // exception.
            string encuesta = objEncuesta.Split('.')[1].Trim();
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // The extracted piece is compared with NroEncuesta, unlike the bitacora check,
                    // which compares a supplier id.
                    var cantidad = cn.Table<EntidadEncuestaResultado>().Where(z => z.Muestra == muestra && z.IdEncDetalle == idDetalle && z.IdEncuesta == idEncuesta && z.NroEncuesta == encuesta).Count();
                    if (cantidad > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors read as "no earlier answer", as in ExisteRespuestaBitacora.
                return false;
            }
        }

        /// <summary>
        /// Obtiene encuestas Inventario
        /// </summary>
        public int GetTotalEncuestaCabecera(string aplica)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // Returns only how many headers have this Aplica value;
                    // GetEncuestaCabeceraZALVITIA uses the same filter and returns the rows.
                    return cn.Table<EntidadEncuestaCabecera>().Where(Z => Z.Aplica == aplica).Count();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Verifica si la campaña del mobile pertenece a la cadena y si pide foto
        /// </summary>
        public int GetPideFotoFaltante(EntidadMovimientos _movimiento, string _campania)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // Takes the first chain-supplier row whose client equals the movement's
                    // company. If none exists, _cadena is null, reading _cadena.idUser on the next
                    // query throws, and the catch returns 0.
                    var _cadena = cn.Table<EntidadCadenaProveedor>().Where(Z => Z.idCliente == _movimiento.CodEmpre).FirstOrDefault();
                    // Loads only applications of type "F".
                    var LEntidadAplicacion = cn.Table<EntidadAplicacion>().Where(Z => Z.Tipo == "F").ToList();
                    var LUsuarioAplicacion = cn.Table<EntidadUsusarioAplicacion>().Where(k => k.idUsuario == _cadena.idUser).ToList();

                    // In-memory inner join on idAplicacion: it keeps type "F" applications that
                    // are linked to the chain's user. One row is produced per matching pair.
                    var ListadoAplicacion = LEntidadAplicacion.Join(LUsuarioAplicacion, 
                                            t1 => t1.idAplicacion, t2 => t2.idAplicacion, 
                                            (t1, t2) => t1).ToList();

                    if(ListadoAplicacion == null)
                    {
                        return 0;
                    }
                    else
                    {
                        if (ListadoAplicacion.Count() > 0)
                        {
                            return 1;      //La cadena pide foto = true y la cadena pasada pertenece a los datos del usuario
                        }
                        else
                        {
                            return 0;      //La cadena pide foto= false  || La campaña no pide foto  || La campaña faltante no pertenece a los datos del usuario
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing chain row, yields 0, the same as "no photo
                // required".
                return 0;
            }
        }

        /// <summary>
        /// Obtiene encuetas Formulario
        /// </summary>
        public IList<EntidadEncuestaCabecera> GetEncuestaCabeceraZALVITIA(string aplica)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    return cn.Table<EntidadEncuestaCabecera>().Where(z => z.Aplica == aplica).ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Verifica si local ya tiene información de releva
        /// </summary>
        public bool ExisteRelevaCategoria(EntidadCronograma ecronograma)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // The schedule ids are converted to int to compare with the releva columns; if
                    // the conversion fails, the catch rethrows the exception.
                    var idLocal = Convert.ToInt32(ecronograma.IdLocaL);
                    var idCadena = Convert.ToInt32(ecronograma.IdCadena);

                    // All matching rows are loaded just to test whether at least one exists.
                    var RegistroReleva = cn.Table<EntidadRelevaCat2>().Where(x => x.IdCadena == idCadena && x.IdLocal == idLocal).ToList();

                    if (RegistroReleva.Count() > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Verifica si la tabla existe en la BD
        /// </summary>
        public bool ExisteTabla(string tabla)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // GetTableInfo reads the table's column list; a table that is not in the
                    // database gives an empty list, so zero columns means the table is absent.
                    List<SQLite.SQLiteConnection.ColumnInfo> columnas = cn.GetTableInfo(tabla);

                    if (columnas.Count > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch
            {
                // Any error is also reported as "table absent".
                return false;
            }
        }
        /// <summary>
        /// Verifica si la tabla existe en la BD
        /// </summary>
        public string ExisteTablaUsuario(string tabla)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // Same check as ExisteTabla, but the result comes back as the text "1" or "0".
                    List<SQLite.SQLiteConnection.ColumnInfo> columnas = cn.GetTableInfo(tabla);

                    if (columnas.Count > 0)
                        return "1";
                    else
                        return "0";
                }
            }
            catch (Exception ex)
            {
                // On failure the exception message is returned, so callers must treat any value
                // other than "1" or "0" as an error.
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Consultar Datos del Usuario
        /// </summary>
        public EntidadUsuario Get_Usuario(int idUser)
        {
            try
            {
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // FirstOrDefault gives null when no user has this id.
                    return cn.Table<EntidadUsuario>().Where(x => x.idUser == idUser).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                // A failure returns a new, empty user rather than null, so null means "not found"
                // while an empty object means the query failed.
                return new EntidadUsuario();
            }
        }
    }
}
