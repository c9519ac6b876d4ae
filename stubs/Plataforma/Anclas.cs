// Stand-in anchors (no Android here): namespaces the app imports without using anything from them; each needs one public type to exist.

namespace Android.App.Job
{
    /// <summary>
    /// Android's own namespace holds the platform's types, while here it holds only this empty
    /// class, so a using of the namespace compiles but no platform member in it resolves.
    /// </summary>
    public static class ZzAnclaStandIn { }
}

namespace Android.Database
{
    public static class ZzAnclaStandIn { }
}

namespace Android.Database.Sqlite
{
    public static class ZzAnclaStandIn { }
}

namespace Android.Hardware.Camera2
{
    public static class ZzAnclaStandIn { }
}

namespace Android.Locations
{
    public static class ZzAnclaStandIn { }
}

namespace Android.Text
{
    public static class ZzAnclaStandIn { }
}

namespace Android.Text.Format
{
    public static class ZzAnclaStandIn { }
}

namespace Android.Text.Method
{
    public static class ZzAnclaStandIn { }
}

namespace Android.Views.InputMethods
{
    public static class ZzAnclaStandIn { }
}

namespace Android.Webkit
{
    public static class ZzAnclaStandIn { }
}

namespace Android.Widget.Inline
{
    public static class ZzAnclaStandIn { }
}

namespace AndroidX.Core.Graphics
{
    public static class ZzAnclaStandIn { }
}

namespace Java.Interop
{
    public static class ZzAnclaStandIn { }
}

namespace Java.Net
{
    public static class ZzAnclaStandIn { }
}

namespace Java.Nio
{
    public static class ZzAnclaStandIn { }
}

namespace Java.Text
{
    public static class ZzAnclaStandIn { }
}

namespace Java.Util
{
    public static class ZzAnclaStandIn { }
}

namespace Java.Util.Functions
{
    public static class ZzAnclaStandIn { }
}

namespace Java.Util.Prefs
{
    public static class ZzAnclaStandIn { }
}

namespace Symbol.XamarinEMDK.Internal
{
    public static class ZzAnclaStandIn { }
}

namespace Symbol.XamarinEMDK.BarcodeExternal.Services
{
    public static class ZzAnclaStandIn { }
}

namespace ZXing
{
    public static class ZzAnclaStandIn { }
}

namespace ZXing.Common
{
    public static class ZzAnclaStandIn { }
}

namespace ZXing.QrCode
{
    public static class ZzAnclaStandIn { }
}
