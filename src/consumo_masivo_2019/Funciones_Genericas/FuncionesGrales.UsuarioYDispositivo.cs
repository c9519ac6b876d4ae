/*
 * Reads and clears the handheld's local SQLite data for users, devices, countries, states and
 * reasons. Each method opens its own connection through contexto.CreateSyncDB, queries one or a
 * few tables, and disposes the connection when the using block ends. Failures are caught and
 * turned into sentinel results (-1, null, an empty string, the default logo or the exception
 * message) instead of being thrown. The exception is the argument trimming in Get_Login_Usuario,
 * which runs outside its try. GetMotivosRALLEVAN builds "id - detail" strings that GetPosicion
 * parses back, so the two must keep the same format. BorrarTablasRALLEVAN drops the tables the
 * other methods read, so later lookups end in their failure values until those tables exist again.
 */
using consumo_masivo_2019.Entidades;
using consumomasivo_masivo_2019.Context;
using consumomasivo_masivo_2019.Entidades;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Returns the number of rows in the user table. It returns -1 when the query fails, for
        /// example when the table does not exist, so callers can tell a failure apart from an empty
        /// table, which gives 0.
        /// </summary>
        public int GetCantidadUsuarios()
        {
            try
            {
                using (SQLiteConnection connection = contexto.CreateSyncDB())
                {
                    return connection.Table<EntidadUsuario>().Count();
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Chooses the drawable for the country of the user with this idUser. Ecuador, Peru and
        /// Panama each get their own logo. Argentina, an empty description, any other country, an
        /// unknown user and any error all get AGLUTINADOR_BLANCO.
        /// </summary>
        public int Get_LogoPais(int idUser)
        {
            try
            {
                using (SQLiteConnection connection = contexto.CreateSyncDB())
                {
                    EntidadUsuario usuario = connection.Table<EntidadUsuario>().Where(x => x.idUser == idUser).FirstOrDefault();
                    if(usuario != null)
                    {
                        // The user's Pais is converted to text because the country table's IdPais
                        // is compared as a string.
                        string idpais = usuario.Pais.ToString();
                        // The description is trimmed and uppercased before it is compared with the
                        // values returned by Argentina(), Ecuador(), Peru() and Panama(). A stored
                        // " peru " therefore compares as "PERU". If no country row matches, the
                        // exception is caught below and the default logo is returned.
                        string pais = connection.Table<EntidadPais>().Where(d => d.IdPais == idpais).FirstOrDefault().descripcion.Trim().ToUpper();
                        if(pais != null)
                        {
                            if (pais == string.Empty) return Resource.Drawable.AGLUTINADOR_BLANCO;
                            else if (pais == Argentina())
                            {
                                return Resource.Drawable.AGLUTINADOR_BLANCO;
                            }
                            else if (pais == Ecuador())
                            {
                                return Resource.Drawable.AGLUTINADOR_BLANCO_ECUA;
                            }
                            else if (pais == Peru())
                            {
                                return Resource.Drawable.AGLUTINADOR_BLANCO_PERU;
                            }
                            else if (pais == Panama())
                            {
                                return Resource.Drawable.AGLUTINADOR_BLANCO_PANAMA;
                            }
                            else return Resource.Drawable.AGLUTINADOR_BLANCO; 
                        }
                        else  return Resource.Drawable.AGLUTINADOR_BLANCO;
                    }   
                    else  return Resource.Drawable.AGLUTINADOR_BLANCO;
                }
            }
            catch (Exception)
            {
                return Resource.Drawable.AGLUTINADOR_BLANCO;
            }
        }


        /// <summary>
        /// Returns the first row of the mask table with no filter or ordering, so the code relies
        /// on that table holding a single device row. The result is null when the table is empty or
        /// the query fails.
        /// </summary>
        public EntidadMascara Get_Dispositivo()
        {
            try
            {
                using (SQLiteConnection connection = contexto.CreateSyncDB())
                {
                    return connection.Table<EntidadMascara>().FirstOrDefault();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

 
        /// <summary>
        /// Authenticates a user against the local tables. The user is returned only when the login
        /// matches, the password check passes, and the user is assigned to an application of type
        /// "E" described as "ADMINISTRACIÓN PDA". In every other case the method returns null.
        /// </summary>
        public EntidadUsuario Get_Login_Usuario(string _usuario, string _password,string tipo)
        {
            EntidadUsuario entidad;
            // Both credentials are trimmed and uppercased, so " abc " and "ABC" are treated the
            // same. These lines run outside the try, so a null _usuario or _password throws to the
            // caller instead of returning null.
            string user = _usuario.Trim().ToUpper();
            string pass = _password.Trim().ToUpper();
            using (SQLiteConnection dc = contexto.CreateSyncDB())
            {                
                try
                {
                    // Checking that the table exists first lets a freshly cleared database return
                    // null instead of going through the exception path.
                    if (ExisteTabla("EntidadUsuario"))
                    {
                        // All rows with this login are loaded with ToList, so the HashClave
                        // comparison runs in memory rather than inside the SQL query. A row
                        // matches when HashClave applied to the uppercased password and the stored
                        // Pass gives back that stored Pass. If several rows match, the first one
                        // is used.
                        entidad = dc.Table<EntidadUsuario>().Where(x => x.Login == user).ToList().FirstOrDefault(x => HashClave(pass, x.Pass) == x.Pass);
                        if (entidad != null)
                        {
                            // Only applications of type "E" are considered. Assignments belonging
                            // to other application types cannot grant access.
                            List<EntidadAplicacion> aplicaciones = dc.Table<EntidadAplicacion>().Where(z => z.Tipo == "E").ToList();
                            List<EntidadUsusarioAplicacion> usuarioAplic = dc.Table<EntidadUsusarioAplicacion>().Where(k => k.idUsuario == entidad.idUser).ToList();                            

                            // The application list is joined with the user's assignments on
                            // idAplicacion, and the join is kept only where the application is
                            // "ADMINISTRACIÓN PDA". Any at least one such pair lets the login
                            // through. For example, a user assigned only to a type "E" application
                            // with a different description gets null.
                            var match = aplicaciones.Join(
                                                   usuarioAplic,
                                                   t1 => t1.idAplicacion,
                                                   t2 => t2.idAplicacion,
                                                   (t1, t2) => new { t1, t2 })
                                                .Where(d => d.t1.Descripcion == "ADMINISTRACIÓN PDA")
                                                .Select(d => d.t1).Any();

                            if (match)
                            { 
                                return entidad;
                            }
                            else return null;
                        }
                        else
                        {                                                        
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// Returns the login of the user assigned to the device with this IMEI. It returns an empty
        /// string when no device row matches, when the assigned id is 0, or when any step fails.
        /// </summary>
        public string GetMascara(string imei)
        {
            try
            {
                using (SQLiteConnection connection = contexto.CreateSyncDB())
                {
                    EntidadMascara mascara = connection.Table<EntidadMascara>().Where(x => x.imei == imei).FirstOrDefault();
                    if(mascara != null)
                    {
                        // A non-numeric iduser makes Convert.ToInt32 throw, which ends in the
                        // catch and returns an empty string.
                        int idUser = Convert.ToInt32(mascara.iduser);
                        // An id of 0 is treated as "no user assigned".
                        if(idUser != 0)
                        {
                            // If the assigned id has no user row, dereferencing Login throws, and
                            // the catch returns an empty string.
                            return connection.Table<EntidadUsuario>().Where(z => z.idUser == idUser).FirstOrDefault().Login;
                        }
                        else
                        {
                            return string.Empty;                            
                        }
                    }
                    else
                    {
                        return string.Empty;                        
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

      

        /// <summary>
        /// Drops each listed table that currently exists and returns "OK", or returns the exception
        /// message on the first failure. No transaction is used, so a failure partway through
        /// leaves the earlier tables dropped and the later ones in place. Each table is checked
        /// with ExisteTabla first, so running the method again after a partial run only drops what
        /// is left.
        /// </summary>
        public string BorrarTablasRALLEVAN()
        {
            try
            {
                using (SQLiteConnection connection = contexto.CreateSyncDB())
                {
                    if (ExisteTabla("EntidadAplicacion"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadAplicacion'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadUsusarioAplicacion"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadUsusarioAplicacion'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadMotivosAnteriores"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadMotivosAnteriores'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadPais"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadPais'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadUsuario"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadUsuario'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadCronograma"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadCronograma'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadEstado"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadEstado'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadFunciones"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadFunciones'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadFuncionesAsignadas"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadFuncionesAsignadas'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadMovimientos"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadMovimientos'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadMotivos"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadMotivos'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadCuasifaltante"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadCuasifaltante'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadImagenes"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadImagenes'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadPrecio"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadPrecio'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadEncuestaCabecera"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadEncuestaCabecera'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadEncuestaDetalle"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadEncuestaDetalle'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadFrenteProducto"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadFrenteProducto'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadRelevaCat2"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadRelevaCat2'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadLstDetCronograma"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadLstDetCronograma'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadCadenaProveedor"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadCadenaProveedor'");
                        query.ExecuteNonQuery();
                    }                    
                    if (ExisteTabla("EntidadEncuestaResultado"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadEncuestaResultado'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadEncuestaResultadoObservacion"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadEncuestaResultadoObservacion'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadMascara"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadMascara'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadVencimiento"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadVencimiento'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadLote"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadLote'");
                        query.ExecuteNonQuery();
                    }                   
                    if (ExisteTabla("EntidadLocal"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadLocal'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadVersionado"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadVersionado'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadObservacion"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadObservacion'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadObservacionGralProveedor"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadObservacionGralProveedor'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadRelacionTiendaGrupo"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadRelacionTiendaGrupo'");
                        query.ExecuteNonQuery();
                    }
                    if (ExisteTabla("EntidadImagenesRendicionGasto"))
                    {
                        SQLiteCommand query = connection.CreateCommand(@"drop table 'EntidadImagenesRendicionGasto'");
                        query.ExecuteNonQuery();
                    }
                }
                // "OK" is reached only after every existing table in the list has been dropped
                // without error. Callers can compare the result with this exact string to detect
                // success.
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Looks up a state by its Valor, ignoring rows whose Borrado is anything other than "N".
        /// It returns null when there is no such state or when the query fails.
        /// </summary>
        public EntidadEstado GetEstadoMobile(string estado)
        {
            try
            {
                using (SQLiteConnection connection = contexto.CreateSyncDB())
                {
                    return connection.Table<EntidadEstado>().Where(x => x.Valor == estado && x.Borrado == "N").FirstOrDefault();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

       

        /// <summary>
        /// Lists the reasons stored for this user as "ID_SUBMOTIVO - DETALLE" strings, sorted by
        /// ID_SUBMOTIVO. A user with no rows gets an empty list, while a failed query, such as one
        /// on a dropped table, gives null, so callers must handle both results.
        /// </summary>
        public List<string> GetMotivosRALLEVAN(string IDUSER)
        {
            List<string> motivos = new List<string>();
            try
            {
                using (SQLiteConnection connection = contexto.CreateSyncDB())
                {
                    IList<EntidadMotivos> details = connection.Table<EntidadMotivos>().Where(Z => Z.IDUSER == IDUSER).OrderBy(z => z.ID_SUBMOTIVO).ToList();
                    foreach (var item in details)
                    {

                        // The " - " separator is what GetPosicion splits on. A row with
                        // ID_SUBMOTIVO 3 and DETALLE "Sin stock" becomes "3 - Sin stock".
                        motivos.Add(item.ID_SUBMOTIVO + " - " + item.DETALLE);
                    }

                    return motivos;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the index of the first entry whose reason id, meaning the text before the first
        /// '-' with spaces trimmed, equals motivoIngresado, or -1 when nothing matches. The
        /// comparison is exact and case-sensitive.
        /// </summary>
        public int GetPosicion(List<string> lstMotivos, string motivoIngresado)
        {
            try
            {
                for (int i = 0; i < lstMotivos.Count; i++)
                {
                    // Only the first split part is compared, so a hyphen inside the detail text
                    // does not affect the match. For "3 - Sin stock", the compared value is "3".
                    if (lstMotivos[i].ToString().Split('-')[0].Trim() == motivoIngresado)
                    {
                        return i;                        
                    }

                }
                return -1;
            }
            catch (Exception)
            {
                // A null list or a null entry throws here, and the caller receives -1, the same
                // result as "not found".
                return -1;
            }
        }
    }
}
