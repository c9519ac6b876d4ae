/*
 * Tests FuncionesGrales against the local SQLite database. Importacion holds one import answer as
 * plain lists, and its Cargar loads them in the order the sign-in uses. DatosTests empties the
 * database in its constructor (xUnit builds a new instance per test), loads an import, and records
 * readings through Registrar. It then checks the values read back through FuncionesGrales or
 * through raw SQL on BaseDatos.Ruta. The tests cover local login, clearing, per-reading states,
 * finishing the master, upload validation, the export list and error reporting.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using consumo_masivo_2019.Funciones_Genericas;
using consumo_masivo_2019.ImportService;
using consumomasivo_masivo_2019.Entidades;
using SQLite;
using Xunit;

namespace consumo_masivo_2019.Tests
{
    /// <summary>What GetImportacionMobile answers for user 7 (profile 3): sample M1 with products 111 and 222.</summary>
    public class Importacion
    {
        /// <summary>
        /// User 7 with profile 3. Cargar passes both numbers as text to the motive and function
        /// loads, so GetMotivosRALLEVAN("7") and GetFunciones("3", "20") find rows while "8" and
        /// "2" find none.
        /// </summary>
        public Usuarios Usuario = new Usuarios { idUser = 7, login = "ana", pass = "clave", perfil = 3, IdPais = 1, borrado = "N" };
        public List<Aplicaciones> Aplicaciones = new List<Aplicaciones> { new Aplicaciones { ID = 1, DESCRIPCION = "ADMINISTRACIÓN PDA", TIPO = "E" } };
        public List<UsuarioAplicaciones> UsuarioAplicaciones = new List<UsuarioAplicaciones> { new UsuarioAplicaciones { IdUsuario = 7, IdAplicacion = 1 } };
        /// <summary>
        /// The only schedule entry. Its campaign "20" also keys the function load.
        /// </summary>
        public List<CronogramaMobile> Cronograma = new List<CronogramaMobile> { new CronogramaMobile { Campania = "20", Muestra = "M1", IdCadena = "5", IdLocaL = "9", IdGrupo = "1", DesCadena = "Cadena", DescLocal = "Local", Fecha_Relgs1 = "01/01/2024" } };
        /// <summary>
        /// The loaded schedule reads back Estado "6" in Carga_LoQueLeenLasPantallas, which matches
        /// this state's value.
        /// </summary>
        public List<Mob_Estados> Estados = new List<Mob_Estados> { new Mob_Estados { DESCRIPCION = "RELEVA1", VALOR = 6, BORRADO = "N" } };
        /// <summary>
        /// Products 111 and 222 get IDRENGLON and ORDEN 1 and 2. Chain, local and EAN are padded
        /// with spaces, yet the tests read back "5" and find products by "111", so the load trims
        /// them.
        /// </summary>
        public List<Movimientos> Movimientos = new[] { "111", "222" }.Select((ean, i) => new Movimientos
        {
            IDRENGLON = i + 1, CAMPANIA = "20", ID_MUESTRA = "M1", IDCADENA = " 5 ", NUMLOCAL = " 9 ", CODIGO_EAN = ean + " ",
            DESCRIPCION = "Producto " + ean, ESTADO = "1", ID_USER = 7, ORDEN = i + 1, SECTOR = "A", CODEMPRE = "E1"
        }).ToList();
        /// <summary>
        /// Functions get IDs 1 and 2, and ConSegundoRelevamiento adds more starting at 10 so the
        /// IDs never collide.
        /// </summary>
        public List<Mob_Funcionalidades> Funciones = new[] { "1RELEVA", "FUNCIONFALTANTE1RELEVA" }.Select((d, i) => new Mob_Funcionalidades { ID = i + 1, DESCRIPCION = d }).ToList();
        public List<Mob_Frente> Frentes = new List<Mob_Frente>();
        /// <summary>
        /// Keyed to the same campaign 20, chain 5 and local 9 as the schedule.
        /// </summary>
        public List<Mob_RelevamientoCat2> FrentesCategoria = new List<Mob_RelevamientoCat2> { new Mob_RelevamientoCat2 { CAMPANIA = 20, IDCADENA = 5, IDLOCAL = 9, ORDEN = 1, CAT1 = "Bebidas", CAT2 = "Aguas" } };
        public List<Mob_Precio> Precios = new List<Mob_Precio>();
        public List<Mob_EncuestaCabecera> EncuestaCabecera = new List<Mob_EncuestaCabecera> { new Mob_EncuestaCabecera { ID = 1, DESCRIPCION = "Encuesta", CAMPANIA = 20, ESTADO = 1, TIPO_ENCUESTA = 1, TIPO_SECTOR = 1, IDPAIS = 1, ORDEN = 1, APLICA = "S" } };
        public List<Mob_EncuestaDetalle> EncuestaDetalle = new List<Mob_EncuestaDetalle> { new Mob_EncuestaDetalle { ID = 1, DESCRIPCION = "Pregunta", ORDEN = 1, IDENCUESTA = 1 } };
        /// <summary>
        /// CANTIDAD decides whether a missing product needs a quantity. "10 - SIN STOCK" with a
        /// blank quantity is refused, while "20 - DESCATALOGADO" with "3" is accepted and leaves
        /// Stock as "".
        /// </summary>
        public List<MotivosCampania> Motivos = new List<MotivosCampania>
        {
            new MotivosCampania { IDRENGLON = 1, CAMPANIA = "20", ID_SUBMOTIVO = "10", DETALLE = "SIN STOCK", CANTIDAD = true },
            new MotivosCampania { IDRENGLON = 2, CAMPANIA = "20", ID_SUBMOTIVO = "20", DETALLE = "DESCATALOGADO", CANTIDAD = false },
        };
        public List<Mob_Cuasifaltante> Cuasifaltantes = new List<Mob_Cuasifaltante>();
        /// <summary>
        /// A second password table. LoginLocal checks that neither table keeps the given password
        /// text as is.
        /// </summary>
        public List<Usuarios> CadenaProveedor = new List<Usuarios> { new Usuarios { idUser = 30, login = "prov", pass = "x", perfil = 3, idCliente = "P1" } };
        public List<Mob_Vencimiento> Vencimientos = new List<Mob_Vencimiento>();
        public List<Mob_Lote> Lotes = new List<Mob_Lote>();
        public Mob_Mascaras Mascara = new Mob_Mascaras { IMEI = "imei-1", TIPO = "OSA", iduser = 7 };
        public List<Locales> Locales = new List<Locales> { new Locales { ID = 9, IDRENGLON = 1, NUMLOCAL = "9", ENCUESTAS = "0", IDCADENA = "5", IDTAMANIO = "S", DESCRIPCION = "Local", IDSECTOR = 1, IDGRUPOCADENA = 1 } };
        public List<Mob_Paises> Paises = new List<Mob_Paises> { new Mob_Paises { IDPAIS = 1, DESCRIPCION = "Argentina" } };
        /// <summary>
        /// An earlier motive for product 111 with submotive 10 in the same campaign, chain and
        /// local.
        /// </summary>
        public List<Mob_MotivosAnteriores> MotivosAnteriores = new List<Mob_MotivosAnteriores> { new Mob_MotivosAnteriores { ID = 1, IDCADENA = 5, IDCAMPAÑA = 20, IDLOCAL = 9, GTIN = "111", ID_SUBMOTIVO = 10, IDPAIS = 1 } };
        public List<Mob_Observaciones> Observaciones = new List<Mob_Observaciones> { new Mob_Observaciones { Id = 1, Descripcion = "Obs", Campaña = 20, idpais = 1 } };
        public List<TiendasMobile> Tiendas = new List<TiendasMobile> { new TiendasMobile { Campania = "20", IdCadena = "5", IdLocaL = "9", IdTienda = "T1", KmRecorridos = "0", FechaAltaRecorridoTienda = "2024-01-02", IdSessionTiendaGrupo = "S1" } };

        /// <summary>The loads of LoginActivity.SERVICE_GetImportacionMobileCompleted, in its order and with its arguments.</summary>
        public async Task Cargar(FuncionesGrales f)
        {
            // Clearing first makes each load start from empty tables, whatever the database held
            // before.
            Assert.Equal("OK", f.BorrarTablasRALLEVAN());
            await f.CargarUsuariosRALLEVANAsync(Usuario);
            await f.CargarAplicacionesRALLEVANAsync(Aplicaciones);
            await f.CargarUsuarioAplicacionesRALLEVANAsync(UsuarioAplicaciones);
            await f.CargarCronogramasRALLEVANAsync(Cronograma, Usuario);
            await f.CargarEstadosRALLEVANAsync(Estados);
            // Movements are loaded as the first count, which is why they read back with Releva
            // "1".
            await f.CargarMovimientosRALLEVANAsync(Movimientos, f.PrimerRelevamiento());
            // Functions are tied to the first schedule row's campaign and to the user's profile as
            // text.
            await f.CargarFuncionesAsignadasRALLEVANAsync(Funciones, Cronograma[0].Campania, Usuario.perfil.ToString());
            // Motives are keyed by the user id as text, the same text GetMotivosRALLEVAN and
            // Registrar pass.
            await f.CargarMotivosRALLEVANAsync(Motivos, Usuario.idUser.ToString());
            await f.CargarCuasifaltantesFMGGOSAAsync(Cuasifaltantes);
            await f.CargarPreciosFMGGOSAAsync(Precios);
            await f.CargarFrenteProductoFMGGOSAAsync(Frentes);
            await f.CargarEncuestaCabeceraRALLEVANAsync(EncuestaCabecera);
            await f.CargarEncuestaDetalleRALLEVANAsync(EncuestaDetalle);
            await f.CargarFrenteCategoriaRALLEVANAsync(FrentesCategoria);
            await f.CargarImagenesRALLEVANAsync();
            await f.CargarEncuestaResultadoRALLEVANAsync();
            await f.CargarEncuestaResultadoObservacionRALLEVANAsync();
            await f.CargarCadenaProveedorRALLEVANAsync(CadenaProveedor, Usuario.idUser.ToString());
            await f.CargarMascaraRALLEVANAsync(Mascara);
            await f.CargarVencimientosFMGGOSAAsync(Vencimientos);
            await f.CargarLotesFMGGOSAAsync(Lotes);
            await f.CargarLocalesRALLEVANAsync(Locales);
            await f.CargarPaisesRALLEVANAsync(Paises);
            await f.CargarMotivosAnterioresRALLEVANAsync(MotivosAnteriores);
            await f.CargarObservacionesRALLEVANAsync(Observaciones);
            await f.CargarObservacionesGralProveedorRALLEVANAsync();
            await f.CargarRelacionTiendaGrupoRALLEVANAsync(Tiendas);
            await f.CargarImagenesRendicionGastosRALLEVANAsync();
            // Runs last, after the movements and every list it relates (near-missing items,
            // prices, fronts, lots, expiries) are loaded.
            await f.RelacionarMovimientos_Cuas_Frente_PrecAsync();
        }
    }

    public class DatosTests
    {
        /// <summary>
        /// A new FuncionesGrales for each test instance.
        /// </summary>
        readonly FuncionesGrales f = new FuncionesGrales();
        /// <summary>
        /// Since xUnit builds a new instance per test, every test starts with an empty database.
        /// </summary>
        public DatosTests() => BaseDatos.Vaciar();

        /// <summary>
        /// Without an argument, loads the default import unchanged.
        /// </summary>
        async Task Cargar(Importacion imp = null) => await (imp ?? new Importacion()).Cargar(f);

        /// <summary>The import with the second survey too (as both stand-in profiles have it), and the functions given.</summary>
        static Importacion ConSegundoRelevamiento(params string[] funciones)
        {
            // A fresh import each call, so the added functions never leak into other tests.
            var imp = new Importacion();
            // "2RELEVA" always comes first. For example,
            // ConSegundoRelevamiento("FUNCIONFALTANTE2RELEVA") adds 2RELEVA with ID 10 and
            // FUNCIONFALTANTE2RELEVA with ID 11.
            imp.Funciones.AddRange(funciones.Prepend("2RELEVA").Select((d, i) => new Mob_Funcionalidades { ID = 10 + i, DESCRIPCION = d }));
            return imp;
        }
        /// <summary>
        /// Looks up a movement of sample M1 by product code; tests call it again after each change
        /// to read fresh values.
        /// </summary>
        EntidadMovimientos Mov(string gtin) => f.GetMovimientoxMuestraGtin("M1", gtin);

        /// <summary>One reading as Relevamiento1Activity records it (spinner text "ID - DETALLE" for a missing product).</summary>
        string Registrar(string accion, string gtin)
        {
            // Known action names map to one FuncionesGrales call each, and any other text is taken
            // as the new code for a code change.
            switch (accion)
            {
                // A read returns the movement or null. This is turned into "OK" or "null" so every
                // branch answers a string the tests can compare.
                case "leido": return f.GetMovimientoPorGtin("M1", gtin, f.PrimerRelevamiento()) != null ? "OK" : "null";
                case "noEncontrado": return f.AceptaNoEncuentro(gtin, "M1", f.PrimerRelevamiento());
                // Uses the first motive, "10 - SIN STOCK", which needs a quantity, and gives
                // quantity "3".
                case "faltante": return f.AceptarFaltante(gtin, "M1", f.GetMotivosRALLEVAN("7")[0], "3", f.PrimerRelevamiento());
                case "ilegible": return f.AceptarProductoIlegible("M1", gtin);
                // For example, "999" changes product 111 to code 999, and Registro then expects
                // CambioCodigo "999" with reading "LEIDO".
                default: return f.AceptarCambioCodigo(accion, gtin, "M1", f.PrimerRelevamiento());
            }
        }

        [Theory]
        [InlineData("ana", "clave", 7)]
        [InlineData("ana", "otra", null)]
        public async Task LoginLocal(string usuario, string clave, int? idUser)
        {
            await Cargar();
            // With a wrong password no user is found, and ?. turns that into a null int? that
            // matches the null row.
            Assert.Equal(idUser, f.Get_Login_Usuario(usuario, clave, f.OSA())?.idUser);
            // The second argument is sqlite-net's storeDateTimeAsTicks flag. The query must return
            // nothing, so neither table stores the given password text.
            using (var con = new SQLiteConnection(BaseDatos.Ruta, true))
                Assert.Empty(con.QueryScalars<string>("SELECT Pass FROM EntidadUsuario WHERE Pass = 'CLAVE' UNION SELECT Pass FROM EntidadCadenaProveedor WHERE Pass = 'x'"));
        }

        [Fact]
        public async Task BorrarTablas_DejaLaBaseVacia()
        {
            await Cargar();
            Assert.Equal("OK", f.BorrarTablasRALLEVAN());
            // Lists every table in sqlite_master except SQLite's own "sqlite_" tables and requires
            // zero rows in each. The table name is the failure message.
            using (var con = new SQLiteConnection(BaseDatos.Ruta, true))
                foreach (var tabla in con.QueryScalars<string>("SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%'"))
                    Assert.True(0 == con.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"{tabla}\""), tabla);
        }

        [Fact]
        public async Task Carga_LoQueLeenLasPantallas()
        {
            await Cargar();
            // Exactly one schedule row belongs to user "7", and user "8" gets none.
            var crono = Assert.Single(f.Get_Detalle_Cronograma("7"));
            // Right after loading, the first count is "I", and Estado carries the loaded state
            // value.
            Assert.Equal(("M1", "6", "I"), (crono.Muestra, crono.Estado, crono.EstadoPrimerRelevamiento));
            Assert.Empty(f.Get_Detalle_Cronograma("8"));
            // The names are sorted before comparing because GetFunciones gives no fixed order.
            Assert.Equal(new[] { "1RELEVA", "FUNCIONFALTANTE1RELEVA" }, f.GetFunciones("3", "20").Select(x => x.Descripcion).OrderBy(x => x));
            Assert.Empty(f.GetFunciones("2", "20"));
            Assert.Equal("I", f.GetCronogramaPorMuestra("M1").EstadoPrimerRelevamiento);
            var mov = Mov("111");
            // A new movement is unread, belongs to the first count and user 7, and has its chain
            // trimmed from " 5 " to "5".
            Assert.Equal(("NO LEIDO", "1", "7", "5"), (mov.EstadoLectura, mov.Releva, mov.IdUSer, mov.IdCadena));
            // Each motive is shown as "ID - DETALLE", in the order loaded.
            Assert.Equal(new[] { "10 - SIN STOCK", "20 - DESCATALOGADO" }, f.GetMotivosRALLEVAN("7"));
        }

        [Fact]
        public async Task Carga_PideParametrosSoloAlProductoQueLosTiene()
        {
            var imp = new Importacion();
            imp.Lotes.Add(new Mob_Lote { CODIGOEAN = "111", IDCAMPAÑA = 20, IDCADENA = 5, IDLOCAL = 9 });
            await Cargar(imp);
            // Only the product with a lot row is marked as needing a lot. Product 222 needs
            // neither lot nor expiry.
            Assert.Equal("LOTE", Mov("111").EstadoLote);
            Assert.NotEqual("LOTE", Mov("222").EstadoLote);
            Assert.NotEqual("VENCIMIENTO", Mov("222").EstadoVencimiento);
        }

        /// <summary>
        /// Columns are reading, break flag, submotive, stock, new code and Estado. For example,
        /// "faltante" gives FALTANTE, "S", "10" taken from "10 - SIN STOCK", and stock "3".
        /// "ilegible" reads as LEIDO but sets Estado "2", while the others keep "1".
        /// </summary>
        [Theory]
        [InlineData("leido", "LEIDO", "N", "", "", "", "1")]
        [InlineData("noEncontrado", "NO ENCONTRADO", "N", "", "", "", "1")]
        [InlineData("faltante", "FALTANTE", "S", "10", "3", "", "1")]
        [InlineData("ilegible", "LEIDO", "N", "", "", "", "2")]
        [InlineData("999", "LEIDO", "N", "", "", "999", "1")]
        public async Task Registro(string accion, string lectura, string quiebre, string submotivo, string stock, string nuevo, string estado)
        {
            await Cargar();
            Assert.Equal("OK", Registrar(accion, "111"));
            var m = Mov("111");
            Assert.Equal((lectura, quiebre, submotivo, stock, nuevo, estado), (m.EstadoLectura, m.Quiebre, m.IdSubmotivo, m.Stock, m.CambioCodigo, m.Estado));
            // Every accepted action stamps a reading time.
            Assert.False(string.IsNullOrEmpty(m.LecturaHora));
            // Product 222 stays unread, so each action changes only the given product.
            Assert.Equal("NO LEIDO", Mov("222").EstadoLectura);
        }

        [Theory]
        [InlineData("20 - DESCATALOGADO", "3", "OK", "")]
        [InlineData("10 - SIN STOCK", " ", "Debe ingresar una cantidad.", null)]
        [InlineData(null, "3", "Debe seleccionar un motivo.", null)]
        public async Task Faltante_MotivoYCantidad(string motivo, string cantidad, string resultado, string stock)
        {
            await Cargar();
            Assert.Equal(resultado, f.AceptarFaltante("111", "M1", motivo, cantidad, f.PrimerRelevamiento()));
            // A refused record writes nothing, so Stock keeps its loaded null. "20 -
            // DESCATALOGADO" needs no quantity, so the "3" given is not stored and Stock is "".
            Assert.Equal(stock, Mov("111").Stock);
            // Only an accepted record changes the reading state.
            Assert.Equal(resultado == "OK" ? "FALTANTE" : "NO LEIDO", Mov("111").EstadoLectura);
        }

        [Theory]
        [InlineData("", "111", "Debe ingresar el nuevo código.")]
        [InlineData("111 ", "111", "El nuevo código es igual al actual.")]
        [InlineData("999", "333", "No existe el Gtin en el maestro.")]
        public async Task CambioCodigo_Rechazos(string nuevo, string actual, string mensaje)
        {
            await Cargar();
            // Rows cover an empty new code, "111 " (equal to the current code once the space is
            // ignored) and a current code, 333, that is not in the sample.
            Assert.Equal(mensaje, f.AceptarCambioCodigo(nuevo, actual, "M1", f.PrimerRelevamiento()));
            // A rejected change leaves product 111 unread.
            Assert.Equal("NO LEIDO", Mov("111").EstadoLectura);
        }

        [Fact]
        public async Task Lectura_ConservaCuasifaltante()
        {
            await Cargar();
            // Sets a near-missing state by SQL, then checks that a read keeps it.
            using (var con = new SQLiteConnection(BaseDatos.Ruta, true))
                con.Execute("UPDATE EntidadMovimientos SET EstadoLectura = 'CUASIFALTANTE' WHERE CodigoEan = '111'");
            Assert.Equal("CUASIFALTANTE", f.GetMovimientoPorGtin("M1", "111", f.PrimerRelevamiento()).EstadoLectura);
            // A code absent from the sample gives null.
            Assert.Null(f.GetMovimientoPorGtin("M1", "333", f.PrimerRelevamiento()));
        }

        [Theory]
        [InlineData(false, false, "NPC", "I")]
        [InlineData(true, false, "OK", "F")]
        [InlineData(true, true, "Hay Gtines con parámetros sin cargar.", "F")]
        public async Task FinalizarMaestro(bool leerTodo, bool conLote, string resultado, string estadoPrimero)
        {
            var imp = new Importacion();
            // The third row adds a lot to 222 that is never filled in.
            if (conLote) imp.Lotes.Add(new Mob_Lote { CODIGOEAN = "222", IDCAMPAÑA = 20, IDCADENA = 5, IDLOCAL = 9 });
            await Cargar(imp);
            // With only 111 read, finishing answers "NPC" and the first count stays "I". Reading
            // 222 as missing as well gives "OK" and "F".
            Registrar("leido", "111");
            if (leerTodo) Registrar("faltante", "222");
            Assert.Equal(resultado, f.AceptarFinalizarMaestro("M1"));
            Assert.Equal(estadoPrimero, f.GetCronogramaPorMuestra("M1").EstadoPrimerRelevamiento);
        }

        [Fact]
        public async Task ControlYCierre_ListaDeSubida()
        {
            // The second count is present, as the upload checks expect.
            await Cargar(ConSegundoRelevamiento());
            Registrar("leido", "111");
            Registrar("faltante", "222");
            f.AceptarFinalizarMaestro("M1");
            // Validates with the provider profile, and every field of the result must be "OK".
            var v = f.ValidarInformacionSubir("M1", f.PerfilProveedor());
            Assert.All(new[] { v.Categoria, v.Imagenes, v.MovimientosCuasifaltantes, v.MovimientosFaltantes, v.MovimientosFrentes, v.MovimientosNoEncontrados,
                v.MovimientosNoLeidos, v.MovimientosPrecios, v.MovimientosLotes, v.MovimientosVencimientos, v.Encuesta }, x => Assert.Equal("OK", x));
            // DevolverMensaje answers "OK" when every check is "OK".
            Assert.Equal("OK", f.DevolverMensaje(v));
            var lista = f.GetListaMobileExportacion("M1", 7, "0");
            Assert.Equal(("7", "M1", "2"), (lista.idUsuario, lista.Mobile_Cronograma.Muestra, lista.Mobile_Cronograma.Estado));
            // Each movement becomes "IDRENGLON LECTURA QUIEBRE ID_SUBMOTIVO". Read product 1 gives
            // "1 1 N " (the empty submotive leaves a trailing space), and missing product 2 gives
            // "2 0 S 10".
            Assert.Equal(new[] { "1 1 N ", "2 0 S 10" }, lista.Mobile_Movimientos.Select(m => $"{m.IDRENGLON} {m.LECTURA} {m.QUIEBRE} {m.ID_SUBMOTIVO}"));
        }

        [Theory]
        [InlineData(null, "Hay Gtines NO LEIDOS.")]
        [InlineData("faltante", "No puede tener FALTANTES en el 1 relevamiento")]
        [InlineData("noEncontrado", "Hay Gtines NO ENCONTRADOS.")]
        public async Task ControlYCierre_Bloquea(string accion, string mensaje)
        {
            await Cargar(ConSegundoRelevamiento());
            // Product 222 is read, and 111 is left unread, marked missing or marked not found.
            Registrar("leido", "222");
            if (accion != null) Registrar(accion, "111");
            // The message is split on newlines, so each line is compared whole.
            Assert.Contains(mensaje, f.DevolverMensaje(f.ValidarInformacionSubir("M1", f.PerfilProveedor())).Split('\n'));
        }

        [Fact]
        public async Task ControlYCierre_SegundoCerradoPideElMotivoDeLosFaltantes()
        {
            // Adds the second-count missing function, which asks for motives on missing products.
            await Cargar(ConSegundoRelevamiento("FUNCIONFALTANTE2RELEVA"));
            Registrar("leido", "111");
            Registrar("faltante", "222");
            // Clears the submotive by SQL, since AceptarFaltante itself refuses a missing product
            // with no motive ("Debe seleccionar un motivo.").
            using (var con = new SQLiteConnection(BaseDatos.Ruta, true))
                con.Execute("UPDATE EntidadMovimientos SET IdSubmotivo = '' WHERE CodigoEan = '222'");
            // First count finished and second count closed is the state in which the missing
            // motive is checked.
            f.SetEstadoRelevamiento(f.EstadoRelevaFinalizado(), "M1", f.PrimerRelevamiento());
            f.SetEstadoRelevamiento(f.EstadoRelevaCerrado(), "M1", f.SegundoRelevamiento());
            Assert.Equal("Hay Gtines FALTANTES sin su motivo.", f.ValidarInformacionSubir("M1", f.PerfilProveedor()).MovimientosFaltantes);
        }

        [Fact]
        public async Task ActualizarCronograma_GuardaLoRecibido()
        {
            await Cargar();
            // Reads the schedule, changes one field and writes it back, then reads it again to
            // confirm the change was stored.
            var crono = f.GetCronogramaPorMuestra("M1");
            crono.EstadoEncuesta = "F";
            Assert.Equal("OK", f.ActualizarCronograma(crono));
            Assert.Equal("F", f.GetCronogramaPorMuestra("M1").EstadoEncuesta);
        }

        [Fact]
        public async Task Listas_SinElOrdenOElSectorBuscadoDanOtroDeLaLista()
        {
            var imp = new Importacion();
            // A lot for 222 and a near-missing minimum of 3 for 111.
            imp.Lotes.Add(new Mob_Lote { CODIGOEAN = "222", IDCAMPAÑA = 20, IDCADENA = 5, IDLOCAL = 9 });
            imp.Cuasifaltantes.Add(new Mob_Cuasifaltante { CODIGOEAN = "111", IDCAMPAÑA = 20, IDCADENA = 5, IDLOCAL = 9, CANTMINIMA = 3 });
            await Cargar(imp);
            Assert.Equal("1", await f.GetCantidadCuasifaltanteAsync(Mov("111")));
            // With order "1" and every filter empty, the ascending search returns product 111.
            Assert.Equal("111", f.GetMovimientoPorOrdenAscendente("M1", "1", 0, f.ItemPrecioFrenteCantidad(), "", "", "")?.CodigoEan);
            // Both products become missing, so the descending missing-item search has two
            // candidates.
            Registrar("faltante", "111");
            Registrar("faltante", "222");
            // No movement has order 5 (orders are 1 and 2). The test expects 222, the one with the
            // higher order, for company E1.
            Assert.Equal("222", f.GetMovimientoPorOrdenDescendente("M1", "5", f.ItemFaltantes(), "", "", "E1")?.CodigoEan);
        }

        [Fact]
        public async Task Imagen_YaDelTamanioSeGuarda()
        {
            await Cargar();
            byte[] foto;
            // An 800 by 600 JPEG is a larger image than the 8 by 8 ones the menu tests store.
            using (var bmp = new System.Drawing.Bitmap(800, 600))
            using (var ms = new System.IO.MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                foto = ms.ToArray();
            }
            Assert.Equal("OK", f.GuardarImagenRALLEVAN("M1", f.TipoGtin(), "", "111", "a.jpg", "20", foto));
        }

        [Fact]
        public async Task CargaQueFalla_PropagaSuError()
        {
            // IDLOCAL 1e12 does not fit the conversion the lot load makes, and the
            // OverflowException reaches the caller uncaught.
            await Assert.ThrowsAsync<System.OverflowException>(() => f.CargarLotesFMGGOSAAsync(new List<Mob_Lote> { new Mob_Lote { CODIGOEAN = "1", IDLOCAL = 1e12m } }));
            // The user load reports its failure as the text "Error" instead of throwing.
            Assert.Equal("Error", await f.CargarUsuariosRALLEVANAsync(new Usuarios { idUser = 7 }));
        }
    }
}
