/*
 * Lets a user photograph something with the device camera and then attach either a set of checked
 * reasons or a ticket amount to that photo. The mode depends on whether the "RendicionGasto" extra
 * equals "SI". OnCreate reads the intent extras, builds the reason checkboxes, hides the input
 * controls and wires the camera and save buttons. TakeAPicture creates a timestamped file and
 * launches the camera; OnActivityResult shrinks and rotates the image, rewrites it as PNG, uploads
 * its bytes through FuncionesGrales and, on "OK", shows the inputs. GrabarMotivos saves the
 * reasons or amount under the same file name, and the Up button closes the screen only when the
 * mode's requirement is met.
 */
using Android.App;
using Android.OS;
using Android.Widget; 
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Java.IO;
using Android.Provider;
using System; 
using Android.Content; 
using System.Collections.Generic; 
using consumo_masivo_2019.Funciones_Genericas; 
using Android.Views;
using Android.App;
using Android;
using AndroidX.Core.Content;
using AndroidX.Core.App;
using System.IO;
using Android.Media;
using Android.Content.Res;
using Android.Content.PM;
using Android.Runtime;

namespace consumo_masivo_2019.Activity_CapturaFoto
{
    /// <summary>
    /// Locked to portrait, so turning the device does not restart the activity and re-run OnCreate.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CapturaFoltoActivity_TC25 : Android.App.Activity
    {
        /// <summary>
        /// These static fields outlive the activity instance. _file is set in TakeAPicture before
        /// the camera starts and is read back in OnActivityResult, because the camera result itself
        /// carries no path.
        /// </summary>
        public static class App
        {
            public static Java.IO.File _file;
            public static Java.IO.File _dir;
            public static Bitmap bitmap;
        }

        private string muestra = String.Empty;
        private string gtin = String.Empty;

        private ImageView _imageView; 
        private ImageButton btnCamara;
        private ImageButton btnguardar; 
        Android.Widget.ScrollView scrollObservacion;
        Android.Widget.TextView nombreArchivo;
        Android.Widget.TextView mensaje;
        /// <summary>
        /// Holds only the name, without the directory, of the last photo the camera returned. It is
        /// set before the upload runs, so it changes even when the upload fails. GrabarMotivos uses
        /// it as the key for the reasons or ticket amount.
        /// </summary>
        private string nombreFile = String.Empty;
        string Clase = String.Empty;
        string Proveedor = String.Empty;
        string campaña = string.Empty;
        string usuario = string.Empty;
        string observacion = string.Empty;
        /// <summary>
        /// Holds the string returned by the last FuncionesGrales call. "OK" means success, and any
        /// other text is shown to the user as the error message.
        /// </summary>
        string respuesta = String.Empty;
        /// <summary>
        /// Only the exact value "SI" selects the ticket-amount mode. Any other value, including
        /// null when the extra is missing, selects the reasons mode.
        /// </summary>
        string rendiciongasto = string.Empty;
        string idsessionrelaciontiendagrupo = string.Empty;
        Android.Widget.TextView lblimporte;
        Android.Widget.EditText importe;
        consumo_masivo_2019.Funciones_Genericas.FuncionesGrales fgral = new consumo_masivo_2019.Funciones_Genericas.FuncionesGrales();
        /// <summary>
        /// Used both as the permission request code and as the camera request code in
        /// StartActivityForResult. OnActivityResult checks for this value.
        /// </summary>
        const int RequestStoragePermissionId = 1000;

        /// <summary>
        /// Requests the permission only when it is not already granted. The request is
        /// asynchronous, and nothing in this class waits for the answer.
        /// </summary>
        void CheckPermissions()
        {
            if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions(this, new string[] { Manifest.Permission.ReadExternalStorage },
                    RequestStoragePermissionId);
            }
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {

            try
            {
                Window.AddFlags(Android.Views.WindowManagerFlags.KeepScreenOn);
                // GetStringExtra returns null for any missing extra. A null usuario later reaches
                // Convert.ToInt32 in OnCreateOptionsMenu, which turns null into 0.
                muestra = this.Intent.GetStringExtra("muestra");
                gtin = this.Intent.GetStringExtra("gtin");
                campaña = this.Intent.GetStringExtra("campaña");
                usuario = this.Intent.GetStringExtra("iduser");
                Clase = this.Intent.GetStringExtra("clase");
                Proveedor = this.Intent.GetStringExtra("proveedor");
                rendiciongasto = this.Intent.GetStringExtra("RendicionGasto");
                idsessionrelaciontiendagrupo = this.Intent.GetStringExtra("idsessionrelaciontiendagrupo");

                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                base.OnCreate(savedInstanceState);

                SetContentView(Resource.Layout.CapturaFoto);

                btnguardar = FindViewById<ImageButton>(Resource.Id.imgbtnguardar);
                btnCamara = FindViewById<ImageButton>(Resource.Id.btnCamara);
                scrollObservacion = FindViewById<Android.Widget.ScrollView>(Resource.Id.scroll_observacion);
                nombreArchivo = FindViewById<Android.Widget.TextView>(Resource.Id.lblnombrefile);
                mensaje = FindViewById<Android.Widget.TextView>(Resource.Id.lblobservacion);
                lblimporte = FindViewById<Android.Widget.TextView>(Resource.Id.lblimporte);
                importe = FindViewById<Android.Widget.EditText>(Resource.Id.txtimporte);

                // The inputs start hidden and are shown only after a photo has been uploaded. The
                // reason list is built at once, even in ticket-amount mode, where it stays hidden.
                DeshabilitarBotones();
                CargarMotivos();

       
                if (rendiciongasto == "SI")
                {
                    var drawable =  ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.camara25);
                    btnguardar.SetImageDrawable(drawable);
                }

                btnguardar.Click += GrabarMotivos;

                // The camera button gets its handler only when some installed app handles
                // ACTION_IMAGE_CAPTURE. Without such an app, tapping the button does nothing.
                if (IsThereAnAppToTakePictures())
                {
                    CreateDirectoryForPictures();
                    btnCamara = FindViewById<ImageButton>(Resource.Id.btnCamara);
                    _imageView = FindViewById<ImageView>(Resource.Id.imgCapturaActivity);
                    btnCamara.Click += TakeAPicture;
                }

                CheckPermissions();
            }
            catch (Exception ex)
            {
                Android.App.AlertDialog.Builder alertDiag = new Android.App.AlertDialog.Builder(this);
                alertDiag.SetTitle("Error");
                alertDiag.SetMessage(ex.Message.ToString());
                alertDiag.SetNegativeButton("Cerrar", (senderAlert, args) => { });

                Dialog diag = alertDiag.Create();
                diag.Show();
            }

        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Picks the country icon from the user id. Non-numeric text in usuario makes
            // Convert.ToInt32 throw a FormatException, and this method does not catch it.
            int idImagen = fgral.Get_LogoPais(Convert.ToInt32(usuario));

            MenuInflater.Inflate(consumo_masivo_2019.Resource.Menu.menuCapturarIForm, menu);
            menu.FindItem(Resource.Id.action_mypais).SetIcon(idImagen);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Validates and saves the data tied to nombreFile. When validation fails, the camera
        /// button is hidden, so the user must finish this save before taking another photo. The
        /// button is shown again after a successful save or after an exception.
        /// </summary>
        private void GrabarMotivos(Object sender, EventArgs eventArgs)
        {
            int cantmotivosseleccionados = 0;
            observacion = String.Empty;
            try
            {
               

                if (rendiciongasto == "SI")
                {
                    if (importe.Text.Trim() == String.Empty)
                    {
                        btnCamara.Visibility = ViewStates.Gone;
                        AvisoInformacion("Debe ingresar el importe del ticket.");
                    }
                    else
                    {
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
                    RadioGroup rg = (RadioGroup)FindViewById(Resource.Id.group1);


                    for (int i = 0; i < rg.ChildCount; i++)
                    {
                        CheckBox checkbox = (CheckBox)rg.GetChildAt(i);

                        if (checkbox.Checked == true)
                        {
                            // Joins the checked labels with "-" in child order. For example,
                            // checking "DAÑADO" and then "VENCIDO" yields "DAÑADO-VENCIDO", with
                            // no leading separator.
                            observacion = (observacion.Trim() == String.Empty) ? checkbox.Text.ToString() : observacion + "-" + checkbox.Text.ToString();
                            cantmotivosseleccionados += 1;
                        }
                    }

                    if (cantmotivosseleccionados == 0)
                    {
                        btnCamara.Visibility = ViewStates.Gone;
                        AvisoInformacion("Debe seleccionar al menos un motivo.");
                    }
                    else
                    {
                        respuesta = fgral.GuardarObservacion(observacion, nombreFile);
                        // The boxes are cleared right after the save call, whether it succeeded or
                        // not. On failure, observacion is also reset, so the Up-button check still
                        // treats the photo as having no saved reasons.
                        ClearListaMotivosSeleccionados();

                        if (respuesta != "OK")
                        {
                            observacion = String.Empty;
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
            catch (Exception ex)
            {
                btnCamara.Visibility = ViewStates.Visible;
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shows a modal dialog whose only button just closes it. Show does not block, so the
        /// caller keeps running.
        /// </summary>
        public void AvisoError(String mensaje)
        {
            Android.App.AlertDialog.Builder alertDiag = new Android.App.AlertDialog.Builder(this);
            alertDiag.SetTitle("Error");
            alertDiag.SetMessage(mensaje.ToString());
            alertDiag.SetNegativeButton("Cerrar", (senderAlert, args) => { });

            Dialog diag = alertDiag.Create();
            diag.Show();
        }
        public void AvisoInformacion(String mensaje)
        {
            Android.App.AlertDialog.Builder alertDiag = new Android.App.AlertDialog.Builder(this);
            alertDiag.SetTitle("Información");
            alertDiag.SetMessage(mensaje.ToString());
            alertDiag.SetNegativeButton("Cerrar", (senderAlert, args) => { });

            Dialog diag = alertDiag.Create();
            diag.Show();
        }
        private void TakeAPicture(object sender, EventArgs eventArgs)
        {
            try
            {
                CreateDirectoryForPictures();
                // The name has one-second resolution. Two captures within the same second reuse
                // the name and overwrite the earlier file.
                CapturaFoltoActivity_TC25.App._file = new Java.IO.File(CapturaFoltoActivity_TC25.App._dir, String.Format("IMG_{0:yyyyMMdd_HHmmss}.png", System.DateTime.Now));
                // EXTRA_OUTPUT makes the camera write the full-size image into _file instead of
                // returning a thumbnail. That is why OnActivityResult reads the file and ignores
                // the data intent.
                Intent intent = new Intent(MediaStore.ActionImageCapture);

                //Creamos el Uri
                Android.Net.Uri photoURI = AndroidX.Core.Content.FileProvider.GetUriForFile(this,
                                                               ApplicationContext.PackageName + ".provider",
                                                               CapturaFoltoActivity_TC25.App._file);
               
                intent.PutExtra(MediaStore.ExtraOutput, photoURI);
                // These flags let the camera app write through the content URI without holding
                // storage permission itself.
                intent.AddFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
                StartActivityForResult(intent, RequestStoragePermissionId);
               
               
            }
            catch (Exception e)
            {
                Android.App.AlertDialog.Builder alertDiag = new Android.App.AlertDialog.Builder(this);
                alertDiag.SetTitle("Error");
                alertDiag.SetMessage(e.Message);
                alertDiag.SetNegativeButton("Cerrar", (senderAlert, args) => { });
                alertDiag.Create().Show();

            }
        }

        private void Cerrar(object sender, EventArgs eventArgs)
        {
            this.FinishAffinity();
        }
        /// <summary>
        /// The folder follows the current mode and sits under the app-specific Pictures directory,
        /// which the app can use without storage permission. It is called again before each
        /// capture, so a deleted folder is recreated.
        /// </summary>
        private void CreateDirectoryForPictures()
        {
            try
            {
                string carpetafotos = String.Empty;

                if (rendiciongasto == "SI"){
                    carpetafotos = "ImagenesRendicionGastoConsumoMasivo";
                }
                else
                {
                    carpetafotos = "ImagenesConsumoMasivo";
                }

                CapturaFoltoActivity_TC25.App._dir = new Java.IO.File(ApplicationContext.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures), carpetafotos); 
                if (!CapturaFoltoActivity_TC25.App._dir.Exists())
                {
                    CapturaFoltoActivity_TC25.App._dir.Mkdirs();
                }
            }
            catch (Exception ex)
            {
                Android.App.AlertDialog.Builder alertDiag = new Android.App.AlertDialog.Builder(this);
                alertDiag.SetTitle("Error");
                alertDiag.SetMessage(ex.Message);
                alertDiag.SetNegativeButton("Cerrar", (senderAlert, args) => { });

                Dialog diag = alertDiag.Create();
                diag.Show();
            }
        }

        /// <summary>
        /// Rebuilds the reason list from GetObservaciones, one checkbox per entry, with the
        /// upper-cased description as text and the entry ID as view id. GrabarMotivos reads the
        /// labels, not the ids. RadioGroup enforces single selection only among RadioButtons, so
        /// several of these checkboxes can be checked at once.
        /// </summary>
        public void CargarMotivos()
        {
            try
            {
                IList<consumomasivo_masivo_2019.Entidades.EntidadObservacion> observaciones = fgral.GetObservaciones();

                RadioGroup rg = (RadioGroup)FindViewById(Resource.Id.group1);

                rg.ClearCheck();
                rg.RemoveAllViews();
                CheckBox checkBox;

                foreach (consumomasivo_masivo_2019.Entidades.EntidadObservacion observacion in observaciones)
                {
                    checkBox = new CheckBox(this);
                    checkBox.SetTextColor(Android.Graphics.Color.White);

                    Android.Graphics.Color color = Android.Graphics.Color.ParseColor("#00874F");

                    checkBox.ButtonTintList = ColorStateList.ValueOf(color);
                    checkBox.TextSize = 16;
                    checkBox.Text = observacion.DESCRIPCION.ToUpper();
                    checkBox.Id = observacion.ID;

                    checkBox.Click += (object sender, System.EventArgs e) =>
                    {
                        CheckBox chk = sender as CheckBox;
                        string text = chk.Text;
                        int id = chk.Id;

                    };

                    rg.AddView(checkBox);
                }

                // For the missing-GTIN photo class, the third reason (child index 2) is
                // pre-checked. With fewer than three reasons, GetChildAt returns null and the
                // resulting exception ends in the error dialog below.
                if (Clase == fgral.TipoGtinFaltanteFoto())
                {
                    CheckBox chk3 = (CheckBox)rg.GetChildAt(2);
                    chk3.Checked = true; 
                }

                
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Resets the preview to the placeholder image and hides the name, amount, reasons and save
        /// controls. The camera button's visibility is left unchanged.
        /// </summary>
        public void DeshabilitarBotones()
        {
            _imageView = FindViewById<ImageView>(Resource.Id.imgCapturaActivity);
            var drawable = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.camara3);
            _imageView.SetImageDrawable(drawable);

            nombreArchivo.Visibility = ViewStates.Gone;
            lblimporte.Visibility = ViewStates.Gone;
            importe.Visibility = ViewStates.Gone;
            scrollObservacion.Visibility = ViewStates.Gone;
            mensaje.Visibility = ViewStates.Gone;
            btnguardar.Visibility = ViewStates.Gone;
        }
        /// <summary>
        /// Shows the file name and the save button, plus either the amount field or the reasons,
        /// depending on the mode. The amount is cleared in both modes, so each new photo starts
        /// with an empty amount.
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
                importe.Text= String.Empty;
                btnguardar.Visibility = ViewStates.Visible;
            }
            else
            {

                scrollObservacion.Visibility = ViewStates.Visible;
                mensaje.Visibility = ViewStates.Visible;
                lblimporte.Visibility = ViewStates.Gone;
                importe.Visibility = ViewStates.Gone;
                importe.Text = String.Empty;
                btnguardar.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Decodes in two passes: the first reads only the size, and the second decodes at the
        /// chosen sample size. It then applies the EXIF rotation. For example, a 4000x3000 image
        /// with a 1000x750 target decodes at sample 4 to 1000x750, and Rotate90 turns it into
        /// 750x1000. Other EXIF values, including the mirrored ones, are left unrotated.
        /// </summary>
        public Bitmap CorregirOrientacionVertical(string path, int maxWidth, int maxHeight)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;
            BitmapFactory.DecodeFile(path, options);
            options.InSampleSize = CalculateInSampleSize(options, maxWidth, maxHeight);
            options.InJustDecodeBounds = false;

            Bitmap bitmap = BitmapFactory.DecodeFile(path, options);
            ExifInterface exif = new ExifInterface(path);
            int orientation = exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Normal);

            Matrix matrix = new Matrix();
            switch (orientation)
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
                default:
                    //Default at case 1
                    break;
            };

            return Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
        }

        /// <summary>
        /// Returns the smaller of the two integer ratios. For example, 4000x3000 into 1080x800
        /// gives 4000/1080=3 and 3000/800=3, so 3. For 2000 wide by 3000 tall into 2500x1000, the
        /// width ratio is 0, and BitmapFactory treats any value of 1 or less as no subsampling. A
        /// zero target dimension makes the division throw when the image is larger than the target.
        /// </summary>
        public int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image.
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            if (height > reqHeight || width > reqWidth)
            {
                // Calculate ratios of height and width to requested height and width.
                int heightRatio = height / reqHeight;
                int widthRatio = width / reqWidth;

                // Choose the smallest ratio as inSampleSize value.
                inSampleSize = Math.Min(heightRatio, widthRatio);
            }

            return inSampleSize;
        }

        /// <summary>
        /// Runs only after a successful camera result: it records the name, notifies the media
        /// scanner, builds the corrected bitmap, rewrites the file and uploads it. Any exception
        /// along the way ends in the error dialog. nombreFile is already updated at that point.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Only a successful capture continues. If the camera is cancelled, the screen is
                // left as it was and `nombreFile` keeps the name of the previous photo.
                if (requestCode == RequestStoragePermissionId && resultCode == Result.Ok)
                {
                    nombreFile = System.IO.Path.GetFileName(CapturaFoltoActivity_TC25.App._file.Path);

                    // Make it available in the gallery 
                    Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                    Android.Net.Uri contentUri = Android.Net.Uri.FromFile(CapturaFoltoActivity_TC25.App._file);
                    mediaScanIntent.SetData(contentUri);
                    this.SendBroadcast(mediaScanIntent);


                    // Se establece la imagen.
                    int width = _imageView.Width;
                    int height = _imageView.Height;

                    CapturaFoltoActivity_TC25.App.bitmap = CorregirOrientacionVertical(CapturaFoltoActivity_TC25.App._file.Path, width, height);

                    if (CapturaFoltoActivity_TC25.App.bitmap != null)
                    {
                        _imageView.SetImageBitmap(CapturaFoltoActivity_TC25.App.bitmap);

                        // Save the file 
                        using (FileStream outs = new FileStream(CapturaFoltoActivity_TC25.App._file.AbsolutePath, FileMode.Create, FileAccess.Write))
                        {
                            // This overwrites the camera's original file with the rotated,
                            // downsampled pixels, so the EXIF orientation no longer applies to it.
                            // PNG is lossless and ignores the quality value of 90.
                            CapturaFoltoActivity_TC25.App.bitmap.Compress(Bitmap.CompressFormat.Png, 90, outs);
                        }

                        byte[] bitmapData = fgral.Imagen_A_Bytes(CapturaFoltoActivity_TC25.App._file.Path);

                        // The upload uses the same mode test as the rest of the class. Ticket
                        // photos are keyed by the session-store-group id, and reason photos by
                        // sample, class, supplier, GTIN and campaign.
                        if (rendiciongasto == "SI")
                        {
                            respuesta = fgral.GuardarImagenRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo, nombreFile, bitmapData);
                        }
                        else
                        {
                            respuesta = fgral.GuardarImagenRALLEVAN(muestra, Clase, Proveedor, gtin, nombreFile, campaña, bitmapData);
                        }

                        if (respuesta == "OK")
                        {
                            nombreArchivo.Text = nombreFile;
                            // Clearing observacion means the Up button asks for reasons again for
                            // this new photo, even if reasons were saved for the previous one.
                            observacion = String.Empty;
                            HabilitarBotones();
                            _imageView.SetImageBitmap(CapturaFoltoActivity_TC25.App.bitmap);
                            // Drops the shared reference once the bitmap is on screen. The
                            // ImageView keeps its own reference to it.
                            CapturaFoltoActivity_TC25.App.bitmap = null;
                        }
                        else
                        {
                            DeshabilitarBotones();
                            AvisoError(respuesta);
                        }
                    }

                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message);
            }

        }

        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            IList<ResolveInfo> availableActivities =
                ApplicationContext.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            // A null or empty result means no camera app is available, and OnCreate then leaves
            // the camera button without a handler.
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// Overrides the hardware back key to do nothing, so the only way out is the Up button,
        /// whose checks are in OnOptionsItemSelected.
        /// </summary>
        public override void OnBackPressed()
        {
        }
        /// <summary>
        /// Every child is cast to CheckBox, which holds because CargarMotivos adds only CheckBox
        /// views.
        /// </summary>
        public void ClearListaMotivosSeleccionados()
        {
            RadioGroup rg = (RadioGroup)FindViewById(Resource.Id.group1);

            for (int i = 0; i < rg.ChildCount; i++)
            {
                CheckBox checkbox = (CheckBox)rg.GetChildAt(i);
                checkbox.Checked = false;

            }
        }
        /// <summary>
        /// Handles the Up button. Returning false after a toast keeps the screen open. An empty
        /// file name means no photo has been uploaded yet.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            if(id == Android.Resource.Id.Home)
            {
                // For this class a photo is always required, so leaving with an empty or null name
                // is refused.
                if (Clase == fgral.TipoiLegible())
                {
                    if (nombreArchivo.Text == null)
                    {
                        Toast.MakeText(this, "Se requiere tomar una fotografía.", ToastLength.Short).Show();
                        return false;
                    }
                    else if (nombreArchivo.Text != String.Empty)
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
                else if (Clase == fgral.TipoRendicionGasto())
                {
                    // The exit is blocked only when a photo is uploaded and the amount is blank.
                    // After a successful save, the amount field is hidden but keeps its text, so
                    // leaving is then allowed.
                    if (importe.Text.Trim() == String.Empty && nombreArchivo.Text != String.Empty)
                    {
                        Toast.MakeText(this, "Debe ingresar el importe del ticket.", ToastLength.Short).Show();
                        return false;
                    }
                    else {
                        Finish();
                        return true;
                    }
                }
                else
                {
                    // `observacion` holds the reasons saved for the current photo. Checking boxes
                    // without saving still counts as no reasons.
                    if (observacion == String.Empty && nombreArchivo.Text != String.Empty)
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
            return base.OnOptionsItemSelected(item);
        }
    }
}
