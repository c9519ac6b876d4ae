/*
 * Backs the list of one user's schedule rows. The constructor copies the user's schedule entries
 * into items and shows or hides the expense-report button, and GetView fills each row and wires a
 * popup menu to it. Each menu choice asks for confirmation in a dialog. It then starts a
 * web-service download (movements of the first or second survey, surveys, categories) or the
 * export to GS1, and stores the chosen sample in the shared muestra field, which the completion
 * handlers later read to clear and reload local tables and update the schedule row in SQLite. The
 * export validates the sample, sends it as JSON, updates local states on an OK reply, then sends
 * each image and counts the replies before the closing message. One progress dialog field is shown
 * before each remote call and dismissed by the handler that finishes it.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using consumo_masivo_2019;
using consumo_masivo_2019.ExportService;
using consumo_masivo_2019.Funciones_Genericas;
using consumo_masivo_2019.ImportService;
using consumomasivo_masivo_2019;
using consumomasivo_masivo_2019.Activity_Cronograma;
using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;
using Java.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Environment = System.Environment;

namespace consumomasivo_masivo_2019
{
	public class AdapterDetCronograma : BaseAdapter
	{
		/// <summary>
		/// Spinner for the remote operation in progress. Each operation creates a new one and
		/// stores it here before its call, and the completion handlers dismiss whatever instance
		/// this field holds when they run.
		/// </summary>
		private ProgressDialog progress;
		/// <summary>
		/// Hosting activity. It is used to find the expense-report button, inflate row and dialog
		/// layouts, build dialogs and start other activities.
		/// </summary>
		Activity context;
		/// <summary>
		/// Opens the SQLite connections through which the download handlers save the updated
		/// schedule row.
		/// </summary>
		private DataContext contexto = new DataContext();
		private string tipo = string.Empty;
		private string usuario = string.Empty;
		/// <summary>
		/// Sample of the last confirmed menu action, shared state between a menu dialog and its
		/// completion handler, the export handlers and the expense-report launch. It starts empty
		/// and is overwritten by each new confirmation.
		/// </summary>
		private string muestra = string.Empty;
		private string perfil = string.Empty;
		/// <summary>
		/// Sent as the proveedor extra to the expense-report activity. Nothing in this class
		/// assigns it, so it goes as an empty string.
		/// </summary>
		private string proveedor = string.Empty;
		/// <summary>
		/// Device type codes read once in the constructor. GetDispositivosRendicionGastos compares
		/// the uppercased device type against them to pick the activity to open.
		/// </summary>
		private string Camara;
		private string Tc25;
		private string Tablet;
		/// <summary>
		/// Passed back to the schedule activity when an export finishes. This class never sets it,
		/// so it stays empty unless the owner assigns it.
		/// </summary>
		public string dispositivo = string.Empty;
		/// <summary>
		/// Chooses the branch taken by the shared bitácora/survey handler. The survey menu sets it
		/// to the survey item just before the call; if it holds neither code when the reply
		/// arrives, the handler only shows a message.
		/// </summary>
		private string bitacoraEncuesta = string.Empty;
		/// <summary>
		/// Campaign, chain and store of the sample whose categories are being downloaded. They are
		/// set just before the request, and the completion handler deletes the local categories
		/// matching these three keys before loading the reply.
		/// </summary>
		public int campania;
		public int cadena;
		public int local;
		/// <summary>
		/// Survey count of the sample's store, taken as text from the local store record and passed
		/// into the export list.
		/// </summary>
		public string cantidadEncuestas = "0";
		/// <summary>
		/// Image-upload progress: replies received so far, images sent, and the last error seen.
		/// All three are reset when the export reply is OK, before the first image goes out.
		/// </summary>
		private int imagenesEnviadas;
		private int totalImagenes;
		private string errorImagenes = string.Empty;
		/// <summary>
		/// Rows built by the constructor. Count, GetView and GetCronograma all index into this
		/// list.
		/// </summary>
		public List<EntidadLstDetCronograma> items = new List<EntidadLstDetCronograma>();
		private FuncionesGrales fgral = new FuncionesGrales();
		/// <summary>
		/// One export service shared by the data export and every image upload of it, so their
		/// completion handlers are attached to the same instance.
		/// </summary>
		private ExportService ws_exportacion = new ExportService();
		ImageButton btnRendicion;
        /// <summary>
        /// Text of the last export reply. Only "OK" continues to the state updates and image
        /// upload; anything else is shown as the error message.
        /// </summary>
        private string Ws_Respuesta = string.Empty;

        /// <summary>
        /// Reads the device type codes, then loads the user's schedule. With a null or empty
        /// schedule, items stays empty and the expense button is left as the layout defines it.
        /// Exceptions are passed to the caller.
        /// </summary>
        public AdapterDetCronograma(Activity context, string idUser, string Perfil, string Tipo)
		{
			this.context = context;
			try
			{
				Camara = fgral.MenuCamara();
				Tc25 = fgral.MenuTC25();
				Tablet = fgral.MenuTablet();
				usuario = idUser;
				tipo = Tipo;
				perfil = Perfil;
				var Cronograma = fgral.Get_Detalle_Cronograma(idUser);
				if(Cronograma != null && Cronograma.Count > 0) //Si el usuario tiene algo en este caso Cronograma algo asignado
				{
					// The campaign of the first schedule entry decides the assigned functions for
					// the whole list.
					var Camp = Cronograma[0].Campania.ToString();
					// Keeps the functions of this profile and campaign whose trimmed, uppercased
					// description equals the expense-report item code. One or more matches mean
					// the feature is enabled.
					IList<EntidadFuncionesAsignadas> FuncionesAsignadas = fgral.GetFunciones(perfil, Camp).Where(o => o.Descripcion.ToUpper().Trim() == fgral.ItemRENDICIONGASTOS().ToString()).ToList();
					// The button belongs to the activity's layout, not to a row, so it is looked
					// up through the activity.
					btnRendicion = context.FindViewById<ImageButton>(Resource.Id.imgbtnRendicion);
					//Si no existe funcionalidad de rendición de gastos no debe habilitar el botón.
					if(FuncionesAsignadas.Count == 0)
						btnRendicion.Visibility = ViewStates.Gone;
					else
					{
						btnRendicion.Visibility = ViewStates.Visible;
						// Attached once per adapter instance; the click opens the expense-report
						// activity for the current device.
						btnRendicion.Click += BtnRendicion_Click;
					}
					foreach(var Item in Cronograma)
					{

						// Only these seven fields are carried from the schedule entry into the
						// list row; GetView shows only these.
						EntidadLstDetCronograma Crono = new EntidadLstDetCronograma
						{

							Muestra = Item.Muestra,
							Fecha_Relgs1 = Item.Fecha_Relgs1,
							IdCadena = Item.IdCadena,
							IdLocaL = Item.IdLocaL,
							DesCadena = Item.DesCadena,
							DescLocal = Item.DescLocal,
							Estado = Item.Estado
						};
						items.Add(Crono);
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

		}

        /// <summary>
        /// Acción del botón "Rendición de Gastos"
        /// </summary>
        private void BtnRendicion_Click(object sender, EventArgs e)
        {

            // Failures in the device lookup or the activity start are shown in an error dialog
            // instead of escaping the click event.
            try
            {
                GetDispositivosRendicionGastos();
            }
            catch(Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Returns the position itself, converted to a Java object, not the row. Code that needs
        /// the row uses GetCronograma.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		/// <summary>
		/// The row id is the position, so ids follow the list order and are not tied to a sample.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Retorna el registro ubicado en la posición (fila) parámetro de la grilla.
		/// </summary>
		/// <param name="position">Posición (fila) de la grilla.</param>
		public EntidadLstDetCronograma GetCronograma(int position)
		{
			// A position outside items throws ArgumentOutOfRangeException.
			return items[position];
		}

		/// <summary>
		/// Reuses convertView when Android passes one, otherwise inflates the row layout. It then
		/// binds the texts and the state color, and on a new view only, hooks the menu click.
		/// </summary>
		public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
		{
			EntidadLstDetCronograma item = items[position];
			View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.DetCronograma, null);
			
			var imageItem = view.FindViewById(Resource.Id.imgbtnMenu) as ImageView;
			var txtDescCadenaLocal = view.FindViewById(Resource.Id.lblDescCadenaLocal) as TextView;
			var txtMaestro = view.FindViewById(Resource.Id.lblMaestro) as TextView;
			var txtFechaReleva = view.FindViewById(Resource.Id.lblFechaReleva) as TextView;
			var txtEstadoMuestra = view.FindViewById(Resource.Id.lblEstado) as TextView;
			// A focusable child in a list row takes focus from the row. Making the menu image
			// non-focusable, yet clickable, lets the row and the image both respond to touches.
			imageItem.Focusable = false;
			imageItem.FocusableInTouchMode = false;
			imageItem.Clickable = true;
			
			// The menu is hooked once, when the row view is created. A recycled view keeps that
			// handler, and its Tag holds the row the view shows now, so each menu acts on the row
			// it was opened from.
			imageItem.Tag = position;
			if (convertView == null) imageItem.Click += (object s, EventArgs arg) =>
			{

				//obtengo el objeto de la posición
				var cronograma = GetCronograma((int)imageItem.Tag);
				//obtengo el objeto de usuario
				var usr = fgral.Get_Usuario(Convert.ToInt32(usuario));
				var cr = fgral.GetCronogramaPorMuestra(cronograma.Muestra);

				//Crear instancia popup menu
				var popup = new PopupMenu(context, imageItem);

				//Cargar
				popup.Inflate(Resource.Menu.OpcionesMenu);
				//Permisología
				fgral.PermisologiaMenuOpciones(popup, usr.Perfil.ToString(), cr.Campania.ToString());
				// Each block below compares the trimmed, uppercased item title with a code from
				// fgral. They are separate ifs, so every block whose code matches the title runs.
				popup.MenuItemClick += (s1, arg1) =>
				{
					// Images of the sample are deleted only after OK. fgral returns "OK" on
					// success, and any other text is shown to the user as is.
					if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemEliminarImagenes().ToString())
					{
						// Declara la vista del formulario
						View v = context.LayoutInflater.Inflate(Resource.Layout.ComplementAlertResponsable, null);
						// Prepara el constructor Dialógo de Alerta
						Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(context);
						// Pasa la vista de del formulario con el Dialógo
						alerta.SetView(v);
						// Pasa un título al Dialógo
						alerta.SetTitle("Eliminar Imagenes");
						// Captura los textView
						var txtMuestra = v.FindViewById<TextView>(Resource.Id.txtMuestra);
						var txtValidar = v.FindViewById<TextView>(Resource.Id.txtMuestra2);
						// Mensaje a presentar
						txtMuestra.SetText("Maestro: " + cronograma.Muestra, TextView.BufferType.Editable);
						txtValidar.SetText("Está seguro de eliminar las imagenes?", TextView.BufferType.Editable);
						// Botón positivo del Dialógo (Aceptar)
						alerta.SetPositiveButton("OK", (senderAlert, args) =>
						{
							var resp = fgral.EliminarImagenes(cronograma.Muestra);
							if (resp == "OK")
								 AvisoInformacion("Las imagenes fueron eliminadas satisfactoriamente.");
							else
								AvisoInformacion(resp);
						});
						// Botón negativo del Dialógo (Cancelar)
						alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
						{
							// Cancel only returns; the dialog builder closes the dialog by itself.
							return;
						});
						// Instancia el Dialógo
						Dialog dialog = alerta.Create();
						// Aplica y Muestra el Dialógo en la vista
						dialog.Show();
					}
					
					if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemTRAERMOVIMIENTOS1RELEVA().ToString())
					{
						// Country as a nullable decimal. Passing it through Convert.ToString turns
						// a null country into an empty string in the request.
						decimal? pais = fgral.Get_Usuario(Convert.ToInt32(usuario)).Pais;

						// Declara la vista del formulario
						View v = context.LayoutInflater.Inflate(Resource.Layout.ComplementAlertResponsable, null);
						// Prepara el constructor Dialógo de Alerta
						Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(context);
						// Pasa la vista de del formulario con el Dialógo
						alerta.SetView(v);
						// Pasa un título al Dialógo
						alerta.SetTitle("Traer movimientos 1 relevamiento.");
						// Captura los textView
						var txtMuestra = v.FindViewById<TextView>(Resource.Id.txtMuestra);
						var txtValidar = v.FindViewById<TextView>(Resource.Id.txtMuestra2);
						// Mensaje a presentar
						txtMuestra.SetText("Maestro: " + cronograma.Muestra, TextView.BufferType.Editable);
						txtValidar.SetText("Está seguro de bajar los movimientos ?", TextView.BufferType.Editable);
						// Botón positivo del Dialógo (Aceptar)
						alerta.SetPositiveButton("OK", (senderAlert, args) =>
						{
							var crono = fgral.GetCronogramaPorMuestra(cronograma.Muestra);
							// The shared sample is set before the state check, so it changes even
							// when the download is refused.
							muestra = cronograma.Muestra;
							if (crono != null)
							{
								// Re-downloading first-survey movements is allowed only while the
								// schedule is in the first-survey state or the GS1 state;
								// otherwise a message explains why.
								if (crono.Estado == fgral.EstadoReleva1() || crono.Estado == fgral.EstadoGS1())
								{
									ImportService ws = new ImportService();
									progress = new ProgressDialog(context);
									progress.Indeterminate = true;
									progress.SetProgressStyle(ProgressDialogStyle.Spinner);
									progress.SetMessage("Procesando, espere por favor...");
									progress.SetCancelable(false);
									progress.Show();
									// A new service instance is created per confirmation, so each
									// request has its own completion subscription. The handler
									// clears and reloads the sample's movements.
									ws.GetImportacionMobileMovimientosAsync(usuario, cronograma.Muestra, Convert.ToString(pais));
									ws.GetImportacionMobileMovimientosCompleted += SERVICE_GetImportacionMobileMovimientosCompleted;
									
								} else
									AvisoInformacion("No se puede volver a bajar los movimientos, los mismos deben estar en estado del 1 relevamiento o en estado GS1.");
							} else
								AvisoInformacion("No se Encontro el Cronograma.");
						});
						// Botón negativo del Dialógo (Cancelar)
						alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
						{
							return;
						});

						// Instancia el Dialógo
						Dialog dialog = alerta.Create();

						// Aplica y Muestra el Dialógo en la vista
						dialog.Show();
					}
					if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemTRAERENCUESTAS().ToString())
					{
						// Pais.ToString() on a nullable value gives an empty string when the
						// country is null.
						string pais = fgral.Get_Usuario(Convert.ToInt32(usuario)).Pais.ToString();

						// Declara la vista del formulario
						View v = context.LayoutInflater.Inflate(Resource.Layout.ComplementAlertResponsable, null);
						// Prepara el constructor Dialógo de Alerta
						Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(context);
						// Pasa la vista de del formulario con el Dialógo
						alerta.SetView(v);
						// Pasa un título al Dialógo
						alerta.SetTitle("Traer Encuestas.");
						// Captura los textView
						var txtMuestra = v.FindViewById<TextView>(Resource.Id.txtMuestra);
						var txtValidar = v.FindViewById<TextView>(Resource.Id.txtMuestra2);
						// Mensaje a presentar
						txtMuestra.SetText("Maestro: " + cronograma.Muestra, TextView.BufferType.Editable);
						txtValidar.SetText("Está seguro de bajar las encuestas?", TextView.BufferType.Editable);
						// Botón positivo del Dialógo (Aceptar)
						alerta.SetPositiveButton("OK", (senderAlert, args) =>
						{
							// Tells the shared bitácora/survey handler to take its survey branch
							// for this download.
							bitacoraEncuesta = fgral.ItemEncuesta();
							var crono = fgral.GetCronogramaPorMuestra(cronograma.Muestra);
							muestra = cronograma.Muestra;
							if (crono != null)
							{
								ImportService ws = new ImportService();
								progress = new ProgressDialog(context);
								progress.Indeterminate = true;
								progress.SetProgressStyle(ProgressDialogStyle.Spinner);
								progress.SetMessage("Procesando, espere por favor...");
								progress.SetCancelable(false);
								progress.Show();
								// The request is made by campaign and country only. The handler
								// then clears the local imported data of the sample stored in
								// muestra before loading the reply.
								ws.GetImportacionMobileBitacoraAsync(crono.Campania, pais);
								ws.GetImportacionMobileBitacoraCompleted += SERVICE_GetImportacionMobileBitacoraCompleted;
							}
							else
								AvisoInformacion("No se Encontro el Cronograma.");
						});
						// Botón negativo del Dialógo (Cancelar)
						alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
						{
							return;
						});

						// Instancia el Dialógo
						Dialog dialog = alerta.Create();

						// Aplica y Muestra el Dialógo en la vista
						dialog.Show();
					}
					if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemTRAERCATEGORIAS().ToString())
					{
						string pais = fgral.Get_Usuario(Convert.ToInt32(usuario)).Pais.ToString();

						// Declara la vista del formulario
						View v = context.LayoutInflater.Inflate(Resource.Layout.ComplementAlertResponsable, null);
						// Prepara el constructor Dialógo de Alerta
						Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(context);
						// Pasa la vista de del formulario con el Dialógo
						alerta.SetView(v);
						// Pasa un título al Dialógo
						alerta.SetTitle("Traer Categorias.");
						// Captura los textView
						var txtMuestra = v.FindViewById<TextView>(Resource.Id.txtMuestra);
						var txtValidar = v.FindViewById<TextView>(Resource.Id.txtMuestra2);
						// Mensaje a presentar
						txtMuestra.SetText("Maestro: " + cronograma.Muestra, TextView.BufferType.Editable);
						txtValidar.SetText("Está seguro de bajar las categorías ?", TextView.BufferType.Editable);
						// Botón positivo del Dialógo (Aceptar)
						alerta.SetPositiveButton("OK", (senderAlert, args) =>
						{
							//Validar que se haya descargado información previamente
							var cronCategorias = fgral.GetCronogramaPorMuestra(cronograma.Muestra);
							var totalCategorias = fgral.GetTotalesxCategoria(cronCategorias, string.Empty);
							muestra = cronograma.Muestra;

							if (cronCategorias != null)
							{
								// The request is sent only when the local count of categories for
								// this schedule is above zero. With zero, the user gets a message
								// and no request is made.
								if (totalCategorias > 0)
								{
									ImportService ws = new ImportService();
									progress = new ProgressDialog(context);
									progress.Indeterminate = true;
									progress.SetProgressStyle(ProgressDialogStyle.Spinner);
									progress.SetMessage("Procesando, espere por favor...");
									progress.SetCancelable(false);
									progress.Show();

									// The keys are kept as integers for the completion handler;
									// Convert.ToInt32 throws OverflowException for values outside
									// the int range.
									campania = Convert.ToInt32(cronCategorias.Campania);
									cadena = Convert.ToInt32(cronCategorias.IdCadena);
									local = Convert.ToInt32(cronCategorias.IdLocaL);

									// The request carries the original schedule values, while the
									// fields above keep their integer copies for the local delete.
									ws.GetImportacionMobileCategoriasAsync(cronCategorias.Campania, cronCategorias.IdCadena, cronCategorias.IdLocaL, pais);
									ws.GetImportacionMobileCategoriasCompleted += SERVICE_GetImportacionMobileCategoriasCompleted;
								}
								else
									AvisoInformacion("Este cronograma no cuenta con categorias para realizar.");
							}
							else
								AvisoInformacion("No se Encontro el Cronograma.");
						});
						// Botón negativo del Dialógo (Cancelar)
						alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
						{
							return;
						});

						// Instancia el Dialógo
						Dialog dialog = alerta.Create();

						// Aplica y Muestra el Dialógo en la vista
						dialog.Show();
					}
					// Mirrors the first-survey download, but accepts the second-survey state or
					// GS1 and calls the second-survey service.
					if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemTRAERMOVIMIENTOS2RELEVA().ToString())
					{
						// Declara la vista del formulario
						View v = context.LayoutInflater.Inflate(Resource.Layout.ComplementAlertResponsable, null);
						// Prepara el constructor Dialógo de Alerta
						Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(context);
						// Pasa la vista de del formulario con el Dialógo
						alerta.SetView(v);
						// Pasa un título al Dialógo
						alerta.SetTitle("Traer movimientos Segundo relevamiento.");
						// Captura los textView
						var txtMuestra = v.FindViewById<TextView>(Resource.Id.txtMuestra);
						var txtValidar = v.FindViewById<TextView>(Resource.Id.txtMuestra2);
						// Mensaje a presentar
						txtMuestra.SetText("Maestro: " + cronograma.Muestra, TextView.BufferType.Editable);
						txtValidar.SetText("Está seguro de bajar los movimientos ?", TextView.BufferType.Editable);
						// Botón positivo del Dialógo (Aceptar)
						alerta.SetPositiveButton("OK", (senderAlert, args) =>
						{
							var crono = fgral.GetCronogramaPorMuestra(cronograma.Muestra);
							muestra = cronograma.Muestra;
							if (crono != null)
							{
								if (crono.Estado == fgral.EstadoReleva2() || crono.Estado == fgral.EstadoGS1())
								{
									// The country is read only after the state check passes.
									var pais = fgral.Get_Usuario(Convert.ToInt32(usuario)).Pais;

									ImportService ws = new ImportService();
									progress = new ProgressDialog(context);
									progress.Indeterminate = true;
									progress.SetProgressStyle(ProgressDialogStyle.Spinner);
									progress.SetMessage("Procesando, espere por favor...");
									progress.SetCancelable(false);
									progress.Show();
									// A nullable country that is null is sent as an empty string
									// by Convert.ToString.
									ws.GetMovimientosMobile2RelevamientoAsync(usuario, cronograma.Muestra, Convert.ToString(pais));
									ws.GetMovimientosMobile2RelevamientoCompleted += SERVICE_GetMovimientosMobile2RelevamientoCompleted;

								}
								else
									AvisoInformacion("No se pueden bajar los movimientos, los mismos deben estar en estado del Segundo relevamiento o en estado GS1.");
							}
							else
								AvisoInformacion("No se Encontro el Cronograma.");
						});
						// Botón negativo del Dialógo (Cancelar)
						alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
						{
							return;
						});

						// Instancia el Dialógo
						Dialog dialog = alerta.Create();

						// Aplica y Muestra el Dialógo en la vista
						dialog.Show();
					}
					// No confirmation here: AbrirPopUpControlCierre opens its own OK/Cancel dialog
					// before anything is sent.
					if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemREENVIARINFORMACIONGS1().ToString())
					{
						try
						{
							var crono = fgral.GetCronogramaPorMuestra(cronograma.Muestra);
							// The field must hold this sample because the export handlers read
							// muestra, not the parameter passed to the dialog.
							muestra = cronograma.Muestra;
							if (crono != null)
							{
								AbrirPopUpControlCierre(muestra);
							}
							else
								AvisoInformacion("No se encontro el Cronograma.");
						}
						catch(Exception ex)
						{
							AvisoError(ex.Message.ToString());
						}
						finally
						{
							GC.Collect();
						}
					}
				};
				// Closing the menu does nothing more.
				popup.DismissEvent += (s2, arg2) =>
				{
					return;
				};

				//Mostrar el menú popup
				popup.Show();
			};

			// The icon and every text are reset on each call, so a recycled view never keeps data
			// from the row it showed before.
			imageItem.SetImageResource(Resource.Drawable.menu_desactivo_azul_50);
			// Chain and store shown together, for example "A" and "B" become "A(B)".
			txtDescCadenaLocal.SetText(item.DesCadena + "(" + item.DescLocal + ")", TextView.BufferType.Editable);
			txtMaestro.SetText(item.Muestra, TextView.BufferType.Editable);
			txtFechaReleva.SetText(item.Fecha_Relgs1, TextView.BufferType.Normal);
			// The row's state code is turned into a record with a description, shown uppercased,
			// and a value that picks the color.
			var mobileEstado = fgral.GetEstadoMobile(item.Estado);
			txtEstadoMuestra.SetText(mobileEstado.Descripcion.ToUpper(), TextView.BufferType.Normal);
			// Color by state: started green, generated black, surveying blue, first survey purple,
			// second survey goldenrod; any other value is red.
			txtEstadoMuestra.SetTextColor(mobileEstado.Valor == fgral.EstadoIniciado() ? Color.Green : mobileEstado.Valor == fgral.EstadoGenerado() ? Color.Black : (mobileEstado.Valor == fgral.EstadoRelevando() ? Color.Blue : (mobileEstado.Valor == fgral.EstadoReleva1() ? Color.Purple : (mobileEstado.Valor == fgral.EstadoReleva2() ? Color.Goldenrod : Color.Red))));

			return view;
		}

        /// <summary>
        /// llama a la actividad
        /// </summary>
        private void GetDispositivosRendicionGastos()
        {
            // Opens the expense-report screen that matches this device. Camera and tablet share
            // one activity, TC25 has its own, and all get the same extras. With no device record,
            // or a type that matches none of the three codes, nothing opens. The codes are
            // compared as read; only the device type is uppercased.
            Intent iRendicionGasto;
            var Dispositivo = fgral.Get_Dispositivo();

            if (Dispositivo != null)
            {
                //Camara
                if (Dispositivo.tipo.ToString().ToUpper() == Camara)
                {
                    iRendicionGasto = new Intent(context, typeof(consumo_masivo_2019.Activity_RendicionGastos.RendicionGastos_Activity));
                    iRendicionGasto.PutExtra("iduser", usuario);
                    iRendicionGasto.PutExtra("tipo", tipo);
                    iRendicionGasto.PutExtra("perfil", perfil);
                    // muestra is whatever the last confirmed menu action left, and it is empty if
                    // there was none.
                    iRendicionGasto.PutExtra("muestra", muestra);
                    iRendicionGasto.PutExtra("proveedor", proveedor.ToString());
                    iRendicionGasto.PutExtra("dispositivo", Dispositivo.tipo.ToString().ToUpper());
                    context.StartActivity(iRendicionGasto);
                }
                //TC25
                else if (Dispositivo.tipo.ToString().ToUpper() == Tc25)
                {
                    iRendicionGasto = new Intent(context, typeof(consumo_masivo_2019.Activity_RendicionGastos.RendicionGastos_TC25_Activity));
                    iRendicionGasto.PutExtra("iduser", usuario);
                    iRendicionGasto.PutExtra("tipo", tipo);
                    iRendicionGasto.PutExtra("perfil", perfil);
                    iRendicionGasto.PutExtra("muestra", muestra);
                    iRendicionGasto.PutExtra("proveedor", proveedor.ToString());
                    iRendicionGasto.PutExtra("dispositivo", Dispositivo.tipo.ToString().ToUpper());
                    context.StartActivity(iRendicionGasto);
                }
				//Tablet
				else if (Dispositivo.tipo.ToString().ToUpper() == Tablet)
				{
					iRendicionGasto = new Intent(context, typeof(consumo_masivo_2019.Activity_RendicionGastos.RendicionGastos_Activity));
					iRendicionGasto.PutExtra("iduser", usuario);
					iRendicionGasto.PutExtra("tipo", tipo);
					iRendicionGasto.PutExtra("perfil", perfil);
					iRendicionGasto.PutExtra("muestra", muestra);
					iRendicionGasto.PutExtra("proveedor", proveedor.ToString());
					iRendicionGasto.PutExtra("dispositivo", Dispositivo.tipo.ToString().ToUpper());
					context.StartActivity(iRendicionGasto);

				}
			}
            
            

        }

        #region "Exportación"

        /// <summary>
        /// Ventana pregunta para exportar la información a GS1.
        /// </summary>
        public void AbrirPopUpControlCierre(string muestra)
        {

            // Asks for confirmation. On OK it shows the spinner, reads the store's survey count
            // and validates the sample for the provider profile. If all checks pass it sends the
            // export; if not, it removes the spinner and shows the validation message. The
            // parameter hides the field of the same name, while the export handlers read the
            // field. Both branches of the first-survey check run the same steps.
            EntidadLstValidacion lstValidacion;
            // Declara la vista del formulario
            View v = context.LayoutInflater.Inflate(Resource.Layout.ComplementAlertResponsableMails, null);
            // Prepara el constructor Dialógo de Alerta
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(context);
            // Pasa la vista de del formulario con el Dialógo
            alerta.SetView(v);
            // Pasa un título al Dialógo
            alerta.SetTitle("Control y Cierre");
            // Captura los textView
            var txtMuestra = v.FindViewById<TextView>(Resource.Id.txtMuestra);
            var txtValidar = v.FindViewById<TextView>(Resource.Id.txtValidarMails);
            // Mensaje a presentar
            txtMuestra.SetText("Maestro: " + muestra, TextView.BufferType.Editable);
            txtValidar.SetText("Está seguro de realizar la subida del Maestro a GS1?", TextView.BufferType.Editable);
            // Botón positivo del Dialógo (Aceptar)
            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    progress = new ProgressDialog(context);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

                    //Obtengo la cantidad de encuestas del local.
                    var cronograma = fgral.GetCronogramaPorMuestra(muestra);
                    var local = fgral.GetLocal(Convert.ToInt32(cronograma.IdLocaL));
                    // Kept in the field so GetListaMobileExportacion gets the count of the
                    // sample's store.
                    cantidadEncuestas = local.ENCUESTAS;

                    //Valida que el primer relevamiento se haya cerrado antes de realizar las validaciones para enviar información a GS1.
                    if (cronograma.EstadoPrimerRelevamiento != fgral.EstadoRelevaCerrado())
                    {
                        lstValidacion = fgral.ValidarInformacionSubir(muestra, fgral.PerfilProveedor());
                        // All eleven checks must read exactly "OK". Any other value in one of them
                        // blocks the export, and DevolverMensaje builds the text shown.
                        if (lstValidacion.Categoria == "OK" && lstValidacion.Imagenes == "OK" && lstValidacion.MovimientosCuasifaltantes == "OK" && lstValidacion.MovimientosFaltantes == "OK" && lstValidacion.MovimientosFrentes == "OK" && lstValidacion.MovimientosNoEncontrados == "OK" && lstValidacion.MovimientosNoLeidos == "OK" && lstValidacion.MovimientosPrecios == "OK" && lstValidacion.MovimientosLotes == "OK" && lstValidacion.MovimientosVencimientos == "OK" && lstValidacion.Encuesta == "OK")
                        {
                            consumo_masivo_2019.Entidades.ListaMobileExportacion Lst = fgral.GetListaMobileExportacion(muestra, Convert.ToInt32(usuario), cantidadEncuestas);
                            // The whole export list goes as one indented JSON string in a single
                            // request.
                            var json = Newtonsoft.Json.JsonConvert.SerializeObject(Lst, Newtonsoft.Json.Formatting.Indented);
                            ws_exportacion.PutExportacionMobileAsync(json);
                            // Removing before adding keeps one subscription on the shared service,
                            // however many times an export is confirmed.
                            ws_exportacion.PutExportacionMobileCompleted -= ws_exportacion_PutExportacionMobileCompleted;
                            ws_exportacion.PutExportacionMobileCompleted += ws_exportacion_PutExportacionMobileCompleted;
                        }
                        else
                        {
                            // No remote call was made, so the spinner is removed here before the
                            // message.
                            progress.Dismiss();

                            AvisoInformacion(fgral.DevolverMensaje(lstValidacion));
                        }
                    }
                    else
                    {
                        lstValidacion = fgral.ValidarInformacionSubir(muestra, fgral.PerfilProveedor());
                        if (lstValidacion.Categoria == "OK" && lstValidacion.Imagenes == "OK" && lstValidacion.MovimientosCuasifaltantes == "OK" && lstValidacion.MovimientosFaltantes == "OK" && lstValidacion.MovimientosFrentes == "OK" && lstValidacion.MovimientosNoEncontrados == "OK" && lstValidacion.MovimientosNoLeidos == "OK" && lstValidacion.MovimientosPrecios == "OK" && lstValidacion.MovimientosLotes == "OK" && lstValidacion.MovimientosVencimientos == "OK" && lstValidacion.Encuesta == "OK")
                        {
                            consumo_masivo_2019.Entidades.ListaMobileExportacion Lst = fgral.GetListaMobileExportacion(muestra, Convert.ToInt32(usuario), cantidadEncuestas);
                            var json = Newtonsoft.Json.JsonConvert.SerializeObject(Lst, Newtonsoft.Json.Formatting.Indented);
                            ws_exportacion.PutExportacionMobileAsync(json);
                            ws_exportacion.PutExportacionMobileCompleted -= ws_exportacion_PutExportacionMobileCompleted;
                            ws_exportacion.PutExportacionMobileCompleted += ws_exportacion_PutExportacionMobileCompleted;
                        }
                        else
                        {
                            progress.Dismiss();

                            AvisoInformacion(fgral.DevolverMensaje(lstValidacion));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure before or while starting the call removes the spinner and shows
                    // the message.
                    progress.Dismiss();
                    AvisoError(ex.Message.ToString());
                }
                finally
                {
                    GC.Collect();
                }
            });
            // Botón negativo del Dialógo (Cancelar)
            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                return;
            });
            // Instancia el Dialógo
            Dialog dialog = alerta.Create();
            // Aplica y Muestra el Dialógo en la vista
            dialog.Show();
        }

        /// <summary>
        /// Procesa la respuesta de la exportación, actualiza los estados locales y envía las imágenes.
        /// </summary>
        private void ws_exportacion_PutExportacionMobileCompleted(object sender, PutExportacionMobileCompletedEventArgs e)
        {
            // Handles the data export reply. On "OK" it updates the local states from the survey
            // functions of the profile, then uploads the sample's images; any other reply is shown
            // as an error and changes nothing. Reading e.Result throws for a failed call, and the
            // catch shows that error.
            EntidadCronograma crono;
            try
            {
                //Valida primero que estén guardados los datos cabezal.
                Ws_Respuesta = e.Result;
                if (Ws_Respuesta == "OK")
                {
                    // One random session id and the user id are shared by every image request of
                    // this export.
                    var idSession = (fgral.NumAleatorio()).ToString();
                    var idUsuario = (fgral.Get_Usuario(Convert.ToInt32(usuario))).idUser.ToString().Trim();

                    // Profile with the first survey only (the second's description is null): the
                    // schedule moves to GS1, close-and-control is finished, and the first survey
                    // is closed.
                    if (fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva1()).Descripcion == fgral.MenuReleva1() && fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva2()).Descripcion == null)
                    {
                        fgral.SetEstadoCronograma(fgral.EstadoGS1(), muestra);
                        fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                        fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.PrimerRelevamiento());
                    }

                    // Profile with both surveys. If the first survey is finished or closed and the
                    // second has just started, the schedule returns to the first-survey state and
                    // the first survey is closed. In every other case the schedule moves to GS1
                    // and the second survey is closed. A profile without the first survey gets no
                    // state change.
                    if (fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva1()).Descripcion == fgral.MenuReleva1() && fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva2()).Descripcion == fgral.MenuReleva2())
                    {
                        crono = fgral.GetCronogramaPorMuestra(muestra);
                        if (crono.EstadoPrimerRelevamiento == fgral.EstadoRelevaFinalizado() || crono.EstadoPrimerRelevamiento == fgral.EstadoRelevaCerrado())
                        {
                            if (crono.EstadoSegundoRelevamiento == fgral.EstadoRelevaIniciado())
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
                        else
                        {
                            fgral.SetEstadoCronograma(fgral.EstadoGS1(), muestra);
                            fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                            fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.SegundoRelevamiento());
                        }
                    }

                    // Images are read after the states change; their count decides whether the
                    // export ends here or after the uploads.
                    IList<EntidadImagenes> Imagenes = fgral.GetImagenes(muestra);
                    totalImagenes = Imagenes.Count;
                    imagenesEnviadas = 0;
                    errorImagenes = string.Empty;
                    if (totalImagenes > 0)
                    {
                        // Attached once per OK export and removed by the handler when the last
                        // reply arrives.
                        ws_exportacion.PutExportacionImagenesMobileCompleted += ws_exportacion_PutExportacionMobileImageCompleted;

                        foreach (EntidadImagenes img in Imagenes)
                        {
                            var vImagen = new consumo_masivo_2019.Entidades.ViewImagenes
                            {
                                Campaña = img.Campaña.ToString(),
                                Muestra = img.Muestra.ToString(),
                                Observacion = img.Observacion ?? string.Empty,
                                Tipo = img.Tipo,
                                NombreFile = img.NombreFile,
                                Gtin = img.Gtin ?? string.Empty,
                                Proveedor = img.Proveedor ?? string.Empty,
                                Archivo = img.Archivo
                            };

                            var listaImagen = new consumo_masivo_2019.Entidades.ListaMobileImagenes
                            {
                                Mobile_Imagen = vImagen,
                                cantidadImagenes = totalImagenes.ToString(),
                                idSession = idSession,
                                idUsuario = idUsuario
                            };

                            //convert model to JSON
                            var json = Newtonsoft.Json.JsonConvert.SerializeObject(listaImagen, Newtonsoft.Json.Formatting.Indented);

                            // The image entity is passed as the user state of the call.
                            ws_exportacion.PutExportacionImagenesMobileAsync(json, img);
                        }
                    }
                    else
                    {
                        // With no images the export is complete, so the closing message appears at
                        // once.
                        progress.Dismiss();
                        AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la información a GS1.");
                    }
                    
                }else
                {
                    // A reply other than "OK" is shown in a plain error dialog that stays on this
                    // screen.
                    progress.Dismiss();
                    Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(context);
                    dialog.SetTitle("Error");
                    dialog.SetMessage(Ws_Respuesta);
                    dialog.SetNegativeButton("Cerrar", (senderAlert2, args2) =>
                    {
                        return;
                    });

                    Dialog preguntaMensaje = dialog.Create();
                    preguntaMensaje.Show();
                }
            }
            catch(Exception ex)
            {
                progress.Dismiss();
                Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(context);
                dialog.SetTitle("Error");
                dialog.SetMessage(ex.Message);
                dialog.SetNegativeButton("Cerrar", (senderAlert3, args3) =>
                {
                    return;
                });

                Dialog preguntaMensaje = dialog.Create();
                preguntaMensaje.Show();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// se pasa la información a GS1
        /// </summary>
        private void ws_exportacion_PutExportacionMobileImageCompleted(object sender, PutExportacionImagenesMobileCompletedEventArgs e)
        {
            // Every completion counts, whatever its result; the error of a failed call, or a reply
            // other than OK, is kept. The final message, or that error, appears once the number of
            // replies reaches the number sent.
            imagenesEnviadas++;
            // The error is checked first because reading Result on a failed call throws. Only the
            // last problem is kept: with 3 images where the second fails and the third succeeds,
            // the third reply brings the count to 3, errorImagenes still holds the second error,
            // and the error dialog appears.
            if (e.Error != null) errorImagenes = e.Error.Message; else if (e.Result != "OK") errorImagenes = e.Result;
            // Compared with >= so the end is still detected if more replies than images arrive.
            if(imagenesEnviadas >= totalImagenes)
            {
                progress.Dismiss();
                if (errorImagenes != string.Empty) AvisoError("No se pudieron enviar todas las imágenes a GS1: " + errorImagenes);
                else AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la información a GS1.");

                //Desregistra función
                ws_exportacion.PutExportacionImagenesMobileCompleted -= ws_exportacion_PutExportacionMobileImageCompleted;
            }
        }

        /// <summary>
        /// Método para presentar popup de información con acción de volver al cronograma.
        /// </summary>
        /// <param name="mensaje">Mensaje a presentar</param>
        public void AvisoFinalizacionExportacion(string mensaje)
        {
            // Closing the dialog starts a fresh schedule activity with the user's extras.
            // FinishAffinity then closes this activity and those below it in its task, so the list
            // reloads with the new states.
            Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(context);
            dialog.SetTitle("Información");
            dialog.SetMessage(mensaje);
            dialog.SetNegativeButton("Cerrar", (senderAlert1, args1) =>
            {
                var iCronograma = new Intent(context, typeof(consumomasivo_masivo_2019.Activity_Cronograma.CronogramaActivity));
                iCronograma.PutExtra("iduser", usuario);
                iCronograma.PutExtra("tipo", tipo);
                iCronograma.PutExtra("perfil", perfil);
                iCronograma.PutExtra("muestra", muestra);
                // Empty unless the owner of the adapter has set the public field.
                iCronograma.PutExtra("dispositivo", dispositivo);
                context.StartActivity(iCronograma);
                context.FinishAffinity();
            });

            Dialog preguntaMensaje = dialog.Create();
            preguntaMensaje.Show();
        }

        /// <summary>
        /// Método para presentar popup de error.
        /// </summary>
        /// <param name="error">Mensaje de error</param>
        public void AvisoError(string error)
        {
            // error.ToString() throws NullReferenceException on a null message.
            Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(context);
            dialog.SetTitle("Error");
            dialog.SetMessage(error.ToString());
            dialog.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });

            Dialog preguntaMensaje = dialog.Create();
            preguntaMensaje.Show();
        }

        #endregion

        public override int Count
		{
			// LINQ Count() on a list returns the same value as items.Count.
			get { return items.Count(); }
		}

        /// <summary>
        /// metodo que no hace nada
        /// </summary>
        public void Aviso()
        {
        }

		/// <summary>
		/// Método para presentar popup de información.
		/// </summary>
		/// <param name="mensaje">Mensaje a presentar</param>
		public void AvisoInformacion(string mensaje)
		{
			// Plain message dialog. It stays on the current screen and only closes when the user
			// taps the button.
			Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(context);
			dialog.SetTitle("Información");
			dialog.SetMessage(mensaje);
			dialog.SetNegativeButton("Cerrar", (senderAlert, args) =>
			{
				return;
			});

			Dialog preguntaMensaje = dialog.Create();
			preguntaMensaje.Show();
		}

		/// <summary>
		/// Cuando vuelven los movimientos del segundo relevamiento se graban de manera local
		/// </summary>
		private void SERVICE_GetMovimientosMobile2RelevamientoCompleted(object sender, GetMovimientosMobile2RelevamientoCompletedEventArgs e)
		{
			// Handles the second-survey movements. The connection opens before the try and closes
			// in finally. With a null result only the spinner is removed. "OK" clears the user's
			// movements of the sample, loads the reply as second-survey movements and marks the
			// second survey started. "CLOSE" only clears them. Any other reply is shown, and the
			// states are still set, with the second survey marked finished.
			SQLite.SQLiteConnection con = contexto.CreateSyncDB();
			try
			{
				if(e.Result != null)
				{
					// Read before the branches because both the OK and the other-reply branch
					// update this row.
					var crono = fgral.GetCronogramaPorMuestra(muestra);

					if(e.Result.Resultado == "OK")
					{
						// The old movements are cleared first; if the delete doesn't return "OK",
						// nothing is loaded and its text is shown.
						string resEliminarReg = fgral.EliminarRegistrosMovimientos(usuario, muestra);
						if(resEliminarReg == "OK")
						{
							var mob_movimiento = e.Result.Mobile_Movimientos.ToList();
							var res = fgral.CargarMovimientosRALLEVAN(mob_movimiento, fgral.SegundoRelevamiento());
							if(res == "OK")
							{
								//Actualizo el estado correspondiente en la tabla cronogramas, con respecto a los estados de los relevamientos.
								crono.EstadoSegundoRelevamiento = fgral.EstadoRelevaIniciado();
								crono.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado();
								crono.EstadoAsignacionMotivosAutomaticos = fgral.EstadoAsignacionMotivosIniciado();
								crono.Estado = fgral.EstadoReleva2();
								// SQLite-net updates the row by its primary key with all the state
								// fields set above.
								con.Update(crono);
								AvisoInformacion("Se han importado todos los movimientos correctamente.");
							}
							else
								AvisoInformacion(res);
						}
						else
							AvisoInformacion(resEliminarReg);
					}
					else if(e.Result.Resultado == "CLOSE")
					{
						string resEliminarReg = fgral.EliminarRegistrosMovimientos(usuario, muestra);
						if(resEliminarReg == "OK")
							AvisoInformacion("No hay movimientos para bajar.");
						else
							AvisoInformacion(resEliminarReg);
					}
					else
					{
						AvisoInformacion(e.Result.Resultado);
						//Actualizo el estado correspondiente en la tabla cronogramas, con respecto a los estados de los relevamientos.
						crono.EstadoSegundoRelevamiento = fgral.EstadoRelevaFinalizado();
						crono.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado();
						crono.EstadoAsignacionMotivosAutomaticos = fgral.EstadoAsignacionMotivosIniciado();
						crono.Estado = fgral.EstadoReleva2();
						con.Update(crono);
					}
				}
			}
			catch(Exception ex)
			{
				progress.Dismiss();
				AvisoInformacion(ex.Message.ToString());
			}
			finally
			{
				progress.Dismiss();
				con.Close();
			}
		}

		/// <summary>
		/// Cuando vuelven los movimientos del primer relevamiento se graban de manera local
		/// </summary>
		private void SERVICE_GetImportacionMobileMovimientosCompleted(object sender, GetImportacionMobileMovimientosCompletedEventArgs e)
		{
			// Handles the first-survey movements. Only an "OK" reply opens a connection, clears
			// the user's movements of the sample, loads the reply as first-survey movements and
			// links the related movements. On success it marks the first survey started, the
			// second finished, and the schedule in the first-survey state.
			try
			{
				if(e.Result != null)
				{
					if(e.Result.Resultado == "OK")
					{
						using(SQLite.SQLiteConnection con = contexto.CreateSyncDB())
						{
							var resEliminarReg = fgral.EliminarRegistrosMovimientos(usuario, muestra);
							if(resEliminarReg == "OK")
							{
								var mob_movimiento = e.Result.Mobile_Movimientos.ToList();
								var resCargarMovimientos = fgral.CargarMovimientosRALLEVAN(mob_movimiento, fgral.PrimerRelevamiento());
								// Runs after the load, before its result is checked, so the
								// linking happens even when the load reports a problem.
								fgral.RelacionarMovimientos_Cuas_Frente_Prec();
								if(resCargarMovimientos == "OK")
								{
									var crono = fgral.GetCronogramaPorMuestra(muestra);
									//Actualizo el estado correspondiente en la tabla cronogramas, con respecto a los estados de los relevamientos.
									crono.EstadoPrimerRelevamiento = fgral.EstadoRelevaIniciado();
									crono.EstadoSegundoRelevamiento = fgral.EstadoRelevaFinalizado();
									crono.Estado = fgral.EstadoReleva1();
									con.Update(crono);
									AvisoInformacion("Se han importado todos los movimientos correctamente.");
								}
								else
									AvisoInformacion(resCargarMovimientos);
							}
							else
								AvisoInformacion(resEliminarReg);
						}
					}
					else
						AvisoInformacion(e.Result.Resultado);
				}
			}
			catch(Exception ex)
			{
				progress.Dismiss();
				AvisoInformacion(ex.Message.ToString());
			}
			finally
			{
				progress.Dismiss();
			}
		}

		/// <summary>
		/// Cuando vuelve la información a descargar se comienza a actualizar de manera local
		/// </summary>
		private async void SERVICE_GetImportacionMobileCategoriasCompleted(object sender, GetImportacionMobileCategoriasCompletedEventArgs e)
		{
			// Handles the categories reply. It is an async void handler, so the awaits return
			// control to the event, while the finally, and so the spinner removal, runs only after
			// the awaited delete and load finish. The delete uses the campania, cadena and local
			// fields set when the request was sent.
			try
			{

				if(e.Result != null)
				{
					if(e.Result.Resultado == "OK")
					{
						using(SQLite.SQLiteConnection con = contexto.CreateSyncDB())
						{
							var resEliminarReg = await fgral.EliminarClaseCategoria(campania, cadena, local);
							if(resEliminarReg == "OK")
							{
								var mob_relevamientoCat2 = e.Result.Mobile_Categorias.ToList();
								var resCargarCategorias = await fgral.CargarFrenteCategoriaRALLEVANAsync(mob_relevamientoCat2);
								if(resCargarCategorias == "OK")
								{
									var crono = fgral.GetCronogramaPorMuestra(muestra);
									//Actualizo el estado correspondiente en la tabla cronogramas, con respecto a los estados de los relevamientos.
									crono.EstadoRelevaCategoria = fgral.EstadoRelevaxCategoriaIniciado();
									con.Update(crono);
									AvisoInformacion("Se han importado todas las categorías correctamente.");
								}
								else
									AvisoInformacion(resCargarCategorias);
							}
							else
								AvisoInformacion(resEliminarReg);
						}
					}
					else
						AvisoInformacion(e.Result.Resultado);
				}
			}
			catch(Exception ex)
			{
				progress.Dismiss();
				AvisoInformacion(ex.Message.ToString());
			}
			finally
			{
				progress.Dismiss();
			}
		}

		/// <summary>
		/// Cuando vuelve la información a descargar se comienza a actualizar de manera local
		/// </summary>
		private async void SERVICE_GetImportacionMobileBitacoraCompleted(object sender, GetImportacionMobileBitacoraCompletedEventArgs e)
		{
			// Handles the bitácora/survey reply. It is async void like the category handler, so
			// the spinner stays until the awaited steps end. bitacoraEncuesta picks the branch.
			// Both branches clear the sample's imported data, load header and detail, and require
			// both results to be "OK" before setting the bitácora or survey state.
			try
			{
				if(e.Result != null)
				{
					if(e.Result.Resultado == "OK")
					{
						using(SQLite.SQLiteConnection con = contexto.CreateSyncDB())
						{

							//Bitacora
							if(bitacoraEncuesta == fgral.ItemBitacora())
							{
								var resEliminarReg = await fgral.EliminarClaseImportacion(muestra);
								if(resEliminarReg == "OK")
								{
									var mob_EncuestaCabecera = e.Result.Mobile_Cabecera.ToList();
									var mob_EncuestaDetalle = e.Result.Mobile_Detalle.ToList();

									var resCargarEncuestaCabecera = await fgral.CargarEncuestaCabeceraRALLEVANAsync(mob_EncuestaCabecera);
									// The detail is loaded even if the header load failed; both
									// results are checked together afterwards.
									var resCargarEncuestaDetalle = await fgral.CargarEncuestaDetalleRALLEVANAsync(mob_EncuestaDetalle);
									if(resCargarEncuestaCabecera == "OK" && resCargarEncuestaDetalle == "OK")
									{
										var crono = fgral.GetCronogramaPorMuestra(muestra);
										//Actualizo el estado correspondiente en la tabla cronogramas, con respecto a los estados de los relevamientos.
										crono.EstadoBitacora = fgral.EstadoBitacoraIniciado();
										con.Update(crono);
										AvisoInformacion("Se han importado todas las Bitácoras correctamente.");
									}
									else
										AvisoInformacion("No se pudieron bajar correctamente las Bitácoras.");
								}
								else
									AvisoInformacion(resEliminarReg);
							}
							//Encuesta
							else if(bitacoraEncuesta == fgral.ItemEncuesta())
							{
								var resEliminarReg = await fgral.EliminarClaseImportacion(muestra);
								if(resEliminarReg == "OK")
								{
									var mob_EncuestaCabecera = e.Result.Mobile_Cabecera.ToList();
									var mob_EncuestaDetalle = e.Result.Mobile_Detalle.ToList();
									var resCargarEncuestaCabecera = await fgral.CargarEncuestaCabeceraRALLEVANAsync(mob_EncuestaCabecera);
									var resCargarEncuestaDetalle = await fgral.CargarEncuestaDetalleRALLEVANAsync(mob_EncuestaDetalle);
									if(resCargarEncuestaCabecera == "OK" && resCargarEncuestaDetalle == "OK")
									{
										var crono = fgral.GetCronogramaPorMuestra(muestra);
										//Actualizo el estado correspondiente en la tabla cronogramas, con respecto a los estados de los relevamientos.
										crono.EstadoEncuesta = fgral.EstadoEncuestaIniciado();
										con.Update(crono);
										AvisoInformacion("Se han importado todas las Encuestas correctamente.");
									}
									else
										AvisoInformacion("No se pudieron bajar correctamente las Encuestas.");
								}
								else
									AvisoInformacion(resEliminarReg);
							}
							else
							{
								// Reached when bitacoraEncuesta matches neither code; nothing is
								// deleted or loaded.
								AvisoInformacion("La variable local BitacoraEncuesta no tiene valor asignado. Avise a Sistemas. ");
							}
						}
					}
					else
						AvisoInformacion(e.Result.Resultado);
				}
			}
			catch(Exception ex)
			{
				progress.Dismiss();
				AvisoInformacion(ex.Message.ToString());
			}
			finally
			{
				progress.Dismiss();
			}
		}
	}
}
