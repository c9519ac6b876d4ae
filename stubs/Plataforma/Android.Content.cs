// Stand-in for Android's content API (no Android here): context, intents, packages and permissions.
using System;
using System.Collections.Generic;
using Android.App;
using Plataforma;

namespace Android.Content
{
    public abstract class Context
    {
        public void StartActivity(Intent intent) => Telefono.Iniciar(intent, this as Activity, -1);

        public Context ApplicationContext => Telefono.Aplicacion;

        public ContentResolver ContentResolver => new ContentResolver();

        public string PackageName => "com." + (Recursos.NombreApp ?? "app");

        public Android.Content.PM.PackageManager PackageManager => new Android.Content.PM.PackageManager();

        /// <summary>A real folder: the storage setting (or "almacenamiento" beside the app), then files/&lt;type&gt;.</summary>
        public Java.IO.File GetExternalFilesDir(string type)
        {
            var raiz = Telefono.Almacenamiento ?? System.IO.Path.Combine(Recursos.Carpeta ?? ".", "almacenamiento");
            var dir = System.IO.Path.Combine(raiz, "files", type ?? "");
            System.IO.Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }

        /// <summary>
        /// Nothing is delivered, whereas Android hands the intent to every matching broadcast
        /// receiver, for example to the media scanner for ActionMediaScannerScanFile.
        /// </summary>
        public void SendBroadcast(Intent intent) { }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";

        internal Type Componente;
        internal string Accion;
        internal Android.Net.Uri Datos;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(Context packageContext, Type type) { Componente = type; }
        public Intent(string action) { Accion = action; }
        public Intent(string action, Android.Net.Uri uri) { Accion = action; Datos = uri; }

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, Android.Net.Uri value) { extras[name] = value; return this; }

        public string GetStringExtra(string name) => Extra(name) as string;

        internal object Extra(string name) => extras.TryGetValue(name, out var v) ? v : null;

        /// <summary>
        /// The flags are dropped and only the same intent comes back, whereas Android records them
        /// on the intent.
        /// </summary>
        public Intent AddFlags(ActivityFlags flags) => this;

        public Intent SetData(Android.Net.Uri data) { Datos = data; return this; }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1,
        GrantWriteUriPermission = 2,
    }

    public class ContentResolver
    {
        internal ContentResolver() { }
    }

    public class DialogClickEventArgs : EventArgs
    {
        internal DialogClickEventArgs(int which) { Which = which; }
        internal int Which { get; }
    }
}

namespace Android.Content.Res
{
    public class ColorStateList
    {
        ColorStateList() { }
        /// <summary>
        /// The colour is ignored and an empty list comes back, whereas Android builds a list that
        /// holds that one colour.
        /// </summary>
        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList();
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        Nosensor = 5,
    }

    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum Permission
    {
        /// <summary>
        /// Only Granted is defined here, whereas Android also has Denied (-1).
        /// </summary>
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        MatchDefaultOnly = 0x10000,
    }

    public class PackageManager
    {
        internal PackageManager() { }

        /// <summary>The console plays the camera and the browser; nothing else answers implicit intents.</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var lista = new List<ResolveInfo>();
            if (intent.Componente != null || intent.Accion == Android.Provider.MediaStore.ActionImageCapture
                || intent.Accion == Intent.ActionView)
                lista.Add(new ResolveInfo());
            return lista;
        }
    }

    public class ResolveInfo
    {
        internal ResolveInfo() { }
    }
}
