/*
 * Runs the survey screen for one sample (muestra). It shows one product movement at a time and
 * lets the user step through them by order. Each product is recorded as leído, no encontrado,
 * faltante, ilegible or with a code change, through the fGrales helper. Readings from the Symbol
 * EMDK scanner reach ProcesarLectura, and reading the product on screen moves to the next order.
 * Pending precio, cuasifaltante, frente, lote or vencimiento data is asked for first in a popup,
 * and that popup's OK resumes the action that opened it. The sector and codempre fields filter the
 * lookups by order, and SetearValores locks the screen and tries to close the sample when it gets
 * no movement.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using consumo_masivo_2019.Funciones_Genericas;
using consumomasivo_masivo_2019.Entidades;
using consumo_masivo_2019.Activity_CapturaFoto;
using System.Threading;
using System.Collections.Generic;
using consumo_masivo_2019.Activity_MenuPpalRALLEVAN;
using System.Linq;
using Android.Graphics.Drawables;
using Android.Graphics;
using Java.Interop;
using Android.Widget.Inline;
using Android.Media;
using ZXing.Mobile;
using Newtonsoft.Json;
using System.IO;
using static Android.Widget.AdapterView;
using Symbol.XamarinEMDK.Barcode;
using Symbol.XamarinEMDK;

namespace consumo_masivo_2019.Activity_1Relevamiento
{
    [Activity(Label = "Consumo Masivo",ParentActivity =(typeof(MenuPpalRalleVanActivity)), ScreenOrientation =ScreenOrientation.Portrait)]
    public class Relevamiento1Activity_tc25 : Activity, EMDKManager.IEMDKListener
    {
        /// <summary>
        /// tipo, iduser, perfil, muestra and dispositivo are read from the starting Intent's extras
        /// in OnCreate. All but dispositivo are sent back as extras whenever this screen returns to
        /// MenuPpalRalleVanActivity.
        /// </summary>
        private string tipo;
        private string iduser;
        private string perfil;
        private string muestra;
        private string dispositivo;
        /// <summary>
        /// contador is passed to each ascending lookup by order. It starts at 0 and is reassigned
        /// only when the provider filter is removed, from GetTotalesMovimientoxEstado for unread
        /// movements under the current sector.
        /// </summary>
        private int contador;
        /// <summary>
        /// Resultado keeps the last reply of an fGrales Aceptar* call. "OK" means the change was
        /// accepted; any other text is shown to the user in a toast.
        /// </summary>
        private string Resultado;
        TextView txtCadena, txtproducto, txtDescripcion;
        ImageButton btnHaciaAtras;
        EditText txtLeido;
        ImageButton btnHaciaAdelante;
        TextView txtContadorHasta;
        ImageButton btnNoEncontrado;
        ImageButton btnFaltante;
        ImageButton btnCambioCodigo;
        ImageButton btnGoogle;
        /// <summary>
        /// sector and codempre narrow each lookup by order, and an empty string means no filter.
        /// sector comes from the sectors popup and codempre from the provider popup. Each is
        /// cleared by its own "quitar" menu item, and choosing a provider also clears sector.
        /// </summary>
        public string sector = string.Empty;
        public string codempre = string.Empty;
        TextView txtOrden;
        /// <summary>
        /// gtinActual, cantidad and the other quantity fields are rebound every time a popup is
        /// inflated. Their values therefore belong to the popup opened most recently, and an OK
        /// handler reads whatever that popup holds.
        /// </summary>
        EditText gtinActual, gtinNuevo;
        FuncionesGrales fGrales = new FuncionesGrales();
        EntidadMovimientos eMovimiento;
        string nuevocodigo = string.Empty;
        /// <summary>
        /// These status texts are filled from fGrales in OnCreate, before any handler can run.
        /// </summary>
        string noEncontrado = string.Empty;
        string leido = string.Empty;
        string faltante = string.Empty;
        string cuasifaltante = string.Empty;
        TextView titulo;
        EditText cantidadVencimiento;
        EditText cantidadCuasifaltante, cantidadPrecio, cantidadFrente, cantidadLote, cantidad;
        TextView motivoAnterior;
        /// <summary>
        /// motivo holds the item last reported by the faltante dialog's spinner, and it is sent
        /// unchanged to AceptarFaltante.
        /// </summary>
        object motivo;
        /// <summary>
        /// gtin carries the product code from a button or scan handler to the popup that handler
        /// opens. AbrirPopUpPrecioNoEncontrado and the Leido branch of the combined popup read this
        /// field rather than the screen.
        /// </summary>
        string gtin;
        Space spCuasifaltante, spPrecio, spFrente, spLote, spVencimiento,spbutton,spbtnnoencontrado,spbtnfaltante,spbtncambiocodigo;
        ImageButton btnOk;
        TextView txtCambioCodigo;
        ImageButton btnCancelar;
        ImageButton btnSectores;
        /// <summary>
        /// producto is set only by the illegible menu item. It decides which "clase" extra
        /// sacarFoto sends to the photo screen.
        /// </summary>
        string producto = string.Empty;
        EntidadCronograma ecronograma;
        object objProveedor;
        ImageButton botonOk;
        EditText InputMotivo;

        /// <summary>
        /// emdkManager arrives later through OnOpened, after OnCreate asks for it. barcodeManager
        /// and scanner are taken in InitScanner and dropped in DeinitScanner, so they exist only
        /// between a resume and the next pause.
        /// </summary>
        EMDKManager emdkManager;
        BarcodeManager barcodeManager;
        Scanner scanner;
        Spinner spinnerScanners;
        IList<ScannerInfo> scannerList;
        /// <summary>
        /// defaultIndex is the position of the scanner flagged as default in scannerList, as set by
        /// EnumerateScanners.
        /// </summary>
        int defaultIndex = 0;


        /// <summary>
        /// Reads the session extras, binds the views, shows the first movement of the sample and
        /// wires every button and the options menu, then asks for the EMDK manager. Any exception
        /// raised on the way is shown in an error dialog and the activity stays open. The steps
        /// after the failing one are skipped, so handlers wired later are left unattached.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                tipo = Intent.GetStringExtra("tipo");
                iduser = Intent.GetStringExtra("iduser");
                perfil = Intent.GetStringExtra("perfil");
                muestra = Intent.GetStringExtra("muestra");
                dispositivo = Intent.GetStringExtra("dispositivo");

                // Keeps the display on while this activity is visible, so the screen does not
                // sleep between scans.
                Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(
                   new ColorDrawable(Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                base.OnCreate(bundle);

                RequestedOrientation = ScreenOrientation.Nosensor;
                DisplayMetrics displayMetrics = new DisplayMetrics();
                WindowManager.DefaultDisplay.GetMetrics(displayMetrics);

                // The layout has to be set before the FindViewById calls below; without it they
                // find no views.
                SetContentView(Resource.Layout.Activity_Relevamiento1_TC25);

                // The status names are loaded before the first SetearValores and before any popup
                // compares a movement's states with them.
                leido = fGrales.Leido();
                cuasifaltante = fGrales.Cuasifaltante();
                noEncontrado = fGrales.NoEncuentro();
                faltante = fGrales.Faltante();

                txtOrden = FindViewById<TextView>(Resource.Id.txtorden);
                txtCadena = FindViewById<TextView>(Resource.Id.txtcadena);
                txtproducto = FindViewById<TextView>(Resource.Id.txtproducto);
                txtDescripcion = FindViewById<TextView>(Resource.Id.txtdescripciongtin);
                btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.iBtn_back);
                txtLeido = FindViewById<EditText>(Resource.Id.txtEstadoProducto);
                btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.iBtn_forward);
                txtContadorHasta = FindViewById<TextView>(Resource.Id.txtcontadorhasta);
                btnNoEncontrado = FindViewById<ImageButton>(Resource.Id.iBtn_noencontrado);
                btnFaltante = FindViewById<ImageButton>(Resource.Id.iBtn_faltante);
                btnCambioCodigo = FindViewById<ImageButton>(Resource.Id.iBtn_cambioproducto);
                btnGoogle = FindViewById<ImageButton>(Resource.Id.iBtn_googlesearch);
                btnOk = FindViewById<ImageButton>(Resource.Id.btnOk);
                btnCancelar = FindViewById<ImageButton>(Resource.Id.btnCancel);
                txtCambioCodigo = FindViewById<TextView>(Resource.Id.txtGtinNuevo);
                spbtnnoencontrado = FindViewById<Space>(Resource.Id.spbtnnoencontrado);
                spbtnfaltante = FindViewById<Space>(Resource.Id.spbtnfaltante);
                spbtncambiocodigo = FindViewById<Space>(Resource.Id.spbtncambiocodigo);
                btnSectores = FindViewById<ImageButton>(Resource.Id.iBtn_Opciones);

                // The first product is taken from order "1" with the filters empty. With no
                // movement left, Releva is null and the branch below tells the user.
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",contador,string.Empty,string.Empty,sector,codempre);
                // The cronograma gives the chain and store for the header and the campaign sent
                // with photos. Its IdCadena and IdLocaL key the previous-motive lookup in the
                // faltante dialog.
                ecronograma = fGrales.GetCronogramaPorMuestra(muestra);

                // Releva is read with ?., so an empty sample passes null here instead of throwing
                // before the empty-sample branch below.
                fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo,spbtncambiocodigo, btnFaltante,spbtnfaltante, btnNoEncontrado,spbtnnoencontrado,null, eMovimiento?.Releva);

                // The code-change input and its OK and Cancel buttons start hidden;
                // btnCambioCodigo or the combined popup reveals them.
                btnOk.Visibility = ViewStates.Gone;
                btnCancelar.Visibility = ViewStates.Gone;
                txtCambioCodigo.Visibility = ViewStates.Gone;

                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                    // The header shows the chain followed by the store in brackets, in the form
                    // DesCadena(DescLocal...).
                    txtCadena.SetText(ecronograma.DesCadena+ "("+ecronograma.DescLocal+"...)", TextView.BufferType.Editable);
                    nuevocodigo = eMovimiento.CambioCodigo;
                }
                else
                {
                    // The screen is cleared and its buttons disabled before the notice, so no
                    // handler runs against an empty product.
                    DeshabilitarBotonesRelevamiento();
                    AvisoNoHayMovimientos(muestra);
                }

                btnHaciaAdelante.Click += BtnHaciaAdelante_Click;
                btnHaciaAtras.Click += BtnHaciaAtras_Click;

                // Applies the code typed or scanned into txtCambioCodigo to the product on screen.
                // On "OK" the screen reloads from the current order, and SetearValores hides the
                // input because it is visible. Any other reply is toasted and the input stays open
                // for another try.
                btnOk.Click += (d, e) =>
                {
                    string cambioCodigo = txtCambioCodigo.Text;
                    string codigoActual = txtproducto.Text;

                    Resultado = fGrales.AceptarCambioCodigo(cambioCodigo, codigoActual, muestra, fGrales.PrimerRelevamiento());

                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text,contador,string.Empty,string.Empty,sector,codempre);
                        SetearValores(eMovimiento);
                        return;
                    }
                    else
                    {
                        var toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
                        toast1.SetGravity(GravityFlags.Center, 0, 0);
                        toast1.Show();
                        return;
                    }
                };

                // Clearing and hiding the input also sends later scans back to normal processing,
                // since ProcesarLectura checks whether this field is visible.
                btnCancelar.Click += (d, e) =>
                {
                    txtCambioCodigo.Text = string.Empty;
                    txtCambioCodigo.Visibility = ViewStates.Gone;
                    btnOk.Visibility = ViewStates.Gone;
                    btnCancelar.Visibility = ViewStates.Gone;

                    return;
                };

                // If the movement still has pending precio, cuasifaltante, frente, lote or
                // vencimiento data, that data is asked for first in Cambiocodigo mode, and the
                // popup reveals the input after its OK. Otherwise the input and its buttons are
                // shown at once.
                btnCambioCodigo.Click += (d, e) =>
                {
                    gtin = txtproducto.Text;

                    EntidadMovimientos eMovimientos = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                    if (eMovimientos != null)
                    {
                        if ((eMovimientos.EstadoPrecio == fGrales.Precio() || eMovimientos.EstadoCuasifaltante == fGrales.Cuasifaltante()
                            || eMovimientos.EstadoFrenteProducto == fGrales.FrenteProducto() || eMovimientos.EstadoLote == fGrales.Lote()
                            || eMovimientos.EstadoVencimiento == fGrales.Vencimiento()))
                        {
                            AbrirPopUpCuasifaltantePrecioFrente(eMovimientos, fGrales.Cambiocodigo());

                            return;
                        }
                        else
                        {
                            txtCambioCodigo.Visibility = ViewStates.Visible;
                            btnOk.Visibility = ViewStates.Visible;
                            btnCancelar.Visibility = ViewStates.Visible;

                            return;
                        }
                    }
                    else
                    {
                        var toast1 = Toast.MakeText(this,"No se pudo obtener el movimiento.", ToastLength.Short);
                        toast1.SetGravity(GravityFlags.Center, 0, 0);
                        toast1.Show();
                        return;
                    }
                }; //btnCambioCodigo

                // For no encontrado, a pending price is asked for first, and the price popup
                // records no encontrado itself after accepting the price. Otherwise
                // AceptaNoEncuentro runs now and the screen reloads from the current order.
                btnNoEncontrado.Click += (d, e) =>
                {
                    try
                    {
                        gtin = txtproducto.Text;

                        EntidadMovimientos eMovimientos = fGrales.GetMovimientoxMuestraGtin(muestra,gtin);
                        if (eMovimientos != null)
                        {
                            if (eMovimientos.EstadoPrecio == fGrales.Precio())
                            {
                                AbrirPopUpPrecioNoEncontrado();

                                return;
                            }
                            else
                            {
                                fGrales.AceptaNoEncuentro(gtin,muestra, fGrales.PrimerRelevamiento());
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text,contador,string.Empty,string.Empty,sector,codempre); //pasar al sgte registro no leido
                                SetearValores(eMovimiento);
                                return;
                            }
                        }
                        else
                        {
                            var toast1 = Toast.MakeText(this,"No se pudo obtener el movimiento.", ToastLength.Short);
                            toast1.SetGravity(GravityFlags.Center, 0, 0);
                            toast1.Show();
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        AvisoError(ex.Message.ToString());
                        return;
                    }
                }; //btnNoEncontrado

                // For faltante, a pending price is asked for first, and the price popup opens the
                // faltante dialog after the price is accepted.
                btnFaltante.Click += (d, e) =>
                {
                    try
                    {
                        gtin = txtproducto.Text;

                        EntidadMovimientos eMovimientos = fGrales.GetMovimientoxMuestraGtin(muestra,gtin);
                        if (eMovimientos != null)
                        {
                            if (eMovimientos.EstadoPrecio == fGrales.Precio())
                            {
                                AbrirPopUpPrecioFaltante();

                                return;
                            }
                            else
                            {
                                // The faltante dialog does not block, so the reload below runs
                                // right away, before a motive is picked. The dialog's own OK
                                // reloads again after AceptarFaltante.
                                ProcesarFaltante();
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                SetearValores(eMovimiento);
                                return;

                            }
                        }
                        else
                        {
                            var toast1 = Toast.MakeText(this,"No se pudo obtener el movimiento.", ToastLength.Short);
                            toast1.SetGravity(GravityFlags.Center, 0, 0);
                            toast1.Show();
                            return;
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        AvisoError(ex.Message.ToString());
                        return;
                    }
                };

                // The Google button opens a web search for the product code shown on screen.
                btnGoogle.Click += Google_Click;

                // The options button opens a popup menu of survey actions. Each action block
                // compares the clicked item's trimmed, upper-cased title with a name from fGrales,
                // and the blocks test that title one after another.
                btnSectores.Click += (s, arg) =>
                   {
                       // The unread marker is read once each time the menu opens, and the sector
                       // filter uses it.
                       var noleido = fGrales.NoLeido();

                       PopupMenu menu = new PopupMenu(this, btnSectores);
                       menu.Inflate(consumo_masivo_2019.Resource.Menu.menu_sectores);

                       menu.MenuItemClick += (s1, arg1) =>
                       {
                           if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemSacarFoto().ToString())
                           {                               
                               // Photo capture for the product on screen, sent with the GTIN
                               // class. This does not change the movement.
                               var intent = new Intent(this, typeof(CapturaFoltoActivity_TC25));
                               intent.PutExtra("muestra", muestra);
                               intent.PutExtra("campaña", ecronograma.Campania.ToString());
                               intent.PutExtra("gtin", txtproducto.Text.Trim());
                               intent.PutExtra("iduser",iduser);
                               intent.PutExtra("clase", fGrales.TipoGtin());
                               StartActivity(intent);
                           }

                           if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFiltroSector().ToString())
                           {
                               try
                               {
                                   // Builds the list of distinct non-null sectors among the
                                   // sample's unread movements. For example, unread movements in
                                   // sectors "A", "A" and "B" plus a read one in "C" give ["A",
                                   // "B"].
                                   IList<string> lstSectores = fGrales.GetMovimientoxMuestra(muestra).Where(z => z.Sector != null && z.EstadoLectura == noleido).Select(z => z.Sector).Distinct().ToList();
                                   
                                   if (lstSectores.Count > 0)
                                   {
                                       AbrirPopUpSectores(lstSectores);
                                   }
                                   else
                                   {
                                       var toast1 = Toast.MakeText(this,"No hay sectores cargados.", ToastLength.Short);
                                       toast1.SetGravity(GravityFlags.Center, 0, 0);
                                       toast1.Show();
                                   }
                                   
                               }
                               catch (Exception ex)
                               {
                                   AvisoError(ex.Message.ToString());
                               }
                           }
                           if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemQuitarFiltroSector().ToString())
                           {
                               try
                               {
                                   // Removing the sector filter restarts from order "1", with only
                                   // the provider filter still applied.
                                   sector = string.Empty;

                                   eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",contador,string.Empty,string.Empty,sector,codempre);
                                   if (eMovimiento != null)
                                   {
                                       SetearValores(eMovimiento);
                                   }
                                   else
                                   {
                                       var toast1 = Toast.MakeText(this,"No hay movimientos registrados, Error de lectura.", ToastLength.Short);
                                       toast1.SetGravity(GravityFlags.Center, 0, 0);
                                       toast1.Show();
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

                           if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFinalizarMaestro().ToString())
                           {
                               try
                               {
                                   // Finalizar_Click takes no real sender or arguments, so fresh
                                   // placeholders are passed.
                                   Finalizar_Click(new object(), new EventArgs());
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

                           if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemProductoIlegible())
                           {
                               try
                               {
                                   // producto is set to the illegible type first, so sacarFoto,
                                   // here or in the popup's continuation, sends the illegible
                                   // class.
                                   gtin = txtproducto.Text.ToString();
                                   producto = fGrales.TipoiLegible();
                                   EntidadMovimientos mov = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

                                   if (mov != null)
                                   {
                                       // Pending data goes through the combined popup in
                                       // ProductoIlegible mode, which repeats the accept, photo
                                       // and reload steps after its OK.
                                       if (mov.EstadoPrecio == fGrales.Precio() || mov.EstadoCuasifaltante == fGrales.Cuasifaltante()
                                       || mov.EstadoFrenteProducto == fGrales.FrenteProducto() || mov.EstadoLote == fGrales.Lote()
                                       || mov.EstadoVencimiento == fGrales.Vencimiento())
                                       {
                                           AbrirPopUpCuasifaltantePrecioFrente(mov, fGrales.ProductoIlegible());
                                       }
                                       else
                                       {
                                           // On "OK" the photo screen is started and this screen
                                           // reloads from the current order. StartActivity does
                                           // not wait, so the reload happens while the camera
                                           // activity opens.
                                           string respuesta = fGrales.AceptarProductoIlegible(muestra, txtproducto.Text.Trim());

                                           if (respuesta == "OK")
                                           {
                                               sacarFoto(producto);
                                               eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                               SetearValores(eMovimiento);
                                           }
                                           else
                                           {
                                               var toast1 = Toast.MakeText(this, respuesta.ToString(), ToastLength.Short);
                                               toast1.SetGravity(GravityFlags.Center, 0, 0);
                                               toast1.Show();
                                           }
                                       }
                                   }
                                   else
                                   {
                                       var toast1 = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                                       toast1.SetGravity(GravityFlags.Center, 0, 0);
                                       toast1.Show();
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

                           if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFiltroProveedor().ToString())
                           {
                               try
                               {
                                   // The provider filter shows a dialog whose spinner lists the
                                   // providers that GetFiltroProveedores returns for the unread
                                   // movements of this user and sample.
                                   View _Custom = LayoutInflater.Inflate(consumo_masivo_2019.Resource.Layout.activity_filtrodialogconspinner, null);
                                   AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                   builder.SetView(_Custom);
                                   builder.SetTitle("Proveedores");

                                   List<string> lstProveedores = this.fGrales.GetFiltroProveedores(fGrales.PerfilProveedor(), muestra, iduser, fGrales.NoLeido());

                                   if (lstProveedores.Count > 0)
                                   {
                                       var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, lstProveedores);
                                       adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                                       Spinner spinner = _Custom.FindViewById<Spinner>(Resource.Id.spinner_filtrosectores);
                                       spinner.Adapter = adapter;

                                       // objProveedor follows the spinner's selection, and only
                                       // the OK button turns it into the codempre filter.
                                       spinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>((object sender1, AdapterView.ItemSelectedEventArgs e1) =>
                                       {
                                           Spinner spinner1 = sender1 as Spinner;
                                           objProveedor = spinner1.GetItemAtPosition(e1.Position);
                                       });

                                       builder.SetPositiveButton("OK", (senderAlert, args) =>
                                       {
                                           sector = string.Empty;
                                           // Spinner items are read as "code - name", and only the
                                           // text before the first '-' is kept. For example, "123
                                           // - Foo" gives "123". It is taken only on OK, so
                                           // Cancel keeps the previous filter.
                                           codempre = objProveedor.ToString().Split('-')[0].ToString().Trim();
                                           // The sector argument is passed as an empty string,
                                           // which matches the sector just cleared above.
                                           eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, string.Empty, codempre);

                                           SetearValores(eMovimiento);

                                           return;
                                       });

                                       builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
                                       {
                                           return;
                                       });

                                       Dialog dialog = builder.Create();
                                       dialog.Show();
                                   }
                                   else
                                   {
                                       
                                       var toast1 = Toast.MakeText(this, "No hay proveedores relacionados a los movimientos para seleccionar de la lista, avise a sistemas.", ToastLength.Short);
                                       toast1.SetGravity(GravityFlags.Center, 0, 0);
                                       toast1.Show();
                                   }
                               }
                               catch (Exception ex)
                               {
                                   AvisoError(ex.Message.ToString());
                               }
                           }

                           if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemQuitarFiltroProveedor().ToString())
                           {
                               try
                               {
                                   // Removing the provider filter recomputes contador for the
                                   // current sector with no provider, then restarts from order
                                   // "1".
                                   codempre = string.Empty;

                               contador = fGrales.GetTotalesMovimientoxEstado(muestra, fGrales.NoLeido(),string.Empty,sector,codempre);
                               eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                                   
                                   if (eMovimiento != null)
                                   {
                                       SetearValores(eMovimiento);
                                   }
                                   else
                                   {
                                       
                                       var toast1 = Toast.MakeText(this,"No hay movimientos registrados, avise a sistemas.", ToastLength.Short);
                                       toast1.SetGravity(GravityFlags.Center, 0, 0);
                                       toast1.Show();
                                   }


                                   return;
                               }
                               catch (Exception ex)
                               {
                                   AvisoError(ex.Message.ToString());
                                   return;
                               }
                               finally
                               {
                                   GC.Collect();
                               }
                           }
                       };

                       menu.DismissEvent += (s2, arg2) =>
                       {
                           return;
                       };

                       menu.Show();

                   };

                //scanner Motorolas

                Symbol.XamarinEMDK.EMDKResults results = EMDKManager.GetEMDKManager(Android.App.Application.Context, this);

                // GetEMDKManager only starts the connection. The manager arrives later through
                // OnOpened, which calls InitScanner. A failed status is reported and the screen
                // stays usable without the scanner.
                if (results.StatusCode != EMDKResults.STATUS_CODE.Success)
                {
                    AvisoError("EMDKManager creación Fallida.");
                }

            } //try
            catch (Exception ex)
            {
                // The error dialog replaces a crash, so the activity stays on screen even if views
                // or handlers were left unset.
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("Error");
                builder.SetMessage(ex.Message.ToString());
                builder.SetPositiveButton("Cerrar", (senderAlert, args) =>
                {
                    return;
                });

                Dialog dialog = builder.Create();
                dialog.Show();

                return;
            }
            finally
            { GC.Collect(); }
        } //onCreate

        //Menu
        public override bool OnCreateOptionsMenu(IMenu menu)
        {

            // The flag icon depends on the user id. Convert.ToInt32 turns a null iduser into 0 and
            // throws on non-numeric text.
            int idbandera = fGrales.Get_LogoPais(Convert.ToInt32(iduser));
            MenuInflater.Inflate(consumo_masivo_2019.Resource.Menu.Menu_Ppal, menu);
            menu.FindItem(consumo_masivo_2019.Resource.Id.idmenubandera).SetIcon(idbandera);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Starts the photo screen for the product on screen with the sample, campaign, GTIN and
        /// user. The two branches differ only in the "clase" extra: TipoGtin when producto equals
        /// it, and TipoiLegible otherwise.
        /// </summary>
        public void sacarFoto(string producto)
        {
            if (producto == fGrales.TipoGtin())
            {
                var intent = new Intent(this, typeof(CapturaFoltoActivity_TC25));
                intent.PutExtra("muestra", muestra);
                intent.PutExtra("campaña", ecronograma.Campania.ToString());
                intent.PutExtra("gtin", txtproducto.Text.Trim());
                intent.PutExtra("clase", fGrales.TipoGtin());
                intent.PutExtra("iduser", iduser);
                StartActivity(intent);
            }
            else
            {
                var intent = new Intent(this, typeof(CapturaFoltoActivity_TC25));
                intent.PutExtra("muestra", muestra);
                intent.PutExtra("campaña", ecronograma.Campania.ToString());
                intent.PutExtra("gtin", txtproducto.Text.Trim());
                intent.PutExtra("clase", fGrales.TipoiLegible());
                intent.PutExtra("iduser", iduser);
                StartActivity(intent);
            }
        }

        /// <summary>
        /// Builds a web search for the product code. The code is escaped with Uri.EscapeDataString
        /// and placed in both the q and oq parameters, while the rest of the query string stays
        /// fixed. The result opens in whatever app handles ActionView.
        /// </summary>
        public void Google_Click(object sender, EventArgs e)
        {
            try
            {
                string textSearch = txtproducto.Text;

                String url = "https://www.google.com/search?source=hp&ei=CXNyXYS-LNqx5OUP-q67sAQ&q=" + System.Uri.EscapeDataString(textSearch) +
                             "&oq=" + System.Uri.EscapeDataString(textSearch) + "&gs_l=psy-ab.3...4271.4271..5282...0.0..0.49.90.2......0....2j1..gws-wiz.....0.O6XRdQh5u8w&ved=0ahUKEwjE5tzeubzkAhXaGLkGHXrXDkYQ4dUDCAU&uact=5";

                Android.Net.Uri uri = Android.Net.Uri.Parse(url);

                Intent i = new Intent(Intent.ActionView, uri);
                StartActivity(i);
                return;

            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
                return;
            }
            finally
            { GC.Collect(); }
        } //btnGoogle

        public void Finalizar_Click(object sender, EventArgs e)
        {
            try
            {
                // The reply to AceptarFinalizarMaestro picks the outcome. "OK" shows the success
                // notice, whose Cerrar goes back to the main menu. "NPC" keeps the user here
                // because unread records remain. Any other reply still ends the survey, with a
                // notice to check the assortment list.
                string respuesta = fGrales.AceptarFinalizarMaestro(muestra);

                if (respuesta == "OK")
                {
                    AvisoFinalizacionMaestro(muestra);

                }
                else if (respuesta == "NPC")
                {
                    var toast1 = Toast.MakeText(this, "El maestro no se puede cerrar, han quedado registros sin leer.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                }
                else
                {
                    AvisoInformacionFinRelevamiento("El Relevamiento ha finalizado, pero deberá ingresar al listado del surtido para controlar lo cargado.");

                }

                return;
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
                return;
            }
            finally
            { GC.Collect(); }
        } //btnFinalizar

        /// <summary>
        /// Opens the faltante dialog for the product on screen. The user picks a motive from the
        /// spinner or types its code. A quantity is asked for only when the motive requires one,
        /// and the last motive given to this product in this chain and store is shown as a hint.
        /// Since the dialog does not block, callers continue while it is open.
        /// </summary>
        public void ProcesarFaltante()
        {
            try
            {
                View _Custom = LayoutInflater.Inflate(consumo_masivo_2019.Resource.Layout.activity_motivos, null);
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetView(_Custom);
                builder.SetTitle("Faltante");

                botonOk = _Custom.FindViewById<ImageButton>(Resource.Id.btnOk);
                InputMotivo = _Custom.FindViewById<EditText>(Resource.Id.txtMotivoIngresado);
                gtinActual = _Custom.FindViewById<EditText>(Resource.Id.txtGtinActualMotivos);
                titulo = _Custom.FindViewById<TextView>(Resource.Id.titulomotivos);
                cantidad = _Custom.FindViewById<EditText>(Resource.Id.txtCantidad);
                motivoAnterior = _Custom.FindViewById<TextView>(Resource.Id.txtAnterior);

                titulo.Visibility = ViewStates.Gone;
                cantidad.Visibility = ViewStates.Gone;

                gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
                gtinActual.Enabled = false;


                // The previous motive is looked up by chain, store and product code. An empty
                // reply hides the hint row.
                string unMotivoAnterior = fGrales.GetMotivoAnterior(Convert.ToInt32(ecronograma.IdCadena),
                    Convert.ToInt32(ecronograma.IdLocaL),txtproducto.Text.Trim());

                if (unMotivoAnterior != string.Empty)
                {
                    motivoAnterior.Text = "Ultima Asignación: " + unMotivoAnterior;
                    motivoAnterior.Visibility = ViewStates.Visible;
                }
                else
                {
                    motivoAnterior.Text = string.Empty;
                    motivoAnterior.Visibility = ViewStates.Gone;
                }

                // The small OK button inside the layout only selects a motive from the typed code;
                // it does not save anything. An empty entry is refused with a toast.
                botonOk.Click += (d, e) =>
                {
                    if (InputMotivo.Text != string.Empty)
                    {
                        GetItemSpinner(_Custom, InputMotivo.Text);
                    }
                    else
                    {
                        var toast1 = Toast.MakeText(this, "Debe ingresar un motivo.", ToastLength.Short);
                        toast1.SetGravity(GravityFlags.Center, 0, 0);
                        toast1.Show();
                    }

                    return;
                };

                // The spinner is filled and its selection handler attached before the dialog is
                // shown.
                GetItemSpinner(_Custom, string.Empty);

                builder.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    gtin = txtproducto.Text;

                    // cantidad stays hidden and empty unless the chosen motive requires a
                    // quantity, and its text is sent unchanged.
                    Resultado = fGrales.AceptarFaltante(gtin, muestra, motivo,cantidad.Text, fGrales.PrimerRelevamiento());

                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        var toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
                        toast1.SetGravity(GravityFlags.Center, 0, 0);
                        toast1.Show();
                        // A rejected faltante opens a fresh dialog, so the user retries with an
                        // empty form and the previous selection lost.
                        ProcesarFaltante();
                    }

                    return;
                });

                builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
                {
                    return;
                });

                Dialog dialog = builder.Create();
                dialog.Show();

                return;

            } //try
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
                return;
            }
            finally
            { GC.Collect(); }
        } //metodo ProcesarFaltante

        /// <summary>
        /// Works on the spinner of the faltante dialog in two modes. With an empty motivoIngresado
        /// it fills the spinner from GetMotivosRALLEVAN and attaches the selection handler. With a
        /// typed code it looks that code up in the same list and moves the spinner to it.
        /// </summary>
        public void GetItemSpinner(View custom,string motivoIngresado)
        {
            Spinner mySpinnerMotivos;
            if (motivoIngresado == string.Empty)
            {
                List<string> lstMotivos = this.fGrales.GetMotivosRALLEVAN(iduser);

                var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, lstMotivos);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                mySpinnerMotivos = custom.FindViewById<Spinner>(Resource.Id.spinMotivos);

                mySpinnerMotivos.Adapter = adapter;

                mySpinnerMotivos.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>((object sender, AdapterView.ItemSelectedEventArgs e) =>
                {
                    Spinner spinner = sender as Spinner;
                    // Every selection stores the item in motivo and shows or hides the quantity
                    // field, according to the code before the first '-'.
                    motivo = spinner.GetItemAtPosition(e.Position);

                    // For example, "7 - Foo" splits into "7 " and " Foo", and the trimmed "7" is
                    // checked by VerificarCantidadMotivo.
                    string[] separadas = motivo.ToString().Split('-');

                    if (fGrales.VerificarCantidadMotivo(separadas[0].ToString().Trim()))
                    {
                        titulo.Visibility = ViewStates.Visible;
                        cantidad.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        titulo.Visibility = ViewStates.Gone;
                        cantidad.Visibility = ViewStates.Gone;
                    }

                });

                return;
            }
            else
            {
                mySpinnerMotivos = custom.FindViewById<Spinner>(Resource.Id.spinMotivos);

                List<string> lstMotivos = this.fGrales.GetMotivosRALLEVAN(iduser);

                // GetPosicion returns -1 when the typed code is not in the list. The spinner is
                // then left as it was and the entry box is cleared.
                int posicion = fGrales.GetPosicion(lstMotivos, motivoIngresado);

                if (posicion == -1)
                {
                    var toast1 = Toast.MakeText(this, "El motivo ingresado " + motivoIngresado.ToString() + " no existe.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    InputMotivo.Text = string.Empty;

                }
                else
                {
                    // Moving the spinner fires its ItemSelected handler when the position changes.
                    // That handler updates motivo and the quantity field exactly as a manual pick
                    // would.
                    mySpinnerMotivos.SetSelection(posicion);

                    var toast1 = Toast.MakeText(this, "Motivo asignado " + motivoIngresado.ToString(), ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    InputMotivo.Text = string.Empty;
                }
            }
        } //getItemSpinner

        /// <summary>
        /// Tells the user that the sample has no product left to read. Cerrar only dismisses the
        /// dialog and leaves the locked screen in place.
        /// </summary>
        public void AvisoNoHayMovimientos(string muestra)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage("No hay mas productos que hayan quedado para leer en la muestra " + muestra + " , debera finalizar la Muestra");
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        } //Aviso No Hay Movimientos

        public void AvisoFinalizacionMaestro(string muestra)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage("El relevamiento de la muestra "+muestra+" finalizo exitosamente, puede controlar lo relevado en el listado del surtido.");
            // Cerrar returns to the main menu with the session extras. FinishAffinity then closes
            // this activity and the ones below it in the task, so back cannot return to a closed
            // sample.
            builder.SetNegativeButton("Cerrar", (senderAlert, clickArgs) =>
            {

                Intent MenuPpalRalleVan = new Intent(this, typeof(MenuPpalRalleVanActivity));

                MenuPpalRalleVan.PutExtra("iduser", iduser);
                MenuPpalRalleVan.PutExtra("tipo", tipo);
                MenuPpalRalleVan.PutExtra("perfil", perfil);
                MenuPpalRalleVan.PutExtra("muestra", muestra);
                StartActivity(MenuPpalRalleVan);

                FinishAffinity();
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        } //Aviso Finalizacion Maestro

        public void AvisoFinalizacionLectura()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage("No hay mas productos para leer, debería finalizar el Maestro");
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        } //Aviso Finalizacion Lectura

        /// <summary>
        /// Shows any error text in a modal dialog with a single Cerrar button. Most handlers here
        /// route their caught exceptions to it.
        /// </summary>
        public void AvisoError(string error)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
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
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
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
        /// After the message is closed, the combined popup opens again for the same movement and
        /// mode, so the user goes back to the data entry.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpCantidadFrentePrecio(string mensaje, EntidadMovimientos mov, string estado)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpCuasifaltantePrecioFrente(mov,estado);

                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// After the message is closed, the cuasifaltante-only popup opens again for the given
        /// movement.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpCantidad(string mensaje, EntidadMovimientos mov)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpCuasifaltante(mov);

                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// After the message is closed, the price popup of the no encontrado path opens again.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpPrecioNoEncontrado(string mensaje)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpPrecioNoEncontrado();

                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// After the message is closed, the price popup of the faltante path opens again, and it
        /// leads to the faltante dialog.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpPrecioFaltante(string mensaje)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpPrecioFaltante();

                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// After the message is closed, the frente popup opens again for the product on screen.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpFrente(string mensaje)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpFrenteProducto();

                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        public void AvisoInformacionFinRelevamiento(string mensaje)
        {

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());
            builder.SetNegativeButton("Cerrar", (senderAlert, clickArgs) =>
            {
                // As with the success notice, Cerrar goes back to the main menu and FinishAffinity
                // closes this screen's task stack.
                Intent MenuPpalRalleVan = new Intent(this, typeof(MenuPpalRalleVanActivity));

                MenuPpalRalleVan.PutExtra("iduser", iduser);
                MenuPpalRalleVan.PutExtra("tipo", tipo);
                MenuPpalRalleVan.PutExtra("perfil", perfil);
                MenuPpalRalleVan.PutExtra("muestra", muestra);
                StartActivity(MenuPpalRalleVan);

                FinishAffinity();

            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Puts the screen in its no-movement state. The product fields are cleared, and the
        /// buttons that query or change a movement are disabled, including the options menu button.
        /// </summary>
        public void DeshabilitarBotonesRelevamiento()
        {
            txtCadena.SetText(string.Empty, TextView.BufferType.Editable);
            txtOrden.SetText("0", TextView.BufferType.Editable);
            txtproducto.SetText(string.Empty, TextView.BufferType.Editable);
            txtDescripcion.SetText(string.Empty, TextView.BufferType.Editable);
            txtLeido.SetText(string.Empty, TextView.BufferType.Editable);
            // "x" marks the counter as empty while every navigation and status button is disabled.
            // The order "0" keeps the order field a number for the scan handlers, matching no
            // product.
            txtContadorHasta.SetText("x", TextView.BufferType.Editable);
            btnCambioCodigo.Enabled = false;
            btnFaltante.Enabled = false;
            btnNoEncontrado.Enabled = false;
            btnHaciaAdelante.Enabled = false;
            btnHaciaAtras.Enabled = false;
            btnSectores.Enabled = false;
        }

        /// <summary>
        /// Moves forward with GetMovimientoPorOrdenAscendente from the shown order plus one, under
        /// the current filters. For example, with order 5 on screen it asks from "6". When nothing
        /// comes back, the screen is left unchanged and no finalization is attempted.
        /// </summary>
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
             

            try
            {
                // A non-numeric order text makes Convert.ToInt32 throw, and the catch below
                // reports the error.
                int ordenAct = Convert.ToInt32(txtOrden.Text) + 1;

                EntidadMovimientos eMovimientos = fGrales.GetMovimientoPorOrdenAscendente(muestra, ordenAct.ToString(),contador,string.Empty,string.Empty,sector,codempre);

                if (eMovimientos != null)
                {
                    SetearValores(eMovimientos);
                }

                return;

            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());

                return;
            }
            finally
            { GC.Collect(); }
        }

        /// <summary>
        /// Moves back with GetMovimientoPorOrdenDescendente from the shown order minus one. This
        /// lookup takes the filters but not contador, and a null result leaves the screen
        /// unchanged.
        /// </summary>
        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            

            try
            {
                int ordenAct = Convert.ToInt32(txtOrden.Text) - 1;

                EntidadMovimientos eMovimientos = fGrales.GetMovimientoPorOrdenDescendente(muestra, ordenAct.ToString(),string.Empty,string.Empty,sector,codempre);

                if (eMovimientos != null)
                {
                    SetearValores(eMovimientos);
                }

                return;

            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());

                return;
            }
            finally
            { GC.Collect(); }
        }

        /// <summary>
        /// The empty override makes the hardware back key do nothing here. The action bar's Home
        /// arrow is the way out, and it rebuilds the menu with the session extras.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Home starts the main menu with the session extras and closes this task's
                // activities through FinishAffinity, so a new menu instance takes their place.
                case Android.Resource.Id.Home:
                    Intent MenuPpalMF = new Intent(this, typeof(MenuPpalRalleVanActivity));
                    MenuPpalMF.PutExtra("iduser", iduser);
                    MenuPpalMF.PutExtra("tipo", tipo);
                    MenuPpalMF.PutExtra("perfil", perfil);
                    MenuPpalMF.PutExtra("muestra", muestra);
                    StartActivity(MenuPpalMF);
                    FinishAffinity();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
        //end Menu

        public void SetearValores(EntidadMovimientos movimiento)
        {
            // Shows a movement's order, code, description, status and counter. A null movement
            // locks the screen and calls Finalizar_Click, so any action whose reload finds nothing
            // more under the current filters tries to close the sample.
            try
            {
                if (movimiento != null)
                {
                    // The description comes from fGrales.SetDescripcion and is built from the
                    // whole movement, not only from its code.
                    string DescGtin = fGrales.SetDescripcion(movimiento);

                    // Showing another product closes any open code change, so a code entered for
                    // the previous product is not applied to the new one.
                    if (txtCambioCodigo.Visibility == ViewStates.Visible)
                    {
                        txtCambioCodigo.Text = string.Empty;
                        txtCambioCodigo.Visibility = ViewStates.Gone;
                        btnOk.Visibility = ViewStates.Gone;
                        btnCancelar.Visibility = ViewStates.Gone;
                    }

                    txtOrden.SetText(movimiento.Orden.ToString(), TextView.BufferType.Editable);

                    txtproducto.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);

                    txtDescripcion.SetText(DescGtin, TextView.BufferType.Editable);

                    txtLeido.SetText(movimiento.EstadoLectura.ToString().ToUpper(), TextView.BufferType.Editable);

                    // The counter text comes from the movement's own Contador, not from the
                    // contador field used in lookups.
                    txtContadorHasta.SetText(movimiento.Contador, TextView.BufferType.Editable);

                }
                else
                {
                    DeshabilitarBotonesRelevamiento();
                    Finalizar_Click(new object(), new EventArgs());
                }

            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        } //setear valores

        /// <summary>
        /// Asks for the pending data of a movement in one popup, showing only the fields whose
        /// state still marks them as pending. estado says how to continue after its OK.
        /// Cambiocodigo reveals the code-change input, ProductoIlegible accepts the product as
        /// illegible and opens the photo screen, and Leido carries on as a scan would.
        /// </summary>
        public void AbrirPopUpCuasifaltantePrecioFrente(EntidadMovimientos movimiento, string estado)
        {
            View _Custom = LayoutInflater.Inflate(consumo_masivo_2019.Resource.Layout.activity_popupmovimientocantidadvprecioprecio, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(_Custom);
            builder.SetTitle("Información");

            gtinActual = _Custom.FindViewById<EditText>(Resource.Id.txtGtinMovCan);
            cantidadCuasifaltante = _Custom.FindViewById<EditText>(Resource.Id.txtCantidadCuasifaltante);
            cantidadPrecio = _Custom.FindViewById<EditText>(Resource.Id.txtCantidadPrecio);
            cantidadFrente = _Custom.FindViewById<EditText>(Resource.Id.txtCantidadFrente);
            cantidadLote = _Custom.FindViewById<EditText>(Resource.Id.txtCantidadLote);
            // OnDateSet writes into the expiry field of the popup opened most recently.
            cantidadVencimiento = _Custom.FindViewById<EditText>(Resource.Id.txtCantidadVencimiento);
            spCuasifaltante = _Custom.FindViewById<Space>(Resource.Id.SpCantidadCuasifaltante);
            spFrente = _Custom.FindViewById<Space>(Resource.Id.SpFrente);
            spPrecio = _Custom.FindViewById<Space>(Resource.Id.SpPrecio);
            spLote = _Custom.FindViewById<Space>(Resource.Id.SpCantidadLote);
            spVencimiento = _Custom.FindViewById<Space>(Resource.Id.SpCantidadVencimiento);

            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            // Tapping the expiry field opens a date picker instead of the keyboard entry.
            cantidadVencimiento.Click += (sender, e) =>
            {

                var dt = DateTime.Today;
                // DatePickerDialog counts months from zero, hence the minus one, and MinDate set
                // to today keeps past dates out of the picker.
                DatePickerDialog datePickerDialog = new DatePickerDialog(this, OnDateSet, dt.Year, dt.Month - 1, dt.Day);
                datePickerDialog.DatePicker.MinDate = new DateTimeOffset(dt).ToUnixTimeMilliseconds();
                datePickerDialog.Show();
            };

            // Each field and its spacer stay visible only when the matching state equals its
            // fGrales marker, so hidden fields keep empty text.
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

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                // && binds tighter than ||, so each empty-field test pairs with its own state
                // check. For example, an empty precio counts only if the movement's EstadoPrecio
                // equals Precio(). A cuasifaltante of "0" is refused like an empty one.
                if ((cantidadCuasifaltante.Text == string.Empty || Convert.ToInt32(cantidadCuasifaltante.Text) == 0) && movimiento.EstadoCuasifaltante == fGrales.Cuasifaltante()
                || (cantidadFrente.Text == string.Empty && movimiento.EstadoFrenteProducto == fGrales.FrenteProducto()
                || (cantidadPrecio.Text == string.Empty && movimiento.EstadoPrecio == fGrales.Precio()
                || (cantidadLote.Text == string.Empty && movimiento.EstadoLote == fGrales.Lote()
                || (cantidadVencimiento.Text == string.Empty && movimiento.EstadoVencimiento == fGrales.Vencimiento())))))
                {
                    var toast1 = Toast.MakeText(this,"Debe ingresar todas las cantidades solicitadas.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    // A refusal opens a fresh popup for the same movement and mode, so values
                    // already typed are lost.
                    AbrirPopUpCuasifaltantePrecioFrente(movimiento,estado);

                    return;
                }

                // All quantity texts are sent in one call, with hidden ones as empty strings,
                // together with the movement's CuasifaltanteSeteado value.
                Resultado = fGrales.AceptarCuasifaltantePrecioFrente(gtinActual.Text, muestra, cantidadCuasifaltante.Text,movimiento.CuasifaltanteSeteado
                    , cantidadPrecio.Text, cantidadFrente.Text, cantidadLote.Text,cantidadVencimiento.Text);

                if (Resultado != "OK")
                {
                    var toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    // On a rejected reply the toast is the only feedback, and the action that
                    // opened the popup does not continue.
                    return;
                }
                else
                {
                    if (estado == fGrales.Cambiocodigo())
                    {
                        txtCambioCodigo.Visibility = ViewStates.Visible;
                        btnOk.Visibility = ViewStates.Visible;
                        btnCancelar.Visibility = ViewStates.Visible;
                    }

                    if(estado == fGrales.ProductoIlegible())
                    {
                        string respuesta = fGrales.AceptarProductoIlegible(muestra, txtproducto.Text.Trim());

                        if (respuesta == "OK")
                        {
                            sacarFoto(producto);
                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                            SetearValores(eMovimiento);
                        }
                        else
                        {
                            var toast1 = Toast.MakeText(this, respuesta.ToString(), ToastLength.Short);
                            toast1.SetGravity(GravityFlags.Center, 0, 0);
                            toast1.Show();
                        }
                    }

                    if(estado == fGrales.Leido())
                    {
                        // The Leido path repeats the scan flow. With order 5 on screen,
                        // ordenActual is 5 and ordenSiguiente is 6, and the gtin field set by the
                        // scan picks the movement.
                        int ordenSiguiente = Convert.ToInt32(txtOrden.Text) + 1;
                        int ordenActual = Convert.ToInt32(txtOrden.Text);

                        EntidadMovimientos eMovimientos = fGrales.GetMovimientoPorGtin(muestra, gtin, fGrales.PrimerRelevamiento());
                        if (eMovimientos != null)
                        {
                            SeguirProcesando(eMovimientos, ordenActual, ordenSiguiente, muestra);
                        }

                    }
                } //else
            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                return;
            });


            Dialog dialog = builder.Create();
            dialog.Show();
        } //AbrirPopUpCuasifaltantePrecioFrente

        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
                // The chosen date is written as two-digit day and month with a four-digit year,
                // separated by slashes.
                cantidadVencimiento.Text = e.Date.ToString("dd/MM/yyyy");
        } //OnDateSet

        /// <summary>
        /// Asks only for the cuasifaltante quantity of a movement. An empty or zero value is
        /// refused and a fresh popup opens.
        /// </summary>
        public void AbrirPopUpCuasifaltante(EntidadMovimientos movimiento)
        {
            View _Custom = LayoutInflater.Inflate(consumo_masivo_2019.Resource.Layout.activity_popupmovimientocantidad, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(_Custom);
            builder.SetTitle("Información");

            gtinActual = _Custom.FindViewById<EditText>(Resource.Id.txtGtinMovCan);
            cantidadCuasifaltante = _Custom.FindViewById<EditText>(Resource.Id.txtCantidadCuasifaltante);

            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);

            gtinActual.Enabled = false;

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidadCuasifaltante.Text == string.Empty || Convert.ToInt32(cantidadCuasifaltante.Text) == 0)
                {
                    var toast1 = Toast.MakeText(this, "Debe ingresar una cantidad superior a cero.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    AbrirPopUpCuasifaltante(movimiento);

                    return;
                }

                Resultado = fGrales.AceptarCuasifaltante(gtinActual.Text, muestra, cantidadCuasifaltante.Text,movimiento.CuasifaltanteSeteado);

                if (Resultado == "OK")
                {
                    // After an accepted quantity, the screen restarts from order "1" under the
                    // current filters.
                    eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",contador,string.Empty,string.Empty,sector,codempre);
                    SetearValores(eMovimiento);
                    return;
                }
                else
                {
                    // Any reply other than "OK" shows this fixed text, not the reply itself.
                    var toast1 = Toast.MakeText(this,"No se pudo obtener el movimiento.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();
                    return;
                }
            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        } //AbrirPopUpCuasifaltante

        /// <summary>
        /// Asks for a price before recording no encontrado. A missing price reopens the popup
        /// empty. After an accepted price, AceptaNoEncuentro uses the gtin field set by the no
        /// encontrado button, and the screen reloads from the current order.
        /// </summary>
        public void AbrirPopUpPrecioNoEncontrado()
        {
            View _Custom = LayoutInflater.Inflate(consumo_masivo_2019.Resource.Layout.activity_popupmovimientocantidadprecio, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(_Custom);
            builder.SetTitle("Informe de Precio");

            gtinActual = _Custom.FindViewById<EditText>(Resource.Id.txtGtinMovCan);
            cantidad = _Custom.FindViewById<EditText>(Resource.Id.txtCantidadPrecio);

            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if(cantidad.Text == string.Empty)
                {
                    var toast1 = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    AbrirPopUpPrecioNoEncontrado();
                    return;
                }

                Resultado = fGrales.AceptarPrecio(gtinActual.Text, muestra, cantidad.Text);

                if (Resultado == "OK")
                {
                    fGrales.AceptaNoEncuentro(gtin, muestra, fGrales.PrimerRelevamiento());
                    eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                    SetearValores(eMovimiento);
                    return;
                }
                else
                {
                    var toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    return;
                }
            }); //builder positive

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        } //AbrirPopUpPrecioNoEncontrado

        /// <summary>
        /// Asks for a price before the faltante dialog. An accepted price only opens that dialog,
        /// and its OK saves the faltante and reloads the screen.
        /// </summary>
        public void AbrirPopUpPrecioFaltante()
        {
            View _Custom = LayoutInflater.Inflate(consumo_masivo_2019.Resource.Layout.activity_popupmovimientocantidadprecio, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(_Custom);
            builder.SetTitle("Informe de Precio");

            gtinActual = _Custom.FindViewById<EditText>(Resource.Id.txtGtinMovCan);
            cantidad = _Custom.FindViewById<EditText>(Resource.Id.txtCantidadPrecio);

            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text == string.Empty)
                {
                    var toast1 = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    AbrirPopUpPrecioFaltante();

                    return;
                }

                Resultado = fGrales.AceptarPrecio(gtinActual.Text, muestra, cantidad.Text);

                if (Resultado == "OK")
                {
                    ProcesarFaltante();
                }
                else
                {
                    var toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();
                }

                return;
            }); //builder positive

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        } //AbrirPopUpPrecioFaltante

        /// <summary>
        /// Asks for the frente quantity of the product on screen. An accepted value restarts the
        /// screen from order "1" under the current filters.
        /// </summary>
        public void AbrirPopUpFrenteProducto()
        {
            View _Custom = LayoutInflater.Inflate(consumo_masivo_2019.Resource.Layout.activity_popupmovimientocantidadfrente, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(_Custom);
            builder.SetTitle("Informe de Frente por Producto");

            gtinActual = _Custom.FindViewById<EditText>(Resource.Id.txtGtinMovCan);
            cantidad = _Custom.FindViewById<EditText>(Resource.Id.txtCantidadFrente);

            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text == string.Empty)
                {
                    var toast1 = Toast.MakeText(this, "Debe ingresar un cantidad por frente.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    AbrirPopUpFrenteProducto();
                    return;
                }

                Resultado = fGrales.AceptarFrente(gtinActual.Text, muestra, cantidad.Text);
            

                if (Resultado == "OK")
                {
                    eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",contador,string.Empty,string.Empty,sector,codempre);
                    SetearValores(eMovimiento);
                    return;
                }
                else
                {
                    var toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();

                    return;
                }
            }); //builder positive

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        } //AbrirPopUpFrenteProducto

        /// <summary>
        /// Lists the given sectors as radio buttons and applies the chosen one as the sector
        /// filter. OK restarts from order "1" with that sector. Cancel clears the filter and
        /// restarts from order "1" without one.
        /// </summary>
        public void AbrirPopUpSectores(IList<string> lstSectores)
        {
            int id = 0;
            

            View _Custom = LayoutInflater.Inflate(consumo_masivo_2019.Resource.Layout.activity_popupmovimientosectores, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(_Custom);
            builder.SetTitle("Filtro por Sectores");

            RadioGroup rdogroup = _Custom.FindViewById<RadioGroup>(Resource.Id.radiogroup);
            rdogroup.ClearCheck();
            rdogroup.RemoveAllViews();

            foreach (string item in lstSectores)
            {
                id++;
                RadioButton rdbtn = new RadioButton(this);
                rdbtn.SetTextColor(Color.Black);
                rdbtn.TextSize = 18;
                rdbtn.Text = item.ToString();
                // Buttons get ids 1, 2, 3 and so on in list order, which keeps them distinct
                // inside the group.
                rdbtn.Id = id;
                rdbtn.Click += (sender, e) =>
                {
                    var rdo = sender as RadioButton;

                    string texto = rdo.Text;

                    // The sector is stored upper-cased as soon as a button is tapped, before OK,
                    // so only Cancel takes it back.
                    sector = texto.ToString().ToUpper();
                };
                rdogroup.AddView(rdbtn);
            }


            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                }
                else
                {
                    
                    // A null result only shows a toast, and the screen keeps the previous product.
                    var toast1 = Toast.MakeText(this, "No hay movimientos registrados para este sector.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();
                }
            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                sector = string.Empty;

                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                }
                else
                {

                    var toast1 = Toast.MakeText(this, "No hay movimientos registrados para este sector.", ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();
                }
            });

            Dialog dialog = builder.Create();
            dialog.Show();

        } //AbrirPopUpSectores

        /// <summary>
        /// Moves to the next order only when the movement found for the scanned code is the one on
        /// screen. For example, with order 5 shown, a code whose movement has order 5 leads to a
        /// lookup from 6, while a code at order 9 changes nothing on screen. When no next movement
        /// exists, Finalizar_Click runs.
        /// </summary>
        public void SeguirProcesando(EntidadMovimientos eMovimientos, int ordenActual, int ordenSiguiente,string muestra)
        {
            if (sector == string.Empty)
            {
                if (eMovimientos.Orden.Equals(ordenActual))
                {
                    EntidadMovimientos movimientoSiguiente = fGrales.GetMovimientoPorOrdenAscendente(muestra, ordenSiguiente.ToString(),contador,string.Empty,string.Empty,sector,codempre);
                    if (movimientoSiguiente != null)
                    {
                        SetearValores(movimientoSiguiente);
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
                    EntidadMovimientos movimientoSiguiente = fGrales.GetMovimientoPorOrdenAscendente(muestra, ordenSiguiente.ToString(),contador,string.Empty,string.Empty,sector,codempre);
                    if (movimientoSiguiente != null)
                    {
                        SetearValores(movimientoSiguiente);
                    }
                    else
                    {
                        Finalizar_Click(new object(), new EventArgs());
                    }
                }
            }
        } //metodo SeguirProcesando

        #region SCANNER        

        protected override void OnResume()
        {
            // InitScanner does nothing until OnOpened has delivered the manager, and OnOpened
            // calls it again at that point.
            base.OnResume();
            InitScanner();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Releasing the scanner on pause leaves it free for other apps, and the next OnResume
            // takes it again.
            DeinitScanner();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The whole EMDK manager is released only when the activity is destroyed; pause
            // releases just the barcode feature.
            if (emdkManager != null)
            {
                emdkManager.Release();
                emdkManager = null;
            }
        }

        void EMDKManager.IEMDKListener.OnOpened(EMDKManager emdkManager)
        {
            // The manager is stored before InitScanner, since InitScanner returns early without
            // it.
            this.emdkManager = emdkManager;         
            // Acquire the barcode manager resources
            InitScanner();
        }

        /// <summary>
        /// When the EMDK service closes, the stored manager is released and cleared, so InitScanner
        /// stays inactive until a new one arrives.
        /// </summary>
        void EMDKManager.IEMDKListener.OnClosed()
        {
            // Close the manager
            if (this.emdkManager != null)
            {
                this.emdkManager.Release();
                this.emdkManager = null;
            }
        }

        void decoders_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            SetDecoders();
        }

        /// <summary>
        /// Lists the friendly names of the supported scanners in a spinner and records which one is
        /// the default. For example, three scanners where the second is default give defaultIndex
        /// 1.
        /// </summary>
        void EnumerateScanners()
        {
            if (barcodeManager != null)
            {
                int counter = 0;
                List<string> friendlyNameList = new List<string>();
                scannerList = barcodeManager.SupportedDevicesInfo;
                if ((scannerList != null) && (scannerList.Count > 0))
                {
                    foreach (ScannerInfo scnInfo in scannerList)
                    {
                        friendlyNameList.Add(scnInfo.FriendlyName);
                        if (scnInfo.IsDefaultScanner)
                        {
                            defaultIndex = counter;
                        }
                        ++counter;
                    }
                }

                // Set Adapter to spinner
                ArrayAdapter<string> spinnerAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, friendlyNameList);
                spinnerAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spinnerScanners.Adapter = spinnerAdapter;
            }
        }

        void InitScanner()
        {
            // The guard takes the barcode feature once per resume. DeinitScanner sets
            // barcodeManager back to null, which lets the next call take it again.
            if (emdkManager != null && barcodeManager == null)
            {
                try
                {
                    // Get the feature object such as BarcodeManager object for accessing the feature.
                    barcodeManager = (BarcodeManager)emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);
           
                    // Default scanner is selected by default
                    scanner = barcodeManager.GetDevice(BarcodeManager.DeviceIdentifier.Default);

                    if (scanner != null)
                    {
                        // Attach Data and Status listener
                        scanner.Data += scanner_Data;
                        // The status handler submits reads, so attaching it before Enable lets the
                        // first Idle state start reading.
                        scanner.Status += scanner_Status;
                        // Enable scanner
                        scanner.Enable();
                    }
                }
                catch (ScannerException e)
                {
                    displayStatus(e.Message);
                }
                catch (Exception e)
                {
                    displayStatus(e.Message);
                }
            }
        }

        void displayStatus(string status)
        {
            Java.Lang.Thread thread = Looper.MainLooper.Thread;

            if (Java.Lang.Thread.CurrentThread() == thread)
            {
            
            }
            else
            {
            }
        }

        /// <summary>
        /// Each time the scanner reports Idle, a new read is submitted if none is pending. This
        /// keeps the scanner listening after every reading without the user doing anything. A
        /// ScannerException is shown through RunOnUiThread, since the dialog needs the UI thread.
        /// </summary>
        void scanner_Status(object sender, Scanner.StatusEventArgs e)
        {
            string status = "";

            StatusData.ScannerStates state = e.P0.State;

            if (state == StatusData.ScannerStates.Idle)
            {
                try
                {
                    if (scanner.IsEnabled && !scanner.IsReadPending)
                    {
                        // Submit a new read.
                        scanner.Read();
                    }
                }
                catch (ScannerException e1)
                {
                    status = e1.Message;
                    RunOnUiThread(() => AvisoError(status));
                }
            }
        }

        /// <summary>
        /// Hands every decoded value of a successful scan to displaydata, one after another. Failed
        /// or empty results are ignored.
        /// </summary>
        void scanner_Data(object sender, Scanner.DataEventArgs e)
        {
            ScanDataCollection scanDataCollection = e.P0;

            if ((scanDataCollection != null) && (scanDataCollection.Result == ScannerResults.Success))
            {
                IList<ScanDataCollection.ScanData> scanData = scanDataCollection.GetScanData();
                foreach (ScanDataCollection.ScanData data in scanData)
                {
                    displaydata(data.Data);
                }
            }
        }

        void displaydata(string data)
        {

            // On the main thread the value is only shown in the status field. From any other
            // thread it is passed to ProcesarLectura on the UI thread, where the views can be
            // changed.
            Java.Lang.Thread thread = Looper.MainLooper.Thread;
            if (Java.Lang.Thread.CurrentThread() == thread)
            {
                txtLeido.Text = Convert.ToDouble(data.ToString()).ToString();
            }
            else
            {
                RunOnUiThread(() =>
                {
                  
                    ProcesarLectura(data);
                });
            }
        }

        /// <summary>
        /// Handles one scanned value. It fills the code-change input when that input is open.
        /// Otherwise it looks up the product, asks for pending data first, and moves on when the
        /// product on screen was read.
        /// </summary>
        public void ProcesarLectura(string data)
        {
            try
            {
                if (data != null)
                {
                    gtin = Convert.ToDouble(data.ToString()).ToString();

                    if (fGrales.IsNumeric(gtin))
                    {

                        // While a code change is open, the scan becomes the new code and no
                        // movement is looked up.
                        if (txtCambioCodigo.Visibility == ViewStates.Visible)
                        {
                            txtCambioCodigo.Text = gtin;
                        }
                        else
                        {
                            EntidadMovimientos eMovimientos = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                            if (eMovimientos != null)
                            {
                                // Pending data opens the combined popup in Leido mode, and its OK
                                // continues through SeguirProcesando just as the branch below
                                // does.
                                if ((eMovimientos.EstadoPrecio == fGrales.Precio() || eMovimientos.EstadoCuasifaltante == fGrales.Cuasifaltante()
                                    || eMovimientos.EstadoFrenteProducto == fGrales.FrenteProducto() || eMovimientos.EstadoLote == fGrales.Lote()
                                    || eMovimientos.EstadoVencimiento == fGrales.Vencimiento()))
                                {
                                    AbrirPopUpCuasifaltantePrecioFrente(eMovimientos, fGrales.Leido());
                                    return;
                                }
                                else
                                {
                                    // The next product is looked up from the order currently on
                                    // screen, so txtOrden must hold a number.
                                    int ordenSiguiente = Convert.ToInt32(txtOrden.Text) + 1;
                                    int ordenActual = Convert.ToInt32(txtOrden.Text);

                                    // GetMovimientoPorGtin is called with the first-survey marker,
                                    // and SeguirProcesando compares the movement it returns with
                                    // the order on screen.
                                    EntidadMovimientos movPorGtin = fGrales.GetMovimientoPorGtin(muestra, gtin, fGrales.PrimerRelevamiento());
                                    if (movPorGtin != null)
                                    {
                                        SeguirProcesando(movPorGtin, ordenActual, ordenSiguiente, muestra);
                                    }
                                }
                            }
                            else
                            {
                                var toast1 = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                                toast1.SetGravity(GravityFlags.Center, 0, 0);
                                toast1.Show();
                            }
                        }
                    } //if is Numeric
                }
                else //if data != null
                {
                    // A null reading only shows the no-encuentro text as a toast, and no movement
                    // is changed.
                    var toast1 = Toast.MakeText(this, fGrales.NoEncuentro().ToString(), ToastLength.Short);
                    toast1.SetGravity(GravityFlags.Center, 0, 0);
                    toast1.Show();
                } //data != null
            }
            catch (Exception)
            {
                // Every exception in this handler, including failing lookups, is reported with the
                // same wrong-format message.
                AvisoError("El Gtin tiene un formato incorrecto.");

                return;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Detaches the handlers, disables the scanner and gives back the barcode feature while
        /// keeping the EMDK manager for the next resume. A ScannerException while disabling is
        /// ignored so that the release below still runs.
        /// </summary>
        void DeinitScanner()
        {
            if (emdkManager != null)
            {
                if (scanner != null)
                {
                    try
                    {
                        scanner.Data  -= scanner_Data;
                        scanner.Status -= scanner_Status;
                        scanner.Disable();
                    }
                    catch (ScannerException)
                    {
                    }
                }

                if (barcodeManager != null)
                {
                    emdkManager.Release(EMDKManager.FEATURE_TYPE.Barcode);
                }

                // Both references are cleared so that InitScanner's guard takes the feature again
                // on resume.
                barcodeManager = null;
                scanner = null;
            }
        }

        /// <summary>
        /// Enables the EAN-8, EAN-13, Code 39 and Code 128 decoders on the current scanner. It
        /// first tries InitScanner when no scanner is held, and it changes nothing if the scanner
        /// is still missing or disabled. Configuration errors are ignored.
        /// </summary>
        void SetDecoders()
        {

            if (scanner == null)
            {
                InitScanner();
            }

            if ((scanner != null) && (scanner.IsEnabled))
            {
                try
                {
                    ScannerConfig config = scanner.GetConfig();

                    config.DecoderParams.Ean8.Enabled = true;
                    config.DecoderParams.Ean13.Enabled = true;
                    config.DecoderParams.Code39.Enabled = true;
                    config.DecoderParams.Code128.Enabled = true;

                    scanner.SetConfig(config);
                }
                catch (ScannerException)
                {
                }
            }
        }


        #endregion


    }
}
