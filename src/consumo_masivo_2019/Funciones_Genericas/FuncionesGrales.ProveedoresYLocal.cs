/*
 * Reads the local SQLite store to build picker lists: the provider chains that have movements in a
 * sample, the survey numbers not yet complete for a schedule entry, and one local row looked up by
 * its number. Each query method opens its own connection through contexto.CreateSyncDB. It loads
 * rows with sqlite-net LINQ, then does the remaining filtering and joining in memory. Provider
 * lists keep Nombre order and are formatted as "idCliente - Nombre". The four query methods return
 * null instead of throwing, and GetCantidadEncuestasXLocal calls ExisteEncuesta once per survey
 * number.
 */
using SQLite;
using System;
using System.Collections.Generic;
using consumomasivo_masivo_2019.Entidades;
using consumomasivo_masivo_2019.Context;
using System.Linq;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Returns the chains for this profile and user that have at least one movement in the
        /// sample whose read state matches estado, or null if any step throws.
        /// </summary>
        public List<string> GetFiltroProveedores(int perfil, string muestra, string usuario, string estado)
        {
            try
            {
                List<string> lst = new List<string>();
                using (SQLite.SQLiteConnection dbm = contexto.CreateSyncDB())
                {
                    var ListCadenaProveedor =
                           (from z in dbm.Table<EntidadCadenaProveedor>()
                            where z.Perfil == perfil
                            && z.usuarioLogeado == usuario
                            orderby z.Nombre
                            select z).ToList();

                    IList<EntidadMovimientos> listmov = null;

                    // Three cases pick the movements. The Cambiocodigo state means read movements
                    // that carry a non-empty CambioCodigo, the Leido state also takes
                    // Cuasifaltante movements, and any other state is matched exactly.
                    if (estado != Cambiocodigo())
                    {
                        if (estado == Leido())
                        {
                            var leido = Leido();
                            var cuasifaltante = Cuasifaltante();
                            listmov =
                                   (from m in dbm.Table<EntidadMovimientos>()
                                    where m.IdMuestra == muestra
                                    && (m.EstadoLectura == leido || m.EstadoLectura == cuasifaltante)

                                    select m).ToList();
                        }
                        else
                        {
                            listmov =
                                   (from m in dbm.Table<EntidadMovimientos>()
                                    where m.IdMuestra == muestra
                                    && m.EstadoLectura == estado

                                    select m).ToList();

                        }
                    }
                    else
                    {
                        // estado is reused as the query's comparison value, so from here on it
                        // holds Leido rather than the caller's Cambiocodigo value.
                        estado = Leido();
                        listmov =
                                   (from m in dbm.Table<EntidadMovimientos>()
                                    where m.IdMuestra == muestra
                                    && m.EstadoLectura == estado
                                    && (m.CambioCodigo != null && m.CambioCodigo != "")
                                    select m).ToList();
                    }

                    // The join yields a chain once for each matching movement, and Distinct
                    // collapses those repeats of the same instance. The outer list's order keeps
                    // the chains sorted by Nombre, and a chain with no matching movement is
                    // dropped.
                    var listcadenaProv =
                        (from t1 in ListCadenaProveedor
                         join t2 in listmov on t1.idCliente equals t2.CodEmpre
                         select t1).Distinct().ToList();

                    foreach (EntidadCadenaProveedor m in listcadenaProv)
                    {
                        lst.Add(m.idCliente + " - " + m.Nombre);
                    }
                    return lst;
                }

            }
            catch (System.Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists labels for the survey numbers from 1 to cantidadEncuestaXLocal that are not yet
        /// complete for the schedule's sample. For example, with 3 surveys and 10 questions, where
        /// survey 1 has 10 result rows and survey 2 has 4, the result is "Encuesta Nro. 2" and
        /// "Encuesta Nro. 3".
        /// </summary>
        public List<string> GetCantidadEncuestasXLocal(EntidadCronograma cronograma, int cantidadPreguntasTotales, int cantidadEncuestaXLocal)
        {
            try
            {
                List<string> lst = new List<string>();
                using (SQLite.SQLiteConnection dbm = contexto.CreateSyncDB())
                {
                    var lstencuestatotal =
                           (from m in dbm.Table<EntidadEncuestaResultado>()
                            where m.Muestra == cronograma.Muestra
                            orderby m.NroEncuesta
                            select m).ToList();

                    // A count of zero or less skips the loop and falls through to return null
                    // rather than an empty list.
                    if (cantidadEncuestaXLocal > 0)
                    {
                        for (int x = 1; x <= cantidadEncuestaXLocal; x++)
                        {
                            if (!ExisteEncuesta(x, lstencuestatotal, cantidadPreguntasTotales))
                            {
                                    lst.Add("Encuesta Nro. " + x.ToString());
                            }
                        }
                        return lst;
                    }
                }

                return null;

            }
            catch (System.Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// True only when the results hold a group for this survey number whose row count equals
        /// cantidadPreguntasTotales exactly; more rows or fewer rows both count as not existing.
        /// The grouping is rebuilt on every call. Each NroEncuesta must convert to an int, and any
        /// failure propagates to the caller's catch, which returns null.
        /// </summary>
        public bool ExisteEncuesta(int encuesta, IList<EntidadEncuestaResultado> lstencuestatotal, int cantidadPreguntasTotales)
        {
            var Lista = lstencuestatotal.GroupBy(g => new { NroEncuesta = g.NroEncuesta }).Select(g => new { id = g.Key, total = g.Count() }).ToList();
            foreach (var item in Lista)
            {
                if (Convert.ToInt32(item.id.NroEncuesta) == encuesta)
                {
                    if (cantidadPreguntasTotales == item.total)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the local whose IDRENGLON equals numlocal, or null when none matches or the read
        /// fails.
        /// </summary>
        public EntidadLocal GetLocal(int numlocal)
        {
            try
            {
                using (SQLite.SQLiteConnection dbm = contexto.CreateSyncDB())
                {
                    return (from z in dbm.Table<EntidadLocal>()
                            where z.IDRENGLON == numlocal
                            select z).FirstOrDefault();
                }
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the same chain list as GetFiltroProveedores but with no read-state filter, so any
        /// movement in the sample makes its chain appear.
        /// </summary>
        public List<string> GetCadenaProveedorRALLEVAN(int perfil, string muestra, string usuario)
        {
            try
            {
                List<string> lst = new List<string>();
                using (SQLite.SQLiteConnection dbm = contexto.CreateSyncDB())
                {
                    var ListCadenaProveedor =
                           (from z in dbm.Table<EntidadCadenaProveedor>()
                            where z.Perfil == perfil
                            && z.usuarioLogeado == usuario
                            orderby z.Nombre
                            select z).ToList();

                    var listmov =
                                   (from m in dbm.Table<EntidadMovimientos>()
                                    where m.IdMuestra == muestra
                                    select m).ToList();

                    var listcadenaProv =
                        (from t1 in ListCadenaProveedor
                         join t2 in listmov on t1.idCliente equals t2.CodEmpre
                         select t1).Distinct().ToList();

                    foreach (EntidadCadenaProveedor m in listcadenaProv)
                    {
                        lst.Add(m.idCliente + " - " + m.Nombre);
                    }
                    return lst;
                }
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }
    }
}
