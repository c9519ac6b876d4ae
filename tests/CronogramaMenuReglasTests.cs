/*
 * Checks how sample 1001's state decides what the schedule row menu allows and which buttons the
 * sample screen enables. Each test forces a state in the database, then drives a Telefono and
 * reads the screen text. Abrir, RelevarTodo, MenuFila0 and Fila0 come from CronogramaMenuTests
 * through the using static import. One test also calls the ImportService proxy directly to produce
 * the split second survey before downloading it.
 */
using Xunit;
using static consumo_masivo_2019.Tests.CronogramaMenuTests;

namespace consumo_masivo_2019.Tests
{
    /// <summary>The rules the schedule's row menu and the sample menu branch on.</summary>
    public class CronogramaMenuReglasTests
    {
        /// <summary>
        /// The first-survey download is refused in state "7" and the second in "6". After OK, the
        /// refusal shows as a Mensaje line.
        /// </summary>
        [Theory]
        [InlineData("TRAER MOVIMIENTOS 1 RELEVAMIENTO", "7", "No se puede volver a bajar los movimientos, los mismos deben estar en estado del 1 relevamiento o en estado GS1.")]
        [InlineData("TRAER MOVIMIENTOS 2 RELEVAMIENTO", "6", "No se pueden bajar los movimientos, los mismos deben estar en estado del Segundo relevamiento o en estado GS1.")]
        public void TraerMovimientos_SoloEnLosEstadosPermitidos(string item, string estado, string mensaje)
        {
            using (var t = Abrir(Telefono.Celular))
            {
                F.SetEstadoCronograma(estado, "1001");
                Assert.Contains("Mensaje: " + mensaje, t.Ejecutar(MenuFila0, "menu " + item, "button OK"));
            }
        }

        [Fact]
        public void TraerMovimientos2_OtroTextoOkYClose()
        {
            using (var t = Abrir(Telefono.Tc25))
            {
                // The same three steps are replayed for each attempt below; the attempts differ
                // only in what was set up before them.
                string[] traer = { MenuFila0, "menu TRAER MOVIMIENTOS 2 RELEVAMIENTO", "button OK" };
                RelevarTodo("1001", "7790001000042");
                // Resends the counted sample to GS1 first; Cerrar closes its result dialog.
                t.Ejecutar(MenuFila0, "menu REENVIAR INFORMACIÓN A GS1", "button OK", "button Cerrar");
                // Other text: shown, and the second count is marked finished.
                var x = t.Ejecutar(traer); Assert.True(x.Contains("Mensaje: El segundo relevamiento del maestro 1001 todavía no fue generado."), x);
                var c = F.GetCronogramaPorMuestra("1001");
                // Checked as one tuple, so a failure shows all three states at once.
                Assert.Equal((F.EstadoReleva2(), "C", "F"), (c.Estado, c.EstadoPrimerRelevamiento, c.EstadoSegundoRelevamiento));
                // OK: the split second count replaces the movements and starts the second count.
                Assert.Equal("OK", new ImportService.ImportService().SetDivision2Relevamiento("7", "1001", "1"));
                t.Ejecutar("button Cerrar");
                Assert.Contains("Se han importado todos los movimientos correctamente.", t.Ejecutar(traer));
                Assert.All(F.GetMovimientoxMuestra("1001"), m => Assert.Equal(F.SegundoRelevamiento(), m.Releva));
                Assert.Equal("I", F.GetCronogramaPorMuestra("1001").EstadoSegundoRelevamiento);
                // CLOSE: once the second count was received, the local movements are cleared.
                foreach (var m in F.GetMovimientoxMuestra("1001")) F.GetMovimientoPorGtin("1001", m.CodigoEan, F.SegundoRelevamiento());
                t.Ejecutar("button Cerrar", MenuFila0, "menu REENVIAR INFORMACIÓN A GS1", "button OK", "button Cerrar");
                // Putting the row back into the second-survey state lets TRAER run a third time.
                F.SetEstadoCronograma(F.EstadoReleva2(), "1001");
                Assert.Contains("Mensaje: No hay movimientos para bajar.", t.Ejecutar(traer));
                Assert.Empty(F.GetMovimientoxMuestra("1001"));
            }
        }

        /// <summary>
        /// With the second survey left started, the row reads 1ER RELEVAMIENTO, with first C and
        /// second I. With it finished, the row reads ENVIADO A GS1, with first F and second C.
        /// Closing and control ends F in both cases.
        /// </summary>
        [Theory]
        [InlineData(false, "1ER RELEVAMIENTO", "C", "I")]
        [InlineData(true, "ENVIADO A GS1", "F", "C")]
        public void Subida_MueveLosEstadosSegunElSegundoRelevamiento(bool segundoFinalizado, string estado, string primero, string segundo)
        {
            using (var t = Abrir(Telefono.Tc25))
            {
                RelevarTodo("1001");
                if (!segundoFinalizado) F.SetEstadoRelevamiento(F.EstadoRelevaIniciado(), "1001", F.SegundoRelevamiento());
                Assert.Contains("lblMaestro=\"1001\"  lblFechaReleva=\"2024-05-10\"  lblEstado=\"" + estado + "\"",
                    t.Ejecutar(MenuFila0, "menu REENVIAR INFORMACIÓN A GS1", "button OK", "button Cerrar"));
                var c = F.GetCronogramaPorMuestra("1001");
                Assert.Equal((primero, segundo, "F"), (c.EstadoPrimerRelevamiento, c.EstadoSegundoRelevamiento, c.EstadoCierreyControl));
            }
        }

        /// <summary>
        /// caso is matched by prefix and suffix, so gs1+encuesta applies both setups. Only
        /// habilitados drops empty parts; deshabilitados is split as is and must not be empty.
        /// </summary>
        [Theory]
        [InlineData("gs1", "btnReleva btnReleva2 btnListado btnFrente_Categoria btnObservacion_gral btnCruceAutomatico", "btnControl_cierre btnEncuesta")]
        [InlineData("gs1+encuesta", "btnControl_cierre btnEncuesta", "")]
        [InlineData("primeroCerrado", "btnReleva btnReleva2", "btnCruceAutomatico btnInformeRelevamiento btnListado")]
        [InlineData("motivosFinalizados", "btnListado", "btnControl_cierre")]
        public void MenuDelMaestro_EstadosHabilitanBotones(string caso, string deshabilitados, string habilitados)
        {
            using (var t = Abrir(Telefono.Celular))
            {
                if (caso.StartsWith("gs1")) F.SetEstadoCronograma(F.EstadoGS1(), "1001");
                if (caso.EndsWith("encuesta")) F.AceptarFinalizarCargaEncuesta("1001");
                if (caso == "primeroCerrado") F.SetEstadoRelevamiento(F.EstadoRelevaCerrado(), "1001", F.PrimerRelevamiento());
                if (caso == "motivosFinalizados") F.SetEstadoAsignacionMotivosAutomaticos("1001");
                var p = t.Ejecutar(Fila0);
                foreach (var b in deshabilitados.Split(' ')) Assert.Matches(b + @" \(ImageButton\) \[deshabilitado\]", p);
                // Enabled means the line ends right after (ImageButton), with no flag following
                // it.
                foreach (var b in habilitados.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)) Assert.Matches(b + @" \(ImageButton\)\r?\n", p);
            }
        }

        [Fact]
        public void SegundoRelevamiento_EsperaElCierreDelPrimero()
        {
            using (var t = Abrir(Telefono.Celular))
            {
                // With the second survey started while the first is not closed, btnReleva2 refuses
                // with this message.
                F.SetEstadoRelevamiento(F.EstadoRelevaIniciado(), "1001", F.SegundoRelevamiento());
                Assert.Contains("Todavia no puede bajar el Segundo Relevamiento, verifique de que se haya hecho el control de cierre y la asignación de motivos automáticos.",
                    t.Ejecutar(Fila0, "tap btnReleva2"));
            }
        }

        [Fact]
        public void ControlYCierre_ConPrimeroCerradoPideElSegundo()
        {
            using (var t = Abrir(Telefono.Celular))
            {
                // With the first survey closed and the second started, control and closing asks
                // for the second-survey button to be pressed first.
                F.SetEstadoRelevamiento(F.EstadoRelevaCerrado(), "1001", F.PrimerRelevamiento());
                F.SetEstadoRelevamiento(F.EstadoRelevaIniciado(), "1001", F.SegundoRelevamiento());
                Assert.Contains("Presione el botón del Sgundo relevamiento, antes de hacer el cierre.", t.Ejecutar(Fila0, "tap btnControl_cierre", "button OK"));
            }
        }
    }
}
