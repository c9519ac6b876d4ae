// Stand-in for Android's OS, net and provider API (no Android here): bundle, storage names, main looper, URIs, settings.
using Plataforma;

namespace Android.OS
{
    public sealed class Bundle
    {
        Bundle() { }
    }

    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";
    }

    public sealed class Looper
    {
        internal Looper(Java.Lang.Thread hilo) { Thread = hilo; }

        public static Looper MainLooper { get; internal set; }

        public Java.Lang.Thread Thread { get; }
    }
}

namespace Android.Net
{
    /// <summary>A URI; one made from a file remembers it, so the camera can write there.</summary>
    public sealed class Uri
    {
        readonly string texto;
        internal string Archivo;

        Uri(string texto, string archivo) { this.texto = texto; Archivo = archivo; }

        internal static Uri DeArchivo(string texto, string archivo) => new Uri(texto, archivo);

        public static Uri Parse(string uriString) => new Uri(uriString, null);

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath, file.AbsolutePath);

        public override string ToString() => texto;
    }
}

namespace Android.Provider
{
    public class Settings
    {
        Settings() { }

        public class Secure
        {
            Secure() { }

            public const string AndroidId = "android_id";

            /// <summary>The device id comes from the console's setting (ANDROID_ID).</summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name) =>
                name == AndroidId ? Telefono.AndroidId : null;
        }
    }

    public class MediaStore
    {
        MediaStore() { }
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }
}
