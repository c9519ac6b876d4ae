// STAND-IN: servidor que reemplaza a los servicios web SOAP reales de importación y exportación,
// que no están disponibles aquí. Atiende en 127.0.0.1 las 13 operaciones que llama la app y calcula
// cada respuesta a partir del pedido y de su archivo de datos (datos.json).
//
// Uso: mono Servidor.exe [--puerto N] [--datos ARCHIVO] [--almacen CARPETA]
//   o las variables CONSUMO_WS_PUERTO (8085), CONSUMO_WS_DATOS (datos.json junto al exe) y
//   CONSUMO_WS_ALMACEN (carpeta "almacen" junto al exe: ahí quedan los envíos recibidos).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace Servidor
{
    /// <summary>Recibe los sobres SOAP por HTTP, los pasa a Operaciones y escribe la respuesta.</summary>
    public class ServidorSoap : IDisposable
    {
        public const string NsServicio = "http://tempuri.org/";
        const string NsSoap = "http://schemas.xmlsoap.org/soap/envelope/";

        readonly HttpListener escucha = new HttpListener();
        readonly Operaciones operaciones;
        readonly object bloqueo = new object();
        Thread hilo;

        public int Puerto { get; }
        public string Almacen => operaciones.Almacen;

        public ServidorSoap(int puerto, string archivoDatos, string almacen)
        {
            Puerto = puerto;
            operaciones = new Operaciones(Datos.Cargar(archivoDatos), almacen);
            escucha.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
        }

        public void Iniciar()
        {
            escucha.Start();
            hilo = new Thread(Atender) { IsBackground = true, Name = "ServidorSoap" };
            hilo.Start();
        }

        void Atender()
        {
            while (escucha.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = escucha.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Responder(ctx));
            }
        }

        void Responder(HttpListenerContext ctx)
        {
            string operacion = "?";
            try
            {
                if (ctx.Request.HttpMethod != "POST")
                {
                    Escribir(ctx, 200, "text/plain", "Stand-in de ImportService y ExportService (SOAP 1.1, document/literal).");
                    return;
                }
                var doc = new XmlDocument();
                using (var lector = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    doc.LoadXml(lector.ReadToEnd());
                var ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("s", NsSoap);
                var pedido = doc.SelectSingleNode("/s:Envelope/s:Body/*", ns) as XmlElement;
                if (pedido == null) throw new InvalidOperationException("El sobre SOAP no trae cuerpo.");
                operacion = pedido.LocalName;
                // Arguments are taken in the order their elements appear, and the element names
                // are ignored. A document/literal SOAP service binds each parameter by element
                // name, so here a reordered or omitted element shifts every later argument.
                string[] args = pedido.ChildNodes.OfType<XmlElement>()
                    .Select(x => x.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true" ? null : x.InnerText)
                    .ToArray();
                object resultado;
                lock (bloqueo)
                    resultado = operaciones.Ejecutar(operacion, args);
                Console.WriteLine("{0:HH:mm:ss} {1}({2}) -> {3}", DateTime.Now, operacion,
                    string.Join(", ", args.Select(a => a == null ? "null" : a.Length > 40 ? a.Substring(0, 40) + "..." : a)), Resumen(resultado));
                Escribir(ctx, 200, "text/xml; charset=utf-8", Sobre(operacion, resultado));
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0:HH:mm:ss} {1} -> falla: {2}", DateTime.Now, operacion, ex.Message);
                Escribir(ctx, 500, "text/xml; charset=utf-8", Falla(ex.Message));
            }
        }

        static string Resumen(object r)
        {
            if (r == null) return "sin resultado";
            if (r is string s) return s;
            var p = r.GetType().GetProperties().FirstOrDefault(x => x.Name == "Resultado" || x.Name == "Mensaje" || x.Name == "Mobile_logueado" || x.Name == "Version");
            return r.GetType().Name + (p == null ? "" : " " + p.Name + "=" + p.GetValue(r));
        }

        /// <summary>Arma el sobre de respuesta en la forma document/literal envuelta que lee el proxy.</summary>
        static string Sobre(string operacion, object resultado)
        {
            var sb = new StringBuilder();
            var conf = new XmlWriterSettings { Encoding = new UTF8Encoding(false), OmitXmlDeclaration = false };
            using (var w = XmlWriter.Create(new StringWriterUtf8(sb), conf))
            {
                w.WriteStartElement("s", "Envelope", NsSoap);
                w.WriteStartElement("s", "Body", NsSoap);
                w.WriteStartElement(operacion + "Response", NsServicio);
                if (resultado is string texto)
                    w.WriteElementString(operacion + "Result", NsServicio, texto);
                else if (resultado != null)
                {
                    var ser = new XmlSerializer(resultado.GetType(), new XmlRootAttribute(operacion + "Result") { Namespace = NsServicio });
                    ser.Serialize(w, resultado);
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        static string Falla(string mensaje)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"" + NsSoap + "\"><s:Body><s:Fault>" +
                   "<faultcode>s:Server</faultcode><faultstring>" + SecurityElementEscape(mensaje) + "</faultstring></s:Fault></s:Body></s:Envelope>";
        }

        static string SecurityElementEscape(string s) => System.Security.SecurityElement.Escape(s ?? "");

        static void Escribir(HttpListenerContext ctx, int estado, string tipo, string cuerpo)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(cuerpo);
                ctx.Response.StatusCode = estado;
                ctx.Response.ContentType = tipo;
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            try { escucha.Stop(); escucha.Close(); } catch (Exception) { }
        }

        class StringWriterUtf8 : StringWriter
        {
            public StringWriterUtf8(StringBuilder sb) : base(sb) { }
            public override Encoding Encoding => Encoding.UTF8;
        }
    }

    public static class Programa
    {
        public static int Main(string[] args)
        {
            string carpeta = AppDomain.CurrentDomain.BaseDirectory;
            int puerto = int.Parse(Opcion(args, "--puerto", "CONSUMO_WS_PUERTO") ?? "8085");
            string datos = Opcion(args, "--datos", "CONSUMO_WS_DATOS") ?? Path.Combine(carpeta, "datos.json");
            string almacen = Opcion(args, "--almacen", "CONSUMO_WS_ALMACEN") ?? Path.Combine(carpeta, "almacen");
            using (var servidor = new ServidorSoap(puerto, datos, almacen))
            {
                servidor.Iniciar();
                Console.WriteLine("Stand-in de ImportService/ExportService en http://127.0.0.1:{0}/ (datos: {1}, almacén: {2})", puerto, datos, almacen);
                Console.WriteLine("Corta con Ctrl+C o cerrando la entrada.");
                var fin = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; fin.Set(); };
                // Sin consola (entrada cerrada o redirigida desde /dev/null) espera la señal.
                new Thread(() => { try { while (Console.In.ReadLine() != null) { } if (!Console.IsInputRedirected) fin.Set(); } catch (Exception) { } }) { IsBackground = true }.Start();
                fin.WaitOne();
            }
            return 0;
        }

        static string Opcion(string[] args, string nombre, string variable)
        {
            int i = Array.IndexOf(args, nombre);
            if (i >= 0 && i + 1 < args.Length) return args[i + 1];
            string v = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrWhiteSpace(v) ? null : v;
        }
    }
}
