/*
 * Handles sign-in for one of several app types named by the launching intent. Entered credentials
 * are checked first against the local database through FuncionesGrales, and, for three of the
 * types, against the ImportService web service when no stored user matches. On creation it reads
 * the type and version extras, picks a logo and reads the device's Android ID. When the
 * EntidadUsuario table does not exist yet, it also asks the service for that device's record, to
 * check the app version and fill in the user name. A remote login returns one response whose lists
 * replace the local tables before the schedule screen opens. The progress field is shared: the
 * click handler shows it, and either closes it itself or leaves it open for the import completion
 * handler to close.
 */
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Widget;
using Android.OS;
using consumo_masivo_2019.Funciones_Genericas;
using Android.Content;
using consumomasivo_masivo_2019.Entidades;
using AndroidX.Core.Content;
using Android.Content.PM;
using Android;
using Android.Provider;
using Android.Views;
using Exception = System.Exception;

namespace consumo_masivo_2019.Activity_Login
{
    /// <summary>
    /// Expects the launching intent to carry the string extras tipo and version, which OnCreate
    /// reads.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Landscape)]
	public class LoginActivity : Activity
	{
        /// <summary>
        /// Spinner shown while a login runs. It is created anew on each click and closed either in
        /// Btnlogin_Click or, for a web service login, in the finally block of
        /// SERVICE_GetImportacionMobileCompleted.
        /// </summary>
        private ProgressDialog progress;
        private ImageButton btnlogin;
        private EditText txtusername;
        private EditText txtPassword;
        private bool _blnKeyboard;
        /// <summary>
        /// App type from the tipo extra. It chooses the logo, is passed to the local and remote
        /// logins, and selects the switch cases, which compare it with the literals TL, OSA,
        /// ZALVITIA and OSARETAIL.
        /// </summary>
        private string tipo = string.Empty;
        /// <summary>
        /// Version from the version extra, compared with the version the service returns. If the
        /// extra is missing, this holds null and no trimmed service value can equal it, so the
        /// update dialog always appears.
        /// </summary>
        private string version = string.Empty;
        private ImageButton btlogo;
        private ImageButton btnImei;

        /// <summary>
        /// Holds the Settings.Secure.AndroidId value from GetImei, which is sent with both web
        /// service calls.
        /// </summary>
        public string Imei = string.Empty;
        /// <summary>
        /// One service proxy serves the whole activity, and both completion handlers attach to its
        /// events.
        /// </summary>
        private ImportService.ImportService ws = new ImportService.ImportService();
        private FuncionesGrales fnGrales = new FuncionesGrales();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // Keeps the screen on while this activity is visible.
                Window.SetFlags(Android.Views.WindowManagerFlags.KeepScreenOn, Android.Views.WindowManagerFlags.KeepScreenOn);
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);

                // The ActionBar background is parsed from a hex color string.
                ActionBar.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.ParseColor("#FF8200")));
                // Shows the up arrow; tapping it reaches OnOptionsItemSelected with
                // Android.Resource.Id.Home.
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                // GetStringExtra returns null for a missing extra, which replaces the empty-string
                // defaults of these fields.
                tipo = Intent.GetStringExtra("tipo");
                version = Intent.GetStringExtra("version");
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.LoginLayout);

                btnlogin = FindViewById<ImageButton>(Resource.Id.btnlogin);
                txtusername = FindViewById<EditText>(Resource.Id.txtusuario);
                txtPassword = FindViewById<EditText>(Resource.Id.txtpass);
                btnlogin.Click += Btnlogin_Click;
                btlogo = FindViewById<ImageButton>(Resource.Id.logo);
                btnImei = FindViewById<ImageButton>(Resource.Id.btnImei);

                // The logo is replaced only when tipo equals one of the three FuncionesGrales
                // values; otherwise the drawable set by the layout stays. The checks are separate
                // ifs, so if two matched, the last one would win.
                if (tipo == fnGrales.OSA())
                {
                    var drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.osa);
                    btlogo.SetImageDrawable(drawable);
                }
                if (tipo == fnGrales.ZALVITIA())
                {
                    var drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.zalvitia);
                    btlogo.SetImageDrawable(drawable);
                }
                if (tipo == fnGrales.OSARetail())
                {
                    var drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.osaretail);
                    btlogo.SetImageDrawable(drawable);
                }

                // Read before the service call below, because that call sends it.
                Imei = GetImei();

                //Webservice
                if (!fnGrales.ExisteTabla("EntidadUsuario"))
                {
                    // The device record is requested only when the EntidadUsuario table is
                    // missing. Once that table exists, the version check and user-name prefill in
                    // SERVICE_GetMascarasByUsuarioCompleted do not run.
                    ws.GetMascarasByUsuarioAsync(Imei);
                    ws.GetMascarasByUsuarioCompleted += SERVICE_GetMascarasByUsuarioCompleted;
                }

                // Shows the device identifier in an information dialog. It calls GetImei again,
                // which repeats the permission request.
                btnImei.Click += delegate
                {
                    AvisoInformacion(GetImei());
                };

            }
            catch (Exception ex)
            {
                // Any failure while building the screen is reported in a dialog. The activity
                // stays open with whatever setup finished before the throw.
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetPositiveButton("Cerrar", (senderAlert, args) =>
                {
                    return;
                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
        }

        /// <summary>
        /// Shows mensaje in an information dialog whose Cerrar button only closes it; the
        /// identifier button uses it.
        /// </summary>
        public void AvisoInformacion(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }
        /// <summary>
        /// Because base is not called, back never finishes this screen. The user leaves it through
        /// the up arrow or a successful login, and both of those call FinishAffinity.
        /// </summary>
        public override void OnBackPressed()
        {
            //Intencionalmente en vacio, para que no haga nada el boton <-
        }
        /// <summary>
        /// Checks that both fields are non-empty, tries the local login, and then opens the
        /// schedule screen, starts the remote import, or just closes the spinner. The emptiness
        /// check runs before Trim, so a field holding only spaces passes it and is looked up as an
        /// empty string.
        /// </summary>
        private void Btnlogin_Click(object sender, EventArgs e)
        {
            try
            {
                progress = new ProgressDialog(this);
                progress.Indeterminate = true;
                progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                progress.SetMessage("Procesando, espere por favor...");
                // The spinner cannot be cancelled by the user, so every path below must close it,
                // either in this method or in the completion handler.
                progress.SetCancelable(false);
                progress.Show();

                if (txtusername.Text != string.Empty && txtPassword.Text != string.Empty)
                {
                    //Maneja Login de la base nativa.
                    EntidadUsuario login = fnGrales.Get_Login_Usuario(txtusername.Text.ToString().Trim(), txtPassword.Text.ToString().Trim(), tipo);

                    // Local credentials are tried first. Only when no stored user matches is the
                    // web service called for the OSA, ZALVITIA and OSARETAIL types.
                    if (login == null)
                    {
                        //Webservice
                        switch (tipo)
                        {
                            // For the TL type, or a type not listed, nothing is sent and no
                            // screen is opened, so the spinner is closed here.
                            case "TL":
                            default:
                                progress.Dismiss();
                                break;
                            case "OSA":
                                // The spinner stays open on this path;
                                // SERVICE_GetImportacionMobileCompleted closes it in its finally
                                // block.
                                ws.GetImportacionMobileAsync(txtusername.Text.Trim(), txtPassword.Text.Trim(), tipo, Imei);
                                // Removing the handler before adding it keeps exactly one
                                // subscription after repeated clicks, so each response runs the
                                // handler once. With only +=, every click would stack another
                                // handler.
                                ws.GetImportacionMobileCompleted -= new ImportService.GetImportacionMobileCompletedEventHandler(SERVICE_GetImportacionMobileCompleted);
                                ws.GetImportacionMobileCompleted += new ImportService.GetImportacionMobileCompletedEventHandler(SERVICE_GetImportacionMobileCompleted);
                                break;
                            case "ZALVITIA":
                                ws.GetImportacionMobileAsync(txtusername.Text.Trim(), txtPassword.Text.Trim(), tipo, Imei);
                                ws.GetImportacionMobileCompleted -= new ImportService.GetImportacionMobileCompletedEventHandler(SERVICE_GetImportacionMobileCompleted);
                                ws.GetImportacionMobileCompleted += new ImportService.GetImportacionMobileCompletedEventHandler(SERVICE_GetImportacionMobileCompleted);
                                break;
                            case "OSARETAIL":
                                ws.GetImportacionMobileAsync(txtusername.Text.Trim(), txtPassword.Text.Trim(), tipo, Imei);
                                ws.GetImportacionMobileCompleted -= new ImportService.GetImportacionMobileCompletedEventHandler(SERVICE_GetImportacionMobileCompleted);
                                ws.GetImportacionMobileCompleted += new ImportService.GetImportacionMobileCompletedEventHandler(SERVICE_GetImportacionMobileCompleted);
                                break;
                        }
                    }
                    else
                    {
                        // Closed before the switch. For TL, or any tipo without a case, nothing
                        // else happens and the user stays on this screen.
                        progress.Dismiss();
                        switch (tipo)
                        {
                            case "TL":
                                break;
                            case "OSA":
                                // Passes iduser, tipo and perfil as strings to the schedule
                                // screen. FinishAffinity then ends this activity and those below
                                // it in the task, so back cannot return to the login.
                                var intent = new Intent(this, typeof(consumomasivo_masivo_2019.Activity_Cronograma.CronogramaActivity));
                                intent.PutExtra("iduser", login.idUser.ToString());
                                intent.PutExtra("tipo", tipo.ToString());
                                intent.PutExtra("perfil", login.Perfil.ToString());
                                this.StartActivity(intent);
                                FinishAffinity();
                                break;
                            case "ZALVITIA":
                                var intent1 = new Intent(this, typeof(consumomasivo_masivo_2019.Activity_Cronograma.CronogramaActivity));
                                intent1.PutExtra("iduser", login.idUser.ToString());
                                intent1.PutExtra("tipo", tipo);
                                intent1.PutExtra("perfil", login.Perfil.ToString());
                                this.StartActivity(intent1);
                                FinishAffinity();
                                break;
                            case "OSARETAIL":
                                var intent2 = new Intent(this, typeof(consumomasivo_masivo_2019.Activity_Cronograma.CronogramaActivity));
                                intent2.PutExtra("iduser", login.idUser.ToString());
                                intent2.PutExtra("tipo", tipo);
                                intent2.PutExtra("perfil", login.Perfil.ToString());
                                this.StartActivity(intent2);
                                FinishAffinity();
                                break;
                        }
                    }

                }
                else
                {
                    // One of the fields is empty, so no lookup is made and only the message is
                    // shown.
                    progress.Dismiss();
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage("Debe ingresar usuario y password.");
                    alert.SetPositiveButton("Cerrar", (senderAlert, args) =>
                    {
                        return;
                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                // Closes the spinner before reporting, so the screen is usable again after the
                // error dialog.
                progress.Dismiss();
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetPositiveButton("Cerrar", (senderAlert, args) =>
                {
                    return;
                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
        }

        /// <summary>
        /// Requests the camera permission with request code 325, reads the permission's current
        /// state, and returns the Settings.Secure.AndroidId string. RequestPermissions returns at
        /// once, so the returned value never waits for the user's answer to the prompt.
        /// </summary>
        private string GetImei()
        {
            string[] PERMISSIONS =
            {
                Manifest.Permission.Camera,
            };

            RequestPermissions(PERMISSIONS, 325);
            Permission permissionCheck2 = ContextCompat.CheckSelfPermission(Android.App.Application.Context, Android.Manifest.Permission.Camera);
            return Settings.Secure.GetString(ContentResolver, Settings.Secure.AndroidId);
        }
        

        /// <summary>
        /// Runs when GetImportacionMobileAsync completes. Once the response is known to carry
        /// schedules and movements, every local table is cleared and then reloaded from it, so the
        /// device holds only what this response carried. If a later load throws, the tables loaded
        /// before it stay, the rest stay empty, and the catch shows the message.
        /// </summary>
        private async void SERVICE_GetImportacionMobileCompleted(object sender, ImportService.GetImportacionMobileCompletedEventArgs e)
        {
            try
            {
                // A null Result is reported to the user as a wrong user name or password.
                if (e.Result != null)
                {
                    // Any Mobile_logueado value other than the exact string OK is itself shown as
                    // the error text.
                    if (e.Result.Mobile_logueado == "OK")
                    {
                        //Usuarios
                        var usuario = e.Result.Mobile_Usuarios;
                        //Aplicaciones de OSA,ZALVITIA,TL
                        var aplicacion = e.Result.Mobile_Aplicacion;
                        //Aplicaciones x Usuario
                        var uaplicacion = e.Result.Mobile_UsuarioAplicacion;
                        //Cronogramas
                        var cronograma = e.Result.Mobile_Cronograma.ToList();
                        //Estados para ZALVITIA OSA
                        var estados = e.Result.Mobile_Estados.ToList();
                        //Movimientos para el cronograma asignado al usuario
                        var movimientos = e.Result.Mobile_Movimientos.ToList();
                        //Tareas x Perfil asignadas al usuario en el cronograma
                        var funcionesAsignadas = e.Result.Mobile_Parametrizacion.ToList();
                        //Frentes asociados a productos
                        var frentesProductos = e.Result.Mobile_Frente_Producto.ToList();
                        //Frentes asociados a categorias
                        var frentesCategoria = e.Result.Mobile_Frente_Categoria.ToList();
                        //Precios asociados a productos
                        var precios = e.Result.Mobile_Precio.ToList();
                        //Encuestas asociadas a productos y categorias
                        var encuestasCabecera = e.Result.Mobile_Encuesta_Cabecera.ToList();
                        //Encuestas Detallas
                        var encuestaDetalle = e.Result.Mobile_Encuesta_Detalle.ToList();
                        //Motivos
                        var motivos = e.Result.Mobile_Motivos.ToList();
                        //Cuasifaltantes x Producto
                        var cuasifaltantes = e.Result.Mobile_Cuasifaltantes.ToList();
                        //Cadena Proveedor
                        var cadenaProveedor = e.Result.Mobile_CadenaProveedor.ToList();
                        //Vencimientos
                        var vencimientos = e.Result.Mobile_Vencimientos.ToList();
                        //Lotes
                        var lotes = e.Result.Mobile_Lotes.ToList();
                        //Mascaras
                        var mascaras = e.Result.Mobile_Mascara;
                        //Locales
                        var locales = e.Result.Mobile_Locales;
                            
                        //Paises
                        var paises = e.Result.Mobile_Paises;

                        //Motivo Anterior
                        var motivoAnterior = e.Result.Mobile_MotivoAnterior;

                        //Observaciones
                        var observaciones = e.Result.Mobile_Observaciones;

                        //Tiendas Retail
                        var tiendas = e.Result.Mobile_Tiendas.ToList();

                        // ToList above throws on a null list, and the catch reports it before any
                        // table is cleared. The schedule list and then the movement list must both
                        // be non-empty before the tables are touched; if either is empty, local
                        // data is left as it was and the dialog names the missing one.
                        if (cronograma.Count > 0)
                        {
                            if (movimientos.Count > 0)
                            {
                                // The local tables are cleared only now that the answer holds
                                // schedules and movements. Loading goes on only when
                                // BorrarTablasRALLEVAN returns exactly "OK"; any other value leaves
                                // the data as it was and shows the error below.
                                if (fnGrales.BorrarTablasRALLEVAN() == "OK")
                                {
                                    // Each load is awaited before the next starts. The spinner
                                    // stays shown through all of them, because the finally block
                                    // runs only when the whole method ends, not when the event
                                    // returns at this first await.
                                    await fnGrales.CargarUsuariosRALLEVANAsync(usuario);
                                    await fnGrales.CargarAplicacionesRALLEVANAsync(aplicacion);
                                    await fnGrales.CargarUsuarioAplicacionesRALLEVANAsync(uaplicacion);
                                    // Takes the user object along with the schedule list.
                                    await fnGrales.CargarCronogramasRALLEVANAsync(cronograma, usuario);
                                    await fnGrales.CargarEstadosRALLEVANAsync(estados);

                                    //relevamiento 1 para la primer carga
                                    await fnGrales.CargarMovimientosRALLEVANAsync(movimientos, fnGrales.PrimerRelevamiento());
                                    // Uses only the campaign of the first schedule; cronograma[0]
                                    // exists because Count > 0 was checked. usuario is a single
                                    // object from the response, not a list, so its perfil and
                                    // idUser are read directly.
                                    await fnGrales.CargarFuncionesAsignadasRALLEVANAsync(funcionesAsignadas, cronograma[0].Campania, usuario.perfil.ToString());
                                    await fnGrales.CargarMotivosRALLEVANAsync(motivos, usuario.idUser.ToString());
                                    await fnGrales.CargarCuasifaltantesFMGGOSAAsync(cuasifaltantes);
                                    await fnGrales.CargarPreciosFMGGOSAAsync(precios);
                                    await fnGrales.CargarFrenteProductoFMGGOSAAsync(frentesProductos);
                                    await fnGrales.CargarEncuestaCabeceraRALLEVANAsync(encuestasCabecera);
                                    await fnGrales.CargarEncuestaDetalleRALLEVANAsync(encuestaDetalle);
                                    await fnGrales.CargarFrenteCategoriaRALLEVANAsync(frentesCategoria);

                                    //Tablas no usadas incluidas en el webservice
                                    await fnGrales.CargarImagenesRALLEVANAsync(); 
                                    await fnGrales.CargarEncuestaResultadoRALLEVANAsync(); 
                                    await fnGrales.CargarEncuestaResultadoObservacionRALLEVANAsync();

                                    // Loaded with the user id, as the motives above are.
                                    await fnGrales.CargarCadenaProveedorRALLEVANAsync(cadenaProveedor, usuario.idUser.ToString());
                                    await fnGrales.CargarMascaraRALLEVANAsync(mascaras);
                                    await fnGrales.CargarVencimientosFMGGOSAAsync(vencimientos);
                                    await fnGrales.CargarLotesFMGGOSAAsync(lotes);
                                    await fnGrales.CargarLocalesRALLEVANAsync(locales);
                                    await fnGrales.CargarPaisesRALLEVANAsync(paises);
                                    await fnGrales.CargarMotivosAnterioresRALLEVANAsync(motivoAnterior);
                                    await fnGrales.CargarObservacionesRALLEVANAsync(observaciones);
                                    await fnGrales.CargarObservacionesGralProveedorRALLEVANAsync();
                                    await fnGrales.CargarRelacionTiendaGrupoRALLEVANAsync(tiendas);
                                    await fnGrales.CargarImagenesRendicionGastosRALLEVANAsync();
                                    // Awaited after every load above has finished, so all those
                                    // tables are filled when it runs.
                                    await fnGrales.RelacionarMovimientos_Cuas_Frente_PrecAsync();

                                    // Takes idUser and perfil from the response's user, because no
                                    // local login object exists on this path.
                                    var intent = new Intent(this, typeof(consumomasivo_masivo_2019.Activity_Cronograma.CronogramaActivity));
                                    intent.PutExtra("iduser", usuario.idUser.ToString());
                                    intent.PutExtra("tipo", tipo.ToString());
                                    intent.PutExtra("perfil", usuario.perfil.ToString());
                                    this.StartActivity(intent);

                                    // Reached only after every load succeeded. A throw above skips
                                    // it, and the user stays on this screen with the tables partly
                                    // reloaded.
                                    FinishAffinity();
                                }
                                else
                                {
                                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                                    alert.SetTitle("Error");
                                    alert.SetMessage("No se pudieron eliminar las tablas, vuelva a intentarlo y si el problema persiste avise a Sistemas.");
                                    alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                                    {
                                        return;
                                    });

                                    Dialog dialog = alert.Create();
                                    dialog.Show();
                                }
                            }
                            else
                            {
                                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                                alert.SetTitle("Error");
                                alert.SetMessage("No hay movimientos disponibles para el usuario logueado, avise a sistemas.");
                                alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                                {
                                    return;
                                });

                                Dialog dialog = alert.Create();
                                dialog.Show();
                            }
                        }
                        else
                        {
                            AlertDialog.Builder alert = new AlertDialog.Builder(this);
                            alert.SetTitle("Error");
                            alert.SetMessage("No hay cronogramas disponibles para el usuario logueado, avise a sistemas.");
                            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                            {
                                return;
                            });

                            Dialog dialog = alert.Create();
                            dialog.Show();
                        }

                    }
                    else
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetTitle("Error");
                        alert.SetMessage(e.Result.Mobile_logueado);
                        alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                        {
                            return;
                        });

                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }
                }
                else
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage("Usuario y Password incorrecto.");
                    alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                    {
                        return;
                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {
                    return;
                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                // Closes the spinner on every outcome, including success, where StartActivity has
                // already been called.
                progress.Dismiss();
            }

        }

        /// <summary>
        /// Handles the device record requested in OnCreate. If the service version, after Trim,
        /// differs from the version extra, both fields are locked and the only button, Ok, finishes
        /// the activity; for example, a returned "2.3 " matches an extra of "2.3". Otherwise an
        /// iduser other than "0" fills in and locks that user's login, while "0" leaves the user
        /// field editable. A null Result reports the device as unregistered.
        /// </summary>
        private async void SERVICE_GetMascarasByUsuarioCompleted(object sender, ImportService.GetMascarasByUsuarioCompletedEventArgs e)
        {
            try
            {
                if (e.Result != null)
                {
                    if (e.Result.Version.ToString().Trim() != version)
                    {
                        txtusername.Enabled = false;
                        txtPassword.Enabled = false;
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetTitle("Información");
                        // The message shows the untrimmed version text.
                        alert.SetMessage("La versión actual es " + e.Result.Version.ToString() + " debe actualizar su dispositivo.");
                        alert.SetPositiveButton("Ok", (senderAlert, args) =>
                        {
                            Finish();
                        });

                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }
                    else if (e.Result.iduser != "0")
                    {
                        // The stored login is trimmed before it is shown; the password field stays
                        // editable.
                        txtusername.Text = e.Result.login.Trim();
                        txtusername.Enabled = false;
                    }
                    else
                    {
                        txtusername.Enabled = true;
                    }
                }
                else
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage("No esta registrado el Identificador del dispositivo, avise a Sistemas.");
                    alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                    {
                        return;
                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {
                    return;
                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                // Forces a garbage collection after every outcome, errors included.
                GC.Collect();
            }
        }
        

        /// <summary>
        /// The up arrow opens MainActivity and ends this task's activities with FinishAffinity;
        /// every other item goes to the base handling.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;
            if (id == Android.Resource.Id.Home)
            {
                var intent = new Intent(this, typeof(consumomasivo_masivo_2019.MainActivity));
                this.StartActivity(intent);

                FinishAffinity();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        
    }
}
