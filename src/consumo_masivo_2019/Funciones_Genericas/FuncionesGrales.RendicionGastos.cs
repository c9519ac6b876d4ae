/*
 * Reads and updates local database rows that tie stores to a route date and a session, plus the
 * expense-report images stored under that session. Methods that take a store id and a date find
 * the store's row for that date. Its session id is the key the image methods use to count, list or
 * delete images. Each method opens its own connection from contexto.CreateSyncDB and disposes it
 * before returning, so calls share no state except the stored rows. Most getters hide failures
 * behind null, empty string or zero, while the survey-result readers rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using consumomasivo_masivo_2019.Context;


namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Builds display labels such as "15 - CENTRO" from IdTienda "15" and DesTienda "Centro",
        /// sorted by store name, for rows whose FechaAltaRecorrido string equals fecha exactly. No
        /// match yields an empty list; any exception, including one from a null DesTienda, yields
        /// null and discards any labels already added.
        /// </summary>
        public List<string> GetTiendasRALLEVAN(string fecha)
        {
            List<string> lista = new List<string>();
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    var query = from l in db.Table<Entidades.EntidadRelacionTiendaGrupo>() where l.FechaAltaRecorrido == fecha  orderby l.DesTienda select l;

                    foreach (var item in query)
                    {
                        lista.Add(item.IdTienda + " - " + item.DesTienda.ToUpper());
                    }
                }

                return lista;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns Estado of the first row for the store and date. When no row matches,
        /// FirstOrDefault gives null and reading Estado throws, so the catch returns an empty
        /// string, the same value as a failed query.
        /// </summary>
        public string GetEstadoRendicionGastoRALLEVAN(string idtienda, string fecha)
        {
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    var query = from l in db.Table<Entidades.EntidadRelacionTiendaGrupo>() where l.IdTienda == idtienda && l.FechaAltaRecorrido == fecha select l;
                    return query.FirstOrDefault().Estado;
                }


            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets Estado on the first matching row to the value from Estado_RG_Enviado and saves it
        /// with Update. A missing row is skipped silently, but database errors are rethrown to the
        /// caller, unlike the getters here.
        /// </summary>
        public void ActualizarEstadoRendicionGastoRALLEVAN(string idtienda, string fecha)
        {
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    var query = from l in db.Table<Entidades.EntidadRelacionTiendaGrupo>() where l.IdTienda == idtienda && l.FechaAltaRecorrido == fecha select l;
                    var celda = query.FirstOrDefault();

                    if (celda != null)
                    {
                        celda.Estado = Estado_RG_Enviado();
                        db.Update(celda);
                    }
                  
                }


            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Looks the row up by its session id instead of store and date; returns null both when
        /// nothing matches and when the query fails.
        /// </summary>
        public Entidades.EntidadRelacionTiendaGrupo GetRendicionGastoRALLEVAN(string idsessionTiendaGrupo)
        {
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    var query = from l in db.Table<Entidades.EntidadRelacionTiendaGrupo>() where l.IdSessiontiendaGrupo == idsessionTiendaGrupo select l;
                    return query.FirstOrDefault();
                }


            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes every image row for the session one at a time, then queries again to confirm
        /// none are left. Returns "OK" on success and also when there were no images, a fixed
        /// message if rows survive, or the exception message, so callers must compare the text
        /// against "OK".
        /// </summary>
        public string EliminarImagenesTicketRALLEVAN(string idsessionTiendaGrupo)
        {

            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    var _listImagenes = (from l in db.Table<Entidades.EntidadImagenesRendicionGasto>() where l.IdSessionTiendaGrupo == idsessionTiendaGrupo select l).ToList();
                    if (_listImagenes.Count > 0)
                    {
                        foreach (var item in _listImagenes)
                        {
                            db.Delete(item);
                        }

                        // The second query checks that the deletes actually removed the rows
                        // before success is reported.
                        var _listresult = (from l in db.Table<Entidades.EntidadImagenesRendicionGasto>() where l.IdSessionTiendaGrupo == idsessionTiendaGrupo select l).ToList();
                        if (_listresult.Count > 0)
                        {
                            return "No se pudieron eliminar las imagenes de la tienda";
                        }
                    }

                }
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Counts image rows for the session; a failed query also returns 0, so callers cannot tell
        /// an error from having no images.
        /// </summary>
        public int GetCantidadImagenesRendicionGastoRALLEVAN(string idsessionTiendaGrupo)
        {
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    var _record = from l in db.Table<Entidades.EntidadImagenesRendicionGasto>() where l.IdSessionTiendaGrupo == idsessionTiendaGrupo select l;
                    return _record.Count();
                }


            }
            catch (Exception ex)
            {
                return 0;
            }

        }

        /// <summary>
        /// ToList runs inside the using block so the rows are read before the connection is
        /// disposed; null means the query failed.
        /// </summary>
        public IList<Entidades.EntidadImagenesRendicionGasto> GetImagenesRendicionGastoRALLEVAN(string idsessionTiendaGrupo)
        {
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    return (from l in db.Table<Entidades.EntidadImagenesRendicionGasto>() where l.IdSessionTiendaGrupo == idsessionTiendaGrupo select l).ToList();
                }


            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup as the Estado getter: a missing row or any error gives an empty string,
        /// never null.
        /// </summary>
        public string GetKmEstablecidosRALLEVAN(string idtienda, string fecha)
        {
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    var query = from l in db.Table<Entidades.EntidadRelacionTiendaGrupo>() where l.IdTienda == idtienda && l.FechaAltaRecorrido == fecha select l;
                    return query.FirstOrDefault().KmEstablecidos;
                }


            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Maps a store and date to the session id used by the image methods above; an empty string
        /// means no row was found or the query failed.
        /// </summary>
        public string GetIdSessionRelacionTiendaGrupoRALLEVAN(string idtienda, string fecha)
        {
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    var query = from l in db.Table<Entidades.EntidadRelacionTiendaGrupo>() where l.IdTienda == idtienda && l.FechaAltaRecorrido == fecha select l;
                    return query.FirstOrDefault().IdSessiontiendaGrupo;
                }


            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns KmRecorridos as stored text, with no numeric parsing; a missing row gives an
        /// empty string.
        /// </summary>
        public string GetKmRecorridosRALLEVAN(string idtienda, string fecha)
        {
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    var query = from l in db.Table<Entidades.EntidadRelacionTiendaGrupo>() where l.IdTienda == idtienda && l.FechaAltaRecorrido == fecha select l;
                    return query.FirstOrDefault().KmRecorridos;
                }


            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Loads all survey detail rows without filtering; errors propagate to the caller.
        /// </summary>
        public IList<consumomasivo_masivo_2019.Entidades.EntidadEncuestaDetalle> GetEncuestaDetalle()
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    return db.Table<consumomasivo_masivo_2019.Entidades.EntidadEncuestaDetalle>().ToList();
                }
            }
            catch (Exception z)
            {

                throw z;
            }
        }

        /// <summary>
        /// Filters survey results on both Muestra and IdProveedor with exact string equality.
        /// </summary>
        public IList<consumomasivo_masivo_2019.Entidades.EntidadEncuestaResultado> GetBitacoraResultadoXMuestraProveedor(string muestra, string proveedor)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    var _query = from l in db.Table<consumomasivo_masivo_2019.Entidades.EntidadEncuestaResultado>() where l.Muestra == muestra && l.IdProveedor == proveedor select l;
                    return _query.ToList();
                }
            }
            catch (Exception p)
            {
                throw p;
            }
        }

        /// <summary>
        /// Same as the previous reader but matches Muestra only, so it returns results for all
        /// suppliers.
        /// </summary>
        public IList<consumomasivo_masivo_2019.Entidades.EntidadEncuestaResultado> GetBitacoraResultadoXMuestra(string muestra)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    var _query = from l in db.Table<consumomasivo_masivo_2019.Entidades.EntidadEncuestaResultado>() where l.Muestra == muestra select l;
                    return _query.ToList();
                }
            }
            catch (Exception p)
            {
                throw p;
            }
        }

    }
}
