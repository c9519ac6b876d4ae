/*
 * Records a field worker's answers against a local SQLite database: survey completion, price, lot,
 * expiry, product front, quasi-stockout counts, category quantities, photos and expense-ticket
 * amounts. Each method opens its own connection through contexto.CreateSyncDB(), which a using
 * block disposes. The method looks up the target row by sample and GTIN, by id or by file name,
 * sets the value and the matching status code from the class's status helpers, and writes the row
 * back. Callers get the string "OK" or "Finalizado" on success, a fixed message when the row is
 * missing, or the exception's message, because every method catches all exceptions instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using SQLite;

using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;

using consumo_masivo_2019.Entidades;

using Android.Graphics;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Marks the schedule row of a sample as finished. Only the first schedule whose Muestra
        /// matches is changed, and its survey state becomes the value returned by
        /// EstadoEncuestaFinalizado().
        /// </summary>
        public string AceptarFinalizarCargaEncuesta(string muestra)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    EntidadCronograma cronograma = db.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();
                    if (cronograma == null)
                    {
                        return "No se encontró el cronograma para la muestra.";
                    }
                    cronograma.EstadoEncuesta = EstadoEncuestaFinalizado();
                    db.Update(cronograma);
                    return "OK";

                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Writes nothing; it only checks that the number of stored answers for this sample and
        /// survey number equals cantidadPreguntas. For example, with 10 questions and 9 saved rows
        /// it returns null, not a message, so callers must test for null as well as for "OK".
        /// </summary>
        public string AceptarFinalizarCargaEncuesta(string muestra, string encuesta, int cantidadPreguntas)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    List<EntidadEncuestaResultado> respuestasXMuestra = db.Table<EntidadEncuestaResultado>().Where(z => z.Muestra == muestra && z.NroEncuesta == encuesta).ToList();
                    if (cantidadPreguntas != respuestasXMuestra.Count())
                    {
                        return null;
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
        /// Stores the price exactly as typed, with no call to FormatearPrecio. An empty price skips
        /// the database entirely and still returns "OK".
        /// </summary>
        public string AceptarPrecio(string gtin, string muestra, string precio)
        {
            try
            {
                //en caso de que el precio venga vacio, no es obligatorio
                if (precio != string.Empty)
                {
                    using (SQLiteConnection db = contexto.CreateSyncDB())
                    {
                        // Rows are keyed by sample plus GTIN; if several rows match, only the
                        // first one returned is updated.
                        EntidadMovimientos entidadMov = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).FirstOrDefault();
                        if (entidadMov != null)
                        {
                            entidadMov.Precio = precio;
                            entidadMov.EstadoPrecio = Precio();
                            db.Update(entidadMov);
                            return "OK";
                        }
                        return "No existe el Gtin en el maestro.";
                    }
                }
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Unlike AceptarPrecio, the connection is opened before the empty check, so an empty lot
        /// still opens and closes a connection before returning "OK".
        /// </summary>
        public string AceptarLote(string gtin, string muestra, string lote)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    if (lote != string.Empty)
                    {
                        EntidadMovimientos entidadMov = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).FirstOrDefault();
                        if (entidadMov != null)
                        {
                            entidadMov.Lote = lote;
                            entidadMov.EstadoLote = Lote();
                            db.Update(entidadMov);
                            return "OK";
                        }
                        return "No existe el Gtin en el maestro.";
                    }
                }
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Same flow as AceptarPrecio for the expiry value: empty input returns "OK" with no write,
        /// and a missing sample/GTIN row returns the not-found message.
        /// </summary>
        public string AceptarVencimiento(string gtin, string muestra, string vencimiento)
        {
            try
            {
                //en caso de que el vencimiento venga vacio, no es obligatorio
                if (vencimiento != string.Empty)
                {
                    using (SQLiteConnection db = contexto.CreateSyncDB())
                    {
                        EntidadMovimientos entidadMov = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).FirstOrDefault();
                        if (entidadMov != null)
                        {
                            entidadMov.Vencimiento = vencimiento;
                            entidadMov.EstadoVencimiento = Vencimiento();
                            db.Update(entidadMov);
                            return "OK";
                        }
                        return "No existe el Gtin en el maestro.";
                    }
                }
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
     
        /// <summary>
        /// An empty front value still reaches the shared "OK" return without touching the row; only
        /// a non-empty value with no matching row produces the not-found message.
        /// </summary>
        public string AceptarFrente(string gtin, string muestra, string frente)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    //en caso de que el frente de producto venga vacio, no es obligatorio
                    if (frente != string.Empty)
                    {
                        EntidadMovimientos entidadMov = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).FirstOrDefault();
                        if (entidadMov != null)
                        {
                            entidadMov.Frente = frente;
                            entidadMov.EstadoFrenteProducto = FrenteProducto();
                            db.Update(entidadMov);
                        }
                        else
                        {
                            return "No existe el Gtin en el maestro.";
                        }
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
        /// Sets the surveyed quantity of one category row and, once no rows are pending for the
        /// sample's schedule, closes the category survey on that schedule as well.
        /// </summary>
        public string AceptarProductoCategoria(string cantidad, string identificador, string muestra)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    // The id is parsed and the schedule fetched before the quantity is checked, so
                    // a non-numeric identificador throws, and the exception message is returned
                    // even when cantidad is empty.
                    int id = Convert.ToInt32(identificador);
                    EntidadCronograma entidadCronograma = GetCronogramaPorMuestra(muestra);


                    if (cantidad != string.Empty)
                    {
                        EntidadRelevaCat2 datoXId = db.Table<EntidadRelevaCat2>().Where(z => z.Id == id).FirstOrDefault();
                        if (datoXId != null)
                        {
                            datoXId.CantidadRelevada = cantidad;
                            // ToShortDateString follows the device's current culture, so the
                            // stored date text differs between locales.
                            datoXId.FechaRelevado = DateTime.Now.ToShortDateString();
                            datoXId.EstadoRelevaCategoria = EstadoRelevaxCategoriaFinalizado();
                            db.Update(datoXId);


                            // The pending list is read after this row's update, so the row just
                            // saved is already out of the set when the count is taken.
                            List<EntidadRelevaCat2> PendientesPorRelevar = GetRelevaCategoriaSinLeer(entidadCronograma).ToList();

                            // Only when nothing is left pending does the schedule change and the
                            // caller get "Finalizado"; otherwise execution falls through to "OK".
                            if (PendientesPorRelevar.Count() == 0)
                            {
                                entidadCronograma.EstadoRelevaCategoria = EstadoRelevaxCategoriaFinalizado();
                                db.Update(entidadCronograma);
                                return "Finalizado";
                            }
                        }
                        else
                        {
                            // This message is returned when no category row has the given id, and
                            // nothing is written.
                            return "Debe ingresar una cantidad.";
                        }
                    }
                }

                // Also reached when cantidad is empty, in which case nothing was written.
                return "OK";

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }

        }



        /// <summary>
        /// Records a quasi-stockout count and derives the reading and break states from it against
        /// cantMinima.
        /// </summary>
        public string AceptarCuasifaltante(string gtin, string muestra, string cantCuasifaltante, int cantMinima)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    EntidadMovimientos entidadMov = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).FirstOrDefault();

                    if (entidadMov != null)
                    {
                        // ClearValores runs on the record before the quantity is parsed; if
                        // parsing then throws, no Update is reached in this method.
                        ClearValores(entidadMov);

                        if (cantCuasifaltante != string.Empty)
                        {
                            //si la cantidad de cuasifaltante es mayor a 0, se actualiza como cuasifaltante
                            if(cantMinima > Convert.ToInt32(cantCuasifaltante) && Convert.ToInt32(cantCuasifaltante) > 0 )
                            {
                                entidadMov.CuasifaltanteRelevado = cantCuasifaltante;
                                entidadMov.EstadoCuasifaltante = Cuasifaltante();
                                entidadMov.EstadoLectura = Cuasifaltante();
                                entidadMov.Quiebre = QuiebreCuasifaltante();
                                db.Update(entidadMov);
                            }
                            else //caso contrario como leido
                            {
                                entidadMov.CuasifaltanteRelevado = cantCuasifaltante;
                                entidadMov.EstadoCuasifaltante = Cuasifaltante();
                                entidadMov.EstadoLectura = Leido();
                                entidadMov.Quiebre = QuiebreNo();
                                db.Update(entidadMov);
                            }
                        }

                        // An empty count still returns "OK" with no Update, although ClearValores
                        // has already run on the in-memory record.
                        return "OK";
                    }
                    return "No existe el Gtin en el maestro.";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Turns a decimal point into a comma and cuts the fraction to at most two digits without
        /// rounding: "12.345" gives "12,34", "9.999" gives "9,99" and "12,5" stays "12,5".
        /// </summary>
        public String FormatearPrecio(String precio)
        {
            try
            {
                String[] precioCortado = precio.Replace(".", ",").Split(',');
                // Input with no separator, or with more than one such as "1.234,56", does not
                // split into exactly two parts and is returned unchanged, dot included.
                int cant = precioCortado.Count();
                if (cant == 2)
                {
                    if (precioCortado[1].Length > 2)
                    {
                        return precioCortado[0] + "," + precioCortado[1].Substring(0, 2);
                    }
                    else
                    {
                        return precioCortado[0] + "," + precioCortado[1];
                    }
                }
                else
                {
                    return precio;
                }
            }
            catch (Exception)
            {
                // A null price makes Replace throw, so the result is an empty string rather than
                // null.
                return string.Empty;
            }
        }

        /// <summary>
        /// Saves the quantity, price, front, lot and expiry of one product in one call. Each part
        /// is skipped when its input is empty, so a caller can send only the fields it has.
        /// </summary>
        public string AceptarCuasifaltantePrecioFrente(string gtin, string muestra, string cantCuasifaltante, int cantMinima, string precio, string frente, string lote, string vencimiento)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    EntidadMovimientos entidadMov = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).FirstOrDefault();
               
                    if (entidadMov != null)
                    {
                        if (cantCuasifaltante != string.Empty)
                        {
                            //si la cantidad de cuasifaltante es mayor a 0, se actualiza como cuasifaltante
                            if (cantMinima > Convert.ToInt32(cantCuasifaltante) && Convert.ToInt32(cantCuasifaltante) > 0)
                            {
                                ClearValores(entidadMov);
                  
                                entidadMov.CuasifaltanteRelevado = cantCuasifaltante;
                                entidadMov.EstadoCuasifaltante = Cuasifaltante();
                                // The reading time is kept as a zero-padded 24-hour "HH:mm"
                                // string, so 9:05 becomes "09:05".
                                entidadMov.LecturaHora = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0');
                                entidadMov.EstadoLectura = Cuasifaltante();
                                entidadMov.Quiebre = QuiebreCuasifaltante();

                                db.Update(entidadMov);
                            }
                            else //caso contrario como leido
                            {
                                ClearValores(entidadMov);

                                entidadMov.CuasifaltanteRelevado = cantCuasifaltante;
                                entidadMov.EstadoCuasifaltante = Cuasifaltante();
                                entidadMov.EstadoLectura = Leido();
                                entidadMov.LecturaHora = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0');
                                entidadMov.Quiebre = QuiebreNo();
                                db.Update(entidadMov);
                            }
                        }

                        //en caso de que el precio venga vacio, no es obligatorio
                        if (precio != string.Empty)
                        {
                            // Unlike AceptarPrecio, this path stores the price after
                            // FormatearPrecio, so a price with an unexpected shape can be saved as
                            // an empty string.
                            entidadMov.Precio = FormatearPrecio(precio);
                            entidadMov.EstadoPrecio = Precio();
                            db.Update(entidadMov);
                        }
                        //en caso de que el frente de producto venga vacio, no es obligatorio
                        if (frente != string.Empty)
                        {
                            entidadMov.Frente = frente;
                            entidadMov.EstadoFrenteProducto = FrenteProducto();
                            db.Update(entidadMov);
                        }
                        //en caso de que el lote venga vacio, no es obligatorio
                        if (lote != string.Empty)
                        {
                            entidadMov.Lote = lote;
                            entidadMov.EstadoLote = Lote();
                            db.Update(entidadMov);
                        }
                        //en caso de que el vencimiento venga vacio, no es obligatorio
                        if (vencimiento != string.Empty)
                        {
                            entidadMov.Vencimiento = vencimiento;
                            entidadMov.EstadoVencimiento = Vencimiento();
                            db.Update(entidadMov);
                        }

                        return "OK";
                    }
                    return "No existe el Gtin en el maestro.";

                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Saves one photo row for a sample, provider and GTIN. The stored bytes are whatever
        /// ResizeImage returns for the input with 800 and 800, not the original bytes.
        /// </summary>
        public string GuardarImagenRALLEVAN(string muestra, string clase, string proveedor, string gtin, string archivo, string campaña, byte[] archivoByte)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    // Both GTIN photo types are saved under the single TipoGtin() value, so later
                    // reads by type do not tell them apart.
                    if (clase == TipoGtin() || clase == TipoGtinFaltanteFoto())
                    {
                        clase = TipoGtin();
                    }
                    byte[] imagenResize = ResizeImage(archivoByte, 800, 800);
                    EntidadImagenes entidadImagenes = new EntidadImagenes();
                    entidadImagenes.Muestra = muestra;
                    entidadImagenes.Tipo = clase;
                    entidadImagenes.Proveedor = proveedor;
                    entidadImagenes.Gtin = gtin;
                    entidadImagenes.NombreFile = archivo;
                    entidadImagenes.Campaña = campaña;
                    entidadImagenes.Archivo = imagenResize;

                    // Each call inserts a new row, so saving the same file twice leaves two rows.
                    db.Insert(entidadImagenes);

                    return "OK";
                }
            }
            catch (Exception ex)
            {

                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Saves an expense photo tied to a store-group session and stamps it with today's date.
        /// </summary>
        public string GuardarImagenRendicionGastoRALLEVAN(string idsessionRelacionTiendaGrupo, string archivo, byte[] archivoByte)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    byte[] imagenResize = ResizeImage(archivoByte, 800, 800);
                    // The quoted slashes force a literal '/' whatever the culture's date separator
                    // is, giving a zero-padded day/month/year string.
                    var dateTimeNow = DateTime.Today.ToString("dd'/'MM'/'yyyy");

                    EntidadImagenesRendicionGasto entidadImagenes = new EntidadImagenesRendicionGasto();
                    entidadImagenes.IdSessionTiendaGrupo = idsessionRelacionTiendaGrupo;
                    entidadImagenes.NombreFile = archivo;
                    entidadImagenes.Archivo = imagenResize;
                    entidadImagenes.fechasubidarendiciongasto = dateTimeNow;

                    db.Insert(entidadImagenes);

                    return "OK";
                }
            }
            catch (Exception ex)
            {

                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Adds the ticket amount to an expense photo saved earlier by
        /// GuardarImagenRendicionGastoRALLEVAN, matched by file name. That save must happen first,
        /// or this returns the not-found message.
        /// </summary>
        public string GuardarTicket(string importe,string nombrearchivo)
        {
            try
            {
                using (SQLiteConnection db = contexto.CreateSyncDB())
                {
                    // If several rows share the file name, only the first one returned gets the
                    // amount.
                    EntidadImagenesRendicionGasto entidadImagenRendicionGasto = db.Table<EntidadImagenesRendicionGasto>().Where(z => z.NombreFile == nombrearchivo).FirstOrDefault();
                    if (entidadImagenRendicionGasto == null)
                    {
                        return "No se especifico el nombre del archivo.";
                    }
                    // The amount is stored as the caller's text, with no parsing or
                    // FormatearPrecio step.
                    entidadImagenRendicionGasto.Importe = importe;
                    db.Update(entidadImagenRendicionGasto);
                    return "OK";

                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
    }
}
