/*
 * Covers the launcher, the sign-in screen and the schedule it opens. Each test builds a Telefono
 * with the default device, Telefono.Celular, Telefono.Tc25 or a literal device id, drives it with
 * commands and checks the screen text and the local tables through the field f. The first sign-in
 * imports the user, schedule, movements and reasons from the service. Other tests check sign-ins
 * that are refused, that reuse the local tables, or that run against a replacement server given by
 * OtroServidor.
 */
using System.Threading.Tasks;
using consumo_masivo_2019.Funciones_Genericas;
using consumo_masivo_2019.ImportService;
using Xunit;

namespace consumo_masivo_2019.Tests
{
    /// <summary>The launcher, sign-in and the schedule sign-in opens, driven from the console.</summary>
    public class InicioTests
    {
        readonly FuncionesGrales f = new FuncionesGrales();

        [Fact]
        public async Task PrimerIngreso_ImportaYAbreElCronograma()
        {
            using (var t = new Telefono())
            {
                // The 1234 sign-in goes straight to the schedule, with no sign-in screen and no
                // "Pila:" section in the output.
                var p = t.Ingresar("1234");
                Assert.Contains("=== CronogramaActivity", p);
                Assert.Contains("lblMaestro=\"1001\"", p);
                Assert.DoesNotContain("LoginActivity", p);
                Assert.DoesNotContain("Pila:", p);
                // The import stores user JPEREZ with id 12, and GetMascara returns that login for
                // this device id.
                var u = f.Get_Login_Usuario("JPEREZ", "1234", "ZALVITIA");
                Assert.Equal(12, u.idUser);
                Assert.Equal("JPEREZ", f.GetMascara(Telefono.Celular));
                Assert.NotNull(f.GetCronogramaPorMuestra("1002"));
                Assert.NotEmpty(await f.GetMovimientosAsync());
                // Two reasons are stored for user id "12".
                Assert.Equal(2, f.GetMotivosRALLEVAN("12").Count);
            }
        }

        [Theory]
        [InlineData("btnZalvitia", "zalvitia", "ZALVITIA")]
        [InlineData("btnOsa", "osa", "OSA")]
        [InlineData("btnOSAretail", "osaretail", "OSARETAIL")]
        public void BotonDeModo_AbreElIngresoConSuModoYLogo(string boton, string logo, string tipo)
        {
            using (var t = new Telefono())
            {
                // Each launcher button opens sign-in with its own logo and passes its mode in the
                // "tipo" extra.
                var p = t.Ejecutar("tap " + boton);
                Assert.Contains("=== LoginActivity", p);
                // Stripping "\r" and requiring "\n" makes the logo name end the line, so "osa"
                // cannot match the "osaretail" line.
                Assert.Contains("logo (ImageButton) img=" + logo + "\n", p.Replace("\r", ""));
                Assert.Equal(tipo, t.Actividad.Intent.GetStringExtra("tipo"));
            }
        }

        [Fact]
        public void InicializarTablas_VaciaLasTablas()
        {
            using (var t = new Telefono())
            {
                t.Ingresar("1234");
                // From the schedule, one Home press returns to sign-in and a second reaches the
                // launcher, where the reset button is.
                t.Ejecutar("menu Home", "menu Home", "tap btnInicializarTablas");
                var p = t.Ejecutar("button OK");
                Assert.Contains("Mensaje: La inicialización de las tablas finalizo exitosamente.", p);
                // The reset drops the user table, so the stored login no longer resolves.
                Assert.False(f.ExisteTabla("EntidadUsuario"));
                Assert.Null(f.Get_Login_Usuario("JPEREZ", "1234", "ZALVITIA"));
            }
        }

        [Fact]
        public void ImagenDeVersion_AbreLaDescargaYCierraElLanzador()
        {
            using (var t = new Telefono())
            {
                // The version image asks for confirmation, then opens the download page in the
                // browser and closes the app.
                var p = t.Ejecutar("tap imgVerison", "button OK");
                Assert.Contains("* Navegador: https://descargas.example/documentos/ZALVITIA/AppMobileConsumoMasivo/ConsumoMasivoMobile.apk", p);
                Assert.Contains("(la app está cerrada)", p);
            }
        }

        [Fact]
        public void Salir_CierraElLanzador()
        {
            using (var t = new Telefono())
                Assert.Contains("(la app está cerrada)", t.Ejecutar("tap btnSalir"));
        }

        /// <summary>The device check on opening sign-in: registered with a user, another version, no user, unregistered.</summary>
        [Theory]
        [InlineData(Telefono.Celular, "txtusuario (EditText) \"JPEREZ\" [deshabilitado]", "txtpass (EditText) (pista: Contraseña)\n", null)]
        [InlineData("a1b2c3d4e5f60004", "txtusuario (EditText) (pista: Usuario) [deshabilitado]", "txtpass (EditText) (pista: Contraseña) [deshabilitado]", "La versión actual es 1.7.0 debe actualizar su dispositivo.")]
        [InlineData("a1b2c3d4e5f60003", "txtusuario (EditText) (pista: Usuario)\n", "txtpass (EditText) (pista: Contraseña)\n", null)]
        [InlineData("f0f0f0f0f0f0f0f0", "txtusuario (EditText) (pista: Usuario)\n", "txtpass (EditText) (pista: Contraseña)\n", "No esta registrado el Identificador del dispositivo, avise a Sistemas.")]
        public void AlAbrirElIngreso_VerificaElDispositivo(string androidId, string usuario, string clave, string mensaje)
        {
            // Cases: the registered device shows its user prefilled and disabled with an enabled
            // password; the device on another version disables both fields and asks for an update;
            // the device without a user leaves both fields open; the unregistered id leaves both
            // open and shows a warning.
            using (var t = new Telefono(androidId))
            {
                // The appended "\n" lets an expected line ending in "\n" match even at the end of
                // the text. A field followed by "[deshabilitado]" never matches the "\n" form, so
                // those cases assert that the field is enabled.
                var p = t.Ejecutar("tap btnZalvitia").Replace("\r", "") + "\n";
                Assert.Contains(usuario, p);
                Assert.Contains(clave, p);
                // A null message means no message dialog may appear at all.
                if (mensaje == null) Assert.DoesNotContain("Mensaje:", p);
                else Assert.Contains("Mensaje: " + mensaje, p);
            }
        }

        [Fact]
        public void OtraVersion_AlAceptarVuelveAlLanzador()
        {
            // On the other-version device, accepting the update message with "Ok" returns to the
            // launcher.
            using (var t = new Telefono("a1b2c3d4e5f60004"))
                Assert.Contains("=== MainActivity", t.Ejecutar("tap btnZalvitia", "button Ok"));
        }

        [Theory]
        [InlineData("", "Debe ingresar usuario y password.")]
        [InlineData("9999", "Usuario y/o contraseña incorrectos.")]
        public void IngresoRechazado_MuestraElMotivo(string clave, string mensaje)
        {
            using (var t = new Telefono())
            {
                // An empty password is refused as missing and 9999 as wrong; either way no user
                // table is created.
                var p = t.Ingresar(clave);
                Assert.Contains("=== LoginActivity", p);
                Assert.Contains("Mensaje: " + mensaje, p);
                Assert.False(f.ExisteTabla("EntidadUsuario"));
            }
        }

        [Fact]
        public void SegundoIngreso_UsaLasTablasLocalesSinLlamarAlServicio()
        {
            using (var t = new Telefono())
            {
                t.Ingresar("1234");
                // Nothing listens here: any service call would fail.
                System.Environment.SetEnvironmentVariable(ConfiguracionServicios.VariableDireccion, "http://127.0.0.1:9/");
                var p = t.Ejecutar("menu Home", "type txtusuario jperez", "type txtpass 1234", "tap btnlogin");
                Assert.Contains("=== CronogramaActivity", p);
                Assert.Contains("lblMaestro=\"1002\"", p);
                Assert.DoesNotContain("Pila:", p);
            }
        }

        [Fact]
        public void IngresoSinCronogramas_LoRechazaYConservaLosDatosDelDispositivo()
        {
            using (var t = new Telefono())
            {
                t.Ingresar("1234");
                // A service that signs in another user who has no schedule.
                using (t.OtroServidor("{ Usuarios: [{ idUser: 50, login: 'OTRO', pass: '1' }], Aplicaciones: [{ ID: 1, DESCRIPCION: 'ZALVITIA' }], UsuarioAplicaciones: [{ IdUsuario: 50, IdAplicacion: 1 }] }"))
                {
                    // The other user has an application link but no schedule: the sign-in is
                    // refused and JPEREZ's stored user and schedule remain.
                    var p = t.Ejecutar("menu Home", "type txtusuario OTRO", "type txtpass 1", "tap btnlogin");
                    Assert.Contains("Mensaje: No hay cronogramas disponibles para el usuario logueado, avise a sistemas.", p);
                    Assert.Equal(12, f.Get_Login_Usuario("JPEREZ", "1234", "ZALVITIA").idUser);
                    Assert.NotNull(f.GetCronogramaPorMuestra("1001"));
                }
            }
        }

        [Fact]
        public void BotonIdentificador_MuestraElIdDelDispositivo()
        {
            // The identifier button shows the device id that the Telefono was built with.
            using (var t = new Telefono(Telefono.Tc25))
                Assert.Contains("Mensaje: " + Telefono.Tc25, t.Ejecutar("tap btnOsa", "tap btnImei"));
        }

        [Fact]
        public void Arriba_VuelveAlLanzador()
        {
            using (var t = new Telefono())
            {
                // Home on the sign-in screen returns to the launcher rather than staying on
                // sign-in.
                var p = t.Ejecutar("tap btnOsa", "menu Home");
                Assert.Contains("=== MainActivity", p);
                Assert.DoesNotContain("Pila:", p);
            }
        }

        [Fact]
        public void Cronograma_MuestraLasMuestrasDelUsuarioConSuEstado()
        {
            using (var t = new Telefono(Telefono.Tc25))
            {
                // The Tc25 user sees samples 1001 and 1003 but not 1002, and the first row shows
                // its status text in purple.
                var p = t.Ingresar("5678");
                Assert.Contains("lblMaestro=\"1001\"", p);
                Assert.Contains("lblMaestro=\"1003\"", p);
                Assert.DoesNotContain("lblMaestro=\"1002\"", p);
                Assert.Contains("lblEstado=\"1ER RELEVAMIENTO\" (color Purple)", p);
            }
        }
    }
}
