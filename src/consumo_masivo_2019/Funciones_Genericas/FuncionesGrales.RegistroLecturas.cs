using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;

using consumomasivo_masivo_2019.Entidades;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        #region Consultas
        /// <summary>
        /// Returns the first schedule row of the sample, or null when there is none.
        /// </summary>
        public EntidadCronograma GetCronogramaPorMuestra(string muestra)
        {
            using (SQLiteConnection db = contexto.CreateSyncDB())
            {
                return db.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();
            }
        }

        public IList<EntidadImagenes> GetImagenes(string muestra)
        {
            using (SQLiteConnection db = contexto.CreateSyncDB())
            {
                return db.Table<EntidadImagenes>().Where(z => z.Muestra == muestra).ToList();
            }
        }

        /// <summary>
        /// Counts the sample's movements in one reading state. A non-empty sector filters by
        /// substring and takes priority over codempre (exact), as in GetMovimientoPorOrdenAscendente.
        /// itemListadoSurtido is not used: every caller passes "" and the state comes from estado.
        /// </summary>
        public int GetTotalesMovimientoxEstado(string muestra, string estado, string itemListadoSurtido, string sector, string codempre)
        {
            using (SQLiteConnection db = contexto.CreateSyncDB())
            {
                var query = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.EstadoLectura == estado);
                if (!string.IsNullOrEmpty(sector))
                    query = query.Where(z => z.Sector.Contains(sector));
                else if (!string.IsNullOrEmpty(codempre))
                    query = query.Where(z => z.CodEmpre == codempre);
                return query.Count();
            }
        }

        /// <summary>
        /// Counts the category rows of the schedule's chain and store (see GetCategoria). A null
        /// schedule, or a database without the EntidadRelevaCat2 table, counts as 0.
        /// </summary>
        public int GetTotalesxCategoria(EntidadCronograma crono, string busqueda)
        {
            try
            {
                return crono == null ? 0 : GetCategoria(crono, Ascendente(), int.MinValue, busqueda).Count;
            }
            catch (SQLiteException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Category rows of the schedule's chain and store. Ascendente(): Orden above orden, lowest
        /// first. Descendente(): Orden below orden, highest first. A non-empty busqueda keeps the rows
        /// whose Cat1 or Cat2 contains it.
        /// </summary>
        public IList<EntidadRelevaCat2> GetCategoria(EntidadCronograma crono, string dir, int orden, string busqueda)
        {
            int cadena = Convert.ToInt32(crono.IdCadena);
            int local = Convert.ToInt32(crono.IdLocaL);
            using (SQLiteConnection db = contexto.CreateSyncDB())
            {
                var query = db.Table<EntidadRelevaCat2>().Where(x => x.IdCadena == cadena && x.IdLocal == local);
                if (!string.IsNullOrEmpty(busqueda))
                    query = query.Where(x => x.Cat1.Contains(busqueda) || x.Cat2.Contains(busqueda));
                if (dir == Descendente())
                    return query.Where(x => x.Orden < orden).OrderByDescending(x => x.Orden).ThenByDescending(x => x.SubOrden).ToList();
                return query.Where(x => x.Orden > orden).OrderBy(x => x.Orden).ThenBy(x => x.SubOrden).ToList();
            }
        }

        public IEnumerable<EntidadMovimientos> GetMovimientosXEstado(string muestra, string estado)
        {
            using (SQLiteConnection db = contexto.CreateSyncDB())
            {
                return db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.EstadoLectura == estado).ToList();
            }
        }

        /// <summary>
        /// Movements of the sample that ask for at least one parameter (price, quantity, facing,
        /// expiry or batch), as the PARÁMETROS filter of the assortment list.
        /// </summary>
        public IEnumerable<EntidadMovimientos> GetMovimientosXFrenteCantidadPrecio(string muestra)
        {
            string precio = Precio(), cantidad = Cuasifaltante(), frente = FrenteProducto(), lote = Lote(), vencimiento = Vencimiento();
            using (SQLiteConnection db = contexto.CreateSyncDB())
            {
                return db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && (z.EstadoPrecio == precio || z.EstadoCuasifaltante == cantidad || z.EstadoFrenteProducto == frente || z.EstadoVencimiento == vencimiento || z.EstadoLote == lote)).ToList();
            }
        }
        #endregion

        #region Registro de lecturas
        /// <summary>
        /// Resets the outcome of a previous reading (faltante reason and quantity, code change) on
        /// the entity only; the caller saves it. EstadoLectura is kept (GetMovimientoPorGtin reads
        /// it afterwards), and so are the captured parameters (price, facing, quantity, batch, expiry).
        /// </summary>
        public void ClearValores(EntidadMovimientos mov)
        {
            mov.IdSubmotivo = string.Empty;
            mov.Stock = string.Empty;
            mov.CambioCodigo = string.Empty;
        }

        /// <summary>
        /// Marks the product as not found. Like the other Aceptar* methods, the row is matched by
        /// sample and barcode only: releva is not used, because the screen passes
        /// PrimerRelevamiento() in both passes.
        /// </summary>
        public string AceptaNoEncuentro(string gtin, string muestra, string releva)
        {
            return RegistrarLectura(muestra, gtin, entidadMov =>
            {
                entidadMov.EstadoLectura = NoEncuentro();
                entidadMov.Quiebre = QuiebreNo();
            });
        }

        /// <summary>
        /// Records nuevo as the new code of gtinActual and marks it read (a near-shortage reading
        /// keeps its state, as in GetMovimientoPorGtin). releva is not used (see AceptaNoEncuentro).
        /// </summary>
        public string AceptarCambioCodigo(string nuevo, string gtinActual, string muestra, string releva)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(nuevo))
                    return "Debe ingresar el nuevo código.";
                if (nuevo.Trim() == gtinActual.Trim())
                    return "El nuevo código es igual al actual.";
                return RegistrarLectura(muestra, gtinActual, entidadMov =>
                {
                    entidadMov.CambioCodigo = nuevo.Trim();
                    MarcarLeido(entidadMov);
                });
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Marks the product as missing with the sub-reason taken from motivo ("ID_SUBMOTIVO -
        /// DETALLE"). The quantity is required, and stored in Stock, only when
        /// VerificarCantidadMotivo accepts the sub-reason. releva is not used (see AceptaNoEncuentro).
        /// </summary>
        public string AceptarFaltante(string gtin, string muestra, object motivo, string cantidad, string releva)
        {
            try
            {
                if (motivo == null || motivo.ToString().Trim() == string.Empty)
                    return "Debe seleccionar un motivo.";
                string idSubmotivo = motivo.ToString().Split('-')[0].Trim();
                bool pideCantidad = VerificarCantidadMotivo(idSubmotivo);
                if (pideCantidad && string.IsNullOrWhiteSpace(cantidad))
                    return "Debe ingresar una cantidad.";
                return RegistrarLectura(muestra, gtin, entidadMov =>
                {
                    entidadMov.IdSubmotivo = idSubmotivo;
                    entidadMov.Stock = pideCantidad ? cantidad.Trim() : string.Empty;
                    entidadMov.EstadoLectura = Faltante();
                    entidadMov.Quiebre = QuiebreSi();
                });
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Marks the product as read with an illegible code: Estado becomes EstadoIlegible() ("2"),
        /// which the export sends as ESTADO. A near-shortage reading keeps its state.
        /// </summary>
        public string AceptarProductoIlegible(string muestra, string gtin)
        {
            return RegistrarLectura(muestra, gtin, entidadMov =>
            {
                entidadMov.Estado = EstadoIlegible();
                MarcarLeido(entidadMov);
            });
        }

        /// <summary>
        /// Finds the sample's movement by barcode, clears its previous outcome (ClearValores), lets
        /// marcar set the new one, stamps the reading time and saves it. Returns "OK", the message
        /// for an unknown barcode, or the error text.
        /// </summary>
        private string RegistrarLectura(string muestra, string gtin, Action<EntidadMovimientos> marcar)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    EntidadMovimientos entidadMov = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).FirstOrDefault();
                    if (entidadMov == null)
                        return "No existe el Gtin en el maestro.";
                    ClearValores(entidadMov);
                    marcar(entidadMov);
                    entidadMov.LecturaHora = DateTime.Now.ToString("HH':'mm");
                    db.Update(entidadMov);
                    return "OK";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Marks the movement read, keeping a near-shortage reading, with the matching break flag.
        /// </summary>
        private void MarcarLeido(EntidadMovimientos entidadMov)
        {
            entidadMov.EstadoLectura = entidadMov.EstadoLectura == Cuasifaltante() ? Cuasifaltante() : Leido();
            entidadMov.Quiebre = entidadMov.EstadoLectura == Cuasifaltante() ? QuiebreCuasifaltante() : QuiebreNo();
        }

        /// <summary>
        /// Finishes the pass in progress (the first while it is started, otherwise the second).
        /// Returns "NPC" without changes while unread movements remain, "OK" when finished with
        /// nothing pending, and a message when finished but some movement still lacks a requested
        /// parameter (to be completed from the assortment list). Errors also come back as text.
        /// </summary>
        public string AceptarFinalizarMaestro(string muestra)
        {
            try
            {
                if (GetTotalesMovimiento(muestra, NoLeido()) > 0)
                    return "NPC";
                EntidadCronograma crono = GetCronogramaPorMuestra(muestra);
                if (crono == null)
                    return "No se encontró el cronograma para la muestra.";
                SetEstadoRelevamiento(EstadoRelevaFinalizado(), muestra, crono.EstadoPrimerRelevamiento == EstadoRelevaIniciado() ? PrimerRelevamiento() : SegundoRelevamiento());
                bool pendientes = GetMovimientosXFrenteCantidadPrecio(muestra).Any(z =>
                    (z.EstadoPrecio == Precio() && string.IsNullOrEmpty(z.Precio)) ||
                    (z.EstadoCuasifaltante == Cuasifaltante() && string.IsNullOrEmpty(z.CuasifaltanteRelevado)) ||
                    (z.EstadoFrenteProducto == FrenteProducto() && string.IsNullOrEmpty(z.Frente)) ||
                    (z.EstadoLote == Lote() && string.IsNullOrEmpty(z.Lote)) ||
                    (z.EstadoVencimiento == Vencimiento() && string.IsNullOrEmpty(z.Vencimiento)));
                return pendientes ? "Hay Gtines con parámetros sin cargar." : "OK";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Marks the log (bitácora) of the sample as finished, like AceptarFinalizarCargaEncuesta.
        /// </summary>
        public string AceptarFinalizarCargaBitacora(string muestra)
        {
            return FinalizarPasoCronograma(muestra, cronograma => cronograma.EstadoBitacora = EstadoBitacoraFinalizado());
        }

        /// <summary>
        /// Sets one step's state on the sample's first schedule row, as AceptarFinalizarCargaEncuesta
        /// does for the survey. Returns "OK", a message when there is no row, or the error text.
        /// </summary>
        private string FinalizarPasoCronograma(string muestra, Action<EntidadCronograma> finalizar)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    EntidadCronograma cronograma = db.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();
                    if (cronograma == null)
                        return "No se encontró el cronograma para la muestra.";
                    finalizar(cronograma);
                    db.Update(cronograma);
                    return "OK";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion

        #region Relacion de movimientos con parametros
        /// <summary>
        /// Synchronous form of RelacionarMovimientos_Cuas_Frente_PrecAsync. It runs on the thread
        /// pool so that blocking from the UI thread cannot deadlock.
        /// </summary>
        public void RelacionarMovimientos_Cuas_Frente_Prec() => Task.Run(() => RelacionarMovimientos_Cuas_Frente_PrecAsync()).GetAwaiter().GetResult();

        /// <summary>
        /// State stored on a movement related to a parameter row: the same value that the Aceptar*
        /// methods and the checks compare with (Lote(), Vencimiento(), Cuasifaltante()), or "" when
        /// the reading is not controlled.
        /// </summary>
        public Task<string> ControlActualLecturaLoteAsync(bool controlado) => Task.FromResult(controlado ? Lote() : string.Empty);

        public Task<string> ControlActualLecturaVencimientoAsync(bool controlado) => Task.FromResult(controlado ? Vencimiento() : string.Empty);

        public Task<string> ControlActualLecturaCuasifaltanteAsync(bool controlado) => Task.FromResult(controlado ? Cuasifaltante() : string.Empty);

        public Task UpdateMovimientoAsync(EntidadMovimientos item) => contexto.CreateAsyncDB().UpdateAsync(item);
        #endregion

        #region Constantes
        /// <summary>
        /// DALVIREN is the GS1 lock, so it shares EstadoGS1()'s "2".
        /// </summary>
        public string EstadoDALVIREN()
        {
            return EstadoGS1();
        }

        /// <summary>
        /// Near-shortage state of a movement whose captured count has not reached the reading
        /// count yet. Same text as Estado_RG_Pendiente().
        /// </summary>
        public string Pendiente()
        {
            return "PENDIENTE";
        }

        /// <summary>
        /// CheckCuasifaltante flags, "1" checked and "0" unchecked, as checkMultiMotivo.
        /// </summary>
        public string CheckCod()
        {
            return "1";
        }

        public string CheckCodEs()
        {
            return "0";
        }

        /// <summary>
        /// Positive result of the closing-control combo, the same "P" as Positivo().
        /// </summary>
        public string ComboBoxPositivoCierreControl()
        {
            return Positivo();
        }

        /// <summary>
        /// States written into the price, facing, expiry and batch parameter rows when they are
        /// related to movements. They equal the movement states Precio(), FrenteProducto(),
        /// Vencimiento() and Lote().
        /// </summary>
        public string EstadoPrecio()
        {
            return Precio();
        }

        public string EstadoFP()
        {
            return FrenteProducto();
        }

        public string EstadoVencimiento()
        {
            return Vencimiento();
        }

        public string EstadoLote()
        {
            return Lote();
        }
        #endregion
    }
}
