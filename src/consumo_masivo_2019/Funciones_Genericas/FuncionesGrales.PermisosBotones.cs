/*
 * Decides which action buttons and their spacers a profile may see, builds a product's display
 * text from its movement data, looks up a previous reason code, and writes back a schedule record.
 * The button logic reads the profile's assigned functions for the schedule's campaign and only
 * ever hides controls, so callers must pass them in their visible state. The other methods each
 * open a short-lived connection from the shared data context and turn any failure into a fallback
 * return value instead of throwing.
 */
using Android.Widget;
using consumo_masivo_2019.Entidades;
using consumo_masivo_2019.ImportService;
using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// One data context per instance. Each method below opens its own connection from it inside
        /// a using block, so no connection outlives a single call.
        /// </summary>
        DataContext contexto = new DataContext();

        /// <summary>
        /// Each ImageButton is paired with the Space beside it, and both are hidden together so no
        /// gap is left where the button was. If Actividad matches none of the three activity
        /// values, nothing is changed.
        /// </summary>
        public void PermisologiaBotones(EntidadCronograma crono, String perfil, ImageButton btncc, Space spcc, ImageButton btnfa, Space spfa, ImageButton btnen, Space spne, CheckBox chkmotivo, String Actividad)
        {
            // A function counts as granted when any assigned entry's Descripcion equals the
            // function text. A Count() of zero means the permission is absent.
            IList<EntidadFuncionesAsignadas> funcionesPerfil = GetFunciones(perfil, crono.Campania);

            // In the first round, each of the three buttons depends only on its own first-round
            // permission, whatever the schedule state.
            if (Actividad == PrimerRelevamiento())
            {
                // The function text is trimmed and uppercased before comparing, so the stored
                // Descripcion must already be uppercase to match.
                if (funcionesPerfil.Where(x => x.Descripcion == FuncionCambioCodigo().ToString().Trim().ToUpper()).Count() == 0)
                {
                    btncc.Visibility = Android.Views.ViewStates.Gone;
                    spcc.Visibility = Android.Views.ViewStates.Gone;
                }
                if (funcionesPerfil.Where(x => x.Descripcion == FuncionNoEncontrado1Releva().ToString().Trim().ToUpper()).Count() == 0)
                {
                    btnen.Visibility = Android.Views.ViewStates.Gone;
                    spne.Visibility = Android.Views.ViewStates.Gone;
                }
                if (funcionesPerfil.Where(x => x.Descripcion == FuncionFaltante1Releva().ToString().Trim().ToUpper()).Count() == 0)
                {
                    btnfa.Visibility = Android.Views.ViewStates.Gone;
                    spfa.Visibility = Android.Views.ViewStates.Gone;
                }
            }

            // In the second round, the "not found" button is not checked against its own
            // permission. Both that button and the "missing" button are hidden without the
            // second-round "missing" permission.
            if (Actividad == SegundoRelevamiento())
            {
                if (funcionesPerfil.Where(x => x.Descripcion == FuncionCambioCodigo().ToString().Trim().ToUpper()).Count() == 0)
                {
                    btncc.Visibility = Android.Views.ViewStates.Gone;
                    spcc.Visibility = Android.Views.ViewStates.Gone;
                }

                if (funcionesPerfil.Where(x => x.Descripcion == FuncionFaltante2Releva().ToString().Trim().ToUpper()).Count() == 0)
                {
                    btnen.Visibility = Android.Views.ViewStates.Gone;
                    spne.Visibility = Android.Views.ViewStates.Gone;
                }

                if (funcionesPerfil.Where(x => x.Descripcion == FuncionFaltante2Releva().ToString().Trim().ToUpper()).Count() == 0)
                {
                    btnfa.Visibility = Android.Views.ViewStates.Gone;
                    spfa.Visibility = Android.Views.ViewStates.Gone;
                }


            }

            // In the list view, the two round-specific buttons are hidden only when the schedule
            // is in a state that belongs to the round whose permission is missing.
            if (Actividad == MenuListado())
            {
                if (funcionesPerfil.Where(x => x.Descripcion == FuncionCambioCodigo().ToString().Trim().ToUpper()).Count() == 0)
                {
                    btncc.Visibility = Android.Views.ViewStates.Gone;
                    spcc.Visibility = Android.Views.ViewStates.Gone;
                }

                // These four checks compare against the function text without Trim or ToUpper,
                // unlike the checks in the two relevamiento branches.
                if (funcionesPerfil.Where(x => x.Descripcion == FuncionNoEncontrado1Releva().ToString()).Count() == 0)
                {
                    // EstadoGS1 appears in both this list and the second-round list below. In that
                    // state, lacking either the first-round or the second-round permission hides
                    // the button.
                    if (crono.Estado == EstadoIniciado() || crono.Estado == EstadoGenerado() || crono.Estado == EstadoReleva1() || crono.Estado == EstadoGS1() || crono.Estado == EstadoRelevando())
                    {
                        btnen.Visibility = Android.Views.ViewStates.Gone;
                        spne.Visibility = Android.Views.ViewStates.Gone;
                    }
                }

                if (funcionesPerfil.Where(x => x.Descripcion == FuncionNoEncontrado2Releva().ToString()).Count() == 0)
                {
                    // For example, with the state at EstadoReleva2 and no second-round not-found
                    // permission, the button goes away even if the first-round permission is
                    // present.
                    if (crono.Estado == EstadoReleva2() || crono.Estado == EstadoGS1())
                    {
                        btnen.Visibility = Android.Views.ViewStates.Gone;
                        spne.Visibility = Android.Views.ViewStates.Gone;
                    }
                }

                if (funcionesPerfil.Where(x => x.Descripcion == FuncionFaltante1Releva().ToString()).Count() == 0)
                {
                    if (crono.Estado == EstadoIniciado() || crono.Estado == EstadoGenerado() || crono.Estado == EstadoReleva1() || crono.Estado == EstadoGS1() || crono.Estado == EstadoRelevando())
                    {
                        btnfa.Visibility = Android.Views.ViewStates.Gone;
                        spfa.Visibility = Android.Views.ViewStates.Gone;
                    }
                }

                if (funcionesPerfil.Where(x => x.Descripcion == FuncionFaltante2Releva().ToString()).Count() == 0)
                {
                    if (crono.Estado == EstadoReleva2() || crono.Estado == EstadoGS1())
                    {
                        btnfa.Visibility = Android.Views.ViewStates.Gone;
                        spfa.Visibility = Android.Views.ViewStates.Gone;
                    }
                }

                // The motive checkbox is made Invisible rather than Gone, so it still takes up its
                // space in the layout.
                if (funcionesPerfil.Where(x => x.Descripcion == FuncionMulticheckMotivos().ToString().Trim().ToUpper()).Count() == 0)
                {
                    chkmotivo.Visibility = Android.Views.ViewStates.Invisible;
                }
            }
        }

        /// <summary>
        /// Returns the ID_SUBMOTIVO of the first stored previous reason that matches the chain,
        /// store and GTIN, as text. It returns an empty string both when no row matches and when
        /// any exception occurs, so callers cannot tell the two cases apart.
        /// </summary>
        public String GetMotivoAnterior(Int32 cadena, Int32 local, String gtin)
        {
            try
            {
                using (var connection = contexto.CreateSyncDB())
                {

                    var retorno = connection.Table<EntidadMotivosAnteriores>().Where(z => z.IDCADENA == cadena && z.IDLOCAL == local && z.GTIN == gtin).FirstOrDefault();


                    if (retorno != null)
                    {
                        return retorno.ID_SUBMOTIVO.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the uppercased description and adds the PLU and, only once the first round is
        /// closed, the stock. For example, with PLU "123", stock "5" and the first round closed,
        /// the result is "DESC  //STOCK: 5  //PLU: 123". If the first round is still open, it is
        /// "DESC  //PLU: 123".
        /// </summary>
        public String SetDescripcion(EntidadMovimientos movimiento)
        {
            try
            {
                // The schedule is needed only to read EstadoPrimerRelevamiento. If no schedule is
                // found, reading that property throws, and the catch returns the plain
                // description.
                EntidadCronograma crono = GetCronogramaPorMuestra(movimiento.IdMuestra);

                if (movimiento.PLU != null && movimiento.Stock != null)
                {
                    // Trim is used only for the emptiness tests. The PLU and stock values are
                    // appended as stored, without trimming or uppercasing.
                    if (movimiento.PLU.Trim() != string.Empty && movimiento.Stock.Trim() != string.Empty)
                    {
                        if (crono.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                        {
                            return movimiento.Descripcion.ToString().ToUpper() + "  //STOCK: " + movimiento.Stock + "  //PLU: " + movimiento.PLU;
                        }
                        else
                        {
                            return movimiento.Descripcion.ToString().ToUpper() + "  //PLU: " + movimiento.PLU;
                        }
                    }

                    if (movimiento.PLU.Trim() != string.Empty && movimiento.Stock.Trim() == string.Empty)
                    {
                        return movimiento.Descripcion.ToString().ToUpper() + "  //PLU: " + movimiento.PLU;
                    }

                    if (movimiento.PLU.Trim() == string.Empty && movimiento.Stock.Trim() != string.Empty)
                    {
                        if (crono.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                        {
                            return movimiento.Descripcion.ToString().ToUpper() + "  //STOCK: " + movimiento.Stock;
                        }
                        else
                        {
                            return movimiento.Descripcion.ToString().ToUpper();
                        }
                    }

                    // Reached when both values are present but blank after trimming.
                    return movimiento.Descripcion.ToString().ToUpper();
                }
                else
                {
                    // From here, at least one of PLU and Stock is null. A non-blank PLU takes
                    // priority, and the stock is shown only when the round is closed and the stock
                    // is non-blank.
                    if (movimiento.PLU != null)
                    {
                        if (movimiento.PLU.Trim() != string.Empty)
                        {
                            return movimiento.Descripcion.ToString().ToUpper() + "  //PLU: " + movimiento.PLU;
                        }
                        else
                        {
                            if (movimiento.Stock != null)
                            {
                                if (movimiento.Stock.Trim() != string.Empty)
                                {
                                    if (crono.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                                    {
                                        return movimiento.Descripcion.ToString().ToUpper() + "  //STOCK: " + movimiento.Stock;
                                    }
                                    else
                                    {
                                        return movimiento.Descripcion.ToString().ToUpper();
                                    }
                                }
                                else
                                {
                                    return movimiento.Descripcion.ToString().ToUpper();
                                }
                            }
                            else
                            {
                                return movimiento.Descripcion.ToString().ToUpper();
                            }
                        }

                    }
                    else
                    {
                        if (movimiento.Stock != null)
                        {
                            if (movimiento.Stock.Trim() != string.Empty)
                            {
                                if (crono.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                                {
                                    return movimiento.Descripcion.ToString().ToUpper() + "  //STOCK: " + movimiento.Stock;
                                }
                                else
                                {
                                    return movimiento.Descripcion.ToString().ToUpper();
                                }
                            }
                            else
                            {
                                return movimiento.Descripcion.ToString().ToUpper();
                            }
                        }
                        else
                        {
                            return movimiento.Descripcion.ToString().ToUpper();
                        }
                    }
                }

            }
            catch (Exception EX)
            {
                return movimiento.Descripcion.ToString().ToUpper();
            }
        }

        /// <summary>
        /// Returns "OK" on success and otherwise the exception message, so callers must compare the
        /// result against "OK" to detect failure.
        /// </summary>
        public string ActualizarCronograma(EntidadCronograma crono)
        {
            try
            {
                using (var connection = contexto.CreateSyncDB())
                {
                    // The incoming record is matched to the stored one by Muestra, and the first
                    // match wins if there are several.
                    var crono_first = connection.Table<EntidadCronograma>().Where(z => z.Muestra == crono.Muestra).FirstOrDefault();

                    // The stored row's Id is copied onto the incoming object so that Update writes
                    // to that row. If no row has this Muestra, crono_first is null, this line
                    // throws, and the message is returned.
                    crono.Id = crono_first.Id;
                    connection.Update(crono);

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
