/*
 * Looks up per-product records in the local SQLite database for one movement, matching its EAN
 * code, chain id and store number. Each loader opens an async connection through contexto,
 * converts the movement's NumLocal to an int and returns the first matching row of its own table.
 * Each loader returns null when no row matches or when any step throws.
 * GetCantidadCuasifaltanteAsync runs the same filter but counts the cuasifaltante rows and returns
 * the count as text.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Widget;
using Android.Media;
using Android.Views;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Android.Content;
using System.Linq.Expressions;
using Xamarin.Essentials;
using Android;
using Android.Provider;
using Android.Locations;
using Android.Content.Res;
using Android.App.Job;
using Android.Runtime;
using static Android.Provider.Settings;
using SQLite;
using consumomasivo_masivo_2019.Entidades;
using System.Web.Services.Description;
using System.Runtime.CompilerServices;
using Android.Graphics.Drawables;
using System.Xml.Serialization;
using ZXing.QrCode;
using System.Security.Policy;
using Newtonsoft.Json;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Returns the first cuasifaltante row for the movement's EAN, chain and store; no ordering
        /// is applied, so which row comes back when several match is left to the database.
        /// </summary>
        public async Task<EntidadCuasifaltante> cargarEntCuasifaltante(EntidadMovimientos movimiento)
        {
            try
            {
                SQLiteAsyncConnection asynConnection = contexto.CreateAsyncDB();
                // A non-numeric NumLocal makes this conversion throw inside the try, so the method
                // returns null instead of failing.
                int local = Convert.ToInt32(movimiento.NumLocal);
                return await asynConnection.Table<EntidadCuasifaltante>().Where(z =>
                z.CODIGOEAN == movimiento.CodigoEan &&
                z.IDCADENA == movimiento.IdCadena &&
                z.IDLOCAL == local).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
                // Null is also the result when nothing matches, so callers cannot tell a failed
                // lookup from a missing row.
                return null;
            }
        }

        /// <summary>
        /// Same EAN, chain and store lookup as cargarEntCuasifaltante, against the
        /// EntidadFrenteProducto table.
        /// </summary>
        public async Task<EntidadFrenteProducto> cargarEntFrenteProducto(EntidadMovimientos movimiento)
        {
            try
            {
                SQLiteAsyncConnection asynConnection = contexto.CreateAsyncDB();
                int local = Convert.ToInt32(movimiento.NumLocal);
                return await asynConnection.Table<EntidadFrenteProducto>().Where(z =>
                z.CODIGOEAN == movimiento.CodigoEan &&
                z.IDCADENA == movimiento.IdCadena &&
                z.IDLOCAL == local).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup against the EntidadLote table; null on no match or on any exception.
        /// </summary>
        public async Task<EntidadLote> cargarEntLote(EntidadMovimientos movimiento)
        {
            try
            {
                SQLiteAsyncConnection asynConnection = contexto.CreateAsyncDB();
                int local = Convert.ToInt32(movimiento.NumLocal);
                return await asynConnection.Table<EntidadLote>().Where(z =>
                z.CODIGOEAN == movimiento.CodigoEan &&
                z.IDCADENA == movimiento.IdCadena &&
                z.IDLOCAL == local).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup against the EntidadPrecio table; null on no match or on any exception.
        /// </summary>
        public async Task<EntidadPrecio> cargarEntPrecio(EntidadMovimientos movimiento)
        {
            try
            {
                SQLiteAsyncConnection asynConnection = contexto.CreateAsyncDB();
                int local = Convert.ToInt32(movimiento.NumLocal);
                return await asynConnection.Table<EntidadPrecio>().Where(z =>
                z.CODIGOEAN == movimiento.CodigoEan &&
                z.IDCADENA == movimiento.IdCadena &&
                z.IDLOCAL == local).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup against the EntidadVencimiento table; null on no match or on any exception.
        /// </summary>
        public async Task<EntidadVencimiento> cargarEntVencimiento(EntidadMovimientos movimiento)
        {
            try
            {
                SQLiteAsyncConnection asynConnection = contexto.CreateAsyncDB();
                int local = Convert.ToInt32(movimiento.NumLocal);
                return await asynConnection.Table<EntidadVencimiento>().Where(z =>
                z.CODIGOEAN == movimiento.CodigoEan &&
                z.IDCADENA == movimiento.IdCadena &&
                z.IDLOCAL == local).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<string> GetCantidadCuasifaltanteAsync(EntidadMovimientos item)
        {
            try
            {
                SQLiteAsyncConnection asynConnection = contexto.CreateAsyncDB();
                int local = Convert.ToInt32(item.NumLocal);
                // Counts every match rather than taking the first; for example, two rows for one
                // EAN, chain and store give "2", and no match gives "0".
                var result = await asynConnection.Table<EntidadCuasifaltante>().Where(z => z.CODIGOEAN == item.CodigoEan && z.IDCADENA == item.IdCadena && z.IDLOCAL == local).CountAsync();
                return Convert.ToString(result);
            }
            catch (Exception e)
            {
                // An empty string, not "0", marks a failure, so callers can tell an error apart
                // from zero rows.
                return "";
            }
        }
    }
}
