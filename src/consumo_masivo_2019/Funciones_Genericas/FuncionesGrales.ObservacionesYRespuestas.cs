/*
 * Reads and writes observation, survey-answer and motive records in the local SQLite database,
 * opening a fresh connection from contexto.CreateSyncDB for each call and disposing it on return.
 * Writers return "OK" on success and otherwise a message, usually the exception text, so callers
 * must check the returned string rather than catch exceptions. Readers swallow failures and return
 * null, false or an empty string, which callers cannot tell apart from "no row found". Most save
 * methods find a row by its key columns, then either update it or insert a new one. The two
 * survey-answer writers also pull chain, campaign and local ids from GetCronogramaPorMuestra when
 * they insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using SQLite;
using consumomasivo_masivo_2019.Context;
using Android.Media;
using consumo_masivo_2019.Entidades;
using consumomasivo_masivo_2019;
using consumomasivo_masivo_2019.Entidades;
using Java.Nio;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {

        /// <summary>
        /// Copies the same observation and importe into every row that shares the session id,
        /// updating each one. If no row matches, nothing is written and "OK" is still returned.
        /// </summary>
        public string GuardarObservacionRendicionGasto(string observacion, string importevarios, string idsessionrelacion)
        {
         
             try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    db.GetTableInfo("EntidadRelacionTiendaGrupo");
                    List<EntidadRelacionTiendaGrupo> lstGrupoTienda = db.Table<EntidadRelacionTiendaGrupo>().Where(z => z.IdSessiontiendaGrupo==idsessionrelacion).ToList();
                    foreach (EntidadRelacionTiendaGrupo v in lstGrupoTienda) {
                        v.Observacion = observacion;
                        v.ImporteVarios = importevarios;
                        db.Update(v);
                    }
                    return "OK";
                }
            }
           
            catch (Exception ex)
            {
                // The exception text becomes the result, so a failure shows up only as a value
                // other than "OK".
                return ex.Message.ToString();
            }



        }

        /// <summary>
        /// Returns the first row for the session, or null. Null comes back both when nothing
        /// matches and when the query throws.
        /// </summary>
        public EntidadRelacionTiendaGrupo GetObservacionRendicionGasto(string idsessionrelacion)
        {

            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    db.GetTableInfo("EntidadRelacionTiendaGrupo");
                    return db.Table<EntidadRelacionTiendaGrupo>().Where(z => z.IdSessiontiendaGrupo == idsessionrelacion).FirstOrDefault();
                }
            }

            catch (Exception)
            {

                return null;
            }
        }

    
        /// <summary>
        /// Sets the observation on the first image row whose NombreFile matches exactly. When none
        /// matches, nothing is written and the fixed message is returned instead of "OK".
        /// </summary>
        public string GuardarObservacion(string observacion, string nombrearchivo)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    db.GetTableInfo("EntidadImagenes");
                    EntidadImagenes img = db.Table<EntidadImagenes>().Where(z => z.NombreFile == nombrearchivo).FirstOrDefault();

                    if (img == null)
                    {
                        return "No se especifico el nombre del archivo.";
                    }//Fin del if
                    else
                    {
                        img.Observacion = observacion;
                        db.Update(img);
                        return "OK";
                    }//Fin del else
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();

            }//Fin del catch
         
        }

        /// <summary>
        /// Upsert keyed on muestra plus the trimmed provider. An existing row gets only its
        /// DESCRIPCION replaced; otherwise a new row is inserted with all three values.
        /// </summary>
        public string GuardarObservacionGralProveedor(string muestra, string proveedor, string descripcion)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {

                    // Trimming before the query makes " 12 " and "12" hit the same row;
                    // GetObservacionGralProveedor trims the same way, so saved and read keys
                    // agree. A null proveedor throws here, and its message is returned.
                    proveedor = proveedor.ToString().Trim();
                    db.GetTableInfo("EntidadObservacionGralProveedor");
                    EntidadObservacionGralProveedor obsgralProveedor = db.Table<EntidadObservacionGralProveedor>().Where(z => z.MUESTRA == muestra && z.PROVEEDOR == proveedor).FirstOrDefault();

                    if (obsgralProveedor == null)
                    {
                        EntidadObservacionGralProveedor obsgral = new EntidadObservacionGralProveedor()
                        {
                             MUESTRA= muestra,
                             PROVEEDOR= proveedor,
                             DESCRIPCION= descripcion
                         };
                        db.Insert(obsgral);
                        
                    }//Fin del if
                    else
                    {
                        obsgralProveedor.DESCRIPCION = descripcion;

                        db.Update(obsgralProveedor);
                      
                    }//Fin del else

                    return "OK";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();

            }//Fin del catch

        }


        /// <summary>
        /// Returns the stored description, or an empty string both when no row exists and on any
        /// error.
        /// </summary>
        public string GetObservacionGralProveedor(string muestra, string proveedor)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {

                    proveedor = proveedor.ToString().Trim();
                    db.GetTableInfo("EntidadObservacionGralProveedor");
                    EntidadObservacionGralProveedor obsgralProveedor = db.Table<EntidadObservacionGralProveedor>().Where(z => z.MUESTRA == muestra && z.PROVEEDOR == proveedor).FirstOrDefault();

                    return obsgralProveedor == null ? string.Empty : obsgralProveedor.DESCRIPCION;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }


        /// <summary>
        /// Stores which detail id was chosen for a log header. The answer row is keyed on sample,
        /// header id and provider code.
        /// </summary>
        public string GuardarRespuestaBitacora(string idDBitacoraDetalle,string muestra, string idBitacoraCabecera,string  proveedor)
        {
            try
            {
              
                using (var db = contexto.CreateSyncDB())
                {
                    // The provider code is the trimmed text before the first hyphen, e.g. "105 -
                    // Name" gives "105". A value without a hyphen is used whole.
                    string eProveedor = proveedor.Split('-')[0].Trim();


                    EntidadEncuestaResultado resultadoExistente = db.Table<EntidadEncuestaResultado>().Where(z => z.Muestra == muestra && z.IdEncuesta == idBitacoraCabecera && z.IdProveedor ==eProveedor ).FirstOrDefault();


                    // Only the insert branch reads this schedule row, which supplies the chain,
                    // campaign and local ids for the new answer.
                    EntidadCronograma c = GetCronogramaPorMuestra(muestra);

                    // For an existing answer only IdEncDetalle is replaced, so chain, campaign and
                    // local keep their first-saved values.
                    if (resultadoExistente != null)
                    {
                        resultadoExistente.IdEncDetalle = idDBitacoraDetalle;

                        db.Update(resultadoExistente);
                     

                    }
                    else
                    {
                        EntidadEncuestaResultado resinsert = new EntidadEncuestaResultado()
                        {
                            Muestra = muestra,
                            IdEncuesta = idBitacoraCabecera,
                            IdEncDetalle =  idDBitacoraDetalle,
                            IdCadena = c.IdCadena,
                            IdCampaña = c.Campania,
                            IdLocal= c.IdLocaL,
                            IdProveedor= eProveedor
                        };

                        db.Insert(resinsert);
                        

                    }
                    return "OK";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();

            }//Fin del catch
        }

        /// <summary>
        /// Same upsert as GuardarRespuestaBitacora, but keyed on the survey number instead of a
        /// provider code.
        /// </summary>
        public string GuardarRespuestaEncuesta(string idDEncuestaDetalle, string muestra, string idEncuestaCabecera, string encuesta)
        {
            try
            {

                using (var db = contexto.CreateSyncDB())
                {
                    // The survey number is the trimmed text between the first and second dot, e.g.
                    // "3. Pregunta" gives "3". Text with no dot throws IndexOutOfRangeException,
                    // whose message is returned.
                    string eEncuesta = encuesta.Split('.')[1].Trim();

                    EntidadEncuestaResultado resultadoExistente = db.Table<EntidadEncuestaResultado>().Where(z => z.Muestra == muestra && z.IdEncuesta == idEncuestaCabecera && z.NroEncuesta == eEncuesta).FirstOrDefault();

                    EntidadCronograma c = GetCronogramaPorMuestra(muestra);

                    if (resultadoExistente != null)
                    {
                        resultadoExistente.IdEncDetalle = idDEncuestaDetalle;

                        db.Update(resultadoExistente);
                      

                    }
                    else
                    {
                        EntidadEncuestaResultado resinsert = new EntidadEncuestaResultado()
                        {
                            Muestra = muestra,
                            IdEncuesta = idEncuestaCabecera,
                            IdEncDetalle = idDEncuestaDetalle,
                            IdCadena = c.IdCadena,
                            IdCampaña = c.Campania,
                            IdLocal = c.IdLocaL,
                            NroEncuesta= eEncuesta
                        };

                        db.Insert(resinsert);
                       

                    }
                    
                    return "OK";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();

            }//Fin del catch

        }

        /// <summary>
        /// Returns true only when some motive with this submotive id has CANTIDAD set to true. It
        /// returns false for no match and on error.
        /// </summary>
        public bool VerificarCantidadMotivo(string vMotivo)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {

                    EntidadMotivos ent = db.Table<EntidadMotivos>().Where(z => z.ID_SUBMOTIVO == vMotivo && z.CANTIDAD.Equals(true)).FirstOrDefault();
                    if (ent != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                           

                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Returns ENTERO from the first motive with this submotive id. A null ENTERO, no match and
        /// any error all yield an empty string.
        /// </summary>
        public string GetEnteroMotivo(string vMotivo)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {

                    EntidadMotivos ent = db.Table<EntidadMotivos>().Where(z => z.ID_SUBMOTIVO == vMotivo).FirstOrDefault();
                    if (ent != null)
                    {
                        if (ent.ENTERO!=null)
                        {
                            return ent.ENTERO;
                        }
                        else
                        {
                            return string.Empty;
                        }
                  
                    }
                    else
                    {
                        return  string.Empty;
                    }


                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Looks up the near-shortage row by EAN, chain and local for a movement. It returns null
        /// when nothing matches or on any error.
        /// </summary>
        public EntidadCuasifaltante GetCuasifaltante(EntidadMovimientos movimiento)
        {
            try
            {
                using (var db = contexto.CreateSyncDB())
                {
                    // The local number is converted to an int before the query so it can be
                    // compared with IDLOCAL, e.g. "0042" becomes 42. If NumLocal holds text that
                    // is not a number, the conversion throws and null is returned.
                    int local = Convert.ToInt32(movimiento.NumLocal);
                    return db.Table<EntidadCuasifaltante>().Where(z => z.CODIGOEAN == movimiento.CodigoEan && z.IDCADENA == movimiento.IdCadena && z.IDLOCAL == local).FirstOrDefault();

                }
            }
            catch (Exception)
            {
                return null;
            }
        }


    }
}
