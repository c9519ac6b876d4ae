/*
 * Edits one supplier's general observation within a sample, or writes the same text for every
 * supplier listed for that sample. The flow matches ObservacionGral_Activity but inflates the
 * Observaciones_General_TC25 layout. OnCreate reads the intent extras, fills the text box with the
 * note stored under the supplier's code and wires the save button. The click handler validates and
 * saves. Both exits, the Up arrow and the success dialog's Cerrar button, go through
 * NuevaInstancia back to the main menu, while the back key is disabled.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using consumo_masivo_2019.Activity_MenuPpalRALLEVAN;
using consumo_masivo_2019.Funciones_Genericas;
using consumomasivo_masivo_2019.Context;
using System;

namespace consumo_masivo_2019
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ObservacionGral_TC25_Activity : Activity
    {
        private string tipo = string.Empty;
        private string iduser = string.Empty;
        private string muestra = string.Empty;
        private string local = string.Empty;
        private string perfil = string.Empty;
        public string proveedor = string.Empty;
        private string aplica = string.Empty;
        private DataContext contexto = new DataContext();
        private FuncionesGrales fnGrales = new FuncionesGrales();
        private int idLocal;
        ImageButton btnGuardarObservacion;
        EditText observaciones;
        CheckBox chkObservacion;
        TextView descripcionCodempre;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            perfil = Intent.GetStringExtra("perfil");
            muestra = Intent.GetStringExtra("muestra");
            proveedor = Intent.GetStringExtra("proveedor");
            // A missing idlocal extra converts to 0. Non-numeric text throws FormatException, and
            // nothing in OnCreate catches it.
            idLocal = System.Convert.ToInt32(Intent.GetStringExtra("idlocal"));
            aplica = Intent.GetStringExtra("aplica");   

            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Observaciones_General_TC25);
            btnGuardarObservacion = FindViewById<ImageButton>(Resource.Id.btnGuardarObservacionGral);
            observaciones = FindViewById<EditText>(Resource.Id.observacionesGenerales);
            // The note is looked up by the code before the first '-' of the trimmed supplier text,
            // so '  045-Bebidas' gives '045'. A null proveedor throws on ToString before the
            // screen is filled.
            observaciones.Text = fnGrales.GetObservacionGralProveedor(muestra, proveedor.ToString().Trim().Split('-')[0]);
            chkObservacion = FindViewById<CheckBox>(Resource.Id.chkObservacionGeneral);
            descripcionCodempre = FindViewById<TextView>(Resource.Id.observacionGralCodempre);
            // The full supplier text is displayed; the code alone is the storage key.
            descripcionCodempre.Text = proveedor;
            btnGuardarObservacion.Click += BtnGuardarObservacion_Click;

        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Convert.ToInt32 needs iduser to be numeric text (null gives 0). The returned value
            // becomes the icon resource of the logo item.
            int idImagen = fnGrales.Get_LogoPais(Convert.ToInt32(iduser));

            MenuInflater.Inflate(Resource.Menu.activity_actions, menu);
            menu.FindItem(Resource.Id.action_logo).SetIcon(idImagen);

            return base.OnCreateOptionsMenu(menu);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // Up is handled here instead of by default navigation, so the menu is rebuilt with the
            // user, type, profile and sample extras.
            if (id == Android.Resource.Id.Home)
            {
                
                NuevaInstancia();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        private void BtnGuardarObservacion_Click(object sender, EventArgs e)
        {
            string codigoProveedor;
            try
            {
                // Blank or whitespace-only input shows a centered toast and returns without
                // saving. Non-blank input is saved exactly as typed.
                if (observaciones.Text.Trim() == string.Empty)
                {
                    Toast toast = Toast.MakeText(this, "Debe ingresar una Observación.", ToastLength.Short);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Show();
                    return;
                }
                else
                {
                    if (chkObservacion.Checked == true) //guardar para todos los proveedores de ese maestro
                    {
                        //obtener los proveedores dependiendo del perfil
                        //guardar la observacion para esos proveedores
                        // The list of the sample's suppliers depends on the supplier profile and
                        // the user. Each entry is reduced to its code before saving.
                        System.Collections.Generic.List<string> listaProveedores = fnGrales.GetCadenaProveedorRALLEVAN(fnGrales.PerfilProveedor(), muestra, iduser);

                        // Each save is a separate call. An exception midway leaves the earlier
                        // calls made, and the catch below reports it without showing success.
                        foreach (var itemProveedor in listaProveedores)
                        {
                            codigoProveedor = itemProveedor.ToString().Split('-')[0];
                            fnGrales.GuardarObservacionGralProveedor(muestra, codigoProveedor, observaciones.Text);
                        }
                        // Reached after the loop even when the list is empty, and then no save has
                        // happened.
                        AvisoOkVolver("La Observación se ha guardado exitosamente.");
                    }
                    else
                    {
                        // This value is not trimmed here, unlike the one used to load the note;
                        // GuardarObservacionGralProveedor trims it, so the note is saved under the
                        // key it is loaded with.
                        codigoProveedor = proveedor.ToString().Split('-')[0];
                        fnGrales.GuardarObservacionGralProveedor(muestra, codigoProveedor, observaciones.Text);
                        AvisoOkVolver("La Observación se ha guardado exitosamente.");
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Failures from the supplier list or a save become an error dialog, and the form
                // stays open for another attempt.
                AvisoError(ex.Message.ToString());
                
            }
        }

        /// <summary>
        /// The empty body turns the back key off, leaving Up and the success dialog as the ways
        /// out.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        public void AvisoError(string error)
        {
            Android.App.AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Error");
            builder.SetMessage(error.ToString());            
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }
        /// <summary>
        /// Cerrar only dismisses. mensaje.ToString() throws NullReferenceException for a null
        /// message.
        /// </summary>
        public void AvisoInformacion(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Cerrar here calls NuevaInstancia, moving the user back to the menu once the save has
        /// succeeded.
        /// </summary>
        public void AvisoOkVolver(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                NuevaInstancia();
                return;
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Carries iduser, tipo, perfil and muestra but not the supplier. FinishAffinity clears
        /// this activity and those below it with the same affinity, so the new menu is not stacked
        /// on top of this form.
        /// </summary>
        public void NuevaInstancia()
        {
            Intent intent = new Intent(this, typeof(MenuPpalRalleVanActivity));
            intent.PutExtra("iduser", iduser);
            intent.PutExtra("tipo", tipo);
            intent.PutExtra("perfil", perfil);
            intent.PutExtra("muestra", muestra);
            StartActivity(intent);
            this.FinishAffinity();
        }
    }
}
