// Device console (no Android here): the phone the app runs on; runs a command, waits until the app is idle, prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;
using Plataforma;

namespace Consola
{
    /// <summary>
    /// The phone, for the console and for in-process tests: Iniciar starts the app's MainLauncher
    /// activity, Ejecutar runs one console command; both return the printed screen.
    /// One device per process at a time (the platform, like Android's, is process-wide).
    /// </summary>
    public sealed class Dispositivo : IDisposable
    {
        readonly string androidId;
        readonly string almacenamiento;
        readonly int quietudMs = Entero("CONSOLA_QUIETUD_MS", 300);
        readonly int esperaMaximaMs = Entero("CONSOLA_ESPERA_MAX_MS", 30000);

        /// <param name="androidId">Device id (Settings.Secure.AndroidId); default: env ANDROID_ID, else "dispositivo-1".</param>
        /// <param name="almacenamiento">Folder behind GetExternalFilesDir; default: env ANDROID_ALMACENAMIENTO, else "almacenamiento" beside the app.</param>
        public Dispositivo(string androidId = null, string almacenamiento = null)
        {
            this.androidId = androidId ?? Environment.GetEnvironmentVariable("ANDROID_ID") ?? "dispositivo-1";
            this.almacenamiento = almacenamiento ?? Environment.GetEnvironmentVariable("ANDROID_ALMACENAMIENTO");
        }

        /// <summary>The activity on top of the back stack (null when the app has closed).</summary>
        public Activity Actividad => Telefono.Arriba;

        /// <summary>Loads the app (consumo_masivo_2019.dll beside this program), starts its MainLauncher activity.</summary>
        public string Iniciar()
        {
            Assembly app;
            try { app = Assembly.Load("consumo_masivo_2019"); }
            catch (FileNotFoundException)
            {
                app = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "consumo_masivo_2019.dll"));
            }
            int ocupados = BucleUi.OcupadosAhora();
            Telefono.Encender(app, androidId, almacenamiento);
            Telefono.Bucle.EsperarQuietud(quietudMs, esperaMaximaMs, ocupados);
            return EnUi(() => Pantalla(null));
        }

        /// <summary>Runs one command (tap, type, check, pick, row, menu, button, back, scan, date) and returns the screen.</summary>
        public string Ejecutar(string comando)
        {
            int ocupados = BucleUi.OcupadosAhora();
            string error = EnUi(() =>
            {
                try { return Interpretar(comando.Trim()); }
                catch (Exception e) { Telefono.Fallo(e); return null; }
            });
            Telefono.Bucle.EsperarQuietud(quietudMs, esperaMaximaMs, ocupados);
            return EnUi(() => Pantalla(error));
        }

        public void Dispose() => Telefono.Apagar();

        static int Entero(string variable, int porDefecto) =>
            int.TryParse(Environment.GetEnvironmentVariable(variable), out var v) ? v : porDefecto;

        static T EnUi<T>(Func<T> f)
        {
            T r = default;
            Telefono.Bucle.Send(_ => r = f(), null);
            return r;
        }

        // ---- commands ----

        string Interpretar(string comando)
        {
            var partes = comando.Split(new[] { ' ' }, 2);
            var verbo = partes[0].ToLowerInvariant();
            var resto = partes.Length > 1 ? partes[1].Trim() : "";
            var args = resto.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var act = Telefono.Arriba;
            switch (verbo)
            {
                case "tap":
                {
                    var v = Buscar(resto, out var error);
                    return error ?? Pulsar(v);
                }
                case "type":
                {
                    var p = resto.Split(new[] { ' ' }, 2);
                    var v = Buscar(p[0], out var error);
                    if (error != null) return error;
                    // Any TextView passes this check, so text can also be set on labels or
                    // buttons; on Android a user can only type into editable fields such as
                    // EditText.
                    if (!(v is TextView tv)) return "! " + p[0] + " no es un campo de texto";
                    if (!v.SeVe || !v.Enabled) return "! " + p[0] + " no se puede editar (oculto o deshabilitado)";
                    tv.Text = p.Length > 1 ? p[1] : "";
                    return null;
                }
                case "check":
                {
                    var v = Buscar(resto, out var error);
                    if (error != null) return error;
                    return v is CompoundButton ? Pulsar(v) : "! " + resto + " no es una casilla";
                }
                case "pick":
                {
                    if (args.Length < 2 || !int.TryParse(args[1], out int n)) return "! Uso: pick ID N";
                    var v = Buscar(args[0], out var error);
                    if (error != null) return error;
                    if (!(v is Spinner sp)) return "! " + args[0] + " no es un spinner";
                    if (sp.Adapter == null || n < 0 || n >= sp.Adapter.Count) return "! El spinner no tiene el elemento " + n;
                    sp.SetSelection(n);
                    return null;
                }
                case "row":
                {
                    if (args.Length < 2 || !int.TryParse(args[1], out int n)) return "! Uso: row ID N [ID2]";
                    var v = Buscar(args[0], out var error);
                    if (error != null) return error;
                    if (!(v is ListView lista)) return "! " + args[0] + " no es una lista";
                    var filas = lista.Filas.Count > n ? lista.Filas : lista.Dibujar();
                    if (n < 0 || n >= filas.Count) return "! La lista no tiene la fila " + n;
                    if (args.Length < 3) { lista.PulsarFila(n); return null; }
                    var id = IdDe(args[2]);
                    var dentro = id.HasValue ? filas[n].FindViewById(id.Value) : null;
                    return dentro == null ? "! La fila " + n + " no tiene " + args[2] : Pulsar(dentro);
                }
                case "menu":
                    return Menu(resto, act);
                case "button":
                {
                    var d = Dialogos().FirstOrDefault(x => x.Botones.Any(b => Igual(b.Key, resto)));
                    if (d == null) return "! Ningún diálogo abierto tiene el botón \"" + resto + "\"";
                    d.Pulsar(d.Botones.FindIndex(b => Igual(b.Key, resto)));
                    return null;
                }
                case "back":
                    return Atras(act);
                case "scan":
                {
                    var pendiente = Telefono.EscaneoPendiente;
                    if (pendiente != null)
                    {
                        Telefono.EscaneoPendiente = null;
                        pendiente.TrySetResult(new ResultadoEscaneo(resto));
                        return null;
                    }
                    var emdk = Telefono.EscanerEmdk;
                    if (emdk != null && emdk.IsEnabled) { emdk.Leer(resto); return null; }
                    return "! No hay ningún escáner esperando";
                }
                case "date":
                {
                    if (!DateTime.TryParseExact(resto, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var fecha))
                        return "! Uso: date YYYY-MM-DD";
                    var d = Dialogos().OfType<DatePickerDialog>().FirstOrDefault();
                    if (d == null) return "! No hay selector de fecha abierto";
                    d.Elegir(fecha);
                    return null;
                }
                default:
                    return "! Comando desconocido: " + verbo
                        + " (tap, type, check, pick, row, menu, button, back, scan, date, quit)";
            }
        }

        static string Pulsar(View v)
        {
            if (!v.SeVe) return "! " + Nombre(v) + " no está visible";
            if (!v.Enabled) return "! " + Nombre(v) + " está deshabilitado";
            v.Pulsar();
            return null;
        }

        static string Menu(string titulo, Activity act)
        {
            var popup = Telefono.MenuEmergente;
            if (popup != null)
            {
                var item = popup.Elementos.FirstOrDefault(i => i.Visible && Igual(i.Titulo, titulo));
                if (item == null) return "! El menú abierto no tiene \"" + titulo + "\"";
                popup.Elegir(item);
                return null;
            }
            if (act == null) return "! La app está cerrada";
            if (Igual(titulo, "Home"))
            {
                if (!act.ActionBar.HomeComoArriba) return "! Esta pantalla no muestra la flecha de volver";
                act.ElegirOpcion(new ElementoMenu(Android.Resource.Id.Home, "Home"));
                return null;
            }
            var opcion = act.MenuOpciones?.Items.FirstOrDefault(i => i.Visible && Igual(i.Titulo, titulo));
            if (opcion == null) return "! No hay menú abierto ni opción \"" + titulo + "\"";
            act.ElegirOpcion(opcion);
            return null;
        }

        static string Atras(Activity act)
        {
            var escaneo = Telefono.EscaneoPendiente;
            if (escaneo != null)
            {
                Telefono.EscaneoPendiente = null;
                escaneo.TrySetResult(null);
                return null;
            }
            var popup = Telefono.MenuEmergente;
            if (popup != null) { popup.Descartar(); return null; }
            var d = Dialogos().FirstOrDefault();
            if (d != null)
            {
                // A cancelable dialog is closed with Dismiss here, whereas Android's back key
                // calls Cancel, which runs any cancel listener before dismissing. A non-cancelable
                // dialog swallows the key in both.
                if (d.Cancelable) d.Dismiss();
                return null;
            }
            if (act == null) return "! La app está cerrada";
            act.OnBackPressed();
            return null;
        }

        static bool Igual(string a, string b) =>
            string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>Open dialogs, the newest first: those of the activity on top (a covered activity's dialogs are hidden, as on a phone).</summary>
        static List<Dialog> Dialogos()
        {
            lock (Telefono.Cerrojo)
                return Enumerable.Reverse(Telefono.Dialogos).Where(d => !(d.Contexto is Activity a) || a == Telefono.Pila.LastOrDefault()).ToList();
        }

        static int? IdDe(string nombre) =>
            Recursos.Id(nombre) ?? (int.TryParse(nombre, out var n) ? n : (int?)null);

        /// <summary>A view by Resource.Id name (or number): open dialogs first (newest first), then the activity.</summary>
        static View Buscar(string nombre, out string error)
        {
            error = null;
            var id = IdDe(nombre);
            if (id == null) { error = "! No existe Resource.Id." + nombre; return null; }
            foreach (var d in Dialogos())
            {
                var v = d.Vista?.FindViewById(id.Value);
                if (v != null) return v;
            }
            var enActividad = Telefono.Arriba?.FindViewById(id.Value);
            if (enActividad == null) error = "! No hay vista " + nombre + " en pantalla";
            return enActividad;
        }

        // ---- screen ----

        static string Nombre(View v) => v.NombreId ?? Recursos.NombreId(v.Id) ?? (v.Id != -1 ? v.Id.ToString() : null);

        string Pantalla(string error)
        {
            var s = new StringBuilder();
            if (error != null) s.AppendLine(error);
            List<Activity> pila;
            lock (Telefono.Cerrojo) pila = Telefono.Pila.ToList();
            var act = pila.LastOrDefault();
            if (act == null) s.AppendLine("=== (la app está cerrada) ===");
            else
            {
                s.AppendLine("=== " + act.GetType().Name + " · \"" + act.Titulo + "\" ===");
                if (pila.Count > 1) s.AppendLine("Pila: " + string.Join(" > ", pila.Select(a => a.GetType().Name)));
                if (act.Contenido != null) Vistas(s, act.Contenido, "  ");
                var opciones = (act.MenuOpciones?.Items ?? new List<ElementoMenu>()).Where(i => i.Visible).Select(i => i.Titulo + (i.Icono != 0 ? " img=" + (Recursos.NombreDrawable(i.Icono) ?? i.Icono.ToString()) : "")).ToList();
                if (act.ActionBar.HomeComoArriba) opciones.Insert(0, "Home");
                if (opciones.Count > 0) s.AppendLine("Menú de opciones: " + string.Join(" | ", opciones));
            }
            foreach (var d in Enumerable.Reverse(Dialogos()))
            {
                var tipo = d is ProgressDialog ? "Progreso" : d is DatePickerDialog ? "Selector de fecha" : "Diálogo";
                s.AppendLine("--- " + tipo + (d.Titulo != null ? ": \"" + d.Titulo + "\"" : ""));
                if (!string.IsNullOrEmpty(d.Mensaje)) s.AppendLine("  Mensaje: " + d.Mensaje);
                if (d is DatePickerDialog dp) s.AppendLine("  Fecha: " + dp.Fecha.ToString("yyyy-MM-dd"));
                if (d.Vista != null) Vistas(s, d.Vista, "  ");
                if (d.Botones.Count > 0) s.AppendLine("  Botones: " + string.Join(" ", d.Botones.Select(b => "[" + b.Key + "]")));
            }
            var popup = Telefono.MenuEmergente;
            if (popup != null)
                s.AppendLine("--- Menú: " + string.Join(" | ", popup.Elementos.Where(i => i.Visible).Select(i => i.Titulo)));
            List<string> avisos;
            lock (Telefono.Cerrojo) { avisos = Telefono.Avisos.ToList(); Telefono.Avisos.Clear(); }
            foreach (var a in avisos) s.AppendLine("* " + a);
            if (Telefono.EscaneoPendiente != null) s.AppendLine("* Escáner de cámara abierto: scan CODIGO o back");
            return s.ToString().TrimEnd();
        }

        /// <summary>One line per view that has an id or text; a hidden group's children are not on screen.</summary>
        static void Vistas(StringBuilder s, View v, string sangria)
        {
            var linea = Describir(v);
            if (linea != null) s.AppendLine(sangria + linea);
            if (v.Visibility != ViewStates.Visible) return;
            if (v is ListView lista)
            {
                List<View> filas;
                try { filas = lista.Dibujar(); }
                catch (Exception e) { Telefono.Fallo(e); filas = new List<View>(); }
                for (int i = 0; i < filas.Count; i++) s.AppendLine(sangria + "  [" + i + "] " + Fila(filas[i]));
                return;
            }
            if (v is Spinner sp)
            {
                var a = sp.Adapter;
                try
                {
                    for (int i = 0; a != null && i < a.Count; i++)
                        s.AppendLine(sangria + "  " + (i == sp.Seleccion ? "*" : " ") + "[" + i + "] " + TextoDe(a.GetView(i, null, sp)));
                }
                catch (Exception e) { Telefono.Fallo(e); }
                return;
            }
            if (v is ViewGroup g)
                foreach (var h in g.Hijos.ToList()) Vistas(s, h, sangria);
        }

        static string Describir(View v)
        {
            var nombre = Nombre(v);
            var tv = v as TextView;
            var texto = tv?.Text ?? "";
            if (nombre == null && texto.Length == 0) return null;
            var s = new StringBuilder();
            s.Append(nombre ?? "-").Append(" (").Append(v.GetType().Name).Append(")");
            if (texto.Length > 0) s.Append(" \"").Append(texto).Append('"').Append(ColorDe(v));
            else if (tv?.Pista != null && v is EditText) s.Append(" (pista: ").Append(tv.Pista).Append(')');
            s.Append(Estado(v));
            if (v is ImageView iv && iv.Imagen != 0) s.Append(" img=").Append(Recursos.NombreDrawable(iv.Imagen) ?? iv.Imagen.ToString());
            if (v is ListView l) s.Append(" ").Append(l.Adapter?.Count ?? 0).Append(" filas");
            return s.ToString();
        }

        /// <summary>The text colour the app set, e.g. " (color Purple)".</summary>
        static string ColorDe(View v) => (v as TextView)?.ColorTexto is Android.Graphics.Color c ? " (color " + c.Nombre() + ")" : "";

        static string Estado(View v)
        {
            var s = "";
            if (v.Visibility == ViewStates.Gone) s += " [oculto]";
            else if (v.Visibility == ViewStates.Invisible) s += " [invisible]";
            if (!v.Enabled) s += " [deshabilitado]";
            if (v is CompoundButton cb && cb.Checked) s += " [marcado]";
            return s;
        }

        static string Fila(View fila)
        {
            var partes = new List<string>();
            void Recorrer(View v)
            {
                if (v.Visibility == ViewStates.Gone) return;
                var nombre = Nombre(v);
                var texto = (v as TextView)?.Text ?? "";
                if (nombre != null || texto.Length > 0)
                    partes.Add((nombre ?? "") + (texto.Length > 0 ? (nombre != null ? "=" : "") + "\"" + texto + "\"" + ColorDe(v) : "") + Estado(v));
                if (v is ViewGroup g) foreach (var h in g.Hijos) Recorrer(h);
            }
            Recorrer(fila);
            return string.Join("  ", partes);
        }

        static string TextoDe(View v)
        {
            if (v is TextView tv) return "\"" + tv.Text + "\"";
            if (v is ViewGroup g) foreach (var h in g.Hijos) { var t = TextoDe(h); if (t != null) return t; }
            return null;
        }
    }
}
