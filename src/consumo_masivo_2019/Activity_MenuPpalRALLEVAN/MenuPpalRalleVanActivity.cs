/*
 * Builds the main menu for one muestra. Buttons are shown, enabled or disabled by the functions
 * assigned to the user's profile and by the states stored in the muestra's cronograma row. Each
 * button then opens a follow-up screen or starts a web-service exchange. OnCreate reads the intent
 * extras, loads cronograma, local and survey-header data through FuncionesGrales, sets each
 * button's look and only then attaches the click handlers. Screen changes go through
 * GetDispositivo helpers, which pick the target activity from the device type. Service work
 * follows one pattern: a confirmation dialog shows the shared spinner and starts an async call,
 * and the matching Completed handler updates local states, dismisses the spinner and shows a
 * notice or opens the next screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using consumo_masivo_2019.Entidades;
using consumo_masivo_2019.ExportService;
using consumo_masivo_2019.Funciones_Genericas;
using consumo_masivo_2019.ImportService;
using consumomasivo_masivo_2019.Activity_Cronograma;
using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;
using Newtonsoft.Json;

using Android.Content.Res;
using AndroidX.Core.Content;
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Provider;

namespace consumo_masivo_2019.Activity_MenuPpalRALLEVAN
{
    /// <summary>
    /// Registered as an activity locked to portrait orientation, with the label text shown as its
    /// title.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MenuPpalRalleVanActivity : Activity
    {
        /// <summary>
        /// Local database context; the second-survey download handler opens a sync connection from
        /// it to write the updated cronograma row back.
        /// </summary>
        DataContext contexto = new DataContext();
        /// <summary>
        /// Export client shared by the whole close flow: the main JSON upload and every image
        /// upload run on this one instance, so all their Completed events are raised on it.
        /// </summary>
        ExportService.ExportService ws_exportacion = new ExportService.ExportService();
        /// <summary>
        /// Import client for the stock reconciliation, division and report calls.
        /// AbrirPopUpControlStock and Procesar2Relevamiento dispose it and replace it with a new
        /// instance before calling, while the report call reuses whatever instance the field holds
        /// at that moment.
        /// </summary>
        ImportService.ImportService ws_importacion = new ImportService.ImportService();
        /// <summary>
        /// Helper that supplies every lookup, state label, menu label and local write used here;
        /// the state and menu comparisons in this class compare against values it returns.
        /// </summary>
        FuncionesGrales fgral = new FuncionesGrales();

        /// <summary>
        /// Text of the last service reply; each Completed handler overwrites it and compares it
        /// with "OK" before choosing a branch.
        /// </summary>
        String Ws_Respuesta = string.Empty;

        /// <summary>
        /// Copied from the launching intent by ObtenerParametros and forwarded as extras to every
        /// screen opened from this menu.
        /// </summary>
        private string tipo = string.Empty;
        private string iduser = string.Empty;
        private string muestra = string.Empty;
        private string perfil = string.Empty;
        private string proveedor = string.Empty;
        private string encuesta = string.Empty;
        /// <summary>
        /// Public values passed on as extras. The report handler fills mediciones, leidos,
        /// faltantes and porcentaje just before the report screen opens, and they stay empty until
        /// then.
        /// </summary>
        public string dispositivo = string.Empty;
        public string mediciones = string.Empty;
        public string leidos = string.Empty;
        public string faltantes = string.Empty;
        public string porcentaje = string.Empty;

        int contador;

        /// <summary>
        /// Single spinner reference shared by all service flows. Each flow puts a new
        /// non-cancelable dialog here, and the Completed handler dismisses whichever dialog the
        /// field holds when the reply arrives.
        /// </summary>
        private ProgressDialog progress;

        /// <summary>
        /// Menu buttons. OnCreate makes each one visible only when the profile has the matching
        /// function. When the cronograma state forbids the action, it swaps in the _disable
        /// drawable and clears Enabled.
        /// </summary>
        private ImageButton btnListado;
        private ImageButton btnFrenteCategoria;
        private ImageButton btnObservacionGral;
        private ImageButton btnEncuesta;
        private ImageButton btnPRelevamiento;
        private ImageButton btnSRelevamiento;
        private ImageButton btnControlCierre;
        private ImageButton btnInformeRelevamiento;
        private ImageButton btnCruceAutomatico;

        /// <summary>
        /// Last items reported by the proveedor and encuesta spinners; their text is copied into
        /// the proveedor and encuesta fields that the opened screens receive.
        /// </summary>
        private object objProveedor;
        private object objEncuesta;

        /// <summary>
        /// Spacers made visible together with their matching buttons, so a shown button also gets
        /// its gap in the layout.
        /// </summary>
        private Space spPR;
        private Space spSR;
        private Space sListado;
        private Space sFrenteCategoria;
        private Space sObservacionGral;
        private Space sEncuesta;
        private Space sCierre;
        private Space sInformeReleva;
        private Space scruceAuto;

        /// <summary>
        /// Device-type labels loaded in OnCreate. The GetDispositivo helpers compare the uppercased
        /// device type against them to choose a target activity.
        /// </summary>
        private string Camara;
        private string Tc25;
        private string Tablet;

        /// <summary>
        /// Refreshes the four fields from the intent extras. GetStringExtra yields null for a
        /// missing key, so a missing extra replaces the empty default with null.
        /// </summary>
        private void ObtenerParametros()
        {
            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            muestra = Intent.GetStringExtra("muestra");
            perfil = Intent.GetStringExtra("perfil");
        }

        /// <summary>
        /// Sets up the menu: reads extras, styles the action bar, loads the layout and views, and
        /// loads the cronograma, local, header-survey and function data. It then decides each
        /// button's visibility and enabled state in one pass over the assigned functions, and
        /// attaches the click handlers last.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // Keeps the screen on for as long as this activity's window is shown.
                Window.SetFlags(Android.Views.WindowManagerFlags.KeepScreenOn, Android.Views.WindowManagerFlags.KeepScreenOn);
                //----------------------------
                ObtenerParametros();
                // Hides the app icon, shows the title and enables the up arrow; pressing that
                // arrow reaches OnOptionsItemSelected with the Home id.
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                // Paints the action bar background with the given hex color parsed by
                // Color.ParseColor.
                ActionBar.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                base.OnCreate(savedInstanceState);
                // Set our view from the activity_menu_ppalfmgosa layout resource
                SetContentView(Resource.Layout.activity_menu_ppalfmgosa);

                // These labels must exist before any click, because every GetDispositivo helper
                // compares against them. If setup throws before this point, they stay null and no
                // target screen matches.
                Camara = fgral.MenuCamara();
                Tc25 = fgral.MenuTC25();
                Tablet = fgral.MenuTablet();

                // Views are looked up after SetContentView; a lookup before the layout is set
                // would return null.
                btnPRelevamiento = FindViewById<ImageButton>(Resource.Id.btnReleva);
                btnSRelevamiento = FindViewById<ImageButton>(Resource.Id.btnReleva2);
                btnListado = FindViewById<ImageButton>(Resource.Id.btnListado);
                btnFrenteCategoria = FindViewById<ImageButton>(Resource.Id.btnFrente_Categoria);
                btnObservacionGral = FindViewById<ImageButton>(Resource.Id.btnObservacion_gral);
                btnEncuesta = FindViewById<ImageButton>(Resource.Id.btnEncuesta);
                btnInformeRelevamiento = FindViewById<ImageButton>(Resource.Id.btnInformeRelevamiento);
                btnControlCierre = FindViewById<ImageButton>(Resource.Id.btnControl_cierre);
                btnCruceAutomatico = FindViewById<ImageButton>(Resource.Id.btnCruceAutomatico);

                // Spacer views paired one to one with the buttons above, by the order in which
                // they are made visible below.
                spPR = FindViewById<Space>(Resource.Id.spaceReleva);
                spSR = FindViewById<Space>(Resource.Id.spaceReleva2);                
                sListado = FindViewById<Space>(Resource.Id.space7);
                sFrenteCategoria = FindViewById<Space>(Resource.Id.space4);
                sObservacionGral = FindViewById<Space>(Resource.Id.space6);
                sEncuesta = FindViewById<Space>(Resource.Id.space3);
                sCierre = FindViewById<Space>(Resource.Id.space2);
                sInformeReleva = FindViewById<Space>(Resource.Id.space5);
                scruceAuto = FindViewById<Space>(Resource.Id.spaceCruceAutomatico);

                // The cronograma is also stored in the ecronograma field, which
                // AbrirPopUpControlCierre reads later when the first survey is already closed.
                EntidadCronograma crono = ecronograma = fgral.GetCronogramaPorMuestra(muestra);
                // totalCategorias gates the category button. totalMovim, the count of movements in
                // the NoLeido() state, gates the first-survey button.
                int totalCategorias = fgral.GetTotalesxCategoria(crono,string.Empty);
                int totalMovim = fgral.GetTotalesMovimiento(muestra, fgral.NoLeido());
                int totalMovim2 = fgral.GetTotalesMovimiento2Releva(muestra);

                // Convert.ToInt32 on IdLocaL throws for non-numeric text. Any exception from here
                // on skips the remaining setup and reaches the catch.
                EntidadLocal local = fgral.GetLocal(Convert.ToInt32(crono.IdLocaL));
                // Header survey data is chosen by the local's IDTAMANIO. When no header is found,
                // cantidadPreguntasTotales and cantidadEncuestasXLocal stay 0 and
                // LstPreguntasCabecera stays null, and the encuesta button is then disabled below.
                ecabecera = fgral.GetMinimoItemCabecera(local.IDTAMANIO);
                if (ecabecera != null) 
                {
                    cantidadPreguntasTotales = fgral.GetTotalEncuestaCabecera(ecabecera.Aplica);
                    cantidadEncuestasXLocal = Convert.ToInt32(local.ENCUESTAS);

                    // Header questions for the header's Aplica value; the Anular action in
                    // BtnEncuesta_Click writes an answer for each of them.
                    LstPreguntasCabecera = fgral.GetEncuestaCabeceraZALVITIA(ecabecera.Aplica);
                }

                // Functions assigned to the profile for the cronograma's Campania; each matched
                // description below turns on one button.
                IList<EntidadFuncionesAsignadas> funciones = fgral.GetFunciones(perfil, crono.Campania);

                //estado de cierre y control
                int CierreControl = funciones.Where(z => z.Descripcion.ToUpper().Trim() == fgral.MenuEncuesta()).Count();


                #region boton Relevamiento

                // Each description is trimmed and uppercased before comparing, while the menu
                // label is compared exactly as returned. A profile listing the same function twice
                // only sets the same visibility and images again.
                foreach (EntidadFuncionesAsignadas func in funciones)
                {
                    if (func.Descripcion.ToUpper().Trim() == fgral.MenuReleva1())
                    {
                        btnPRelevamiento.Visibility = ViewStates.Visible;
                        spPR.Visibility = ViewStates.Visible;
                        // The first survey is locked when it is finalized or closed, when no
                        // NoLeido movements remain, or when the overall state is EstadoGS1. For
                        // example, a cronograma with totalMovim 0 shows the button, but it is
                        // disabled.
                        if (crono.EstadoPrimerRelevamiento == fgral.EstadoRelevaFinalizado() || crono.EstadoPrimerRelevamiento == fgral.EstadoRelevaCerrado() || totalMovim == 0 || crono.Estado == fgral.EstadoGS1())
                        {
                            Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btnreleva1_disable);
                            btnPRelevamiento.SetImageDrawable(drawable);
                            btnPRelevamiento.Enabled = false;
                        }
                    }
                    if (func.Descripcion.ToUpper().Trim() == fgral.MenuCruceStock())
                    {
                        btnCruceAutomatico.Visibility = ViewStates.Visible;
                        scruceAuto.Visibility = ViewStates.Visible;

                        // The cruce button is locked while the first survey is still in the
                        // started state, once automatic reason assignment is closed, or when the
                        // state is EstadoGS1.
                        if (crono.EstadoPrimerRelevamiento == fgral.EstadoRelevaIniciado() || crono.EstadoAsignacionMotivosAutomaticos == fgral.EstadoAsignacionMotivosCerrado() || crono.Estado == fgral.EstadoGS1())
                        {
                            Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btnCruceAutomatico_disable);
                            btnCruceAutomatico.SetImageDrawable(drawable);
                            btnCruceAutomatico.Enabled = false;
                        }
                    }

                    if (func.Descripcion.ToUpper().Trim() == fgral.MenuReleva2())
                    {
                        btnSRelevamiento.Visibility = ViewStates.Visible;
                        spSR.Visibility = ViewStates.Visible;

                        // The second survey is locked when its own state is finalized or closed,
                        // or when the overall state is EstadoGS1.
                        if (crono.EstadoSegundoRelevamiento == fgral.EstadoRelevaFinalizado() || crono.EstadoSegundoRelevamiento == fgral.EstadoRelevaCerrado() || crono.Estado == fgral.EstadoGS1())
                        {
                            Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btnreleva2_disable);
                            btnSRelevamiento.SetImageDrawable(drawable);
                            btnSRelevamiento.Enabled = false;
                        }
                    }

                    // These lines sit outside any function match and run on every pass. With at
                    // least one assigned function, the listing button is shown and the same
                    // disable check is simply repeated.
                    btnListado.Visibility = ViewStates.Visible;
                    sListado.Visibility = ViewStates.Visible;

                    // The listing is locked in EstadoGS1, or when automatic reasons are finalized
                    // and the state is not EstadoReleva2. For example, finalized reasons with
                    // state EstadoReleva2 leave the listing enabled.
                    if (crono.Estado == fgral.EstadoGS1() || (crono.EstadoAsignacionMotivosAutomaticos == fgral.EstadoAsignacionMotivosFinalizado() && crono.Estado != fgral.EstadoReleva2()))
                    {
                        Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btnlistado_disable);
                        btnListado.SetImageDrawable(drawable);
                        btnListado.Enabled = false;
                    }

                    if (func.Descripcion.ToUpper().Trim() == fgral.MenuFrenteCategoria())
                    {
                        btnFrenteCategoria.Visibility = ViewStates.Visible;
                        sFrenteCategoria.Visibility = ViewStates.Visible;

                        // The category button is locked when category capture is finalized, when
                        // totalCategorias is 0, or in EstadoGS1.
                        if (crono.EstadoRelevaCategoria == fgral.EstadoRelevaxCategoriaFinalizado() || totalCategorias == 0 || crono.Estado == fgral.EstadoGS1())
                        {
                            Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.frente_categoria_disable);
                            btnFrenteCategoria.SetImageDrawable(drawable);
                            btnFrenteCategoria.Enabled = false;
                        }
                    }

                    if (func.Descripcion.ToUpper().Trim() == fgral.MenuObservacionGral())
                    {
                        btnObservacionGral.Visibility = ViewStates.Visible;
                        sObservacionGral.Visibility = ViewStates.Visible;

                        // The observación button is locked only in EstadoGS1;
                        // BtnObservacionGral_Click can lock it later once no proveedores remain.
                        if (crono.Estado == fgral.EstadoGS1())
                        {
                            DeshabilitarObservacionGral();
                        }
                    }

                    if (func.Descripcion.ToUpper().Trim() == fgral.MenuEncuesta())
                    {
                        btnEncuesta.Visibility = ViewStates.Visible;
                        sEncuesta.Visibility = ViewStates.Visible;

                        // The encuesta button is locked when the encuesta is finalized or when
                        // either count from the header lookup is 0. A missing header therefore
                        // always disables it.
                        if (crono.EstadoEncuesta == fgral.EstadoEncuestaFinalizado() || cantidadPreguntasTotales == 0 || cantidadEncuestasXLocal == 0)
                        {
                            DeshabilitarEncuesta();
                        }
                    }

                    if (func.Descripcion.ToUpper().Trim() == fgral.MenuCierre())
                    {
                        btnControlCierre.Visibility = ViewStates.Visible;
                        sCierre.Visibility = ViewStates.Visible;

                        // The cierre button is locked only while the state is EstadoGS1, and then
                        // only if the encuesta is finalized or the profile has no encuesta
                        // function. In any other state it stays enabled.
                        if (crono.Estado == fgral.EstadoGS1())
                        {
                            if (crono.EstadoEncuesta == fgral.EstadoEncuestaFinalizado() ||
                                CierreControl == 0)
                            {
                                Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.control_cierre_disable);
                                btnControlCierre.SetImageDrawable(drawable);
                                btnControlCierre.Enabled = false;
                            }
                        }
                    }

                    if (func.Descripcion.ToUpper().Trim() == fgral.MenuInformeRelevamiento())
                    {
                        btnInformeRelevamiento.Visibility = ViewStates.Visible;
                        sInformeReleva.Visibility = ViewStates.Visible;

                        // The report is locked while either survey is in the started state or
                        // while the second survey's state is the empty string. So the report needs
                        // a second-survey state that is set and past started.
                        if (crono.EstadoPrimerRelevamiento == fgral.EstadoRelevaIniciado() ||
                            crono.EstadoSegundoRelevamiento == fgral.EstadoRelevaIniciado() ||
                            crono.EstadoSegundoRelevamiento == string.Empty)
                        {
                            Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btn_informe_relevamiento_disable);
                            btnInformeRelevamiento.SetImageDrawable(drawable);
                            btnInformeRelevamiento.Enabled = false;
                        }
                    }
                }
                #endregion

                // The header label shows the muestra being worked on.
                TextView control = FindViewById<TextView>(Resource.Id.txtEtiqueta_msj);
                control.SetText(muestra, TextView.BufferType.Editable);

                // Click handlers are attached only after every lookup above succeeds. An earlier
                // exception leaves all buttons without handlers, and the message appears through
                // AvisoError.
                btnPRelevamiento.Click += BtnPRelevamiento_Click;
                btnSRelevamiento.Click += BtnSRelevamiento_Click;
                btnControlCierre.Click += BtnControlCierre_Click;
                btnFrenteCategoria.Click += BtnFrenteCategoria_Click;
                btnObservacionGral.Click += BtnObservacionGral_Click;
                btnEncuesta.Click += BtnEncuesta_Click;
                btnListado.Click += BtnListado_Click;
                btnCruceAutomatico.Click += BtnCruceAutomatico_Click;
                btnInformeRelevamiento.Click += BtnInformeRelevamiento_Click;
            }
            catch (Exception ex)
            {
                // Setup errors are shown in a dialog while the activity stays open.
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                // Like every handler here, setup ends with a forced collection in finally, which
                // runs whether or not the body threw.
                GC.Collect();
            }
        }


        /// <summary>
        /// Inflates a menu with one flag item and sets its icon to the resource id that
        /// Get_LogoPais returns for the user. iduser must parse as an integer: Convert.ToInt32
        /// throws on empty or non-numeric text, and nothing here catches it.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            int pais = fgral.Get_LogoPais(Convert.ToInt32(iduser));
            MenuInflater.Inflate(Resource.Menu.menu_bandera, menu);
            var item = menu.FindItem(Resource.Id.banderaImg);
            item.SetIcon(pais);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Re-reads the extras, then asks for confirmation. The report screen opens only later,
        /// from the report Completed handler.
        /// </summary>
        private void BtnInformeRelevamiento_Click(object sender, EventArgs e)
        {
            try
            {
                ObtenerParametros();
                AbrirPopUpInformeRelevamiento();
                
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Re-reads the extras and opens the listing screen chosen for this device type.
        /// </summary>
        private void BtnListado_Click(object sender, EventArgs e)
        {
            try
            {
                ObtenerParametros();
                GetDispositivoListados();
                
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Opens the stock reconciliation confirmation without re-reading the extras; the call uses
        /// the current iduser and muestra fields.
        /// </summary>
        private void BtnCruceAutomatico_Click(object sender, EventArgs e)
        {
            try
            {
                AbrirPopUpControlStock();
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Re-reads the extras and opens the first-survey screen for this device type.
        /// </summary>
        private void BtnPRelevamiento_Click(object sender, EventArgs e)
        {
            try
            {
                ObtenerParametros();
                GetDispositivoRelevamiento();
                
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Entry point for the second survey. It is also re-entered from the reconciliation handler
        /// after local movements are deleted. It either opens the survey directly, starts a
        /// download of second-survey movements, or explains why neither is possible.
        /// </summary>
        private void BtnSRelevamiento_Click(object sender, EventArgs e)
        {
            try
            {
                ObtenerParametros();

                // Spinner shown for the whole decision; each branch below dismisses it, except the
                // download branch, where the Completed handler does.
                progress = new ProgressDialog(this);
                progress.Indeterminate = true;
                progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                progress.SetMessage("Procesando, espere por favor...");
                progress.SetCancelable(false);
                progress.Show();
                
                // Without a user id, nothing is loaded and an error dialog asks the user to log in
                // again.
                if (iduser != string.Empty)
                {
                    // Pais is a nullable decimal; Convert.ToString of a null value gives an empty
                    // string, which is then sent to the service.
                    decimal? pais = fgral.Get_Usuario(Convert.ToInt32(iduser)).Pais;
                    // The remaining steps run only when the profile has the second-survey
                    // function.
                    EntidadFuncionesAsignadas fun = fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva2().ToString());
                    ImportService.ImportService servicioImportacion = new ImportService.ImportService();
                    if (fun != null)
                    {
                        // Movements already stored locally for the second survey. None means they
                        // must be downloaded; at least one means the survey screen opens directly.
                        var lstMovim = fgral.GetMovimientoxMuestra(muestra).Where(z => z.Releva == fgral.SegundoRelevamiento());
                        if (lstMovim.Count() == 0)
                        {
                            // Refreshes the ecronograma field as well, so the close flow later
                            // sees this state.
                            ecronograma = fgral.GetCronogramaPorMuestra(muestra);
                            // Download is allowed only after the first survey is closed; otherwise
                            // the spinner closes and an explanation is shown.
                            if (ecronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaCerrado())
                            {
                                // The reply arrives in
                                // SERVICE_GetMovimientosMobile2RelevamientoCompleted, which stores
                                // the movements, updates the states and opens the survey screen.
                                servicioImportacion.GetMovimientosMobile2RelevamientoAsync(iduser, muestra, Convert.ToString(pais));
                                servicioImportacion.GetMovimientosMobile2RelevamientoCompleted += SERVICE_GetMovimientosMobile2RelevamientoCompleted;
                            }
                            else
                            {
                                AvisoInformacion("Todavia no puede bajar el Segundo Relevamiento, verifique de que se haya hecho el control de cierre y la asignación de motivos automáticos.");
                                progress.Dismiss();
                            }
                        }
                        else
                        {
                            // Movements are already stored locally, so the survey screen opens
                            // without calling the service.
                            progress.Dismiss();
                            GetDispositivoRelevamiento();
                        }
                    }
                }
                else
                {
                    progress.Dismiss();
                    // Shown when the iduser extra is empty; closing it just dismisses the dialog.
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage("No existe id de usuario, salga de la aplicación y vuelva a ingresar.");
                    alert.SetPositiveButton("Cerrar", (senderAlert, args) => { return; });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                // Any exception closes the spinner and shows its message in an error dialog.
                progress.Dismiss();
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetPositiveButton("Cerrar", (senderAlert, args) => { return; });
                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Handles the second-survey download. OK replaces the local movements with the downloaded
        /// ones and opens the survey. CLOSE closes both surveys and returns to the cronograma
        /// screen. Any other reply is shown through AvisoFinalizacionExportacion, which also leads
        /// back there.
        /// </summary>
        private void SERVICE_GetMovimientosMobile2RelevamientoCompleted(object sender, GetMovimientosMobile2RelevamientoCompletedEventArgs e)
        {
            // The row is read before the try. This same object gets the new states and is written
            // back with db.Update.
            EntidadCronograma cronograma = fgral.GetCronogramaPorMuestra(muestra);

            try
            {
                // A null result changes nothing; finally still dismisses the spinner.
                if(e.Result != null)
                {
                    // The sync connection is disposed when the block ends, after the state update.
                    using (var db = contexto.CreateSyncDB())
                    {
                        if (e.Result.Resultado == "OK")
                        {
                            // Local movements for this user and muestra are removed first, so the
                            // second survey starts from the service's list only. A deletion
                            // failure is reported and nothing is loaded.
                            string eliminarMovim = fgral.EliminarRegistrosMovimientos(iduser, muestra);
                            if(eliminarMovim == "OK")
                            {
                                var lmovimientos = e.Result.Mobile_Movimientos.ToList();
                                // Loaded rows are tagged with SegundoRelevamiento(); the states
                                // change only if this load returns OK.
                                string retorno = fgral.CargarMovimientosRALLEVAN(lmovimientos, fgral.SegundoRelevamiento());
                                if(retorno == "OK")
                                {
                                    // Three states move together: second survey started, first
                                    // survey closed and overall EstadoReleva2. Only then does the
                                    // survey screen open.
                                    cronograma.EstadoSegundoRelevamiento = fgral.EstadoRelevaIniciado();
                                    cronograma.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado(); //Se agrego 21-10-2014 Evitar descargar Seg releva antes de que se asigne los motivos automaticos.
                                    cronograma.Estado = fgral.EstadoReleva2();
                                    db.Update(cronograma);
                                    GetDispositivoRelevamiento();
                                }
                                else
                                {
                                    AvisoInformacion(retorno);
                                }
                            }
                            else
                            {
                                AvisoInformacion(eliminarMovim);
                            }
                        }
                        else
                        {
                            // Any reply other than OK still clears the local movements first,
                            // before CLOSE or another value is examined.
                            string eliminarMovim = fgral.EliminarRegistrosMovimientos(iduser, muestra);
                            if (eliminarMovim == "OK")
                            {
                                // CLOSE closes both surveys. The overall state becomes EstadoGS1
                                // only for the auditor profile with a finalized encuesta; every
                                // other case sets EstadoReleva2.
                                if (e.Result.Resultado == "CLOSE")
                                {
                                    if (perfil == fgral.PerfilAuditor().ToString())
                                    {
                                        if (cronograma.EstadoEncuesta == fgral.EstadoEncuestaFinalizado())
                                        {
                                            cronograma.EstadoSegundoRelevamiento = fgral.EstadoRelevaCerrado();
                                            cronograma.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado(); //Se agrego 21-10-2014 Evitar descargar Seg releva antes de que se asigne los motivos automaticos.
                                            cronograma.Estado = fgral.EstadoGS1();
                                            db.Update(cronograma);
                                        }
                                        else
                                        {
                                            cronograma.EstadoSegundoRelevamiento = fgral.EstadoRelevaCerrado();
                                            cronograma.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado(); //Se agrego 21-10-2014 Evitar descargar Seg releva antes de que se asigne los motivos automaticos.                                                                                           
                                            cronograma.Estado = fgral.EstadoReleva2();
                                            db.Update(cronograma);
                                        }
                                    }
                                    else
                                    {
                                        cronograma.EstadoSegundoRelevamiento = fgral.EstadoRelevaCerrado();
                                        cronograma.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado(); //Se agrego 21-10-2014 Evitar descargar Seg releva antes de que se asigne los motivos automaticos.                                                                                           
                                        cronograma.Estado = fgral.EstadoReleva2();
                                        db.Update(cronograma);
                                    }
                                    
                                    // After CLOSE, the user goes back to the cronograma screen
                                    // instead of the survey.
                                    GetDispositivoCronograma();
                                }
                                else { AvisoFinalizacionExportacion(e.Result.Resultado); }
                            }
                            else
                            {
                                AvisoInformacion(eliminarMovim.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown as information; the finally block then dismisses the
                // spinner a second time.
                progress.Dismiss();
                AvisoInformacion(ex.Message.ToString());
            }
            finally
            {
                progress.Dismiss();
            }
        }

        /// <summary>
        /// Opens the first/second survey screen. Camara and Tablet types get Relevamiento1Activity,
        /// Tc25 gets the _tc25 variant, and any other type, or a null device record, opens nothing.
        /// </summary>
        private void GetDispositivoRelevamiento()
        {
            EntidadMascara masc = fgral.Get_Dispositivo();
            if (masc != null)
            {
                // The device type is uppercased before comparing, so only the stored label's case
                // must already match.
                if (masc.tipo.ToString().ToUpper() == Camara)
                {
                    Intent relevamiento1 = new Intent(this, typeof(Activity_1Relevamiento.Relevamiento1Activity));
                    relevamiento1.PutExtra("iduser", iduser);
                    relevamiento1.PutExtra("tipo", tipo);
                    relevamiento1.PutExtra("perfil", perfil);
                    relevamiento1.PutExtra("muestra", muestra);
                    // The uppercased device type travels as the dispositivo extra, so the opened
                    // screen receives the same value that was matched here.
                    relevamiento1.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                    StartActivity(relevamiento1);
                }
                else
                {
                    if (masc.tipo.ToString().ToUpper() == Tc25)
                    {
                        Intent relevamiento1 = new Intent(this, typeof(Activity_1Relevamiento.Relevamiento1Activity_tc25));
                        relevamiento1.PutExtra("iduser", iduser);
                        relevamiento1.PutExtra("tipo", tipo);
                        relevamiento1.PutExtra("perfil", perfil);
                        relevamiento1.PutExtra("muestra", muestra);
                        relevamiento1.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                        StartActivity(relevamiento1);
                    }
                    else
                    {
                        if (masc.tipo.ToString().ToUpper() == Tablet)
                        {
                            Intent relevamiento1 = new Intent(this, typeof(Activity_1Relevamiento.Relevamiento1Activity));
                            relevamiento1.PutExtra("iduser", iduser);
                            relevamiento1.PutExtra("tipo", tipo);
                            relevamiento1.PutExtra("perfil", perfil);
                            relevamiento1.PutExtra("muestra", muestra);
                            relevamiento1.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                            StartActivity(relevamiento1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns to the cronograma screen. All three device branches target CronogramaActivity
        /// with the same extras, so the device check only decides whether anything opens at all.
        /// </summary>
        private void GetDispositivoCronograma()
        {
            EntidadMascara masc = fgral.Get_Dispositivo();
            if (masc != null)
            {
                if (masc.tipo.ToString().ToUpper() == Camara)
                {
                    Intent cronograma = new Intent(this, typeof(CronogramaActivity));
                    cronograma.PutExtra("iduser", iduser);
                    cronograma.PutExtra("tipo", tipo);
                    cronograma.PutExtra("perfil", perfil);
                    cronograma.PutExtra("muestra", muestra);
                    cronograma.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                    StartActivity(cronograma);
                }
                else
                {
                    if (masc.tipo.ToString().ToUpper() == Tc25)
                    {
                        Intent cronograma = new Intent(this, typeof(CronogramaActivity));
                        cronograma.PutExtra("iduser", iduser);
                        cronograma.PutExtra("tipo", tipo);
                        cronograma.PutExtra("perfil", perfil);
                        cronograma.PutExtra("muestra", muestra);
                        cronograma.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                        StartActivity(cronograma);
                    }
                    else
                    {
                        if (masc.tipo.ToString().ToUpper() == Tablet)
                        {
                            Intent cronograma = new Intent(this, typeof(CronogramaActivity));
                            cronograma.PutExtra("iduser", iduser);
                            cronograma.PutExtra("tipo", tipo);
                            cronograma.PutExtra("perfil", perfil);
                            cronograma.PutExtra("muestra", muestra);
                            cronograma.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                            StartActivity(cronograma);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the listing screen: ListadoSurtidoActivity for Camara and Tablet, the _tc25
        /// variant for Tc25, and nothing for other types.
        /// </summary>
        private void GetDispositivoListados()
        {
            EntidadMascara masc = fgral.Get_Dispositivo();
            if (masc != null)
            {
                if (masc.tipo.ToString().ToUpper() == Camara)
                {
                    Intent listado = new Intent(this, typeof(Activity_ListadoSurtido.ListadoSurtidoActivity));
                    listado.PutExtra("iduser", iduser);
                    listado.PutExtra("tipo", tipo);
                    listado.PutExtra("perfil", perfil);
                    listado.PutExtra("muestra", muestra);
                    listado.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                    StartActivity(listado);
                }
                else
                {
                    if (masc.tipo.ToString().ToUpper() == Tc25)
                    {
                        Intent listado = new Intent(this, typeof(Activity_ListadoSurtido.ListadoSurtidoActivity_tc25));
                        listado.PutExtra("iduser", iduser);
                        listado.PutExtra("tipo", tipo);
                        listado.PutExtra("perfil", perfil);
                        listado.PutExtra("muestra", muestra);
                        listado.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                        StartActivity(listado);
                    }
                    else
                    {
                        if (masc.tipo.ToString().ToUpper() == Tablet)
                        {
                            Intent listado = new Intent(this, typeof(Activity_ListadoSurtido.ListadoSurtidoActivity));
                            listado.PutExtra("iduser", iduser);
                            listado.PutExtra("tipo", tipo);
                            listado.PutExtra("perfil", perfil);
                            listado.PutExtra("muestra", muestra);
                            listado.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                            StartActivity(listado);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the report screen with the four counts stored by the report handler. It must run
        /// after those fields are set, or the screen receives empty strings.
        /// </summary>
        private void GetDispositivoInformeRelevamiento()
        {
            EntidadMascara masc = fgral.Get_Dispositivo();
            if (masc != null)
            {
                if (masc.tipo.ToString().ToUpper() == Camara)
                {
                    Intent informe = new Intent(this, typeof(Activity_InformeRelevamineto.InformeRelevamientoActivity));
                    informe.PutExtra("iduser", iduser);
                    informe.PutExtra("tipo", tipo);
                    informe.PutExtra("perfil", perfil);
                    informe.PutExtra("muestra", muestra);
                    informe.PutExtra("mediciones", mediciones);
                    informe.PutExtra("leidos", leidos);
                    informe.PutExtra("faltantes", faltantes);
                    informe.PutExtra("porcentaje", porcentaje);
                    informe.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                    StartActivity(informe);
                }
                else
                {
                    if (masc.tipo.ToString().ToUpper() == Tc25)
                    {
                        Intent informe = new Intent(this, typeof(Activity_InformeRelevamineto.InformeRelevamientoActivity_tc25));
                        informe.PutExtra("iduser", iduser);
                        informe.PutExtra("tipo", tipo);
                        informe.PutExtra("perfil", perfil);
                        informe.PutExtra("muestra", muestra);
                        informe.PutExtra("mediciones", mediciones);
                        informe.PutExtra("leidos", leidos);
                        informe.PutExtra("faltantes", faltantes);
                        informe.PutExtra("porcentaje", porcentaje);
                        informe.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                        StartActivity(informe);
                    }
                    else
                    {
                        if (masc.tipo.ToString().ToUpper() == Tablet)
                        {
                            Intent informe = new Intent(this, typeof(Activity_InformeRelevamineto.InformeRelevamientoActivity));
                            informe.PutExtra("iduser", iduser);
                            informe.PutExtra("tipo", tipo);
                            informe.PutExtra("perfil", perfil);
                            informe.PutExtra("muestra", muestra);
                            informe.PutExtra("mediciones", mediciones);
                            informe.PutExtra("leidos", leidos);
                            informe.PutExtra("faltantes", faltantes);
                            informe.PutExtra("porcentaje", porcentaje);
                            informe.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                            StartActivity(informe);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the observación screen for the chosen proveedor and the idLocal set by
        /// BtnObservacionGral_Click. proveedor holds whatever the spinner last reported.
        /// </summary>
        private void GetDispositivosObservacionGral()
        {
            EntidadMascara masc = fgral.Get_Dispositivo();
            if (masc != null)
            {
                if (masc.tipo.ToString().ToUpper() == Camara)
                {
                    Intent observacionGral = new Intent(this, typeof(ObservacionGral_Activity));
                    observacionGral.PutExtra("iduser", iduser);
                    observacionGral.PutExtra("tipo", tipo);
                    observacionGral.PutExtra("perfil", perfil);
                    observacionGral.PutExtra("muestra", muestra);
                    observacionGral.PutExtra("proveedor", proveedor.ToString());
                    observacionGral.PutExtra("idlocal", idLocal.ToString());
                    observacionGral.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                    StartActivity(observacionGral);
                }
                else
                {
                    if (masc.tipo.ToString().ToUpper() == Tc25)
                    {
                        Intent observacionGral = new Intent(this, typeof(ObservacionGral_TC25_Activity));
                        observacionGral.PutExtra("iduser", iduser);
                        observacionGral.PutExtra("tipo", tipo);
                        observacionGral.PutExtra("perfil", perfil);
                        observacionGral.PutExtra("muestra", muestra);
                        observacionGral.PutExtra("proveedor", proveedor.ToString());
                        observacionGral.PutExtra("idlocal", idLocal.ToString());
                        observacionGral.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                        StartActivity(observacionGral);
                    }
                    else
                    {
                        if (masc.tipo.ToString().ToUpper() == Tablet)
                        {
                            Intent observacionGral = new Intent(this, typeof(ObservacionGral_Activity));
                            observacionGral.PutExtra("iduser", iduser);
                            observacionGral.PutExtra("tipo", tipo);
                            observacionGral.PutExtra("perfil", perfil);
                            observacionGral.PutExtra("muestra", muestra);
                            observacionGral.PutExtra("proveedor", proveedor.ToString());
                            observacionGral.PutExtra("idlocal", idLocal.ToString());
                            observacionGral.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                            StartActivity(observacionGral);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the encuesta screen for the chosen encuesta and the idLocal set by
        /// BtnEncuesta_Click. The Tc25 type gets the _tc25 activity, and Camara and Tablet get the
        /// common one.
        /// </summary>
        private void GetDispositivosEncuesta()
        {
            EntidadMascara masc = fgral.Get_Dispositivo();
            if (masc != null)
            {
                if (masc.tipo.ToString().ToUpper() == Camara)
                {
                    Intent intentEncuesta = new Intent(this, typeof(Activity_Encuesta.EncuestaActivity));
                    intentEncuesta.PutExtra("iduser", iduser);
                    intentEncuesta.PutExtra("tipo", tipo);
                    intentEncuesta.PutExtra("perfil", perfil);
                    intentEncuesta.PutExtra("muestra", muestra);
                    intentEncuesta.PutExtra("encuesta", encuesta.ToString());
                    intentEncuesta.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                    intentEncuesta.PutExtra("idlocal", idLocal.ToString());
                    StartActivity(intentEncuesta);
                }
                else
                {
                    if (masc.tipo.ToString().ToUpper() == Tc25)
                    {
                        Intent intentEncuesta = new Intent(this, typeof(Activity_Encuesta.EncuestaActivity_tc25));
                        intentEncuesta.PutExtra("iduser", iduser);
                        intentEncuesta.PutExtra("tipo", tipo);
                        intentEncuesta.PutExtra("perfil", perfil);
                        intentEncuesta.PutExtra("muestra", muestra);
                        intentEncuesta.PutExtra("encuesta", encuesta.ToString());
                        intentEncuesta.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                        intentEncuesta.PutExtra("idlocal", idLocal.ToString());
                        StartActivity(intentEncuesta);
                    }
                    else
                    {
                        if (masc.tipo.ToString().ToUpper() == Tablet)
                        {
                            Intent intentEncuesta = new Intent(this, typeof(Activity_Encuesta.EncuestaActivity));
                            intentEncuesta.PutExtra("iduser", iduser);
                            intentEncuesta.PutExtra("tipo", tipo);
                            intentEncuesta.PutExtra("perfil", perfil);
                            intentEncuesta.PutExtra("muestra", muestra);
                            intentEncuesta.PutExtra("encuesta", encuesta.ToString());
                            intentEncuesta.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                            intentEncuesta.PutExtra("idlocal", idLocal.ToString());
                            StartActivity(intentEncuesta);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the category screen: RelevaCategoriaActivity for Camara and Tablet, and the _TC25
        /// variant for Tc25.
        /// </summary>
        private void GetDispositivoCategoria()
        {
            EntidadMascara masc = fgral.Get_Dispositivo();
            if (masc != null)
            {
                if (masc.tipo.ToString().ToUpper() == Camara)
                {
                    Intent frentecategoria = new Intent(this, typeof(Activity_Releva_Categoria.RelevaCategoriaActivity));
                    frentecategoria.PutExtra("iduser", iduser);
                    frentecategoria.PutExtra("tipo", tipo);
                    frentecategoria.PutExtra("perfil", perfil);
                    frentecategoria.PutExtra("muestra", muestra);
                    frentecategoria.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                    StartActivity(frentecategoria);
                }
                else
                {
                    if (masc.tipo.ToString().ToUpper() == Tc25)
                    {
                        Intent frentecategoria = new Intent(this, typeof(Activity_Releva_Categoria.RelevaCategoriaActivity_TC25));
                        frentecategoria.PutExtra("iduser", iduser);
                        frentecategoria.PutExtra("tipo", tipo);
                        frentecategoria.PutExtra("perfil", perfil);
                        frentecategoria.PutExtra("muestra", muestra);
                        frentecategoria.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                        StartActivity(frentecategoria);
                    }
                    else
                    {
                        if (masc.tipo.ToString().ToUpper() == Tablet)
                        {
                            Intent frentecategoria = new Intent(this, typeof(Activity_Releva_Categoria.RelevaCategoriaActivity));
                            frentecategoria.PutExtra("iduser", iduser);
                            frentecategoria.PutExtra("tipo", tipo);
                            frentecategoria.PutExtra("perfil", perfil);
                            frentecategoria.PutExtra("muestra", muestra);
                            frentecategoria.PutExtra("dispositivo", masc.tipo.ToString().ToUpper());
                            StartActivity(frentecategoria);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the close flow through a confirmation dialog; errors in building the dialog are
        /// shown through AvisoError.
        /// </summary>
        private void BtnControlCierre_Click(object sender, EventArgs e)
        {
            try
            {
                AbrirPopUpControlCierre();
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Asks for confirmation before stock reconciliation. OK starts the automatic control-stock
        /// call, whose reply decides whether a second survey is generated and how it is split.
        /// </summary>
        public void AbrirPopUpControlStock()
        {
            // Reuses the wait-message layout as the confirmation body: the muestra on one line and
            // the question on the other.
            View dialogView = LayoutInflater.Inflate(Resource.Layout.dialog_Msgesperar, null);
            Android.App.AlertDialog.Builder alertDetailForm = new Android.App.AlertDialog.Builder(this);
            alertDetailForm.SetView(dialogView);
            alertDetailForm.SetTitle("Conciliación Stock.");

            TextView txtMuestra = dialogView.FindViewById<TextView>(Resource.Id.famuestra);           
            TextView txtMensaje = dialogView.FindViewById<TextView>(Resource.Id.mensajeEspere);

            txtMuestra.SetText("Maestro: " + muestra, TextView.BufferType.Editable);
            txtMensaje.SetText("Está seguro de realizar la conciliación del stock para generar el Segundo Relevamiento?", TextView.BufferType.Editable);

            alertDetailForm.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();
                  
                    // A fresh cronograma row is read so the chain code comes from the current
                    // stored data.
                    EntidadCronograma pcronograma = fgral.GetCronogramaPorMuestra(muestra);

                    // A new client instance carries no handler from earlier attempts, so the +=
                    // below leaves exactly one subscription.
                    ws_importacion.Dispose();
                    ws_importacion = new ImportService.ImportService();
                    // Timeout is set on the new instance itself, because replacing the client
                    // discards the value set on the old one.
                    ws_importacion.Timeout = 1800000;
                    // The chain code is the first three characters of DesCadena, uppercased; for
                    // example "abcd" gives "ABC". A DesCadena shorter than three characters makes
                    // Substring throw, and the catch reports it.
                    ws_importacion.GetControlStock2RelevaAutomaticoAsync(iduser, muestra, pcronograma.DesCadena.Substring(0, 3).ToUpper());                  
                    ws_importacion.GetControlStock2RelevaAutomaticoCompleted += ws_importacion_GetControlStock2RelevaAutomaticoCompleted;
                }
                catch (Exception ex)
                {
                    progress.Dismiss();
                    AvisoError(ex.Message.ToString());
                }
                finally
                {
                    GC.Collect();
                }
            });

            // Cancel just closes the dialog; no spinner was shown yet.
            alertDetailForm.SetNegativeButton("Cancelar", (senderAlert, args) => { return; });

            Dialog diag = alertDetailForm.Create();
            diag.Show();
        }

        /// <summary>
        /// Asks for confirmation before requesting the report data for the cronograma's Muestra and
        /// Campania. The reply is handled by ws_importacion_GetInformeRelevamientoCompleted.
        /// </summary>
        public void AbrirPopUpInformeRelevamiento()
        {
            View dialogView = LayoutInflater.Inflate(Resource.Layout.dialog_Msgesperar, null);
            Android.App.AlertDialog.Builder alertDetailForm = new Android.App.AlertDialog.Builder(this);
            alertDetailForm.SetView(dialogView);
            alertDetailForm.SetTitle("Informe de Relevamiento.");

            TextView txtMuestra = dialogView.FindViewById<TextView>(Resource.Id.famuestra);
            TextView txtMensaje = dialogView.FindViewById<TextView>(Resource.Id.mensajeEspere);

            txtMuestra.SetText("Maestro: " + muestra, TextView.BufferType.Editable);
            txtMensaje.SetText("Esta seguro de generar el Informe del Relevamiento.", TextView.BufferType.Editable);

            alertDetailForm.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

                    EntidadCronograma pcronograma = fgral.GetCronogramaPorMuestra(muestra);

                    // This flow reuses the current client, which AbrirPopUpControlStock or
                    // Procesar2Relevamiento may have replaced, so the timeout is set again here.
                    ws_importacion.Timeout = 1800000;
                    ws_importacion.GetInformeRelevamientoAsync(pcronograma.Muestra, pcronograma.Campania);
                    // Unsubscribing first means repeated report requests on the same instance keep
                    // a single subscription.
                    ws_importacion.GetInformeRelevamientoCompleted -= ws_importacion_GetInformeRelevamientoCompleted;
                    ws_importacion.GetInformeRelevamientoCompleted += ws_importacion_GetInformeRelevamientoCompleted;
                }
                catch (Exception ex)
                {
                    progress.Dismiss();
                    AvisoError(ex.Message.ToString());
                }
                finally
                {
                    GC.Collect();
                }
            });

            alertDetailForm.SetNegativeButton("Cancelar", (senderAlert, args) => { return; });

            Dialog diag = alertDetailForm.Create();
            diag.Show();
        }
       
        /// <summary>
        /// Handles the reconciliation reply. With movements, it opens the division dialog and
        /// enables the second-survey button. Without movements, it offers to clear local movements
        /// and re-run the second-survey button. Any other message locks that button and shows the
        /// reply.
        /// </summary>
        private void ws_importacion_GetControlStock2RelevaAutomaticoCompleted(object sender, GetControlStock2RelevaAutomaticoCompletedEventArgs e)
        {
            try
            {
                // Mensaje is read first. An exception while reading the result reaches the catch,
                // which also locks the second-survey button.
                Ws_Respuesta = e.Result.Mensaje;
                if (Ws_Respuesta == "OK")
                {
                    // Users offered for the split and the movements produced for the second
                    // survey.
                    Usuarios[] lstusuarios = e.Result.lstusuarios;
                    Movimientos[] lstmovimientos = e.Result.lstMovimientos;

                    if (lstmovimientos != null)
                    {
                        // For example, 12 movements produce the prompt "Usted tiene 12
                        // registros..." and a division dialog limited to at most 12 users.
                        if (lstmovimientos.Length > 0)
                        {
                            Procesar2Relevamiento(lstusuarios, "Usted tiene " + lstmovimientos.Length.ToString() + " registros para el Segundo Relevamiento. En cuanto lo desea dividir?", iduser, lstmovimientos.Length);
                            // Enables the second-survey button and, in the same step, locks the
                            // listing button.
                            VisualizarBoton2Relevamiento();
                        }
                        else
                        {
                            // With an empty list, confirming deletes the local movements and
                            // re-enters BtnSRelevamiento_Click, which then finds none stored
                            // locally and follows the download path.
                            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                            alert.SetTitle("Información");
                            alert.SetMessage("No se realizara un Segundo Relevamiento.");
                            alert.SetPositiveButton("OK", (senderAlert, args) =>
                            {
                                string eliminarMovim = fgral.EliminarRegistrosMovimientos(iduser, muestra);
                                if (eliminarMovim == "OK")
                                {
                                    // The handler's own sender and args are passed through;
                                    // BtnSRelevamiento_Click never reads its parameters.
                                    BtnSRelevamiento_Click(sender, e);
                                }
                                else 
                                {
                                    // If the deletion fails, the reason is shown and the
                                    // second-survey button is locked.
                                    AvisoError(eliminarMovim);
                                    OcultarBoton2Relevamiento();
                                }
                            });
                            Dialog dialog = alert.Create();
                            dialog.Show();
                        }
                    }
                    else
                    {
                        // A null movement list gets the same dialog and actions as an empty one.
                        Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                        alert.SetTitle("Información");
                        alert.SetMessage("No se realizara un Segundo Relevamiento.");
                        alert.SetPositiveButton("OK", (senderAlert, args) =>
                        {
                            string eliminarMovim = fgral.EliminarRegistrosMovimientos(iduser, muestra);
                            if (eliminarMovim == "OK")
                            {
                                BtnSRelevamiento_Click(sender, e);
                            }
                            else
                            {
                                AvisoError(eliminarMovim);
                                OcultarBoton2Relevamiento();
                            }
                        });
                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }
                    // The spinner closes after the dialogs are created; those dialogs stay up
                    // until the user answers them.
                    progress.Dismiss();
                }
                else
                {
                    // A reply other than OK locks the second-survey button before showing the
                    // reply text.
                    OcultarBoton2Relevamiento();
                    progress.Dismiss();
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                    alert.SetTitle("Información");
                    alert.SetMessage(Ws_Respuesta);
                    alert.SetNegativeButton("Cerrar", (senderAlert2, args2) => { return; });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                // Exceptions also lock the second-survey button and show the message.
                OcultarBoton2Relevamiento();
                progress.Dismiss();
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert3, args3) => { return; });
                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Handles the report reply. The four counts are stored as text and the report screen
        /// opens; a reply other than OK is shown in a dialog.
        /// </summary>
        private void ws_importacion_GetInformeRelevamientoCompleted(object sender, GetInformeRelevamientoCompletedEventArgs e)
        {
            try
            {
                // A null result goes on to the "no information" notice below.
                Ws_Respuesta = e.Result == null ? "OK" : e.Result.Mensaje;

                if (Ws_Respuesta == "OK")
                {
                    if (e.Result != null)
                    {
                        // Counts become strings for the extras; for example, a CantidadMediciones
                        // of 40 is passed as "40".
                        this.mediciones = e.Result.CantidadMediciones.ToString();
                        this.leidos = e.Result.CantidadLeidos.ToString();
                        this.faltantes = e.Result.CantidadFaltantes.ToString();
                        this.porcentaje = e.Result.PorcentajeZALVITIA.ToString();

                        GetDispositivoInformeRelevamiento();
                    }
                    else 
                    {
                        Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                        alert.SetTitle("Información");
                        alert.SetMessage("No hay información para realizar el informe del relevamiento.");
                        alert.SetPositiveButton("OK", (senderAlert, args) => { return; });
                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }
                    // The spinner closes whether the report screen opened or the no-information
                    // notice appeared.
                    progress.Dismiss();
                }
                else
                {
                    // A reply other than OK closes the spinner and shows the reply text.
                    progress.Dismiss();
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                    alert.SetTitle("Información");
                    alert.SetMessage(Ws_Respuesta);
                    alert.SetNegativeButton("Cerrar", (senderAlert2, args2) => { return; });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                progress.Dismiss();
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert3, args3) => { return; });
                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally 
            {
                GC.Collect();
            }
        }
       
        /// <summary>
        /// Locks the second-survey button with its disabled image. Any exception inside is
        /// swallowed, so the caller's error path still reaches its own dialog.
        /// </summary>
        public void OcultarBoton2Relevamiento()
        {
            try
            {
                Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btnreleva2_disable);
                btnSRelevamiento.SetImageDrawable(drawable);
                btnSRelevamiento.Enabled = false;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Enables the second-survey button and locks the listing button in the same step, leaving
        /// only the second survey available for the new movements.
        /// </summary>
        public void VisualizarBoton2Relevamiento()
        {
            try
            {
                Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btnreleva2_enable);
                Drawable drawable2 = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btnlistado_disable);
                btnSRelevamiento.SetImageDrawable(drawable);
                btnSRelevamiento.Enabled = true;
                btnListado.SetImageDrawable(drawable2);
                btnListado.Enabled = false;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Shows one checkbox per user with the given message and splits the second survey among
        /// the checked users. Invalid choices reopen the same dialog with an explanation, and a
        /// valid choice sends the id list to the division service.
        /// </summary>
        public void Procesar2Relevamiento(Usuarios[] usuarios, string titulo, String user, int movimientos)
        {
            try
            {
                // Each call inflates a fresh layout, so a reopened dialog starts with new views.
                View customView = LayoutInflater.Inflate(Resource.Layout.dialog_RelevamientosAutoDiividir, null);

                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetView(customView);
                alert.SetTitle("Asignación Segundo Relevamiento.");

                // The message view is kept in the mensaje field; its text is the prompt or the
                // reason for reopening.
                mensaje = customView.FindViewById<TextView>(Resource.Id.textViewMensajeDivision);
                mensaje.Text = titulo;

                // The group is emptied and filled with CheckBoxes. These are not RadioButtons, so
                // the group does not make them exclusive and several can be checked at once.
                RadioGroup group = customView.FindViewById<RadioGroup>(Resource.Id.rgPersonas);
                group.ClearCheck();
                group.RemoveAllViews();

                foreach (Usuarios u in usuarios)
                {
                    var checkBox = new CheckBox(this);
                    checkBox.SetTextColor(Android.Graphics.Color.Black);
                    checkBox.TextSize = 18;
                    checkBox.Text = u.nombre.ToUpper();
                    // The user id becomes the view id, which the OK handler reads back to build
                    // the id list. The current user starts checked.
                    checkBox.Id = u.idUser;
                    checkBox.Checked = u.idUser == Convert.ToInt32(iduser);

                    checkBox.Click += (sender, e) =>
                    {
                        CheckBox theCheckBox = sender as CheckBox;
                        String checkboxString = theCheckBox.Text;
                        int checkboxId = theCheckBox.Id;
                    };
                    group.AddView(checkBox);
                }
                // Collects the checked ids in child order, joined by "-". For example, with users
                // 7 and 12 checked, vIds is "7-12" and vCantUsers is 2.
                alert.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    int vCantUsers = 0;
                    String vIds = String.Empty;
                    RadioGroup rg = customView.FindViewById<RadioGroup>(Resource.Id.rgPersonas);
                    for (int i = 0; i < rg.ChildCount; i++)
                    {
                        // Every child was added above as a CheckBox, so the cast holds.
                        CheckBox btn = (CheckBox)rg.GetChildAt(i);
                        if (btn.Checked)
                        {
                            vIds = vIds == String.Empty ? btn.Id.ToString() : vIds + "-" + btn.Id.ToString();
                            vCantUsers++;
                        }
                    }

                    // Between 1 and movimientos users may share the work. With 12 movements, up to
                    // 12 users are accepted, while 13 reopen the dialog with a message.
                    if (vCantUsers > 0)
                    {
                        if (vCantUsers <= movimientos)
                        {
                            progress = new ProgressDialog(this);
                            progress.Indeterminate = true;
                            progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                            progress.SetMessage("Procesando, espere por favor...");
                            progress.SetCancelable(false);
                            progress.Show();

                            // The user count is sent as text alongside the id list.
                            string vUsuarios = vCantUsers.ToString();

                            //Crea la tabla por usuario
                            ws_importacion.Dispose();
                            // A new client means only this division handler is subscribed on it,
                            // and the Timeout is set on the new instance.
                            ws_importacion = new ImportService.ImportService();
                            ws_importacion.Timeout = 1800000;
                            ws_importacion.SetDivision2RelevamientoAsync(vIds, muestra, vUsuarios);
                            ws_importacion.SetDivision2RelevamientoCompleted += ws_importacion_SetDivision2RelevamientoCompleted;
                        }
                        else
                        {
                            // Reopening rebuilds the dialog, so earlier selections are lost and
                            // only the current user starts checked again.
                            Procesar2Relevamiento(usuarios, "la Cantidad de personas seleccionadas debe ser menor ó igual a la cantidad de movimientos que se generaron para el Segundo Relevamiento.", user, movimientos);
                        }
                    }
                    else
                    {
                        // With nothing checked, the dialog reopens asking for at least one person.
                        Procesar2Relevamiento(usuarios, "Debe seleccionar al menos una persona.", user, movimientos);
                    }
                });
                alert.SetNegativeButton("Cancelar", (senderAlert, args) => { return; });

                Dialog diag = alert.Create();
                diag.Show();
            }
            catch (Exception)
            {
                // Errors while building the dialog only close the spinner field's dialog; no
                // message is shown.
                progress.Dismiss();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Handles the division reply. On OK, it notifies the user and then records the automatic
        /// reason assignment state for the muestra through SetEstadoAsignacionMotivosAutomaticos.
        /// Any other reply is shown as an error.
        /// </summary>
        private void ws_importacion_SetDivision2RelevamientoCompleted(object sender, SetDivision2RelevamientoCompletedEventArgs e)
        {
            try
            {
                Ws_Respuesta = e.Result;

                if (Ws_Respuesta == "OK")
                {                    
                    AvisoInformacion("Generación del Segundo Relevamiento finalizada exitosamente.");                    
                    // OnCreate compares EstadoAsignacionMotivosAutomaticos when deciding the cruce
                    // and listing buttons, so this write affects their look the next time the menu
                    // opens.
                    fgral.SetEstadoAsignacionMotivosAutomaticos(muestra);
                    progress.Dismiss();
                }
                else
                {
                    progress.Dismiss();
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage(Ws_Respuesta);
                    alert.SetNegativeButton("Cerrar", (senderAlert2, args2) => { return; });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                progress.Dismiss();
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert3, args3) => { return; });
                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally 
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Asks for confirmation before uploading the muestra. OK validates the local data and, if
        /// every check passes, sends the export JSON. The reply continues in
        /// ws_exportacion_PutExportacionMobileCompleted.
        /// </summary>
        public void AbrirPopUpControlCierre()
        {
            // Declared outside the OK lambda and captured by it; each press assigns a new
            // validation result.
            EntidadLstValidacion lstValidacion;
            View dialogView = LayoutInflater.Inflate(Resource.Layout.dialog_Msgesperar, null);
            Android.App.AlertDialog.Builder alertDetailForm = new Android.App.AlertDialog.Builder(this);
            alertDetailForm.SetView(dialogView);
            alertDetailForm.SetTitle("Control y Cierre");

            TextView txtMuestra = dialogView.FindViewById<TextView>(Resource.Id.famuestra);
            TextView txtMensaje = dialogView.FindViewById<TextView>(Resource.Id.mensajeEspere);

            txtMuestra.SetText("Maestro: " + muestra, TextView.BufferType.Editable);
            txtMensaje.SetText("Está seguro de realizar la subida del Maestro a GS1?", TextView.BufferType.Editable);

            alertDetailForm.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

                    EntidadCronograma pcronograma = fgral.GetCronogramaPorMuestra(muestra);

                    // While the first survey is not closed, validation runs directly; once it is
                    // closed, the second survey must also be done first.
                    if (pcronograma.EstadoPrimerRelevamiento != fgral.EstadoRelevaCerrado())
                    {
                        // Validation uses the PerfilProveedor profile, and all eleven fields must
                        // be "OK". One failing field sends the combined text from DevolverMensaje
                        // to the user instead of uploading.
                        lstValidacion = fgral.ValidarInformacionSubir(muestra, fgral.PerfilProveedor());
                        if (lstValidacion.Categoria == "OK" &&
                            lstValidacion.Imagenes == "OK" &&
                            lstValidacion.MovimientosCuasifaltantes == "OK" &&
                            lstValidacion.MovimientosFaltantes == "OK" &&
                            lstValidacion.MovimientosFrentes == "OK" &&
                            lstValidacion.MovimientosNoEncontrados == "OK" &&
                            lstValidacion.MovimientosNoLeidos == "OK" &&
                            lstValidacion.MovimientosPrecios == "OK" &&
                            lstValidacion.MovimientosLotes == "OK" &&
                            lstValidacion.MovimientosVencimientos == "OK" &&
                            lstValidacion.Encuesta == "OK")
                        {
                            // The export list includes cantidadEncuestasXLocal as text, the value
                            // loaded in OnCreate, and is serialized as indented JSON.
                            ListaMobileExportacion listaExportacion = fgral.GetListaMobileExportacion(muestra, Convert.ToInt32(iduser), cantidadEncuestasXLocal.ToString());
                            string json_datos = JsonConvert.SerializeObject(listaExportacion, Formatting.Indented);

                            ws_exportacion.Timeout = 1800000;
                            ws_exportacion.PutExportacionMobileAsync(json_datos);
                            // Removing the handler before adding it keeps one subscription when
                            // closing is retried after an error; each reply then runs it once.
                            ws_exportacion.PutExportacionMobileCompleted -= ws_exportacion_PutExportacionMobileCompleted;
                            ws_exportacion.PutExportacionMobileCompleted += ws_exportacion_PutExportacionMobileCompleted;
                        }
                        else
                        {
                            // Failed validation closes the spinner and shows the combined message.
                            progress.Dismiss();
                            string valor = fgral.DevolverMensaje(lstValidacion);
                            AvisoInformacion(valor);
                        }
                    }
                    else
                    {
                        // Reads the ecronograma field, set in OnCreate or refreshed by the
                        // second-survey button, not the row just loaded. Closing is allowed when
                        // the second survey is finalized or closed, or when the state is
                        // EstadoGS1.
                        if (ecronograma.EstadoSegundoRelevamiento == fgral.EstadoRelevaFinalizado() || ecronograma.EstadoSegundoRelevamiento == fgral.EstadoRelevaCerrado() || ecronograma.Estado == fgral.EstadoGS1())
                        {
                            lstValidacion = fgral.ValidarInformacionSubir(muestra, fgral.PerfilProveedor());
                            if (lstValidacion.Categoria == "OK" &&
                                lstValidacion.Imagenes == "OK" &&
                                lstValidacion.MovimientosCuasifaltantes == "OK" &&
                                lstValidacion.MovimientosFaltantes == "OK" &&
                                lstValidacion.MovimientosFrentes == "OK" &&
                                lstValidacion.MovimientosNoEncontrados == "OK" &&
                                lstValidacion.MovimientosNoLeidos == "OK" &&
                                lstValidacion.MovimientosPrecios == "OK" &&
                                lstValidacion.MovimientosLotes == "OK" &&
                                lstValidacion.MovimientosVencimientos == "OK" &&
                                lstValidacion.Encuesta == "OK")
                            {
                                // Same export and subscription steps as the first branch, once the
                                // second survey is done.
                                ListaMobileExportacion listaExportacion = fgral.GetListaMobileExportacion(muestra, Convert.ToInt32(iduser), cantidadEncuestasXLocal.ToString());
                                string json_datos = JsonConvert.SerializeObject(listaExportacion, Formatting.Indented);

                                ws_exportacion.Timeout = 1800000;
                                ws_exportacion.PutExportacionMobileAsync(json_datos);
                                ws_exportacion.PutExportacionMobileCompleted -= ws_exportacion_PutExportacionMobileCompleted;
                                ws_exportacion.PutExportacionMobileCompleted += ws_exportacion_PutExportacionMobileCompleted;
                            }
                            else
                            {
                                progress.Dismiss();
                                string envalores = fgral.DevolverMensaje(lstValidacion);
                                AvisoInformacion(envalores);
                            }
                        }
                        else
                        {
                            // With the first survey closed and the second still open, the user is
                            // asked to run the second survey first.
                            progress.Dismiss();
                            AvisoInformacion("Presione el botón del Sgundo relevamiento, antes de hacer el cierre.");
                        }

                    }                    
                }
                catch (Exception ex)
                {
                    // Exceptions from validation or serialization close the spinner and appear
                    // through AvisoError.
                    progress.Dismiss();
                    AvisoError(ex.Message.ToString());
                }
                finally
                {
                    GC.Collect();
                }
            });
            alertDetailForm.SetNegativeButton("Cancelar", (senderAlert, args) => { return; });

            Dialog diag = alertDetailForm.Create();
            diag.Show();
        }

        /// <summary>
        /// Handles the main export reply. On OK, it moves the cronograma states according to the
        /// profile's survey functions and then uploads each image of the muestra. Finishing is
        /// signalled either here, when there are no images, or by the image handler after the last
        /// completion.
        /// </summary>
        private void ws_exportacion_PutExportacionMobileCompleted(object sender, PutExportacionMobileCompletedEventArgs e)
        {
            EntidadCronograma cronograma;

            try
            {
                Ws_Respuesta = e.Result;

                if (Ws_Respuesta == "OK")
                {
                    // One random session id and the user id are sent with every image request of
                    // this export.
                    string numAleatorio = fgral.NumAleatorio().ToString();
                    string usuario = fgral.Get_Usuario(Convert.ToInt32(iduser)).idUser.ToString().Trim();

                    // A profile with only the first-survey function (the second lookup's
                    // Descripcion is null) gets state EstadoGS1, cierre finalized and the first
                    // survey closed.
                    if (fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva1()).Descripcion == fgral.MenuReleva1() &&
                        fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva2()).Descripcion == null)
                    {
                        fgral.SetEstadoCronograma(fgral.EstadoGS1(), muestra);
                        fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                        fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.PrimerRelevamiento());
                    }

                    // When the profile has both functions, the current row decides which survey
                    // this upload closes.
                    if (fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva1()).Descripcion == fgral.MenuReleva1() && 
                        fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva2()).Descripcion == fgral.MenuReleva2())
                    {
                        cronograma = fgral.GetCronogramaPorMuestra(muestra);
                        // For example, first finalized and second started gives state
                        // EstadoReleva1 with the first survey closed. Any other combination ends
                        // in EstadoGS1 with the second survey closed.
                        if ((cronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaFinalizado() || cronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaCerrado()) && cronograma.EstadoSegundoRelevamiento == fgral.EstadoRelevaIniciado())
                        {
                            fgral.SetEstadoCronograma(fgral.EstadoReleva1(), muestra);
                            fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                            fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.PrimerRelevamiento());
                        }
                        else
                        {
                            fgral.SetEstadoCronograma(fgral.EstadoGS1(), muestra);
                            fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                            fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.SegundoRelevamiento());
                        }
                    }

                    // Counters are reset before any image is sent, so each completion compares
                    // against this export's total.
                    var imagenes = fgral.GetImagenes(muestra);
                    totalImagenes = imagenes.Count;
                    imagenesEnviadas = 0;
                    errorImagenes = string.Empty;

                    // Without images, the export is finished here and the notice leads back to the
                    // cronograma screen.
                    if (totalImagenes > 0)
                    {
                        // Subscribed once before the loop; the image handler removes it after the
                        // last completion.
                        ws_exportacion.PutExportacionImagenesMobileCompleted += ws_exportacion_PutExportacionMobileImageCompleted;

                        foreach (var imagen in imagenes)
                        {
                            // Null Observacion, Gtin and Proveedor values are sent as empty
                            // strings; the other fields are copied as they are.
                            ViewImagenes vImagenes = new ViewImagenes()
                            {
                                Campaña = imagen.Campaña.ToString(),
                                Muestra = imagen.Muestra.ToString(),
                                Observacion = imagen.Observacion != null ? imagen.Observacion : string.Empty,
                                Tipo = imagen.Tipo,
                                NombreFile = imagen.NombreFile,
                                Gtin = imagen.Gtin != null ? imagen.Gtin : string.Empty,
                                Proveedor = imagen.Proveedor != null ? imagen.Proveedor : string.Empty,
                                Archivo = imagen.Archivo,
                            };
                            // Every request carries the total image count and the shared session
                            // id along with its single image.
                            ListaMobileImagenes list = new ListaMobileImagenes()
                            {
                                Mobile_Imagen = vImagenes,
                                cantidadImagenes = totalImagenes.ToString(),
                                idSession = numAleatorio,
                                idUsuario = usuario,
                            };

                            string json_datosimagen = JsonConvert.SerializeObject(list, Formatting.Indented);
                            ws_exportacion.Timeout = 1800000;
                            // Calls are started back to back without waiting; the image entity is
                            // passed as the user state of each call.
                            ws_exportacion.PutExportacionImagenesMobileAsync(json_datosimagen, imagen);
                        }
                    }
                    else 
                    {
                        progress.Dismiss();
                        AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la información a GS1.");
                    }
                }
                else
                {
                    // A reply other than OK closes the spinner, shows the reply and leaves the
                    // states unchanged.
                    progress.Dismiss();
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage(Ws_Respuesta);
                    alert.SetNegativeButton("Cerrar", (senderAlert2, args2) => { return; });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                progress.Dismiss();
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert3, args3) => { return; });
                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Image upload progress: completions seen, total expected and the last error text. The
        /// export handler resets all three before the first image is sent.
        /// </summary>
        private int imagenesEnviadas;
        private int totalImagenes;
        private string errorImagenes = string.Empty;

        /// <summary>
        /// Counts image upload completions for the current export. It reports once, when the count
        /// reaches the total, with either the finish notice or the last error text.
        /// </summary>
        private void ws_exportacion_PutExportacionMobileImageCompleted(object sender, PutExportacionImagenesMobileCompletedEventArgs e)
        {
            // Every completion counts, whether the upload succeeded or failed. The error of a
            // failed call, or a reply other than OK, is kept.
            imagenesEnviadas++;
            // Error is tested first, so Result is read only for a call that completed without
            // error. A later failure overwrites an earlier one's text.
            if (e.Error != null) errorImagenes = e.Error.Message; else if (e.Result != "OK") errorImagenes = e.Result;

            // When the last completion arrives, the spinner closes, the finish notice (or the kept
            // error) is shown and the handler is removed.
            if (imagenesEnviadas >= totalImagenes) 
            {
                progress.Dismiss();
                // For example, with 3 images and the second failing, the third completion shows
                // the error notice with that failure's text. The error notice stays on this
                // screen, while the finish notice returns to the cronograma.
                if (errorImagenes != string.Empty) AvisoError("No se pudieron enviar todas las imágenes a GS1: " + errorImagenes);
                else AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la información a GS1.");
                // Removing the handler lets the next export's += start from a single subscription.
                ws_exportacion.PutExportacionImagenesMobileCompleted -= ws_exportacion_PutExportacionMobileImageCompleted;
            }                
        }

        /// <summary>
        /// Offers the encuestas still available for the local in a spinner: OK opens the chosen
        /// encuesta, and Anular fills it with a fixed answer. When none remain, it asks
        /// FuncionesGrales to accept the finished load and then locks the button.
        /// </summary>
        private void BtnEncuesta_Click(object sender, EventArgs e)
        {
            try
            {
                View dialogView = LayoutInflater.Inflate(Resource.Layout.dialog_DescargaSurtido, null);
                Android.App.AlertDialog.Builder alertDetailForm = new Android.App.AlertDialog.Builder(this);
                alertDetailForm.SetView(dialogView);
                alertDetailForm.SetTitle("Encuesta");

                // A fresh cronograma row is read on each click, so the available list reflects
                // answers saved since the menu opened.
                EntidadCronograma crono = fgral.GetCronogramaPorMuestra(muestra);

                // The list is built from the cronograma, the header question total and the
                // encuestas per local, all loaded in OnCreate.
                List<string> lstEncuesta = fgral.GetCantidadEncuestasXLocal(crono, cantidadPreguntasTotales, cantidadEncuestasXLocal);
                if (lstEncuesta.Count > 0)
                {
                    // idLocal is set here and is passed on by GetDispositivosEncuesta.
                    idLocal = Convert.ToInt32(crono.IdLocaL);
                    ArrayAdapter<String> dataAdapter = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, lstEncuesta);
                    dataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                    Spinner spEncuesta = dialogView.FindViewById<Spinner>(Resource.Id.spLstLocales2);
                    spEncuesta.Adapter = dataAdapter;

                    // Each selection stores the item's text in encuesta, which both OK and Anular
                    // then use.
                    spEncuesta.ItemSelected += (sender1, e1) =>
                    {
                        Spinner thisspinner = sender1 as Spinner;
                        objEncuesta = thisspinner.GetItemAtPosition(e1.Position);
                        encuesta = objEncuesta.ToString();
                    };

                    alertDetailForm.SetPositiveButton("OK", (senderAlert, args) =>
                    {
                        ObtenerParametros();
                        GetDispositivosEncuesta();
                    });
                    alertDetailForm.SetNegativeButton("Cancelar", (senderAlert, args) => { return; });

                    // Anular asks for confirmation naming the selected encuesta before writing
                    // anything.
                    alertDetailForm.SetNeutralButton("Anular", (senderAlert, args) =>
                    {                        
                        Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                        alert.SetTitle("Información");
                        alert.SetMessage("Esta seguro de anular la encuesta " + encuesta + " ?");
                        alert.SetPositiveButton("OK", (senderAlert1, args1) =>
                        {
                            // Writes "999" as the answer of every header question for the selected
                            // encuesta, shows a toast, then reopens this dialog so the list is
                            // rebuilt.
                            foreach (EntidadEncuestaCabecera ec in LstPreguntasCabecera)
                            {
                                fgral.GuardarRespuestaEncuesta("999", muestra, ec.Id.ToString(), encuesta);
                            }
                            Toast toast = Toast.MakeText(this, "Encuesta anulada.", ToastLength.Short);
                            toast.SetGravity(GravityFlags.Center, 0, 0);
                            toast.Show();

                            BtnEncuesta_Click(sender, e);

                        });
                        alert.SetNegativeButton("Cerrar", (senderAlert1, args1) => { return; });

                        Dialog dialogo = alert.Create();
                        dialogo.Show();
                    });
                    Dialog diag = alertDetailForm.Create();
                    diag.Show();
                }
                else
                {
                    // With nothing left to choose, the load is accepted; on OK the button is
                    // locked, and any other reply is shown as an error.
                    string aceptChecklist = fgral.AceptarFinalizarCargaEncuesta(muestra);
                    if (aceptChecklist == "OK")
                    {
                        AvisoInformacion("No hay más encuestas para seleccionar de la lista.");
                        DeshabilitarEncuesta();
                    }
                    else
                    {
                        AvisoError(aceptChecklist.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }


        /// <summary>
        /// Fields shared by the handlers below, declared after the methods that first use them.
        /// </summary>
        private TextView mensaje;
        private object objusuario;
        private int userId;
        /// <summary>
        /// Encuestas per local and header question total, both from OnCreate; both stay 0 when no
        /// header was found.
        /// </summary>
        int cantidadEncuestasXLocal;
        /// <summary>
        /// Local id set by the encuesta and observación clicks and forwarded as the idlocal extra.
        /// </summary>
        int idLocal;
        EntidadEncuestaCabecera ecabecera;
        int cantidadPreguntasTotales;
        /// <summary>
        /// Cronograma snapshot from OnCreate, refreshed by the second-survey button and read by the
        /// close flow.
        /// </summary>
        EntidadCronograma ecronograma;
        /// <summary>
        /// Header questions loaded in OnCreate; Anular iterates them to write its answers.
        /// </summary>
        IList<EntidadEncuestaCabecera> LstPreguntasCabecera;

        /// <summary>
        /// Offers the remaining proveedores in a spinner and opens the observación screen for the
        /// chosen one. When none remain, it accepts the finished log through
        /// AceptarFinalizarCargaBitacora and locks the button.
        /// </summary>
        private void BtnObservacionGral_Click(object sender, EventArgs e)
        {
            try
            {
                View dialogView = LayoutInflater.Inflate(Resource.Layout.dialog_DescargaSurtido, null);
                Android.App.AlertDialog.Builder alertDetailForm = new Android.App.AlertDialog.Builder(this);
                alertDetailForm.SetView(dialogView);
                alertDetailForm.SetTitle("Observación General");

                EntidadCronograma crono = fgral.GetCronogramaPorMuestra(muestra);
                // Proveedores come from GetCadenaProveedorRALLEVAN for the PerfilProveedor
                // profile, the muestra and the user.
                List<string> lstProveedores = fgral.GetCadenaProveedorRALLEVAN(fgral.PerfilProveedor(), muestra, iduser);
                if (lstProveedores.Count > 0)
                {
                    idLocal = Convert.ToInt32(crono.IdLocaL);
                    ArrayAdapter<String> dataAdapter = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, lstProveedores);
                    dataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                    Spinner spProveedor = dialogView.FindViewById<Spinner>(Resource.Id.spLstLocales2);
                    spProveedor.Adapter = dataAdapter;

                    // Each selection stores the item's text in proveedor, which
                    // GetDispositivosObservacionGral forwards.
                    spProveedor.ItemSelected += (sender1, e1) =>
                    {
                        Spinner thisspinner = sender1 as Spinner;
                        objProveedor = thisspinner.GetItemAtPosition(e1.Position);
                        proveedor = objProveedor.ToString();
                    };

                    alertDetailForm.SetPositiveButton("OK", (senderAlert, args) =>
                    {
                        ObtenerParametros();
                        GetDispositivosObservacionGral();
                    });
                    alertDetailForm.SetNegativeButton("Cancelar", (senderAlert, args) => { return; });
                    Dialog diag = alertDetailForm.Create();
                    diag.Show();
                }
                else
                {
                    // On OK the button is locked; any other reply is shown as an error.
                    string aceptChecklist = fgral.AceptarFinalizarCargaBitacora(muestra);
                    if (aceptChecklist == "OK")
                    {
                        AvisoInformacion("No hay más proveedores para seleccionar de la lista.");
                        DeshabilitarObservacionGral();
                    }
                    else
                    {
                        AvisoError(aceptChecklist.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Swaps in the disabled image and clears Enabled; OnCreate and the observación click both
        /// use it.
        /// </summary>
        public void DeshabilitarObservacionGral()
        {
            Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.observacion_gral_disable);
            btnObservacionGral.SetImageDrawable(drawable);
            btnObservacionGral.Enabled = false;
        }

        /// <summary>
        /// Swaps in the disabled encuesta image and clears Enabled; used by OnCreate and by the
        /// encuesta click when nothing remains.
        /// </summary>
        public void DeshabilitarEncuesta()
        {
            Drawable drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.checklist_disable);
            btnEncuesta.SetImageDrawable(drawable);
            btnEncuesta.Enabled = false;
        }

        /// <summary>
        /// Re-reads the extras and opens the category screen for this device type.
        /// </summary>
        private void BtnFrenteCategoria_Click(object sender, EventArgs e)
        {
            try
            {
                ObtenerParametros();
                GetDispositivoCategoria();
                
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// The back key does nothing on this screen; the up arrow in the action bar is the way out.
        /// </summary>
        public override void OnBackPressed() { }

        /// <summary>
        /// The up arrow starts the cronograma screen with the current extras. FinishAffinity then
        /// finishes this activity and the ones below it in the task, so back cannot return here.
        /// Other items go to the base handler.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Intent intent = new Intent(this, typeof(CronogramaActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", dispositivo);
                    StartActivity(intent);
                    FinishAffinity();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Shows an error dialog whose only button closes it.
        /// </summary>
        public void AvisoError(String error)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Error");
            alert.SetMessage(error.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) => { return; });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Shows an information dialog whose only button closes it.
        /// </summary>
        public void AvisoInformacion(String mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) => { return; });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Information dialog whose close button starts the cronograma screen and finishes this
        /// task's activities; the export, download and reconciliation flows end through it.
        /// </summary>
        public void AvisoFinalizacionExportacion(String mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje);
            alert.SetNegativeButton("Cerrar", (senderAlert1, args1) =>
            {
                Intent intent = new Intent(this, typeof(CronogramaActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("perfil", perfil);
                intent.PutExtra("muestra", muestra);
                intent.PutExtra("dispositivo", dispositivo);
                StartActivity(intent);
                FinishAffinity();
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Like the finish notice, but it starts the cronograma screen without finishing this
        /// activity.
        /// </summary>
        public void AvisoInformacionScanner(String mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                Intent intent = new Intent(this, typeof(CronogramaActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("perfil", perfil);
                intent.PutExtra("muestra", muestra);
                intent.PutExtra("dispositivo", dispositivo);
                StartActivity(intent);
                return;
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }
    }
}
