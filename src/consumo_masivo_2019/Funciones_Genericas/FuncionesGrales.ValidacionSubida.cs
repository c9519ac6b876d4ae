/*
 * Checks whether a sample's captured data is complete enough to upload, and turns the result into
 * a message for the user. ValidarInformacionSubir reads the sample's schedule (cronograma) and its
 * movements. For the checks it runs, it stores either "OK" or a Spanish message in one
 * EntidadLstValidacion. Most checks depend on whether GetFuncionesXPerfilFuncion returns a
 * function's own description, which either switches a check on or changes what it requires.
 * DevolverMensaje then joins every non-"OK" field into one newline-separated string.
 * ProcesarMultimotivos separately stores a check flag on a single movement in the sync database.
 */
using System;
using System.Linq;
using SQLite;
using consumomasivo_masivo_2019.Entidades;
using consumomasivo_masivo_2019.Context;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        #region Validación de subida
        /// <summary>
        /// Returns the result object instead of throwing. If anything inside throws, Error holds
        /// the exception message and the fields already assigned keep their values.
        /// </summary>
        public EntidadLstValidacion ValidarInformacionSubir(string muestra, int perfil)
        {
            EntidadLstValidacion lstValidacion = new EntidadLstValidacion();
            try
            {
                // These state codes are read once and then compared with each movement's Estado*
                // fields in the queries below.
                string vPrecio = Precio();
                string vFrente = FrenteProducto();
                string vCantidad = Cuasifaltante();
                string vLote = Lote();
                string vVencimiento = Vencimiento();
                EntidadCronograma cronograma = GetCronogramaPorMuestra(muestra);
                #region Inicializo el EntidadLstValidacion
                // Clearing every field first matters on the exception path. A check that never ran
                // keeps "", which DevolverMensaje treats as not "OK". No bitácora check runs here,
                // so Bitacora passes.
                lstValidacion.Error = "";
                lstValidacion.Bitacora = "OK";
                lstValidacion.Categoria = "";
                lstValidacion.Imagenes = "";
                lstValidacion.MovimientosCuasifaltantes = "";
                lstValidacion.MovimientosFaltantes = "";
                lstValidacion.MovimientosFrentes = "";
                lstValidacion.MovimientosNoEncontrados = "";
                lstValidacion.MovimientosNoLeidos = "";
                lstValidacion.MovimientosPrecios = "";
                lstValidacion.MovimientosVencimientos = "";
                lstValidacion.MovimientosLotes = "";
                #endregion
                #region No Leidos
                // Any single movement of the sample in the NoLeido state fails this check.
                lstValidacion.MovimientosNoLeidos = GetMovimientosXEstado(muestra, NoLeido()).ToList().Count() == 0 ? "OK" : "Hay Gtines NO LEIDOS.";
                #endregion
                #region No encontrados
                // A function counts as enabled for the profile when GetFuncionesXPerfilFuncion
                // returns an object whose Descripcion equals the code asked for, and every block
                // below uses that same test. With NE1 enabled and the first survey finished or
                // closed, not-found items are accepted. In every other case, including NE1
                // disabled, any NoEncuentro movement fails the check.
                if (GetFuncionesXPerfilFuncion(MenuNE1Releva()).Descripcion == MenuNE1Releva())
                {
                    if (cronograma.EstadoPrimerRelevamiento == EstadoRelevaFinalizado() || cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                    {
                        lstValidacion.MovimientosNoEncontrados = "OK";
                    }
                    else
                        lstValidacion.MovimientosNoEncontrados = GetMovimientosXEstado(muestra, NoEncuentro()).ToList().Count() == 0 ? "OK" : "Hay Gtines NO ENCONTRADOS.";
                }
                else
                    lstValidacion.MovimientosNoEncontrados = GetMovimientosXEstado(muestra, NoEncuentro()).ToList().Count() == 0 ? "OK" : "Hay Gtines NO ENCONTRADOS.";
                #endregion
                #region Precios/Frentes/Lotes/Vencimiento/Cantidades
                if (GetFuncionesXPerfilFuncion(MenuPrecioFrenteProducto()).Descripcion == MenuPrecioFrenteProducto())
                {
                    // A movement fails one of these five checks only when its state field equals
                    // the required code and its value is exactly string.Empty, so a null value
                    // does not match. For example, a row with EstadoPrecio equal to vPrecio and
                    // Precio "" fails Precios. The same row passes the other checks if its other
                    // state fields differ. Each check calls GetMovimientosXFrenteCantidadPrecio
                    // again.
                    lstValidacion.MovimientosCuasifaltantes = GetMovimientosXFrenteCantidadPrecio(muestra).ToList().Where(z => z.EstadoCuasifaltante == vCantidad && z.CuasifaltanteRelevado == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines que requieren CANTIDADES POR PRODUCTO.";
                    lstValidacion.MovimientosPrecios = GetMovimientosXFrenteCantidadPrecio(muestra).ToList()
                        .Where(z => z.EstadoPrecio == vPrecio && z.Precio == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines que requieren PRECIO.";
                    lstValidacion.MovimientosFrentes = GetMovimientosXFrenteCantidadPrecio(muestra).ToList()
                        .Where(z => z.EstadoFrenteProducto == vFrente && z.Frente == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines que requieren FRENTE POR PRODUCTO.";
                    lstValidacion.MovimientosLotes = GetMovimientosXFrenteCantidadPrecio(muestra).ToList()
                        .Where(z => z.EstadoLote == vLote && z.Lote == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines que requieren LOTE.";
                    lstValidacion.MovimientosVencimientos = GetMovimientosXFrenteCantidadPrecio(muestra).ToList()
                        .Where(z => z.EstadoVencimiento == vVencimiento && z.Vencimiento == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines que requieren VENCIMIENTO.";
                }
                else
                {
                    // With the price/front function disabled for the profile, all five checks
                    // pass.
                    lstValidacion.MovimientosCuasifaltantes = "OK";
                    lstValidacion.MovimientosPrecios = "OK";
                    lstValidacion.MovimientosFrentes = "OK";
                    lstValidacion.MovimientosVencimientos = "OK";
                    lstValidacion.MovimientosLotes = "OK";
                }
                #endregion
                #region Faltantes
                // The first-survey block sets MovimientosFaltantes, and the second-survey block
                // below can overwrite it once the first survey is finished or closed (or when the
                // first block did not run). Until then the first block's result stands.
                if (GetFuncionesXPerfilFuncion(MenuReleva1()).Descripcion == MenuReleva1())
                {
                    // While the first survey is still open, any Faltante movement fails, whether
                    // or not Faltante1 is enabled. Once the first survey is finished or closed and
                    // Faltante1 is enabled, missing items are allowed, but each one needs a
                    // non-empty IdSubmotivo. For example, three Faltante rows with one IdSubmotivo
                    // "" give "Hay Gtines FALTANTES sin su motivo."
                    if (GetFuncionesXPerfilFuncion(FuncionFaltante1Releva()).Descripcion == FuncionFaltante1Releva())
                    {
                        if (cronograma.EstadoPrimerRelevamiento == EstadoRelevaFinalizado() || cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                        {
                            lstValidacion.MovimientosFaltantes = GetMovimientosXEstado(muestra, Faltante()).ToList().Where(z => z.IdSubmotivo == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines FALTANTES sin su motivo.";
                        }
                        else
                            lstValidacion.MovimientosFaltantes = GetMovimientosXEstado(muestra, Faltante()).ToList().Count() > 0 ? "No puede tener FALTANTES en el 1 relevamiento" : "OK";
                    }
                    else
                        lstValidacion.MovimientosFaltantes = GetMovimientosXEstado(muestra, Faltante()).ToList().Count() > 0 ? "No puede tener FALTANTES en el 1 relevamiento" : "OK";
                }
                // If the second-survey missing-item function is disabled, the result is "OK".
                if (GetFuncionesXPerfilFuncion(MenuReleva2()).Descripcion == MenuReleva2() && (lstValidacion.MovimientosFaltantes == string.Empty || cronograma.EstadoPrimerRelevamiento == EstadoRelevaFinalizado() || cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado()))
                {
                    // The second survey applies the same IdSubmotivo rule once it is finished or
                    // closed, and gives "OK" while it is open, replacing the first block's result.
                    // For example: the first survey is finished, a faltante has no motive, and the
                    // second survey is still open. The first block's failure becomes "OK" here.
                    if (GetFuncionesXPerfilFuncion(FuncionFaltante2Releva()).Descripcion == FuncionFaltante2Releva())
                    {
                        if (cronograma.EstadoSegundoRelevamiento == EstadoRelevaFinalizado() || cronograma.EstadoSegundoRelevamiento == EstadoRelevaCerrado())
                        {
                            lstValidacion.MovimientosFaltantes = GetMovimientosXEstado(muestra, Faltante()).ToList().Where(z => z.IdSubmotivo == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines FALTANTES sin su motivo.";
                        }
                        else
                            lstValidacion.MovimientosFaltantes = "OK";
                    }
                    else
                        lstValidacion.MovimientosFaltantes = "OK";

                }
                #endregion

                #region Encuesta
                // The survey check runs only when the survey menu is enabled and the survey state
                // is finished; otherwise it passes.
                if (GetFuncionesXPerfilFuncion(MenuEncuesta()).Descripcion == MenuEncuesta() && cronograma.EstadoEncuesta == EstadoEncuestaFinalizado())
                {
                    EntidadLocal local = GetLocal(Convert.ToInt32(cronograma.IdLocaL));
                    // The header is picked by the local's IDTAMANIO, and its Aplica yields the
                    // total passed to GetCantidadEncuestasXLocal. A conversion that throws ends in
                    // the catch, with its message in Error.
                    EntidadEncuestaCabecera cabecera = GetMinimoItemCabecera(local.IDTAMANIO);
                    int totalEncuesta = GetTotalEncuestaCabecera(cabecera.Aplica);
                    int cantidadE = Convert.ToInt32(local.ENCUESTAS);
                    // When cantidadE is 0, the query is skipped and Encuesta is "OK". Otherwise,
                    // any row returned by GetCantidadEncuestasXLocal gives the
                    // unanswered-questions message.
                    lstValidacion.Encuesta = cantidadE != 0 ? GetCantidadEncuestasXLocal(cronograma, totalEncuesta, cantidadE).ToList().Count() == 0 ? "OK" : "Hay preguntas no contestadas en las encuestas." : lstValidacion.Encuesta = "OK";
                }
                else
                {
                    lstValidacion.Encuesta = "OK";
                }
                #endregion

                #region Categoria
                if (GetFuncionesXPerfilFuncion(MenuFrenteCategoria()).Descripcion == MenuFrenteCategoria())
                {
                    // Here a missing quantity is a null CantidadRelevada, unlike the empty-string
                    // tests on movements.
                    lstValidacion.Categoria = GetRelevaCategoria(cronograma).ToList().Where(z => z.CantidadRelevada == null).ToList().Count() == 0 ? "OK" : "Hay frentes por categoría que no tienen cantidades.";
                }
                else
                {
                    lstValidacion.Categoria = "OK";
                }
                #endregion
                #region Imagenes
                lstValidacion.Imagenes = GetImagenes(muestra).ToList().Count == 0 ? "OK" : "OK";
                #endregion
                return lstValidacion;
            }
            catch (Exception ex)
            {

                // Only Error changes here, so any check that already stored a message keeps it.
                lstValidacion.Error = ex.Message.ToString();
                return lstValidacion;
            }
        }

        /// <summary>
        /// Sets checkMultiMotivo to "1" or "0" on the sample's movement whose CodigoEan matches
        /// gtin. Any exception, including a null gtin reaching Trim, is swallowed, so the caller
        /// learns nothing about success or failure.
        /// </summary>
        public void ProcesarMultimotivos(string gtin, bool chk, string muestra)
        {
            try
            {
                // The using block disposes the connection even when the query or update throws.
                using (SQLiteConnection cn = contexto.CreateSyncDB())
                {
                    // The comparison is exact, so a stored EAN with surrounding spaces would not
                    // match the trimmed code.
                    string codigo = gtin.Trim();
                    // If several rows share the EAN and sample, only the first one returned is
                    // flagged.
                    var movimiento = cn.Table<EntidadMovimientos>().Where(z => z.CodigoEan == codigo && z.IdMuestra == muestra).FirstOrDefault();
                    if (movimiento != null)
                    {
                        if (chk)
                        {
                            movimiento.checkMultiMotivo = "1";
                        }
                        else
                        {
                            movimiento.checkMultiMotivo = "0";
                        }
                        // The whole row is written back by its primary key. When no movement
                        // matches, nothing is written.
                        cn.Update(movimiento);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Joins each field that is not "OK" in a fixed order: not found, not read, quantities,
        /// missing, fronts, prices, lots, expiry, category, bitácora, survey. Each message gets a
        /// trailing "\n". For example, failed NoLeidos and Precios give "Hay Gtines NO LEIDOS.\nHay
        /// Gtines que requieren PRECIO.\n". Error is not read, so an exception from
        /// ValidarInformacionSubir appears only if the caller reads Error.
        /// </summary>
        public string DevolverMensaje(EntidadLstValidacion lstValidacion)
        {
            string respuesta = string.Empty;
            try
            {
                if (lstValidacion.MovimientosNoEncontrados != "OK")
                {
                    respuesta = respuesta + lstValidacion.MovimientosNoEncontrados + "\n";
                }
                if (lstValidacion.MovimientosNoLeidos != "OK")
                {
                    respuesta = respuesta + lstValidacion.MovimientosNoLeidos + "\n";
                }
                if (lstValidacion.MovimientosCuasifaltantes != "OK")
                {
                    respuesta = respuesta + lstValidacion.MovimientosCuasifaltantes + "\n";
                }
                if (lstValidacion.MovimientosFaltantes != "OK")
                {
                    respuesta = respuesta + lstValidacion.MovimientosFaltantes + "\n";
                }
                if (lstValidacion.MovimientosFrentes != "OK")
                {
                    respuesta = respuesta + lstValidacion.MovimientosFrentes + "\n";
                }
                if (lstValidacion.MovimientosPrecios != "OK")
                {
                    respuesta = respuesta + lstValidacion.MovimientosPrecios + "\n";
                }
                if (lstValidacion.MovimientosLotes != "OK")
                {
                    respuesta = respuesta + lstValidacion.MovimientosLotes + "\n";
                }
                if (lstValidacion.MovimientosVencimientos != "OK")
                {
                    respuesta = respuesta + lstValidacion.MovimientosVencimientos + "\n";
                }
                if (lstValidacion.Categoria != "OK")
                {
                    respuesta = respuesta + lstValidacion.Categoria + "\n";
                }
                if (lstValidacion.Bitacora != "OK")
                {
                    respuesta = respuesta + lstValidacion.Bitacora + "\n";
                }
                if (lstValidacion.Encuesta != "OK")
                {
                    respuesta = respuesta + lstValidacion.Encuesta + "\n";
                }
                // An empty result means every field read above equals "OK".
                if (respuesta == string.Empty)
                {
                    respuesta = "OK";
                }
                return respuesta;

            }
            catch (Exception ex)
            {

                // A null lstValidacion lands here, and the exception text is returned in place of
                // a validation message.
                return ex.Message.ToString();
            }
        }
    }
}
