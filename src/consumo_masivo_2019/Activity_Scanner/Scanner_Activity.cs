/*
 * Runs the ZXing scanner once when the activity is created. It then hands the decoded text back to
 * the caller under the extra "ScannedResult" with Result.Ok, or returns Result.Canceled when the
 * scan yields nothing. In both cases the activity closes itself.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views.InputMethods;
using Android.Widget;
using consumo_masivo_2019.Activity_Scanner;
using consumo_masivo_2019.Entidades;
using consumo_masivo_2019.Funciones_Genericas;
using ZXing.Mobile;

namespace consumo_masivo_2019.Activity_Scanner
{
    [Activity(Label = "Scanner_Activity")]
    public class Scanner_Activity : Activity
    {
        protected override async void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The scanner must be initialized with the application before one is created.
            MobileBarcodeScanner.Initialize(this.Application);
            var scanner = new MobileBarcodeScanner();
            scanner.TopText = "Apunta el código";
            scanner.BottomText = "Se escaneará automáticamente";
            // OnCreate is async void, so it returns to Android here, and the code below runs only
            // after the scan ends.
            var result = await scanner.Scan();

            if (result != null)
            {
                var intent = new Intent();
                intent.PutExtra("ScannedResult", result.Text);
                SetResult(Result.Ok, intent);
            }
            else
            {
                SetResult(Result.Canceled);
            }
            Finish();
        }

    }
}
