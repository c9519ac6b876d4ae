/*
 * Builds the export package for one sample and provides the SQLite, image and clean-up helpers
 * around it. GetListaMobileExportacion reads the schedule, movements, category fronts, survey
 * results and general observations for that sample. It copies each into flat view objects and
 * fills a section only when the current profile's function lookup returns the matching menu
 * description. The database helpers each open their own connection through contexto.CreateSyncDB
 * and dispose it when they return. Image data flows from Imagen_A_Bytes into ResizeImage, which
 * returns PNG bytes. EliminarImagenes deletes a sample's stored image rows and queries again to
 * confirm that none remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;
using SQLite;
using consumo_masivo_2019.Entidades;
using Java.Util;
using Android.Graphics;
using Android.App;
using Android.Content.Res;
using System.IO;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {

        /// <summary>
        /// Header fields come from the arguments, except idUsuario, which is the trimmed string
        /// form of Get_Usuario(iduser).idUser. Every later section depends on
        /// GetFuncionesXPerfilFuncion, so a profile without a given menu function leaves that array
        /// property unset rather than empty.
        /// </summary>
        public ListaMobileExportacion GetListaMobileExportacion(string muestra, int iduser, string cantidadEncuestas)
        {

            ListaMobileExportacion Exportacion = new ListaMobileExportacion();
            CronogramaMobile Cronogramamobile = new CronogramaMobile();
            Exportacion.idUsuario = Get_Usuario(iduser).idUser.ToString().Trim();
            Exportacion.muestra = muestra;
            Exportacion.cantidadEncuestas = cantidadEncuestas;
            var CronogramaxMuestra = GetCronogramaPorMuestra(muestra);


            // This is the first-survey-only profile: the MenuReleva1 lookup matches while the
            // MenuReleva2 lookup returns a null Descripcion. The schedule is then exported with
            // state EstadoGS1.
            if ((GetFuncionesXPerfilFuncion(MenuReleva1()).Descripcion == MenuReleva1())&&(GetFuncionesXPerfilFuncion(MenuReleva2()).Descripcion == null))
            {
                Cronogramamobile.IdCadena = CronogramaxMuestra.IdCadena;
                Cronogramamobile.IdGrupo = CronogramaxMuestra.IdGrupo;
                Cronogramamobile.IdLocaL = CronogramaxMuestra.IdLocaL;
                Cronogramamobile.Campania = CronogramaxMuestra.Campania;
                Cronogramamobile.DesCadena = CronogramaxMuestra.DesCadena;
                Cronogramamobile.DescLocal = CronogramaxMuestra.DescLocal;
                Cronogramamobile.Muestra = CronogramaxMuestra.Muestra;
                Cronogramamobile.Estado = EstadoGS1();
                Cronogramamobile.Fecha_Relgs1 = CronogramaxMuestra.Fecha_Relgs1;
                
                
            }

            // This branch runs when the profile has both survey functions. If neither this
            // condition nor the previous one holds, Cronogramamobile keeps the defaults of a fresh
            // object, and it is still assigned to the package.
            if ((GetFuncionesXPerfilFuncion(MenuReleva1()).Descripcion == MenuReleva1()) && (GetFuncionesXPerfilFuncion(MenuReleva2()).Descripcion == MenuReleva2()))
            {
                // EstadoReleva1 is chosen only when the first survey is finished or closed and the
                // second is started. For example, a first survey that is still started falls to
                // the else branch and is sent as EstadoGS1.
                if ((CronogramaxMuestra.EstadoPrimerRelevamiento == EstadoRelevaFinalizado() || CronogramaxMuestra.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                    && CronogramaxMuestra.EstadoSegundoRelevamiento == EstadoRelevaIniciado())
                {
                    Cronogramamobile.IdCadena = CronogramaxMuestra.IdCadena;
                    Cronogramamobile.IdGrupo = CronogramaxMuestra.IdGrupo;
                    Cronogramamobile.IdLocaL = CronogramaxMuestra.IdLocaL;
                    Cronogramamobile.Campania = CronogramaxMuestra.Campania;
                    Cronogramamobile.DesCadena = CronogramaxMuestra.DesCadena;
                    Cronogramamobile.DescLocal = CronogramaxMuestra.DescLocal;
                    Cronogramamobile.Muestra = CronogramaxMuestra.Muestra;
                    Cronogramamobile.Estado = EstadoReleva1();
                    Cronogramamobile.Fecha_Relgs1 = CronogramaxMuestra.Fecha_Relgs1;
                }
                else
                {
                    Cronogramamobile.IdCadena = CronogramaxMuestra.IdCadena;
                    Cronogramamobile.IdGrupo = CronogramaxMuestra.IdGrupo;
                    Cronogramamobile.IdLocaL = CronogramaxMuestra.IdLocaL;
                    Cronogramamobile.Campania = CronogramaxMuestra.Campania;
                    Cronogramamobile.DesCadena = CronogramaxMuestra.DesCadena;
                    Cronogramamobile.DescLocal = CronogramaxMuestra.DescLocal;
                    Cronogramamobile.Muestra = CronogramaxMuestra.Muestra;
                    Cronogramamobile.Estado = EstadoGS1();
                    Cronogramamobile.Fecha_Relgs1 = CronogramaxMuestra.Fecha_Relgs1;
                }

                
            }
            Exportacion.Mobile_Cronograma = Cronogramamobile;

            // Movements are exported when the profile has either survey function, so a
            // second-survey-only profile still sends them.
            if ((GetFuncionesXPerfilFuncion(MenuReleva1()).Descripcion == MenuReleva1()) || GetFuncionesXPerfilFuncion(MenuReleva2()).Descripcion == MenuReleva2())
            {

                IList<ViewMovimiento> listMovimientos = new List<ViewMovimiento>();
                IList<EntidadMovimientos> ListaMovimientosMuestra = GetMovimientoxMuestra(muestra);
                foreach (var m in ListaMovimientosMuestra)
                {
                    ViewMovimiento movimiento = new ViewMovimiento();
                  
                    // The stored state is kept only when it is the illegible state. Every other
                    // row is sent as "1".
                    movimiento.ESTADO = (m.Estado == EstadoIlegible()) ? m.Estado : "1";
                    // A read row maps to the survey that read it: PrimerRelevamiento() when Releva
                    // equals PrimerRelevamiento(), otherwise SegundoRelevamiento(). A missing row,
                    // or any unrecognised reading state, maps to NoseRelevo(), and a near-missing
                    // row maps to Cuasifalta().
                    movimiento.LECTURA = (m.EstadoLectura == Leido()) ? (m.Releva == PrimerRelevamiento()) ? PrimerRelevamiento() : SegundoRelevamiento() : (m.EstadoLectura == Faltante()) ? NoseRelevo() : (m.EstadoLectura == Cuasifaltante()) ? Cuasifalta() : NoseRelevo();
                    // Out-of-stock flag from the same reading state: missing gives QuiebreSi(),
                    // near-missing gives QuiebreCuasifaltante(), and read or any other state gives
                    // QuiebreNo().
                    movimiento.QUIEBRE = (m.EstadoLectura == Leido()) ? QuiebreNo() : (m.EstadoLectura == Faltante()) ? QuiebreSi() : (m.EstadoLectura == Cuasifaltante()) ? QuiebreCuasifaltante() : QuiebreNo();
                    // Optional values become an empty string when null, so the export carries ""
                    // instead of a missing value.
                    movimiento.LECTURA_HORA = (m.LecturaHora == null) ? string.Empty : m.LecturaHora.ToString();
                    movimiento.ID_SUBMOTIVO = (m.IdSubmotivo == null) ? string.Empty : m.IdSubmotivo.ToString();
                    movimiento.ID_VALIDO = (m.IdValido == null) ? string.Empty : m.IdValido.ToString();
                    movimiento.STOCK = (m.Stock == null) ? string.Empty : m.Stock.ToString();
                    movimiento.NUEVOCODIGO = (m.CambioCodigo == null) ? string.Empty : m.CambioCodigo.ToString();
                    movimiento.CUASIFALTANTE_RELEVADO = (m.CuasifaltanteRelevado == null) ? string.Empty : m.CuasifaltanteRelevado.ToString();
                    // CuasifaltanteSeteado, IdRenglon, IdMuestra and Releva are converted without
                    // a null check.
                    movimiento.CUASIFALTANTE_PARAMETRIZADO = m.CuasifaltanteSeteado.ToString();

                    movimiento.PRECIO = (m.Precio == null) ? string.Empty : m.Precio.ToString();
                    movimiento.FRENTE = (m.Frente == null) ? string.Empty : m.Frente.ToString();
                    movimiento.LOTE = (m.Lote == null) ? string.Empty : m.Lote.ToString();
                    movimiento.VENCIMIENTO = (m.Vencimiento == null) ? string.Empty : m.Vencimiento.ToString();
                    movimiento.IDRENGLON = m.IdRenglon.ToString();
                    movimiento.IDMUESTRA = m.IdMuestra.ToString();
                    movimiento.RELEVA = m.Releva.ToString();
                  
                    listMovimientos.Add(movimiento);
                    
                }

                Exportacion.Mobile_Movimientos = listMovimientos.ToArray();
            }

            if (GetFuncionesXPerfilFuncion(MenuFrenteCategoria()).Descripcion == MenuFrenteCategoria())
            {
                IList<ViewCategoria> viewListCategoriaRGS1 = new List<ViewCategoria>();
                // Categories are looked up with the whole schedule record fetched for this sample,
                // not with the sample string.
                IList<EntidadRelevaCat2> categoria = GetRelevaCategoria(CronogramaxMuestra);

                foreach (var catego in categoria)
                {
                    ViewCategoria VCategoria = new ViewCategoria()
                    {
                        IDCAMPAÑA = catego.IdCampaña.ToString(),
                        IDCADENA = catego.IdCadena.ToString(),
                        IDLOCAL = catego.IdLocal.ToString(),
                        CAT1 = catego.Cat1,
                        CAT2 = catego.Cat2,
                        CANTIDAD_RELEVADA = catego.CantidadRelevada,
                        FECHA_RELGS1 = catego.FechaRelevado

                    };
                    viewListCategoriaRGS1.Add(VCategoria);
                }

                Exportacion.Mobile_Resultado_FrenteCategoria = viewListCategoriaRGS1.ToArray();
            }

           if (GetFuncionesXPerfilFuncion(MenuEncuesta()).Descripcion == MenuEncuesta())
            {
                IList<ViewCabeceraBitacora> ListViewBitacoraCAbecera = new List<ViewCabeceraBitacora>();
                IList<ViewDetalleBitacora> ListViewBitacoraDetalle = new List<ViewDetalleBitacora>();

                var Bitacora= GetBitacoraResultadoXMuestra(muestra);

                // The grouping produces one entry per distinct survey number. Each entry becomes
                // one header in the loop below.
                var agruparResultadoBitacora = Bitacora.GroupBy(g => new { g.NroEncuesta })
           .Select(g => new { id = g.Key, cantidad = g.Count() })
           .ToList();
                if (Bitacora != null)
                {
                    foreach(var bita in agruparResultadoBitacora)
                    {
                        // The header is built from the first result row of that survey number. Its
                        // Id is reused as IDCABECERA on every detail row, and that link ties
                        // details to their header. IDPROVEEDOR and COMENTARIO are always sent
                        // empty.
                        EntidadEncuestaResultado BitacoraResultadosCabecera = GetBitacoraResultadoXEncuesta(bita.id.NroEncuesta, muestra).FirstOrDefault();
                        ViewCabeceraBitacora VBitacoraCabecera = new ViewCabeceraBitacora()
                        {
                            ID = BitacoraResultadosCabecera.Id.ToString(),
                            IDCAMPAÑA = BitacoraResultadosCabecera.IdCampaña.ToString(),
                            IDCADENA = BitacoraResultadosCabecera.IdCadena.ToString(),
                            IDLOCAL = BitacoraResultadosCabecera.IdLocal.ToString(),
                            ID_MUESTRA = BitacoraResultadosCabecera.Muestra.ToString(),
                            IDPROVEEDOR = string.Empty,
                            ENCUESTA = bita.id.NroEncuesta,
                            COMENTARIO = string.Empty
                        };
                        ListViewBitacoraCAbecera.Add(VBitacoraCabecera);

                        // The same survey rows are queried again, and each one becomes a detail
                        // entry pointing at the header above.
                        var BitacoraResultadosDetalle = GetBitacoraResultadoXEncuesta(bita.id.NroEncuesta, muestra);
                        foreach (var bitadetalle in BitacoraResultadosDetalle)
                        {                 
                            ViewDetalleBitacora VBitacoraDetalle = new ViewDetalleBitacora()
                            {
                                IDCABECERA = BitacoraResultadosCabecera.Id.ToString(),
                                IDENCUESTACABECERA = bitadetalle.IdEncuesta,
                                IDENCUESTADETALLE = bitadetalle.IdEncDetalle
                            };
                            ListViewBitacoraDetalle.Add(VBitacoraDetalle);
                        }                        
                    }                   
                }
                
                // Both arrays are assigned whenever the profile has the survey function, even when
                // they are empty.
                Exportacion.Mobile_Encuesta_Cabecera_Resultado = ListViewBitacoraCAbecera.ToArray();
                Exportacion.Mobile_Encuesta_Detalle_Resultado = ListViewBitacoraDetalle.ToArray();

               
            }

            if (GetFuncionesXPerfilFuncion(MenuObservacionGral()).Descripcion == MenuObservacionGral())
            {
                IList<ViewObservacionGral> observacionGralList = new List<ViewObservacionGral>();
                // Each provider observation for the sample is copied field for field, with
                // PROVEEDOR exported as IDPROVEEDOR.
                IList<EntidadObservacionGralProveedor> Observacion = GetObservacionGralProveedor(muestra);
                foreach (var obs in Observacion)
                {
                    ViewObservacionGral observacion = new ViewObservacionGral()
                    {
                        MUESTRA = obs.MUESTRA,
                        IDPROVEEDOR = obs.PROVEEDOR,
                        DESCRIPCION = obs.DESCRIPCION

                    };
                    observacionGralList.Add(observacion);
                 }
                Exportacion.Mobile_ObservacionGralProveedor = observacionGralList.ToArray();


            }

            return Exportacion;


        }

        /// <summary>
        /// Returns the visit comment of the first result observation for this sample and provider.
        /// When no row matches, FirstOrDefault yields null, the member access throws, and the catch
        /// turns that into an empty string.
        /// </summary>
        public string GetComentarioXmuestra(string muestra,string proveedor)
        {
            try
            {

                using (SQLiteConnection conn = contexto.CreateSyncDB())
                {
                    return conn.Table<EntidadEncuestaResultadoObservacion>().Where(z => 
                    z.Muestra == muestra
                    && z.IdProveedor==proveedor
                    
                    ).FirstOrDefault().ComnetarioVisita;


                }
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Returns the chain-provider rows whose Perfil equals the given profile. Any exception
        /// returns null rather than an empty list, so callers must handle both cases.
        /// </summary>
        public IList<EntidadCadenaProveedor> Getproveedores(int perfil)
        {
            try
            {

                using (SQLiteConnection conn = contexto.CreateSyncDB())
                {
                    return conn.Table<EntidadCadenaProveedor>().Where(z => z.Perfil == perfil).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }

        }



        /// <summary>
        /// Reads the whole file into memory. OpenOrCreate means a missing path creates an empty
        /// file and returns an empty array. A file longer than int.MaxValue bytes makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public byte[] Imagen_A_Bytes(String ruta)
        {
            using (FileStream fs = new FileStream(ruta, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            using (BinaryReader reader = new BinaryReader(fs))
            {
                return reader.ReadBytes(Convert.ToInt32(fs.Length));
            }

        }
        /// <summary>
        /// Scales to keep the aspect ratio, fitting only the longer side. A portrait image is
        /// fitted to height, and a landscape or square image to width. For example, 3000x4000 with
        /// width 800 and height 600 is portrait, so 4000/600 ≈ 6.667 and the width becomes
        /// 3000/6.667 = 450, giving 450x600. 4000x3000 gives 4000/800 = 5 and a height of 600, so
        /// 800x600.
        /// </summary>
        public byte[] ResizeImage(byte[] imageData, float width, float height)
        {
            // Load the bitmap
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InPurgeable = true; // Tell to gc that whether it needs free memory, the Bitmap can be cleared

            Bitmap originalImage = BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length, options);
            float ImgHeight;
            float ImgWidth;


            int OrigHeight = originalImage.Height;
            int OrigWidth = originalImage.Width;

            if (OrigHeight > OrigWidth)
            {
                ImgHeight = height;
                float relation_height;
                // The float parameter makes this a floating-point division, so no integer
                // truncation occurs before the final cast.
                relation_height = OrigHeight / height;
                ImgWidth = OrigWidth / relation_height;
            }

            else
            {

                ImgWidth = width;
                float relation_width;
                relation_width = OrigWidth / width;
                ImgHeight = OrigHeight / relation_width;

            }
            // The casts truncate, so a computed 449.9 becomes 449 pixels.
            Bitmap resizedImage = Bitmap.CreateScaledBitmap(originalImage, (int)ImgWidth, (int)ImgHeight, true);
            // The original is released as soon as the scaled copy exists, which keeps two
            // full-size bitmaps from staying in memory. At the same size the scaled bitmap is the
            // original itself, which is still to be compressed.
            if (resizedImage != originalImage) originalImage.Recycle();
            using (MemoryStream ms = new MemoryStream())
            {
                // The output is always PNG, whatever format the input bytes were.
                resizedImage.Compress(Bitmap.CompressFormat.Png, 100, ms);
                
                // The bitmap can be recycled here because the compressed bytes are already in the
                // stream.
                resizedImage.Recycle();

                return ms.ToArray();
            }


        }



        /// <summary>
        /// Returns "OK" when the sample had no images or all were deleted. It returns a retry
        /// message when rows remain after deletion, and the exception message on any error.
        /// </summary>
        public string EliminarImagenes(string muestra)

        {
            try
            {
                using (SQLiteConnection conn = contexto.CreateSyncDB())
                {
                    IList<EntidadImagenes> list = conn.Table<EntidadImagenes>().Where(z => z.Muestra == muestra).ToList();
                    if (list.Count > 0)
                    {
                        foreach (var e in list)
                        {
                            // Rows are deleted one at a time on the same connection, with no
                            // transaction grouping them.
                            conn.Delete(e);

                        }
                        // The query runs again after deleting, and any row still present turns the
                        // result into the retry message.
                        IList<EntidadImagenes> list_validacion = conn.Table<EntidadImagenes>().Where(z => z.Muestra == muestra).ToList();
                        if (list_validacion.Count > 0)
                        {
                            return "No se pudieron eliminar las imagenes asignadas para la muestra " + muestra + " intente nuevamente eliminar las imagenes.";
                        }

                    }



                }
                return "OK";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }

        }


    }
}
