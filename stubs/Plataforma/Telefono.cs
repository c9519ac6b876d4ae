// Stand-in host (no Android here): the phone's state (activity stack, dialogs, menus, toasts, scanners, outside apps).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

[assembly: InternalsVisibleTo("Consola")]

namespace Plataforma
{
    /// <summary>What the phone shows and keeps; the device console reads and drives it.</summary>
    internal static class Telefono
    {
        internal static readonly object Cerrojo = new object();
        internal static BucleUi Bucle;
        internal static Application Aplicacion;
        internal static string AndroidId = "dispositivo-1";
        internal static string Almacenamiento;
        internal static readonly List<Activity> Pila = new List<Activity>();
        internal static readonly List<Dialog> Dialogos = new List<Dialog>();
        internal static Android.Widget.PopupMenu MenuEmergente;
        internal static readonly List<string> Avisos = new List<string>();
        internal static TaskCompletionSource<ResultadoEscaneo> EscaneoPendiente;
        internal static Symbol.XamarinEMDK.Barcode.Scanner EscanerEmdk;

        internal static Activity Arriba { get { lock (Cerrojo) return Pila.LastOrDefault(); } }

        /// <summary>Loads the app's resources, starts the UI loop and the activity marked MainLauncher.</summary>
        internal static void Encender(Assembly app, string androidId, string almacenamiento)
        {
            Recursos.Cargar(app);
            AndroidId = androidId;
            Almacenamiento = almacenamiento;
            lock (Cerrojo) { Pila.Clear(); Dialogos.Clear(); Avisos.Clear(); MenuEmergente = null; }
            EscaneoPendiente = null;
            EscanerEmdk = null;
            Aplicacion = new Application();
            Bucle = new BucleUi();
            Bucle.Arrancar();
            var lanzador = Tipos(app).FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (lanzador == null) throw new InvalidOperationException("La app no tiene actividad MainLauncher.");
            Aplicacion.StartActivity(new Intent(Aplicacion, lanzador));
        }

        internal static void Apagar()
        {
            Bucle?.Detener();
            Bucle = null;
        }

        internal static IEnumerable<Type> Tipos(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        /// <summary>Queues work for the UI thread; without a phone (no console running) there is nobody to run it.</summary>
        internal static void Publicar(Action accion) => Bucle?.Post(_ => accion(), null);

        internal static void Aviso(string texto) { lock (Cerrojo) Avisos.Add(texto); }

        /// <summary>
        /// On Android an uncaught exception ends the app's process. Here it only adds a notice and
        /// goes to standard error, and the UI loop keeps running.
        /// </summary>
        internal static void Fallo(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Aviso("Excepción no controlada (la app se cerraría en un teléfono): " + e.GetType().FullName + ": " + e.Message);
            Console.Error.WriteLine(e);
        }

        // ---- activities ----

        /// <summary>StartActivity / StartActivityForResult: the start happens after the caller's handler, as on a phone.</summary>
        internal static void Iniciar(Intent intent, Activity llamador, int codigo)
        {
            if (intent.Componente != null)
            {
                Publicar(() => Lanzar(intent, llamador, codigo));
            }
            else if (intent.Accion == Android.Provider.MediaStore.ActionImageCapture)
            {
                Publicar(() => Camara(intent, llamador, codigo));
            }
            else if (intent.Accion == Intent.ActionView)
            {
                Aviso("Navegador: " + intent.Datos);
            }
            else
            {
                // Android throws ActivityNotFoundException when no app handles an implicit intent.
                // Here any other action only adds a notice and nothing is started.
                Aviso("Intent externo: " + intent.Accion + (intent.Datos != null ? " " + intent.Datos : ""));
            }
        }

        static void Lanzar(Intent intent, Activity llamador, int codigo)
        {
            var tipo = intent.Componente;
            var act = (Activity)Activator.CreateInstance(tipo, true);
            act.Preparar(intent, tipo.GetCustomAttribute<ActivityAttribute>());
            if (codigo >= 0 && llamador != null) { act.Llamador = llamador; act.CodigoPedido = codigo; }
            var anterior = Arriba;
            anterior?.Pausar();
            lock (Cerrojo) Pila.Add(act);
            act.Crear();
            if (!act.Destruida) act.Reanudar();
        }

        /// <summary>Finish / FinishAffinity: removes the given activities; the new top resumes.</summary>
        internal static void Quitar(IList<Activity> actividades)
        {
            var arriba = Arriba;
            var quitar = actividades.Where(a => !a.Destruida).ToList();
            if (quitar.Count == 0) return;
            if (quitar.Contains(arriba)) arriba.Pausar();
            lock (Cerrojo)
            {
                foreach (var a in quitar) Pila.Remove(a);
                Dialogos.RemoveAll(d => quitar.Contains(d.Contexto));
            }
            // The removed activities are destroyed before the new top resumes. On Android the new
            // top resumes first, and the finished ones are stopped and destroyed after that.
            foreach (var a in quitar.AsEnumerable().Reverse())
            {
                a.Destruida = true;
                a.Destruir();
            }
            foreach (var a in quitar)
            {
                if (a.Llamador != null && a.CodigoPedido >= 0 && !a.Llamador.Destruida)
                    a.Llamador.Resultado(a.CodigoPedido, a.CodigoResultado, a.DatosResultado);
            }
            var nueva = Arriba;
            if (nueva != null && nueva != arriba) nueva.Reanudar();
        }

        /// <summary>The outside camera app: writes a blank JPEG to the requested output file and answers Ok.</summary>
        static void Camara(Intent intent, Activity llamador, int codigo)
        {
            var uri = intent.Extra(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
            var archivo = uri?.Archivo;
            if (archivo != null)
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(archivo));
                using (var bmp = new System.Drawing.Bitmap(640, 480))
                {
                    using (var g = System.Drawing.Graphics.FromImage(bmp)) g.Clear(System.Drawing.Color.White);
                    bmp.Save(archivo, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                Aviso("Cámara: foto guardada en " + System.IO.Path.GetFileName(archivo));
            }
            else
            {
                Aviso("Cámara: sin archivo de salida");
            }
            if (llamador == null || codigo < 0 || llamador.Destruida) return;
            llamador.Pausar();
            llamador.Resultado(codigo, archivo != null ? Result.Ok : Result.Canceled, archivo != null ? new Intent() : null);
            llamador.Reanudar();
        }

        // ---- dialogs ----

        internal static void MostrarDialogo(Dialog d) { lock (Cerrojo) if (!Dialogos.Contains(d)) Dialogos.Add(d); }

        internal static void CerrarDialogo(Dialog d) { lock (Cerrojo) Dialogos.Remove(d); }
    }

    /// <summary>What MobileBarcodeScanner.Scan returns: the code typed at the console.</summary>
    public sealed class ResultadoEscaneo
    {
        internal ResultadoEscaneo(string texto) { Text = texto; }
        public string Text { get; }
    }
}
