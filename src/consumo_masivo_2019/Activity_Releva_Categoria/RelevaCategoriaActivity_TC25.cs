using Android.App;
using Android.Content.PM;

namespace consumo_masivo_2019.Activity_Releva_Categoria
{
    /// <summary>
    /// Same behaviour as RelevaCategoriaActivity, with the RelevaCategoria_TC25 layout (same view ids).
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RelevaCategoriaActivity_TC25 : RelevaCategoriaActivity
    {
        protected override int Layout => Resource.Layout.RelevaCategoria_TC25;
    }
}
