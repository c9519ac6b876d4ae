// Stand-in for AndroidX.Core and Xamarin.Essentials (no Android here): drawables, granted permissions, file URIs.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Plataforma;

namespace AndroidX.Core.Content
{
    public class ContextCompat
    {
        ContextCompat() { }

        public static Drawable GetDrawable(Context context, int id) => new DrawableRecurso(id);

        /// <summary>
        /// Every permission reports Granted here, whatever was asked for; on Android this gives the
        /// real grant state, which can be Denied.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
    }

    public class FileProvider
    {
        FileProvider() { }

        /// <summary>A content URI that still knows its file, so the camera can write to it.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.DeArchivo("content://" + authority + "/" + System.IO.Path.GetFileName(file.AbsolutePath), file.AbsolutePath);
    }
}

namespace AndroidX.Core.App
{
    public class ActivityCompat
    {
        ActivityCompat() { }

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) =>
            activity.RequestPermissions(permissions, requestCode);

        public interface IOnRequestPermissionsResultCallback
        {
            void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults);
        }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
