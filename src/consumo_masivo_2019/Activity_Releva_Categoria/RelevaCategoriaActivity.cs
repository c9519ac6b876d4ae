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

namespace consumo_masivo_2019.Activity_Releva_Categoria
{
    /// <summary>
    /// Front per category: walks the sample's category rows by Orden and records the counted
    /// front of each one. When the last pending row is recorded the category step is closed and
    /// the screen returns to the sample menu. Back is disabled; Up returns to the menu.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RelevaCategoriaActivity : Activity
    {
        private string tipo = string.Empty;
        private string iduser = string.Empty;
        private string perfil = string.Empty;
        private string muestra = string.Empty;
        private string dispositivo = string.Empty;
        private FuncionesGrales fnGrales = new FuncionesGrales();
        private EntidadCronograma ecronograma;
        /// <summary>
        /// The row on screen; its Orden is the position the arrows step from.
        /// </summary>
        private EntidadRelevaCat2 categoria;
        TextView txtOrden, txtCat1, txtCat2, txtSumaDeFrente;
        EditText txtCantidadFrente;
        ImageButton btnHaciaAtras, btnOk, btnHaciaAdelante;

        /// <summary>
        /// The only difference of the TC25 variant.
        /// </summary>
        protected virtual int Layout => Resource.Layout.RelevaCategoria;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            perfil = Intent.GetStringExtra("perfil");
            muestra = Intent.GetStringExtra("muestra");
            dispositivo = Intent.GetStringExtra("dispositivo");

            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            base.OnCreate(savedInstanceState);

            SetContentView(Layout);
            txtOrden = FindViewById<TextView>(Resource.Id.textViewOrden);
            txtCat1 = FindViewById<TextView>(Resource.Id.txtCat1);
            txtCat2 = FindViewById<TextView>(Resource.Id.txtCat2);
            txtSumaDeFrente = FindViewById<TextView>(Resource.Id.txtSumaDeFrente);
            txtCantidadFrente = FindViewById<EditText>(Resource.Id.txtcantidadFrente);
            btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.btnHaciaAtras);
            btnOk = FindViewById<ImageButton>(Resource.Id.btnOk);
            btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.btnHaciaAdelante);
            btnHaciaAtras.Click += BtnHaciaAtras_Click;
            btnOk.Click += BtnOk_Click;
            btnHaciaAdelante.Click += BtnHaciaAdelante_Click;

            try
            {
                ecronograma = fnGrales.GetCronogramaPorMuestra(muestra);
                // The ascending lookup takes rows with Orden >= vOrden, so "0" gives the first row.
                // Its contador parameter is not used.
                SetearValores(fnGrales.GetCategoriasPorOrdenAscendente(ecronograma, "0", 0, string.Empty));

                if (categoria == null)
                {
                    btnHaciaAtras.Enabled = false;
                    btnOk.Enabled = false;
                    btnHaciaAdelante.Enabled = false;
                    AvisoInformacion("No hay categorías para relevar.");
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            int idImagen = fnGrales.Get_LogoPais(Convert.ToInt32(iduser));

            MenuInflater.Inflate(Resource.Menu.activity_actions, menu);
            menu.FindItem(Resource.Id.action_logo).SetIcon(idImagen);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                NuevaInstancia();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Empty, so the back button does nothing here.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        /// <summary>
        /// Shows a row; null (no row in that direction) leaves the screen as it is.
        /// </summary>
        private void SetearValores(EntidadRelevaCat2 cat)
        {
            if (cat == null)
                return;

            categoria = cat;
            txtOrden.Text = cat.Orden.ToString();
            txtCat1.Text = cat.Cat1 ?? string.Empty;
            txtCat2.Text = cat.Cat2 ?? string.Empty;
            txtSumaDeFrente.Text = cat.Suma_De_Frente?.ToString() ?? string.Empty;
            // A row already counted shows its count, so moving back shows what was recorded.
            txtCantidadFrente.Text = cat.CantidadRelevada ?? string.Empty;
        }

        /// <summary>
        /// The ascending lookup takes Orden >= vOrden, so the next row is asked for with Orden + 1.
        /// </summary>
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            try
            {
                int orden = categoria.Orden + 1;
                SetearValores(fnGrales.GetCategoriasPorOrdenAscendente(ecronograma, orden.ToString(), 0, string.Empty));
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// The descending lookup takes Orden <= vOrden, so the previous row is asked for with Orden - 1.
        /// </summary>
        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            try
            {
                int orden = categoria.Orden - 1;
                SetearValores(fnGrales.GetCategoriasPorOrdenDescendente(ecronograma, orden.ToString(), string.Empty));
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Records the count of the row on screen. "Finalizado" closes the step and returns to the
        /// menu; "OK" moves to the next row (or stays on this one when it is the last); any other
        /// answer is an error text.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                string cantidad = txtCantidadFrente.Text.Trim();
                // AceptarProductoCategoria answers "OK" without saving an empty count, so it is
                // stopped here with that method's own message.
                if (cantidad == string.Empty)
                {
                    AvisoError("Debe ingresar una cantidad.");
                    return;
                }

                string resultado = fnGrales.AceptarProductoCategoria(cantidad, categoria.Id.ToString(), muestra);

                if (resultado == "Finalizado")
                {
                    AvisoOkVolver("Se ha finalizado el frente por categoría.");
                }
                else if (resultado == "OK")
                {
                    categoria.CantidadRelevada = cantidad;
                    int orden = categoria.Orden + 1;
                    EntidadRelevaCat2 siguiente = fnGrales.GetCategoriasPorOrdenAscendente(ecronograma, orden.ToString(), 0, string.Empty);
                    SetearValores(siguiente ?? categoria);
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
        /// Closing this dialog leaves for the sample menu.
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
        /// Reopens the sample menu, which recomputes its buttons, and closes this screen.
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
