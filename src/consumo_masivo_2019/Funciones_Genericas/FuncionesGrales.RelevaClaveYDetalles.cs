/*
 * Builds and stamps local SQLite records for the scan movements of a store visit, plus cleanup and
 * lookup helpers over the same database. Each async method opens its own connection with
 * contexto.CreateAsyncDB and converts the movement's chain, local and key codes to integers.
 * Several methods first set a state column on the existing rows for that key and sample. They then
 * query counts or rows and return a new entity filled with the current time from Variables.now and
 * the GrabadoLocal.grabado state. GetCuasifaltanteAsync also writes its results into
 * con_RelCuasifaltanteEscaneado. The synchronous readers open a connection in a using block, so it
 * is disposed even when the query throws.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using consumo_masivo_2019.Entidades;
using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;
using SQLite;
using System.Net.Http;
using static consumo_masivo_2019.Entidades.Procesa_XML;
using System.Linq;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        //Metodo de Escaneos

        /// <summary>
        /// Obtengo la lista de productos escaneados en el movimiento SITC
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public async Task SetEstadoPrecioAsync(EntidadMovimientos item)
        {
            // Counts this key's scanned price rows for the chain and local, leaving out re-scans.
            // Only when that count equals the movement's CantClaves does it mark the category row
            // and copy quasi-missing rows. Example: CantClaves "5" with 5 rows where reEscaneo = 0
            // sets state 6, while 4 rows leave the database unchanged. Convert.ToInt32 throws on a
            // non-numeric code, and the exception reaches the caller.
            var con = contexto.CreateAsyncDB();
            int idCadena = Convert.ToInt32(item.CodCadena);
            int idLocal = Convert.ToInt32(item.CodLocal);

            int cantEscaneados = await con.ExecuteScalarAsync<int>(@"Select COUNT(idrelevacategoria) As CantidadEscaneados
                                                                       FROM EntidadPrecio
                                                                       Where idCadena = ?
                                                                       and idLocal = ?
                                                                       and idClaveRelevada = ?
                                                                       and reEscaneo = 0", idCadena, idLocal, Convert.ToInt32(item.IdClave));

            // When the counts differ the method ends without writing anything.
            if (cantEscaneados == Convert.ToInt32(item.CantClaves))
            {
                await con.ExecuteAsync("UPDATE EntidadRelevaCat2 SET EstadoRelevaCategoria = 6 where Id = ?", item.Id);

                // The INSERT below needs the EntidadCuasifaltante table, so its absence skips the
                // copy instead of failing the query. The check runs even when tomaCuasifaltante is
                // off.
                bool existeTabla = await ExisteTablaAsync(con,"EntidadCuasifaltante");

                if (Variables.tomaCuasifaltante && existeTabla)
                {                  
                    // Copies the matching pre-survey rows with their state forced to 0. The price
                    // movement goes into Movimiento and the movement's own Movimiento value into
                    // Muestra. Nothing checks for rows already copied, so each call that reaches
                    // this point runs the copy again.
                    await con.ExecuteAsync("INSERT INTO EntidadCuasifaltante(Id, CodRelevaCuasifaltanteCategoria, CodCadena, CodLocal, CodClave, Muestra, Vuelta, MedidaRelevada, Duracion, IdCadena, IdLocal, IdClave, Movimiento, Fecha, EstadoRelevaCuasifaltanteCategoria, Sincronizo) " +
                    "SELECT Id, CodRelevaCuasifaltanteCategoria, CodCadena, CodLocal, CodClave, Muestra, Vuelta, MedidaRelevada, Duracion, IdCadena, IdLocal, IdClave, Movimiento, Fecha, 0 As EstadoRelevaCuasifaltanteCategoria, Sincronizo FROM EntidadPreRelevaCuasifaltanteCategoria WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? AND Movimiento = ? AND Muestra = ?", idCadena, idLocal, item.IdClave, Variables.movimientoSITCPrecio, item.Movimiento);
                }

                return;
            }
        }

        /// <summary>
        /// The body is empty, so the returned task completes at once and nothing is changed.
        /// </summary>
        public async Task SetEstadoFrenteProductoAsync(EntidadMovimientos item)
        {
        }

        /// <summary>
        /// Obtengo la lista de movimientos
        /// </summary>
        /// <returns></returns>
        public async Task<IList<EntidadMovimientos>> GetMovimientosAsync()
        {
            // Returns every movement row. Any exception gives null instead of an empty list, so
            // callers must test for null.
            try
            {
                var con = contexto.CreateAsyncDB();
                return await con.Table<EntidadMovimientos>().ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Obtengo la entidad de cuasifaltante
        /// </summary>
        /// <param name="movimiento"></param>
        /// <returns></returns>
        public async Task<EntidadCuasifaltante> GetCuasifaltanteAsync(EntidadMovimientos movimiento)
        {
            // Resets the counter before anything else so a previous call's count never carries
            // over. The muestra field is set only when exactly one row is found.
            con_RelCuasifaltanteEscaneado.cant = 0;
            var con = contexto.CreateAsyncDB();
            int _idcadena = Convert.ToInt32(movimiento.CodCadena);
            int _idlocal = Convert.ToInt32(movimiento.CodLocal);
            int _idclave = Convert.ToInt32(movimiento.IdClave);

           
            string _muestra = movimiento.Movimiento;
            // Both price tables get the same state for this key's rows in the price movement and
            // this sample, before the quasi-missing rows are read.
            string estadoPrecio = EstadoPrecio();

            await con.ExecuteAsync(@"UPDATE EntidadPrecio Set [EstadoRelevaPrecio] = ? WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? AND Movimiento = ? AND Muestra = ?", estadoPrecio, _idcadena, _idlocal, _idclave, Variables.movimientoSITCPrecio, movimiento.Movimiento);
            await con.ExecuteAsync(@"UPDATE EntidadPreRelevaPrecio Set [EstadoRelevaPrecio] = ? WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? AND Movimiento = ? AND Muestra = ? ", estadoPrecio, _idcadena, _idlocal, _idclave, Variables.movimientoSITCPrecio, movimiento.Movimiento);

            var listaCuasifaltante = await con.QueryAsync<EntidadCuasifaltante>(@"SELECT * FROM EntidadCuasifaltante WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? AND Movimiento = ? AND Muestra = ?", _idcadena, _idlocal, _idclave, Variables.movimientoSITCPrecio, _muestra).ConfigureAwait(false);
            var cuasifaltanteItem = listaCuasifaltante.FirstOrDefault();
            decimal medidaEncontrada = 0;
            // A value counts as found only when exactly one row matches. With zero or several rows
            // the measure stays 0, although cuasifaltanteItem still holds the first row, or null
            // when none matched.
            if (listaCuasifaltante.Count == 1)
            {
                // Convert.ToDecimal parses with the current culture and throws if MedidaRelevada
                // is not numeric.
                medidaEncontrada = Convert.ToDecimal(cuasifaltanteItem.MedidaRelevada);
                
                // This query passes the movement's raw code fields, not the converted integers
                // used elsewhere. It reads only rows with a subcategory above 0.
                var listRelCuasiEscaneado = await con.QueryAsync<EntidadRelevaCuasifaltanteCategoria>(@"SELECT * FROM EntidadRelevaCuasifaltanteCategoria WHERE idCadena = ? And idLocal = ? And idClave = ? And muestra = ? And subcategoria > 0", movimiento.CodCadena, movimiento.CodLocal, movimiento.IdClave, movimiento.Movimiento);

                // Counts rows whose measure is not one of the four listed negative codes. Example:
                // measures "3", "-1" and "0" give a count of 2.
                foreach (var rec in listRelCuasiEscaneado)
                {
                    if (rec.MedidaRelevada != "-1" && rec.MedidaRelevada != "-3" && rec.MedidaRelevada != "-2" && rec.MedidaRelevada != "-13")
                        con_RelCuasifaltanteEscaneado.cant++;
                }
                
                con_RelCuasifaltanteEscaneado.muestra = _muestra;

            }
            else
            {
                medidaEncontrada = 0;
            }

            EntidadCuasifaltante entidad = new EntidadCuasifaltante();
            entidad.IdCadena = _idcadena;
            entidad.IdLocal = _idlocal;
            entidad.IdClave = _idclave;
            entidad.Muestra = _muestra;
            entidad.Vuelta = 0;
            entidad.CodClave = 0;
            // The decimal is rendered with the current culture, so a fractional measure may use a
            // comma or a point.
            entidad.MedidaRelevada = medidaEncontrada.ToString().Trim();
            // Duracion holds the time of day in TimeSpan's default hh:mm:ss form with fractional
            // seconds. Fecha holds day-month-year with two-digit day and month.
            entidad.Duracion = Variables.now.TimeOfDay.ToString();
            entidad.Fecha = Variables.now.ToString("dd-MM-yyyy");
            entidad.Movimiento = Variables.movimientoSITCPrecio;
            entidad.EstadoRelevaCuasifaltanteCategoria = GrabadoLocal.grabado;
            entidad.Sincronizo = null;
            entidad.CodRelevaCuasifaltanteCategoria = null;

            // Holds both the new record and the existing row (possibly null), so both can be read
            // from con_RelCuasifaltanteEscaneado after this returns.
            con_RelCuasifaltanteEscaneado.eRelev = entidad;
            con_RelCuasifaltanteEscaneado.cuasifaltante = cuasifaltanteItem;
            
            return entidad;
        }

        /// <summary>
        /// Retorno la entidad Precio
        /// </summary>
        /// <param name="movimiento"></param>
        /// <returns></returns>
        public async Task<EntidadPrecio> GetPrecioAsync(EntidadMovimientos movimiento)
        {
            var con = contexto.CreateAsyncDB();
            int _idcadena = Convert.ToInt32(movimiento.CodCadena);
            int _idlocal = Convert.ToInt32(movimiento.CodLocal);
            int _idclave = Convert.ToInt32(movimiento.IdClave);
            

            string _muestra = movimiento.Movimiento;

            // Stamps the same state on both price tables as GetCuasifaltanteAsync does, for the
            // price movement and this sample.
            string estadoPrecio = EstadoPrecio();
            await con.ExecuteAsync(@"UPDATE EntidadPrecio Set [EstadoRelevaPrecio] = ? WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? AND Movimiento = ? AND Muestra = ?", estadoPrecio, _idcadena, _idlocal, _idclave, Variables.movimientoSITCPrecio, movimiento.Movimiento);
            await con.ExecuteAsync(@"UPDATE EntidadPreRelevaPrecio Set [EstadoRelevaPrecio] = ? WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? AND Movimiento = ? AND Muestra = ?", estadoPrecio, _idcadena, _idlocal, _idclave, Variables.movimientoSITCPrecio, movimiento.Movimiento);

            decimal CodClave = 0;    
            // Reads CodClave from the first EntidadClave row for this key. It stays 0 when there
            // is none.
            var listCodClave = await con.QueryAsync<EntidadClave>("select * from EntidadClave where IdClave = ? ", _idclave).ConfigureAwait(false);
            if (listCodClave.Count > 0)
                CodClave = Convert.ToDecimal(listCodClave[0].CodClave);

            //obtengo lista de precios escaneados y con precio
            var listaPrecios = await con.QueryAsync<EntidadPrecio>(@"SELECT * FROM EntidadPrecio WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? And reEscaneo = '0' AND Movimiento = ? AND Muestra = ? AND MedidaRelevada <> ?", _idcadena, _idlocal, _idclave, Variables.movimientoSITCPrecio, _muestra, "0").ConfigureAwait(false);
            // tomoPrecio ends as 1 only when the key has exactly one row that is not a re-scan and
            // that row's MedidaRelevada is not "0". Example: one row with "12.5" gives 1. One row
            // with "0" gives 0. Two priced rows also give 0.
            decimal tomoPrecio = 0;

            //obtengo la lista completa ignorando si fueron escaneados o no
            var listaPreciosTotal = await con.QueryAsync<EntidadPrecio>(@"SELECT * FROM EntidadPrecio WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? And reEscaneo = '0' AND Movimiento = ? AND Muestra = ?", _idcadena, _idlocal, _idclave, Variables.movimientoSITCPrecio, _muestra).ConfigureAwait(false);

            if (listaPreciosTotal.Count == 1)
            {
                if (listaPrecios.Count == 1)
                {
                    tomoPrecio = 1;
                }
            }

            EntidadPrecio entidad = new EntidadPrecio();
            entidad.IdCadena = _idcadena;
            entidad.IdLocal = _idlocal;
            entidad.IdClave = _idclave;
            entidad.Muestra = _muestra;
            entidad.Vuelta = 0;
            entidad.CodClave = 0;
            // A decimal 1 or 0 renders as "1" or "0", which becomes the new record's measure.
            entidad.MedidaRelevada = tomoPrecio.ToString();
            entidad.Duracion = Variables.now.TimeOfDay.ToString();
            entidad.Fecha = Variables.now.ToString("dd-MM-yyyy");
            entidad.Movimiento = Variables.movimientoSITCPrecio;
            entidad.EstadoRelevaPrecio = GrabadoLocal.grabado;
            entidad.Sincronizo = null;
            entidad.CodRelevaPrecio = null;

            return entidad;
        }

        public async Task<EntidadFrenteProducto> GetFrenteProductoAsync(EntidadMovimientos movimiento)
        {
            var con = contexto.CreateAsyncDB();
            int _idcadena = Convert.ToInt32(movimiento.CodCadena);
            int _idlocal = Convert.ToInt32(movimiento.CodLocal);
            int _idclave = Convert.ToInt32(movimiento.IdClave);
            string _muestra = movimiento.Movimiento;

            // Sets the state on this key's front-product rows for the front-product movement and
            // this sample before counting them.
            string estadoFrenteProdu = EstadoFP();
            await con.ExecuteAsync(@"UPDATE EntidadFrenteProducto Set [Estado] = ? WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? AND Movimiento = ? AND Muestra = ?", estadoFrenteProdu, _idcadena, _idlocal, _idclave, Variables.movimientoSITCFrenteProducto, movimiento.Movimiento);

            // The first list holds the rows that are not re-scans and whose conteoSTock is at most
            // 0. The second holds every row that is not a re-scan.
            var listaFrenteProductosEscaneados = await con.QueryAsync<EntidadFrenteProducto>(@"SELECT * FROM EntidadFrenteProducto WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? And reEscaneo = '0' AND Movimiento = ? AND Muestra = ? AND conteoSTock <= 0 ", _idcadena, _idlocal, _idclave, Variables.movimientoSITCFrenteProducto, _muestra).ConfigureAwait(false);
            var listaFrenteProductos = await con.QueryAsync<EntidadFrenteProducto>(@"SELECT * FROM EntidadFrenteProducto WHERE IdCadena = ? AND IdLocal = ? AND IdClave = ? And reEscaneo = '0' AND Movimiento = ? AND Muestra = ?", _idcadena, _idlocal, _idclave, Variables.movimientoSITCFrenteProducto, _muestra).ConfigureAwait(false);
            string _conteoStock = "-2";
            // The stock value is "-3" when every row has conteoSTock at most 0, and "-2"
            // otherwise. Example: 3 rows with 3 at or below 0 give "-3", and with 2 give "-2". No
            // rows at all gives 0 == 0, so "-3".
            if (listaFrenteProductosEscaneados.Count == listaFrenteProductos.Count)
            {
                _conteoStock = "-3";
            }

            EntidadFrenteProducto entidad = new EntidadFrenteProducto();
            entidad.IdCadena = _idcadena;
            entidad.IdLocal = _idlocal;
            entidad.IdClave = _idclave;
            entidad.Muestra = _muestra;
            entidad.Vuelta = 0;
            entidad.CodClave = 0;
            entidad.conteoSTock = _conteoStock;
            entidad.Duracion = Variables.now.TimeOfDay.ToString();
            entidad.Fecha = Variables.now.ToString("dd-MM-yyyy");
            entidad.Movimiento = Variables.movimientoSITCFrenteProducto;
            entidad.Estado = GrabadoLocal.grabado;
            entidad.Sincronizo = null;
            entidad.encontradoenlocal = null;
            entidad.idfrenteproducto = 0;

                return entidad;
            
        }

       
        /// <summary>
        /// Obtengo la entidad EntidadVencimiento
        /// </summary>
        /// <param name="movimiento"></param>
        /// <returns></returns>
        public async Task<EntidadVencimiento> GetVencimientoAsync(EntidadMovimientos movimiento)
        {
            // Issues no query. It only builds a blank expiry record for this key and sample, with
            // empty lot, expiry date and observations and zero facings.
            var con = contexto.CreateAsyncDB();
            int _idcadena = Convert.ToInt32(movimiento.CodCadena);
            int _idlocal = Convert.ToInt32(movimiento.CodLocal);
            int _idclave = Convert.ToInt32(movimiento.IdClave);
            

            string _muestra = movimiento.Movimiento;


            EntidadVencimiento entidad = new EntidadVencimiento();
            entidad.IdCadena = _idcadena;
            entidad.IdLocal = _idlocal;
            entidad.IdClave = _idclave;
            entidad.Muestra = _muestra;
            entidad.Vuelta = 0;
            entidad.CodClave = 0;
            entidad.Duracion = Variables.now.TimeOfDay.ToString();
            entidad.Fecha = Variables.now.ToString("dd-MM-yyyy");
            entidad.Movimiento = Variables.movimientoSITCVencimientos;
            entidad.EstadoRelevaVencimiento = GrabadoLocal.grabado;
            entidad.CantFacings = 0;
            entidad.Lote = "";
            entidad.FechaVto = "";
            entidad.Observaciones = "";
            entidad.Sincronizo = null;
            entidad.CodRelevaVencimiento = null;

            return entidad;
        }

        /// <summary>
        /// Obtengo la entindad EntidadLote
        /// </summary>
        /// <param name="movimiento"></param>
        /// <returns></returns>
        public async Task<EntidadLote> GetLoteAsync(EntidadMovimientos movimiento)
        {
            // Works like GetVencimientoAsync but builds the record for the lot movement, again
            // without reading the database.
            var con = contexto.CreateAsyncDB();
            int _idCadena = Convert.ToInt32(movimiento.CodCadena);
            int _idLocal = Convert.ToInt32(movimiento.CodLocal);
            int _idClave = Convert.ToInt32(movimiento.IdClave);
                
            string _muestra = movimiento.Movimiento;
            

            EntidadLote entidad = new EntidadLote();
            entidad.IdCadena = _idCadena;
            entidad.IdLocal = _idLocal;
            entidad.IdClave = _idClave;
            entidad.Muestra = _muestra;
            entidad.Vuelta = 0;
            entidad.CodClave = 0;            
            entidad.Duracion = Variables.now.TimeOfDay.ToString();
            entidad.Fecha = Variables.now.ToString("dd-MM-yyyy");
            entidad.Movimiento = Variables.movimientoSITCLote;
            entidad.EstadoRelevaLote = GrabadoLocal.grabado;
            entidad.CantFacings = 0;
            entidad.Lote = "";
            entidad.FechaVto = "";
            entidad.Observaciones = "";
            entidad.Sincronizo = null;
            entidad.CodRelevaLote = null;

            return entidad;
        }
        
        /// <summary>
        /// Metodo asincronico que verifica si existe una tabla en la base de datos manejada por contexto
        /// </summary>
        /// <param name="con"></param>
        /// <param name="tabla"></param>
        /// <returns></returns>
        public async Task<bool> ExisteTablaAsync(SQLiteAsyncConnection con, string tabla)
        {
            // Looks the name up in sqlite_master, which with SQLite's default comparison is
            // case-sensitive. Any exception returns false, so a failed lookup looks the same as a
            // missing table.
            try
            {                
                int resultado = await con.ExecuteScalarAsync<int>("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name = ?", tabla);
                return resultado > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes quasi-missing rows and surveyed quasi-missing rows by chain and local only, and
        /// category rows also by campaign. It returns a summary built from the three affected-row
        /// counts, e.g. "3 Cuasifaltantes eliminados. 0 Cuasifaltantes Relevados eliminados. 12
        /// Relevas de categoria eliminados. ". The deletes do not run as one unit, so if a later
        /// one throws, the earlier ones stay done and the result is an empty string.
        /// </summary>
        public async Task<string> EliminarRegistrosCategoriasAsync(int campania, int cadena, int local)
        {
            try
            {
                var con = contexto.CreateAsyncDB();
                string result = await con.ExecuteAsync("DELETE FROM EntidadCuasifaltante Where IdCadena = ? and IdLocal = ?", cadena, local) + " Cuasifaltantes eliminados. ";
                result += await con.ExecuteAsync("DELETE FROM EntidadRelevaCuasifaltanteCategoria Where IdCadena = ? and IdLocal = ?", cadena, local) + " Cuasifaltantes Relevados eliminados. ";
                result += await con.ExecuteAsync("DELETE FROM EntidadRelevaCat2 Where CodCampania = ? and CodCadena = ? and CodLocal = ?", campania, cadena, local) + " Relevas de categoria eliminados. ";

                return result;
            }
            catch(Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the number of deleted log rows as text, "0" when none matched, or an empty
        /// string on any exception.
        /// </summary>
        public async Task<string> EliminarRegistrosBitacoraAsync(string muestra)
        {
            try
            {
                var con = contexto.CreateAsyncDB();
                return (await con.ExecuteAsync("DELETE FROM Bitacora Where Muestra = ?", muestra)).ToString();
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Adds the current year, month, day, hour, minute and second into one number. Different
        /// moments can give the same total: minute 10 with second 5 equals minute 5 with second 10.
        /// Each part reads DateTime.Now separately, so across a second boundary the parts can come
        /// from different instants.
        /// </summary>
        public decimal NumAleatorio()
        {
            return Convert.ToDecimal(DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second);
        }




        /// <summary>
        /// Returns the schedule rows of one user ordered by Muestra. Exceptions are rethrown to the
        /// caller.
        /// </summary>
        public List<EntidadCronograma> Get_Detalle_Cronograma(string _idUser)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    return db.Table<EntidadCronograma>().OrderBy(x => x.Muestra).Where(z => z.idUser == _idUser).ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Matches store and date as exact string comparisons.
        /// </summary>
        public List<EntidadRelacionTiendaGrupo> Get_Detalle_Recorridos(string tienda, string fecha)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    return db.Table<EntidadRelacionTiendaGrupo>().Where(z => z.IdTienda == tienda && z.FechaAltaRecorrido == fecha).ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Joins "chain - local" descriptions with "///". Example: two routes give "A - B///C - D".
        /// No routes, or any exception, gives an empty string.
        /// </summary>
        public string GetStringRecorridos(string idtienda, string fecha)
        {
            try
            {
                string strRecorridos = string.Empty;
                List<EntidadRelacionTiendaGrupo> lstRecorridos = Get_Detalle_Recorridos(idtienda, fecha);

                foreach (EntidadRelacionTiendaGrupo rec in lstRecorridos)
                {
                    if (strRecorridos == string.Empty)
                    {
                        strRecorridos = rec.DesCadena + " - " + rec.DescLocal;
                    }
                    else
                    {
                        strRecorridos = strRecorridos + "///" + rec.DesCadena + " - " + rec.DescLocal;
                    }
                }

                return strRecorridos;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns every category survey row. Exceptions are rethrown.
        /// </summary>
        public List<EntidadRelevaCat2> Get_Detalle_Categoria()
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    return db.Table<EntidadRelevaCat2>().ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The code conversion runs outside the try, and a conversion error reaches the caller as
        /// well. Rows come ordered by Id.
        /// </summary>
        public List<EntidadRelevaCat2> GetRelevaCategoria(EntidadCronograma ecronograma)
        {
            int cadena = Convert.ToInt32(ecronograma.IdCadena);
            int local = Convert.ToInt32(ecronograma.IdLocaL);
            using (var db = contexto.CreateSyncDB())
            {
                try
                {
                    return db.Table<EntidadRelevaCat2>().Where(x => x.IdCadena == cadena && x.IdLocal == local).OrderBy(l => l.Id).ToList();

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// The state to match is read once before the connection opens. Only rows of this chain and
        /// local in that started state are returned.
        /// </summary>
        public List<EntidadRelevaCat2> GetRelevaCategoriaSinLeer(EntidadCronograma ecronograma)
        {

            string estado = EstadoRelevaxCategoriaIniciado();

            using (var db = contexto.CreateSyncDB())
            {
                try
                {
                    int cadena = Convert.ToInt32(ecronograma.IdCadena);
                    int local = Convert.ToInt32(ecronograma.IdLocaL);
                    return db.Table<EntidadRelevaCat2>().Where(x => x.IdCadena == cadena && x.IdLocal == local && x.EstadoRelevaCategoria == estado).ToList();

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Returns every survey header row. Exceptions are rethrown.
        /// </summary>
        public IList<EntidadEncuestaCabecera> GetEncuestaCabecera()
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    return db.Table<EntidadEncuestaCabecera>().ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns every observation row. Exceptions are rethrown.
        /// </summary>
        public IList<EntidadObservacion> GetObservaciones()
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    return db.Table<EntidadObservacion>().ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



    }
}
