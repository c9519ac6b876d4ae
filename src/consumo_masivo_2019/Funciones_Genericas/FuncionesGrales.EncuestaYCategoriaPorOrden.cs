/*
 * Turns movement status codes into display labels and steps through survey headers and categories
 * by their Orden value in the local SQLite store. The two status methods compare the incoming
 * string with the text form of each Item code in turn and return the label for the first match, or
 * null. Each survey method opens its own sync connection, keeps the headers of one Aplica group,
 * and returns the nearest header at or after the given order (ascending) or at or before it
 * (descending), along with its detail rows sorted by their own Orden. Category stepping hands the
 * work to GetCategoria and returns its first result.
 */
using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace consumo_masivo_2019.Funciones_Genericas
{
   public partial class FuncionesGrales
    {
        /// <summary>
        /// Builds a label that carries movement data: a code change adds CambioCodigo, a faltante
        /// adds IdSubmotivo, and price-front-quantity returns the movement's own EstadoLectura as
        /// it is. An unmatched code or any exception returns null, so callers must handle null.
        /// </summary>
        public string GetEstadoValor(EntidadMovimientos eMovimientos, string estado)
        {
            try
            {
                // Codes are matched by exact string equality with ToString of each Item code, so a
                // status with extra spaces matches nothing and falls through to null.
                if (estado == ItemLeidos().ToString())
                {
                    return Leido();
                }
                else if (estado == ItemCambioCodigo().ToString())
                {
                    return Cambiocodigo() + " " + eMovimientos.CambioCodigo;
                }
                else if (estado == ItemFaltantes().ToString())
                {
                    // Example: IdSubmotivo 5 and Stock 3 with response true gives the Faltante
                    // label followed by "5 Cantidad: 3". With response false it gives the label
                    // followed by "5" only.
                    var response = VerificarCantidadMotivo(eMovimientos.IdSubmotivo.ToString().Trim());

                    if (!response)
                    {
                        return Faltante() + " " + eMovimientos.IdSubmotivo;
                    }
                    else
                    {
                        return Faltante() + " " + eMovimientos.IdSubmotivo + " Cantidad: " + eMovimientos.Stock;
                    }
                }
                else if (estado == ItemFrentePorCategoria().ToString())
                {
                    // A known status with no label returns an empty string, not null, so callers
                    // can tell it apart from an unknown code.
                    return string.Empty;
                }
                else if (estado == ItemPrecioFrenteCantidad().ToString())
                {
                    return eMovimientos.EstadoLectura;
                }
                else if (estado == ItemNoEncontrados().ToString())
                {
                    return NoEncuentro();
                }
                else
                {
                    return null;
                }


            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns only the label, with no movement data. A code change and a price both show as
        /// Leido, and FrentePorProducto shows as Cuasifaltante. This method checks
        /// ItemFrentePorProducto and ItemPrecio but not ItemPrecioFrenteCantidad, so that code
        /// returns null here while GetEstadoValor returns EstadoLectura for it.
        /// </summary>
        public string GetEstado(string estado)
        {
            try
            {
                if (estado == ItemLeidos().ToString())
                {
                    return Leido();
                }
                else if (estado == ItemCambioCodigo().ToString())
                {
                    return Leido();
                }
                else if (estado == ItemFaltantes().ToString())
                {
                    return Faltante();
                }
                else if (estado == ItemFrentePorCategoria().ToString())
                {
                    return string.Empty;
                }
                else if (estado == ItemFrentePorProducto().ToString())
                {
                    return Cuasifaltante();
                }
                else if (estado == ItemNoEncontrados().ToString())
                {
                    return NoEncuentro();
                }
                else if (estado == ItemPrecio().ToString())
                {
                    return Leido();
                }
                else
                {
                    return null;
                }


            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the current survey step or the next one in the aplica group. vOrden must be an
        /// integer string. If not, Convert.ToInt32 throws and the catch rethrows it.
        /// </summary>
        public EntidadEncuestaCabeceraDetalle GetEncuestaCabeceraPorOrdenAscendente(string vOrden, int contador, string aplica)
        {
            try
            {
                using (var dbConnection = contexto.CreateSyncDB())
                {
                    // Subtracting one and testing with > works the same as >= for whole numbers.
                    // Example: vOrden "3" gives 2, so headers with Orden 3, 4 and so on qualify,
                    // and Orden 3 is returned if it exists, otherwise 4.
                    var siguientemenosuno = Convert.ToInt32(vOrden) - 1;
                    IList<EntidadEncuestaCabecera> lstCabecera;
                    IList<EntidadEncuestaDetalle> lstDetalle;

                    lstCabecera = dbConnection.Table<EntidadEncuestaCabecera>().Where(z => z.Orden > siguientemenosuno && z.Aplica == aplica).OrderBy(z => z.Orden).ToList();
                    // Every detail row is read into memory once, and the rows for the chosen
                    // header are picked out in the projection below.
                    lstDetalle = dbConnection.Table<EntidadEncuestaDetalle>().ToList();

                    // The loop returns on its first pass, so only the header with the lowest
                    // qualifying Orden is used. An empty list skips the loop and gives null.
                    foreach (var item in lstCabecera)
                    {
                        return new EntidadEncuestaCabeceraDetalle()
                        {
                            IdEncuesta = item.Id,
                            Orden = item.Orden,
                            Descripcion = item.Descripcion,
                            LstDetalle = lstDetalle.Where(t1 => t1.IdEncuesta == item.Id).OrderBy(t1 => t1.Orden).ToList()
                        };
                    }

                    return null;
                }


            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Finds the first step of the survey for a store size. Hipermercado, Supermercado,
        /// Minimercado and Proximercado map to the Retails group, and any other value maps to
        /// Farmacias. A null tamanio throws on ToString and is rethrown.
        /// </summary>
        public EntidadEncuestaCabecera GetMinimoItemCabecera(string tamanio)
        {
            try
            {
                using (var dbConnection = contexto.CreateSyncDB())
                {
                    var aplica = tamanio.ToString().Trim() == Hipermercado().ToString() ? Retails() : tamanio.ToString().Trim() == Supermercado().ToString() ? Retails() : tamanio.ToString().Trim() == Minimercado().ToString() ? Retails() : tamanio.ToString().Trim() == Proximercado().ToString() ? Retails() : Farmacias();

                    // Returns the header with the lowest Orden in the group, or null if the group
                    // has no headers.
                    return dbConnection.Table<EntidadEncuestaCabecera>().Where(z => z.Aplica == aplica).OrderBy(z=>z.Orden).FirstOrDefault();
                }


            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Same lookup as GetMinimoItemCabecera, but the caller passes the Aplica group directly
        /// with no size mapping.
        /// </summary>
        public EntidadEncuestaCabecera GetMinimoItemCabeceraBitacora(string tipo)
        {
            try
            {
                using (var dbConnection = contexto.CreateSyncDB())
                {
                    return dbConnection.Table<EntidadEncuestaCabecera>().Where(z => z.Aplica == tipo).OrderBy(z => z.Orden).FirstOrDefault();
                }


            }
            catch (Exception)
            {

                throw;
            }
        }

    
        /// <summary>
        /// Same logic as GetEncuestaCabeceraPorOrdenAscendente, with tipo as the Aplica filter.
        /// Example: vOrden "1" returns the header with Orden 1 if it exists, otherwise the next
        /// higher one.
        /// </summary>
        public EntidadEncuestaCabeceraDetalle GetEncuestaCabeceraPorOrdenAscendenteZALVITIA(string vOrden, int contador, string tipo)
        {
            try
            {
                using (var dbConnection = contexto.CreateSyncDB())
                {
                    var siguientemenosuno = Convert.ToInt32(vOrden) - 1;
                    IList<EntidadEncuestaCabecera> lstCabecera;
                    IList<EntidadEncuestaDetalle> lstDetalle;

                    lstCabecera = dbConnection.Table<EntidadEncuestaCabecera>().Where(z => z.Orden > siguientemenosuno && z.Aplica == tipo).OrderBy(z => z.Orden).ToList();
                    lstDetalle = dbConnection.Table<EntidadEncuestaDetalle>().ToList();

                    foreach (var item in lstCabecera)
                    {
                        return new EntidadEncuestaCabeceraDetalle()
                        {
                            IdEncuesta = item.Id,
                            Orden = item.Orden,
                            Descripcion = item.Descripcion,
                            LstDetalle = lstDetalle.Where(t1 => t1.IdEncuesta == item.Id).OrderBy(t1 => t1.Orden).ToList()
                        };
                    }

                    return null;
                }


            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Mirror of the ascending lookup. It returns the header at or before vOrden, with the
        /// highest Orden first.
        /// </summary>
        public EntidadEncuestaCabeceraDetalle GetEncuestaCabeceraPorOrdenDescendente(string vOrden, string aplica)
        {
            try
            {
                using (var dbConnection = contexto.CreateSyncDB())
                {
                    // Adding one and testing with < works the same as <=. Example: vOrden "3"
                    // gives 4, so headers with Orden 3, 2, 1 qualify, and Orden 3 is returned if
                    // it exists, otherwise 2.
                    var ordenMasUno = Convert.ToInt32(vOrden) + 1;
                    // Details are loaded before the headers here, unlike the ascending methods.
                    // The result is the same because no row changes between the two reads.
                    var lstDetalle = dbConnection.Table<EntidadEncuestaDetalle>().ToList();
                    IList<EntidadEncuestaCabecera> lstCabecera;

                    lstCabecera = dbConnection.Table<EntidadEncuestaCabecera>().Where(z => z.Orden < ordenMasUno && z.Aplica == aplica).OrderByDescending(z => z.Orden).ToList();

                    // Only the first header is used, which is the one with the highest qualifying
                    // Orden. An empty list gives null.
                    foreach (var item in lstCabecera)
                    {
                        return new EntidadEncuestaCabeceraDetalle()
                        {
                            IdEncuesta = item.Id,
                            Orden = item.Orden,
                            Descripcion = item.Descripcion,
                            LstDetalle = lstDetalle.Where(t1 => t1.IdEncuesta == item.Id).OrderBy(t1 => t1.Orden).ToList()
                        };
                    }

                    return null;

                }


            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// cronograma's IdLocaL and IdCadena, and vOrden, must each convert to Int32. Otherwise the
        /// call throws and the catch rethrows it.
        /// </summary>
        public EntidadRelevaCat2 GetCategoriasPorOrdenAscendente(EntidadCronograma cronograma, string vOrden, int contador, string busqueda)
        {
            try
            {
                using (var dbConnection = contexto.CreateSyncDB())
                {
                    IList<EntidadRelevaCat2> objListado;
                    var siguientemenosuno = Convert.ToInt32(vOrden) - 1;
                    var idLocal = Convert.ToInt32(cronograma.IdLocaL);
                    var idCadena = Convert.ToInt32(cronograma.IdCadena);


                    // GetCategoria receives the Ascendente direction and vOrden minus one.
                    // Filtering and sorting by order happen there, not in this method.
                    objListado = GetCategoria(cronograma,Ascendente(),siguientemenosuno,busqueda);

                    // Returns the first entry in the order GetCategoria gives. An empty list skips
                    // the loop and gives null.
                    foreach (var entidad in objListado)
                    {
                        return entidad;
                    }

                    return null;


                }


            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
