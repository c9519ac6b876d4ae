using Android.App;
using Android.Content.PM;

namespace consumo_masivo_2019.Activity_InformeRelevamineto
{
    /// <summary>
    /// Same behaviour as InformeRelevamientoActivity, with the TC25 layout (same view ids).
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class InformeRelevamientoActivity_tc25 : InformeRelevamientoActivity
    {
        protected override int Layout => Resource.Layout.activity_informe_relevamiento_tc25;
    }
}
