/*
 * Reads and updates product movement rows in the local SQLite database, keyed by sample id and
 * barcode, and looks up the next category in a schedule's order. Each method opens its own
 * connection through contexto.CreateSyncDB and closes it when the using block ends. The two
 * GetMovimientoPorGtin variants mark the matched row as read and stamp its reading time before
 * saving it. The remaining methods only query: a single row, all rows of a sample, or counts
 * filtered by reading state or by survey round.
 */
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Widget;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using consumomasivo_masivo_2019.Entidades;
using consumomasivo_masivo_2019.Context;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Returns the first category that GetCategoria yields for the position after vOrden in
        /// descending order, or null when that list is empty. Convert.ToInt32 throws
        /// FormatException if vOrden or the schedule ids are not numeric text.
        /// </summary>
        public EntidadRelevaCat2 GetCategoriasPorOrdenDescendente(EntidadCronograma cronograma, string vOrden, string busqueda)
        {
            try
            {
                using (var conn = contexto.CreateSyncDB())
                {
                    IList<EntidadRelevaCat2> listCategoria;

                    // The search targets the next position, so vOrden "3" looks up position 4.
                    var sig = (Convert.ToInt32(vOrden) + 1);

                    int IdLocaL = Convert.ToInt32(cronograma.IdLocaL);
                    int IdCadena = Convert.ToInt32(cronograma.IdCadena);

                    listCategoria = GetCategoria(cronograma, Descendente(), sig, busqueda);

                    foreach (EntidadRelevaCat2 e in listCategoria)
                    {
                        // Only the first element is wanted, so the loop exits on its first pass.
                        return e;
                    }

                    return null;

                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }
        
        /// <summary>
        /// Finds the first movement for the sample and barcode, resets its values, marks it read
        /// and saves it. Returns null without writing anything when no row matches.
        /// </summary>
        public EntidadMovimientos GetMovimientoPorGtin(string vMuestra, string vGtin, string Relevamiento)
        {
            try
            {
                using (var conn = contexto.CreateSyncDB())
                {
                    var mov = conn.Table<EntidadMovimientos>();
                    EntidadMovimientos movimiento;
                    movimiento = mov.Where(z => z.IdMuestra == vMuestra && z.CodigoEan == vGtin).FirstOrDefault();

                    if (movimiento != null)
                    {
                        ClearValores(movimiento);
                        // A row already in the Cuasifaltante state keeps that state; every other
                        // state becomes Leido.
                        movimiento.EstadoLectura = movimiento.EstadoLectura == Cuasifaltante() ? Cuasifaltante() : Leido();
                        // Builds a zero-padded HH:mm time from the device clock, so 9:05 is stored
                        // as "09:05".
                        movimiento.LecturaHora = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0');

                        // A row read by barcode is saved with the QuiebreNo value.
                        movimiento.Quiebre = QuiebreNo();
                        conn.Update(movimiento);
                    }

                    return movimiento;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Differs from GetMovimientoPorGtin in three ways: it does not call ClearValores, it sets
        /// Leido even on a Cuasifaltante row, and it empties only IdSubmotivo and Stock.
        /// </summary>
        public EntidadMovimientos GetMovimientoPorGtinSinEstado(string vMuestra, string vGtin, string Relevamiento)
        {

            try
            {
                
                using (var conn = contexto.CreateSyncDB())
                { 
                    var mov = conn.Table<EntidadMovimientos>();
                    EntidadMovimientos movimiento;
                    movimiento = mov.Where(z => z.IdMuestra == vMuestra && z.CodigoEan == vGtin).FirstOrDefault();
                   
                    if (movimiento != null)
                    {
                        movimiento.EstadoLectura = Leido();
                        movimiento.LecturaHora = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0');
                        movimiento.IdSubmotivo = "";
                        movimiento.Stock = "";
                        conn.Update(movimiento);
                    }

                    return movimiento;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Read-only lookup with the same filter as the two methods above. Returns the first match
        /// or null, and nothing is written back.
        /// </summary>
        public EntidadMovimientos GetMovimientoxMuestraGtin(string vMuestra, string vGtin)
        {

            try
            {
                using (var conn = contexto.CreateSyncDB())
                {
                    var mov = conn.Table<EntidadMovimientos>();

                    return mov.Where(z => z.IdMuestra == vMuestra && z.CodigoEan == vGtin).FirstOrDefault();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns every movement of the sample, or an empty list when none exist.
        /// </summary>
        public IList<EntidadMovimientos> GetMovimientoxMuestra(string vMuestra)
        {

            try
            {
                using (var conn = contexto.CreateSyncDB())
                {
                    var mov = conn.Table<EntidadMovimientos>();

                    return mov.Where(z => z.IdMuestra == vMuestra).ToList();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Counts the sample's movements whose EstadoLectura equals estado exactly.
        /// </summary>
        public int GetTotalesMovimiento(string muestra, string estado)
        {
            try
            {
                using (var conn = contexto.CreateSyncDB())
                {
                    var mov = conn.Table<EntidadMovimientos>();
                    List<EntidadMovimientos> movimientos = mov.Where(z => z.IdMuestra == muestra && z.EstadoLectura == estado).ToList();

                    

                    if (movimientos != null)
                    {
                        conn.Dispose();
                        return movimientos.Count();
                    }

                    
                    return 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Counts the sample's movements that belong to the second survey round.
        /// </summary>
        public int GetTotalesMovimiento2Releva(string muestra)
        {
            try
            {
                using (var conn = contexto.CreateSyncDB())
                {
                    // The round value is computed once before the query, so the predicate compares
                    // Releva against a plain local value.
                    var segundoReleva = SegundoRelevamiento();
                    var mov = conn.Table<EntidadMovimientos>();
                    List<EntidadMovimientos> movimientos = mov.Where(z => z.IdMuestra == muestra && z.Releva == segundoReleva).ToList();

                    if (movimientos != null)
                    {
                         
                        return movimientos.Count();
                    }

                    return 0;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
