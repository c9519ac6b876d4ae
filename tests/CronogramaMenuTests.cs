/*
 * Drives the app through a Telefono session with text commands and checks the screen text each
 * step returns, while reading and changing the same local data through a shared FuncionesGrales
 * instance. Abrir creates a session for a device id and signs it in. The tests then send "row",
 * "menu", "tap", "button" and "back" commands through Ejecutar and assert on the returned dump.
 * RelevarTodo and SubidoPrimerRelevamiento set the survey data directly, so UI steps start from a
 * known state. Ocupar makes the service's file store fail by putting a file where a folder must be
 * created, and each test disposes its session in a using block.
 */
using System.IO;
using System.Linq;
using consumo_masivo_2019.Funciones_Genericas;
using Xunit;

namespace consumo_masivo_2019.Tests
{
    /// <summary>The schedule (CronogramaActivity, its row menu) and the sample menu, signed in as each stand-in user.</summary>
    public class CronogramaMenuTests
    {
        /// <summary>
        /// One FuncionesGrales shared by every test and helper here. It is static so that the
        /// static helpers RelevarTodo and SubidoPrimerRelevamiento can use it. Values it writes
        /// show up on later screens, as the state changes in the menu tests show.
        /// </summary>
        internal static readonly FuncionesGrales F = new FuncionesGrales();
        /// <summary>
        /// Fila0 taps the first row of the schedule list, which opens that master's screen.
        /// MenuFila0 taps the row's menu button instead, which opens the row menu. Tests chain
        /// either one with further commands in a single Ejecutar call.
        /// </summary>
        internal const string Fila0 = "row Cronogramas_Listado 0", MenuFila0 = "row Cronogramas_Listado 0 imgbtnMenu";

        /// <summary>
        /// Picks one password for Telefono.Celular and another for every other id, so a new device
        /// id falls into the second branch. The caller owns the returned session and must dispose
        /// it.
        /// </summary>
        internal static Telefono Abrir(string id) { var t = new Telefono(id); t.Ingresar(id == Telefono.Celular ? "1234" : "5678"); return t; }

        /// <summary>What the survey screens store for each product: all read (but one missing, if given), then the first count finished.</summary>
        internal static void RelevarTodo(string muestra, string faltante = null)
        {
            // Records the missing product before the loop so that the loop's read skips it. It
            // uses the first motive of the list and quantity "3" on the first count. The assert
            // stops the helper if the record is refused with a message instead of "OK".
            if (faltante != null) Assert.Equal("OK", F.AceptarFaltante(faltante, muestra, F.GetMotivosRALLEVAN("7")[0], "3", F.PrimerRelevamiento()));
            foreach (var m in F.GetMovimientoxMuestra(muestra))
            {
                // Reads every product except the missing one, so a read never touches the state
                // just recorded for it.
                if (m.CodigoEan != faltante) F.GetMovimientoPorGtin(muestra, m.CodigoEan, F.PrimerRelevamiento());
                // Lot and expiry are filled for every product, including the missing one.
                // AceptarFinalizarMaestro refuses a master with unfilled parameters ("Hay Gtines
                // con parámetros sin cargar.", as DatosTests.FinalizarMaestro shows).
                F.AceptarLote(m.CodigoEan, muestra, "L1");
                F.AceptarVencimiento(m.CodigoEan, muestra, "01/01/2030");
            }
            // Finishing the master must answer "OK". In DatosTests this same call moves
            // EstadoPrimerRelevamiento from "I" to "F".
            Assert.Equal("OK", F.AceptarFinalizarMaestro(muestra));
        }

        /// <summary>
        /// One row per device id, with the second schedule row, the expense button line and the
        /// tail of the row menu that differ between them. The expense value ends in "\n", so it
        /// matches only when nothing such as " [oculto]" follows the button name on that line.
        /// </summary>
        [Theory]
        [InlineData(Telefono.Celular, "HIPER SUR(Sur Avenida)", "imgbtnRendicion (ImageButton)\n", "TRAER ENCUESTAS | TRAER CATEGORIAS |")]
        [InlineData(Telefono.Tc25, "SUPERMERCADOS NORTE(Norte Plaza)", "imgbtnRendicion (ImageButton)\n", "TRAER ENCUESTAS | REENVIAR")]
        public void Cronograma_FilasYMenuDeFilaSegunPerfil(string id, string segunda, string rendicion, string items)
        {
            using (var t = Abrir(id))
            {
                // Dropping "\r" lets the expected strings that end in "\n" match whatever line
                // endings the dump uses.
                var p = t.Ejecutar(MenuFila0).Replace("\r", "");
                // The first row and its four labels are the same on both devices.
                Assert.Contains("[0] imgbtnMenu  lblDescCadenaLocal=\"SUPERMERCADOS NORTE(Norte Centro)\"  lblMaestro=\"1001\"  lblFechaReleva=\"2024-05-10\"  lblEstado=\"1ER RELEVAMIENTO\"", p);
                Assert.Contains(segunda, p);
                Assert.Contains(rendicion, p);
                // Concatenating the three shared items with the device items checks their order
                // and that they follow one another directly. For Celular the tail ends in "|", so
                // more items follow; for Tc25 it is the start of "REENVIAR INFORMACIÓN A GS1".
                Assert.Contains("--- Menú: ELIMINAR IMAGENES DEL MAESTRO | TRAER MOVIMIENTOS 1 RELEVAMIENTO | TRAER MOVIMIENTOS 2 RELEVAMIENTO | " + items, p);
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task SinCronograma_Avisa()
        {
            // The session is already signed in. The tables below are replaced afterwards, and the
            // next sign-in reads them.
            using (var t = Abrir(Telefono.Celular))
            {
                // The same sign-in data with an empty schedule.
                var r = new ImportService.ImportService().GetImportacionMobile("JPEREZ", "1234", "ZALVITIA", Telefono.Celular);
                // Clears every table, then reloads only the users, applications, user applications
                // and countries from the import answer. Nothing else is loaded.
                F.BorrarTablasRALLEVAN();
                await F.CargarUsuariosRALLEVANAsync(r.Mobile_Usuarios);
                await F.CargarAplicacionesRALLEVANAsync(r.Mobile_Aplicacion);
                await F.CargarUsuarioAplicacionesRALLEVANAsync(r.Mobile_UsuarioAplicacion);
                await F.CargarPaisesRALLEVANAsync(r.Mobile_Paises);
                // An empty schedule list leaves the users in place for sign-in while the schedule
                // has no rows.
                await F.CargarCronogramasRALLEVANAsync(new System.Collections.Generic.List<ImportService.CronogramaMobile>(), r.Mobile_Usuarios);
                // Signing in again from Home makes CronogramaActivity read the now empty schedule,
                // and the screen then shows the warning.
                var p = t.Ejecutar("menu Home", "type txtusuario JPEREZ", "type txtpass 1234", "tap btnlogin");
                Assert.Contains("=== CronogramaActivity", p);
                // Passing p as the message prints the whole screen when the warning is absent.
                Assert.True(p.Contains("Mensaje: No hay tareas asignadas, Avise a Sistemas."), p);
            }
        }

        [Fact]
        public void TocarFila_AbreElMenu_EnviadoAGS1AvisaAntes_ArribaVuelveAlIngreso()
        {
            using (var t = Abrir(Telefono.Tc25))
            {
                // Tapping the row body, not its menu button, opens the master's screen, and that
                // screen's label shows the sample number.
                Assert.Contains("txtEtiqueta_msj (TextView) \"1001\"", t.Ejecutar(Fila0));
                // Pantalla is the last screen text, checked here without sending another command.
                Assert.Contains("Bandera img=AGLUTINADOR_BLANCO", t.Pantalla);
                Assert.Contains("=== MenuPpalRalleVanActivity", t.Ejecutar("back"));
                // Changes the schedule state in the data only. Home then returns to the list,
                // whose row shows the new state.
                F.SetEstadoCronograma(F.EstadoGS1(), "1001");
                var p = t.Ejecutar("menu Home", Fila0);
                Assert.Contains("lblEstado=\"ENVIADO A GS1\"", p);
                // A master already in the sent state shows a finished-master warning before its
                // screen opens.
                Assert.Contains("aletPopUpFinalizadoTexto (TextView) \"Recuerde que el maestro ya fue Finalizado", p);
                // Confirming the warning with OK continues to the master screen as usual.
                Assert.Contains("txtEtiqueta_msj (TextView) \"1001\"", t.Ejecutar("button OK"));
                // From the master screen, two Home steps end on LoginActivity.
                Assert.Contains("=== LoginActivity", t.Ejecutar("menu Home", "menu Home"));
            }
        }

        [Fact]
        public void EliminarImagenes()
        {
            using (var t = Abrir(Telefono.Celular))
            {
                // Stores one image directly, and the Single check confirms it is there. The Empty
                // check after the menu action therefore proves deletion, not an empty start.
                F.GuardarImagenRALLEVAN("1001", "GTIN", "", "7790001000011", "foto.jpg", "202405", Jpeg());
                Assert.Single(F.GetImagenes("1001"));
                // The menu item asks for confirmation, so OK is needed before the deletion message
                // appears.
                Assert.Contains("Las imagenes fueron eliminadas satisfactoriamente.", t.Ejecutar(MenuFila0, "menu ELIMINAR IMAGENES DEL MAESTRO", "button OK"));
                Assert.Empty(F.GetImagenes("1001"));
            }
        }

        /// <summary>
        /// An 8 by 8 blank bitmap encoded as JPEG gives a small valid image for
        /// GuardarImagenRALLEVAN, with no file on disk.
        /// </summary>
        internal static byte[] Jpeg()
        {
            using (var bmp = new System.Drawing.Bitmap(8, 8))
            using (var ms = new MemoryStream()) { bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg); return ms.ToArray(); }
        }

        [Fact]
        public void TraerMovimientos1Relevamiento()
        {
            using (var t = Abrir(Telefono.Celular))
            {
                // Reading one product first gives the import something to undo. Afterwards every
                // movement must be "NO LEIDO" again, so the import replaced the local reading
                // state.
                F.GetMovimientoPorGtin("1001", "7790001000011", F.PrimerRelevamiento());
                Assert.Contains("Se han importado todos los movimientos correctamente.", t.Ejecutar(MenuFila0, "menu TRAER MOVIMIENTOS 1 RELEVAMIENTO", "button OK"));
                Assert.All(F.GetMovimientoxMuestra("1001"), m => Assert.Equal(F.NoLeido(), m.EstadoLectura));
                var c = F.GetCronogramaPorMuestra("1001");
                // Comparing the three schedule fields as one tuple shows all of them when any one
                // differs.
                Assert.Equal((F.EstadoReleva1(), "I", "F"), (c.Estado, c.EstadoPrimerRelevamiento, c.EstadoSegundoRelevamiento));
            }
        }

        [Fact]
        public void TraerEncuestasYCategorias_LasVuelvenACargar()
        {
            using (var t = Abrir(Telefono.Celular))
            {
                // Each fetch item first asks for confirmation, and only OK runs the import.
                Assert.Contains("txtMuestra2 (TextView) \"Está seguro de bajar las encuestas?\"", t.Ejecutar(MenuFila0, "menu TRAER ENCUESTAS"));
                Assert.Contains("Se han importado todas las Encuestas correctamente.", t.Ejecutar("button OK"));
                // Cerrar dismisses the result dialog before the row menu is opened again.
                Assert.Contains("txtMuestra2 (TextView) \"Está seguro de bajar las categorías ?\"", t.Ejecutar("button Cerrar", MenuFila0, "menu TRAER CATEGORIAS"));
                Assert.Contains("Se han importado todas las categorías correctamente.", t.Ejecutar("button OK"));
            }
        }

        [Fact]
        public void ReenviarInformacionGS1_SubeDatosEImagenes()
        {
            using (var t = Abrir(Telefono.Tc25))
            {
                // With products still unread, the resend is refused with the unread message, so
                // validation runs before any upload.
                Assert.Contains("Hay Gtines NO LEIDOS.", t.Ejecutar(MenuFila0, "menu REENVIAR INFORMACIÓN A GS1", "button OK"));
                RelevarTodo("1001");
                // Two images give the image upload something to store.
                F.GuardarImagenRALLEVAN("1001", "GTIN", "", "7790001000035", "a.jpg", "202405", Jpeg());
                F.GuardarImagenRALLEVAN("1001", "GTIN", "", "7790001000042", "b.jpg", "202405", Jpeg());
                // While the service cannot store the images, the upload ends in an error.
                string ocupado = Ocupar(t, "1001/imagenes");
                // Blocking servidor/1001/imagenes makes the resend end in the image error message.
                Assert.Contains("Mensaje: No se pudieron enviar todas las imágenes a GS1: ", t.Ejecutar("button Cerrar", MenuFila0, "menu REENVIAR INFORMACIÓN A GS1", "button OK"));
                // Removing the blocking file lets the retry create the folder.
                File.Delete(ocupado);
                Assert.Contains("Se ha Exportado satisfactoriamente la información a GS1.", t.Ejecutar("button Cerrar", MenuFila0, "menu REENVIAR INFORMACIÓN A GS1", "button OK"));
                // Two .json files match the two stored images, so the successful retry wrote each
                // image once.
                Assert.Equal(2, Directory.GetFiles(Path.Combine(t.Almacen, "servidor", "1001", "imagenes"), "*.json").Length);
                // Closing the result dialog returns to the schedule list, where the row now shows
                // the sent state.
                Assert.Contains("lblMaestro=\"1001\"  lblFechaReleva=\"2024-05-10\"  lblEstado=\"ENVIADO A GS1\"", t.Ejecutar("button Cerrar"));
                var c = F.GetCronogramaPorMuestra("1001");
                Assert.Equal(("F", "C"), (c.EstadoCierreyControl, c.EstadoSegundoRelevamiento));
            }
        }

        [Fact]
        public void RendicionDeGastos_AbreLaPantallaDelCelular()
        {
            // The expense button is visible only on Celular (see the first theory), so only that
            // device is tested.
            using (var t = Abrir(Telefono.Celular))
                Assert.Contains("=== RendicionGastos_Activity ", t.Ejecutar("tap imgbtnRendicion"));
        }

        /// <summary>
        /// Per device: whether the category front button is visible or hidden, and the screen names
        /// the buttons open. Tc25 opens the "_tc25" screens.
        /// </summary>
        [Theory]
        [InlineData(Telefono.Celular, "btnFrente_Categoria (ImageButton)\n", "Relevamiento1Activity", "ListadoSurtidoActivity", "EncuestaActivity")]
        [InlineData(Telefono.Tc25, "btnFrente_Categoria (ImageButton) [oculto]", "Relevamiento1Activity_tc25", "ListadoSurtidoActivity_tc25", "EncuestaActivity_tc25")]
        public void MenuDelMaestro_BotonesSegunPerfilYAbrenLaPantallaDelDispositivo(string id, string frente, string releva, string listado, string encuesta)
        {
            using (var t = Abrir(id))
            {
                // Without "\r", the Celular value ending in "\n" matches only a visible button.
                var p = t.Ejecutar(Fila0).Replace("\r", "");
                Assert.Contains(frente, p);
                // On a fresh master the second-count, report and automatic-crossing buttons must
                // be disabled. Parentheses and brackets are escaped because Assert.Matches reads
                // the text as a regular expression.
                foreach (var b in new[] { "btnReleva2", "btnInformeRelevamiento", "btnCruceAutomatico" })
                    Assert.Matches(b + @" \(ImageButton\) \[deshabilitado\]", p);
                // The trailing space after the screen name stops "Relevamiento1Activity" from
                // matching "Relevamiento1Activity_tc25".
                Assert.Contains("=== " + releva + " ", t.Ejecutar("tap btnReleva"));
                Assert.Contains("=== " + listado + " ", t.Ejecutar("menu Home", "tap btnListado"));
                // The survey button first shows the survey list with its first entry. OK then
                // opens that device's survey screen.
                Assert.Contains("*[0] \"Encuesta Nro. 1\"", t.Ejecutar("menu Home", "tap btnEncuesta"));
                Assert.Contains("=== " + encuesta + " ", t.Ejecutar("button OK"));
                // Only Celular shows the category front button, so only there can it be tapped.
                if (id == Telefono.Celular) Assert.Contains("=== RelevaCategoriaActivity ", t.Ejecutar("menu Home", "tap btnFrente_Categoria"));
            }
        }

        [Fact]
        public void EncuestaAnulada_YObservacionSinProveedores_CierranSuPaso()
        {
            using (var t = Abrir(Telefono.Celular))
            {
                // Voiding the survey and confirming leaves no survey to choose, so the step ends
                // and its button is disabled in the same dump.
                var p = t.Ejecutar(Fila0, "tap btnEncuesta", "button Anular", "button OK");
                Assert.Contains("Toast: Encuesta anulada.", p);
                Assert.Contains("No hay más encuestas para seleccionar de la lista.", p);
                Assert.Contains("btnEncuesta (ImageButton) [deshabilitado]", p);
                // Cerrar dismisses the dialog. The general observation step then finds no provider
                // to choose and closes the same way.
                p = t.Ejecutar("button Cerrar", "tap btnObservacion_gral");
                Assert.Contains("No hay más proveedores para seleccionar de la lista.", p);
                Assert.Contains("btnObservacion_gral (ImageButton) [deshabilitado]", p);
                var c = F.GetCronogramaPorMuestra("1001");
                // Both finished steps are stored on the schedule, read back here as "F".
                Assert.Equal(("F", "F"), (c.EstadoEncuesta, c.EstadoBitacora));
            }
        }

        [Fact]
        public void ControlYCierre_ValidaYSube()
        {
            using (var t = Abrir(Telefono.Tc25))
            {
                // Closing with unread products is refused by the same validation the resend uses.
                Assert.Contains("Hay Gtines NO LEIDOS.", t.Ejecutar(Fila0, "tap btnControl_cierre", "button OK"));
                RelevarTodo("1001");
                Assert.Contains("Se ha Exportado satisfactoriamente la información a GS1.", t.Ejecutar("button Cerrar", "tap btnControl_cierre", "button OK"));
                // Exactly one file matches exportacion_*.json under servidor/1001, so the export
                // wrote one data file.
                Assert.Single(Directory.GetFiles(Path.Combine(t.Almacen, "servidor", "1001"), "exportacion_*.json"));
                // After the successful closing, the list row shows the sent state.
                Assert.Contains("lblEstado=\"ENVIADO A GS1\"", t.Ejecutar("button Cerrar"));
            }
        }

        /// <summary>Makes the service fail to store under a folder of its store: a file takes the folder's name.</summary>
        static string Ocupar(Telefono t, string carpeta)
        {
            // For carpeta "1001/imagenes" this is <Almacen>/servidor/1001/imagenes, and for "1001"
            // it is <Almacen>/servidor/1001.
            string archivo = Path.Combine(t.Almacen, "servidor", carpeta);
            // Creates only the parent folders, for example servidor/1001 in the first case, so the
            // file can be written in the next step.
            Directory.CreateDirectory(Path.GetDirectoryName(archivo));
            // An empty file with the folder's own name blocks creating that folder at that path.
            File.WriteAllText(archivo, "");
            // The caller deletes the returned path to lift the block.
            return archivo;
        }

        /// <summary>A closing whose data or image the service does not store is an error; a retry uploads once.</summary>
        [Theory]
        [InlineData("1001", "An exception occurred during the operation")]
        [InlineData("1001/imagenes", "No se pudieron enviar todas las imágenes a GS1: ")]
        public void ControlYCierre_FallidoAvisaElError_YReintentarSubeUnaVez(string carpeta, string error)
        {
            // With "1001", the whole sample folder is blocked and the data export fails with the
            // exception text. With "1001/imagenes", only the images fail.
            using (var t = Abrir(Telefono.Tc25))
            {
                // Complete data and one image, so the blocked folder is the only cause of the
                // failure.
                RelevarTodo("1001");
                F.GuardarImagenRALLEVAN("1001", "GTIN", "", "7790001000035", "a.jpg", "202405", Jpeg());
                string ocupado = Ocupar(t, carpeta);
                // The first closing reports its error as a "Mensaje:" line.
                Assert.Contains("Mensaje: " + error, t.Ejecutar(Fila0, "tap btnControl_cierre", "button OK"));
                File.Delete(ocupado);
                var p = t.Ejecutar("button Cerrar", "tap btnControl_cierre", "button OK");
                // The success text must appear exactly once in the retry's output, so the retry
                // uploads a single time.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(p, "Se ha Exportado satisfactoriamente"));
            }
        }

        /// <summary>First count uploaded (one product missing, so it is recounted) with the second count started.</summary>
        internal static Telefono SubidoPrimerRelevamiento()
        {
            // Tc25 is used because the closing button and the later crossing and report tests run
            // on that device.
            var t = Abrir(Telefono.Tc25);
            // Leaves product 7790001000042 missing, which gives the second count one record to
            // divide.
            RelevarTodo("1001", "7790001000042");
            // Starting the second count before closing keeps it open after the upload.
            F.SetEstadoRelevamiento(F.EstadoRelevaIniciado(), "1001", F.SegundoRelevamiento());
            // Closes, dismisses the result and taps the row again, so the returned session rests
            // on the master screen. The caller must dispose it.
            t.Ejecutar(Fila0, "tap btnControl_cierre", "button OK", "button Cerrar", Fila0);
            return t;
        }

        [Fact]
        public void CruceAutomatico_DivideElSegundoRelevamiento_YSeDescarga()
        {
            using (var t = SubidoPrimerRelevamiento())
            {
                // The confirmation opens the split dialog.
                var p = t.Ejecutar("tap btnCruceAutomatico", "button OK");
                Assert.Contains("--- Diálogo: \"Asignación Segundo Relevamiento.\"", p);
                // The count of 1 is the single missing product left by SubidoPrimerRelevamiento.
                Assert.Contains("\"Usted tiene 1 registros para el Segundo Relevamiento. En cuanto lo desea dividir?\"", p);
                Assert.Contains("\"MARIA GOMEZ\"", p);
                // OK accepts the split shown in the dialog and generates the second count.
                Assert.Contains("Generación del Segundo Relevamiento finalizada exitosamente.", t.Ejecutar("button OK"));
                // The automatic motive assignment is stored as finished on the schedule.
                Assert.Equal(F.EstadoAsignacionMotivosFinalizado(), F.GetCronogramaPorMuestra("1001").EstadoAsignacionMotivosAutomaticos);
                // The split is uploaded as division.json under the sample's folder.
                Assert.True(File.Exists(Path.Combine(t.Almacen, "servidor", "1001", "division.json")));
                // The second-count button opens the same device screen as the first count.
                p = t.Ejecutar("button Cerrar", "tap btnReleva2");
                Assert.Contains("=== Relevamiento1Activity_tc25 ", p);
                // The profile lacks the second-survey missing function: no not-found button either.
                Assert.Contains("iBtn_noencontrado (ImageButton) [oculto]", p);
                var c = F.GetCronogramaPorMuestra("1001");
                // The schedule moves to the second-count state, with the second count reported as
                // "I".
                Assert.Equal((F.EstadoReleva2(), "I"), (c.Estado, c.EstadoSegundoRelevamiento));
            }
        }

        [Fact]
        public void InformeRelevamiento_MuestraLasCifrasDelServicio()
        {
            using (var t = SubidoPrimerRelevamiento())
            {
                // Finishing the second count enables the report button.
                F.SetEstadoRelevamiento(F.EstadoRelevaFinalizado(), "1001", F.SegundoRelevamiento());
                // Home returns to the list, and reopening the row shows the buttons for the new
                // state.
                var p = t.Ejecutar("menu Home", Fila0, "tap btnInformeRelevamiento", "button OK");
                Assert.Contains("=== InformeRelevamientoActivity_tc25 ", p);
                // The report shows the measurement count that the service returns.
                Assert.Contains("txtMedicionesInforme (TextView) \"Mediciones: 4\"", p);
            }
        }
    }
}
