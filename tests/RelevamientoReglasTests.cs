/*
 * Exercises the branches of the count screen and its pop-ups for price, missing product, code
 * change, filters, illegible product, photos and general observations. Most tests start from Abrir
 * with a device, a schedule row and a menu button. The photo tests may instead start the capture
 * screen directly with intent extras, or remove image rows or the image table to force a failed
 * save. Each test checks the screen text and then the stored movement, image or observation rows.
 */
using System.Linq;
using Android.Content;
using consumo_masivo_2019.Activity_CapturaFoto;
using consumomasivo_masivo_2019.Entidades;
using SQLite;
using Xunit;
using static consumo_masivo_2019.Tests.RelevamientoTests;

namespace consumo_masivo_2019.Tests
{
    /// <summary>The rules and error paths the survey, photo and observation pop-ups branch on.</summary>
    public class RelevamientoReglasTests
    {
        [Fact]
        public void PrecioPendiente_SePideAntesDeNoEncontrado_YFaltanteValidaMotivoYCantidad()
        {
            // Row 0 on the Celular device opens the count of sample 1001 at product 011.
            using (var t = Abrir(Telefono.Celular, 0, "btnReleva"))
            {
                // 011 has a price pending: not-found asks for it first, a blank price is refused.
                Assert.Contains("Diálogo: \"Informe de Precio\"", t.Ejecutar("tap btnNoEncontrado"));
                // A blank price keeps the price dialog open; a price of 999 lets not-found go
                // through and moves on to 028.
                Assert.Contains("Toast: Debe ingresar un precio.", t.Ejecutar("button OK"));
                var p = t.Ejecutar("type txtcantidadPrecio 999", "button OK");
                Assert.Contains("txtProducto (TextView) \"7790001000028\"", p);
                Assert.Equal(F.NoEncuentro(), F.GetMovimientoxMuestraGtin("1001", "7790001000011").EstadoLectura);
                // 028 has no price pending: the missing pop-up opens at once, with the last reason.
                p = t.Ejecutar("tap btnFaltante");
                Assert.Contains("Diálogo: \"Faltante\"", p);
                Assert.Contains("Ultima Asignación", p);
                // Reason 9 is unknown and refused. Reason 2 is accepted and opens an empty
                // quantity field, which must be filled.
                Assert.Contains("Toast: El motivo ingresado 9 no existe.", t.Ejecutar("type txtMotivo 9", "tap btnOk"));
                p = t.Ejecutar("type txtMotivo 2", "tap btnOk");
                Assert.Contains("txtCantidad (EditText)\n", p.Replace("\r", ""));
                Assert.Contains("Toast: Debe ingresar una cantidad.", t.Ejecutar("button OK"));
                p = t.Ejecutar("pick spinnerFaltante 1", "type txtCantidad 4", "button OK");
                var m = F.GetMovimientoxMuestraGtin("1001", "7790001000028");
                // The missing state, sub-reason "2" and quantity "4" are stored on 028.
                Assert.Equal(new[] { F.Faltante(), "2", "4" }, new[] { m.EstadoLectura, m.IdSubmotivo, m.Stock });
                // Nothing unread is left, but not everything was read: check the list, back to the menu.
                Assert.Contains("deberá ingresar al listado del surtido", p);
                Assert.Contains("=== MenuPpalRalleVanActivity", t.Ejecutar("button Cerrar"));
            }
        }

        [Fact]
        public void CambioDeCodigo_EscaneoCancelarYTipeo_YCantidadesPendientesPrimero()
        {
            using (var t = Abrir(Telefono.Celular, 1, "btnReleva"))
            {
                // A scan fills the new code and cancel hides it. Back then closes the scanner so
                // the code can be typed instead.
                var p = t.Ejecutar("tap btnCambioCodigo", "scan 7790009999999");
                Assert.Contains("txtCambioCodigo (TextView) \"7790009999999\"", p);
                Assert.Contains("txtCambioCodigo (TextView) [oculto]", t.Ejecutar("tap btncancelar"));
                t.Ejecutar("tap btnCambioCodigo", "back", "type txtCambioCodigo 7790008888888");
                // After OK the next product, 059, shows, and the typed code is stored on product
                // 011 of sample 1002.
                Assert.Contains("\"7790001000059\"", t.Ejecutar("tap btnOk"));
                Assert.Equal("7790008888888", F.GetMovimientoxMuestraGtin("1002", "7790001000011").CambioCodigo);
                // 059 has quasi-missing and expiry pending: blank or zero is refused, then the row shows.
                t.Ejecutar("tap btnCambioCodigo");
                Assert.Contains("Toast: Debe ingresar las cantidades solicitadas.", t.Ejecutar("button OK"));
                // A quasi-missing quantity of 0 is refused just like a blank one.
                p = t.Ejecutar("type txtcantidadCuasi 0", "tap txtcantidadVencimiento", "date 2031-03-02", "button OK");
                Assert.Contains("Toast: Debe ingresar las cantidades solicitadas.", p);
                p = t.Ejecutar("type txtcantidadCuasi 2", "tap txtcantidadVencimiento", "date 2031-03-02", "button OK");
                Assert.Contains("txtCambioCodigo (TextView)\n", p.Replace("\r", ""));
                // The date picked as 2031-03-02 is stored day first, as "02/03/2031".
                Assert.Equal("02/03/2031", F.GetMovimientoxMuestraGtin("1002", "7790001000059").Vencimiento);
            }
        }

        [Fact]
        public void Navegacion_FinalizarConPendientes_Google_AtrasYArriba()
        {
            using (var t = Abrir(Telefono.Celular, 0, "btnReleva"))
            {
                // The arrows walk the unread products: forward to the next one, back to the previous one.
                Assert.Contains("txtProducto (TextView) \"7790001000028\"", t.Ejecutar("tap btnHaciaAdelante"));
                Assert.Contains("txtProducto (TextView) \"7790001000011\"", t.Ejecutar("tap btnHaciaAtras"));
                // Finishing the sample is refused while unread rows remain.
                Assert.Contains("El maestro no se puede cerrar, han quedado registros sin leer.", t.Ejecutar("tap btnSectores", "menu FINALIZAR MAESTRO"));
                // The search button opens a browser search; back returns to the count.
                Assert.Contains("Navegador: https://www.google.com/search?", t.Ejecutar("tap btngoogle"));
                Assert.Contains("=== Relevamiento1Activity", t.Ejecutar("back"));
                // Home leaves the count and takes it off the screen stack.
                Assert.Contains("=== MenuPpalRalleVanActivity", t.Ejecutar("menu Home"));
                Assert.DoesNotContain("Relevamiento1Activity", t.Pantalla);
            }
        }

        [Fact]
        public void FiltrosProveedorYSector_EIlegibleConFotoObligatoria()
        {
            using (var t = Abrir(Telefono.Celular, 1, "btnReleva"))
            {
                // The supplier filter lists supplier 500; accepting it shows 066, and removing the
                // filter shows 011 again.
                var p = t.Ejecutar("tap btnSectores", "menu FILTRAR POR PROVEEDORES");
                Assert.Contains("\"500 - BRILLO SA\"", p);
                Assert.Contains("\"7790001000066\"", t.Ejecutar("button OK"));
                Assert.Contains("\"7790001000011\"", t.Ejecutar("tap btnSectores", "menu RETIRAR FILTRO POR PROVEEDORES"));
                Assert.Contains("Diálogo: \"Filtro por Sectores\"", t.Ejecutar("tap btnSectores", "menu FILTRAR POR SECTORES"));
                t.Ejecutar("tap 1", "button OK", "tap btnNoEncontrado", "tap btnNoEncontrado");
                // Marking the product illegible with front 3 and lot AB1 opens photo capture.
                p = t.Ejecutar("tap btnSectores", "menu PRODUCTO ILEGIBLE", "type txtcantidadFrente 3", "type txtcantidadLote AB1", "button OK");
                Assert.Contains("=== CapturaFotoActivity", p);
                // Home is refused until a photo is taken. After the camera button, Home returns to
                // the count, with one image of the illegible type and the lot stored on 066.
                Assert.Contains("Toast: Se requiere tomar una fotografía.", t.Ejecutar("menu Home"));
                Assert.Contains("=== Relevamiento1Activity", t.Ejecutar("tap imageButton1", "menu Home"));
                Assert.Equal(F.TipoiLegible(), F.GetImagenes("1002").Single().Tipo);
                Assert.Equal("AB1", F.GetMovimientoxMuestraGtin("1002", "7790001000066").Lote);
            }
        }

        [Theory]
        [InlineData(Telefono.Celular, "tap btnSectores", "tap btnHaciaAdelante", "7790001000059")]
        [InlineData(Telefono.Tc25, "tap iBtn_Opciones", "tap iBtn_forward", "7790001000073")]
        public void FiltroProveedorCancelado_NoFiltra(string equipo, string opciones, string adelante, string siguiente)
        {
            // Cancelling the supplier filter keeps the full list, so forward reaches the next
            // product of each device: 059 on Celular and 073 on Tc25.
            using (var t = Abrir(equipo, 1, "btnReleva"))
                Assert.Contains("\"" + siguiente + "\"", t.Ejecutar(opciones, "menu FILTRAR POR PROVEEDORES", "button Cancelar", adelante));
        }

        /// <summary>All read while the menu was open: the survey says so, and a scan there saves the pending data.</summary>
        [Theory]
        [InlineData(Telefono.Celular, "7790001000011", "100", "tap btnScanner;scan 7790001000011;type txtcantidadCuasi 2;type txtcantidadPrecio 100")]
        [InlineData(Telefono.Tc25, "7790001000042", "L9", "scan 7790001000042;type txtCantidadLote L9")]
        public void SinProductosPorLeer_AvisaYElEscaneoGuardaLoPendiente(string equipo, string gtin, string valor, string comandos)
        {
            // Each case keeps its device commands in one string joined by ';', which is split into
            // separate commands later.
            using (var t = new Telefono(equipo))
            {
                t.Ingresar(equipo == Telefono.Celular ? "1234" : "5678");
                t.Ejecutar("row Cronogramas_Listado 0");
                // Every movement of 1001 is marked not-found before the count opens, so nothing
                // unread remains.
                foreach (var m in F.GetMovimientoxMuestra("1001")) F.AceptaNoEncuentro(m.CodigoEan, "1001", F.PrimerRelevamiento());
                Assert.Contains("No hay mas productos que hayan quedado para leer en la muestra 1001", t.Ejecutar("tap btnReleva"));
                // For Tc25 the split gives four commands: close, scan 042, type lot L9 and OK.
                t.Ejecutar(("button Cerrar;" + comandos + ";button OK").Split(';'));
                var mov = F.GetMovimientoxMuestraGtin("1001", gtin);
                // Assert.Contains on an array checks for an equal element, so the expected value
                // must equal either the stored price ("100") or the stored lot ("L9").
                Assert.Contains(valor, new[] { mov.Precio, mov.Lote });
            }
        }

        [Fact]
        public void FotoTc25_SinMotivoNoGuardaNiSale_YElPerfil2NoTieneLosBotones()
        {
            using (var t = Abrir(Telefono.Tc25, 0, "btnReleva"))
            {
                // On Tc25 the not-found and product-change buttons are hidden.
                Assert.Contains("iBtn_noencontrado (ImageButton) [oculto]", t.Pantalla);
                Assert.Contains("iBtn_cambioproducto (ImageButton) [oculto]", t.Pantalla);
                t.Ejecutar("tap iBtn_Opciones", "menu SACAR FOTOS DE PRODUCTOS", "tap btnCamara");
                // Without a reason, both Home and save are refused, and after back the Tc25 photo
                // screen is still showing.
                Assert.Contains("Toast: Debe seleccionar al menos un motivo.", t.Ejecutar("menu Home"));
                Assert.Contains("Mensaje: Debe seleccionar al menos un motivo.", t.Ejecutar("tap imgbtnguardar"));
                Assert.Contains("=== CapturaFoltoActivity_TC25", t.Ejecutar("button Cerrar", "back"));
                // Exactly one image row exists, and its observation is empty.
                Assert.True(string.IsNullOrEmpty(F.GetImagenes("1001").Single().Observacion));
            }
        }

        [Theory]
        [InlineData(Telefono.Celular, "tap btnSectores", "imageButton1", "btnguardar")]
        [InlineData(Telefono.Tc25, "tap iBtn_Opciones", "btnCamara", "imgbtnguardar")]
        public void Foto_LosMotivosDeOtraFotoOUnGuardadoFallidoNoDejanSalir(string equipo, string opciones, string camara, string guardar)
        {
            using (var t = Abrir(equipo, 0, "btnReleva"))
            {
                // Reason 1 is checked and the first photo saved; the reasons of that photo do not
                // count for the second one, so Home is refused.
                t.Ejecutar(opciones, "menu SACAR FOTOS DE PRODUCTOS", "tap " + camara, "check 1", "tap " + guardar, "tap " + camara);
                Assert.Contains("Toast: Debe seleccionar al menos un motivo.", t.Ejecutar("menu Home"));
                // With every image row deleted, the next save fails with the file-name message and
                // Home is still refused.
                using (var con = new SQLiteConnection(BaseDatos.Ruta)) con.DeleteAll<EntidadImagenes>();
                Assert.Contains("No se especifico el nombre del archivo.", t.Ejecutar("check 1", "tap " + guardar));
                Assert.Contains("Toast: Debe seleccionar al menos un motivo.", t.Ejecutar("button Cerrar", "menu Home"));
            }
        }

        [Theory]
        [InlineData(Telefono.Celular, "1234", "imageButton1")]
        [InlineData(Telefono.Tc25, "5678", "btnCamara")]
        public void FotoIlegible_SiLaImagenNoSeGuardaNoDejaSalir(string equipo, string clave, string camara)
        {
            using (var t = new Telefono(equipo))
            {
                t.Ingresar(clave);
                // Dropping the image table makes the camera step fail with "no such table"; Home
                // is still refused for an illegible photo.
                using (var con = new SQLiteConnection(BaseDatos.Ruta)) con.DropTable<EntidadImagenes>();
                var pantalla = equipo == Telefono.Celular ? typeof(CapturaFotoActivity) : typeof(CapturaFoltoActivity_TC25);
                // The capture screen matches the device and starts directly for user 12 with the
                // illegible type.
                t.Actividad.StartActivity(new Intent(t.Actividad, pantalla).PutExtra("iduser", "12").PutExtra("clase", F.TipoiLegible()));
                Assert.Contains("no such table", t.Ejecutar("back", "tap " + camara));
                Assert.Contains("Toast: Se requiere tomar una fotografía.", t.Ejecutar("button Cerrar", "menu Home"));
            }
        }

        [Fact]
        public void FotoModoGasto_PideYGuardaElImporte()
        {
            using (var t = new Telefono())
            {
                t.Ingresar("1234");
                // Expense mode is set by RendicionGasto "SI" and tied to session "S1".
                t.Actividad.StartActivity(new Intent(t.Actividad, typeof(CapturaFotoActivity)).PutExtra("iduser", "12")
                    .PutExtra("clase", F.TipoRendicionGasto()).PutExtra("RendicionGasto", "SI").PutExtra("idsessionrelaciontiendagrupo", "S1"));
                var p = t.Ejecutar("back", "tap imageButton1");
                // The amount field is shown empty; Home and save are refused until an amount is
                // typed.
                Assert.Contains("editimporte (EditText)\n", p.Replace("\r", ""));
                Assert.Contains("Toast: Debe ingresar el importe del ticket.", t.Ejecutar("menu Home"));
                Assert.Contains("Mensaje: Debe ingresar el importe del ticket.", t.Ejecutar("tap btnguardar"));
                t.Ejecutar("button Cerrar", "type editimporte 1500", "tap btnguardar");
                // The amount 1500 is stored under session S1, and Home then goes to the schedule.
                Assert.Equal("1500", F.GetImagenesRendicionGastoRALLEVAN("S1").Single().Importe);
                Assert.Contains("=== CronogramaActivity", t.Ejecutar("menu Home"));
            }
        }

        [Fact]
        public void ObservacionGeneral_ConLaCasillaSeGuardaParaTodosLosProveedores()
        {
            using (var t = Abrir(Telefono.Celular, 1, "btnObservacion_gral"))
            {
                // With the checkbox ticked, the text is stored for each supplier of sample 1002,
                // so 500 and 600 both get it.
                t.Ejecutar("button OK", "type observacionesGenerales Para todos", "check chkObservacionGeneral", "tap btnGuardarObservacionGral");
                Assert.Equal("Para todos", F.GetObservacionGralProveedor("1002", "500"));
                Assert.Equal("Para todos", F.GetObservacionGralProveedor("1002", "600"));
            }
        }
    }
}
