/*
 * Lists the scheduled tasks for a user and profile and opens the chosen sample's main menu.
 * OnCreate reads tipo, iduser and perfil, builds an AdapterDetCronograma from them and attaches
 * the row click handler only when the adapter has items. With no items it shows an information
 * dialog instead. listView_ItemClick resolves the clicked row through that same adapter and passes
 * its Muestra, with the user's extras, to MenuPpalRalleVanActivity. The Up arrow returns to
 * LoginActivity and finishes this screen, while the back key does nothing.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using consumomasivo_masivo_2019.Entidades;
using System.Linq;
using consumo_masivo_2019.Funciones_Genericas;
using consumomasivo_masivo_2019.Context;
using System.Web.Services;
using consumo_masivo_2019;
using Symbol.XamarinEMDK.Internal;
using Android.Graphics.Drawables;
using Android.Graphics;
using consumo_masivo_2019.Activity_MenuPpalRALLEVAN;
using consumo_masivo_2019.Activity_Login;

namespace consumomasivo_masivo_2019.Activity_Cronograma
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CronogramaActivity : Activity
    {
        private string tipo = string.Empty;
        private string iduser = string.Empty;
        private string muestra = string.Empty;
        private string local = string.Empty;
        private string cadena = string.Empty;        
        private string perfil = string.Empty;
        private DataContext contexto = new DataContext();
        private FuncionesGrales fnGrales = new FuncionesGrales();
        /// <summary>
        /// Kept as a field so the click handler resolves positions through the same adapter that
        /// fills the list.
        /// </summary>
        private AdapterDetCronograma listAdapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
                tipo = Intent.GetStringExtra("tipo");
                iduser = Intent.GetStringExtra("iduser");
                perfil = Intent.GetStringExtra("perfil");

                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                base.OnCreate(savedInstanceState);

                SetContentView(Resource.Layout.ComposCheck_Cronograma_Listado);
                var listView = FindViewById<ListView>(Resource.Id.Cronogramas_Listado);
                listAdapter = new AdapterDetCronograma(this, iduser, perfil, tipo);
                // With no items the list gets no adapter and no click handler, so it stays empty
                // and only the dialog is shown.
                if (listAdapter.items.Count() > 0)
                {
                    listView.Adapter = listAdapter;
                    listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(listView_ItemClick);
                }
                else
                {
                    AvisoInformacionVolver("No hay tareas asignadas, Avise a Sistemas.");
                }
            }
            catch (Exception ex)
            {
                // The try covers adapter construction. A failure while loading tasks after
                // SetContentView shows an error dialog over an empty list instead of escaping
                // OnCreate.
                AvisoError(ex.Message.ToString());
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // iduser must be numeric text: Convert.ToInt32 gives 0 for null and throws otherwise.
            // The result is the drawable used as the logo icon.
            int idImagen = fnGrales.Get_LogoPais(Convert.ToInt32(iduser));

            MenuInflater.Inflate(Resource.Menu.activity_actions, menu);
            menu.FindItem(Resource.Id.action_logo).SetIcon(idImagen);

            return base.OnCreateOptionsMenu(menu);
        }
        /// <summary>
        /// Clicking a row opens the sample's work menu. If the row's state matches EstadoDALVIREN,
        /// the warning dialog comes first.
        /// </summary>
        private void listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                // e.Position is the clicked row index. GetCronograma maps it to its entry, and a
                // null result is reported as no schedules loaded.
                EntidadLstDetCronograma selCronograma = listAdapter.GetCronograma(e.Position);

                if (selCronograma != null)
                {
                    // Only rows in this state go through the warning popup; any other state opens
                    // the menu directly.
                    if (selCronograma.Estado == fnGrales.EstadoDALVIREN())
                    {
                        AbrirPopUpFinalizado(selCronograma.Muestra);
                    }
                    else
                    {

                        Intent intent = new Intent(this, typeof(MenuPpalRalleVanActivity));
                        intent.PutExtra("iduser", iduser);
                        intent.PutExtra("tipo", tipo);
                        intent.PutExtra("muestra", selCronograma.Muestra);
                        intent.PutExtra("perfil", perfil);
                        // StartActivity without Finish leaves this list on the back stack under
                        // the menu, unlike the Up path, which finishes it.
                        StartActivity(intent);
                    }
                }
                else
                {
                    AvisoInformacionVolver("No hay cronogramas cargados");
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        public void AbrirPopUpFinalizado(string muestra)
        {

            // The custom layout is inflated without a parent. Its two text views are filled with
            // the sample id and the warning before the dialog is created.
            var viewLayout = LayoutInflater.Inflate(Resource.Layout.AlertDialogPersonalizado_Finalizado, null);

            var builder = new AlertDialog.Builder(this);
            builder.SetView(viewLayout);
            builder.SetTitle("Control y Cierre");

            TextView muestraTexto = viewLayout.FindViewById<TextView>(Resource.Id.alertPopUpMuestra);
            TextView textoAlerta = viewLayout.FindViewById<TextView>(Resource.Id.aletPopUpFinalizadoTexto);

            muestraTexto.SetText("Maestro: " + muestra, TextView.BufferType.Editable);
            textoAlerta.SetText("Recuerde que el maestro ya fue Finalizado, no debería poder hacer mas nada con él, porque ya ha enviado la información a DALVIREN.", TextView.BufferType.Editable);


            // OK opens the menu with the same extras as the normal click path, so a finished
            // sample can still be opened after the warning. Cancelar only closes the popup.
            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {

                Intent intent = new Intent(this, typeof(MenuPpalRalleVanActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("muestra", muestra);
                intent.PutExtra("perfil", perfil);
                StartActivity(intent);
            });
            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                return;
            });
            var dialog = builder.Create();
            dialog.Show();
        }
        public override void OnBackPressed()
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            if (id == Android.Resource.Id.Home)
            {
                
                // Up goes to the login screen with the user's extras, and Finish removes this list
                // from the back stack.
                Intent intent = new Intent(this, typeof(LoginActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("perfil", perfil);
                StartActivity(intent);
                this.Finish();
                return true;
            }            

            return base.OnOptionsItemSelected(item);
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

        public void AvisoInformacionVolver(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                OnBackPressed();
                return;
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Same as AvisoInformacion except that mensaje is passed to SetMessage directly, without
        /// ToString.
        /// </summary>
        public void AvisoFinalizacionExportacion(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje);
            builder.SetNegativeButton("Cerrar", (senderAlert1, args1) =>
            {
                return;
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }        
    }
}
