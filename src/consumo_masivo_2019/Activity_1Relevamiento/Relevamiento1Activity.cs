/*
 * Drives a portrait screen that walks the EntidadMovimientos rows of one muestra, showing one row
 * at a time by its Orden. It records what the user reports for the shown product through the
 * shared FuncionesGrales instance. Button handlers, popup menu items and scanner results all
 * follow the same pattern: store a status through fGrales, fetch a row again under the current
 * sector, codempre and contador values, and hand it to SetearValores. SetearValores is the only
 * place that fills the row fields, and a null row makes it disable the controls and try to finish
 * the master. Popups rebind shared EditText fields, so each OK handler reads the dialog that was
 * built last.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.App;
using Android.Widget;
using Android.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using consumo_masivo_2019.Funciones_Genericas;
using consumomasivo_masivo_2019.Entidades;
using Android.Net;
using Xamarin.Essentials;
using Android;
using AndroidX.Core.App;
using ZXing;
using static Android.Views.View;
using consumo_masivo_2019.Activity_MenuPpalRALLEVAN;
using consumo_masivo_2019.Activity_CapturaFoto;
using consumo_masivo_2019.Activity_Scanner;

namespace consumo_masivo_2019.Activity_1Relevamiento
{
    /// <summary>
    /// All survey state lives in instance fields and nothing is written to the Bundle, so a
    /// recreated activity runs OnCreate again and starts over with the order "1" lookup and empty
    /// filters.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Relevamiento1Activity : Activity, ActivityCompat.IOnRequestPermissionsResultCallback
    {
        /// <summary>
        /// OnDateSet writes into whichever expiry field was bound last.
        /// </summary>
        EditText cantidadVencimiento;
        /// <summary>
        /// Last entry picked in the supplier spinner, read as text by that dialog's OK handler; it
        /// stays null until the spinner raises ItemSelected.
        /// </summary>
        public object objProveedor;
        /// <summary>
        /// Active sector filter, stored upper-cased from the clicked radio button; empty means no
        /// sector filter. Every ascending and descending lookup receives it.
        /// </summary>
        public string sector = string.Empty;
        /// <summary>
        /// Active supplier filter, the trimmed text before the first '-' of the chosen supplier
        /// entry; empty means none. Confirming a sector clears it and confirming a supplier clears
        /// sector, so those two dialogs never leave both set.
        /// </summary>
        public string codempre = string.Empty;
        /// <summary>
        /// Photo class for sacarFoto: the photo menu item sets it to TipoGtin and the illegible
        /// item sets it to TipoiLegible. The combined popup's illegible branch calls sacarFoto with
        /// whatever value was stored last.
        /// </summary>
        public string producto = string.Empty;

        /// <summary>
        /// Every lookup, status constant, write and message source goes through this one helper;
        /// its status strings are compared with == against the row fields.
        /// </summary>
        FuncionesGrales fGrales = new FuncionesGrales();
        /// <summary>
        /// Filled from the launching Intent's extras in OnCreate; tipo, iduser, perfil and muestra
        /// are passed back unchanged whenever the screen returns to MenuPpalRalleVanActivity.
        /// </summary>
        string tipo, iduser, perfil, muestra, dispositivo;
        /// <summary>
        /// Filled from the first row's CambioCodigo in OnCreate.
        /// </summary>
        string nuevocodigo = string.Empty;
        /// <summary>
        /// Status strings read once from fGrales in OnCreate, right after the layout is set.
        /// </summary>
        string noEncontrado= string.Empty, leido= string.Empty, faltante= string.Empty , cuasifaltante = string.Empty;

        /// <summary>
        /// Passed to every ascending lookup. It starts at 0 and changes only when a sector or
        /// supplier filter is removed, where it takes the count GetTotalesMovimientoxEstado returns
        /// for the NoLeido state under the remaining filters.
        /// </summary>
        int contador;
        /// <summary>
        /// Reply of the last Aceptar call: "OK" means the write succeeded, any other text is shown
        /// to the user as is.
        /// </summary>
        string Resultado;
        TextView txtCadena, txtproducto, txtDescripcion;
        ImageButton btnHaciaAtras;
        EditText txtLeido;
        ImageButton btnHaciaAdelante;
        TextView txtContadorHasta;
        ImageButton btnNoEncontrado, btnFaltante, btnCambioCodigo, btnGoogle;
        /// <summary>
        /// Holds the shown row's Orden as text. Navigation and the scan path parse it with
        /// Convert.ToInt32 and the refetches pass it through, so it must stay numeric text.
        /// </summary>
        TextView txtOrden;
        /// <summary>
        /// Rebound by every popup to its own disabled code field; the Aceptar calls read it from
        /// the popup built last.
        /// </summary>
        EditText gtinActual;
        TextView motivoAnterior;
        EditText gtinNuevo;
        /// <summary>
        /// Row last loaded by an action or a filter change. The arrow buttons show rows through a
        /// local variable and leave this field as it was.
        /// </summary>
        EntidadMovimientos eMovimiento, eMovimientoActual;
        TextView titulo;
        /// <summary>
        /// cantidad is shared by the faltante, price and frente popups, each rebinding it to the
        /// field of the dialog it builds.
        /// </summary>
        EditText cantidadCuasifaltante, cantidadPrecio, cantidadFrente, cantidadLote , cantidad;
        /// <summary>
        /// Spinner entry picked in the faltante dialog and passed to AceptarFaltante; it stays null
        /// until a selection is reported.
        /// </summary>
        object motivo;
        /// <summary>
        /// Code being acted on. Button handlers set it from txtproducto and OnActivityResult sets
        /// it from the normalized scan; the popups opened afterwards read it.
        /// </summary>
        string gtin;
        Space spCuasifaltante, spPrecio, spFrente, spLote , spVencimiento, spbutton,spbtnnoencontrado,spbtnfaltante,spbtncambiocodigo;
        ImageButton btnOk;
        TextView txtCambioCodigo;
        ImageButton btnCancelar;
        ImageButton btnSectores;
        /// <summary>
        /// Bound by ProcesarFaltante to the small confirm button and the typed reason field of the
        /// faltante dialog.
        /// </summary>
        ImageButton botonOk;
        EditText InputMotivo;
        bool flagCamara = true;
        /// <summary>
        /// Schedule row of the muestra, used for the header text, the campaign photo extra and the
        /// previous reason lookup.
        /// </summary>
        EntidadCronograma ecronograma;
        ImageButton btnScanner;
        LinearLayout layoutCamara;

        /// <summary>
        /// Reads the launch extras, styles the action bar, binds the views, loads the first row and
        /// wires every handler in that order. An exception at any step jumps to the error dialog,
        /// and the handlers after that step are then never attached.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                tipo = Intent.GetStringExtra("tipo");
                iduser = Intent.GetStringExtra("iduser");
                perfil = Intent.GetStringExtra("perfil");   
                muestra = Intent.GetStringExtra("muestra");
                dispositivo = Intent.GetStringExtra("dispositivo");

                // Keeps the display awake for as long as this window is shown.
                Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.relevamiento1activity);
                // The cached status strings are read before any row is displayed.
                leido = fGrales.Leido();
                cuasifaltante = fGrales.Cuasifaltante();
                noEncontrado = fGrales.NoEncuentro();
                faltante = fGrales.Faltante();
                txtOrden = FindViewById<TextView>(Resource.Id.textViewOrden);
                txtCadena = FindViewById<TextView>(Resource.Id.txtCadena);
                txtproducto = FindViewById<TextView>(Resource.Id.txtProducto);
                txtDescripcion = FindViewById<TextView>(Resource.Id.txtDescripcion);
                btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.btnHaciaAtras);
                txtLeido = FindViewById<EditText>(Resource.Id.txtleido);
                btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.btnHaciaAdelante);
                txtContadorHasta = FindViewById<TextView>(Resource.Id.txtContadorHasta);
                btnNoEncontrado = FindViewById<ImageButton>(Resource.Id.btnNoEncontrado);
                btnFaltante = FindViewById<ImageButton>(Resource.Id.btnFaltante);
                btnCambioCodigo = FindViewById<ImageButton>(Resource.Id.btnCambioCodigo);
                btnGoogle = FindViewById<ImageButton>(Resource.Id.btngoogle);
                btnOk = FindViewById<ImageButton>(Resource.Id.btnOk);
                btnCancelar = FindViewById<ImageButton>(Resource.Id.btncancelar);
                txtCambioCodigo = FindViewById<TextView>(Resource.Id.txtCambioCodigo);
                spbtnnoencontrado = FindViewById<Space>(Resource.Id.spbtnnoencontrado);
                spbtnfaltante = FindViewById<Space>(Resource.Id.spllbtnfaltante);
                spbtncambiocodigo = FindViewById<Space>(Resource.Id.spllbttnCambioCodigo);
                btnSectores = FindViewById<ImageButton>(Resource.Id.btnSectores);
                btnScanner = FindViewById<ImageButton>(Resource.Id.btnScanner);
                layoutCamara = FindViewById<LinearLayout>(Resource.Id.layoutCamara);

                // First row: order "1", contador still 0, and empty sector and supplier arguments.
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty,string.Empty,string.Empty);
                ecronograma = fGrales.GetCronogramaPorMuestra(muestra);

                // Shows or hides the action buttons and their spacers by schedule and profile.
                // eMovimiento?.Releva yields null when no row was found, which is why this can run
                // before the null check below.
                fGrales.PermisologiaBotones(ecronograma,  perfil, btnCambioCodigo ,spbtncambiocodigo,  btnFaltante, spbtnfaltante, btnNoEncontrado, spbtnnoencontrado, null, eMovimiento?.Releva);

                // The code-change confirm row starts hidden; btnCambioCodigo shows it, and Cancel
                // or SetearValores hide it again.
                btnOk.Visibility = ViewStates.Gone;
                btnCancelar.Visibility = ViewStates.Gone;
                txtCambioCodigo.Visibility = ViewStates.Gone;

                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                   
                    // Header is the chain name followed by the store name in parentheses with an
                    // ellipsis, e.g. DesCadena "A" and DescLocal "B" give "A(B...)".
                    txtCadena.SetText(ecronograma.DesCadena + "(" + ecronograma.DescLocal + "...)", TextView.BufferType.Editable);
                    nuevocodigo =eMovimiento.CambioCodigo;
                }
                else
                {
                    // With no row the controls are disabled and the user is told to finish.
                    // Finalizar_Click is not called here, unlike SetearValores(null).
                    DeshabilitarBotonesRelevamiento();
                    AvisoNoHayMovimientos(muestra);
                }



                btnHaciaAdelante.Click+=(BtnHaciaAdelante_Click);
                btnHaciaAtras.Click+=( BtnHaciaAtras_Click);
                
                // Confirms the code in txtCambioCodigo, typed or scanned, against the shown code.
                // On "OK" the row at the current order text is fetched again so the new code
                // appears; any other reply is only shown as a toast.
                btnOk.Click += delegate (object d, EventArgs e)
                {
                    string cambioCodigo = (txtCambioCodigo.Text);
                    string codigoActual = (txtproducto.Text);
                    Resultado = fGrales.AceptarCambioCodigo(cambioCodigo, codigoActual,muestra, fGrales.PrimerRelevamiento());
                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast.MakeText(this, Resultado, ToastLength.Short).Show();
                    }
                };

                // Cancel abandons the code change: it clears the typed text and hides the field
                // and both buttons, with no write.
                btnCancelar.Click += delegate (object d, EventArgs e)
                {
                    txtCambioCodigo.Text = string.Empty;
                    txtCambioCodigo.Visibility = ViewStates.Gone;
                    btnOk.Visibility = ViewStates.Gone;
                    btnCancelar.Visibility = ViewStates.Gone;
                   
                    
                };

                // Starts a code change for the shown code. If any of the five status fields of the
                // row equals its fGrales constant, the combined popup opens first with
                // Cambiocodigo as its follow-up, and a successful save there shows the change row
                // without launching the scanner.
                btnCambioCodigo.Click += delegate (object d, EventArgs e)
                {
                    gtin = txtproducto.Text;
                    EntidadMovimientos mov = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                    if (mov != null)
                    {
                        // The same five-status check is used by the illegible menu item and by the
                        // scan path; a row matching any one of them goes to the combined popup.
                        if (mov.EstadoPrecio == fGrales.Precio() || mov.EstadoCuasifaltante == fGrales.Cuasifaltante() || mov.EstadoFrenteProducto == fGrales.FrenteProducto() || mov.EstadoLote == fGrales.Lote() || mov.EstadoVencimiento == fGrales.Vencimiento())
                        {
                            AbrirPopUpCuasifaltantePrecioFrente(mov, fGrales.Cambiocodigo());
                        }
                        else
                        {
                            txtCambioCodigo.Visibility = ViewStates.Visible;
                            btnOk.Visibility = ViewStates.Visible;
                            btnCancelar.Visibility = ViewStates.Visible;
                            // The scanner opens only with the row shown, so its result fills the
                            // new-code field.
                            Intent intent = new Intent(this, typeof(Scanner_Activity));
                            StartActivityForResult(intent, 100);
                        }



                    }
                    else
                    {
                        Toast t = Toast.MakeText(this, "No se pudo obtener el movimiento.", ToastLength.Short);
                        t.SetGravity(GravityFlags.Center, 0, 0);
                        t.Show();
                    }

                };

                // Not found: a row in price status first opens the price popup, whose OK stores
                // the price and then the not-found state. Any other row is marked not found at
                // once and the row at the current order is loaded again.
                btnNoEncontrado.Click += delegate (object d, EventArgs e)
                {
                    try
                    {
                        gtin = txtproducto.Text;

                        // The lookup by code is needed only for its status fields; a null result
                        // shows a toast and stores nothing.
                        EntidadMovimientos mov = fGrales.GetMovimientoxMuestraGtin(muestra, gtin); if (mov != null)
                        {
                            if (mov.EstadoPrecio == fGrales.Precio())
                            {
                                AbrirPopUpPrecioNoEncontrado();
                            }
                            else
                            {
                                fGrales.AceptaNoEncuentro(gtin, muestra, fGrales.PrimerRelevamiento());
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                SetearValores(eMovimiento);
                            }

                        }
                        else
                        {
                            Toast t = Toast.MakeText(this, "No se pudo obtener el movimiento.", ToastLength.Short);
                            t.SetGravity(GravityFlags.Center, 0, 0);
                            t.Show();
                        }
                    }
                    catch (System.Exception ex)
                    {

                        AvisoError(ex.Message.ToString());
                    }
                };

                // Faltante: a row in price status first asks for the price, and a saved price then
                // opens the faltante dialog. Otherwise the faltante dialog opens directly.
                btnFaltante.Click += delegate (object d, EventArgs e)
                {
                    try
                    {
                        gtin = txtproducto.Text;

                        EntidadMovimientos mov = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

                        if (mov != null)
                        {
                            if (mov.EstadoPrecio == fGrales.Precio())
                            {
                                AbrirPopUpPrecioFaltante();
                            }
                            else
                            {
                                ProcesarFaltante();
                                // ProcesarFaltante only shows its dialog and returns, so this
                                // refetch runs before the user answers; the dialog's own OK
                                // fetches again after saving.
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                SetearValores(eMovimiento);
                            }
                        }
                        else
                        {
                            Toast.MakeText(this, "No se pudo obtener el movimiento", ToastLength.Short).Show();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        AvisoError(ex.Message.ToString());
                    }
                };


                // Builds the options popup on each press. Each menu branch compares the trimmed,
                // upper-cased item title with one fGrales item name in its own if, so a single
                // click can match only branches whose names are equal.
                btnSectores.Click+= (object s, EventArgs arg) =>
                 {
                     // The NoLeido value is captured when the menu opens and used by the sector
                     // list below.
                     string noleido = fGrales.NoLeido();
                     PopupMenu menu = new PopupMenu(this, btnSectores);
                     menu.Inflate(Resource.Menu.menuPopUpMultiLectura);
                     menu.MenuItemClick += (object s1, PopupMenu.MenuItemClickEventArgs arg1) =>
                     {

                         // Photo item: producto becomes TipoGtin, so sacarFoto sends that class
                         // for the shown code.
                         if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemSacarFoto().ToString())
                         {
                             producto = fGrales.TipoGtin();
                             sacarFoto(producto);
                         }

                         if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFiltroSector().ToString())

                         {
                             try
                             {
                                 // Distinct non-null sectors of rows still in the NoLeido state,
                                 // in first-seen order, e.g. rows with sectors A, A, B and null
                                 // give [A, B]. An empty list only shows a toast.
                                 var lstSectores = fGrales.GetMovimientoxMuestra(muestra).Where(z => z.Sector != null && z.EstadoLectura == noleido).Select(x => x.Sector).Distinct().ToList();

                                 if (lstSectores.Count > 0)
                                 {
                                     AbrirPopUpSectores(lstSectores);
                                 }
                                 else
                                 {
                                     Toast t = Toast.MakeText(this, "No hay sectores cargados.", ToastLength.Short);
                                     t.SetGravity(GravityFlags.Center, 0, 0);
                                     t.Show();
                                 }
                             }
                             catch(System.Exception ex)
                             {
                                 AvisoError(ex.Message.ToString());
                             }
                             
                         }

                         if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemQuitarFiltroSector().ToString())
                         {
                             try
                             {
                                 // Removing the sector filter keeps any supplier filter. contador
                                 // is recomputed for the remaining filters before the lookup
                                 // restarts at order "1".
                                 sector = string.Empty;
                                 contador = fGrales.GetTotalesMovimientoxEstado(muestra, fGrales.NoLeido(), string.Empty, sector, codempre);
                                 eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                                 if (eMovimiento != null)
                                 {
                                     SetearValores(eMovimiento);
                                 }
                                 else
                                 {
                                     Toast t = Toast.MakeText(this, "No hay movimientos registrados, Error de lectura.", ToastLength.Short);
                                     t.SetGravity(GravityFlags.Center, 0, 0);
                                     t.Show();
                                 }
                             }
                             catch (System.Exception ex)
                             {
                                 AvisoError(ex.Message.ToString());
                             }
                             finally
                             {
                                 // Each handler in this class forces a garbage collection in its
                                 // finally block, whether or not it failed.
                                 GC.Collect();
                             }

                             
                         }

                        

                       if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFinalizarMaestro().ToString())
                         {
                             try
                             {
                                 // The finish menu item runs the same path as running out of rows;
                                 // sender and args are not read by Finalizar_Click.
                                 Finalizar_Click(new object(), new EventArgs());
                             }
                             catch (System.Exception ex)
                             {
                                 AvisoError(ex.Message.ToString());
                             }
                             finally
                             {
                                 GC.Collect();
                             }

                         }
                         if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemProductoIlegible())
                         {
                             try
                             {
                                 // producto is set to the illegible class before anything else, so
                                 // a later sacarFoto from the combined popup also takes the
                                 // illegible branch.
                                 gtin = txtproducto.Text.ToString();
                                 producto = fGrales.TipoiLegible();
                                 EntidadMovimientos mov = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                                 if (mov != null)
                                 {
                                     // A row with any status that matches its constant goes
                                     // through the combined popup first, with ProductoIlegible as
                                     // the follow-up after a successful save.
                                     if (mov.EstadoPrecio == fGrales.Precio() || mov.EstadoCuasifaltante == fGrales.Cuasifaltante() || mov.EstadoFrenteProducto == fGrales.FrenteProducto() || mov.EstadoLote == fGrales.Lote() || mov.EstadoVencimiento == fGrales.Vencimiento())
                                     {
                                         AbrirPopUpCuasifaltantePrecioFrente(mov, fGrales.ProductoIlegible());
                                     }
                                     else
                                     {
                                         // On "OK" the photo screen is started, then the row at
                                         // the current order is loaded again; any other reply is
                                         // shown as a toast and nothing else happens.
                                         string respuesta = fGrales.AceptarProductoIlegible(muestra, txtproducto.Text.Trim());
                                         if (respuesta == "OK")
                                         {
                                           sacarFoto(producto);
                                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                            SetearValores(eMovimiento);
                                         }
                                         else
                                         {
                                             Toast t = Toast.MakeText(this, respuesta.ToString(), ToastLength.Short);
                                             t.SetGravity(GravityFlags.Center, 0, 0);
                                             t.Show();
                                         }
                                     }
                                 }
                                 else
                                 {
                                     // A null lookup means the shown code is not in this sample;
                                     // nothing is written.
                                     Toast t = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                                     t.SetGravity(GravityFlags.Center, 0, 0);
                                     t.Show();
                                 }
                             }catch (System.Exception ex)
                             {
                                 AvisoError(ex.Message.ToString());
                             }
                             finally
                             {
                               GC.Collect();
                             }   
                         }
                         // Supplier filter: the suppliers linked to the profile, sample, user and
                         // NoLeido state fill a spinner inside a dialog; an empty list only shows
                         // a toast.
                         if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFiltroProveedor().ToString())
                         {
                             try
                             {
                                 var view = LayoutInflater.Inflate(Resource.Layout.spinnercadena, null);

                                 Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                                 alert.SetView(view);
                                 alert.SetTitle("Proveedores");

                                 List<string> lstProveedores = fGrales.GetFiltroProveedores(fGrales.PerfilProveedor(), muestra, iduser, fGrales.NoLeido());

                                 if (lstProveedores.Count > 0)
                                 {
                                     ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, lstProveedores);
                                     adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                                     Spinner spinnerProveedores = view.FindViewById<Spinner>(Resource.Id.spinnerCadena);
                                     spinnerProveedores.Adapter = adapter;

                                     // Each selection overwrites objProveedor; the filter is
                                     // applied only when OK is pressed.
                                     spinnerProveedores.ItemSelected += (sender1, e1) =>
                                     {
                                         Spinner spinner1 = sender1 as Spinner;
                                         objProveedor = spinner1.GetItemAtPosition(e1.Position);
                                     };
                                     alert.SetPositiveButton("OK", (senderAlert, args) =>
                                     {
                                         sector = string.Empty;
                                         // The supplier code is the text before the first '-' of
                                         // the chosen entry, trimmed, e.g. "123 - Name" gives
                                         // "123". It is taken only here, so Cancel keeps the
                                         // previous filter.
                                         codempre = objProveedor.ToString().Split('-')[0].ToString().Trim();
                                         // Unlike the sector dialog, this lookup starts from the
                                         // current order text rather than "1", and contador is not
                                         // recomputed.
                                         eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, string.Empty, codempre);
                                         SetearValores(eMovimiento);
                                     });
                                     // Cancel leaves both filters as they were.
                                     alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
                                     {
                                     });

                                     Dialog dialog = alert.Create();
                                     dialog.Show();
                                 }
                                 else
                                 {
                                     Toast t = Toast.MakeText(this, "No hay proveedores relacionados a los movimientos para seleccionar de la lista, avise a Sistemas..", ToastLength.Short);
                                     t.SetGravity(GravityFlags.Center, 0, 0);
                                     t.Show();
                                 }
                             }
                             catch (System.Exception ex)
                             {
                                 AvisoError(ex.Message.ToString());
                             }


                         }
                         // Removing the supplier filter keeps any sector filter; contador is
                         // recomputed and the lookup restarts at order "1".
                         if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemQuitarFiltroProveedor().ToString())
                         {
                             try
                             {
                                 codempre = string.Empty;
                                 contador = fGrales.GetTotalesMovimientoxEstado(muestra, fGrales.NoLeido(), string.Empty, sector, codempre);
                                 eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                                 if (eMovimiento != null)
                                 {
                                     SetearValores(eMovimiento);
                                 }
                                 else
                                 {
                                     Toast t = Toast.MakeText(this, "No hay movimientos registrados.", ToastLength.Short);
                                     t.SetGravity(GravityFlags.Center, 0, 0);
                                     t.Show();
                                 }
                             }
                             catch (System.Exception ex)
                             {
                                AvisoError(ex.Message.ToString());
                             }
                             finally
                             {
                                 GC.Collect();
                             }
                         }
                     };
                     menu.DismissEvent += (object s2, PopupMenu.DismissEventArgs arg2) =>
                     {
                     };

                     menu.Show();
                 };

                btnGoogle.Click += Google_Click;

                // Shares request code 100 with the code-change scanner. When txtCambioCodigo is
                // hidden, OnActivityResult treats the result as a product reading.
                btnScanner.Click +=delegate (object s, EventArgs arg)
                {
                        Intent i = new Intent(this, typeof(Scanner_Activity));
                     StartActivityForResult(i, 100);
                    };
                
            }
                
            catch (System.Exception e)
            {
                AvisoError(e.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
                        
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Get_LogoPais gives the drawable id of the country logo. A null iduser converts to 0.
            int icono = fGrales.Get_LogoPais(Convert.ToInt32(iduser));
            MenuInflater.Inflate(Resource.Menu.mainmenu, menu);
            // The country logo goes on the action_logo item of mainmenu.
            menu.FindItem(Resource.Id.action_logo).SetIcon(icono);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Opens CapturaFotoActivity for the shown code with sample, campaign and user extras. The
        /// branches differ only in the "clase" extra: TipoGtin when producto equals it,
        /// TipoiLegible for any other value, including empty.
        /// </summary>
        public void sacarFoto(string producto)
        {

            if (producto == fGrales.TipoGtin())
            {
                Intent intento = new Intent(this, typeof(CapturaFotoActivity));
                intento.PutExtra("muestra", muestra);
                // The extra key contains "ñ", so the receiving screen must read exactly "campaña";
                // ecronograma must already be loaded.
                intento.PutExtra("campaña", ecronograma.Campania.ToString());
                intento.PutExtra("gtin", txtproducto.Text.Trim());
                intento.PutExtra("clase", fGrales.TipoGtin());
                intento.PutExtra("iduser", iduser);
                StartActivity(intento);
            }
            else
            {
                Intent intento = new Intent(this, typeof(CapturaFotoActivity));
                intento.PutExtra("muestra", muestra);
                intento.PutExtra("campaña", ecronograma.Campania.ToString());
                intento.PutExtra("gtin", txtproducto.Text.Trim());
                intento.PutExtra("clase", fGrales.TipoiLegible());
                intento.PutExtra("iduser", iduser);
                StartActivity(intento);
            }

        }
        public void Google_Click(object sender, EventArgs e)
        {
            try
            {

                // Searches for the code shown on screen; an empty code still opens a search with
                // empty query parameters.
                string textSearch = txtproducto.Text;
                // The product code is encoded into the search URL. With no app able to open it,
                // StartActivity throws and the error dialog shows.
                string url = "https://www.google.com/search?source=hp&ei=CXNyXYS-LNqx5OUP-q67sAQ&q=" + System.Uri.EscapeDataString(textSearch) + "&oq=" + System.Uri.EscapeDataString(textSearch) + "&gs_l=psy-ab.3...4271.4271..5282...0.0..0.49.90.2......0....2j1..gws-wiz.....0.O6XRdQh5u8w&ved=0ahUKEwjE5tzeubzkAhXaGLkGHXrXDkYQ4dUDCAU&uact=5";
                var uri = Android.Net.Uri.Parse(url);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);

            }
            catch (System.Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }


        }

        /// <summary>
        /// AceptarFinalizarMaestro has three outcomes here: "OK" shows the success dialog that goes
        /// back to the main menu; "NPC" only shows a toast, so the screen stays open; any other
        /// reply also goes back to the menu after asking the user to check the assortment list.
        /// </summary>
        public void Finalizar_Click(object sender, EventArgs e)
        {
            try
            {
                string respuesta = fGrales.AceptarFinalizarMaestro(muestra);
                if (respuesta == "OK")
                {
                    AvisoFinalizacionMaestro(muestra);
                }
                else if (respuesta == "NPC")
                {
                    Toast t = Toast.MakeText(this, "El maestro no se puede cerrar, han quedado registros sin leer.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                }
                else
                {
                    AvisoInformacionFinRelevamiento("El Relevamiento ha finalizado, pero deberá ingresar al listado del surtido para controlar lo cargado.");

                }
            }
            catch (System.Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Builds the faltante dialog: disabled code, the last reason stored for this chain, store
        /// and code, a reason spinner, and a quantity field that only appears for reasons that need
        /// it. The small button selects a typed reason in the spinner; the dialog's OK writes.
        /// </summary>
        public void ProcesarFaltante()
        {
            try
            {
                var customView = LayoutInflater.Inflate(Resource.Layout.popupFaltante, null);
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetView(customView);
                alert.SetTitle("Faltante");
                botonOk = customView.FindViewById<ImageButton>(Resource.Id.btnOk);
                InputMotivo = customView.FindViewById<EditText>(Resource.Id.txtMotivo);
                gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
                titulo = customView.FindViewById<TextView>(Resource.Id.txtcantidad);
                cantidad = customView.FindViewById<EditText>(Resource.Id.txtCantidad);
                motivoAnterior = customView.FindViewById<TextView>(Resource.Id.textmotivoAnterior);

                // The quantity title and field start hidden and are shown by the spinner handler
                // when VerificarCantidadMotivo is true for the selected reason.
                titulo.Visibility = ViewStates.Gone;
                cantidad.Visibility = ViewStates.Gone;
                
                gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
                gtinActual.Enabled = false;


                // The schedule ids are converted to int for the lookup of the previous reason by
                // chain, store and shown code.
                string unMotivoAnterior = fGrales.GetMotivoAnterior(Convert.ToInt32(ecronograma.IdCadena), Convert.ToInt32(ecronograma.IdLocaL), txtproducto.Text.Trim());

                // The previous-reason line is shown only when the lookup returns text other than
                // empty.
                if (unMotivoAnterior != String.Empty)
                {
                    motivoAnterior.Text = "Ultima Asignación: " + unMotivoAnterior;
                    motivoAnterior.Visibility = ViewStates.Visible;
                }
                else
                {
                    motivoAnterior.Text = string.Empty;
                    motivoAnterior.Visibility = ViewStates.Gone;
                }


                // A typed reason is not saved directly: GetItemSpinner looks it up in the spinner
                // list, selects it if found and clears the input either way.
                botonOk.Click += (d, e) =>
                    {
                        if (InputMotivo.Text != String.Empty)
                        {
                            GetItemSpinner(customView, InputMotivo.Text);
                        }
                        else
                        {
                            Toast t = Toast.MakeText(this, "Debe ingresar un motivo.", ToastLength.Short);
                            t.SetGravity(GravityFlags.Center, 0, 0);
                            t.Show();
                        }
                    };

                // Called with empty text to fill the spinner and attach its selection handler,
                // once for each dialog built.
                GetItemSpinner(customView, string.Empty);

                alert.SetPositiveButton("OK", (senderAlert, args) =>
                {

                    gtin = txtproducto.Text;
                    // Sends the selected spinner entry and cantidad.Text, which is read even while
                    // the quantity field is hidden.
                    Resultado = fGrales.AceptarFaltante(gtin, muestra, motivo, cantidad.Text,fGrales.PrimerRelevamiento());
                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);

                    }
                    else
                    {
                        Toast t = Toast.MakeText(this, Resultado, ToastLength.Short);
                        t.SetGravity(GravityFlags.Center, 0, 0);
                        t.Show();

                        // On failure a brand-new dialog is built, so the reason and quantity have
                        // to be entered again.
                        ProcesarFaltante();
                    }
                });
                alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
                {
                });
                Dialog dialog = alert.Create();

                dialog.Show();
            }
            catch (System.Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Two modes chosen by motivoIngresado. Empty fills the spinner from GetMotivosRALLEVAN and
        /// attaches the handler that sets motivo and toggles the quantity field. Non-empty finds
        /// the text's position with GetPosicion, where -1 means not found, and selects it.
        /// </summary>
        public void GetItemSpinner(View custom, string motivoIngresado)
        {
            Spinner spinnerMotivo;
            if (motivoIngresado == String.Empty)
            {
                List<string> motivosuser = fGrales.GetMotivosRALLEVAN(iduser);

                ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, motivosuser);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spinnerMotivo = custom.FindViewById<Spinner>(Resource.Id.spinnerFaltante);
                spinnerMotivo.Adapter = adapter;

                spinnerMotivo.ItemSelected += (sender, e) =>
                {
                    Spinner spinner = sender as Spinner;
                    motivo = spinner.GetItemAtPosition(e.Position);
                    // The reason code is the trimmed text before the first '-', e.g. "12 - X"
                    // gives "12", and that code decides whether a quantity is asked for.
                    string[] elmotivo = motivo.ToString().Split('-');

                    if (fGrales.VerificarCantidadMotivo(elmotivo[0].ToString().Trim()))
                    {
                        titulo.Visibility = ViewStates.Visible;
                        cantidad.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        titulo.Visibility = ViewStates.Gone;
                        cantidad.Visibility = ViewStates.Gone;
                    }
                };
            }
            else
            {
                spinnerMotivo = custom.FindViewById<Spinner>(Resource.Id.spinnerFaltante);

                // The list is fetched again instead of read from the adapter, so the position is
                // only right if both calls return the same order.
                List<string> motivosuser = fGrales.GetMotivosRALLEVAN(iduser);
                int puntero = fGrales.GetPosicion(motivosuser, motivoIngresado);

                if (puntero == -1)
                {
                    Toast t = Toast.MakeText(this, "El motivo ingresado " + motivoIngresado.ToString() + " no existe.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    InputMotivo.Text = string.Empty;
                }
                else
                {
                    // Changes reach motivo and the quantity field only through the ItemSelected
                    // handler attached in empty mode.
                    spinnerMotivo.SetSelection(puntero);

                    Toast t = Toast.MakeText(this, "Motivo asignado " + motivoIngresado.ToString(), ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    InputMotivo.Text = string.Empty;
                }




            }
        }


        /// <summary>
        /// Information only; closing leaves the disabled screen as it is.
        /// </summary>
        public void AvisoNoHayMovimientos(string muestra)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage("No hay mas productos que hayan quedado para leer en la muestra " + muestra + " , debera finalizar la Muestra");
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Closing starts the main menu with the same extras, then FinishAffinity ends this
        /// activity and those below it in the task.
        /// </summary>
        public void AvisoFinalizacionMaestro(string muestra)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage("El relevamiento de la muestra " + muestra + " finalizo exitosamente, puede controlar lo relevado en el listado del surtido.");
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                Intent intento = new Intent(this, typeof(MenuPpalRalleVanActivity));
                intento.PutExtra("iduser", iduser);
                intento.PutExtra("tipo", tipo);
                intento.PutExtra("perfil", perfil);
                intento.PutExtra("muestra", muestra);
                StartActivity(intento);
                this.FinishAffinity();
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Information dialog whose close button does nothing else.
        /// </summary>
        public void AvisoFinalizacionLectura()
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage("No hay mas productos para leer, debería finalizar el Maestro");
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Shows an exception message from any handler; closing changes nothing, so the screen
        /// stays where it was.
        /// </summary>
        public void AvisoError(string error)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Error");
            builder.SetMessage(error.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        public void AvisoInformacion(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Chained dialogs: closing the message opens the combined popup for the given row and
        /// follow-up state.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpCantidadFrentePrecio(string mensaje, EntidadMovimientos mov, string estado)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpCuasifaltantePrecioFrente(mov, estado);
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Closing the message opens the quantity-only popup for the row.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpCantidad(string mensaje, EntidadMovimientos mov)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpCuasifaltante(mov);
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Closing the message opens the price popup that is followed by the not-found write.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpPrecioNoEncontrado(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpPrecioNoEncontrado();
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Closing the message opens the price popup that is followed by the faltante dialog.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpPrecioFaltante(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpPrecioFaltante();
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Closing the message opens the frente quantity popup.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpFrente(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpFrenteProducto();
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Same exit as the success dialog: back to the main menu with the launch extras, ending
        /// this activity and those below it.
        /// </summary>
        public void AvisoInformacionFinRelevamiento(string mensaje)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                Intent intento = new Intent(this, typeof(MenuPpalRalleVanActivity));
                intento.PutExtra("iduser", iduser);
                intento.PutExtra("tipo", tipo);
                intento.PutExtra("perfil", perfil);
                intento.PutExtra("muestra", muestra);
                StartActivity(intento);
                this.FinishAffinity();
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Only the list fields and the navigation and action buttons are affected. The scanner and
        /// search buttons stay enabled. "x" marks the counter as empty, and the order "0" keeps the
        /// order field a number for the scan handlers, matching no product.
        /// </summary>
        public void DeshabilitarBotonesRelevamiento()
        {
            txtCadena.SetText(String.Empty, TextView.BufferType.Editable);
            txtOrden.SetText("0", TextView.BufferType.Editable);
            txtproducto.SetText(String.Empty, TextView.BufferType.Editable);
            txtDescripcion.SetText(String.Empty, TextView.BufferType.Editable);
            txtLeido.SetText(String.Empty, TextView.BufferType.Editable);
            txtContadorHasta.SetText("x", TextView.BufferType.Editable);
            
            btnCambioCodigo.Enabled = false;
            btnFaltante.Enabled = false;
            btnNoEncontrado.Enabled = false;
            btnHaciaAdelante.Enabled = false;
            btnHaciaAtras.Enabled = false;
            
            // With btnSectores disabled, the menu and its finish item are unreachable, and nothing
            // in this class enables these buttons again.
            btnSectores.Enabled = false;
        }

        private void BotonOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (InputMotivo.Text != string.Empty)
                {
                    List<string> motivosmotivo = fGrales.GetIdMotivoRALLEVAN(iduser, InputMotivo.Text);
                }
                else
                {
                    Toast t = Toast.MakeText(this, "Debe ingresar algún motivo.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                }
            }
            catch (System.Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }

        }

        /// <summary>
        /// Next row: parses the order, adds one and asks the ascending lookup, e.g. order "7" asks
        /// for "8". A null reply leaves the screen as it was, without finishing; a non-numeric
        /// order makes Convert.ToInt32 throw into the error dialog.
        /// </summary>
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            try
            {
                int orden = Convert.ToInt32(txtOrden.Text) + 1;
                EntidadMovimientos mov = fGrales.GetMovimientoPorOrdenAscendente(muestra, orden.ToString(), contador, string.Empty, string.Empty, sector, codempre);
                if (mov != null)
                {
                    SetearValores(mov);
                }

            }
            catch (System.Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }



        }

        /// <summary>
        /// Previous row: the descending lookup gets the order minus one, e.g. "7" asks for "6", and
        /// takes no contador. A null reply leaves the screen unchanged.
        /// </summary>
        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            try
            {
                int orden = Convert.ToInt32(txtOrden.Text) - 1;
                EntidadMovimientos mov = fGrales.GetMovimientoPorOrdenDescendente(muestra, orden.ToString() , string.Empty, string.Empty, sector, codempre);

                if (mov != null)
                {
                    SetearValores(mov);
                }
            }
            catch (System.Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Empty override, so the back key does nothing; leaving goes through the Home action or
        /// one of the finish dialogs.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch(item.ItemId)
            {
                // The Home arrow goes back to the main menu with the launch extras and ends this
                // activity and those below it.
                case Android.Resource.Id.Home:
                    Intent intento = new Intent(this, typeof(MenuPpalRalleVanActivity));
                    intento.PutExtra("iduser", iduser);
                    intento.PutExtra("tipo", tipo);
                    intento.PutExtra("perfil", perfil);
                    intento.PutExtra("muestra", muestra);
                    StartActivity(intento);
                    this.FinishAffinity();
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Single refresh point. A row fills order, code, description, upper-cased reading state
        /// and counter. A null row disables the controls and calls Finalizar_Click, so every
        /// refetch that finds no row ends in an attempt to finish. Exceptions here go to the error
        /// dialog.
        /// </summary>
        public void SetearValores(EntidadMovimientos mov)
        {
            try
            {
                if (mov != null)
                {
                    string descripcion = fGrales.SetDescripcion(mov);
                    // A code change in progress is abandoned when another row is shown, so a later
                    // scan is read as a product instead of being written into txtCambioCodigo.
                    if (txtCambioCodigo.Visibility == ViewStates.Visible)
                    {
                        txtCambioCodigo.Text = string.Empty;
                        txtCambioCodigo.Visibility = ViewStates.Gone;
                        btnOk.Visibility = ViewStates.Gone;
                        btnCancelar.Visibility = ViewStates.Gone;

                    }

                    txtOrden.SetText(mov.Orden.ToString(), TextView.BufferType.Editable);
                    txtproducto.SetText(mov.CodigoEan, TextView.BufferType.Editable);
                    txtDescripcion.SetText(descripcion, TextView.BufferType.Editable);
                    txtLeido.SetText(mov.EstadoLectura.ToString().ToUpper(), TextView.BufferType.Editable);
                    txtContadorHasta.SetText(mov.Contador, TextView.BufferType.Editable);
                }
                else
                {
                    DeshabilitarBotonesRelevamiento();
                    // Disabling first means the row fields are cleared whatever Finalizar_Click
                    // answers.
                    Finalizar_Click(new object(), new EventArgs());
                }
            }
            catch (System.Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }

        }

        /// <summary>
        /// One dialog for the five kinds of extra data; each field and its spacer stay visible only
        /// when the row's matching status equals its fGrales constant. estado decides what follows
        /// a successful save: Cambiocodigo shows the change row, ProductoIlegible marks the product
        /// illegible and takes a photo, and Leido moves on as a scan would.
        /// </summary>
        public void AbrirPopUpCuasifaltantePrecioFrente(EntidadMovimientos movimiento, string estado)
        {
            var view = LayoutInflater.Inflate(Resource.Layout.popupseleccion, null);

            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Información");
            gtinActual = view.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidadCuasifaltante = view.FindViewById<EditText>(Resource.Id.txtcantidadCuasi);
            cantidadPrecio = view.FindViewById<EditText>(Resource.Id.txtcantidadPrecio);
            cantidadFrente = view.FindViewById<EditText>(Resource.Id.txtcantidadFrente);
            cantidadLote = view.FindViewById<EditText>(Resource.Id.txtcantidadLote);
            cantidadVencimiento = view.FindViewById<EditText>(Resource.Id.txtcantidadVencimiento);
            spCuasifaltante = view.FindViewById<Space>(Resource.Id.spCuasifaltante);
            spFrente = view.FindViewById<Space>(Resource.Id.spFrente);
            spPrecio = view.FindViewById<Space>(Resource.Id.spPrecio);
            spLote = view.FindViewById<Space>(Resource.Id.spLote);
            spVencimiento = view.FindViewById<Space>(Resource.Id.spVencimiento);
            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            // The expiry field opens a date picker instead of taking typed text; OnDateSet writes
            // into this dialog's field because it is bound last.
            cantidadVencimiento.Click += delegate (object sender, EventArgs e)
            {
               
                var today = DateTime.Today;
                // DatePickerDialog counts months from 0 while DateTime.Month runs from 1 to 12,
                // hence the minus one.
                var picker = new DatePickerDialog(this, OnDateSet, today.Year, today.Month-1, today.Day);
                // DateTimeOffset(today) uses the local offset at midnight, so the earliest date
                // offered is the current local day.
                picker.DatePicker.MinDate = new DateTimeOffset(today).ToUnixTimeMilliseconds();
                picker.Show();
                
            };

            // Each of the five checks hides one field and its spacer independently; a row matching
            // several statuses shows several fields.
            if (movimiento.EstadoCuasifaltante != fGrales.Cuasifaltante())
            {
                spCuasifaltante.Visibility = ViewStates.Gone;
                cantidadCuasifaltante.Visibility = ViewStates.Gone;
            }

            if (movimiento.EstadoFrenteProducto != fGrales.FrenteProducto())
            {
                spFrente.Visibility = ViewStates.Gone;
                cantidadFrente.Visibility = ViewStates.Gone;
            }

            if (movimiento.EstadoPrecio != fGrales.Precio())
            {
                spPrecio.Visibility = ViewStates.Gone;
                cantidadPrecio.Visibility = ViewStates.Gone;

            }

            if (movimiento.EstadoLote != fGrales.Lote())
            {
                spLote.Visibility = ViewStates.Gone;
                cantidadLote.Visibility = ViewStates.Gone;

            }

            if (movimiento.EstadoVencimiento != fGrales.Vencimiento())
            {
                spVencimiento.Visibility = ViewStates.Gone;
                cantidadVencimiento.Visibility = ViewStates.Gone;

            }
            

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                // Fails when any visible field is empty, or when a visible cuasifaltante quantity
                // is 0; hidden fields are ignored, e.g. with only price status an empty price
                // fails. A failure rebuilds the dialog with every field empty.
                if ((cantidadCuasifaltante.Text == string.Empty || Convert.ToInt32(cantidadCuasifaltante.Text) == 0) && movimiento.EstadoCuasifaltante == fGrales.Cuasifaltante() || (cantidadFrente.Text == string.Empty && movimiento.EstadoFrenteProducto == fGrales.FrenteProducto() || (cantidadPrecio.Text == string.Empty && movimiento.EstadoPrecio == fGrales.Precio() || (cantidadLote.Text == string.Empty && movimiento.EstadoLote == fGrales.Lote() || cantidadVencimiento.Text == String.Empty && movimiento.EstadoVencimiento == fGrales.Vencimiento()))))

                {
                    Toast t = Toast.MakeText(this, "Debe ingresar las cantidades solicitadas.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    AbrirPopUpCuasifaltantePrecioFrente(movimiento, estado);
                }
                else
                {
                    // All five values are sent even for hidden fields, which stay empty;
                    // CuasifaltanteSeteado comes from the row passed in.
                    Resultado = fGrales.AceptarCuasifaltantePrecioFrente(gtinActual.Text, muestra, cantidadCuasifaltante.Text, movimiento.CuasifaltanteSeteado, cantidadPrecio.Text, cantidadFrente.Text, cantidadLote.Text, cantidadVencimiento.Text);
                    // A failed save only shows the reply; the dialog is not reopened and no
                    // follow-up runs.
                    if (Resultado != "OK")
                    {
                        Toast t = Toast.MakeText(this, Resultado, ToastLength.Short);
                        t.SetGravity(GravityFlags.Center, 0, 0);
                        t.Show();
                    }
                    else
                    {
                        // Only the change row is shown; the code still has to be typed or scanned
                        // and confirmed with btnOk.
                        if (estado == fGrales.Cambiocodigo())
                        {
                            txtCambioCodigo.Visibility = ViewStates.Visible;
                            btnOk.Visibility = ViewStates.Visible;
                            btnCancelar.Visibility = ViewStates.Visible;
                        }

                        if (estado == fGrales.ProductoIlegible())
                        {
                            string respuesta = fGrales.AceptarProductoIlegible(muestra, txtproducto.Text.Trim());
                            if (respuesta == "OK")
                            {
                                // producto holds the value set last; the illegible menu path sets
                                // it to TipoiLegible before this popup opens.
                                sacarFoto(producto);
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                SetearValores(eMovimiento);
                            }
                            else
                            {
                                Toast t = Toast.MakeText(this, respuesta.ToString(), ToastLength.Short);
                                t.SetGravity(GravityFlags.Center, 0, 0);
                                t.Show();
                            }
                        }
                        // Leido comes from the scan path: the row for gtin, the field last set by
                        // the scan, is fetched and SeguirProcesando moves on only if it is the row
                        // on screen, e.g. shown order 7 leads to order 8.
                        if (estado == fGrales.Leido())
                        {
                            int orden = Convert.ToInt32(txtOrden.Text) + 1;
                            int ordenActual = Convert.ToInt32(txtOrden.Text);
                            // This lookup passes PrimerRelevamiento as the third argument, while
                            // the direct scan path passes an empty string.
                            EntidadMovimientos mov = fGrales.GetMovimientoPorGtin(muestra, gtin, fGrales.PrimerRelevamiento());
                            if (mov != null)
                            {
                                SeguirProcesando(mov, ordenActual, orden, muestra);
                            }
                        }
                    }
                }
            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();

            dialog.Show();
        }

        /// <summary>
        /// Writes the picked date as day, month and four-digit year into the expiry field of the
        /// last built combined popup.
        /// </summary>
        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            cantidadVencimiento.Text = e.Date.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Quantity-only popup for a row, using CuasifaltanteSeteado from the row passed in. A
        /// successful save reloads from order "1" instead of the current order.
        /// </summary>
        public void AbrirPopUpCuasifaltante(EntidadMovimientos movimiento)
        {
            var view = LayoutInflater.Inflate(Resource.Layout.popupCuasifaltante, null);

            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Información");
            gtinActual = view.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidadCuasifaltante = view.FindViewById<EditText>(Resource.Id.txtcantidadCuasi);
            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
            gtinActual.Enabled = false;


            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                // Empty text or exactly 0 is rejected, and a new empty dialog is opened for the
                // same row.
                if (cantidadCuasifaltante.Text == string.Empty || Convert.ToInt32(cantidadCuasifaltante.Text) == 0 )
                {
                    Toast t = Toast.MakeText(this, "Debe ingresar una cantidad superior a cero.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    AbrirPopUpCuasifaltante(movimiento);
                }
                else
                {
                    Resultado = fGrales.AceptarCuasifaltante(gtinActual.Text, muestra, cantidadCuasifaltante.Text, movimiento.CuasifaltanteSeteado);
                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast t = Toast.MakeText(this, Resultado, ToastLength.Short);
                        t.SetGravity(GravityFlags.Center, 0, 0);
                        t.Show();
                    }
                }




            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();

            dialog.Show();
        }

        /// <summary>
        /// Price popup for the not-found path. A saved price is followed by AceptaNoEncuentro using
        /// the gtin field set by the handler that opened this popup, then the row at the current
        /// order is loaded again.
        /// </summary>
        public void AbrirPopUpPrecioNoEncontrado()
        {
            var view = LayoutInflater.Inflate(Resource.Layout.popupPrecio, null);

            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Informe de Precio");
            gtinActual = view.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidad = view.FindViewById<EditText>(Resource.Id.txtcantidadPrecio);
            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;


            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                // An empty price reopens a fresh dialog; no text other than empty is checked here.
                if (cantidad.Text == string.Empty)
                {
                    Toast t = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    AbrirPopUpPrecioNoEncontrado();
                }
                else
                {
                    Resultado = fGrales.AceptarPrecio(gtinActual.Text, muestra, cantidad.Text);

                    if (Resultado == "OK")
                    {
                        fGrales.AceptaNoEncuentro(gtin, muestra, fGrales.PrimerRelevamiento());
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast t = Toast.MakeText(this, Resultado, ToastLength.Short);
                        t.SetGravity(GravityFlags.Center, 0, 0);
                        t.Show();
                    }
                }
            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();

            dialog.Show();
        }

        /// <summary>
        /// Price popup for the faltante path: a saved price opens the faltante dialog, and that
        /// dialog's own OK reloads the row.
        /// </summary>
        public void AbrirPopUpPrecioFaltante()
        {
            var view = LayoutInflater.Inflate(Resource.Layout.popupPrecio, null);

            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Informe de Precio");
            gtinActual = view.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidad = view.FindViewById<EditText>(Resource.Id.txtcantidadPrecio);
            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text == string.Empty)
                {
                    Toast t = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    AbrirPopUpPrecioFaltante();
                }
                else
                {
                    Resultado = fGrales.AceptarPrecio(gtinActual.Text, muestra, cantidad.Text);

                    if (Resultado == "OK")
                    {
                        ProcesarFaltante();
                    }
                    else
                    {
                        Toast t = Toast.MakeText(this, Resultado, ToastLength.Short);
                        t.SetGravity(GravityFlags.Center, 0, 0);
                        t.Show();
                    }

                }

            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();

            dialog.Show();
        }


       
        /// <summary>
        /// Frente quantity popup; a saved quantity reloads from order "1", and an empty one reopens
        /// a fresh dialog.
        /// </summary>
        public void AbrirPopUpFrenteProducto()
        {
            var view = LayoutInflater.Inflate(Resource.Layout.popupFrente, null);

            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Informe de Frente por Producto");
            gtinActual = view.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidad = view.FindViewById<EditText>(Resource.Id.txtcantidadFrente);
            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text == string.Empty)
                {
                    Toast t = Toast.MakeText(this, "Debe ingresar una cantidad por frente.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    AbrirPopUpFrenteProducto();
                }
                else
                {
                    Resultado = fGrales.AceptarFrente(gtinActual.Text, muestra, cantidad.Text);

                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast t = Toast.MakeText(this, Resultado, ToastLength.Short);
                        t.SetGravity(GravityFlags.Center, 0, 0);
                        t.Show();

                    }
                }
            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();

            dialog.Show();
        }

        /// <summary>
        /// One radio button per sector, with ids 1 to n in list order, e.g. [A, B] gives ids 1 and
        /// 2. Clicking a button sets sector immediately, which is why Cancel has to clear it.
        /// </summary>
        public void AbrirPopUpSectores(IList<string> lstSectores)
        {
            int id = 0;
            var view = LayoutInflater.Inflate(Resource.Layout.popupsectores, null);
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Filtro por Sectores");
            RadioGroup radioSector = view.FindViewById<RadioGroup>(Resource.Id.radiogroupSectores);
            // The group is emptied before the buttons are added, so it holds only the ones created
            // here.
            radioSector.ClearCheck();
            radioSector.RemoveAllViews();

            foreach (string val in lstSectores)
            {
                id++;
                RadioButton radioButton = new RadioButton(this); 
                radioButton.SetTextColor(Android.Graphics.Color.Black);
                radioButton.TextSize = 18;
                radioButton.Text = val.ToString();
                radioButton.Id = id;
                radioButton.Click += (object sender, EventArgs e) =>
                {
                    RadioButton radio = sender as RadioButton;
                        string seteo = radio.Text;
                        // Stored upper-cased, e.g. "Ab" becomes "AB", and used as is by every
                        // later lookup.
                        sector = seteo.ToString().ToUpper();

                };

                radioSector.AddView(radioButton);
            }


            // OK clears the supplier filter and restarts at order "1"; with no button clicked, the
            // sector held before the dialog is kept.
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                codempre = string.Empty;
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                }
                else
                {
                    Toast t = Toast.MakeText(this, "No hay movimientos registrados para este sector.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                }

            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                // Cancel clears the sector but keeps codempre, and still reloads from order "1".
                sector = string.Empty;
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                }
                else
                {
                    Toast t = Toast.MakeText(this, "No hay movimientos registrados para este sector.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                }
            });
            Dialog dialog = alert.Create();
            dialog.Show();

        }

        /// <summary>
        /// Moves on only when the row found for the scanned code is the one on screen, its Orden
        /// equal to ordenActual; then the next order is fetched and a null reply finishes. A scan
        /// of another product leaves the screen unchanged. Both branches of the sector check run
        /// the same steps, so the filter matters only through the lookup arguments.
        /// </summary>
        public void SeguirProcesando(EntidadMovimientos eMovimientos, int ordenActual, int ordenSiguiente, string muestra)
        {

            if (sector == string.Empty)
            {
                // e.g. screen at order 7 and a scanned row with Orden 7 fetch order 8; a scanned
                // row with Orden 9 does nothing.
                if (eMovimientos.Orden.Equals(ordenActual))
                {
                    EntidadMovimientos newEntMov = fGrales.GetMovimientoPorOrdenAscendente(muestra, ordenSiguiente.ToString(), contador, string.Empty, string.Empty, sector, codempre);
                    if (newEntMov != null)
                    {
                        SetearValores(newEntMov);
                    }
                    else
                    {
                        Finalizar_Click(new object(), new EventArgs());
                    }
                }

            }
            else
            {
                if (eMovimientos.Orden.Equals(ordenActual))
                {
                    EntidadMovimientos newEntMov = fGrales.GetMovimientoPorOrdenAscendente(muestra, ordenSiguiente.ToString(), contador, string.Empty, string.Empty, sector, codempre);
                    if (newEntMov != null)
                    {
                        SetearValores(newEntMov);
                    }
                    else
                    {
                        Finalizar_Click(new object(), new EventArgs());
                    }
                }

            }

        }

        /// <summary>
        /// Handles scanner replies for request code 100. Another request code or a non-OK result
        /// shows the NoEncuentro text. A numeric code fills txtCambioCodigo during a code change;
        /// otherwise it is looked up in the sample and either opens the combined popup with Leido
        /// as follow-up or moves on through SeguirProcesando.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == 100 && resultCode == Result.Ok)
            {

                var ScannedResult = data.GetStringExtra("ScannedResult");
                // The scanned text goes through a double and back, so leading zeros are dropped:
                // "00123" becomes "123". Every later lookup by gtin in this method uses that
                // normalized form, not the raw scan. Text that is no number is kept as scanned
                // and fails the numeric check below.
                gtin = double.TryParse(ScannedResult, out double numero) ? numero.ToString() : ScannedResult;
                // A non-numeric scan is dropped without any message.
                if (fGrales.IsNumeric(gtin))
                {
                    // The change row being visible is the only signal that this scan belongs to a
                    // code change.
                    if (txtCambioCodigo.Visibility == ViewStates.Visible)
                    {
                        txtCambioCodigo.Text = gtin.ToString();
                    }
                    else
                    {
                        // The row is looked up only for its five status fields; a null result
                        // means the code is not in this sample.
                        EntidadMovimientos mov = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

                        if (mov != null)
                        {
                            if (mov.EstadoPrecio == fGrales.Precio() || mov.EstadoCuasifaltante == fGrales.Cuasifaltante() || mov.EstadoFrenteProducto == fGrales.FrenteProducto() || mov.EstadoLote == fGrales.Lote() || mov.EstadoVencimiento == fGrales.Vencimiento())
                            {
                                AbrirPopUpCuasifaltantePrecioFrente(mov, fGrales.Leido());
                            }
                            else
                            {
                                // Current and next order come from the on-screen text, e.g. "7"
                                // gives 7 and 8.
                                int orden = Convert.ToInt32(txtOrden.Text) + 1;
                                int ordenActual = Convert.ToInt32(txtOrden.Text);
                                // This lookup passes an empty third argument, while the Leido
                                // follow-up in the combined popup passes PrimerRelevamiento.
                                EntidadMovimientos movPorGtin = fGrales.GetMovimientoPorGtin(muestra, gtin, string.Empty);
                                if (movPorGtin != null)
                                {
                                    SeguirProcesando(movPorGtin, ordenActual, orden, muestra);
                                }
                            }
                        }
                        else
                        {
                            Toast t = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                            t.SetGravity(GravityFlags.Center, 0, 0);
                            t.Show();
                        }
                    }

                }
            }
            else
            {
                Toast t = Toast.MakeText(this, fGrales.NoEncuentro().ToString(), ToastLength.Short);
                t.SetGravity(GravityFlags.Center, 0, 0);
                t.Show();

            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Permission results go to Xamarin.Essentials first and then to the base Activity.
            Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
