/*
 * Takes a photo through the device camera app, uploads it through FuncionesGrales, and then saves
 * either a ticket amount (when the RendicionGasto extra is "SI") or one or more chosen reasons
 * against the same file name. OnCreate reads the intent extras, builds the reason checkboxes and
 * hides the input controls. TakeAPicture then creates a target file under app-specific Pictures
 * storage and launches the camera. OnActivityResult scales and rotates that picture, rewrites it
 * as PNG, sends its bytes and, on an "OK" reply, shows the inputs that GrabarMotivos later saves.
 * The nested static App class carries the current file, folder and bitmap between these callbacks,
 * so TakeAPicture must run before OnActivityResult reads App._file.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Media;
using Android.Hardware.Camera2;
using Java.IO;
using Java.Util.Functions;
using Java.Net;
using System.IO;
using Newtonsoft.Json.Linq;
using Android.Runtime;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using consumomasivo_masivo_2019.Entidades;
using consumo_masivo_2019.Funciones_Genericas;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using System.Timers;
using Android.Util;

namespace consumo_masivo_2019.Activity_CapturaFoto
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "Consumo Masivo")]
    public class CapturaFotoActivity : Activity
    {
        /// <summary>
        /// These fields are overwritten in OnCreate by GetStringExtra, so each becomes null when
        /// the launching intent lacks that extra.
        /// </summary>
        private string muestra = string.Empty;
        private string gtin = string.Empty;
        /// <summary>
        /// Name of the last uploaded photo, set in OnActivityResult; GuardarTicket and
        /// GuardarObservacion use it to link the amount or reasons to that photo.
        /// </summary>
        private string nombreFile = string.Empty;
        private string clase = string.Empty;
        private string proveedor = string.Empty;
        private string campaña = string.Empty;
        private string usuario = string.Empty;
        private string rendiciongasto = string.Empty;
        private string idsessionrelaciontiendagrupo = string.Empty;
        /// <summary>
        /// Hyphen-joined texts of the checked reasons; OnOptionsItemSelected reads it to decide
        /// whether the user may leave.
        /// </summary>
        private string observacion = string.Empty;
        /// <summary>
        /// Result string from the last FuncionesGrales call; only the exact value "OK" is treated
        /// as success.
        /// </summary>
        private string respuesta = string.Empty;

        private FuncionesGrales fgral = new FuncionesGrales();
        private ImageView _imageView;
        private ImageButton btnCamara;
        private ImageButton btnguardar;
        private ScrollView scrollObservacion;
        private TextView nombreArchivo;
        private TextView mensaje;
        private TextView lblimporte;
        EditText importe;

        /// <summary>
        /// This code serves as the storage permission request code and also as the camera intent's
        /// request code, which OnActivityResult matches on.
        /// </summary>
        private const int RequestStoragePermissionId = 1000;

        /// <summary>
        /// Requests read access to external storage at runtime, and only when it has not already
        /// been granted.
        /// </summary>
        private void CheckPermissions()
        {
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted)
            {
                // Permission is not granted: request it.
                ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.ReadExternalStorage }, RequestStoragePermissionId);
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // Keeps the display awake while this screen is in the foreground.
                this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

                #region recibir parametros
                // Shop and product data read here is passed on unchanged to GuardarImagenRALLEVAN
                // when a photo is uploaded.
                muestra = Intent.GetStringExtra("muestra");
                gtin = Intent.GetStringExtra("gtin");
                campaña = Intent.GetStringExtra("campaña");
                usuario = Intent.GetStringExtra("iduser");
                clase = Intent.GetStringExtra("clase");
                proveedor = Intent.GetStringExtra("proveedor");
                // Mode switch: the exact string "SI" selects ticket-amount mode, and any other
                // value (including null) selects reason mode.
                rendiciongasto = Intent.GetStringExtra("RendicionGasto");
                idsessionrelaciontiendagrupo = Intent.GetStringExtra("idsessionrelaciontiendagrupo");
                #endregion

                #region ActionBar
                // Shows the title and the Up arrow; pressing that arrow is handled by
                // OnOptionsItemSelected.
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));

                ActionBar.SetDisplayHomeAsUpEnabled(true);
                #endregion

                base.OnCreate(savedInstanceState);

                SetContentView(Resource.Layout.CapturaFoto);

                // These lookups must run before DeshabilitarBotones and CargarMotivos, which use
                // the views they return.
                btnguardar = FindViewById<ImageButton>(Resource.Id.btnguardar);
                btnCamara = FindViewById<ImageButton>(Resource.Id.imageButton1);
                scrollObservacion = FindViewById<ScrollView>(Resource.Id.scrollObservaciones);
                nombreArchivo = FindViewById<TextView>(Resource.Id.tvnombreArchivo);
                mensaje = FindViewById<TextView>(Resource.Id.tvMensaje);
                lblimporte = FindViewById<TextView>(Resource.Id.lblimporte);
                importe = FindViewById<EditText>(Resource.Id.editimporte);

                // Starts in the no-photo state: the default image is shown and the save, amount
                // and reason controls are hidden.
                DeshabilitarBotones();
                CargarMotivos();

                // In ticket-amount mode the save button gets a different icon; the click handler
                // is the same in both modes.
                if (rendiciongasto == "SI")
                {
                    Drawable d = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.IconoGuardarImagen);
                    btnguardar.SetImageDrawable(d);
                }

                btnguardar.Click += GrabarMotivos;

                // The camera button is wired only when some app can handle ACTION_IMAGE_CAPTURE;
                // otherwise tapping it does nothing.
                if (IsThereAnAppToTakePictures())
                {
                    CreateDirectoryForPictures();

                    btnCamara = FindViewById<ImageButton>(Resource.Id.imageButton1);
                    _imageView = FindViewById<ImageView>(Resource.Id.imageView1);
                    btnCamara.Click += TakeAPicture;
                }

                CheckPermissions();
            }
            catch (Exception error)
            {
                // Setup errors are shown in a dialog, and the activity stays open with whatever
                // setup finished before the error.
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(error.Message.ToString());
                alert.SetNegativeButton("Cerrar", (senderAlert, args) => { return; });
                Dialog dialog = alert.Create();
                dialog.Show();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Convert.ToInt32 returns 0 for a null string and throws for non-numeric text; the
            // returned value is used as a drawable resource id for the flag icon.
            int flag = fgral.Get_LogoPais(Convert.ToInt32 (usuario));

            MenuInflater.Inflate(Resource.Menu.menuPais, menu);  //aqui se carga en el AcionBar el menu que posee la imagen (Bandera) correspondiente
            menu.FindItem(Resource.Id.pais).SetIcon(flag);

            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Save handler. In amount mode it needs non-blank amount text. In reason mode it needs at
        /// least one checked box. On "OK" it returns the screen to the no-photo state so another
        /// picture can be taken.
        /// </summary>
        private void GrabarMotivos(Object sender, EventArgs eventArgs)
        {
            int cantmotivosseleccionados = 0;
            observacion = string.Empty;
            try
            {
                if (rendiciongasto == "SI")
                {
                    if (importe.Text.Trim() == string.Empty)
                    {
                        // Hiding the camera button here means a new photo cannot replace
                        // nombreFile until this save succeeds or throws.
                        btnCamara.Visibility = ViewStates.Gone;
                        AvisoInformacion("Debe ingresar el importe del ticket.");
                        return;
                    }
                    else
                    {
                        // The raw amount text is sent as entered; FuncionesGrales does any
                        // parsing.
                        respuesta = fgral.GuardarTicket(importe.Text, nombreFile);

                        if (respuesta != "OK")
                        {
                            AvisoError(respuesta);
                        }
                        else
                        {
                            btnCamara.Visibility = ViewStates.Visible;
                            DeshabilitarBotones();
                        }
                    }
                }
                else
                {
                    RadioGroup rg = FindViewById<RadioGroup>(Resource.Id.rgResultadoRALLEVAN);

                    // Every child is cast to CheckBox, because CargarMotivos fills this group only
                    // with CheckBoxes. For example, checking "A" and "C" gives observacion "A-C"
                    // and a count of 2.
                    for (int i = 0; i < rg.ChildCount; i++)
                    {
                        CheckBox cb = (CheckBox)rg.GetChildAt(i);
                        if (cb.Checked)
                        {
                            observacion = observacion.Trim() == string.Empty ? cb.Text.ToString() : observacion + "-" + cb.Text.ToString();
                            cantmotivosseleccionados += 1;
                        }
                    }

                    if (cantmotivosseleccionados == 0)
                    {
                        btnCamara.Visibility = ViewStates.Gone;
                        AvisoInformacion("Debe seleccionar al menos un motivo.");
                        return;
                    }
                    else
                    {
                        respuesta = fgral.GuardarObservacion(observacion, nombreFile);

                        // The checkboxes are cleared whether or not the save worked, so after a
                        // failure the user must check them again.
                        ClearListaMotivosSeleccionados();

                        if (respuesta != "OK")
                        {
                            // After a failed save observacion is reset, so OnOptionsItemSelected
                            // again blocks leaving while a file name is shown.
                            observacion = string.Empty;
                            AvisoError(respuesta);
                        }
                        else
                        {
                            btnCamara.Visibility = ViewStates.Visible;

                            DeshabilitarBotones();
                        }

                    }
                }

            }
            catch (Exception err)
            {
                // After an unexpected error the camera button is shown again, so a new photo can
                // be taken.
                btnCamara.Visibility = ViewStates.Visible;
                AvisoError(err.Message.ToString());
            }
        }

        public void ClearListaMotivosSeleccionados()
        {
            RadioGroup rg = FindViewById<RadioGroup>(Resource.Id.rgResultadoRALLEVAN);

            for (int i = 0; i < rg.ChildCount; i++)
            {
                CheckBox cb = (CheckBox)rg.GetChildAt(i);
                cb.Checked = false;
            }
        }

        /// <summary>
        /// Shows a modal error dialog; its one button only closes it.
        /// </summary>
        public void AvisoError(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Error");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) => { return; });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        public void AvisoInformacion(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) => { return; });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Builds a timestamped PNG file name to the second, gives the camera app a FileProvider
        /// URI for it, and waits for the result in OnActivityResult.
        /// </summary>
        private void TakeAPicture(object sender, EventArgs eventArgs)
        {
            try
            {
                // Calling this again rebuilds App._dir for the current mode in case the static
                // state was lost.
                CreateDirectoryForPictures();
                App._file = new Java.IO.File(App._dir, string.Format("IMG_{0:yyyyMMdd_HHmmss}.png", DateTime.Now));

                Intent intent = new Intent(MediaStore.ActionImageCapture);

                // The authority is the package name plus ".provider", so a FileProvider with that
                // exact authority must be declared for this call to succeed.
                Android.Net.Uri photoUri = AndroidX.Core.Content.FileProvider.GetUriForFile(this, this.PackageName + ".provider", App._file);
                intent.PutExtra(MediaStore.ExtraOutput, photoUri);
                // Without these grants the camera app could not write the full-size image to the
                // content URI.
                intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                intent.AddFlags(ActivityFlags.GrantWriteUriPermission);


                StartActivityForResult(intent, RequestStoragePermissionId);

            }
            catch (Exception err)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(err.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert, args) => { return; });
                alert.Create().Show();
            }
        }

        private void Cerrar(object sender, EventArgs eventArgs)
        {
            this.FinishAffinity();
        }

        /// <summary>
        /// Picks a subfolder by mode under the app-specific external Pictures directory and creates
        /// it, with any missing parents, if absent.
        /// </summary>
        private void CreateDirectoryForPictures()
        {
            try
            {
                string directoryFotos;
                if (rendiciongasto == "SI")
                {
                    directoryFotos = "ImagenesRendicionGastoConsumoMasivo";
                }
                else
                {
                    directoryFotos = "ImagenesConsumoMasivo";
                }

                App._dir = new Java.IO.File(GetExternalFilesDir(Android.OS.Environment.DirectoryPictures), directoryFotos);

                if (!App._dir.Exists())
                {
                    App._dir.Mkdirs();
                }
            }
            catch (Exception err)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(err.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert, args) => { return; });
                alert.Create().Show();
            }
        }

        /// <summary>
        /// Clears the group and adds one white-text CheckBox per observation from GetObservaciones,
        /// using its upper-cased description as text and its ID as view id.
        /// </summary>
        public void CargarMotivos()
        {
            try
            {
                IList<EntidadObservacion> lstObservacion = fgral.GetObservaciones();

                RadioGroup rg = FindViewById<RadioGroup>(Resource.Id.rgResultadoRALLEVAN);

                rg.ClearCheck();
                rg.RemoveAllViews();


                foreach (var observ in lstObservacion)
                {
                    CheckBox checkBox = new CheckBox(this);

                    checkBox.SetTextColor(Android.Graphics.Color.White);
                    Color color = Android.Graphics.Color.ParseColor("#00874F");
                    checkBox.ButtonTintList = Android.Content.Res.ColorStateList.ValueOf(color);

                    checkBox.TextSize = 16;
                    checkBox.Text = observ.DESCRIPCION.ToUpper();
                    checkBox.Id = observ.ID;

                    checkBox.Click += (sender, e) =>
                    {
                        CheckBox c = sender as CheckBox;
                        string texto = c.Text;
                        int id = c.Id;
                    };

                    rg.AddView(checkBox);

                }

                // For the class returned by TipoGtinFaltanteFoto, the third loaded reason (index
                // 2) is pre-checked, so this depends on the order GetObservaciones returns. With
                // fewer than three reasons, GetChildAt returns null, and the resulting exception
                // is shown by AvisoError.
                if (clase == fgral.TipoGtinFaltanteFoto())
                {
                    var checkBox1 = (CheckBox)rg.GetChildAt(2);

                    checkBox1.Checked = true;
                }
            }
            catch (Exception err)
            {
                AvisoError(err.Message.ToString());
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Returns the screen to the no-photo state: the default image shows and every input and
        /// the save button are hidden. nombreArchivo's text is kept.
        /// </summary>
        public void DeshabilitarBotones()
        {
            _imageView = FindViewById<ImageView>(Resource.Id.imageView1);
            Drawable d = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.FotoPorDefecto);
            _imageView.SetImageDrawable(d);

            nombreArchivo.Visibility = ViewStates.Gone;
            lblimporte.Visibility = ViewStates.Gone;
            importe.Visibility = ViewStates.Gone;

            scrollObservacion.Visibility = ViewStates.Gone; ;
            mensaje.Visibility = ViewStates.Gone;
            btnguardar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows the file name, the save button, and either the amount field (emptied) or the
        /// reasons scroll and message, depending on the mode.
        /// </summary>
        public void HabilitarBotones()
        {
            nombreArchivo.Visibility = ViewStates.Visible;

            if (rendiciongasto == "SI")
            {
                scrollObservacion.Visibility = ViewStates.Gone;
                mensaje.Visibility = ViewStates.Gone;
                lblimporte.Visibility = ViewStates.Visible;
                importe.Visibility = ViewStates.Visible;
                importe.Text = string.Empty;

                btnguardar.Visibility = ViewStates.Visible;
            }
            else
            {
                scrollObservacion.Visibility = ViewStates.Visible; ;
                mensaje.Visibility = ViewStates.Visible;
                lblimporte.Visibility = ViewStates.Gone;
                importe.Visibility = ViewStates.Gone;
                importe.Text = string.Empty;

                btnguardar.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Decodes in two passes: first only the bounds, then a downsampled bitmap. It then applies
        /// the EXIF rotation so the returned bitmap is upright.
        /// </summary>
        public Bitmap CorregirOrientacionVertical(string path, int maxWidth, int maxHeight)
        {
            BitmapFactory.Options options = new BitmapFactory.Options
            {
                InJustDecodeBounds = true
            };
            BitmapFactory.DecodeFile(path, options);

            // Ajustar Escala
            options.InSampleSize = CalculateInSampleSize(options, maxWidth, maxHeight);
            options.InJustDecodeBounds = false;

            // Cargar Imagen y rotar en ángulo correcto
            Bitmap imagen = BitmapFactory.DecodeFile(path, options);

            // EXIF values other than the three rotations, flips included, leave the matrix as
            // identity, so the image is only copied.
            ExifInterface exif = new ExifInterface(path);
            var orientacion = exif.GetAttributeInt(ExifInterface.TagOrientation,
                (int)Android.Media.Orientation.Normal);

            Matrix matrix = new Matrix();
            switch (orientacion)
            {
                case (int)Android.Media.Orientation.Rotate90:
                    matrix.PostRotate(90);
                    break;
                case (int)Android.Media.Orientation.Rotate180:
                    matrix.PostRotate(180);
                    break;
                case (int)Android.Media.Orientation.Rotate270:
                    matrix.PostRotate(270);
                    break;
            }

            // Creating the bitmap with the matrix applies the rotation; the filter flag smooths
            // the rotated pixels.
            return Bitmap.CreateBitmap(imagen, 0, 0,
                imagen.Width, imagen.Height, matrix, true);
        }

        /// <summary>
        /// Returns the smaller of the two integer ratios, so neither side drops below the requested
        /// size. Example: a 4000x3000 image for a 1000x1000 view gives widthRatio 4 and heightRatio
        /// 3, so the result is 3. An image already within bounds gives 1.
        /// </summary>
        public int CalculateInSampleSize(BitmapFactory.Options options,
           int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            if (height > reqHeight || width > reqWidth)
            {
                int heightRatio = height / reqHeight;
                int widthRatio = width / reqWidth;

                inSampleSize = heightRatio < widthRatio ? heightRatio : widthRatio;
            }

            return inSampleSize;
        }

        /// <summary>
        /// Handles only the camera result with RESULT_OK; cancelled captures change nothing.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                if (requestCode == RequestStoragePermissionId)
                {
                    if (resultCode == Result.Ok)
                    {
                        // The file name comes from the path chosen in TakeAPicture, because the
                        // camera wrote to that exact file.
                        nombreFile = System.IO.Path.GetFileName(App._file.Path);

                        // Asks the media scanner to index the new file so it appears in gallery
                        // apps.
                        Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                        Android.Net.Uri contentUri = Android.Net.Uri.FromFile(App._file);
                        mediaScanIntent.SetData(contentUri);
                        this.SendBroadcast(mediaScanIntent);

                        // Ajustar imagen al tamaño del Control
                        int width = _imageView.Width;
                        int height = _imageView.Height;

                        // Cargar Imagen y corregir si está en vertical
                        App.bitmap = CorregirOrientacionVertical(App._file.Path, width, height);

                        if (App.bitmap != null)
                        {
                            _imageView.SetImageBitmap(App.bitmap);

                            // Guardar foto editada
                            using (System.IO.FileStream outStream = new System.IO.FileStream(
                             App._file.AbsolutePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                            {
                                App.bitmap.Compress(Bitmap.CompressFormat.Png, 90, outStream);
                            }

                            Byte[] bitmapData;

                            // The bytes are read back from the rewritten file, so the uploaded
                            // image matches the one displayed.
                            bitmapData = fgral.Imagen_A_Bytes(App._file.Path);

                            // Guardo Imagen en archivo
                            if (rendiciongasto == "SI")
                            {
                                respuesta = fgral.GuardarImagenRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo, nombreFile, bitmapData);
                            }
                            else
                            {
                                respuesta = fgral.GuardarImagenRALLEVAN(muestra, clase, proveedor, gtin, nombreFile, campaña, bitmapData);
                            }

                            // On success the file name is shown and observacion is cleared, which
                            // makes reasons required again before leaving in reason mode.
                            if (respuesta == "OK")
                            {
                                nombreArchivo.Text = nombreFile;
                                observacion = string.Empty;
                                HabilitarBotones();
                                _imageView.SetImageBitmap(App.bitmap);
                                App.bitmap = null; //resetear el bitmap
                            }
                            else
                            {
                                // On failure the screen returns to the no-photo state, but
                                // nombreFile keeps the new name.
                                DeshabilitarBotones();
                                AvisoError(respuesta);
                            }
                        }
                        System.GC.Collect();
                    }
                }
            }
            catch (Exception err)
            {
                AvisoError(err.Message);
            }
        }

        /// <summary>
        /// Reports whether at least one installed activity resolves the image-capture intent.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            IList<Android.Content.PM.ResolveInfo> availableActivities =
                this.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// The hardware back button does nothing, so the only way out is the ActionBar Up arrow
        /// with its checks in OnOptionsItemSelected.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        /// <summary>
        /// Static state shared by all instances of this activity; it keeps the file, folder and
        /// bitmap between TakeAPicture and OnActivityResult.
        /// </summary>
        public static class App
        {
            public static Java.IO.File _file;
            public static Java.IO.File _dir;
            public static Bitmap bitmap;
        }

        /// <summary>
        /// The Up arrow finishes the activity only when the current class's requirement is met. If
        /// not, it shows a toast and returns false.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            if (id == Android.Resource.Id.Home) //Boton Flecha hacia atras de la ActionBar
            {
                // For the TipoiLegible class a photo must have been uploaded, meaning
                // nombreArchivo holds a non-empty name.
                if (clase == fgral.TipoiLegible())
                {
                    if (nombreArchivo.Text == null)
                    {
                        Toast.MakeText(this, "Se requiere tomar una fotografía.", ToastLength.Short).Show();
                        return false;
                    }
                    else
                    {
                        if (nombreArchivo.Text != string.Empty)
                        {
                            Finish();
                            return true;
                        }
                        else
                        {
                            Toast.MakeText(this, "Se requiere tomar una fotografía.", ToastLength.Short).Show();
                            return false;
                        }
                    }

                }
                else if (clase == fgral.TipoRendicionGasto())
                {
                    // In ticket-amount mode, leaving is blocked only when a photo name is shown
                    // and no amount is entered. Before any photo the user may leave freely.
                    if (importe.Text.Trim() == string.Empty && nombreArchivo.Text != string.Empty)
                    {
                        Toast.MakeText(this, "Debe ingresar el importe del ticket.", ToastLength.Short).Show();
                        return false;
                    }
                    else
                    {
                        Finish();
                        return true;
                    }
                }
                else
                {
                    // For any other class, leaving is blocked when a photo name is shown and no
                    // reasons have been saved since that upload.
                    if (observacion == string.Empty && nombreArchivo.Text != string.Empty)
                    {
                        Toast.MakeText(this, "Debe seleccionar al menos un motivo.", ToastLength.Short).Show();
                        return false;
                    }
                    else
                    {

                        Finish();
                        return true;
                    }
                }
            }
            // Other menu items, such as the flag item, go to the default handling.
            return base.OnOptionsItemSelected(item);
        }
    }

    /// <summary>
    /// String extension that decodes an image file downsampled to roughly fit the given width and
    /// height.
    /// </summary>
    public static class BitmapHelpers
    {
        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // First we get the the dimensions of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(fileName, options);

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            if (outHeight > height || outWidth > width)
            {
                // The ratio comes from the shorter side. Example: a 4000x3000 file with height 600
                // gives 3000 / 600 = 5.
                inSampleSize = outWidth > outHeight
                                   ? outHeight / height
                                   : outWidth / width;
            }

            // Now we will load the image and have BitmapFactory resize it for us.
            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeFile(fileName, options);
        }
    }
}
