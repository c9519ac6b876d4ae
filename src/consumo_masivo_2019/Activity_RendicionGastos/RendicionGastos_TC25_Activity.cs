using System;
using Android.App;
using Android.Content.PM;

namespace consumo_masivo_2019.Activity_RendicionGastos
{
    /// <summary>
    /// The expense report on a TC25: the base screen, with "AGREGAR TICKET" starting
    /// CapturaFoltoActivity_TC25 instead of CapturaFotoActivity.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RendicionGastos_TC25_Activity : RendicionGastos_Activity
    {
        protected override Type ActividadFoto => typeof(Activity_CapturaFoto.CapturaFoltoActivity_TC25);
    }
}
