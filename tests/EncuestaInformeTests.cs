/*
 * Drives the survey and visit-report screens through scripted phone commands, then checks the
 * screen text and the rows stored for the sample. Encuesta signs in with 1234 and opens the survey
 * of a schedule row. Responder answers both questions and finishes. Informe counts sample 1001 on
 * the Tc25 device, uploads it through the control close, reopens the sample and opens the report.
 * Each test builds its own Telefono inside a using block, so the session ends with the test. The
 * field f reads back the stored rows, such as schedule states, export lists and comments.
 */
using System.Linq;
using consumo_masivo_2019.Funciones_Genericas;
using Xunit;

namespace consumo_masivo_2019.Tests
{
    /// <summary>
    /// The survey (EncuestaActivity) and the survey report (InformeRelevamientoActivity), opened
    /// from the sample menu. Store 101 (sample 1001) takes one survey, store 201 (sample 1002) two;
    /// both have the two RETAILS questions, options SI/NO.
    /// </summary>
    public class EncuestaInformeTests
    {
        readonly FuncionesGrales f = new FuncionesGrales();

        /// <summary>Signs the phone user in and opens the first open survey of a schedule row.</summary>
        static Telefono Encuesta(int fila)
        {
            var t = new Telefono();
            t.Ingresar("1234");
            // The argument is a schedule row index, not a sample number: row 0 is sample 1001 and
            // row 1 is sample 1002. The final OK accepts the dialog that the survey button raises
            // before the survey shows.
            t.Ejecutar("row Cronogramas_Listado " + fila, "tap btnEncuesta", "button OK");
            return t;
        }

        /// <summary>
        /// Picks option 1 on the first question and option 2 on the second, which the navigation
        /// test sees as "SI" and "NO". It returns the text after the finish tap, which the callers
        /// ignore.
        /// </summary>
        static string Responder(Telefono t) => t.Ejecutar("pick spOpcionesEncuesta 1", "tap btnHaciaAdelante", "pick spOpcionesEncuesta 2", "tap btnFinalizarEncuesta");

        [Fact]
        public void Encuesta_AdelanteYAtrasMuestraLoElegido_YCompletaSaleDelDialogo()
        {
            // Row 1 has two surveys, so finishing one must leave the other in the list.
            using (var t = Encuesta(1))
            {
                t.Ejecutar("pick spOpcionesEncuesta 1", "tap btnHaciaAdelante", "pick spOpcionesEncuesta 2");
                // Going back must restore the earlier answer: the order shows 1 again and the
                // spinner still marks index 1.
                var p = t.Ejecutar("tap btnHaciaAtras");
                Assert.Contains("textViewOrden (TextView) \"1\"", p);
                Assert.Contains("*[1] \"SI\"", p);
                p = t.Ejecutar("tap btnHaciaAdelante");
                Assert.Contains("*[2] \"NO\"", p);
                Assert.Contains("La Encuesta se ha finalizado exitosamente.", t.Ejecutar("tap btnFinalizarEncuesta"));
                // After the success message is closed, the list offers only survey 2, now at index
                // 0, because survey 1 is done.
                p = t.Ejecutar("button Cerrar", "tap btnEncuesta");
                Assert.Contains("*[0] \"Encuesta Nro. 2\"", p);
                Assert.DoesNotContain("Encuesta Nro. 1", p);
            }
        }

        [Fact]
        public void Encuesta_SinRespuesta_NoAvanzaNiFinaliza()
        {
            using (var t = Encuesta(0))
            {
                // Forward without a pick is refused and the order stays at 1; finishing then fails
                // too because the questions are not all answered.
                Assert.Contains("Debe seleccionar una respuesta.", t.Ejecutar("tap btnHaciaAdelante"));
                Assert.Contains("textViewOrden (TextView) \"1\"", t.Pantalla);
                Assert.Contains("Debe responder todas las preguntas de la encuesta.", t.Ejecutar("button Cerrar", "tap btnFinalizarEncuesta"));
            }
        }

        [Fact]
        public void Encuesta_LaUltimaCompleta_CierraElPasoEnElMenu()
        {
            // Row 0 has a single survey, so answering it leaves nothing in the list.
            using (var t = Encuesta(0))
            {
                Responder(t);
                var p = t.Ejecutar("button Cerrar", "tap btnEncuesta");
                Assert.Contains("No hay más encuestas para seleccionar de la lista.", p);
                // With no survey left the menu disables the survey button, and the schedule of
                // 1001 stores "F" in EstadoEncuesta.
                Assert.Contains("btnEncuesta (ImageButton) [deshabilitado]", p);
                Assert.Equal("F", f.GetCronogramaPorMuestra("1001").EstadoEncuesta);
            }
        }

        [Fact]
        public void Encuesta_LasRespuestasVanEnLaListaDeSubida()
        {
            using (var t = Encuesta(0))
            {
                Responder(t);
                // Read for sample "1001" and user 12, the id the 1234 sign-in stores per
                // InicioTests.
                var lista = f.GetListaMobileExportacion("1001", 12, "1");
                Assert.Equal("1", Assert.Single(lista.Mobile_Encuesta_Cabecera_Resultado).ENCUESTA);
                // Each pair is header id and detail id. The second answer gives detail 4, not its
                // spinner position 2, so the expected ids are the stored ones.
                Assert.Equal(new[] { "1:1", "2:4" }, lista.Mobile_Encuesta_Detalle_Resultado.Select(d => d.IDENCUESTACABECERA + ":" + d.IDENCUESTADETALLE));
            }
        }

        [Fact]
        public void Encuesta_BordesDeLaNavegacion()
        {
            using (var t = Encuesta(0))
            {
                // Back on the first question is a no-op: the order stays at 1 instead of going
                // lower.
                Assert.Contains("textViewOrden (TextView) \"1\"", t.Ejecutar("tap btnHaciaAtras"));
                // Each forward tap needs a pick first. Forward past the last question shows a hint
                // and keeps the order at 2.
                var p = t.Ejecutar("pick spOpcionesEncuesta 1", "tap btnHaciaAdelante", "pick spOpcionesEncuesta 1", "tap btnHaciaAdelante");
                Assert.Contains("No hay más preguntas. Presione Finalizar para terminar la encuesta.", p);
                Assert.Contains("textViewOrden (TextView) \"2\"", p);
            }
        }

        /// <summary>
        /// The TC25 user counts her two products of sample 1001, uploads it (the service's figures
        /// come from the upload), reopens the sample and asks for the report.
        /// </summary>
        static Telefono Informe()
        {
            var t = new Telefono(Telefono.Tc25);
            t.Ingresar("5678");
            // Each scan asks for one extra value: an expiry date for the first product, a lot for
            // the second. The control close with OK uploads the count; reopening row 0 then opens
            // the report, whose figures come from that upload.
            t.Ejecutar("row Cronogramas_Listado 0", "tap btnReleva", "scan 7790001000035", "type txtCantidadVencimiento 2024-12-01", "button OK",
                "scan 7790001000042", "type txtCantidadLote L1", "button OK", "button Cerrar", "tap btnControl_cierre", "button OK", "button Cerrar",
                "row Cronogramas_Listado 0", "button OK", "tap btnInformeRelevamiento", "button OK");
            return t;
        }

        [Fact]
        public void Informe_MuestraLasCifrasDelServicio()
        {
            using (var t = Informe())
            {
                // The Tc25 device gets the _tc25 variant of the report screen.
                Assert.Contains("=== InformeRelevamientoActivity_tc25", t.Pantalla);
                // Four measurements, two read and two missing give 2 of 4, which is 50 percent.
                foreach (var cifra in new[] { "Mediciones: 4", "Leídos: 2", "Faltantes: 2", "Porcentaje: 50" })
                    Assert.Contains(cifra, t.Pantalla);
            }
        }

        [Fact]
        public void Informe_ComentarioDeVisita_SeVeAlVolver()
        {
            using (var t = Informe())
            {
                // The comment is stored under sample "1001" and key "500", the same keys the
                // empty-comment test reads.
                t.Ejecutar("menu AGREGAR COMENTARIO VISITA", "type edtComentarioVisita Gondola sin reponer", "button Guardar");
                Assert.Contains("El Comentario se ha guardado exitosamente.", t.Pantalla);
                // Leaving through Home and reopening the report shows that the comment comes from
                // storage, not from the open screen.
                var p = t.Ejecutar("button Cerrar", "menu Home", "tap btnInformeRelevamiento", "button OK");
                Assert.Contains("txtComentarioVisita (TextView) \"Comentario visita: Gondola sin reponer\"", p);
                Assert.Contains("edtComentarioVisita (EditText) \"Gondola sin reponer\"", t.Ejecutar("menu AGREGAR COMENTARIO VISITA"));
                Assert.Equal("Gondola sin reponer", f.GetComentarioXmuestra("1001", "500"));
            }
        }

        [Fact]
        public void Informe_Cerrar_VuelveAlMenu()
        {
            using (var t = Informe())
            {
                // Closing the report needs a confirmation, then stores "F" in
                // EstadoInformeRelevamiento; closing the message returns to the menu.
                t.Ejecutar("tap btnCerrarInforme", "button OK");
                Assert.Contains("El Informe del Relevamiento se ha cerrado exitosamente.", t.Pantalla);
                Assert.Contains("=== MenuPpalRalleVanActivity", t.Ejecutar("button Cerrar"));
                Assert.Equal("F", f.GetCronogramaPorMuestra("1001").EstadoInformeRelevamiento);
            }
        }

        [Fact]
        public void Informe_ComentarioVacio_NoSeGuarda()
        {
            using (var t = Informe())
            {
                // A comment of spaces only counts as empty: a toast is shown, the label keeps an
                // empty text and the stored comment stays "".
                var p = t.Ejecutar("menu AGREGAR COMENTARIO VISITA", "type edtComentarioVisita   ", "button Guardar");
                Assert.Contains("Toast: Debe ingresar un Comentario.", p);
                Assert.Contains("\"Comentario visita: \"", p);
                Assert.Equal("", f.GetComentarioXmuestra("1001", "500"));
            }
        }

        [Fact]
        public void Informe_DeshabilitadoDuranteElConteo_YSinSubidaElServicioLoDice()
        {
            using (var t = new Telefono(Telefono.Tc25))
            {
                t.Ingresar("5678");
                // While the sample is still uncounted, the report button is disabled.
                Assert.Contains("btnInformeRelevamiento (ImageButton) [deshabilitado]", t.Ejecutar("row Cronogramas_Listado 0"));
                // This is the same count as in Informe but without the control close, so nothing
                // is uploaded. The report request then reports the missing upload for 1001 and
                // leaves the menu showing.
                var p = t.Ejecutar("tap btnReleva", "scan 7790001000035", "type txtCantidadVencimiento 2024-12-01", "button OK",
                    "scan 7790001000042", "type txtCantidadLote L1", "button OK", "button Cerrar", "tap btnInformeRelevamiento", "button OK");
                Assert.Contains("No se recibió el relevamiento del maestro 1001.", p);
                Assert.Contains("=== MenuPpalRalleVanActivity", p);
            }
        }
    }
}
