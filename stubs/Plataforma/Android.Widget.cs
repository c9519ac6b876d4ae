// Stand-in for Android's widget API (no Android here): text, buttons, images, layouts, lists, spinners, adapters, popup menus, toasts.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Plataforma;

namespace Android.Widget
{
    public class TextView : View
    {
        string texto = "";
        internal string Pista;
        internal TextView(Context context) : base(context) { }

        public string Text { get => texto; set => texto = value ?? ""; }
        public float TextSize { get; set; }

        public void SetText(string text, BufferType type) => Text = text;
        /// <summary>The text colour the app set (the console prints it).</summary>
        internal Color? ColorTexto;
        public void SetTextColor(Color color) => ColorTexto = color;

        public enum BufferType
        {
            Normal = 0,
            Editable = 2,
        }
    }

    public class EditText : TextView
    {
        internal EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        internal Button(Context context) : base(context) { }
    }

    public abstract class CompoundButton : Button
    {
        internal CompoundButton(Context context) : base(context) { }

        public bool Checked { get; set; }
        public ColorStateList ButtonTintList { get; set; }

        public class CheckedChangeEventArgs : EventArgs
        {
            CheckedChangeEventArgs() { }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }

        internal override void Pulsar()
        {
            Checked = !Checked;
            base.Pulsar();
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        /// <summary>Checks it and unchecks the other radio buttons of its group.</summary>
        internal override void Pulsar()
        {
            Checked = true;
            if (Padre is RadioGroup g)
                foreach (var h in g.Hijos)
                    if (h is RadioButton r && r != this) r.Checked = false;
            base.Pulsar();
        }
    }

    public class ImageView : View
    {
        internal int Imagen;
        internal ImageView(Context context) : base(context) { }

        public void SetImageDrawable(Drawable drawable) => Imagen = (drawable as DrawableRecurso)?.Recurso ?? 0;
        public void SetImageResource(int resId) => Imagen = resId;
        /// <summary>
        /// The bitmap is not kept: Imagen becomes 0 as if the image were cleared, while Android's
        /// ImageView draws the given bitmap.
        /// </summary>
        public void SetImageBitmap(Bitmap bm) => Imagen = 0;
    }

    public class ImageButton : ImageView
    {
        internal ImageButton(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        internal LinearLayout(Context context) : base(context) { }
    }

    public class RadioGroup : LinearLayout
    {
        internal RadioGroup(Context context) : base(context) { }

        public void ClearCheck()
        {
            foreach (var h in Hijos) if (h is RadioButton r) r.Checked = false;
        }
    }

    public class ScrollView : ViewGroup
    {
        internal ScrollView(Context context) : base(context) { }
    }

    public class Space : View
    {
        internal Space(Context context) : base(context) { }
    }

    public class DatePicker : ViewGroup
    {
        internal DatePicker(Context context) : base(context) { }
        public long MinDate { get; set; }
    }

    public abstract class AdapterView : ViewGroup
    {
        internal AdapterView(Context context) : base(context) { }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            internal ItemSelectedEventArgs(View view, int position) { View = view; Position = position; }
            public View View { get; }
            public int Position { get; }
        }
    }

    /// <summary>Draws its rows through the adapter's GetView; a row tap raises ItemClick.</summary>
    public class ListView : AdapterView
    {
        internal List<View> Filas = new List<View>();
        internal ListView(Context context) : base(context) { }

        public BaseAdapter Adapter { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal List<View> Dibujar()
        {
            var filas = new List<View>();
            var a = Adapter;
            if (a != null)
                for (int i = 0; i < a.Count; i++) filas.Add(a.GetView(i, null, this));
            Filas = filas;
            return filas;
        }

        internal void PulsarFila(int posicion) => ItemClick?.Invoke(this, new ItemClickEventArgs(posicion));
    }

    /// <summary>As on a phone, ItemSelected comes after the caller's code (the layout pass), for the first item too.</summary>
    public class Spinner : AdapterView
    {
        BaseAdapter adaptador;
        int ultimaAvisada = -1;
        bool programado;
        internal int Seleccion = -1;
        internal Spinner(Context context) : base(context) { }

        public BaseAdapter Adapter
        {
            get => adaptador;
            set
            {
                adaptador = value;
                ultimaAvisada = -1;
                Seleccion = value != null && value.Count > 0 ? 0 : -1;
                Programar();
            }
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public Java.Lang.Object GetItemAtPosition(int position) => adaptador?.GetItem(position);

        public void SetSelection(int position)
        {
            Seleccion = position;
            Programar();
        }

        void Programar()
        {
            if (programado) return;
            programado = true;
            Telefono.Publicar(() =>
            {
                programado = false;
                var a = adaptador;
                if (a == null || Seleccion < 0 || Seleccion >= a.Count || Seleccion == ultimaAvisada) return;
                ultimaAvisada = Seleccion;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(a.GetView(Seleccion, null, this), Seleccion));
            });
        }
    }

    public abstract class BaseAdapter
    {
        protected BaseAdapter() { }
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        readonly Context contexto;
        internal readonly IList<T> Elementos;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            contexto = context;
            Elementos = objects;
        }

        /// <summary>
        /// The drop-down layout is ignored here; on Android a Spinner's open list inflates its rows
        /// from this resource.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }

        public override int Count => Elementos.Count;
        public override Java.Lang.Object GetItem(int position) => new Java.Lang.Object(Elementos[position]);
        public override long GetItemId(int position) => position;
        /// <summary>
        /// The textViewResourceId passed to the constructor and any convertView are ignored, and
        /// each call builds a new bare TextView from the item's ToString; Android's ArrayAdapter
        /// inflates the given resource and reuses convertView when it gets one.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) =>
            new TextView(contexto) { Text = Elementos[position]?.ToString() };
    }

    /// <summary>Show opens it on screen; the console picks an item by title.</summary>
    public class PopupMenu
    {
        readonly MenuSimple menu = new MenuSimple();

        /// <summary>
        /// Context and anchor are ignored, so the menu has no position on screen; Android's
        /// PopupMenu opens anchored to that view.
        /// </summary>
        public PopupMenu(Context context, View anchor) { }

        public IMenu Menu => menu;
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public event EventHandler<DismissEventArgs> DismissEvent;

        public void Inflate(int menuRes) => Recursos.InflarMenu(menuRes, menu);

        public void Show() { lock (Telefono.Cerrojo) Telefono.MenuEmergente = this; }

        internal IEnumerable<ElementoMenu> Elementos => menu.Items;

        internal void Elegir(ElementoMenu item)
        {
            Cerrar();
            MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(item));
            DismissEvent?.Invoke(this, new DismissEventArgs());
        }

        internal void Descartar()
        {
            Cerrar();
            DismissEvent?.Invoke(this, new DismissEventArgs());
        }

        void Cerrar() { lock (Telefono.Cerrojo) if (Telefono.MenuEmergente == this) Telefono.MenuEmergente = null; }

        public class MenuItemClickEventArgs : EventArgs
        {
            internal MenuItemClickEventArgs(IMenuItem item) { Item = item; }
            public IMenuItem Item { get; }
        }

        public class DismissEventArgs : EventArgs
        {
            internal DismissEventArgs() { }
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast
    {
        readonly string texto;
        Toast(string text) { texto = text; }

        /// <summary>
        /// Duration is ignored, because the toast is only printed by Show rather than shown for a
        /// short or long time as on Android.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        /// <summary>
        /// Gravity and offsets are ignored here, while on Android they set where the toast appears.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }

        public void Show() => Telefono.Aviso("Toast: " + texto);
    }
}
