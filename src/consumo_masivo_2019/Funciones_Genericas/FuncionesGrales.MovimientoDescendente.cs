/*
 * Looks up one item of a sample, relative to a given order number, in one of several item lists.
 * The items are read from the local SQLite database. The list is picked by comparing
 * itemListadoSurtido with the keys from ItemCambioCodigo, ItemFaltantes, ItemNoEncontrados,
 * ItemPrecioFrenteCantidad and ItemLeidos; an empty key selects the unread list. Sector,
 * company-code or description filters then narrow that list. Each branch loads the matching rows
 * sorted by descending Orden, picks the target in memory, falls back to the highest positive Orden
 * when the target is absent, and writes the list size into Contador before returning.
 */
using Android.App;
using Android.Content;
using Android.Database.Sqlite;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text.Format;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.App;
using System;
using SQLite;
using System.Linq;
using consumomasivo_masivo_2019.Entidades;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Webkit;

using Android.Media;
using Android;


using ZXing.Mobile;
using ZXing;
using ZXing.Common;
using Android.Graphics.Drawables;
using Xamarin.Essentials;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {

        /// <summary>
        /// Returns the sample item whose Orden is one above vOrden, within the list chosen by
        /// itemListadoSurtido and the optional filters; in the unread list (empty
        /// itemListadoSurtido), the item with the highest Orden at or below vOrden, that is the
        /// one before the current order that the back arrow passes minus one. If there is no such
        /// item, it returns the item with the highest positive Orden. Contador on the returned item is set to the number
        /// of items that matched, not to the item's position. It returns null when nothing matches,
        /// when every match has Orden of zero or less, or when itemListadoSurtido is not one of the
        /// known list keys. vOrden must be numeric text: Convert.ToInt32 returns 0 for null, so the
        /// lookup then targets Orden 1, and it throws FormatException or OverflowException for
        /// other text.
        /// </summary>
        public EntidadMovimientos GetMovimientoPorOrdenDescendente(string vMuestra, string vOrden, string itemListadoSurtido, string busqueda, string sector,string codempre)
        {

            // The catch only rethrows with a bare throw, which keeps the original stack trace.
            // Callers therefore see the same FormatException, OverflowException or database
            // exceptions they would see without the try.
            try
            {
                
                EntidadMovimientos eEntidadMovimientos = new EntidadMovimientos();
                // Every return statement sits inside this using block, so the connection is
                // disposed on each exit path. That includes the final else that returns null and
                // any exception raised by the parse or the queries.
                using (var dba = contexto.CreateSyncDB())
                {
                    // The unread queries take the items below this bound. The other lists
                    // recompute vOrden + 1 inside their own lambdas.
                    int ordenMasUno = Convert.ToInt32(vOrden) + 1;

                    // The empty key is tested before any list key, so an empty string always means
                    // the unread list. Only this branch picks the nearest item at or below vOrden.
                    // All other branches need an exact Orden of vOrden + 1.
                    if (itemListadoSurtido == string.Empty)
                    {
                        // The state value is read once into a local, and the query compares the
                        // column against that plain string. The unread branch never reads
                        // busqueda, so a description search has no effect on this list.
                        string noleido = NoLeido();
                        // The three tests cover every combination of the two filters, so one query
                        // always runs and assigns eEntidadMovimientos. When both sector and
                        // codempre are non-empty, the sector branch wins and codempre is ignored.
                        if (sector == string.Empty && codempre == string.Empty)
                        {
                            // The list is materialised in descending Orden order, so
                            // FirstOrDefault picks the highest Orden below the bound. For example,
                            // with Orden values 7, 4 and 2 and vOrden "4", the item with Orden 4 is
                            // returned and Contador is "3"; with vOrden "1" none lies below, so the
                            // fallback returns the item with Orden 7.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido).OrderByDescending(z => z.Orden).ToList();
                            // Gaps are skipped: with Orden values 3 and 6 and vOrden "5", Orden
                            // 3 is returned. In the default unchecked context, vOrden equal to
                            // int.MaxValue wraps to int.MinValue here, and the search then falls
                            // through to the fallback.
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden < ordenMasUno).FirstOrDefault();
                            // Contador is the size of the whole filtered list, including items
                            // whose Orden is zero or negative. Unlike the fallback, the bounded
                            // search can return such an item: with vOrden "0" and an item of Orden
                            // 0, that item is returned.
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                // Because the list is in descending order, the first item with a
                                // positive Orden is the one with the highest positive Orden. The
                                // result is null when the list is empty or holds only items with
                                // Orden of zero or less.
                                eEntidadMovimientos= lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                            
                        }
                        else if (sector != string.Empty)
                        {
                            // Sector is matched as a substring, not by equality. For example,
                            // sector "12" also keeps items whose Sector is "112" or "120".
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido && z.Sector.Contains(sector)).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden < ordenMasUno).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();
                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }
                        else if (codempre != string.Empty)
                        {
                            // CodEmpre is compared by equality, unlike the substring match used
                            // for Sector. A code must match the stored value exactly.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra  && z.EstadoLectura == noleido && z.CodEmpre == codempre).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden < ordenMasUno).FirstOrDefault(); 

                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }
                        // The result can be null here, and callers must handle that. It is null
                        // only when no item lies at or below vOrden and none has a positive Orden.
                        return eEntidadMovimientos;
                    }
                    else if(itemListadoSurtido==ItemCambioCodigo())
                    {
                        // The code-change list uses the read or quasi-missing state combined
                        // with a non-empty CambioCodigo. The read list below keeps only the items that have no
                        // CambioCodigo. Without filters, the two lists therefore never share an
                        // item.
                        string cCodigo = Leido();
                        // The code-change list accepts two reading states, read or near-missing.
                        // It also requires a CambioCodigo that is neither null nor empty, so both
                        // null rows and empty-string rows are excluded.
                        string cCuasifaltante = Cuasifaltante();
                        if (sector == string.Empty && codempre == string.Empty)
                        {
                            // busqueda is applied only when neither sector nor codempre is given.
                            // In the sector and company-code branches below, the search text is
                            // ignored.
                            if (busqueda == string.Empty) {
                                var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && z.CambioCodigo != null && z.CambioCodigo!=string.Empty).OrderByDescending(z => z.Orden).ToList();
                                // This is an exact match on vOrden + 1. With Orden values 9, 6 and
                                // 5 and vOrden "5", Orden 6 is returned and Contador is "3".
                                // vOrden is parsed again for each element. Bad text has already
                                // thrown at the earlier parse, so this parse never adds a new
                                // failure.
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                                else
                                {
                                    // The fallback does not look for the next lower or higher
                                    // item. With Orden values 9 and 5 and vOrden "3", no item has
                                    // Orden 4, so Orden 9 is returned and 5 is skipped. With
                                    // vOrden "9", no item has Orden 10, so the same item with
                                    // Orden 9 comes back.
                                    eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                    if (eEntidadMovimientos != null)
                                    {
                                        eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                    }
                                }
                            }
                            else
                            {
                                // The search variant adds a substring match on Descripcion to the
                                // same state and CambioCodigo conditions. The exact-match and
                                // fallback steps that follow are unchanged.
                                var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && z.CambioCodigo != null && z.CambioCodigo != string.Empty && z.Descripcion.Contains(busqueda)).OrderByDescending(z => z.Orden).ToList();
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                                else
                                {
                                    eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                    if (eEntidadMovimientos != null)
                                    {
                                        eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                    }
                                }


                            }
                        }
                        else if (sector != string.Empty)
                        {
                            // The sector filter is a substring match added to the code-change
                            // conditions. busqueda is not applied here.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && z.CambioCodigo != null && z.CambioCodigo != string.Empty && z.Sector.Contains(sector)).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }
                        else if (codempre != string.Empty)
                        {

                            // The company-code filter is an exact match on CodEmpre, added to the
                            // code-change conditions.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && z.CambioCodigo != null && z.CambioCodigo != string.Empty && z.CodEmpre == codempre).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }


                        // The result is null when the filtered list has no item with Orden of
                        // vOrden + 1 and no item with a positive Orden.
                        return eEntidadMovimientos;

                    }
                    else if (itemListadoSurtido == ItemFaltantes())
                    {
                         // The missing list uses a single reading state and has no CambioCodigo
                         // condition. An item with a code change but in this state is still listed
                         // here.
                         string faltante = Faltante();
                        if (sector == string.Empty && codempre == string.Empty)
                        {
                            if (busqueda == string.Empty) {

                                // This is the unfiltered missing list. As in the other lists, it
                                // is sorted descending so that the fallback's FirstOrDefault
                                // yields the highest positive Orden.
                                var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra &&  z.EstadoLectura == faltante ).OrderByDescending(z => z.Orden).ToList();
                                // The rule is the same as in the code-change list: take the exact
                                // Orden of vOrden + 1, otherwise use the fallback. With Orden
                                // values 4 and 8 and vOrden "4", no item has Orden 5, so Orden 8
                                // is returned.
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                                else
                                {
                                    eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                    if (eEntidadMovimientos != null)
                                    {
                                        eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                    }
                                }
                            }
                            else
                            {
                                var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante && z.Descripcion.Contains(busqueda)).OrderByDescending(z => z.Orden).ToList();
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                                else
                                {
                                    eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                    if (eEntidadMovimientos != null)
                                    {
                                        eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                    }
                                }
                            }
                        }
                        else if (sector != string.Empty)
                        {
                            // The sector substring filter replaces the description search here.
                            // busqueda is ignored when a sector is given.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante && z.Sector.Contains(sector)).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }
                        else if (codempre != string.Empty)
                        {
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante && z.CodEmpre == codempre).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }
                        return eEntidadMovimientos;
                    }
                    else if (itemListadoSurtido == ItemNoEncontrados())
                    {
                        // The not-found list is keyed only on the reading state from NoEncuentro.
                        // Like the other single-state lists, it does not test CambioCodigo.
                        string noEncontrado = NoEncuentro();

                        if (sector == string.Empty && codempre == string.Empty)
                        {
                            if (busqueda == string.Empty) {

                                // This is the unfiltered not-found list, materialised in
                                // descending Orden so that the fallback below can take its first
                                // positive entry.
                                var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noEncontrado).OrderByDescending(z => z.Orden).ToList();
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                                else
                                {
                                    eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                    if (eEntidadMovimientos != null)
                                    {
                                        eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                    }
                                }
                            }
                            else
                            {
                                var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noEncontrado && z.Descripcion.Contains(busqueda)).OrderByDescending(z => z.Orden).ToList();
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                                else
                                {
                                    eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                    if (eEntidadMovimientos != null) {
                                        eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                    }
                                }
                            }
                        }
                        else if (sector != string.Empty)
                        {
                            // The sector filter is a substring match, as in the other lists.
                            // busqueda is not applied in this branch.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra  && z.EstadoLectura == noEncontrado && z.Sector.Contains(sector)).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }
                        else if (codempre != string.Empty)
                        {

                            // The company-code filter is an exact CodEmpre match. It only applies
                            // when sector is empty, because the sector test comes first.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noEncontrado && z.CodEmpre == codempre).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }
                        return eEntidadMovimientos;
                    }
                    else if (itemListadoSurtido==ItemPrecioFrenteCantidad())
                    {
                        // Five state values are read once into locals. The local named cantidad
                        // holds the near-missing value, which is compared with
                        // EstadoCuasifaltante, not with EstadoLectura.
                        string precio = Precio();
                        string cantidad = Cuasifaltante();
                        string frente = FrenteProducto();
                        string vencimiento = Vencimiento();
                        string lote = Lote();
                        // This list takes no sector or company-code filter; only busqueda narrows
                        // it. Any sector or codempre passed in is ignored.
                        if (busqueda == string.Empty) {
                            // An item belongs to this list if any one of the five state columns
                            // equals its value. EstadoLectura is not checked, so an item can
                            // appear here and in the read, missing or other lists at the same
                            // time.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoPrecio == precio || z.EstadoCuasifaltante == cantidad || z.EstadoFrenteProducto == frente || z.EstadoVencimiento == vencimiento || z.EstadoLote == lote)).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }
                        else
                        {
                            // The search variant adds the Descripcion substring condition to the
                            // five-way state test. The selection rules below are unchanged.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoPrecio == precio || z.EstadoCuasifaltante == cantidad || z.EstadoFrenteProducto == frente || z.EstadoVencimiento == vencimiento || z.EstadoLote == lote) && z.Descripcion.Contains(busqueda)).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }

                        }
                        // The result is the item with Orden of vOrden + 1, or the highest positive
                        // Orden, or null when the filtered list has no positive Orden.
                        return eEntidadMovimientos;

                        
                    }
                    else if (itemListadoSurtido==ItemLeidos())
                    {
                        // The read list takes both the read state and the near-missing state.
                        string leidos = Leido();
                        // The read list shares its two states with the code-change list. The
                        // unfiltered queries below separate the two lists by testing CambioCodigo.
                        string cuasifaltante = Cuasifaltante();
                        if (sector == string.Empty && codempre == string.Empty)
                        {
                            if (busqueda == string.Empty)
                            {

                                // Only items with a null or empty CambioCodigo are kept. Items
                                // with a code change are left to the code-change list.
                                var lstIdMovimientos= dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra  && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante ) && (z.CambioCodigo == null || z.CambioCodigo == string.Empty)).OrderByDescending(z => z.Orden).ToList();
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                                if(eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                                else
                                {
                                    eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                    if(eEntidadMovimientos != null)
                                    {
                                        eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                    }
                                }
                            }
                            else
                            {
                                // The search variant keeps the same CambioCodigo exclusion and
                                // adds the Descripcion substring match.
                                var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && z.Descripcion.Contains(busqueda) && (z.CambioCodigo == null || z.CambioCodigo == string.Empty)).OrderByDescending(z => z.Orden).ToList();
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                                else
                                {
                                    eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                    if (eEntidadMovimientos != null)
                                    {
                                        eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                    }
                                }
                            }
                        }
                        else if (sector != string.Empty)
                        {
                            // The filtered read queries do not test CambioCodigo. With a sector or
                            // company code given, an item with a code change appears both here and
                            // in the filtered code-change list.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && z.Sector.Contains(sector)).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }
                        else if (codempre != string.Empty)
                        {

                            // The company-code variant likewise omits the CambioCodigo test and
                            // ignores busqueda. It is reached only when sector is empty.
                            var lstIdMovimientos = dba.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && z.CodEmpre == codempre).OrderByDescending(z => z.Orden).ToList();
                            eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden == Convert.ToInt32(vOrden) + 1).FirstOrDefault();
                            if (eEntidadMovimientos != null)
                            {
                                eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                            }
                            else
                            {
                                eEntidadMovimientos = lstIdMovimientos.Where(z => z.Orden > 0).FirstOrDefault();

                                if (eEntidadMovimientos != null)
                                {
                                    eEntidadMovimientos.Contador = lstIdMovimientos.Count().ToString();
                                }
                            }
                        }

                        // As in every list, a non-null result carries the filtered list size in
                        // Contador, not the item's position.
                        return eEntidadMovimientos;
                    }

                    else
                    {
                        // An unknown key returns null without querying. The connection has still
                        // been opened and vOrden already parsed, so non-numeric vOrden throws even
                        // for an unknown key.
                        return null;
                    }
                }


            }
            catch (Exception)
            {
                throw;
            }
        }




    }
}
