/*
 * Holds the shapes of data sent from the device: survey and movement results, expense reports and
 * images. Each wrapper class groups a payload with identifiers such as the user, the sample or the
 * session. Most values are strings, so parsing and range checks fall to whoever builds or reads
 * them. The expense report carries the same fields as EntidadRelacionTiendaGrupo, but with decimal
 * ID and ESTADO.
 */
using System;
using System.Collections.Generic;
namespace consumo_masivo_2019.Entidades
{
    /// <summary>
    /// Bundles one cronograma with a list per result section. The user id, sample and survey count
    /// travel as strings beside those lists.
    /// </summary>
    public class ListaMobileExportacion
    {
        public CronogramaMobile Mobile_Cronograma { get; set; }
        public IList<ViewMovimiento> Mobile_Movimientos { get; set; }
        public IList<ViewCategoria> Mobile_Resultado_FrenteCategoria { get; set; }
        public IList<ViewCabeceraBitacora> Mobile_Encuesta_Cabecera_Resultado { get; set; }
        public IList<ViewDetalleBitacora> Mobile_Encuesta_Detalle_Resultado { get; set; }
        public IList<ViewObservacionGral> Mobile_ObservacionGralProveedor { get; set; }
        public string idUsuario { get; set; }
        public string muestra { get; set; }
        public string cantidadEncuestas { get; set; }
    }

    /// <summary>
    /// Internal, so only code in this assembly can use it, unlike the public wrappers around it.
    /// </summary>
    internal class ListaMobileExportacionRendicionGasto
    {
        public Mob_RendicionGasto Mobile_RendicionGasto { get; set; }
    }

    /// <summary>
    /// Holds one image per instance, so sending several images takes one wrapper each.
    /// </summary>
    public class ListaMobileExportacionRendicionGastosImagen
    {
        public ViewImagenRendicionGasto Mobile_ImagenRendicionGasto { get; set; }
    }


    /// <summary>
    /// Holds one image per instance, with the image count, session and user as strings alongside
    /// it.
    /// </summary>
    public class ListaMobileImagenes
    {
        public ViewImagenes Mobile_Imagen { get; set; }
        public string cantidadImagenes { get; set; }
        public string idSession { get; set; }
        public string idUsuario { get; set; }
    }

    /// <summary>
    /// Filling this from EntidadRelacionTiendaGrupo means parsing its string Estado into ESTADO.
    /// The remaining shared fields copy across as strings.
    /// </summary>
    public class Mob_RendicionGasto
    {
        public decimal ID { get; set; }
        public string FECHAALTATIENDA { get; set; }
        public string FECHASUBIDARENDICIONGASTO { get; set; }
        public string OBSERVACION { get; set; }

        public string KMRECORRIDOS { get; set; }

        public string IDSESSIONTIENDAGRUPO { get; set; }

        /// <summary>
        /// Nullable, so a missing state stays null instead of reading as zero.
        /// </summary>
        public Nullable<decimal> ESTADO { get; set; }

        public string IMPORTEVARIOS { get; set; }

        public string IDUSUARIO { get; set; }

        public string RECORRIDOS { get; set; }

        public string KMESTABLECIDOS { get; set; }
    }


    public class ViewCabeceraBitacora
    {
        public string ID { get; set; }
        public string IDPROVEEDOR { get; set; }
        public string IDCADENA { get; set; }
        public string IDLOCAL { get; set; }
        public string IDCAMPAÑA { get; set; }
        public string ID_MUESTRA { get; set; }
        public string COMENTARIO { get; set; }
        public string ENCUESTA { get; set; }
    }

    public class ViewCategoria
    {
        public string IDCADENA { get; set; }
        public string IDLOCAL { get; set; }
        public string IDCAMPAÑA { get; set; }
        public string CAT1 { get; set; }
        public string CAT2 { get; set; }
        public string FECHA_RELGS1 { get; set; }
        public string CANTIDAD_RELEVADA { get; set; }
        public string MUESTRA { get; set; }
    }
    public class ViewDetalleBitacora
    {
        public string IDCABECERA { get; set; }
        public string IDENCUESTACABECERA { get; set; }
        public string IDENCUESTADETALLE { get; set; }
    }

    public class ViewImagenes
    {
        public string Muestra { get; set; }

        public string Gtin { get; set; }

        public string Proveedor { get; set; }

        public string Tipo { get; set; }

        /// <summary>
        /// Raw file content, or null when no bytes were attached.
        /// </summary>
        public Byte[] Archivo { get; set; }

        public string Campaña { get; set; }

        public string NombreFile { get; set; }

        public string Observacion { get; set; }
    }

    public class ViewImagenRendicionGasto
    {
        /// <summary>
        /// The image content goes next to its file name, session and amount, so each upload carries
        /// its own context.
        /// </summary>
        public Byte[] Archivo { get; set; }

        public string NombreFile { get; set; }

        public string IdSessionTiendaGrupo { get; set; }

        public string Importe { get; set; }

        /// <summary>
        /// The image count is text, so it must be parsed before it is compared with the number of
        /// images actually sent.
        /// </summary>
        public string CantidadImagenes { get; set; }

        public string idusuario { get; set; }

        public string FechaSubidaRendicionGasto { get; set; }
    }

    /// <summary>
    /// Holds one movement reading. Stock, price, times and flags are all text, so numeric or date
    /// use needs a parse.
    /// </summary>
    public class ViewMovimiento
    {
        public string ESTADO { get; set; }
        public string LECTURA { get; set; }
        public string QUIEBRE { get; set; }
        public string LECTURA_HORA { get; set; }
        public string ID_SUBMOTIVO { get; set; }
        public string ID_VALIDO { get; set; }
        public string NUEVOCODIGO { get; set; }
        public string STOCK { get; set; }
        public string CUASIFALTANTE_RELEVADO { get; set; }
        public string CUASIFALTANTE_PARAMETRIZADO { get; set; }
        public string PRECIO { get; set; }
        public string FRENTE { get; set; }
        public string IDRENGLON { get; set; }
        public string IDMUESTRA { get; set; }
        public string VENCIMIENTO { get; set; }
        public string LOTE { get; set; }
        public string RELEVA { get; set; }
    }
    public class ViewObservacionGral
    {
        public string DESCRIPCION { get; set; }
        public string IDPROVEEDOR { get; set; }
        public string MUESTRA { get; set; }
    }
}
