/*
 * Resets per-product check fields on stored EntidadMovimientos rows. Each of the five async
 * methods opens an async connection from contexto and finds the first row whose IdMuestra and
 * CodigoEan match the passed item. It then sets one state field from a same-named helper of this
 * class, clears the related captured value and saves the row with UpdateAsync. The passed item
 * only supplies the lookup key and is never changed itself. When no row matches, nothing is
 * written, and any exception is rethrown to the caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using consumo_masivo_2019.Entidades;
using consumomasivo_masivo_2019.Entidades;
using Java.Lang;
using Java.Text;
using Exception = System.Exception;
using Object = Java.Lang.Object;
using String = System.String;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        public async Task CompletaDatosCuasifaltantes(EntidadCuasifaltante entidadCuasifaltante, EntidadMovimientos item)
        {
            try
            {
                var conn = contexto.CreateAsyncDB();
                // FirstOrDefaultAsync returns null when no row matches, and if several rows share
                // this IdMuestra and CodigoEan, only the first one is updated.
                var encontrado = await conn.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra && z.CodigoEan == item.CodigoEan).FirstOrDefaultAsync();
                if (encontrado != null)
                {
                    encontrado.EstadoCuasifaltante = Cuasifaltante();
                    // Copies the minimum quantity as the set threshold; entidadCuasifaltante is
                    // read only here, so a null argument fails only when a row was found.
                    encontrado.CuasifaltanteSeteado = entidadCuasifaltante.CANTMINIMA;
                    // Clears the captured value, leaving only the state and the threshold on the
                    // row.
                    encontrado.CuasifaltanteRelevado = string.Empty;
                    // Saves by the found row's primary key, so changes made on item itself would
                    // not be stored.
                    await conn.UpdateAsync(encontrado);
                }
            }
            catch (Exception e)
            {
                // A bare throw keeps the original stack trace; the catch adds no handling.
                throw;
            }
        }

        public async Task CompletaDatosFrenteProducto(EntidadMovimientos item)
        {
            try
            {
                var conn = contexto.CreateAsyncDB();
                var encontrado = await conn.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra && z.CodigoEan == item.CodigoEan).FirstOrDefaultAsync();
                if (encontrado != null)
                {
                    encontrado.EstadoFrenteProducto = FrenteProducto();
                    encontrado.Frente = string.Empty;
                    await conn.UpdateAsync(encontrado);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public async Task CompletaLote(EntidadMovimientos item)
        {
            try
            {
                var conn = contexto.CreateAsyncDB();
                var encontrado = await conn.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra && z.CodigoEan == item.CodigoEan).FirstOrDefaultAsync();
                if (encontrado != null)
                {
                    encontrado.EstadoLote = Lote();
                    encontrado.Lote = string.Empty;
                    await conn.UpdateAsync(encontrado);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public async Task CompletaPrecio(EntidadMovimientos item)
        {
            try
            {
                var conn = contexto.CreateAsyncDB();
                var encontrado = await conn.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra && z.CodigoEan == item.CodigoEan).FirstOrDefaultAsync();
                if (encontrado != null)
                {
                    encontrado.EstadoPrecio = Precio();
                    encontrado.Precio = string.Empty;
                    await conn.UpdateAsync(encontrado);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public async Task CompletaVencimiento(EntidadMovimientos item)
        {
            try
            {
                var conn = contexto.CreateAsyncDB();
                // All five methods use this same key match, so for a given item they update the
                // same stored row.
                var encontrado = await conn.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra && z.CodigoEan == item.CodigoEan).FirstOrDefaultAsync();
                if (encontrado != null)
                {
                    encontrado.EstadoVencimiento = Vencimiento();
                    encontrado.Vencimiento = string.Empty;
                    await conn.UpdateAsync(encontrado);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

    }
}
