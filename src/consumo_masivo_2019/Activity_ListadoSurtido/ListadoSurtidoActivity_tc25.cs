using Android.App;
using Android.Content.PM;

namespace consumo_masivo_2019.Activity_ListadoSurtido
{
    /// <summary>
    /// Same screen on a TC25, with its own layout. The list does not scan, so nothing else changes.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ListadoSurtidoActivity_tc25 : ListadoSurtidoActivity
    {
        protected override int Layout => Resource.Layout.ListadoSurtido_TC25;
    }
}
