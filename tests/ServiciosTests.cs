/*
 * Runs the SOAP client proxies against a SOAP server that each test instance starts on a free
 * loopback port. The environment variable named by ConfiguracionServicios.VariableDireccion points
 * the proxies at that server. Llamar turns each proxy's Async call and Completed event into an
 * awaitable task with a 30-second limit. The tests check sign-in replies and load a full import
 * into the local database through the FuncionesGrales loaders in a fixed order. They also send an
 * export and an image, then read the resulting files from the server's temporary storage folder.
 */
extern alias servidor;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using consumo_masivo_2019.ExportService;
using consumo_masivo_2019.ImportService;
using Newtonsoft.Json;
using Xunit;
using ServidorSoap = servidor::Servidor.ServidorSoap;
using consumo_masivo_2019.Entidades;
using consumo_masivo_2019.Funciones_Genericas;
using consumomasivo_masivo_2019.Entidades;
using SQLite;

namespace consumo_masivo_2019.Tests
{
    /// <summary>
    /// Los proxies reales contra el stand-in de los servicios (stubs/Servidor), levantado aquí en un
    /// puerto libre; CONSUMO_WS_URL apunta a él.
    /// </summary>
    public sealed class ServiciosTests : IDisposable
    {
        /// <summary>
        /// Started in the constructor and disposed in Dispose. xUnit creates a new class instance
        /// for each test, so every test gets its own server and storage folder.
        /// </summary>
        readonly ServidorSoap servidor;
        /// <summary>
        /// A fresh GUID suffix keeps each instance's storage folder separate under the temp path.
        /// </summary>
        readonly string almacen = Path.Combine(Path.GetTempPath(), "consumo_ws_almacen_" + Guid.NewGuid().ToString("N"));

        public ServiciosTests()
        {
            // Port 0 lets the OS pick a free port, and the listener is stopped right away so the
            // server can bind that port.
            var escucha = new TcpListener(IPAddress.Loopback, 0);
            escucha.Start();
            int puerto = ((IPEndPoint)escucha.LocalEndpoint).Port;
            escucha.Stop();
            // The server's data file is looked up in the same folder as the server assembly.
            string datos = Path.Combine(Path.GetDirectoryName(typeof(ServidorSoap).Assembly.Location), "datos.json");
            servidor = new ServidorSoap(puerto, datos, almacen);
            servidor.Iniciar();
            // Set after the server starts, so proxies created in the tests target this port.
            Environment.SetEnvironmentVariable(ConfiguracionServicios.VariableDireccion, "http://127.0.0.1:" + puerto + "/");
        }

        public void Dispose()
        {
            servidor.Dispose();
            Environment.SetEnvironmentVariable(ConfiguracionServicios.VariableDireccion, null);
            // Errors while deleting the storage folder are swallowed, so cleanup does not fail a
            // test.
            try { Directory.Delete(almacen, true); } catch (Exception) { }
        }

        /// <summary>Llama XxxAsync y espera XxxCompleted, como hacen las pantallas.</summary>
        static async Task<T> Llamar<T>(Action<Action<Func<T>>> iniciar)
        {
            // Continuations run asynchronously, so the awaiting test does not resume on the thread
            // that raised the Completed event.
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The caller gets a callback to invoke from its Completed handler with a reader.
            // Reading e.Result may throw, and that exception is stored in the task rather than
            // thrown on the event thread. TrySet ignores a second completion instead of throwing.
            iniciar(leer => { try { tcs.TrySetResult(leer()); } catch (Exception ex) { tcs.TrySetException(ex); } });
            // If no result arrives within 30 000 ms, the assertion fails with a message instead of
            // the test hanging.
            var fin = await Task.WhenAny(tcs.Task, Task.Delay(30000));
            Assert.True(fin == tcs.Task, "el servicio no respondió");
            // Awaiting the finished task returns its result or rethrows the stored exception.
            return await tcs.Task;
        }

        static Task<ListaMobileImportacion> Ingresar(ImportService.ImportService ws, string usuario, string password, string imei) =>
            Llamar<ListaMobileImportacion>(listo =>
            {
                // The handler is attached before the call starts, so the completion cannot be
                // missed.
                ws.GetImportacionMobileCompleted += (s, e) => listo(() => e.Result);
                ws.GetImportacionMobileAsync(usuario, password, "ZALVITIA", imei);
            });

        [Fact]
        public async Task Ingreso_con_clave_incorrecta_recibe_el_texto_de_rechazo_y_dispositivo_desconocido_nada()
        {
            var ws = new ImportService.ImportService();
            var r = await Ingresar(ws, "JPEREZ", "mala", "a1b2c3d4e5f60001");
            // A wrong password comes back as text in Mobile_logueado rather than as a fault, with
            // no movements.
            Assert.Equal("Usuario y/o contraseña incorrectos.", r.Mobile_logueado);
            Assert.Null(r.Mobile_Movimientos);

            var mascara = await Llamar<MascaraMobile>(listo =>
            {
                ws.GetMascarasByUsuarioCompleted += (s, e) => listo(() => e.Result);
                ws.GetMascarasByUsuarioAsync("no-registrado");
            });
            // An unregistered device id yields a null mask.
            Assert.Null(mascara);
        }

        [Fact]
        public async Task Ingreso_llena_las_tablas_con_los_cargadores_de_FuncionesGrales()
        {
            // Starts from an empty local database, so the counts below reflect only this import.
            BaseDatos.Vaciar();
            var ws = new ImportService.ImportService();
            var mascara = await Llamar<MascaraMobile>(listo =>
            {
                ws.GetMascarasByUsuarioCompleted += (s, e) => listo(() => e.Result);
                ws.GetMascarasByUsuarioAsync("a1b2c3d4e5f60002");
            });
            // Trim makes the version comparison ignore surrounding whitespace.
            Assert.Equal(("1.6.9", "7", "MGOMEZ"), (mascara.Version.Trim(), mascara.iduser, mascara.login));

            var r = await Ingresar(ws, "mgomez", "5678", "a1b2c3d4e5f60002");
            Assert.Equal("OK", r.Mobile_logueado);

            // El mismo orden que LoginActivity.SERVICE_GetImportacionMobileCompleted.
            var fg = new FuncionesGrales();
            // Tables are cleared first. The loaders then run one at a time, each awaited, in the
            // order the comment above names.
            Assert.Equal("OK", fg.BorrarTablasRALLEVAN());
            var usuario = r.Mobile_Usuarios;
            // Made into a list once, because it is passed to the schedule loader and also read by
            // index for the campaign.
            var cronograma = r.Mobile_Cronograma.ToList();
            await fg.CargarUsuariosRALLEVANAsync(usuario);
            await fg.CargarAplicacionesRALLEVANAsync(r.Mobile_Aplicacion);
            await fg.CargarUsuarioAplicacionesRALLEVANAsync(r.Mobile_UsuarioAplicacion);
            await fg.CargarCronogramasRALLEVANAsync(cronograma, usuario);
            await fg.CargarEstadosRALLEVANAsync(r.Mobile_Estados.ToList());
            await fg.CargarMovimientosRALLEVANAsync(r.Mobile_Movimientos.ToList(), fg.PrimerRelevamiento());
            // Functions are loaded for the first schedule row's campaign and the user's profile.
            await fg.CargarFuncionesAsignadasRALLEVANAsync(r.Mobile_Parametrizacion.ToList(), cronograma[0].Campania, usuario.perfil.ToString());
            await fg.CargarMotivosRALLEVANAsync(r.Mobile_Motivos.ToList(), usuario.idUser.ToString());
            await fg.CargarCuasifaltantesFMGGOSAAsync(r.Mobile_Cuasifaltantes.ToList());
            await fg.CargarPreciosFMGGOSAAsync(r.Mobile_Precio.ToList());
            await fg.CargarFrenteProductoFMGGOSAAsync(r.Mobile_Frente_Producto.ToList());
            await fg.CargarEncuestaCabeceraRALLEVANAsync(r.Mobile_Encuesta_Cabecera.ToList());
            await fg.CargarEncuestaDetalleRALLEVANAsync(r.Mobile_Encuesta_Detalle.ToList());
            await fg.CargarFrenteCategoriaRALLEVANAsync(r.Mobile_Frente_Categoria.ToList());
            await fg.CargarImagenesRALLEVANAsync();
            await fg.CargarEncuestaResultadoRALLEVANAsync();
            await fg.CargarEncuestaResultadoObservacionRALLEVANAsync();
            await fg.CargarCadenaProveedorRALLEVANAsync(r.Mobile_CadenaProveedor.ToList(), usuario.idUser.ToString());
            await fg.CargarMascaraRALLEVANAsync(r.Mobile_Mascara);
            await fg.CargarVencimientosFMGGOSAAsync(r.Mobile_Vencimientos.ToList());
            await fg.CargarLotesFMGGOSAAsync(r.Mobile_Lotes.ToList());
            await fg.CargarLocalesRALLEVANAsync(r.Mobile_Locales);
            await fg.CargarPaisesRALLEVANAsync(r.Mobile_Paises);
            await fg.CargarMotivosAnterioresRALLEVANAsync(r.Mobile_MotivoAnterior);
            await fg.CargarObservacionesRALLEVANAsync(r.Mobile_Observaciones);
            await fg.CargarObservacionesGralProveedorRALLEVANAsync();
            await fg.CargarRelacionTiendaGrupoRALLEVANAsync(r.Mobile_Tiendas.ToList());
            await fg.CargarImagenesRendicionGastosRALLEVANAsync();
            // Called last, after every loader above has finished.
            await fg.RelacionarMovimientos_Cuas_Frente_PrecAsync();

            Assert.Equal("MGOMEZ", fg.Get_Usuario(7).Login);
            using (var con = new SQLiteConnection(BaseDatos.Ruta, true))
            {
                // Sólo lo de MGOMEZ: maestros 1001 y 1003, sus 5 movimientos, el perfil 2 y su TC25.
                Assert.Equal(new[] { "1001", "1003" }, con.Table<EntidadCronograma>().ToList().Select(c => c.Muestra).OrderBy(x => x));
                Assert.Equal(5, con.Table<EntidadMovimientos>().Count());
                // Eight functions are stored for profile 2 in this campaign.
                Assert.Equal(8, fg.GetFunciones("2", "202405").Count);
                Assert.Equal("TC25", con.Table<EntidadMascara>().First().tipo);
            }
        }

        [Fact]
        public async Task Envio_del_relevamiento_y_su_imagen_queda_en_el_almacen()
        {
            var ws = new ExportService.ExportService();
            // Each export payload goes to the service as a single JSON string parameter.
            string Enviar(object datos) => JsonConvert.SerializeObject(datos, Formatting.Indented);
            // An anonymous object, so the same shape can later deserialize what the server stored.
            var exportacion = new
            {
                Mobile_Cronograma = new { Muestra = "1002", Campania = "202405", IdCadena = "20", IdLocaL = "201" },
                Mobile_Movimientos = new[]
                {
                    new { IDRENGLON = "5", IDMUESTRA = "1002", LECTURA = "1", RELEVA = "1", ESTADO = "1" },
                    new { IDRENGLON = "6", IDMUESTRA = "1002", LECTURA = "0", RELEVA = "1", ESTADO = "1" },
                    new { IDRENGLON = "7", IDMUESTRA = "1002", LECTURA = "0", RELEVA = "1", ESTADO = "1" },
                },
                idUsuario = "12", muestra = "1002", cantidadEncuestas = "1"
            };
            string respuesta = await Llamar<string>(listo =>
            {
                ws.PutExportacionMobileCompleted += (s, e) => listo(() => e.Result);
                ws.PutExportacionMobileAsync(Enviar(exportacion));
            });
            Assert.Equal("OK", respuesta);

            // Arbitrary bytes, compared byte for byte after the round trip.
            byte[] foto = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 0xFF, 0xD9 };
            var imagen = new
            {
                Mobile_Imagen = new { Muestra = "1002", Gtin = "", Proveedor = "", Tipo = "GONDOLA", Archivo = foto, Campaña = "202405", NombreFile = "foto1.jpg", Observacion = "" },
                cantidadImagenes = "1", idSession = "S77", idUsuario = "12"
            };
            await Llamar<bool>(listo =>
            {
                // This call has no result to read, so success means e.Error is null; otherwise the
                // error is rethrown into the task.
                ws.PutExportacionImagenesMobileCompleted += (s, e) => listo(() => e.Error == null ? true : throw e.Error);
                ws.PutExportacionImagenesMobileAsync(Enviar(imagen));
            });

            string carpeta = Path.Combine(almacen, "1002");
            // Exactly one export file must exist in the sample's folder, and it is read back with
            // the shape of the sent object.
            var recibido = JsonConvert.DeserializeAnonymousType(File.ReadAllText(Directory.GetFiles(carpeta, "exportacion_*.json").Single()), exportacion);
            Assert.Equal(new[] { "1", "0", "0" }, recibido.Mobile_Movimientos.Select(m => m.LECTURA));
            // The image is stored under imagenes as the session id, an underscore and the file
            // name, with its bytes unchanged.
            Assert.Equal(foto, File.ReadAllBytes(Path.Combine(carpeta, "imagenes", "S77_foto1.jpg")));

            // Un maestro desconocido o un JSON roto reciben el texto de error.
            string desconocido = await Llamar<string>(listo =>
            {
                // A new proxy is used, so the handler attached earlier on ws is not invoked for
                // this call.
                var otro = new ExportService.ExportService();
                otro.PutExportacionMobileCompleted += (s, e) => listo(() => e.Result);
                otro.PutExportacionMobileAsync(Enviar(new { idUsuario = "12", muestra = "9999" }));
            });
            Assert.Equal("Error: el maestro 9999 no existe.", desconocido);
            // The synchronous call returns error text for malformed JSON instead of throwing.
            Assert.StartsWith("Error: el JSON recibido no es válido", ws.PutExportacionMobile("{ roto"));

            // Del primer relevamiento recibido salen el cruce de stock, el reparto y el segundo relevamiento.
            var imp = new ImportService.ImportService();
            // Based on the first survey received above: row 5 was read, and rows 6 and 7 were not.
            var control = imp.GetControlStock2RelevaAutomatico("12", "1002", "HIP");
            Assert.Equal("OK", control.Mensaje);
            Assert.Equal(new[] { 6 }, control.lstMovimientos.Select(m => m.IDRENGLON));   // el 7 no tiene stock
            Assert.Equal("OK", imp.SetDivision2Relevamiento("12", "1002", "1"));
            var segundo = imp.GetMovimientosMobile2Relevamiento("12", "1002", "1");
            Assert.Equal("OK", segundo.Resultado);
            // After the split, the second survey's movement is assigned to user 12.
            Assert.Equal(12m, segundo.Mobile_Movimientos.Single().ID_USER_2RELEV);
            var informe = imp.GetInformeRelevamiento("1002", "202405");
            // Three measurements, one read and two missing. One read out of 3 gives 33.33 as a
            // percentage with two decimals.
            Assert.Equal((3, 1, 2, 33.33m), (informe.CantidadMediciones, informe.CantidadLeidos, informe.CantidadFaltantes, informe.PorcentajeZALVITIA));
        }
    }
}
