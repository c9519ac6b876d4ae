/*
 * Persists status changes for sampled product movements and for schedule rows in the local sync
 * database, and trims popup menus to the functions a profile holds in a campaign. Each status
 * setter opens its own connection, takes the first row matching its key, changes only the named
 * fields and updates that row, doing nothing when no row matches. The menu routines only ever hide
 * items, so they expect a freshly inflated menu whose items start visible, and they must run
 * before it is shown. IsNumeric is a standalone string check.
 */
using Android.Content;
using Android.Content.PM;
using Android.Provider;
using Android.Widget;
using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using ZXing;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Finds the stored movement by sample id and EAN rather than using the passed object, so
        /// the new values are written to the row read back, not to item. The status comes from
        /// Vencimiento() and the expiry text is cleared, so only the status remains on that row.
        /// </summary>
        public void SetEstadoVencimiento(EntidadMovimientos item)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    var dbitem = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra &&
                                                                      z.CodigoEan == item.CodigoEan).FirstOrDefault();

                    if (dbitem != null)
                    {
                        dbitem.EstadoVencimiento = Vencimiento();
                        dbitem.Vencimiento = string.Empty;
                        db.Update(dbitem);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same lookup as SetEstadoVencimiento, stores Lote() as the batch status and
        /// empties the batch text.
        /// </summary>
        public void SetEstadoLote(EntidadMovimientos item)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    var dbitem = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra &&
                                                                      z.CodigoEan == item.CodigoEan).FirstOrDefault();

                    if (dbitem != null)
                    {
                        dbitem.EstadoLote = Lote();
                        dbitem.Lote = string.Empty;
                        db.Update(dbitem);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses an explicit connection with a finally block, so Close and Dispose run whether the
        /// lookup or update succeeds or throws. A sample with no schedule row leaves the database
        /// unchanged.
        /// </summary>
        public void SetEstadoCronograma(string estado, string muestra)
        {
            var db = contexto.CreateSyncDB();
            try
            {
                var dbitem = db.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();

                if (dbitem != null)
                {
                    dbitem.Estado = estado;
                    db.Update(dbitem);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Moves a schedule row into the second survey round with a single update. The first survey
        /// gets the closed value, the second gets the started value and automatic reason assignment
        /// gets its finished value, so all three land in the same row write.
        /// </summary>
        public void SetEstadoAsignacionMotivosAutomaticos(string muestra)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    var dbitem = db.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();

                    if (dbitem != null)
                    {
                        dbitem.EstadoPrimerRelevamiento = EstadoRelevaCerrado();
                        dbitem.EstadoSegundoRelevamiento = EstadoRelevaIniciado();
                        dbitem.EstadoAsignacionMotivosAutomaticos = EstadoAsignacionMotivosFinalizado();
                        db.Update(dbitem);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes only the close-and-control status of the first schedule row for the sample.
        /// </summary>
        public void SetEstadoCierreControl(string estado, string muestra)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    var dbitem = db.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();

                    if (dbitem != null)
                    {
                        dbitem.EstadoCierreyControl = estado;
                        db.Update(dbitem);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SetEstadoRelevamiento(string estado, string muestra, string relevamiento)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    var dbitem = db.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();

                    if (dbitem != null)
                    {
                        // Only an exact match with PrimerRelevamiento() writes the first-survey
                        // status. Any other value, including null or an unknown label, falls
                        // through to the second-survey column. For example, both the second-survey
                        // label and a misspelt label update EstadoSegundoRelevamiento.
                        if (relevamiento == PrimerRelevamiento())
                        {
                            dbitem.EstadoPrimerRelevamiento = estado;
                            db.Update(dbitem);
                        }
                        else
                        {
                            dbitem.EstadoSegundoRelevamiento = estado;
                            db.Update(dbitem);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the functions assigned to perfil in campania once, then hides each action whose
        /// function description is absent. A Count of zero means no assigned function carries that
        /// description, and duplicate assignments change nothing.
        /// </summary>
        public void PermisologiaMenu(PopupMenu p, string perfil, string campania , string relevamiento)
        {
            IList<EntidadFuncionesAsignadas> funci = GetFunciones(perfil, campania);

            if (funci.Where(x => x.Descripcion == FiltroCambioCodigo().ToString()).Count() == 0)
                p.Menu.FindItem(Resource.Id.idModificarCodigo).SetVisible(false);

            if (funci.Where(x => x.Descripcion == FiltroPrecioFrenteProducto().ToString()).Count() == 0)
                p.Menu.FindItem(Resource.Id.idModificarPrecio).SetVisible(false);

            if (funci.Where(x => x.Descripcion == FiltroFrenteCategoria().ToString()).Count() == 0)
                p.Menu.FindItem(Resource.Id.idModificarFacing).SetVisible(false);

            // Missing-item removal is gated per survey round. Without the first-round function it
            // is hidden only in the five early states; without the second-round function, only in
            // the Releva2 or GS1 states. Because GS1 is in both lists, lacking either function
            // hides the item there. A state in neither list keeps the item visible whatever the
            // permissions.
            if (funci.Where(x => x.Descripcion == FiltroFaltante1Releva().ToString()).Count() == 0)
            {
                if (relevamiento == EstadoIniciado() || relevamiento == EstadoGenerado() || relevamiento == EstadoRelevando()
                      || relevamiento == EstadoReleva1() || relevamiento == EstadoGS1())
                {
                    p.Menu.FindItem(Resource.Id.idQuitarFaltante).SetVisible(false);
                }
            }

            if (funci.Where(x => x.Descripcion == FiltroFaltante2Releva().ToString()).Count() == 0)
            {
                if (relevamiento == EstadoReleva2() || relevamiento == EstadoGS1())
                {
                    p.Menu.FindItem(Resource.Id.idQuitarFaltante).SetVisible(false);
                }
            }
            // The not-found edit follows the same two-round rule as missing-item removal above,
            // with the same state lists.
            if (funci.Where(x => x.Descripcion == FiltroNoEncontrado1Releva().ToString()).Count() == 0)
            {
                if (relevamiento == EstadoIniciado() || relevamiento == EstadoGenerado() || relevamiento == EstadoRelevando() 
                                || relevamiento == EstadoReleva1() || relevamiento == EstadoGS1())
                {
                    p.Menu.FindItem(Resource.Id.idModificarNoEncontrado).SetVisible(false);
                }
            }
            if (funci.Where(x => x.Descripcion == FiltroNoEncontrado2Releva().ToString()).Count() == 0)
            {
                if (relevamiento == EstadoReleva2() || relevamiento == EstadoGS1())
                {
                    p.Menu.FindItem(Resource.Id.idModificarNoEncontrado).SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Applies the same pattern to the options menu: each of the four entries stays visible
        /// only if its matching function is assigned, and no survey state is consulted.
        /// </summary>
        public void PermisologiaMenuOpciones(PopupMenu p, string perfil, string campania)
        {
            IList<EntidadFuncionesAsignadas> funci = GetFunciones(perfil, campania);

            if (funci.Where(x => x.Descripcion == MenuReleva1().ToString()).Count() == 0)
                p.Menu.FindItem(Resource.Id.menu_opcion_releva1).SetVisible(false);

            if (funci.Where(x => x.Descripcion == MenuReleva2().ToString()).Count() == 0)
                p.Menu.FindItem(Resource.Id.menu_opcion_releva2).SetVisible(false);

            if (funci.Where(x => x.Descripcion == MenuFrenteCategoria().ToString()).Count() == 0)
                p.Menu.FindItem(Resource.Id.menu_categorias).SetVisible(false);

            if (funci.Where(x => x.Descripcion == MenuEncuesta().ToString()).Count() == 0)
                p.Menu.FindItem(Resource.Id.menu_encuestas).SetVisible(false);
        }

        /// <summary>
        /// Hides the delete-list entry regardless of profile or campaign.
        /// </summary>
        public void PermisologiaMenuListado(PopupMenu p)
        {
            p.Menu.FindItem(Resource.Id.idEliminarListado).SetVisible(false);
        }

        /// <summary>
        /// Hides all six log menu entries unconditionally, so none of them can be reached through
        /// this menu after the call.
        /// </summary>
        public void PermisoBitacora(PopupMenu p)
        {
            p.Menu.FindItem(Resource.Id.idStockSinCodigo).SetVisible(false);
            p.Menu.FindItem(Resource.Id.idImportarStockSinCodigo).SetVisible(false);
            p.Menu.FindItem(Resource.Id.idMostrarSoloStockEn0).SetVisible(false);
            p.Menu.FindItem(Resource.Id.idImportarSoloStockEn0).SetVisible(false);
            p.Menu.FindItem(Resource.Id.idEliminarListado).SetVisible(false);
            p.Menu.FindItem(Resource.Id.idModificarEspacios).SetVisible(false);
        }

        /// <summary>
        /// Returns true when every character counts as a Unicode number under char.IsNumber, which
        /// covers more than ASCII digits. "123" gives true, while "-3" and "1.5" give false because
        /// the sign and the point fail. An empty string gives true because All holds vacuously, and
        /// null throws.
        /// </summary>
        public bool IsNumeric(string value)
        {
            return value.All(char.IsNumber);
        }

    }
}
