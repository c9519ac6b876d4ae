/*
 * Takes the survey report's figures and the sample from the intent extras, shows them as labelled
 * texts, and loads the supplier list through CargarProveedores. The chosen supplier is held in
 * proveedor and proveedorDescripcion by ElegirProveedor; MostrarComentario and the comment popup
 * both read that pair, so a supplier must be chosen before a comment can be read or saved. Closing
 * the report goes through a confirmation, AceptarFinalizarInformeRelevamiento and AvisoOkVolver,
 * which ends in NuevaInstancia. Every path off the screen rebuilds the sample menu from tipo,
 * iduser, perfil and muestra.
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
using consumomasivo_masivo_2019.Entidades;
using System;
using System.Collections.Generic;

namespace consumo_masivo_2019.Activity_InformeRelevamineto
{
    /// <summary>
    /// Shows the four figures of the survey report that the menu got from the service. The
    /// options-menu item "AGREGAR COMENTARIO VISITA" stores the visit comment of the supplier
    /// chosen on screen; closing the report marks it finished and returns to the sample menu.
    /// Back is disabled; Up returns to the menu.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class InformeRelevamientoActivity : Activity
    {
        /// <summary>
        /// Filled from the intent extras in OnCreate. tipo, iduser, perfil and muestra are handed
        /// back to the menu by NuevaInstancia, and muestra also keys the visit comments and the
        /// report closing.
        /// </summary>
        private string tipo = string.Empty;
        private string iduser = string.Empty;
        private string perfil = string.Empty;
        private string muestra = string.Empty;
        private string dispositivo = string.Empty;
        /// <summary>
        /// The report figures are only displayed, never parsed, so any text the service sent shows
        /// as it is.
        /// </summary>
        private string mediciones = string.Empty;
        private string leidos = string.Empty;
        private string faltantes = string.Empty;
        private string porcentaje = string.Empty;
        private FuncionesGrales fgral = new FuncionesGrales();

        /// <summary>
        /// The supplier chosen in the spinner, as "code - name", and its code, the key of the visit
        /// comment. Both stay empty when there are no suppliers.
        /// </summary>
        private string proveedorDescripcion = string.Empty;
        private string proveedor = string.Empty;

        TextView txtMuestra;
        TextView txtMediciones;
        TextView txtLeidos;
        TextView txtFaltantes;
        TextView txtPorcentaje;
        TextView txtComentarioVisita;
        Spinner spProveedor;
        ImageButton btnCerrarInforme;

        /// <summary>
        /// The TC25 variant overrides only this.
        /// </summary>
        protected virtual int Layout => Resource.Layout.activity_informe_relevamiento;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            perfil = Intent.GetStringExtra("perfil");
            muestra = Intent.GetStringExtra("muestra");
            dispositivo = Intent.GetStringExtra("dispositivo");
            // The service's figures, as strings.
            mediciones = Intent.GetStringExtra("mediciones");
            leidos = Intent.GetStringExtra("leidos");
            faltantes = Intent.GetStringExtra("faltantes");
            porcentaje = Intent.GetStringExtra("porcentaje");

            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
            // The Up arrow enabled here is handled in OnOptionsItemSelected as the Home item.
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            base.OnCreate(savedInstanceState);

            // Layout is virtual, so the TC25 layout must carry every id looked up below;
            // FindViewById gives null for a missing id, and the next use of that view throws.
            SetContentView(Layout);
            txtMuestra = FindViewById<TextView>(Resource.Id.txtMuestraInforme);
            txtMediciones = FindViewById<TextView>(Resource.Id.txtMedicionesInforme);
            txtLeidos = FindViewById<TextView>(Resource.Id.txtLeidosInforme);
            txtFaltantes = FindViewById<TextView>(Resource.Id.txtFaltantesInforme);
            txtPorcentaje = FindViewById<TextView>(Resource.Id.txtPorcentajeInforme);
            txtComentarioVisita = FindViewById<TextView>(Resource.Id.txtComentarioVisita);
            spProveedor = FindViewById<Spinner>(Resource.Id.spProveedorInforme);
            btnCerrarInforme = FindViewById<ImageButton>(Resource.Id.btnCerrarInforme);

            txtMuestra.Text = "Maestro: " + muestra;
            // A missing extra is null, and concatenating null adds nothing, so only the label
            // shows, e.g. "Mediciones: ".
            txtMediciones.Text = "Mediciones: " + mediciones;
            txtLeidos.Text = "Leídos: " + leidos;
            txtFaltantes.Text = "Faltantes: " + faltantes;
            txtPorcentaje.Text = "Porcentaje: " + porcentaje;

            // Wired before the suppliers load, so the report can still be closed when loading
            // fails in the catch below.
            btnCerrarInforme.Click += BtnCerrarInforme_Click;

            try
            {
                // If this throws before ElegirProveedor runs, proveedor stays empty and the
                // comment item only shows the no-suppliers notice.
                CargarProveedores();
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Convert.ToInt32 gives 0 for a null iduser and throws for non-numeric text.
            int idImagen = fgral.Get_LogoPais(Convert.ToInt32(iduser));

            // This menu, not the activity_actions one used by the sibling screens, holds the
            // comment item matched below.
            MenuInflater.Inflate(Resource.Menu.menu_informe_relevamiento, menu);
            menu.FindItem(Resource.Id.action_logo).SetIcon(idImagen);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            if (id == Android.Resource.Id.Home)
            {
                NuevaInstancia();
                return true;
            }

            // The item is matched by its title, not by its id: the title is trimmed and
            // upper-cased before comparing, so " Agregar comentario visita " matches "AGREGAR
            // COMENTARIO VISITA".
            if (item.TitleFormatted != null && item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemInformeRelevamiento().ToString())
            {
                AbrirPopUpComentarioVisita();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Fills the spinner with the suppliers ("idCliente - Nombre", the form the other supplier
        /// lists use) and shows the visit comment of the chosen one. The list has each supplier
        /// once, even if several signed-in users brought the same one.
        /// </summary>
        private void CargarProveedores()
        {
            List<string> lstProveedores = new List<string>();
            // A null answer is treated as an empty list, so the spinner is simply empty.
            IList<EntidadCadenaProveedor> proveedores = fgral.Getproveedores(fgral.PerfilProveedor());
            if (proveedores != null)
            {
                foreach (EntidadCadenaProveedor p in proveedores)
                {
                    string item = p.idCliente + " - " + p.Nombre;
                    // The duplicate check is on the whole "code - name" text, so one code under
                    // two different names gives two entries that share the same comment key.
                    if (!lstProveedores.Contains(item))
                    {
                        lstProveedores.Add(item);
                    }
                }
            }

            ArrayAdapter<string> dataAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, lstProveedores);
            dataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spProveedor.Adapter = dataAdapter;

            // Android may raise this for position 0 once the spinner is laid out; ElegirProveedor
            // then only reloads the same comment.
            spProveedor.ItemSelected += (sender1, e1) =>
            {
                Spinner thisspinner = sender1 as Spinner;
                ElegirProveedor(thisspinner.GetItemAtPosition(e1.Position).ToString());
            };

            // Called directly so the label shows the first supplier's comment without waiting for
            // a selection event; with no suppliers the empty string leaves proveedor empty.
            ElegirProveedor(lstProveedores.Count > 0 ? lstProveedores[0] : string.Empty);
        }

        /// <summary>
        /// The comment is keyed by the supplier code, the part before the first '-', trimmed.
        /// </summary>
        private void ElegirProveedor(string descripcion)
        {
            proveedorDescripcion = descripcion;
            // "120 - Norte" gives "120". A code that itself contains '-' is cut there: "A-1 - Sur"
            // gives "A". An empty description splits to one empty part, so proveedor becomes
            // empty.
            proveedor = descripcion.Split('-')[0].Trim();
            MostrarComentario();
        }

        private void MostrarComentario()
        {
            // With no supplier chosen the lookup is skipped and only the label is shown.
            string comentario = proveedor == string.Empty ? string.Empty : fgral.GetComentarioXmuestra(muestra, proveedor);
            txtComentarioVisita.Text = "Comentario visita: " + comentario;
        }

        /// <summary>
        /// Edits the visit comment of the chosen supplier. Whitespace-only text is not saved, as
        /// in ObservacionGral_Activity.
        /// </summary>
        public void AbrirPopUpComentarioVisita()
        {
            if (proveedor == string.Empty)
            {
                AvisoInformacion("No hay proveedores para agregar el comentario de la visita.");
                return;
            }

            View dialogView = LayoutInflater.Inflate(Resource.Layout.dialog_comentario_visita, null);
            Android.App.AlertDialog.Builder alertDetailForm = new Android.App.AlertDialog.Builder(this);
            alertDetailForm.SetView(dialogView);
            alertDetailForm.SetTitle("Comentario de la visita");
            alertDetailForm.SetMessage("Proveedor: " + proveedorDescripcion);

            EditText txtComentario = dialogView.FindViewById<EditText>(Resource.Id.edtComentarioVisita);
            // The stored comment is read again here rather than taken from the label, so the
            // editor starts from what is saved.
            txtComentario.Text = fgral.GetComentarioXmuestra(muestra, proveedor);

            alertDetailForm.SetPositiveButton("Guardar", (senderAlert, args) =>
            {
                try
                {
                    // Only the check trims; the text saved below keeps its spaces. The dialog
                    // button closes the dialog even on this return, so the popup must be opened
                    // again.
                    if (txtComentario.Text.Trim() == string.Empty)
                    {
                        Toast toast = Toast.MakeText(this, "Debe ingresar un Comentario.", ToastLength.Short);
                        toast.SetGravity(GravityFlags.Center, 0, 0);
                        toast.Show();
                        return;
                    }

                    // Only the exact text "OK" counts as success; any other answer is shown as the
                    // error message.
                    string resultado = fgral.GuardarComentarioVisita(muestra, proveedor, txtComentario.Text);
                    if (resultado == "OK")
                    {
                        // Reloads the label from storage so it shows what was actually saved.
                        MostrarComentario();
                        AvisoInformacion("El Comentario se ha guardado exitosamente.");
                    }
                    else
                    {
                        AvisoError(resultado);
                    }
                }
                catch (Exception ex)
                {
                    AvisoError(ex.Message.ToString());
                }
            });
            alertDetailForm.SetNegativeButton("Cancelar", (senderAlert, args) => { return; });

            Dialog diag = alertDetailForm.Create();
            diag.Show();
        }

        /// <summary>
        /// Asks first, then marks the report finished in the sample's schedule row and returns to
        /// the menu.
        /// </summary>
        private void BtnCerrarInforme_Click(object sender, EventArgs e)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Informe de Relevamiento.");
            alert.SetMessage("Esta seguro de cerrar el Informe del Relevamiento.");
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    // Runs only after the user confirms with OK; Cancelar leaves the report open.
                    string resultado = fgral.AceptarFinalizarInformeRelevamiento(muestra);
                    if (resultado == "OK")
                    {
                        AvisoOkVolver("El Informe del Relevamiento se ha cerrado exitosamente.");
                    }
                    else
                    {
                        AvisoError(resultado);
                    }
                }
                catch (Exception ex)
                {
                    AvisoError(ex.Message.ToString());
                }
            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) => { return; });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// With Back doing nothing, the screen is left only through Up or by closing the report,
        /// both of which rebuild the menu through NuevaInstancia.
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
        /// Closing the dialog leaves for the sample menu.
        /// </summary>
        public void AvisoOkVolver(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                // The menu opens only when the user dismisses this notice, not as soon as the
                // report is closed.
                NuevaInstancia();
                return;
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Opens the sample menu and closes this activity and the ones below it, as
        /// ObservacionGral_Activity does.
        /// </summary>
        public void NuevaInstancia()
        {
            // Only the four extras the menu needs are forwarded; dispositivo and the report
            // figures are not.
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
