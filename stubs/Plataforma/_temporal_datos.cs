// TEMPORAL: reemplazado por el stand-in de plataforma.
namespace Android { public class Manifest {} }
namespace Android.App { public class Activity : Android.Content.Context {} public class Application {} public class AlertDialog {} public class Dialog {} }
namespace Android.App.Job { public class _A {} }
namespace Android.Content { public class Context {} public class Intent {} }
namespace Android.Content.Res { public class _A {} }
namespace Android.Content.PM { public class _A {} }
namespace Android.OS { public class Bundle {} }
namespace Android.Provider { public class Settings { } }
namespace Android.Widget { public class View2 {} public class PopupMenu { public Android.Views.IMenu Menu => null; } public class Space : Android.Views.View {} public class ImageButton : Android.Views.View {} public class CheckBox : Android.Views.View {} public class Toast {} public class Spinner {} public class TextView {} public class EditText {} public class Button {} public class RadioGroup {} public class LinearLayout {} }
namespace Android.Views { public interface IMenu { IMenuItem FindItem(int id); } public interface IMenuItem { IMenuItem SetVisible(bool v); } public class View { public ViewStates Visibility {get;set;} } }
namespace Android.Graphics { public partial class Bitmap {} }
namespace Android.Graphics.Drawables { public class _A {} }
namespace Android.Media { public class _A {} }
namespace Android.Runtime { public class _A {} }
namespace Android.Locations { public class _A {} }
namespace Android.Net { public class _A {} }
namespace Android.Text { public class _A {} }
namespace Android.Text.Method { public class _A {} }
namespace Android.Text.Format { public class _A {} }
namespace Android.Webkit { public class _A {} }
namespace Android.Database.Sqlite { public class _A {} }
namespace Android.Icu.Text { public class CaseMap {} }
namespace Java.Lang { public class Object {} }
namespace Java.IO { public class File {} }
namespace Java.Util { public class _A {} }
namespace Java.Util.Prefs { public class _A {} }
namespace Java.Nio { public class _A {} }
namespace Java.Text { public class _A {} }
namespace ZXing { public class _A {} }
namespace ZXing.Common { public class _A {} }
namespace ZXing.QrCode { public class _A {} }
namespace ZXing.Mobile { public class _A {} }
namespace Xamarin.Essentials { public class _A {} }
namespace AndroidX.Core.Content { public class _A {} }
namespace AndroidX.Core.App { public class _A {} }
namespace Android.Views { public enum ViewStates { Visible, Invisible, Gone } }
namespace Android.Runtime { public static class ResourceIdManager { public static void UpdateIdValues() {} } }
namespace Android.Graphics { public class BitmapFactory { public class Options { public bool InPurgeable; } public static Bitmap DecodeByteArray(byte[] b,int o,int l,Options op)=>null; } 
 public partial class Bitmap { public int Width, Height; public void Recycle(){} public static Bitmap CreateScaledBitmap(Bitmap b,int w,int h,bool f)=>null; public enum CompressFormat{Png,Jpeg} public bool Compress(CompressFormat f,int q,System.IO.Stream s)=>true; } }
