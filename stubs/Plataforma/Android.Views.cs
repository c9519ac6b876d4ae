// Stand-in for Android's view API (no Android here): views, groups, menus, inflaters, window.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Plataforma;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public class View
    {
        internal readonly Context Contexto;
        internal string NombreId;
        internal ViewGroup Padre;

        internal View(Context context) { Contexto = context; }

        public event EventHandler Click;

        public int Id { get; set; } = -1;
        public ViewStates Visibility { get; set; } = ViewStates.Visible;
        public bool Enabled { get; set; } = true;
        public bool Focusable { get; set; } = true;
        public bool FocusableInTouchMode { get; set; }
        public bool Clickable { get; set; } = true;
        public Java.Lang.Object Tag { get; set; }

        /// <summary>Laid-out size: every view has one, as after a layout pass on a phone.</summary>
        public int Width => 480;
        /// <summary>
        /// Height is fixed at 480, like Width, whatever the layout or the screen; on Android it is
        /// the measured height, which is 0 before the first layout pass.
        /// </summary>
        public int Height => 480;

        public View FindViewById(int id)
        {
            if (Id == id) return this;
            if (this is ViewGroup g)
                foreach (var hijo in g.Hijos)
                {
                    var v = hijo.FindViewById(id);
                    if (v != null) return v;
                }
            return null;
        }

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>Visible on screen: it and every parent are Visible.</summary>
        internal bool SeVe
        {
            get
            {
                for (var v = this; v != null; v = v.Padre) if (v.Visibility != ViewStates.Visible) return false;
                return true;
            }
        }

        /// <summary>A tap: raises Click (a disabled view ignores it).</summary>
        internal virtual void Pulsar() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Hijos = new List<View>();

        internal ViewGroup(Context context) : base(context) { }

        public void AddView(View child)
        {
            // A child that already has a parent is silently moved to this group here, while
            // Android's AddView throws IllegalStateException until the child is removed from its
            // old parent.
            child.Padre?.Hijos.Remove(child);
            child.Padre = this;
            Hijos.Add(child);
        }

        public void RemoveAllViews()
        {
            foreach (var h in Hijos) h.Padre = null;
            Hijos.Clear();
        }

        public int ChildCount => Hijos.Count;

        public View GetChildAt(int index) => index >= 0 && index < Hijos.Count ? Hijos[index] : null;
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        Java.Lang.Object TitleFormatted { get; }
        IMenuItem SetIcon(int resId);
        IMenuItem SetVisible(bool visible);
    }

    public class MenuInflater
    {
        internal MenuInflater() { }
        public void Inflate(int menuRes, IMenu menu) => Recursos.InflarMenu(menuRes, menu);
    }

    public class LayoutInflater
    {
        readonly Context contexto;
        internal LayoutInflater(Context context) { contexto = context; }

        public View Inflate(int resource, ViewGroup root)
        {
            var v = Recursos.Inflar(resource, contexto);
            root?.AddView(v);
            return root ?? v;
        }
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x80,
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 0x11,
    }

    public class Window
    {
        internal Window() { }
        internal WindowManagerFlags Banderas;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Banderas = (Banderas & ~mask) | (flags & mask);
        public void AddFlags(WindowManagerFlags flags) => Banderas |= flags;
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display
    {
        internal Display() { }
        /// <summary>
        /// The body is empty, so outMetrics keeps whatever it held; on Android GetMetrics fills it
        /// with the display's size and density.
        /// </summary>
        public void GetMetrics(DisplayMetrics outMetrics) { }
    }
}

namespace Plataforma
{
    internal sealed class GestorVentanas : Android.Views.IWindowManager
    {
        public Android.Views.Display DefaultDisplay { get; } = new Android.Views.Display();
    }
}
