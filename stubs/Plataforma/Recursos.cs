// Stand-in host (no Android here): reads the app's R class by reflection and builds views and menus from its layout and menu XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;

namespace Plataforma
{
    internal static class Recursos
    {
        const string NsAndroid = "http://schemas.android.com/apk/res/android";
        internal static string Carpeta;
        internal static string NombreApp;
        static Dictionary<int, string> layouts = new Dictionary<int, string>();
        static Dictionary<int, string> menus = new Dictionary<int, string>();
        static Dictionary<int, string> drawables = new Dictionary<int, string>();
        static Dictionary<int, string> nombresId = new Dictionary<int, string>();
        static Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<string, Type> vistas = typeof(View).Assembly.GetTypes()
            .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && t.IsPublic)
            .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());

        internal static void Cargar(Assembly app)
        {
            Carpeta = Path.GetDirectoryName(app.Location);
            NombreApp = app.GetName().Name;
            var r = app.GetType("consumo_masivo_2019.Resource");
            layouts = Valores(r, "Layout");
            menus = Valores(r, "Menu");
            drawables = Valores(r, "Drawable");
            nombresId = Valores(r, "Id");
            ids = new Dictionary<string, int>();
            foreach (var par in Campos(r, "Id")) ids[par.Key] = par.Value;
        }

        static IEnumerable<KeyValuePair<string, int>> Campos(Type r, string clase)
        {
            var anidada = r?.GetNestedType(clase);
            if (anidada == null) yield break;
            foreach (var f in anidada.GetFields(BindingFlags.Public | BindingFlags.Static))
                if (f.FieldType == typeof(int)) yield return new KeyValuePair<string, int>(f.Name, (int)f.GetValue(null));
        }

        static Dictionary<int, string> Valores(Type r, string clase)
        {
            var d = new Dictionary<int, string>();
            foreach (var par in Campos(r, clase)) if (!d.ContainsKey(par.Value)) d[par.Value] = par.Key;
            return d;
        }

        internal static string NombreId(int id) => nombresId.TryGetValue(id, out var n) ? n : null;

        internal static int? Id(string nombre) => ids.TryGetValue(nombre, out var v) ? v : (int?)null;

        internal static string NombreDrawable(int id) => drawables.TryGetValue(id, out var n) ? n : null;

        static XDocument Leer(string carpeta, Dictionary<int, string> nombres, int id)
        {
            // When no layout or menu resource matches the id, this stub throws a plain
            // Java.Lang.Exception; Android throws Resources.NotFoundException.
            if (!nombres.TryGetValue(id, out var nombre))
                throw new Java.Lang.Exception("Recurso no encontrado: 0x" + id.ToString("x"));
            var dir = Path.Combine(Carpeta ?? ".", "Resources", carpeta);
            var ruta = Path.Combine(dir, nombre + ".xml");
            if (!File.Exists(ruta) && Directory.Exists(dir))
                ruta = Directory.GetFiles(dir, "*.xml").FirstOrDefault(f =>
                    string.Equals(Path.GetFileNameWithoutExtension(f), nombre, StringComparison.OrdinalIgnoreCase)) ?? ruta;
            if (!File.Exists(ruta))
                throw new Java.Lang.Exception("Falta el recurso Resources/" + carpeta + "/" + nombre + ".xml");
            return XDocument.Load(ruta);
        }

        static string Atributo(XElement e, string nombre) =>
            e.Attributes().FirstOrDefault(a => a.Name.LocalName == nombre
                && (a.Name.NamespaceName == NsAndroid || a.Name.NamespaceName == ""))?.Value;

        static string NombreDe(string referencia)
        {
            if (string.IsNullOrEmpty(referencia)) return null;
            int i = referencia.LastIndexOf('/');
            return i >= 0 ? referencia.Substring(i + 1) : referencia;
        }

        /// <summary>A fresh view tree for a layout resource.</summary>
        internal static View Inflar(int layout, Context contexto)
        {
            var xml = Leer("layout", layouts, layout);
            return Construir(xml.Root, contexto);
        }

        static View Construir(XElement e, Context contexto)
        {
            var nombreTipo = e.Name.LocalName;
            nombreTipo = nombreTipo.Substring(nombreTipo.LastIndexOf('.') + 1);
            // A tag naming no known public View class becomes a LinearLayout if it has child
            // elements, or a plain View if not; Android's LayoutInflater throws an
            // InflateException instead.
            if (!vistas.TryGetValue(nombreTipo, out var tipo))
                tipo = e.Elements().Any() ? typeof(Android.Widget.LinearLayout) : typeof(View);
            var v = (View)Activator.CreateInstance(tipo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { contexto }, null);
            var nombreId = NombreDe(Atributo(e, "id"));
            if (nombreId != null)
            {
                v.NombreId = nombreId;
                // An id that is missing from the R class gets a number made from the name's hash.
                // On Android, the build puts every @+id into R.
                v.Id = Id(nombreId) ?? (int)(0x7f7f0000 | (nombreId.GetHashCode() & 0xffff));
            }
            // Only id, visibility, enabled, text, hint and checked are read from the XML. Sizes,
            // margins, styles and all other attributes are ignored, while Android applies them.
            switch (Atributo(e, "visibility"))
            {
                case "gone": v.Visibility = ViewStates.Gone; break;
                case "invisible": v.Visibility = ViewStates.Invisible; break;
            }
            if (Atributo(e, "enabled") == "false") v.Enabled = false;
            if (v is Android.Widget.TextView tv)
            {
                tv.Text = Atributo(e, "text") ?? "";
                tv.Pista = Atributo(e, "hint");
            }
            if (v is Android.Widget.CompoundButton cb && Atributo(e, "checked") == "true") cb.Checked = true;
            if (v is ViewGroup g)
                foreach (var hijo in e.Elements()) g.AddView(Construir(hijo, contexto));
            return v;
        }

        /// <summary>Adds the items of a menu resource to a menu.</summary>
        internal static void InflarMenu(int menu, IMenu destino)
        {
            var xml = Leer("menu", menus, menu);
            var m = (MenuSimple)destino;
            // Items inside nested submenus are added straight to the same flat menu, and their
            // icons, groups and order are dropped. Android builds a SubMenu for them and applies
            // those attributes.
            foreach (var item in xml.Root.Descendants().Where(x => x.Name.LocalName == "item"))
            {
                var nombreId = NombreDe(Atributo(item, "id"));
                int id = nombreId != null ? (Id(nombreId) ?? 0) : 0;
                m.Agregar(id, Atributo(item, "title") ?? "", Atributo(item, "visible") != "false");
            }
        }
    }

    /// <summary>An options or popup menu.</summary>
    internal sealed class MenuSimple : IMenu
    {
        internal readonly List<ElementoMenu> Items = new List<ElementoMenu>();

        internal ElementoMenu Agregar(int id, string titulo, bool visible)
        {
            var item = new ElementoMenu(id, titulo) { Visible = visible };
            Items.Add(item);
            return item;
        }

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    internal sealed class ElementoMenu : IMenuItem
    {
        internal ElementoMenu(int id, string titulo) { ItemId = id; Titulo = titulo; }
        internal string Titulo;
        internal bool Visible = true;
        internal int Icono;
        public int ItemId { get; }
        public Java.Lang.Object TitleFormatted => new Java.Lang.Object(Titulo);
        public IMenuItem SetIcon(int resId) { Icono = resId; return this; }
        public IMenuItem SetVisible(bool visible) { Visible = visible; return this; }
    }
}
