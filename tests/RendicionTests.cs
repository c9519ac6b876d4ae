/*
 * Tests the expense report screens end to end. Abrir signs in and taps the report button, and
 * Ticket adds a photographed receipt through the capture screen. Each test then checks the
 * returned screen text, the rows read through F, and the files the export service writes under the
 * phone's storage folder. Hoy and Sesion are recomputed on each read, so Sesion gives the session
 * for store 1 and today as it stands at that moment. Both device types are covered, as are the
 * empty cases, the failing cases and a service that rejects the user.
 */
using System;
using System.IO;
using System.Linq;
using consumo_masivo_2019.Entidades;
using consumo_masivo_2019.Funciones_Genericas;
using SQLite;
using Xunit;

namespace consumo_masivo_2019.Tests
{
    /// <summary>The expense report (RendicionGastos_Activity, its TC25 variant) from the schedule's button.</summary>
    public class RendicionTests
    {
        /// <summary>
        /// F is used only to query stored data and expected constants after the screen actions.
        /// </summary>
        static readonly FuncionesGrales F = new FuncionesGrales();
        /// <summary>
        /// Quoting the slashes keeps them literal, so the date is day/month/year whatever the
        /// current culture's separator is. This must match the text shown in txtcambiarfecha and
        /// the key used in lookups.
        /// </summary>
        static string Hoy => DateTime.Today.ToString("dd'/'MM'/'yyyy");
        /// <summary>
        /// A property rather than a field, so each access queries the session for store 1 and today
        /// again.
        /// </summary>
        static string Sesion => F.GetIdSessionRelacionTiendaGrupoRALLEVAN("1", Hoy);

        static Telefono Abrir(string equipo)
        {
            var t = new Telefono(equipo);
            // Same PIN choice as in the survey tests: the Celular PIN for that device and the
            // other PIN for any other device.
            t.Ingresar(equipo == Telefono.Celular ? "1234" : "5678");
            // The report is opened straight from the report button, without choosing a schedule
            // row.
            t.Ejecutar("tap imgbtnRendicion");
            return t;
        }

        /// <summary>"AGREGAR TICKET": the photo, its amount (if any), and Up.</summary>
        static string Ticket(Telefono t, string importe)
        {
            t.Ejecutar("tap btn_mnu_opciones_rendiciongastos", "menu AGREGAR TICKET");
            // The type of the capture screen shows which device layout is active, because control
            // ids differ between the two variants.
            bool tc25 = t.Actividad is Activity_CapturaFoto.CapturaFoltoActivity_TC25;
            t.Ejecutar(tc25 ? "tap btnCamara" : "tap imageButton1");
            // A null amount skips both the typing and the save, which leaves the photo without an
            // amount.
            if (importe != null) t.Ejecutar((tc25 ? "type txtimporte " : "type editimporte ") + importe, tc25 ? "tap imgbtnguardar" : "tap btnguardar");
            // Home leaves the capture screen, and the screen text after it is returned for the
            // caller to check.
            return t.Ejecutar("menu Home");
        }

        /// <summary>
        /// Folder where the export service stores what the report sends, with one subfolder per
        /// user id.
        /// </summary>
        static string Enviados(Telefono t, string usuario) => Path.Combine(t.Almacen, "servidor", "rendiciones", usuario);

        [Theory]
        [InlineData(Telefono.Celular, "RendicionGastos_Activity", "2 - TIENDA SUR AVENIDA", "HIPER SUR - Sur Avenida", "txtkmrecorrido (EditText) \"18\"")]
        [InlineData(Telefono.Tc25, "RendicionGastos_TC25_Activity", "3 - TIENDA NORTE PLAZA", "SUPERMERCADOS NORTE - Norte Plaza", "txtkmrecorrido (EditText)\n")]
        public void Abrir_muestra_las_tiendas_del_dia_sus_recorridos_y_el_km(string equipo, string pantalla, string otra, string recorrido, string km)
        {
            using (var t = Abrir(equipo))
            {
                // Screen text right after opening, before any further command.
                var p = t.Pantalla;
                Assert.Contains("=== " + pantalla + " ", p);
                Assert.Contains("txtcambiarfecha (EditText) \"" + Hoy + "\"", p);
                // The first store of the day is preselected, shown by the asterisk at index 0.
                Assert.Contains("*[0] \"1 - TIENDA NORTE CENTRO\"", p);
                Assert.Contains("txtDetRecorrido=\"SUPERMERCADOS NORTE - Norte Centro\"", p);
                Assert.Contains("lblestado2 (TextView) \"PENDIENTE\"", p);
                Assert.Contains("txtkmrecorrido (EditText)\n", p); // KmRecorridos "0" is shown empty
                // Picking the second store entry switches both the route text and the km field to
                // that store. On the TC25 device the km stays empty, as its InlineData shows.
                p = t.Ejecutar("pick spnEquipos 1");
                Assert.Contains("*[1] \"" + otra + "\"", p);
                Assert.Contains("txtDetRecorrido=\"" + recorrido + "\"", p);
                Assert.Contains(km, p);
            }
        }

        [Theory]
        [InlineData(Telefono.Celular, "CapturaFotoActivity")]
        [InlineData(Telefono.Tc25, "CapturaFoltoActivity_TC25")]
        public void Agregar_ticket_guarda_la_foto_con_su_importe_y_luego_la_observacion(string equipo, string captura)
        {
            using (var t = Abrir(equipo))
            {
                // Opening the capture screen and leaving with Home before taking a photo returns
                // without complaint.
                Assert.Contains("=== " + captura + " ", t.Ejecutar("tap btn_mnu_opciones_rendiciongastos", "menu AGREGAR TICKET"));
                t.Ejecutar("menu Home");
                // Ticket returns the screen after Home, which must be the report again.
                Assert.Contains("=== RendicionGastos", Ticket(t, "150.50"));
                // The observation and its extra amount are entered in one dialog and stored for
                // the current session.
                var p = t.Ejecutar("tap btn_mnu_opciones_rendiciongastos", "menu AGREGAR OBSERVACIÓN", "type txtobs Taxi al local", "type txtimportevarios 20", "button OK");
                Assert.Contains("Toast: Observación Guardada.", p);
                // Assert.Single returns the only image and fails if the earlier empty capture had
                // also stored one.
                var imagen = Assert.Single(F.GetImagenesRendicionGastoRALLEVAN(Sesion));
                Assert.Equal("150.50", imagen.Importe);
                Assert.NotEmpty(imagen.Archivo);
                var obs = F.GetObservacionRendicionGasto(Sesion);
                Assert.Equal(new[] { "Taxi al local", "20" }, new[] { obs.Observacion, obs.ImporteVarios });
                // Reopening the dialog shows the saved values, so they are read back from storage.
                p = t.Ejecutar("tap btn_mnu_opciones_rendiciongastos", "menu AGREGAR OBSERVACIÓN");
                Assert.Contains("txtobs (EditText) \"Taxi al local\"", p);
                Assert.Contains("txtimportevarios (EditText) \"20\"", p);
            }
        }

        [Theory]
        [InlineData(Telefono.Celular)]
        [InlineData(Telefono.Tc25)]
        public void Eliminar_tickets_borra_los_de_la_sesion(string equipo)
        {
            using (var t = Abrir(equipo))
            {
                Ticket(t, "10");
                // Exactly one image belongs to the session after one ticket.
                Assert.Equal(1, F.GetCantidadImagenesRendicionGastoRALLEVAN(Sesion));
                var p = t.Ejecutar("tap btn_mnu_opciones_rendiciongastos", "menu ELIMINAR TICKETS");
                // Deleting asks for confirmation first, and the OK below performs it.
                Assert.Contains("Está seguro de eliminar todos los tickets de la tienda?", p);
                Assert.Contains("Las imagenes de la tienda fueron eliminadas satisfactoriamente.", t.Ejecutar("button OK"));
                Assert.Equal(0, F.GetCantidadImagenesRendicionGastoRALLEVAN(Sesion));
            }
        }

        [Theory]
        [InlineData(Telefono.Celular, "12")]
        [InlineData(Telefono.Tc25, "7")]
        public void Enviar_sube_la_rendicion_y_cada_ticket_y_vuelve_al_cronograma(string equipo, string usuario)
        {
            using (var t = Abrir(equipo))
            {
                Ticket(t, "99");
                Ticket(t, "320");
                // Kept before sending, so the file names checked below use the session that was
                // sent.
                string sesion = Sesion;
                // The km typed here ends up as KMRECORRIDOS in the header file.
                var p = t.Ejecutar("type txtkmrecorrido 25", "tap btnGuardarRendicion");
                Assert.Contains("Está seguro de enviar la Rendición de Gastos a GS1?", p);
                Assert.Contains("Se ha Exportado satisfactoriamente la Rendición de Gastos a GS1.", t.Ejecutar("button OK"));
                // The report for store 1 and today is marked as sent after the export; when the
                // service rejects the user it stays PENDIENTE instead.
                Assert.Equal(F.Estado_RG_Enviado(), F.GetEstadoRendicionGastoRALLEVAN("1", Hoy));
                p = t.Ejecutar("button Cerrar");
                Assert.Contains("=== CronogramaActivity", p);
                Assert.DoesNotContain("Pila:", p);

                // The user folder differs per device, 12 for Celular and 7 for TC25, as given in
                // the InlineData.
                var archivos = Directory.GetFiles(Enviados(t, usuario)).Select(Path.GetFileName).ToList();
                // The header file name starts with rendicion_ followed by the session id, and
                // Single requires exactly one such file.
                var cabecera = File.ReadAllText(Path.Combine(Enviados(t, usuario), archivos.Single(a => a.StartsWith("rendicion_" + sesion))));
                Assert.Contains("\"KMRECORRIDOS\": \"25\"", cabecera);
                Assert.Contains("\"RECORRIDOS\": \"SUPERMERCADOS NORTE - Norte Centro\"", cabecera);
                // Every ticket arrives, each with its own amount and image.
                var tickets = F.GetImagenesRendicionGastoRALLEVAN(sesion);
                // Tickets come back in the order they were added, each with the amount typed for
                // it.
                Assert.Equal(new[] { "99", "320" }, tickets.Select(i => i.Importe));
                foreach (var ticket in tickets)
                {
                    // Each ticket yields a file named session_filename.json holding its amount,
                    // next to the image file itself, which must not be empty.
                    Assert.Contains("\"Importe\": \"" + ticket.Importe + "\"", File.ReadAllText(Path.Combine(Enviados(t, usuario), sesion + "_" + ticket.NombreFile + ".json")));
                    Assert.True(new FileInfo(Path.Combine(Enviados(t, usuario), sesion + "_" + ticket.NombreFile)).Length > 0);
                }
            }
        }

        [Theory]
        [InlineData(Telefono.Celular)]
        [InlineData(Telefono.Tc25)]
        public void Errores_y_salidas_km_faltante_Back_ignorado_Up_al_cronograma(string equipo)
        {
            using (var t = Abrir(equipo))
            {
                // Sending with the km field empty is refused.
                Assert.Contains("Debe especificar el Km. Recorrido.", t.Ejecutar("tap btnGuardarRendicion"));
                // A km of 0 is refused just like an empty field.
                Assert.Contains("Debe especificar el Km. Recorrido.", t.Ejecutar("button Cerrar", "type txtkmrecorrido 0", "tap btnGuardarRendicion"));
                // Back is ignored on the report screen, which stays open.
                Assert.Contains("=== RendicionGastos", t.Ejecutar("button Cerrar", "back"));
                var p = t.Ejecutar("menu Home");
                // Home, unlike Back, leaves to the schedule.
                Assert.Contains("=== CronogramaActivity", p);
                Assert.DoesNotContain("Pila:", p);
            }
        }

        // Rules the jobs branch on.

        [Fact]
        public void Sin_tiendas_del_dia_avisa_y_el_envio_no_encuentra_la_tienda()
        {
            using (var t = new Telefono())
            {
                t.Ingresar("1234");
                // Deletes every store-group relation row straight from the local database, so that
                // no store exists for today.
                using (var con = new SQLiteConnection(BaseDatos.Ruta)) con.DeleteAll<EntidadRelacionTiendaGrupo>();
                Assert.Contains("No hay tiendas asignadas.", t.Ejecutar("tap imgbtnRendicion"));
                // Sending still goes ahead after the warning but fails because no store is found,
                // and no progress section appears.
                var p = t.Ejecutar("button Cerrar", "type txtkmrecorrido 5", "tap btnGuardarRendicion", "button OK");
                Assert.Contains("No se ecnontro la tienda.", p);
                Assert.DoesNotContain("--- Progreso", p);
            }
        }

        [Fact]
        public void Captura_sin_importe_avisa_y_Up_no_sale_hasta_guardarlo()
        {
            using (var t = new Telefono(Telefono.Tc25))
            {
                t.Ingresar("5678");
                // On TC25, saving the capture without an amount is refused with a dialog.
                var p = t.Ejecutar("tap imgbtnRendicion", "tap btn_mnu_opciones_rendiciongastos", "menu AGREGAR TICKET", "tap btnCamara", "tap imgbtnguardar");
                Assert.Contains("Debe ingresar el importe del ticket.", p);
                // Home is blocked as well: a toast repeats the rule and the capture screen stays
                // open.
                p = t.Ejecutar("button Cerrar", "menu Home");
                Assert.Contains("Toast: Debe ingresar el importe del ticket.", p);
                Assert.Contains("=== CapturaFoltoActivity_TC25", p);
                // The photo row is already stored, with a null amount, before any amount is saved.
                Assert.Null(F.GetImagenesRendicionGastoRALLEVAN(Sesion).Single().Importe);
            }
        }

        [Fact]
        public void Enviar_sin_tickets_lo_advierte_y_sube_solo_la_cabecera()
        {
            using (var t = Abrir(Telefono.Celular))
            {
                var p = t.Ejecutar("type txtkmrecorrido 7", "tap btnGuardarRendicion");
                // Sending with no tickets only warns, and the OK goes on with the export.
                Assert.Contains("Usted no tienen ningún ticket agregado para enviar a GS1", p);
                Assert.Contains("Se ha Exportado satisfactoriamente", t.Ejecutar("button OK"));
                // Only the header file arrives in user 12's folder.
                Assert.StartsWith("rendicion_", Path.GetFileName(Assert.Single(Directory.GetFiles(Enviados(t, "12")))));
            }
        }

        [Fact]
        public void Un_ticket_que_el_servicio_no_guarda_se_avisa_como_error()
        {
            using (var t = Abrir(Telefono.Celular))
            {
                Ticket(t, "99");
                // The service cannot store the ticket: a folder already has its name.
                Directory.CreateDirectory(Path.Combine(Enviados(t, "12"), Sesion + "_" + F.GetImagenesRendicionGastoRALLEVAN(Sesion).Single().NombreFile + ".json"));
                // The send is confirmed even though storing the ticket will fail.
                var p = t.Ejecutar("type txtkmrecorrido 25", "tap btnGuardarRendicion", "button OK");
                // The message names the failed image upload and ends with the service's error
                // text, and no success message appears.
                Assert.Contains("Mensaje: No se pudieron enviar todas las imágenes de la Rendición de Gastos a GS1: ", p);
                Assert.DoesNotContain("satisfactoriamente", p);
            }
        }

        [Fact]
        public void El_texto_de_error_del_servicio_se_muestra_y_la_rendicion_queda_pendiente()
        {
            using (var t = new Telefono())
            {
                t.Ingresar("1234");
                // A service that does not know the user answers with its error text.
                using (t.OtroServidor("{}"))
                {
                    // The whole report flow runs inside the scope of the replacement server.
                    var p = t.Ejecutar("tap imgbtnRendicion", "type txtkmrecorrido 3", "tap btnGuardarRendicion", "button OK");
                    Assert.Contains("Error: el usuario 12 no existe.", p);
                    // A rejected send leaves the report pending.
                    Assert.Equal("PENDIENTE", F.GetEstadoRendicionGastoRALLEVAN("1", Hoy));
                }
            }
        }
    }
}
