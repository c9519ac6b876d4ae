// Stand-in for Android's app API (no Android here): activities and their lifecycle, dialogs, the application.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Plataforma;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public Type ParentActivity { get; set; }
    }

    public class Application : Context
    {
        internal Application() { }

        public static Context Context => Telefono.Aplicacion;
    }

    public class Activity : Context
    {
        internal string Titulo;
        internal Type Padre;
        internal View Contenido;
        internal MenuSimple MenuOpciones;
        internal Activity Llamador;
        internal int CodigoPedido = -1;
        internal Result CodigoResultado = Result.Canceled;
        internal Intent DatosResultado;
        internal bool Finalizando;
        internal bool Destruida;
        internal bool EnPrimerPlano;

        public Intent Intent { get; private set; }
        public ActionBar ActionBar { get; private set; }
        public Window Window { get; private set; }
        public LayoutInflater LayoutInflater { get; private set; }
        public MenuInflater MenuInflater { get; private set; }
        public IWindowManager WindowManager { get; private set; }
        public ScreenOrientation RequestedOrientation { get; set; }
        public Application Application => Telefono.Aplicacion;

        internal void Preparar(Intent intent, ActivityAttribute atributo)
        {
            Intent = intent;
            Titulo = atributo?.Label ?? GetType().Name;
            Padre = atributo?.ParentActivity;
            ActionBar = new ActionBar();
            Window = new Window();
            LayoutInflater = new LayoutInflater(this);
            MenuInflater = new MenuInflater();
            WindowManager = new GestorVentanas();
        }

        // Lifecycle as the host drives it.
        internal void Crear()
        {
            // The saved state is always null here, whereas Android passes the bundle from
            // onSaveInstanceState when it recreates an activity.
            OnCreate(null);
            if (Destruida) return;
            MenuOpciones = new MenuSimple();
            OnCreateOptionsMenu(MenuOpciones);
        }

        internal void Reanudar() { if (EnPrimerPlano || Destruida) return; EnPrimerPlano = true; OnResume(); }
        internal void Pausar() { if (!EnPrimerPlano) return; EnPrimerPlano = false; OnPause(); }
        internal void Destruir() => OnDestroy();
        internal void Resultado(int codigo, Result resultado, Intent datos) => OnActivityResult(codigo, resultado, datos);

        /// <summary>The action bar's Up arrow or an options-menu item, as the phone dispatches it.</summary>
        internal void ElegirOpcion(IMenuItem item)
        {
            if (OnOptionsItemSelected(item)) return;
            if (item.ItemId != Android.Resource.Id.Home || !ActionBar.HomeComoArriba || Padre == null) return;
            var pila = new List<Activity>();
            lock (Telefono.Cerrojo) pila.AddRange(Telefono.Pila);
            int i = pila.FindLastIndex(a => a != this && a.GetType() == Padre);
            var quitar = i >= 0 ? pila.GetRange(i + 1, pila.Count - i - 1) : new List<Activity> { this };
            foreach (var a in quitar) a.Finalizando = true;
            Telefono.Publicar(() => Telefono.Quitar(quitar));
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        public void SetContentView(int layoutResID) => Contenido = Recursos.Inflar(layoutResID, this);

        public View FindViewById(int id) => Contenido?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void StartActivityForResult(Intent intent, int requestCode) => Telefono.Iniciar(intent, this, requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            CodigoResultado = resultCode;
            DatosResultado = data;
        }

        public void Finish()
        {
            if (Finalizando) return;
            Finalizando = true;
            Telefono.Publicar(() => Telefono.Quitar(new[] { this }));
        }

        /// <summary>Finishes this activity and every one below it; one it has just started stays.</summary>
        public void FinishAffinity()
        {
            var quitar = new List<Activity>();
            lock (Telefono.Cerrojo)
            {
                int i = Telefono.Pila.IndexOf(this);
                quitar.AddRange(i >= 0 ? Telefono.Pila.GetRange(0, i + 1) : new List<Activity> { this });
            }
            foreach (var a in quitar) a.Finalizando = true;
            Telefono.Publicar(() => Telefono.Quitar(quitar));
        }

        /// <summary>Permissions are granted; the answer comes after the caller returns.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var concedidos = new Permission[permissions.Length];
            // Every entry defaults to Permission.Granted (0), so every permission comes back
            // granted without the user being asked, whereas Android shows a prompt and can answer
            // Denied.
            Telefono.Publicar(() => { if (!Destruida) OnRequestPermissionsResult(requestCode, permissions, concedidos); });
        }

        public void RunOnUiThread(Action action)
        {
            if (Telefono.Bucle == null || Telefono.Bucle.EnHilo) action();
            else Telefono.Publicar(action);
        }
    }

    public class ActionBar
    {
        internal ActionBar() { }
        internal bool HomeComoArriba;
        internal bool MostrarTitulo = true;
        /// <summary>
        /// The argument is ignored here, whereas Android shows or hides the home icon.
        /// </summary>
        public void SetDisplayShowHomeEnabled(bool showHome) { }
        public void SetDisplayShowTitleEnabled(bool showTitle) => MostrarTitulo = showTitle;
        /// <summary>
        /// The drawable is ignored here, whereas Android repaints the action bar's background with
        /// it.
        /// </summary>
        public void SetBackgroundDrawable(Drawable d) { }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeComoArriba = showHomeAsUp;
    }

    /// <summary>Show does not block; a pressed button runs its handler, then the dialog closes.</summary>
    public class Dialog
    {
        internal Context Contexto;
        internal string Titulo;
        internal string Mensaje;
        internal View Vista;
        internal bool Cancelable = true;
        internal readonly List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> Botones =
            new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();

        internal Dialog(Context context) { Contexto = context; }

        public void Show() => Telefono.MostrarDialogo(this);
        public void Dismiss() => Telefono.CerrarDialogo(this);
        public void SetCancelable(bool flag) => Cancelable = flag;

        internal virtual void Pulsar(int boton)
        {
            var b = Botones[boton];
            b.Value?.Invoke(this, new DialogClickEventArgs(boton));
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context) : base(context) { }

        public class Builder
        {
            readonly AlertDialog dialogo;
            readonly KeyValuePair<string, EventHandler<DialogClickEventArgs>>?[] botones =
                new KeyValuePair<string, EventHandler<DialogClickEventArgs>>?[3];

            public Builder(Context context) { dialogo = new AlertDialog(context); }

            public Builder SetTitle(string title) { dialogo.Titulo = title; return this; }
            public Builder SetMessage(string message) { dialogo.Mensaje = message; return this; }
            public Builder SetView(View view) { dialogo.Vista = view; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Boton(0, text, handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Boton(1, text, handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Boton(2, text, handler);

            Builder Boton(int i, string text, EventHandler<DialogClickEventArgs> handler)
            {
                botones[i] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler);
                return this;
            }

            public AlertDialog Create()
            {
                dialogo.Botones.Clear();
                foreach (var b in botones) if (b.HasValue) dialogo.Botones.Add(b.Value);
                return dialogo;
            }
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public bool Indeterminate { get; set; }
        /// <summary>
        /// The style is ignored here, whereas Android switches the dialog between its spinner and
        /// its bar.
        /// </summary>
        public void SetProgressStyle(ProgressDialogStyle style) { }
        public void SetMessage(string message) => Mensaje = message;
    }

    public class DatePickerDialog : AlertDialog
    {
        readonly EventHandler<DateSetEventArgs> alElegir;
        internal DateTime Fecha;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            alElegir = callBack;
            Fecha = new DateTime(year, monthOfYear + 1, dayOfMonth);
            DatePicker = new DatePicker(context);
            // The buttons get fixed Spanish captions, whereas Android takes localized captions
            // from the system.
            Botones.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>("Aceptar", (s, e) => Elegir(Fecha)));
            Botones.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>("Cancelar", null));
        }

        public DatePicker DatePicker { get; }

        /// <summary>The date the user sets: the callback runs, then the dialog closes.</summary>
        internal void Elegir(DateTime fecha)
        {
            Fecha = fecha;
            Dismiss();
            alElegir?.Invoke(this, new DateSetEventArgs(fecha));
        }

        public class DateSetEventArgs : EventArgs
        {
            internal DateSetEventArgs(DateTime date) { Date = date; }
            public DateTime Date { get; }
        }
    }
}
