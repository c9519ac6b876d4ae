/*
 * Drives the survey screens through a simulated phone. Each test signs in on one device type and
 * opens a schedule row's button through Abrir. It then sends scripted taps, scans and typing
 * through Ejecutar and checks the screen text that comes back. Finally it reads the stored rows
 * through the shared F to confirm what was saved. The two device types use different screen names
 * and control ids, so several tests are parameterized per device.
 */
using System.Linq;
using consumo_masivo_2019.Funciones_Genericas;
using Xunit;

namespace consumo_masivo_2019.Tests
{
    /// <summary>The survey, scan, photo and general-observation jobs, each driven from the schedule.</summary>
    public class RelevamientoTests
    {
        /// <summary>
        /// F is used only after the screen actions, to read back stored movements, images and
        /// observations and to get expected constants such as Leido and TipoGtin.
        /// </summary>
        internal static readonly FuncionesGrales F = new FuncionesGrales();

        /// <summary>Signs in and opens a button of the sample menu for the schedule row.</summary>
        internal static Telefono Abrir(string equipo, int fila, string boton)
        {
            var t = new Telefono(equipo);
            // Each device type signs in with its own PIN; any device other than Celular gets the
            // second PIN.
            t.Ingresar(equipo == Telefono.Celular ? "1234" : "5678");
            // Selects the schedule row by index, then taps the named button. The caller owns the
            // returned phone and disposes it, which each test does with using.
            t.Ejecutar("row Cronogramas_Listado " + fila, "tap " + boton);
            return t;
        }

        [Fact]
        public void Celular_EscaneaYCargaLasCantidadesPedidas_AvanzaAlSiguiente()
        {
            using (var t = Abrir(Telefono.Celular, 0, "btnReleva"))
            {
                // After the scan, the survey screen comes back with the quantity and price fields
                // for the scanned product.
                var p = t.Ejecutar("tap btnScanner", "scan 7790001000011");
                Assert.Contains("Relevamiento1Activity ·", p);
                Assert.Contains("txtcantidadPrecio (EditText)", p);
                // Typing the quantities and confirming moves on to the next product, which is why
                // the next code shows in the product field.
                p = t.Ejecutar("type txtcantidadCuasi 5", "type txtcantidadPrecio 1300", "button OK");
                Assert.Contains("txtProducto (TextView) \"7790001000028\"", p);
                // The scanned product's stored movement must be marked as read and must hold the
                // typed price as text.
                var m = F.GetMovimientoxMuestraGtin("1001", "7790001000011");
                Assert.Equal(F.Leido(), m.EstadoLectura);
                Assert.Equal("1300", m.Precio);
            }
        }

        [Fact]
        public void Tc25_LeeConElGatilloVencimientoYLote_FinalizaYVuelveAlMenu()
        {
            using (var t = Abrir(Telefono.Tc25, 0, "btnReleva"))
            {
                // The TC25 device opens its own variant of the survey screen, where products are
                // read with the trigger rather than the scanner button.
                Assert.Contains("=== Relevamiento1Activity_tc25", t.Pantalla);
                // The expiry is set through a date picker given year-month-day input, but the
                // value checked below is stored as day/month/year.
                t.Ejecutar("scan 7790001000035", "tap txtCantidadVencimiento", "date 2030-01-15", "button OK");
                var p = t.Ejecutar("scan 7790001000042", "type txtCantidadLote L123", "button OK");
                // Confirming the second product finishes the survey for this row.
                Assert.Contains("finalizo exitosamente", p);
                // Closing the completion dialog returns to the main menu, not to the schedule.
                Assert.Contains("=== MenuPpalRalleVanActivity", t.Ejecutar("button Cerrar"));
                Assert.Equal("15/01/2030", F.GetMovimientoxMuestraGtin("1001", "7790001000035").Vencimiento);
                Assert.Equal("L123", F.GetMovimientoxMuestraGtin("1001", "7790001000042").Lote);
            }
        }

        [Fact]
        public void Escaner_DevuelveElCodigoOLaCancelacion()
        {
            using (var t = Abrir(Telefono.Celular, 0, "btnReleva"))
            {
                Assert.Contains("=== Scanner_Activity", t.Ejecutar("tap btnScanner"));
                // A code that is not in the product master is rejected with a toast.
                Assert.Contains("Toast: No existe el Gtin en el maestro.", t.Ejecutar("scan 123"));
                // After that rejection, scanning a non-numeric code leaves the first product in
                // the product field.
                Assert.Contains("txtProducto (TextView) \"7790001000011\"", t.Ejecutar("tap btnScanner", "scan ABC123"));
                t.Ejecutar("tap btnScanner");
                // Leaving the scanner with Back counts as a cancellation and shows the not-found
                // toast.
                Assert.Contains("Toast: NO ENCONTRADO", t.Ejecutar("back"));
            }
        }

        [Theory]
        [InlineData(Telefono.Celular, "tap btnSectores", "imageButton1", "btnguardar", "7790001000011")]
        [InlineData(Telefono.Tc25, "tap iBtn_Opciones", "btnCamara", "imgbtnguardar", "7790001000035")]
        public void Foto_DelProductoConMotivosUnidosPorGuion(string equipo, string opciones, string camara, string guardar, string gtin)
        {
            using (var t = Abrir(equipo, 0, "btnReleva"))
            {
                // Each device reaches the photo option through its own options control and camera
                // button, which come from the InlineData columns.
                var p = t.Ejecutar(opciones, "menu SACAR FOTOS DE PRODUCTOS", "tap " + camara);
                // The two capture screens have different names, including the TC25 spelling, so
                // the expected text is chosen per device.
                Assert.Contains(equipo == Telefono.Celular ? "=== CapturaFotoActivity" : "=== CapturaFoltoActivity_TC25", p);
                Assert.Contains("Cámara: foto guardada en IMG_", p);
                // Ticking the first two reasons stores them as one observation text joined by a
                // hyphen, as the final assertion expects.
                t.Ejecutar("check 1", "check 2", "tap " + guardar);
                Assert.Contains("Relevamiento1Activity", t.Ejecutar("menu Home"));
                // Single also requires exactly one image row for the sample after one save.
                var img = F.GetImagenes("1001").Single();
                Assert.Equal(new[] { gtin, F.TipoGtin(), "LOCAL EN REMODELACION-SIN REPOSITOR" }, new[] { img.Gtin, img.Tipo, img.Observacion });
                Assert.True(img.Archivo.Length > 0);
            }
        }

        [Theory]
        [InlineData(Telefono.Celular, "ObservacionGral_Activity")]
        [InlineData(Telefono.Tc25, "ObservacionGral_TC25_Activity")]
        public void ObservacionGeneral_SeGuardaParaElProveedorYSeMuestraAlVolver(string equipo, string pantalla)
        {
            // These tests open schedule row 1, and the sample checked at the end differs per
            // device.
            using (var t = Abrir(equipo, 1, "btnObservacion_gral"))
            {
                var p = t.Ejecutar("button OK");
                Assert.Contains("=== " + pantalla, p);
                // Saving an empty observation is refused with a toast.
                Assert.Contains("Toast: Debe ingresar una Observación.", t.Ejecutar("tap btnGuardarObservacionGral"));
                p = t.Ejecutar("type observacionesGenerales Sin exhibidor", "tap btnGuardarObservacionGral");
                Assert.Contains("La Observación se ha guardado exitosamente.", p);
                // Closing and reopening shows that the saved text is loaded back into the field.
                t.Ejecutar("button Cerrar", "tap btnObservacion_gral");
                Assert.Contains("observacionesGenerales (EditText) \"Sin exhibidor\"", t.Ejecutar("button OK"));
                // The stored observation is keyed by sample and supplier, and both differ per
                // device.
                string muestra = equipo == Telefono.Celular ? "1002" : "1003";
                Assert.Equal("Sin exhibidor", F.GetObservacionGralProveedor(muestra, equipo == Telefono.Celular ? "500" : "600"));
            }
        }
    }
}
