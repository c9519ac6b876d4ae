/*
 * Picks, from a local database, the record of one sample that a screen should show next when
 * moving forward through one of several status lists, optionally narrowed by a description search,
 * a sector or a company code. itemListadoSurtido is tested in turn against the item values
 * returned by helper methods, and the branch that matches queries the sample's rows for its
 * reading state and sorts them by Orden. Each branch then prefers a row whose trimmed Sector
 * equals sector, falls back to the first row with a positive Orden, and writes the match count
 * into Contador. When a sector or company code filter finds nothing, the same list is queried
 * again without that filter. The connection comes from contexto for each call and is disposed
 * before the method returns.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Widget;
using Android.OS;
using consumomasivo_masivo_2019.Entidades;
using Java.Lang;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace consumo_masivo_2019.Funciones_Genericas {
    public partial class FuncionesGrales {

        /// <summary>
        /// Returns the first product record, by ascending Orden, of sample vMuestra that matches
        /// the status chosen in itemListadoSurtido, with Contador set to the number of records that
        /// matched the filters. In the unread list (empty itemListadoSurtido) the records whose
        /// Orden is at least vOrden are searched first, so the forward arrow, which passes the
        /// current order plus one, moves on to the next unread record; when none lies that way,
        /// the whole list is searched. A null return means either that nothing matched or that an
        /// exception was thrown, because the catch at the end swallows every error. vOrden must
        /// parse as an integer: Convert.ToInt32 throws on any other text, and that throw also ends
        /// in null.
        /// </summary>
        public EntidadMovimientos GetMovimientoPorOrdenAscendente(string vMuestra, string vOrden, int contador, string itemListadoSurtido, string busqueda, string sector, string codempre) {
            try {
                // The using disposes the connection on every exit: the early returns inside the
                // branches, the final null, and an exception that reaches the catch.
                using (var db = contexto.CreateSyncDB()) {
                    // This runs before any branch, so a non-numeric vOrden sends every list to the
                    // catch, not only the unread one, even though only the unread branch reads the
                    // value. Example: vOrden "4" gives 3, so rows with Orden above 3 count as
                    // lying ahead. A null vOrden converts to 0, which gives -1.
                    var siguientemenosuno = Convert.ToInt32(vOrden) - 1;
                    IList<EntidadMovimientos> res = new List<EntidadMovimientos>();
                    // These item tests are separate ifs, not an else-if chain. A branch that ends
                    // without a return falls out to the later tests. Unless one of them also
                    // matches, control reaches the final return null.
                    if (itemListadoSurtido == ItemFaltantes()) {
                        // Every query in this branch keeps only rows whose EstadoLectura equals
                        // the value Faltante returns.
                        var faltante = Faltante();
                        // A non-empty busqueda takes the description branch below. There sector
                        // and codempre no longer filter the query, and sector only steers which
                        // row is preferred.
                        if (busqueda == string.Empty) {
                            // These tests use ==, so a null sector or codempre counts as set, not
                            // as empty, and takes one of the filtered paths below.
                            if (sector == string.Empty && codempre == string.Empty) {
                                // ToList loads the rows already sorted by ascending Orden. Each
                                // FirstOrDefault below therefore returns the match with the lowest
                                // Orden.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    // sector is empty on this path, so the preferred row is the
                                    // first whose Sector is blank or only spaces. Example: rows at
                                    // Orden 2 with Sector "A" and at Orden 5 with Sector " " give
                                    // the Orden 5 row, with Contador "2". Trim runs in memory on
                                    // the loaded list, and a null Sector would throw there and end
                                    // in the catch.
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        // Contador holds the number of rows that matched the
                                        // query, as text, not the position of the chosen row.
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        // The fallback skips rows whose Orden is zero or negative.
                                        // If every row is like that and none matched the sector,
                                        // movimiento stays null and null is returned even though res was
                                        // not empty.
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    // Contador is set only on the returned object. Nothing in this
                                    // method writes it back to the table.
                                    return movimiento;
                                } else {
                                    // No missing row for this sample, so there is nothing to show.
                                    return null;
                                }
                            } else
                          if (sector != string.Empty) {
                                // Contains keeps every row whose Sector has sector as a substring.
                                // Example: sector "B1" keeps both "B1" and "B12".
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante && z.Sector.Contains(sector)).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    // Among the substring matches, an exact trimmed match wins
                                    // even over a row with a lower Orden. With sector "B1", a "B1
                                    // " row at Orden 9 is chosen over a "B12" row at Orden 3.
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        // The count covers all substring matches, not just the
                                        // exact ones.
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        // No row's sector matched exactly, so the lowest positive
                                        // Orden among the substring matches is used.
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    // No missing row in that sector, so the sector filter is
                                    // dropped and the whole missing list of the sample is used
                                    // instead.
                                    sector = string.Empty;
                                    res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante).OrderBy(z => z.Orden).ToList();
                                    if (res.Count() > 0) {
                                        // This fallback does not prefer any sector. It takes the
                                        // first row with a positive Orden, and Contador then
                                        // counts the whole missing list.
                                        var movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                        // If this unfiltered query is also empty, nothing is
                                        // returned here and control falls out of the branch.
                                        return movimiento;
                                    }
                                }
                            } else if (codempre != string.Empty) {
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante && z.CodEmpre == codempre).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    // sector is empty here, so among the company's rows the first
                                    // one with a blank Sector is preferred.
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        // No blank-sector row for this company, so the lowest
                                        // positive Orden among its rows is used.
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    // No missing row carries this company code, so the list is
                                    // searched again for the whole sample with no company filter.
                                    codempre = string.Empty;
                                    res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante).OrderBy(z => z.Orden).ToList();
                                    if (res.Count() > 0) {
                                        // As in the sector fallback, the first positive Orden is
                                        // taken with no sector preference.
                                        var movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                        // An empty result here also leaves the branch without a
                                        // return.
                                        return movimiento;
                                    }
                                }
                            }
                        } else {
                            // The description search filters on a Descripcion substring. Sector
                            // and company code are not filters here, though a non-empty sector
                            // still picks the preferred row below.
                            res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante && z.Descripcion.Contains(busqueda)).OrderBy(z => z.Orden).ToList();
                            if (res.Count() > 0) {
                                // With sector set, this prefers the row whose trimmed Sector
                                // equals it exactly. With sector empty, it prefers a blank-sector
                                // row.
                                var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                if (movimiento != null) {
                                    movimiento.Contador = res.Count().ToString();
                                } else {
                                    movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                }
                                return movimiento;
                            } else {
                                // Nothing in the missing list matches the search text, so null is
                                // returned even when a sector was passed.
                                return null;
                            }
                        }
                    }
                    // This branch has the same layout as the missing list, but with the reading
                    // state that NoEncuentro returns.
                    if (itemListadoSurtido == ItemNoEncontrados()) {
                        var noencontrado = NoEncuentro();
                        if (busqueda == string.Empty) {
                            if (sector == string.Empty && codempre == string.Empty) {
                                // The whole not-found list of the sample, sorted by Orden, with
                                // the blank-sector row preferred below because sector is empty.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noencontrado).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        // The lowest positive Orden is taken when no row has a
                                        // blank Sector.
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    return null;
                                }
                            } else
                          if (sector != string.Empty) {
                                // Substring match on Sector within the not-found rows. codempre is
                                // ignored while sector is set.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noencontrado && z.Sector.Contains(sector)).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    // An exact trimmed sector match is preferred over a partial
                                    // match at a lower Orden.
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    // The sector found nothing, so the whole not-found list is
                                    // used, and Contador counts all of it.
                                    sector = string.Empty;
                                    res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noencontrado).OrderBy(z => z.Orden).ToList();
                                    if (res.Count() > 0) {
                                        var movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                        // If the not-found list is empty too, control leaves this
                                        // branch and falls through.
                                        return movimiento;
                                    }
                                }
                            } else if (codempre != string.Empty) {
                                // Exact company code filter, reached only when sector is empty.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noencontrado && z.CodEmpre == codempre).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    // No not-found row for this company, so the list is searched
                                    // without the company code.
                                    codempre = string.Empty;
                                    res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noencontrado).OrderBy(z => z.Orden).ToList();
                                    if (res.Count() > 0) {
                                        var movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                        return movimiento;
                                    }
                                }
                            }
                        } else {
                            // The search text narrows the not-found rows by Descripcion. sector
                            // only decides the preferred row.
                            res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noencontrado && z.Descripcion.Contains(busqueda)).OrderBy(z => z.Orden).ToList();
                            if (res.Count() > 0) {
                                var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                if (movimiento != null) {
                                    movimiento.Contador = res.Count().ToString();
                                } else {
                                    movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                }
                                return movimiento;
                            } else {
                                // No not-found row contains the search text.
                                return null;
                            }
                        }
                    }
                    // Rows in either of two reading states, the ones Leido and Cuasifaltante
                    // return, that also carry a non-empty CambioCodigo.
                    if (itemListadoSurtido == ItemCambioCodigo()) {
                        var cCodigo = Leido();
                        var cCuasifaltante = Cuasifaltante();
                        // The layout follows the missing list: search first, then sector, then
                        // company code, each with its own fallback.
                        if (busqueda == string.Empty) {
                            if (sector == string.Empty && codempre == string.Empty) {
                                // Both null and empty CambioCodigo are excluded. The read list
                                // below keeps exactly those rows, so the two lists split the rows
                                // in these states with no overlap.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != string.Empty)).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    // sector is empty, so a changed-code row with a blank Sector
                                    // is preferred.
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    return null;
                                }
                            } else
                          if (sector != string.Empty) {
                                // Changed-code rows whose Sector contains sector as a substring.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != string.Empty) && z.Sector.Contains(sector)).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    // An exact trimmed sector match wins over partial matches,
                                    // whatever their Orden.
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    // No changed-code row in this sector, so the whole
                                    // changed-code list of the sample is queried.
                                    sector = string.Empty;
                                    res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != string.Empty)).OrderBy(z => z.Orden).ToList();
                                    if (res.Count() > 0) {
                                        var movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                        // An empty unfiltered result here falls out of the branch
                                        // without a return.
                                        return movimiento;
                                    }
                                }
                            } else if (codempre != string.Empty) {
                                // Changed-code rows of one company, with an exact CodEmpre match.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != string.Empty) && z.CodEmpre == codempre).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    // No changed-code row for this company, so the company filter
                                    // is dropped.
                                    codempre = string.Empty;
                                    res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != string.Empty)).OrderBy(z => z.Orden).ToList();
                                    if (res.Count() > 0) {
                                        var movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                        return movimiento;
                                    }
                                }
                            }
                        } else {
                            // The search text is combined with the changed-code test. sector only
                            // steers the preferred row.
                            res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != string.Empty) && z.Descripcion.Contains(busqueda)).OrderBy(z => z.Orden).ToList();
                            if (res.Count() > 0) {
                                var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                if (movimiento != null) {
                                    movimiento.Contador = res.Count().ToString();
                                } else {
                                    movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                }
                                return movimiento;
                            } else {
                                // No changed-code row contains the search text.
                                return null;
                            }
                        }
                    }
                    // The same two reading states as the changed-code list, but only rows whose
                    // CambioCodigo is null or empty.
                    if (itemListadoSurtido == ItemLeidos()) {
                        var leidos = Leido();
                        var cuasifaltante = Cuasifaltante();
                        if (busqueda == string.Empty) {
                            if (sector == string.Empty && codempre == string.Empty) {
                                // The whole read list without a code change, sorted by Orden. A
                                // blank-sector row is preferred because sector is empty.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == string.Empty)).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        // With no blank-sector row, the first positive Orden is
                                        // taken.
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    return null;
                                }
                            } else
                          if (sector != string.Empty) {
                                // Read rows narrowed by a Sector substring. codempre is not
                                // applied when sector is set.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == string.Empty) && z.Sector.Contains(sector)).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    // An exact trimmed match is preferred. Example: sector "C"
                                    // picks a "C" row over a "CC" row at a lower Orden.
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    // No read row in this sector, so the whole read list is
                                    // queried again without it.
                                    sector = string.Empty;
                                    res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == string.Empty)).OrderBy(z => z.Orden).ToList();
                                    if (res.Count() > 0) {
                                        var movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                        // An empty read list leaves the branch here and falls
                                        // through.
                                        return movimiento;
                                    }
                                }
                            } else if (codempre != string.Empty) {
                                // Read rows with an exact company code, reached only when sector
                                // is empty.
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == string.Empty) && z.CodEmpre == codempre).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    } else {
                                        movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                    }
                                    return movimiento;
                                } else {
                                    // No read row for this company, so the company code is
                                    // dropped.
                                    codempre = string.Empty;
                                    res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == string.Empty)).OrderBy(z => z.Orden).ToList();
                                    if (res.Count() > 0) {
                                        var movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                        if (movimiento != null) {
                                            movimiento.Contador = res.Count().ToString();
                                        }
                                        return movimiento;
                                    }
                                }
                            }
                        } else {
                            // The description search applies within the read rows. sector is used
                            // only for preference.
                            res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == string.Empty) && z.Descripcion.Contains(busqueda)).OrderBy(z => z.Orden).ToList();
                            if (res.Count() > 0) {
                                var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                if (movimiento != null) {
                                    movimiento.Contador = res.Count().ToString();
                                } else {
                                    movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                }
                                return movimiento;
                            } else {
                                // No read row contains the search text.
                                return null;
                            }
                        }
                    }
                    // Rows with any of five issue flags set. Reading state is not tested, and
                    // sector and codempre are not filters in this branch.
                    if (itemListadoSurtido == ItemPrecioFrenteCantidad()) {
                        var precio = Precio();
                        // The quantity flag is compared with the value Cuasifaltante returns, the
                        // same helper the read lists use for a reading state.
                        var cantidad = Cuasifaltante();
                        var frente = FrenteProducto();
                        var lote = Lote();
                        var vencimiento = Vencimiento();
                        if (busqueda == string.Empty) {
                            // A row with several flags set still appears once, so Contador counts
                            // rows, not flags.
                            res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoPrecio == precio || z.EstadoCuasifaltante == cantidad || z.EstadoFrenteProducto == frente || z.EstadoVencimiento == vencimiento || z.EstadoLote == lote)).OrderBy(z => z.Orden).ToList();
                            if (res.Count() > 0) {
                                // As in the other branches, a row whose trimmed Sector equals
                                // sector is preferred, else the first with Orden > 0.
                                var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                if (movimiento != null) {
                                    movimiento.Contador = res.Count().ToString();
                                } else {
                                    movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                }
                                // With an empty sector, the row returned is the first issue row
                                // with a blank Sector, else the first with a positive Orden.
                                return movimiento;
                            } else {
                                // No row of the sample has any of the five flags set.
                                return null;
                            }
                        } else {
                            // This is the same issue test combined with the description search,
                            // with the same preference and fallback on the result.
                            res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoPrecio == precio || z.EstadoCuasifaltante == cantidad || z.EstadoFrenteProducto == frente || z.EstadoVencimiento == vencimiento || z.EstadoLote == lote) && z.Descripcion.Contains(busqueda)).OrderBy(z => z.Orden).ToList();
                            if (res.Count() > 0) {
                                var movimiento = res.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                if (movimiento != null) {
                                    movimiento.Contador = res.Count().ToString();
                                } else {
                                    movimiento = res.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                }
                                return movimiento;
                            } else {
                                // No issue row contains the search text.
                                return null;
                            }
                        }
                    }
                    // An empty item value selects records not yet read. busqueda is not applied on
                    // this path; only sector or codempre narrow it. Each query's rows after
                    // siguientemenosuno are searched first, then the whole list as before.
                    if (itemListadoSurtido == string.Empty) {
                        // Every query on this path keeps only rows whose reading state equals the
                        // value NoLeido returns.
                        var noleido = NoLeido();
                        // Without sector or company code, the whole unread list of the sample is
                        // used.
                        if (sector == string.Empty && codempre == string.Empty) {
                            res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido).OrderBy(z => z.Orden).ToList();
                            if (res.Count() > 0) {
                                // Example: unread rows at Orden 1 to 5 and vOrden "3" give
                                // siguientemenosuno 2, so the window is Orden 3, 4 and 5. With
                                // vOrden "7" no row lies ahead, so the window becomes the whole
                                // list and navigation wraps to the start.
                                var siguientes = res.Any(z => z.Orden > siguientemenosuno) ? res.Where(z => z.Orden > siguientemenosuno).ToList() : res;
                                // sector is empty, so the first blank-sector row inside the window
                                // is preferred. This can skip nearer rows: with Orden 3 in sector
                                // "A" and Orden 4 blank, Orden 4 is returned.
                                var movimiento = siguientes.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                if (movimiento != null) {
                                    // The count uses res, the full list, not the window. In the
                                    // example above Contador is "5", not "3".
                                    movimiento.Contador = res.Count().ToString();
                                } else {
                                    // The lowest positive Orden inside the window, or in the whole
                                    // list after a wrap.
                                    movimiento = siguientes.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                }
                                return movimiento;
                            } else {
                                return null;
                            }
                        } else
                       if (sector != string.Empty) {
                            // Unread rows whose Sector contains sector as a substring.
                            res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido && z.Sector.Contains(sector)).OrderBy(z => z.Orden).ToList();
                            if (res.Count() > 0) {
                                // The same forward window as above, taken over the sector's rows
                                // only.
                                var siguientes = res.Any(z => z.Orden > siguientemenosuno) ? res.Where(z => z.Orden > siguientemenosuno).ToList() : res;
                                // Within the window, an exact trimmed sector match is preferred
                                // over partial matches.
                                var movimiento = siguientes.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                if (movimiento != null) {
                                    movimiento.Contador = res.Count().ToString();
                                } else {
                                    // No exact match ahead, so the nearest row ahead with a
                                    // positive Orden is taken.
                                    movimiento = siguientes.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                }
                                return movimiento;
                            } else {
                                // The sector has no unread row, so the whole unread list of the
                                // sample is used.
                                sector = string.Empty;
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    // No sector preference here. It takes the first row at or
                                    // after vOrden, or if none, the first positive Orden of the
                                    // whole list. Example: rows at 1, 2 and 6 with vOrden "3" give
                                    // 6, and with vOrden "8" give 1.
                                    var movimiento = res.Where(z => z.Orden > siguientemenosuno).FirstOrDefault() ?? res.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                    // If the whole unread list is empty, control leaves the branch
                                    // and reaches the final null.
                                    return movimiento;
                                }
                            }
                        } else if (codempre != string.Empty) {
                            // Unread rows with an exact company code, reached only when sector is
                            // empty.
                            res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido && z.CodEmpre == codempre).OrderBy(z => z.Orden).ToList();
                            if (res.Count() > 0) {
                                // The forward window over the company's unread rows. It becomes
                                // the whole company list when none lies ahead.
                                var siguientes = res.Any(z => z.Orden > siguientemenosuno) ? res.Where(z => z.Orden > siguientemenosuno).ToList() : res;
                                // sector is empty here, so a blank-sector row inside the window is
                                // preferred.
                                var movimiento = siguientes.Where(z => z.Sector.Trim().Equals(sector)).FirstOrDefault();
                                if (movimiento != null) {
                                    movimiento.Contador = res.Count().ToString();
                                } else {
                                    movimiento = siguientes.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                }
                                return movimiento;
                            } else {
                                // No unread row carries the company code, so the whole unread list
                                // is used.
                                codempre = string.Empty;
                                res = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido).OrderBy(z => z.Orden).ToList();
                                if (res.Count() > 0) {
                                    // The same pick as the sector fallback: the next row at or
                                    // after vOrden, else the first positive Orden.
                                    var movimiento = res.Where(z => z.Orden > siguientemenosuno).FirstOrDefault() ?? res.Where(z => z.Orden > 0).FirstOrDefault();
                                    if (movimiento != null) {
                                        movimiento.Contador = res.Count().ToString();
                                    }
                                    return movimiento;
                                }
                            }
                        }
                    }
                    // Reached when itemListadoSurtido equals none of the item values, for example
                    // when it is null, or when a fallback query found no rows.
                    return null;
                }
            } catch (System.Exception ee) {
                // The exception is discarded. Parse failures, database errors and failures in the
                // in-memory filters all come back as the same null as no match.
                return null;
            }
        }
    }
}
