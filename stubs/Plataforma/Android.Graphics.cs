// Stand-in for Android's graphics and media API (no Android here): colours, and bitmaps decoded, scaled, rotated and compressed by Mono's System.Drawing.
using System;
using System.IO;
using System.Linq;
using SD = System.Drawing;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        Color(int argb) { this.argb = argb; }

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF008000));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Purple => new Color(unchecked((int)0xFF800080));
        public static Color Goldenrod => new Color(unchecked((int)0xFFDAA520));
        public static Color DarkGreen => new Color(unchecked((int)0xFF006400));

        /// <summary>#RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            var hex = colorString.TrimStart('#');
            var valor = Convert.ToUInt32(hex, 16);
            if (hex.Length == 6) valor |= 0xFF000000;
            return new Color(unchecked((int)valor));
        }

        public override string ToString() => "#" + argb.ToString("X8");

        /// <summary>For the console: the name of the constant with this value (Purple), else #RRGGBB (#AARRGGBB if not opaque).</summary>
        internal string Nombre()
        {
            foreach (var p in typeof(Color).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                if (p.PropertyType == typeof(Color) && ((Color)p.GetValue(null)).argb == argb) return p.Name;
            return (argb >> 24) == -1 ? "#" + (argb & 0xFFFFFF).ToString("X6") : ToString();
        }
    }

    public class Matrix
    {
        internal float Grados;
        /// <summary>
        /// Only the rotation angle is summed, whereas Android's matrix composes a full transform,
        /// so a scale or translation has no counterpart here.
        /// </summary>
        public bool PostRotate(float degrees) { Grados += degrees; return true; }
    }

    public class Bitmap
    {
        internal SD.Bitmap Imagen;
        internal Bitmap(SD.Bitmap imagen) { Imagen = imagen; }

        public int Width => Imagen.Width;
        public int Height => Imagen.Height;

        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1,
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Png)
            {
                Imagen.Save(stream, SD.Imaging.ImageFormat.Png);
                return true;
            }
            var codec = SD.Imaging.ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == SD.Imaging.ImageFormat.Jpeg.Guid);
            using (var parametros = new SD.Imaging.EncoderParameters(1))
            {
                parametros.Param[0] = new SD.Imaging.EncoderParameter(SD.Imaging.Encoder.Quality, (long)Math.Max(0, Math.Min(100, quality)));
                Imagen.Save(stream, codec, parametros);
            }
            return true;
        }

        public void Recycle() => Imagen.Dispose();

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var copia = source.Imagen.Clone(new SD.Rectangle(x, y, width, height), SD.Imaging.PixelFormat.Format32bppArgb);
            // Unlike Android, any angle is rounded to a quarter turn, and filter is ignored. For
            // example, -90 gives (-90 % 360 + 360) % 360 = 270, and 45 gives Math.Round(0.5) = 0,
            // so the image is not turned.
            var grados = ((int)Math.Round((m?.Grados ?? 0) / 90.0) * 90 % 360 + 360) % 360;
            if (grados == 90) copia.RotateFlip(SD.RotateFlipType.Rotate90FlipNone);
            else if (grados == 180) copia.RotateFlip(SD.RotateFlipType.Rotate180FlipNone);
            else if (grados == 270) copia.RotateFlip(SD.RotateFlipType.Rotate270FlipNone);
            return new Bitmap(copia);
        }

        /// <summary>As on Android, the source itself when the size is already the asked one.</summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth == src.Width && dstHeight == src.Height) return src;
            var destino = new SD.Bitmap(Math.Max(1, dstWidth), Math.Max(1, dstHeight));
            using (var g = SD.Graphics.FromImage(destino))
            {
                g.InterpolationMode = filter ? SD.Drawing2D.InterpolationMode.HighQualityBicubic : SD.Drawing2D.InterpolationMode.NearestNeighbor;
                g.DrawImage(src.Imagen, 0, 0, destino.Width, destino.Height);
            }
            return new Bitmap(destino);
        }
    }

    public class BitmapFactory
    {
        BitmapFactory() { }

        public class Options
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; internal set; }
            public int OutHeight { get; internal set; }
            public bool InPurgeable { get; set; }
        }

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName)) return null;
            return DecodeByteArray(File.ReadAllBytes(pathName), 0, (int)new FileInfo(pathName).Length, opts);
        }

        /// <summary>Null when the bytes are no image, or when only the bounds were asked for.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            try
            {
                using (var ms = new MemoryStream(data, offset, length))
                using (var img = SD.Image.FromStream(ms))
                {
                    if (opts != null)
                    {
                        opts.OutWidth = img.Width;
                        opts.OutHeight = img.Height;
                        if (opts.InJustDecodeBounds) return null;
                    }
                    int muestra = opts != null && opts.InSampleSize > 1 ? opts.InSampleSize : 1;
                    // Unlike Android, which rounds InSampleSize down to a power of two, the decode
                    // here divides by the exact value. With a 3000-pixel width and a sample size
                    // of 3, the result is 1000 pixels wide here, whereas Android would use 2 and
                    // give 1500.
                    return new Bitmap(new SD.Bitmap(img, Math.Max(1, img.Width / muestra), Math.Max(1, img.Height / muestra)));
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable
    {
        internal Drawable() { }
    }

    public class ColorDrawable : Drawable
    {
        /// <summary>
        /// The colour is ignored here, whereas Android paints with it.
        /// </summary>
        public ColorDrawable(Color color) { }
    }
}

namespace Plataforma
{
    /// <summary>A drawable from the app's resources: only its id is kept.</summary>
    internal sealed class DrawableRecurso : Android.Graphics.Drawables.Drawable
    {
        internal DrawableRecurso(int recurso) { Recurso = recurso; }
        internal int Recurso { get; }
    }
}

namespace Android.Media
{
    public enum Orientation
    {
        Normal = 1,
        Rotate180 = 3,
        Rotate90 = 6,
        Rotate270 = 8,
    }

    /// <summary>Reads the EXIF orientation of a JPEG file.</summary>
    public class ExifInterface
    {
        public const string TagOrientation = "Orientation";
        readonly int? orientacion;

        public ExifInterface(string filename)
        {
            try
            {
                using (var fs = File.OpenRead(filename))
                using (var img = SD.Image.FromStream(fs, false, false))
                    if (img.PropertyIdList.Contains(0x0112))
                        orientacion = BitConverter.ToUInt16(img.GetPropertyItem(0x0112).Value, 0);
            }
            catch (ArgumentException) { }
        }

        /// <summary>
        /// Only the orientation tag has a value here, so every other tag gives defaultValue,
        /// whereas Android reads all the EXIF tags.
        /// </summary>
        public int GetAttributeInt(string tag, int defaultValue) =>
            tag == TagOrientation && orientacion.HasValue ? orientacion.Value : defaultValue;
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
    }
}
