// Stand-in for the Java.Lang and Java.IO bindings (no Android here): object wrapper, exception, thread identity, files on the real file system.
using System.Runtime.CompilerServices;

namespace Java.Lang
{
    /// <summary>Wraps a .NET value; ToString gives the value's text.</summary>
    public class Object
    {
        readonly object valor;
        internal Object(object valor) { this.valor = valor; }

        public static implicit operator Object(int value) => new Object(value);
        public static explicit operator int(Object value) => (int)value.valor;

        public override string ToString() => valor?.ToString() ?? base.ToString();
    }

    public class Exception : System.Exception
    {
        internal Exception(string message) : base(message) { }
    }

    /// <summary>One object per .NET thread, so the main looper's thread compares equal on the UI thread.</summary>
    public sealed class Thread
    {
        static readonly ConditionalWeakTable<System.Threading.Thread, Thread> hilos = new ConditionalWeakTable<System.Threading.Thread, Thread>();
        Thread() { }

        public static Thread CurrentThread() => hilos.GetValue(System.Threading.Thread.CurrentThread, _ => new Thread());
    }
}

namespace Java.IO
{
    /// <summary>A path on the real file system.</summary>
    public class File
    {
        readonly string ruta;

        internal File(string path) { ruta = path; }

        public File(File parent, string child) { ruta = System.IO.Path.Combine(parent.ruta, child); }

        public bool Exists() => System.IO.File.Exists(ruta) || System.IO.Directory.Exists(ruta);

        public bool Mkdirs()
        {
            if (Exists()) return false;
            System.IO.Directory.CreateDirectory(ruta);
            return true;
        }

        public string Path => ruta;

        public string AbsolutePath => System.IO.Path.GetFullPath(ruta);

        public override string ToString() => ruta;
    }
}
