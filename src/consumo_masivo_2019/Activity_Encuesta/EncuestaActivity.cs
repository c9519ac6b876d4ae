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

namespace consumo_masivo_2019.Activity_Encuesta
{
    /// <summary>
    /// Answers one survey ("Encuesta Nro. N") of a sample, one question at a time. The questions
    /// are the headers whose Aplica matches the store size, stepped in Orden with the ascending and
    /// descending lookups. Picking an option stores it at once; Finalizar checks that every
    /// question has its answer and returns to the sample menu. Back is disabled; Up returns to the
    /// menu.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EncuestaActivity : Activity
    {
        private string tipo = string.Empty;
        private string iduser = string.Empty;
        private string perfil = string.Empty;
        private string muestra = string.Empty;
        private string encuesta = string.Empty;
        private string dispositivo = string.Empty;
        private string idlocal = string.Empty;
        private string aplica = string.Empty;
        private int cantidadPreguntas;
        private FuncionesGrales fgral = new FuncionesGrales();

        /// <summary>
        /// The question on screen, with its options in Orden. Null when the store size has no
        /// questions.
        /// </summary>
        private EntidadEncuestaCabeceraDetalle pregunta;

        TextView txtNroEncuesta;
        TextView txtOrden;
        TextView txtContadorHasta;
        TextView txtPregunta;
        Spinner spOpciones;
        ImageButton btnHaciaAtras;
        ImageButton btnHaciaAdelante;
        ImageButton btnFinalizarEncuesta;

        /// <summary>
        /// The TC25 variant overrides only this.
        /// </summary>
        protected virtual int Layout => Resource.Layout.activity_encuesta;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            perfil = Intent.GetStringExtra("perfil");
            muestra = Intent.GetStringExtra("muestra");
            // The spinner text of the menu's dialog, "Encuesta Nro. N".
            encuesta = Intent.GetStringExtra("encuesta");
            dispositivo = Intent.GetStringExtra("dispositivo");
            idlocal = Intent.GetStringExtra("idlocal");

            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            base.OnCreate(savedInstanceState);

            SetContentView(Layout);
            txtNroEncuesta = FindViewById<TextView>(Resource.Id.txtNroEncuesta);
            txtOrden = FindViewById<TextView>(Resource.Id.textViewOrden);
            txtContadorHasta = FindViewById<TextView>(Resource.Id.txtContadorHasta);
            txtPregunta = FindViewById<TextView>(Resource.Id.txtDescripcion);
            spOpciones = FindViewById<Spinner>(Resource.Id.spOpcionesEncuesta);
            btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.btnHaciaAtras);
            btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.btnHaciaAdelante);
            btnFinalizarEncuesta = FindViewById<ImageButton>(Resource.Id.btnFinalizarEncuesta);

            txtNroEncuesta.Text = encuesta;

            spOpciones.ItemSelected += SpOpciones_ItemSelected;
            btnHaciaAtras.Click += BtnHaciaAtras_Click;
            btnHaciaAdelante.Click += BtnHaciaAdelante_Click;
            btnFinalizarEncuesta.Click += BtnFinalizarEncuesta_Click;

            try
            {
                // The questions that apply come from the store size, as in the menu's OnCreate.
                // A null extra converts to 0 and finds no store.
                EntidadLocal local = fgral.GetLocal(Convert.ToInt32(idlocal));
                EntidadEncuestaCabecera primera = local == null ? null : fgral.GetMinimoItemCabecera(local.IDTAMANIO);
                if (primera == null)
                {
                    AvisoError("No hay preguntas para la encuesta.");
                    return;
                }
                aplica = primera.Aplica;
                cantidadPreguntas = fgral.GetTotalEncuestaCabecera(aplica);
                txtContadorHasta.Text = cantidadPreguntas.ToString();

                // The ascending lookup returns the header at the given Orden or the next one, so
                // the lowest Orden gives the first question. contador is not used by the lookup.
                MostrarPregunta(fgral.GetEncuestaCabeceraPorOrdenAscendente(primera.Orden.ToString(), 0, aplica));
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            int idImagen = fgral.Get_LogoPais(Convert.ToInt32(iduser));

            MenuInflater.Inflate(Resource.Menu.activity_actions, menu);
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

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Shows the question and fills the spinner with a first "no answer" entry and then the
        /// options. The option already stored for this survey is shown chosen.
        /// </summary>
        private void MostrarPregunta(EntidadEncuestaCabeceraDetalle nueva)
        {
            if (nueva == null)
            {
                return;
            }
            pregunta = nueva;
            txtOrden.Text = pregunta.Orden.ToString();
            txtPregunta.Text = pregunta.Descripcion;

            List<string> opciones = new List<string>();
            opciones.Add("Seleccione una respuesta");
            int seleccion = 0;
            for (int i = 0; i < pregunta.LstDetalle.Count; i++)
            {
                EntidadEncuestaDetalle detalle = pregunta.LstDetalle[i];
                opciones.Add(detalle.Descripcion);
                if (fgral.ExisteRespuestaEncuesta(muestra, encuesta, detalle.Id.ToString(), pregunta.IdEncuesta.ToString()))
                {
                    seleccion = i + 1;
                }
            }

            ArrayAdapter<string> dataAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, opciones);
            dataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spOpciones.Adapter = dataAdapter;
            spOpciones.SetSelection(seleccion);
        }

        /// <summary>
        /// True when one of the question's options is stored for this survey.
        /// </summary>
        private bool PreguntaRespondida()
        {
            foreach (EntidadEncuestaDetalle detalle in pregunta.LstDetalle)
            {
                if (fgral.ExisteRespuestaEncuesta(muestra, encuesta, detalle.Id.ToString(), pregunta.IdEncuesta.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the picked option as the answer. The first entry means no answer and stores
        /// nothing; Android also raises this for the selection set in MostrarPregunta, which only
        /// stores the same answer again.
        /// </summary>
        private void SpOpciones_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                if (pregunta == null || e.Position <= 0)
                {
                    return;
                }
                EntidadEncuestaDetalle opcion = pregunta.LstDetalle[e.Position - 1];
                string resultado = fgral.GuardarRespuestaEncuesta(opcion.Id.ToString(), muestra, pregunta.IdEncuesta.ToString(), encuesta);
                if (resultado != "OK")
                {
                    AvisoError(resultado);
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Moves on only when the question on screen has its answer.
        /// </summary>
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            try
            {
                if (pregunta == null)
                {
                    return;
                }
                if (!PreguntaRespondida())
                {
                    AvisoError("Debe seleccionar una respuesta.");
                    return;
                }
                int orden = pregunta.Orden + 1;
                EntidadEncuestaCabeceraDetalle siguiente = fgral.GetEncuestaCabeceraPorOrdenAscendente(orden.ToString(), 0, aplica);
                if (siguiente != null)
                {
                    MostrarPregunta(siguiente);
                }
                else
                {
                    AvisoInformacion("No hay más preguntas. Presione Finalizar para terminar la encuesta.");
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
        /// Backward uses the descending lookup. On the first question it does nothing.
        /// </summary>
        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            try
            {
                if (pregunta == null)
                {
                    return;
                }
                int orden = pregunta.Orden - 1;
                EntidadEncuestaCabeceraDetalle anterior = fgral.GetEncuestaCabeceraPorOrdenDescendente(orden.ToString(), aplica);
                if (anterior != null)
                {
                    MostrarPregunta(anterior);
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
        /// The survey is complete when it has as many stored answers as the store size has
        /// questions. The 3-argument AceptarFinalizarCargaEncuesta compares NroEncuesta with its
        /// raw argument, so it gets the number after the '.', as GuardarRespuestaEncuesta stores
        /// it. It returns "OK", null when answers are missing, or an error text.
        /// </summary>
        private void BtnFinalizarEncuesta_Click(object sender, EventArgs e)
        {
            try
            {
                string nroEncuesta = encuesta.Split('.')[1].Trim();
                string resultado = fgral.AceptarFinalizarCargaEncuesta(muestra, nroEncuesta, cantidadPreguntas);
                if (resultado == "OK")
                {
                    AvisoOkVolver("La Encuesta se ha finalizado exitosamente.");
                }
                else if (resultado == null)
                {
                    AvisoError("Debe responder todas las preguntas de la encuesta.");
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

        /// <summary>
        /// Empty, so the back button does nothing here.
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
        /// Closing the dialog leaves for the sample menu, whose survey dialog then no longer lists
        /// this survey.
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
        /// Opens the sample menu and closes this activity and the ones below it, as
        /// ObservacionGral_Activity does, so the menu recomputes its buttons.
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
