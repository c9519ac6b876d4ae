/*
 * Loads parameter rows from Mob_* lists into local SQLite tables. Each public loader maps its list
 * to the matching entity, converting ids to strings or ints, and passes the lazy sequence to one
 * generic helper. On a thread-pool task, the helper opens a connection, ensures the table exists
 * and inserts every row. The task completes with "OK", while conversion or database errors fault
 * it instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using consumo_masivo_2019.ImportService;
using consumomasivo_masivo_2019.Entidades;
using SQLite;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        #region Cargas FMGGOSA (parámetros por EAN, cadena y local)
        public Task<string> CargarCuasifaltantesFMGGOSAAsync(List<Mob_Cuasifaltante> cuasifaltantes)
        {
            // A null list throws here, before any task starts. Because Select is lazy, the Convert
            // calls run later inside the helper's task, and a value that cannot be converted
            // faults that task.
            return CargarTablaFMGGOSAAsync(cuasifaltantes.Select(i => new EntidadCuasifaltante
            {
                CODIGOEAN = i.CODIGOEAN,
                CANTMINIMA = Convert.ToInt32(i.CANTMINIMA),
                IDCAMPAÑA = i.IDCAMPAÑA.ToString(),
                IDCADENA = i.IDCADENA.ToString(),
                IDLOCAL = Convert.ToInt32(i.IDLOCAL)
            }));
        }

        public Task<string> CargarPreciosFMGGOSAAsync(List<Mob_Precio> precios)
        {
            return CargarTablaFMGGOSAAsync(precios.Select(i => new EntidadPrecio
            {
                CODIGOEAN = i.CODIGOEAN,
                IDCAMPAÑA = i.IDCAMPAÑA.ToString(),
                IDCADENA = i.IDCADENA.ToString(),
                IDLOCAL = Convert.ToInt32(i.IDLOCAL)
            }));
        }

        public Task<string> CargarFrenteProductoFMGGOSAAsync(List<Mob_Frente> frentes)
        {
            return CargarTablaFMGGOSAAsync(frentes.Select(i => new EntidadFrenteProducto
            {
                CODIGOEAN = i.CODIGOEAN,
                IDCAMPAÑA = i.IDCAMPAÑA.ToString(),
                IDCADENA = i.IDCADENA.ToString(),
                IDLOCAL = Convert.ToInt32(i.IDLOCAL)
            }));
        }

        public Task<string> CargarVencimientosFMGGOSAAsync(List<Mob_Vencimiento> vencimientos)
        {
            return CargarTablaFMGGOSAAsync(vencimientos.Select(i => new EntidadVencimiento
            {
                CODIGOEAN = i.CODIGOEAN,
                IDCAMPAÑA = i.IDCAMPAÑA.ToString(),
                IDCADENA = i.IDCADENA.ToString(),
                IDLOCAL = Convert.ToInt32(i.IDLOCAL)
            }));
        }

        public Task<string> CargarLotesFMGGOSAAsync(List<Mob_Lote> lotes)
        {
            return CargarTablaFMGGOSAAsync(lotes.Select(i => new EntidadLote
            {
                CODIGOEAN = i.CODIGOEAN,
                IDCAMPAÑA = i.IDCAMPAÑA.ToString(),
                IDCADENA = i.IDCADENA.ToString(),
                IDLOCAL = Convert.ToInt32(i.IDLOCAL)
            }));
        }

        /// <summary>
        /// Crea la tabla de T e inserta las filas. Un error se propaga a quien espera la carga.
        /// </summary>
        private Task<string> CargarTablaFMGGOSAAsync<T>(IEnumerable<T> filas) where T : new()
        {
            return Task.Run(() =>
            {
                using (SQLiteConnection con = contexto.CreateSyncDB())
                {
                    // CreateTable leaves an existing table and its rows in place, so repeated
                    // loads add rows to what is already stored.
                    con.CreateTable<T>();
                    // ToList enumerates the mapping here, on the pool thread. By default,
                    // sqlite-net's InsertAll inserts all rows in one transaction.
                    con.InsertAll(filas.ToList());
                    return "OK";
                }
            });
        }
        #endregion
    }
}
