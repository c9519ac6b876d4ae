/*
 * Runs the portrait launch screen. Three mode buttons each start the same login activity, passing
 * a mode name and the version string. The version icon offers to open an APK download address in
 * the browser, a button clears the local tables through FuncionesGrales after confirmation, and an
 * exit button closes the screen. All handlers are attached in OnCreate after the layout is set,
 * and messages go through AvisoInformacion or, when setup fails, an inline error dialog.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using System;
using System.IO;
using System.Linq;
using Android.Net;
using consumo_masivo_2019;
using consumo_masivo_2019.Funciones_Genericas;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views;
using Android.Content;
using Xamarin.Essentials;
using Android.Content.PM;

namespace consumomasivo_masivo_2019
{
    /// <summary>
    /// MainLauncher makes this the app's entry activity, and ScreenOrientation keeps it in
    /// portrait.
    /// </summary>
    [Activity(Label = "Consumo Masivo", MainLauncher = true, Icon = "@drawable/logo_dalviren", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : Activity
    {

        ImageButton btnZalvitia;
        ImageButton btnOsa;
        ImageButton btnInicializarTablas;
        ImageButton btnSalir;
        ImageButton btnOsaRetail;

        RadioButton rdbOsa;

        TextView txtVersion;
        ImageView imgVersion;
        /// <summary>
        /// One FuncionesGrales instance lives as long as the activity, and the clear-tables dialog
        /// is the only place it is used.
        /// </summary>
        FuncionesGrales Fgrales = new FuncionesGrales();

        /// <summary>
        /// This string is sent to login as the "version" extra and shown in the footer, so changing
        /// it here changes both.
        /// </summary>
        string nroVersion = "1.6.9";

        /// <summary>
        /// Back calls Finish directly, the same as the exit button.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // The screen stays on while this activity is in front; the flag is set before
                // base.OnCreate runs.
                this.Window.SetFlags(Android.Views.WindowManagerFlags.KeepScreenOn, Android.Views.WindowManagerFlags.KeepScreenOn);

                base.OnCreate(savedInstanceState);

                // The action bar hides the home icon, keeps the title, and is painted with the
                // colour parsed from #FF8200.
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));

                // Set our view from the "main" layout resource
                SetContentView(Resource.Layout.activity_main);

                // These lookups must follow SetContentView, because before it the activity has no
                // view tree to search.
                btnZalvitia = FindViewById<ImageButton>(Resource.Id.btnZalvitia);
                btnOsa = FindViewById<ImageButton>(Resource.Id.btnOsa);
                btnInicializarTablas = FindViewById<ImageButton>(Resource.Id.btnInicializarTablas);
                btnSalir = FindViewById<ImageButton>(Resource.Id.btnSalir);
                txtVersion = FindViewById<TextView>(Resource.Id.txtVersion);
                imgVersion = FindViewById<ImageView>(Resource.Id.imgVerison);

                //Variante OSa.
                btnOsaRetail = FindViewById<ImageButton>(Resource.Id.btnOSAretail);

                // Each mode button opens the same login screen, and only the "tipo" extra ("ZALVITIA",
                // "OSA" or "OSARETAIL") tells the modes apart.
                btnZalvitia.Click += (d, e) =>
                {
                    Intent intentLogin = new Intent(this, typeof(consumo_masivo_2019.Activity_Login.LoginActivity));
                    intentLogin.PutExtra("tipo", "ZALVITIA");
                    intentLogin.PutExtra("version", nroVersion);
                    StartActivity(intentLogin);
                };

                imgVersion.Click += (d, e) =>
                {
                    // The dialog body comes from the Dialog_Verison layout, inflated with no
                    // parent.
                    View vView = LayoutInflater.Inflate(Resource.Layout.Dialog_Verison, null); 
                    Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
                    alerta.SetView(vView);
                    alerta.SetTitle("Actualizar Versión Mobile.");
                    // OK opens the address with any app that handles ACTION_VIEW, then closes this
                    // activity; if none can, StartActivity throws, Finish is skipped and the
                    // message is shown instead.
                    alerta.SetPositiveButton("OK", (senderAlert, args) =>
                    {
                        try
                        {
                            string URL = "https://descargas.example/documentos/ZALVITIA/AppMobileConsumoMasivo/ConsumoMasivoMobile.apk";
                            Android.Net.Uri uri = Android.Net.Uri.Parse(URL);
                            Intent browser = new Intent(Intent.ActionView, uri);
                            StartActivity(browser);
                            Finish();
                        }
                        catch (Exception ex)
                        {
                            AvisoInformacion(ex.Message.ToString());
                        }
                    });
                    // Cancel has an empty handler because the builder's buttons dismiss the dialog
                    // on their own.
                    alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
                    {});
                    Dialog dialog = alerta.Create();
                    dialog.Show();
                };

                btnOsa.Click += (d, e) =>
                {
                    Intent intentLogin = new Intent(this, typeof(consumo_masivo_2019.Activity_Login.LoginActivity));
                    intentLogin.PutExtra("tipo", "OSA");
                    intentLogin.PutExtra("version", nroVersion);
                    StartActivity(intentLogin);
                };

                // Clears the local tables after confirmation, and BorrarTablasRALLEVAN returns "OK"
                // on success or an error text otherwise.
                btnInicializarTablas.Click += (d, e) =>
                {

                    View mView = LayoutInflater.Inflate(Resource.Layout.Dialog_LimpiarTablas, null);
                    Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
                    alerta.SetView(mView);
                    // rdbOsa is read from the dialog, but the OK handler calls
                    // BorrarTablasRALLEVAN without looking at it.
                    rdbOsa = mView.FindViewById<RadioButton>(Resource.Id.rdbOSA);

                    alerta.SetTitle("Limpiar Tablas.");
                    alerta.SetPositiveButton("OK", (senderAlert, args) =>
                    {
                        // The call runs synchronously on the UI thread, so the dialog callback
                        // does not return until the clearing ends.
                        string Respuesta = Fgrales.BorrarTablasRALLEVAN();

                        if (Respuesta == "OK")
                        {
                            AvisoInformacion("La inicialización de las tablas finalizo exitosamente.");
                        }
                        else
                        {
                            AvisoInformacion(Respuesta);
                        }
                    });
                    alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
                    {
                    });
                    Dialog dialog = alerta.Create();
                    dialog.Show();
                };

                // The footer is built from nroVersion, so it always matches the version sent to
                // login.
                txtVersion.Text = "VERSION " + nroVersion + " | Copyright ® Organizacion Ejemplo, 2019 | Todos los derechos reservados";

                btnSalir.Click += (d, e) =>
                {
                    Finish();
                };



                btnOsaRetail.Click += (d, e) =>
                {
                    Intent intentLogin = new Intent(this, typeof(consumo_masivo_2019.Activity_Login.LoginActivity));
                    intentLogin.PutExtra("tipo", "OSARETAIL");
                    intentLogin.PutExtra("version", nroVersion);
                    StartActivity(intentLogin);
                };

            }
            catch (Java.Lang.Exception ex)
            {
                Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
                alerta.SetTitle("Error");
                alerta.SetMessage(ex.Message.ToString());
                alerta.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {});
                Dialog dialog = alerta.Create();
                dialog.Show();
            }

        }
        /// <summary>
        /// Shows mensaje in a dialog titled Información with one Cerrar button; mensaje must not be
        /// null, since ToString is called on it.
        /// </summary>
        public void AvisoInformacion(string mensaje)
        {
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
            alerta.SetTitle("Información");
            alerta.SetMessage(mensaje.ToString());
            alerta.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {});
            Dialog dialog = alerta.Create();
            dialog.Show();
        }
    }
}
