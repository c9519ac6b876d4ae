using Android.App;
using Android.Content.PM;

namespace consumo_masivo_2019.Activity_Encuesta
{
    /// <summary>
    /// Same behaviour as EncuestaActivity, with the TC25 layout (same view ids).
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EncuestaActivity_tc25 : EncuestaActivity
    {
        protected override int Layout => Resource.Layout.activity_encuesta_tc25;
    }
}
