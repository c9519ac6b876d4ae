extern alias servidor;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using consumo_masivo_2019.ImportService;
using Consola;
using Xunit;
using ServidorSoap = servidor::Servidor.ServidorSoap;

namespace consumo_masivo_2019.Tests
{
    /// <summary>
    /// The program as it runs from the start command: the service stand-in on a free port of
    /// 127.0.0.1 (CONSUMO_WS_URL points at it), an empty database, and the device console on the
    /// app with MainActivity first. The device id picks the stand-in's user and device type:
    /// JPEREZ/1234 on a CELULAR (a1b2c3d4e5f60001), MGOMEZ/5678 on a TC25 (a1b2c3d4e5f60002),
    /// JPEREZ/1234 on a TC25 (a1b2c3d4e5f60005).
    /// </summary>
    public sealed class Telefono : IDisposable
    {
        public const string Celular = "a1b2c3d4e5f60001", Tc25 = "a1b2c3d4e5f60002", Tc25Jperez = "a1b2c3d4e5f60005";
        readonly ServidorSoap servidor;
        readonly Dispositivo dispositivo;
        public readonly string Almacen = Path.Combine(Path.GetTempPath(), "consumo_pruebas_" + Guid.NewGuid().ToString("N"));

        /// <summary>The last screen the console printed.</summary>
        public string Pantalla { get; private set; }

        public Android.App.Activity Actividad => dispositivo.Actividad;

        public Telefono(string androidId = Celular)
        {
            int puerto = PuertoLibre();
            servidor = new ServidorSoap(puerto, Path.Combine(Path.GetDirectoryName(typeof(ServidorSoap).Assembly.Location), "datos.json"), Path.Combine(Almacen, "servidor"));
            servidor.Iniciar();
            Environment.SetEnvironmentVariable(ConfiguracionServicios.VariableDireccion, "http://127.0.0.1:" + puerto + "/");
            BaseDatos.Vaciar();
            dispositivo = new Dispositivo(androidId, Path.Combine(Almacen, "telefono"));
            Pantalla = dispositivo.Iniciar();
        }

        static int PuertoLibre()
        {
            var escucha = new TcpListener(IPAddress.Loopback, 0);
            escucha.Start();
            int puerto = ((IPEndPoint)escucha.LocalEndpoint).Port;
            escucha.Stop();
            return puerto;
        }

        /// <summary>Another service stand-in, serving the given data on a free port; the screens opened from now on call it.</summary>
        public ServidorSoap OtroServidor(string datos)
        {
            File.WriteAllText(Path.Combine(Almacen, "otro.json"), datos);
            var otro = new ServidorSoap(PuertoLibre(), Path.Combine(Almacen, "otro.json"), Path.Combine(Almacen, "otro"));
            otro.Iniciar();
            Environment.SetEnvironmentVariable(ConfiguracionServicios.VariableDireccion, "http://127.0.0.1:" + otro.Puerto + "/");
            return otro;
        }

        /// <summary>Runs console commands in order; returns the last screen.</summary>
        public string Ejecutar(params string[] comandos)
        {
            foreach (var c in comandos)
            {
                Pantalla = dispositivo.Ejecutar(c);
                Assert.DoesNotContain("Excepción no controlada", Pantalla);
            }
            return Pantalla;
        }

        /// <summary>The first sign-in in ZALVITIA mode, from the launcher to the schedule.</summary>
        public string Ingresar(string clave) => Ejecutar("tap btnZalvitia", "type txtpass " + clave, "tap btnlogin");

        public void Dispose()
        {
            dispositivo.Dispose();
            servidor.Dispose();
            Environment.SetEnvironmentVariable(ConfiguracionServicios.VariableDireccion, null);
            try { Directory.Delete(Almacen, true); } catch (Exception) { }
        }
    }
}
