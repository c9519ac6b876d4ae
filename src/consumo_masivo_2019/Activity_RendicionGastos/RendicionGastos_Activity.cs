/*
 * Lets a user send the day's expense report for one store. Stores for today's date fill a spinner,
 * and picking one loads its route detail, status, kilometres and session id into the screen's
 * fields. The popup menu opens the photo screen, an observation dialog or a confirmation to delete
 * all tickets, each keyed by that session id. Saving checks the kilometres, counts the stored
 * images, asks for confirmation, then serializes a header to JSON and sends it through the export
 * service asynchronously. Its completion handler marks the report as sent locally, sends any
 * images and counts their replies before it closes the progress dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;
using consumomasivo_masivo_2019.Activity_Cronograma;
using Android.Content.PM;
using consumomasivo_masivo_2019.Context;
using consumo_masivo_2019.Entidades;
using consumo_masivo_2019.Funciones_Genericas;
using Newtonsoft.Json;
using System.Xml;
using Android.Util;
using consumo_masivo_2019.ExportService;

namespace consumo_masivo_2019.Activity_RendicionGastos
{
    /// <summary>
    /// Portrait-only screen. The spinner handler, the dialogs and the service callbacks share state
    /// through the fields below, so the order of store selection, save and completion decides which
    /// values each step sees.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RendicionGastos_Activity : Activity
    {
        /// <summary>
        /// Filled from the intent extras in OnCreate; tipo, iduser and perfil are passed on to the
        /// schedule screen whenever this screen exits.
        /// </summary>
        private string tipo = string.Empty, iduser = string.Empty,
                    muestra = string.Empty,local = string.Empty, perfil = string.Empty;
        public string proveedor = string.Empty, titulo = string.Empty;
        private string aplica = string.Empty;

        /// <summary>
        /// _lsttiendas holds the distinct store labels for the date; objTienda holds the item last
        /// picked in the spinner.
        /// </summary>
        List<string> _lsttiendas = null; object objTienda = null;
        ImageButton btnGuardarRendicion = null; ImageButton _MenuOpciones = null;
        TextView lblestado = null, observaciones = null;
        EditText fechaRendicion = null, _kmrecorrido = null, importevarios = null;
        AdapterDetRecorridos listAdapterRecorrido = null;

        /// <summary>
        /// _tienda is the selected spinner text; the store key used in lookups is the part before
        /// its first '-', trimmed.
        /// </summary>
        string _tienda = string.Empty, observacion = string.Empty;
        private DataContext contexto = new DataContext();
        FuncionesGrales fnGrales = new FuncionesGrales();
        /// <summary>
        /// Session id of the selected store for the date. It stays empty until a store with route
        /// detail is picked, and the menu actions and the save use it.
        /// </summary>
        string idsessionrelaciontiendagrupo = string.Empty;
        /// <summary>
        /// One service instance serves every export call; its Completed events are subscribed by
        /// the handlers below.
        /// </summary>
        ExportService.ExportService ws_exportacion = new ExportService.ExportService();
        string Ws_Respuesta = string.Empty;
        /// <summary>
        /// Shared progress dialog. It is opened in a dialog's OK handler and may be dismissed
        /// later, in a service completion handler.
        /// </summary>
        Android.App.ProgressDialog progress = null;
        /// <summary>
        /// _cantidadImagenes is the image count read when Save is tapped and decides whether images
        /// are sent; the other two count replies against the size of the image batch.
        /// </summary>
        private int _cantidadImagenes = 0, imagenesEnviadasRendicion = 0, totalImagenesRendicion = 0;
        /// <summary>
        /// Holds the most recent image error message of the current batch; empty means none has
        /// failed so far.
        /// </summary>
        private string errorImagenesRendicion = string.Empty;

        /// <summary>
        /// The photo screen that "AGREGAR TICKET" starts; the TC25 variant overrides it.
        /// </summary>
        protected virtual Type ActividadFoto => typeof(Activity_CapturaFoto.CapturaFotoActivity);

        /// <summary>
        /// Reads the extras, styles the action bar, writes today's date into the date field and
        /// fills the store spinner when stores exist for that date.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Keeps the display on while this screen is shown, so the screen does not sleep during
            // an export.
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            perfil = Intent.GetStringExtra("perfil");
            muestra = Intent.GetStringExtra("muestra");
            proveedor = Intent.GetStringExtra("proveedor");

            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetDisplayShowTitleEnabled(true);

            ColorDrawable colorDrawable = new ColorDrawable(Color.ParseColor("#FF8200"));
            ActionBar.SetBackgroundDrawable(colorDrawable);
            // The up arrow is handled in OnOptionsItemSelected, which leaves through
            // NuevaInstancia.
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_rendiciongastos);
            lblestado = FindViewById<TextView>(Resource.Id.lblestado2);            
            btnGuardarRendicion = FindViewById<ImageButton>(Resource.Id.btnGuardarRendicion);
            fechaRendicion = FindViewById<EditText>(Resource.Id.txtcambiarfecha);
            _kmrecorrido = FindViewById<EditText>(Resource.Id.txtkmrecorrido);
            _MenuOpciones = FindViewById<ImageButton>(Resource.Id.btn_mnu_opciones_rendiciongastos);
            btnGuardarRendicion.Click += BtnGuardarRendicion_Click;
            // Quoting '/' makes it a literal character, so the text is always dd/MM/yyyy whatever
            // the culture's date separator. The same text is the date key for the store lookups.
            fechaRendicion.Text = DateTime.Today.ToString("dd'/'MM'/'yyyy");

            // Distinct drops repeated labels, so each store appears once in the spinner.
            _lsttiendas = fnGrales.GetTiendasRALLEVAN(fechaRendicion.Text).Distinct().ToList();

            // With no stores, the spinner gets no adapter, so idsessionrelaciontiendagrupo stays
            // empty and the fields are cleared.
            if (_lsttiendas.Count > 0)
            {
                ArmarAdaptador(fechaRendicion.Text, _lsttiendas);
            }
            else
            {
                lblestado.Text = string.Empty;
                _kmrecorrido.Text = "";
                AvisoInformacion("No hay tiendas asignadas.");
            }

            // A new popup menu is built on each tap of the options button.
            _MenuOpciones.Click += (s, arg) =>
            {
                PopupMenu menu = new PopupMenu(this, _MenuOpciones);

                menu.Inflate(Resource.Menu.menu_rendiciongastos);
                menu.MenuItemClick += (s1, arg1) =>
                {
                    // Items are matched by their trimmed, upper-cased title against values from
                    // FuncionesGrales. The three checks are separate ifs, so each matching branch
                    // runs.
                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fnGrales.ItemFoto().ToString())
                    {
                        // ActividadFoto is virtual so a subclass can open a different photo
                        // screen. The current session id goes with it, along with the user and a
                        // flag marking the photo as part of an expense report.
                        Intent intent = new Intent(this, ActividadFoto);
                        intent.PutExtra("clase", fnGrales.TipoRendicionGasto());
                        intent.PutExtra("iduser", iduser);
                        intent.PutExtra("RendicionGasto", "SI");
                        intent.PutExtra("idsessionrelaciontiendagrupo", idsessionrelaciontiendagrupo);
                        StartActivity(intent);
                    }

                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fnGrales.ItemObservacion().ToString())
                    {
                        AbrirPopUpObservacionesRendicionGasto(idsessionrelaciontiendagrupo);
                    }

                    if(arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fnGrales.ItemEliminarTicket().ToString())
                    {
                        AbrirPopUpEliminarTickets(idsessionrelaciontiendagrupo);
                    }
                };
                menu.DismissEvent += (s2, arg2) =>
                {
                };
                menu.Show();
            };
        }

        /// <summary>
        /// Shows the observation and sundry-amount dialog, prefilled from the stored record for the
        /// session. OK saves both fields and shows a toast when the reply is "OK"; any other reply
        /// is shown as an error.
        /// </summary>
        public void AbrirPopUpObservacionesRendicionGasto(string idsessionrelacion)
        {
            try
            {
                View dialogView = LayoutInflater.Inflate(Resource.Layout.layout_demo_observacion, null);

                AlertDialog.Builder alert = new AlertDialog.Builder(this);

                alert.SetView(dialogView);
                alert.SetTitle("Observación de Gastos");

                // Stored in fields so the OK lambda reads the views of the dialog that is open.
                observaciones = dialogView.FindViewById<TextView>(Resource.Id.txtobs);
                importevarios = dialogView.FindViewById<EditText>(Resource.Id.txtimportevarios);

                EntidadRelacionTiendaGrupo rendicionGasto = fnGrales.GetObservacionRendicionGasto(idsessionrelacion);
                if(rendicionGasto != null)
                {
                    observaciones.Text =rendicionGasto.Observacion.ToString();
                    // An amount whose string form is "0" is shown as an empty field; any other
                    // value, such as 12.5, is shown as is.
                    importevarios.Text =rendicionGasto.ImporteVarios.ToString() == "0" ? "" : rendicionGasto.ImporteVarios.ToString(); 
                }
                else
                {
                    observaciones.Text = string.Empty;
                    importevarios.Text = string.Empty;
                }                

                // This lambda runs when OK is pressed, after this method has returned, so the
                // surrounding try does not cover it.
                alert.SetPositiveButton("OK", (senderAlert, args) =>
                  {
                      string respuesta = fnGrales.GuardarObservacionRendicionGasto(observaciones.Text.ToString(),importevarios.Text.ToString(),idsessionrelacion);
                      if(respuesta == "OK")
                      {
                          Toast toast = Toast.MakeText(this, "Observación Guardada.", ToastLength.Short);
                          toast.SetGravity(GravityFlags.Center, 0, 0);
                          toast.Show();
                      }
                      else { AvisoError(respuesta.ToString()); }
                  });

                alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
                  {
                  });
                Dialog dialog = alert.Create();
                dialog.Show();
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Binds the store labels to the spinner and subscribes its selection handler, which
        /// captures fecha as it was when this method was called. On selection it builds the route
        /// detail adapter for the store key. When that adapter has items, it loads status,
        /// kilometres and session id; otherwise it clears them.
        /// </summary>
        public void ArmarAdaptador(string fecha, List<string> lsttiendas)
        {
            // Looks up the same views that OnCreate found, so the selection handler works with
            // them.
            lblestado = FindViewById<TextView>(Resource.Id.lblestado2);
            _kmrecorrido = FindViewById<EditText>(Resource.Id.txtkmrecorrido);
            ListView lstRecorridos = FindViewById<ListView>(Resource.Id.lstdetrecorridos);

            ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, lsttiendas);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            var spnTiendas = FindViewById<Spinner>(Resource.Id.spnEquipos);
            spnTiendas.Adapter = adapter;

            spnTiendas.ItemSelected += (sender1, e1) =>
            {
                // e1.View is the spinner's shown item. It is cast to TextView because the
                // SimpleSpinnerItem layout is a single TextView, and its text is set to black.
                View spinView = e1.View;
                Spinner spin = sender1 as Spinner;
                ((TextView)spinView).SetTextColor(Color.Black);

                objTienda = spin.GetItemAtPosition(e1.Position);
                _tienda = objTienda.ToString();
                // The key is the label text before the first '-', trimmed; for a label "105 -
                // Centro" the key is "105".
                listAdapterRecorrido = new AdapterDetRecorridos(this, _tienda.ToString().Split('-')[0].Trim(), fecha);

                if(listAdapterRecorrido.items.Count() > 0)
                {
                    string estado = fnGrales.GetEstadoRendicionGastoRALLEVAN(_tienda.ToString().Split('-')[0].Trim(),fecha);
                    lblestado.SetText(estado.ToUpper(), TextView.BufferType.Normal);
                    // Red for the pending state, dark green for the sent state, white for any
                    // other state.
                    lblestado.SetTextColor(estado == fnGrales.Estado_RG_Pendiente() ? Color.Red : estado == fnGrales.Estado_RG_Enviado() ? Color.DarkGreen : Color.White);
                    _kmrecorrido.Text = fnGrales.GetKmRecorridosRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), fecha);
                    // The session id is set only when the store has route detail; the menu actions
                    // and the save use this value.
                    idsessionrelaciontiendagrupo = fnGrales.GetIdSessionRelacionTiendaGrupoRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), fecha);
                    lstRecorridos.Adapter = listAdapterRecorrido;
                }
                else {
                    // Cleared so a store without route detail leaves no session id from the store
                    // picked before it.
                    idsessionrelaciontiendagrupo = string.Empty;
                    lstRecorridos.Adapter = null;
                    lblestado.Text = string.Empty;
                    _kmrecorrido.Text = "";
                }
            };
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for null.
            // The result is the drawable id used as the flag icon.
            int banderaid = fnGrales.Get_LogoPais(Convert.ToInt32(iduser));
            MenuInflater.Inflate(Resource.Menu.activity_main_actions, menu);
            menu.FindItem(Resource.Id.imgFlag).SetIcon(banderaid);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // The up arrow goes back to the schedule screen instead of using the default
            // navigation.
            if (id == Android.Resource.Id.Home)
            {
                NuevaInstancia();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Left empty, so the back button does nothing; the screen is left through the up arrow or
        /// the notice shown after an export.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        /// <summary>
        /// Requires a kilometre value, counts the stored images, then opens the confirmation.
        /// </summary>
        private void BtnGuardarRendicion_Click(object sender, EventArgs e)
        {
            try
            {
                _cantidadImagenes = 0;
                // Only an empty text or exactly "0" is refused; text such as "00" passes this
                // check.
                if (_kmrecorrido.Text == string.Empty || _kmrecorrido.Text == "0")
                {
                    AvisoInformacion("Debe especificar el Km. Recorrido.");
                }
                else {
                    // The count read here is kept in a field; the confirmation text and the later
                    // completion handler both use it.
                    _cantidadImagenes = fnGrales.GetCantidadImagenesRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo);
                    AbrirPopUpRendicionGasto(_kmrecorrido.Text); 
                }              
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Confirmation before export. The message depends on whether tickets exist, and OK builds
        /// the header and starts the asynchronous send.
        /// </summary>
        public void AbrirPopUpRendicionGasto(string Kmrecorridos)
        {
            View dialogView = LayoutInflater.Inflate(Resource.Layout.layout_dialogo_salida_recorridos, null);
        
            AlertDialog.Builder alert = new AlertDialog.Builder(this);

            alert.SetView(dialogView);
            alert.SetTitle("Rendición de Gastos");

            TextView txtVisita = dialogView.FindViewById<TextView>(Resource.Id.ttxtasegurar);
            TextView txtSeguroGuardar = dialogView.FindViewById<TextView>(Resource.Id.ttxtseguroguardar);            

            txtVisita.SetText("Fecha de Rendición: " + fechaRendicion.Text, TextView.BufferType.Editable);
            if(_cantidadImagenes > 0){
                txtSeguroGuardar.SetText("Está seguro de enviar la Rendición de Gastos a GS1?", TextView.BufferType.Editable);
            }
            else { txtSeguroGuardar.SetText("Usted no tienen ningún ticket agregado para enviar a GS1, está seguro de enviar la Rendición de Gastos a GS1?", TextView.BufferType.Editable); }            

            alert.SetPositiveButton("OK", (senderAlert, args) =>
              {
                  try
                  {
                      // The progress dialog cannot be cancelled, so it stays up until a completion
                      // handler or an error path dismisses it.
                      progress = new ProgressDialog(this);
                      progress.Indeterminate = true;
                      progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                      progress.SetMessage("Procesando, espere por favor...");
                      progress.SetCancelable(false);
                      progress.Show();
                      // The report is read by the current session id field; the Kmrecorridos
                      // parameter only supplies KMRECORRIDOS.
                      EntidadRelacionTiendaGrupo rendicionGasto = fnGrales.GetRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo);

                      // If no stored report matches the session, nothing is sent and the progress
                      // dialog opened above is closed before the error.
                      if(rendicionGasto != null){
                          // Both date fields and the route string use today's date, not the text
                          // in the date field.
                          Mob_RendicionGasto header = new Mob_RendicionGasto()
                          {
                              FECHAALTATIENDA = DateTime.Today.ToString("dd'/'MM'/'yyyy"),
                              FECHASUBIDARENDICIONGASTO = DateTime.Today.ToString("dd'/'MM'/'yyyy"),
                              OBSERVACION = rendicionGasto.Observacion,
                              IMPORTEVARIOS = rendicionGasto.ImporteVarios,
                              IDSESSIONTIENDAGRUPO = rendicionGasto.IdSessiontiendaGrupo,
                              KMRECORRIDOS = Kmrecorridos,
                              IDUSUARIO = iduser.ToString(),
                              RECORRIDOS = fnGrales.GetStringRecorridos(rendicionGasto.IdTienda, DateTime.Today.ToString("dd'/'MM'/'yyyy")),
                              KMESTABLECIDOS = rendicionGasto.KmEstablecidos
                          };

                          ListaMobileExportacionRendicionGasto listaenvio = new ListaMobileExportacionRendicionGasto();
                          listaenvio.Mobile_RendicionGasto = header;
                          string json = JsonConvert.SerializeObject(listaenvio, Newtonsoft.Json.Formatting.Indented);
                          ws_exportacion.PutExportacionRendicionGastosMobileAsync(json);
                          // Removing before adding leaves exactly one subscription after repeated
                          // saves, so one reply runs the completion handler once.
                          ws_exportacion.PutExportacionRendicionGastosMobileCompleted -= ws_exportacion_PutExportacionRendicionGastosMobileCompleted;
                          ws_exportacion.PutExportacionRendicionGastosMobileCompleted += ws_exportacion_PutExportacionRendicionGastosMobileCompleted;
                      }
                      else { progress.Dismiss(); AvisoError("No se ecnontro la tienda."); }
                  }
                  catch (Exception ex)
                  {
                      // Closes the progress dialog opened above when building the header or
                      // starting the call throws.
                      progress.Dismiss();
                      AvisoError(ex.Message.ToString());
                  }
                  finally
                  {
                      System.GC.Collect();
                  }
              });

            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
              {
              });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Asks before deleting all ticket images of the session. OK runs the deletion inside the
        /// click handler, then closes the progress dialog and reports "OK" or failure as
        /// information.
        /// </summary>
        public void AbrirPopUpEliminarTickets(string idsessionrelacion)
        {
            View dialogView = LayoutInflater.Inflate(Resource.Layout.layout_dialogo_salir_recorrido, null);

            AlertDialog.Builder alert = new AlertDialog.Builder(this);

            alert.SetView(dialogView);
            alert.SetTitle("Rendición de Gastos");

            TextView txtVisita = dialogView.FindViewById<TextView>(Resource.Id.ttxtasegurar);
            TextView txtSeguroGuardar = dialogView.FindViewById<TextView>(Resource.Id.ttxtseguroguardar);

            txtVisita.SetText("Fecha de Rendición: " + fechaRendicion.Text, TextView.BufferType.Editable);
            txtSeguroGuardar.SetText("Está seguro de eliminar todos los tickets de la tienda?", TextView.BufferType.Editable);

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

                    // The deletion finishes inside the click handler, so the progress dialog is
                    // closed right after it returns.
                    string respuesta = fnGrales.EliminarImagenesTicketRALLEVAN(idsessionrelacion);
                    if(respuesta == "OK")
                    {
                        progress.Dismiss();
                        AvisoInformacion("Las imagenes de la tienda fueron eliminadas satisfactoriamente.");
                    } else {
                        progress.Dismiss();
                        AvisoInformacion("No se pudieron eliminar las imagenes de la tienda.");
                    }
                    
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

            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Handles the header reply. On "OK" it marks the store's report as sent locally and then
        /// sends the images or finishes at once. Any other reply, or any exception, closes progress
        /// and shows the message.
        /// </summary>
        private void ws_exportacion_PutExportacionRendicionGastosMobileCompleted(object sender, ExportService.PutExportacionRendicionGastosMobileCompletedEventArgs e)
        {
            try {
                Ws_Respuesta = e.Result;
                if (Ws_Respuesta == "OK")
                {
                    string fechaaltatienda = fechaRendicion.Text;
                    // The store key and the text of the date field identify the report whose
                    // status is updated.
                    fnGrales.ActualizarEstadoRendicionGastoRALLEVAN(_tienda.ToString().Split('-')[0].Trim(),fechaaltatienda);

                    //ACA SE ENVIAN LAS IMAGENES
                    if (_cantidadImagenes > 0)
                    {
                        // The batch total is the size of this list, while each image payload
                        // carries the count read at save time.
                        IList<EntidadImagenesRendicionGasto> lstimagenes = fnGrales.GetImagenesRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo);
                        totalImagenesRendicion = lstimagenes.Count;
                        // Counters and error text are reset before any image call is started, so
                        // replies from this batch start counting from zero.
                        imagenesEnviadasRendicion = 0;
                        errorImagenesRendicion = string.Empty;
                        // Subscribed before the sends start; the image handler removes it once
                        // every reply of the batch has arrived.
                        ws_exportacion.PutExportacionImagenRendicionGastosMobileCompleted += ws_exportacion_PutExportacionImagenRendicionGastosMobileCompleted;
                        foreach (EntidadImagenesRendicionGasto dataimagen in lstimagenes)
                        {
                            ViewImagenRendicionGasto dataimgfoto = new ViewImagenRendicionGasto()
                            {
                                IdSessionTiendaGrupo = dataimagen.IdSessionTiendaGrupo,
                                NombreFile = dataimagen.NombreFile,
                                Archivo = dataimagen.Archivo,
                                Importe = dataimagen.Importe,
                                CantidadImagenes = _cantidadImagenes.ToString(),
                                idusuario = iduser.ToString(),
                                FechaSubidaRendicionGasto = dataimagen.fechasubidarendiciongasto
                            };

                            ListaMobileExportacionRendicionGastosImagen ListaimgFoto = new ListaMobileExportacionRendicionGastosImagen()
                            {
                                Mobile_ImagenRendicionGasto = dataimgfoto
                            };

                            string jsonImagen = JsonConvert.SerializeObject(ListaimgFoto, Newtonsoft.Json.Formatting.Indented);
                            // Each call is asynchronous and receives its image as user state.
                            // Replies are counted rather than matched to images, so the order in
                            // which they arrive does not matter.
                            ws_exportacion.PutExportacionImagenRendicionGastosMobileAsync(jsonImagen, dataimagen);
                        }
                    }
                    else {
                        // With no tickets, the export ends here with the success notice.
                        progress.Dismiss();
                        AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la Rendición de Gastos a GS1.");
                    }                    
                }
                else
                {
                    // A reply other than "OK" leaves the local status unchanged and is shown as an
                    // error.
                    progress.Dismiss();
                    AvisoError(Ws_Respuesta);
                }
            }
            catch (Exception ex)
            {
                // Builds the error dialog inline; it has the same title and button as AvisoError.
                progress.Dismiss();
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("Error");
                builder.SetMessage(ex.Message.ToString());
                builder.SetNegativeButton("Cerrar", (senderAlert3, args3) =>
                {

                });
                Dialog dialog = builder.Create();
                dialog.Show();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Runs once per image reply and updates the shared counters set up by the header handler.
        /// </summary>
        private void ws_exportacion_PutExportacionImagenRendicionGastosMobileCompleted(object sender, PutExportacionImagenRendicionGastosMobileCompletedEventArgs e)
        {
            imagenesEnviadasRendicion++;
            // The error of a failed call, or a reply other than OK, is kept, so the batch ends
            // with it instead of the success notice.
            if (e.Error != null) errorImagenesRendicion = e.Error.Message; else if (e.Result != "OK") errorImagenesRendicion = e.Result;

            // Each image reply counts here whether it succeeded or not, and the dialog closes only
            // once the replies reach the total for this batch. For example, with 3 images the
            // third reply shows the final notice, or the error if an image was not sent. The
            // handler is then unsubscribed so the next export starts with no leftover subscription.
            if (imagenesEnviadasRendicion >= totalImagenesRendicion)
            {
                progress.Dismiss();
                if (errorImagenesRendicion != string.Empty) AvisoError("No se pudieron enviar todas las imágenes de la Rendición de Gastos a GS1: " + errorImagenesRendicion);
                else AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la Rendición de Gastos a GS1.");
                ws_exportacion.PutExportacionImagenRendicionGastosMobileCompleted -= ws_exportacion_PutExportacionImagenRendicionGastosMobileCompleted;
            }
        }

        /// <summary>
        /// Error dialog whose close button only dismisses it; the user stays on this screen.
        /// </summary>
        public void AvisoError(string error)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Error");
            builder.SetMessage(error.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Information dialog with a close button that only dismisses it.
        /// </summary>
        public void AvisoInformacion(string mensaje)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Success notice. Closing it opens the schedule screen with the user's extras, and
        /// FinishAffinity finishes this activity and those below it in the task, so back does not
        /// return here.
        /// </summary>
        public void AvisoFinalizacionExportacion(string mensaje)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje);
            builder.SetNegativeButton("Cerrar", (senderAlert1, args1) =>
              {           
                  Intent nueva = new Intent(this, typeof(CronogramaActivity));
                  nueva.PutExtra("iduser", iduser);
                  nueva.PutExtra("tipo", tipo);
                  nueva.PutExtra("perfil", perfil);
                  StartActivity(nueva);
                  this.FinishAffinity();
              });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Same exit as the success notice, without a message; the up arrow uses it.
        /// </summary>
        public void NuevaInstancia()
        {
            Intent nueva = new Intent(this, typeof(CronogramaActivity));
            nueva.PutExtra("iduser", iduser);
            nueva.PutExtra("tipo", tipo);
            nueva.PutExtra("perfil", perfil);
            StartActivity(nueva);
            this.FinishAffinity();
        }
    }

}
