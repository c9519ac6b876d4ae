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

namespace consumo_masivo_2019.Activity_ListadoSurtido
{
    /// <summary>
    /// The assortment list, where the auditor checks what the survey recorded. One list is shown at
    /// a time (read, missing, not found, code change or parameters), optionally narrowed by a text in
    /// the description, and its movements are stepped through one at a time with the forward and back
    /// buttons. The options button opens the movement's menu: change its code, price or front, or take
    /// a missing or not-found product back to read. Back is disabled; Up returns to the sample menu.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ListadoSurtidoActivity : Activity
    {
        string tipo, iduser, perfil, muestra, dispositivo;
        FuncionesGrales fgral = new FuncionesGrales();
        EntidadCronograma ecronograma;

        /// <summary>
        /// The movement on screen, null when the list is empty.
        /// </summary>
        EntidadMovimientos eMovimiento;

        /// <summary>
        /// The list shown: one of the Item* captions that GetMovimientoPorOrdenAscendente and
        /// GetMovimientoPorOrdenDescendente take, which GetEstadoValor also takes to build the state
        /// text.
        /// </summary>
        string filtro;
        string busqueda = string.Empty;

        TextView txtCadena, txtOrden, txtContadorHasta, txtProducto, txtDescripcion, txtEstado;
        ImageButton btnFiltroLeidos, btnFiltroFaltantes, btnFiltroNoEncontrados, btnFiltroCambioCodigo, btnFiltroParametros;
        Space spFaltantes, spNoEncontrados, spCambioCodigo;
        EditText txtBusqueda;
        ImageButton btnBuscar, btnHaciaAtras, btnOpciones, btnHaciaAdelante;
        CheckBox chkMultiMotivo;
        EditText cantidadVencimiento;

        /// <summary>
        /// The only thing the TC25 variant changes.
        /// </summary>
        protected virtual int Layout => Resource.Layout.ListadoSurtido;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                tipo = Intent.GetStringExtra("tipo");
                iduser = Intent.GetStringExtra("iduser");
                perfil = Intent.GetStringExtra("perfil");
                muestra = Intent.GetStringExtra("muestra");
                dispositivo = Intent.GetStringExtra("dispositivo");

                Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                base.OnCreate(savedInstanceState);

                SetContentView(Layout);
                txtCadena = FindViewById<TextView>(Resource.Id.txtCadena);
                btnFiltroLeidos = FindViewById<ImageButton>(Resource.Id.btnFiltroLeidos);
                btnFiltroFaltantes = FindViewById<ImageButton>(Resource.Id.btnFiltroFaltantes);
                spFaltantes = FindViewById<Space>(Resource.Id.spllbtnfaltante);
                btnFiltroNoEncontrados = FindViewById<ImageButton>(Resource.Id.btnFiltroNoEncontrados);
                spNoEncontrados = FindViewById<Space>(Resource.Id.spbtnnoencontrado);
                btnFiltroCambioCodigo = FindViewById<ImageButton>(Resource.Id.btnFiltroCambioCodigo);
                spCambioCodigo = FindViewById<Space>(Resource.Id.spllbttnCambioCodigo);
                btnFiltroParametros = FindViewById<ImageButton>(Resource.Id.btnFiltroParametros);
                txtBusqueda = FindViewById<EditText>(Resource.Id.txtBusquedaListado);
                btnBuscar = FindViewById<ImageButton>(Resource.Id.btnBuscarListado);
                txtOrden = FindViewById<TextView>(Resource.Id.textViewOrden);
                txtContadorHasta = FindViewById<TextView>(Resource.Id.txtContadorHasta);
                txtProducto = FindViewById<TextView>(Resource.Id.txtProducto);
                txtDescripcion = FindViewById<TextView>(Resource.Id.txtDescripcion);
                txtEstado = FindViewById<TextView>(Resource.Id.txtleido);
                chkMultiMotivo = FindViewById<CheckBox>(Resource.Id.chkMultiMotivo);
                btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.btnHaciaAtras);
                btnOpciones = FindViewById<ImageButton>(Resource.Id.btnOpcionesListado);
                btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.btnHaciaAdelante);

                ecronograma = fgral.GetCronogramaPorMuestra(muestra);
                txtCadena.SetText(ecronograma.DesCadena + "(" + ecronograma.DescLocal + "...)", TextView.BufferType.Editable);

                // The list branch hides the code-change, missing and not-found lists by the
                // profile's functions and the sample's stage, and the multi-reason box without
                // FUNCIONMULTICHECK.
                fgral.PermisologiaBotones(ecronograma, perfil, btnFiltroCambioCodigo, spCambioCodigo, btnFiltroFaltantes, spFaltantes, btnFiltroNoEncontrados, spNoEncontrados, chkMultiMotivo, fgral.MenuListado());

                btnFiltroLeidos.Click += (s, e) => CambiarFiltro(fgral.ItemLeidos());
                btnFiltroFaltantes.Click += (s, e) => CambiarFiltro(fgral.ItemFaltantes());
                btnFiltroNoEncontrados.Click += (s, e) => CambiarFiltro(fgral.ItemNoEncontrados());
                btnFiltroCambioCodigo.Click += (s, e) => CambiarFiltro(fgral.ItemCambioCodigo());
                btnFiltroParametros.Click += (s, e) => CambiarFiltro(fgral.ItemPrecioFrenteCantidad());
                btnBuscar.Click += (s, e) => CambiarFiltro(filtro);
                btnHaciaAdelante.Click += BtnHaciaAdelante_Click;
                btnHaciaAtras.Click += BtnHaciaAtras_Click;
                btnOpciones.Click += BtnOpciones_Click;
                chkMultiMotivo.Click += ChkMultiMotivo_Click;

                // The read list is never hidden by the profile, so it is the one shown first.
                CambiarFiltro(fgral.ItemLeidos());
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
        /// Shows the first movement of the list, searching the text currently typed.
        /// </summary>
        private void CambiarFiltro(string item)
        {
            try
            {
                filtro = item;
                busqueda = txtBusqueda.Text.Trim();
                EntidadMovimientos mov = fgral.GetMovimientoPorOrdenAscendente(muestra, "1", 0, filtro, busqueda, string.Empty, string.Empty);
                // The ascending lookup answers null when a Sector is null; the list may still
                // have movements, so the first one is then looked up by order.
                if (mov == null)
                {
                    mov = Buscar(1, 1);
                }
                SetearValores(mov);
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// GetMovimientoPorOrdenDescendente(vOrden) answers the movement of the list whose Orden is
        /// vOrden + 1, or, when that Orden is not in the list, the one with the highest Orden. A
        /// list's orders have gaps, so they are tried one by one from desde in the direction of paso
        /// (1 or -1) until one is in the list. Null when the list has none that way.
        /// </summary>
        private EntidadMovimientos Buscar(int desde, int paso)
        {
            for (int orden = desde; orden > 0; orden += paso)
            {
                EntidadMovimientos mov = fgral.GetMovimientoPorOrdenDescendente(muestra, (orden - 1).ToString(), filtro, busqueda, string.Empty, string.Empty);
                if (mov == null)
                {
                    return null;
                }
                if (mov.Orden == orden)
                {
                    return mov;
                }
                if (mov.Orden < orden)
                {
                    // The highest order of the list is below this one: nothing further forward,
                    // and going back the next candidate is that highest one.
                    if (paso > 0)
                    {
                        return null;
                    }
                    orden = mov.Orden - paso;
                }
            }
            return null;
        }

        /// <summary>
        /// When nothing comes back, the screen stays put, as in the survey.
        /// </summary>
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            try
            {
                EntidadMovimientos mov = Buscar(eMovimiento.Orden + 1, 1);
                if (mov != null)
                {
                    SetearValores(mov);
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            try
            {
                EntidadMovimientos mov = Buscar(eMovimiento.Orden - 1, -1);
                if (mov != null)
                {
                    SetearValores(mov);
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// After a change, shows the same movement again if it is still in the list, otherwise the
        /// next one, otherwise the previous one.
        /// </summary>
        private void Refrescar()
        {
            try
            {
                int orden = eMovimiento.Orden;
                EntidadMovimientos mov = Buscar(orden, 1);
                if (mov == null)
                {
                    mov = Buscar(orden - 1, -1);
                }
                SetearValores(mov);
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        public void SetearValores(EntidadMovimientos mov)
        {
            eMovimiento = mov;
            bool hay = mov != null;
            btnHaciaAtras.Enabled = hay;
            btnHaciaAdelante.Enabled = hay;
            btnOpciones.Enabled = hay;
            chkMultiMotivo.Enabled = hay;

            if (hay)
            {
                // The order is the movement's place in the whole sample; the counter is how many
                // movements the list holds.
                txtOrden.SetText(mov.Orden.ToString(), TextView.BufferType.Editable);
                txtContadorHasta.SetText(mov.Contador, TextView.BufferType.Editable);
                txtProducto.SetText(mov.CodigoEan, TextView.BufferType.Editable);
                txtDescripcion.SetText(fgral.SetDescripcion(mov), TextView.BufferType.Editable);
                txtEstado.SetText(fgral.GetEstadoValor(mov, filtro) ?? string.Empty, TextView.BufferType.Editable);
                chkMultiMotivo.Checked = mov.checkMultiMotivo == "1";
            }
            else
            {
                txtOrden.SetText(String.Empty, TextView.BufferType.Editable);
                txtContadorHasta.SetText("0", TextView.BufferType.Editable);
                txtProducto.SetText(String.Empty, TextView.BufferType.Editable);
                txtDescripcion.SetText(String.Empty, TextView.BufferType.Editable);
                txtEstado.SetText(String.Empty, TextView.BufferType.Editable);
                chkMultiMotivo.Checked = false;

                Toast t = Toast.MakeText(this, "No hay productos en el listado " + filtro + ".", ToastLength.Short);
                t.SetGravity(GravityFlags.Center, 0, 0);
                t.Show();
            }
        }

        private void ChkMultiMotivo_Click(object sender, EventArgs e)
        {
            if (eMovimiento != null)
            {
                fgral.ProcesarMultimotivos(eMovimiento.CodigoEan, chkMultiMotivo.Checked, muestra);
                eMovimiento.checkMultiMotivo = chkMultiMotivo.Checked ? "1" : "0";
            }
        }

        /// <summary>
        /// The movement's menu. PermisologiaMenu hides what the profile or the sample's stage does
        /// not allow; PermisologiaMenuListado and PermisoBitacora hide the items this screen never
        /// offers. Taking a product back to read is offered only for a movement in that state.
        /// </summary>
        private void BtnOpciones_Click(object sender, EventArgs e)
        {
            try
            {
                if (eMovimiento == null)
                {
                    return;
                }
                EntidadMovimientos mov = eMovimiento;
                PopupMenu menu = new PopupMenu(this, btnOpciones);
                menu.Inflate(Resource.Menu.menuListadoSurtido);
                fgral.PermisologiaMenu(menu, perfil, ecronograma.Campania, ecronograma.Estado);
                fgral.PermisologiaMenuListado(menu);
                fgral.PermisoBitacora(menu);
                if (mov.EstadoLectura != fgral.Faltante())
                {
                    menu.Menu.FindItem(Resource.Id.idQuitarFaltante).SetVisible(false);
                }
                if (mov.EstadoLectura != fgral.NoEncuentro())
                {
                    menu.Menu.FindItem(Resource.Id.idModificarNoEncontrado).SetVisible(false);
                }

                menu.MenuItemClick += (object s1, PopupMenu.MenuItemClickEventArgs arg1) =>
                {
                    try
                    {
                        switch (arg1.Item.ItemId)
                        {
                            case Resource.Id.idModificarCodigo:
                                AbrirPopUpCambioCodigo(mov);
                                break;
                            case Resource.Id.idModificarPrecio:
                                AbrirPopUpPrecio(mov);
                                break;
                            case Resource.Id.idModificarFacing:
                                AbrirPopUpFrenteProducto(mov);
                                break;
                            case Resource.Id.idQuitarFaltante:
                            case Resource.Id.idModificarNoEncontrado:
                                // Marks the product read and blanks its sub-reason and stock.
                                if (fgral.GetMovimientoPorGtinSinEstado(muestra, mov.CodigoEan, mov.Releva) != null)
                                {
                                    Refrescar();
                                }
                                else
                                {
                                    AvisoInformacion("No se pudo obtener el movimiento.");
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        AvisoError(ex.Message.ToString());
                    }
                };
                menu.Show();
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        public void AbrirPopUpCambioCodigo(EntidadMovimientos movimiento)
        {
            var view = LayoutInflater.Inflate(Resource.Layout.popupCambioCodigoListado, null);

            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Cambio de Código");
            EditText gtinActual = view.FindViewById<EditText>(Resource.Id.txtgtin);
            EditText gtinNuevo = view.FindViewById<EditText>(Resource.Id.txtCambioCodigo);
            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
            gtinActual.Enabled = false;
            gtinNuevo.Text = movimiento.CambioCodigo ?? string.Empty;

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                string nuevo = gtinNuevo.Text.Trim();
                // The survey only takes numeric codes (scanned); a typed one is held to the same.
                if (nuevo == string.Empty || !fgral.IsNumeric(nuevo))
                {
                    Toast t = Toast.MakeText(this, "Debe ingresar un código numérico.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    AbrirPopUpCambioCodigo(movimiento);
                    return;
                }
                string resultado = fgral.AceptarCambioCodigo(nuevo, movimiento.CodigoEan, muestra, movimiento.Releva);
                if (resultado == "OK")
                {
                    Refrescar();
                }
                else
                {
                    Toast t = Toast.MakeText(this, resultado, ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                }
            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// The survey's selection popup with only the price, plus the lot and expiry where the
        /// movement has them. The current values are filled in. An empty lot or expiry leaves it as
        /// it is.
        /// </summary>
        public void AbrirPopUpPrecio(EntidadMovimientos movimiento)
        {
            var view = LayoutInflater.Inflate(Resource.Layout.popupseleccion, null);

            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Informe de Precio");
            EditText gtinActual = view.FindViewById<EditText>(Resource.Id.txtgtin);
            EditText cantidadPrecio = view.FindViewById<EditText>(Resource.Id.txtcantidadPrecio);
            EditText cantidadLote = view.FindViewById<EditText>(Resource.Id.txtcantidadLote);
            cantidadVencimiento = view.FindViewById<EditText>(Resource.Id.txtcantidadVencimiento);
            view.FindViewById<EditText>(Resource.Id.txtcantidadCuasi).Visibility = ViewStates.Gone;
            view.FindViewById<Space>(Resource.Id.spCuasifaltante).Visibility = ViewStates.Gone;
            view.FindViewById<EditText>(Resource.Id.txtcantidadFrente).Visibility = ViewStates.Gone;
            view.FindViewById<Space>(Resource.Id.spFrente).Visibility = ViewStates.Gone;

            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
            gtinActual.Enabled = false;
            cantidadPrecio.Text = movimiento.Precio ?? string.Empty;
            cantidadLote.Text = movimiento.Lote ?? string.Empty;
            cantidadVencimiento.Text = movimiento.Vencimiento ?? string.Empty;

            bool conLote = movimiento.EstadoLote == fgral.Lote();
            bool conVencimiento = movimiento.EstadoVencimiento == fgral.Vencimiento();
            if (!conLote)
            {
                cantidadLote.Visibility = ViewStates.Gone;
                view.FindViewById<Space>(Resource.Id.spLote).Visibility = ViewStates.Gone;
            }
            if (!conVencimiento)
            {
                cantidadVencimiento.Visibility = ViewStates.Gone;
                view.FindViewById<Space>(Resource.Id.spVencimiento).Visibility = ViewStates.Gone;
            }

            cantidadVencimiento.Click += delegate (object sender, EventArgs e)
            {
                var today = DateTime.Today;
                var picker = new DatePickerDialog(this, OnDateSet, today.Year, today.Month - 1, today.Day);
                picker.DatePicker.MinDate = new DateTimeOffset(today).ToUnixTimeMilliseconds();
                picker.Show();
            };

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidadPrecio.Text == string.Empty)
                {
                    Toast t = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    AbrirPopUpPrecio(movimiento);
                    return;
                }
                string resultado = fgral.AceptarPrecio(movimiento.CodigoEan, muestra, cantidadPrecio.Text);
                if (resultado == "OK" && conLote)
                {
                    resultado = fgral.AceptarLote(movimiento.CodigoEan, muestra, cantidadLote.Text);
                }
                if (resultado == "OK" && conVencimiento)
                {
                    resultado = fgral.AceptarVencimiento(movimiento.CodigoEan, muestra, cantidadVencimiento.Text);
                }

                if (resultado == "OK")
                {
                    Refrescar();
                }
                else
                {
                    Toast t = Toast.MakeText(this, resultado, ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                }
            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            cantidadVencimiento.Text = e.Date.ToString("dd/MM/yyyy");
        }

        public void AbrirPopUpFrenteProducto(EntidadMovimientos movimiento)
        {
            var view = LayoutInflater.Inflate(Resource.Layout.popupFrente, null);

            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Informe de Frente por Producto");
            EditText gtinActual = view.FindViewById<EditText>(Resource.Id.txtgtin);
            EditText cantidad = view.FindViewById<EditText>(Resource.Id.txtcantidadFrente);
            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
            gtinActual.Enabled = false;
            cantidad.Text = movimiento.Frente ?? string.Empty;

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text == string.Empty)
                {
                    Toast t = Toast.MakeText(this, "Debe ingresar una cantidad por frente.", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    AbrirPopUpFrenteProducto(movimiento);
                    return;
                }
                string resultado = fgral.AceptarFrente(movimiento.CodigoEan, muestra, cantidad.Text);
                if (resultado == "OK")
                {
                    Refrescar();
                }
                else
                {
                    Toast t = Toast.MakeText(this, resultado, ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                }
            });
            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();
            dialog.Show();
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
        /// Opens the sample menu again and closes every screen below it, as the sibling screens do.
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
