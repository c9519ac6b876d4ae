/*
 * Supplies fixed string and integer codes through parameterless methods, plus a few helpers that
 * read or write the local SQLite database. GetIdMotivoRALLEVAN and GetUsuariosRALLEVAN turn
 * records into "id - text" strings. EliminarRegistrosMovimientos removes one user's movement rows
 * for a sample. CargarMovimientosRALLEVAN inserts server movements inside a transaction and stamps
 * each row with codes from this file, such as NoLeido() and the pass number. Each database helper
 * opens its own connection from contexto.CreateSyncDB() inside a using block, so the connection is
 * disposed before the method returns. Failures come back as return values rather than exceptions:
 * null from the lookups, and the exception's message from the string-returning writers.
 */
using System;
using Android;
using Android.Widget;
using Android.Graphics;
using Android.Content;

using Android.Locations;
using Android.App;
using consumomasivo_masivo_2019.Entidades;
using System.Collections.Generic;
using consumomasivo_masivo_2019.Context;
using System.Linq;
using System.Collections;
using Newtonsoft.Json;
using consumo_masivo_2019.ImportService;
using SQLite;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Returns "ID_SUBMOTIVO - DETALLE" strings for the motivos of one user whose ID_SUBMOTIVO
        /// equals the entered text exactly. Every entry therefore carries the same code, and there
        /// is one entry per matching row. For example, ID_SUBMOTIVO "12" with DETALLE "SIN STOCK"
        /// gives "12 - SIN STOCK". No match gives an empty list, while any exception gives null, so
        /// callers must handle both.
        /// </summary>
        public List<string> GetIdMotivoRALLEVAN(string IDUSER, string InputMotivoIngresado)
        {
            List<string> lstMotivos = new List<string>();

            try
            {           
               IList<EntidadMotivos> motivos;        
                using (var conn = contexto.CreateSyncDB())
                {
                    // ToList reads the rows while the connection is still open. The returned list
                    // does not depend on the connection after the using block disposes it.
                    motivos = conn.Table<EntidadMotivos>().Where(z => z.IDUSER == IDUSER && z.ID_SUBMOTIVO == InputMotivoIngresado).ToList();
                    foreach (var motivo in motivos)
                    {
                        lstMotivos.Add(motivo.ID_SUBMOTIVO + " - " + motivo.DETALLE);
                    }
                    return lstMotivos;
                }                
            }
            catch (Exception ex)
            {           
                return null;
            }
        }

        /// <summary>
        /// Formats each user as "idUser - NOMBRE", with the name upper-cased in the current
        /// culture. For example, idUser 7 and nombre "ana" give "7 - ANA". A null array or a null
        /// nombre throws, and the catch returns null rather than the entries built so far.
        /// </summary>
        public List<string> GetUsuariosRALLEVAN(Usuarios[] usuarios)
        {
            try
            {
                List<string> lstUsuarios = new List<string>();
                foreach (var usuario in usuarios)
                {
                    lstUsuarios.Add(usuario.idUser.ToString() + " - " + usuario.nombre.ToUpper());
                }

                return lstUsuarios;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// EstadoIlegible and EstadoGS1 both return "2", so a stored state of "2" cannot tell these
        /// two apart.
        /// </summary>
        public string EstadoIlegible()
        {
            return "2";
        }

        public string EstadoGS1()
        {
            return "2";
        }

        /// <summary>
        /// The record states are strings ("0", "1", "5", "6", "7"), not numbers. They must be
        /// compared as strings, and "05" would not match "5".
        /// </summary>
        public string EstadoIniciado()
        {
            return "0";
        }

        public string EstadoGenerado()
        {
            return "1";
        }

        public string EstadoRelevando()
        {
            return "5";
        }        

        public string EstadoReleva1()
        {
            return "6";
        }

        public string EstadoReleva2()
        {
            return "7";
        }

        /// <summary>
        /// The Iniciado, Finalizado and Cerrado methods of every module share the letters "I", "F"
        /// and "C". A stored value alone does not show which module's state it is.
        /// </summary>
        public string EstadoAsignacionMotivosIniciado()
        {
            return "I";
        }

        public string EstadoAsignacionMotivosFinalizado()
        {
            return "F";
        }

        public string EstadoAsignacionMotivosCerrado()
        {
            return "C";
        }

        public string EstadoRelevaIniciado()
        {
            return "I";
        }

        public string EstadoRelevaFinalizado()
        {
            return "F";
        }

        public string EstadoRelevaCerrado()
        {
            return "C";
        }

        public string EstadoRelevaxCategoriaIniciado()
        {
            return "I";
        }

        public string EstadoRelevaxCategoriaFinalizado()
        {
            return "F";
        }

        public string EstadoBitacoraIniciado()
        {
            return "I";
        }

        public string EstadoBitacoraFinalizado()
        {
            return "F";
        }

        public string EstadoEncuestaIniciado()
        {
            return "I";
        }

        public string EstadoEncuestaFinalizado()
        {
            return "F";
        }

        public string EstadoCierreyControlIniciado()
        {
            return "I";
        }

        public string EstadoCierreyControlFinalizado()
        {
            return "F";
        }

        public string EstadoInformeRelevamientoIniciado()
        {
            return "I";
        }

        public string EstadoInformeRelevamientoFinalizado()
        {
            return "F";
        }

        /// <summary>
        /// Country names are returned in upper case without accents, so comparisons must use that
        /// exact spelling.
        /// </summary>
        public string Argentina()
        {
            return "ARGENTINA";
        }

        public string Peru()
        {
            return "PERU";
        }

        public string Ecuador()
        {
            return "ECUADOR";
        }

        public string Panama()
        {
            return "PANAMA";
        }

        /// <summary>
        /// The Menu, Filtro and Funcion methods return fixed upper-case keys without spaces. Some
        /// keys repeat the values of other methods: MenuFaltante and Faltante both give "FALTANTE",
        /// MenuCuasifaltante and Cuasifaltante both give "CUASIFALTANTE", and MenuPrecio and Precio
        /// both give "PRECIO".
        /// </summary>
        public string MenuReleva1() 
        {
            return "1RELEVA";
        }

        public string MenuEnvioReleva1()
        {
            return "ENVIO1RELEVA";
        }

        public string MenuReleva2()
        {
            return "2RELEVA";
        }

        public string MenuCierre()
        {
            return "CONTROLCIERRE";
        }

        public string MenuCruceStock()
        {
            return "CRUCESTOCK";
        }

        public string MenuCuasifaltante()
        {
            return "CUASIFALTANTE";
        }

        public string MenuPrecio()
        {
            return "PRECIO";
        }

        public string MenuFrenteProducto()
        {
            return "FRENTEPRODUCTO";
        }

        /// <summary>
        /// The two states compare as exact upper-case words, "PENDIENTE" and "ENVIADO".
        /// </summary>
        public string Estado_RG_Pendiente()
        {
            return "PENDIENTE";
        }

        public string Estado_RG_Enviado()
        {
            return "ENVIADO";
        }

        public string MenuNoEncontrado()
        {
            return "NOENCONTRADO";
        }
        
        public string MenuFaltante()
        {
            return "FALTANTE";
        }

        public string MenuFrenteCategoria()
        {
            return "FRENTECATEGORIA";
        }

        public string FiltroFrenteCategoria()
        {
            return "FILTROFRENTECATEGORIA";
        }

        public string FiltroFaltante1Releva()
        {
            return "FILTROFALTANTE1RELEVA";
        }

        public string FiltroFaltante2Releva()
        {
            return "FILTROFALTANTE2RELEVA";
        }

        public string FuncionMulticheckMotivos()
        {
            return "FUNCIONMULTICHECK";
        }

        public string MenuObservacionGral()
        {
            return "OBSERVACIONGRAL";
        }

        public string MenuListadoCambioGtin()
        {
            return "LISTADOCAMBIOGTIN";
        }

        public string MenuListado()
        {
            return "LISTADO";
        }

        public string MenuEncuesta()
        {
            return "ENCUESTA";
        }

        public string MenuRendicionGasto()
        {
            return "RENDICIONGASTO";
        }

        public string MenuPrecioFrenteProducto()
        {
            return "PREFRECUAS";
        }

        public string FiltroPrecioFrenteProducto()
        {
            return "FILTROPREFRECUAS";
        }

        public string FiltroCambioCodigo()
        {
            return "FILTROCAMBIOCODIGO";
        }
      
        public string MenuMotivosAutomaticos()
        {
            return "MOTIVOSAUTOMATICOS";
        }

        public string MenuInicializarTablas()
        {
            return "INICIALIZARTABLAS";
        }

        public string MenuInformeRelevamiento()
        {
            return "INFORMERELEVA";
        }

        public string MenuTC25()
        {
            return "TC25";
        }

        /// <summary>
        /// MenuCamara returns "CELULAR". Code that compares against it must use that value, not the
        /// method name.
        /// </summary>
        public string MenuCamara()
        {
            return "CELULAR";
        }

        public string MenuTablet()
        {
            return "TABLET";
        }

        /// <summary>
        /// Both keys contain an underscore ("ENVIONE_1RELEVA"), unlike the other menu keys.
        /// </summary>
        public string MenuNE1Releva() 
        {
            return "ENVIONE_1RELEVA";
        }

        public string MenuNE2Releva()
        {
            return "ENVIONE_2RELEVA";
        }

        /// <summary>
        /// These reading-state labels contain spaces, unlike the menu keys. For example,
        /// NoEncuentro gives "NO ENCONTRADO" while MenuNoEncontrado gives "NOENCONTRADO", so the
        /// two sets cannot be swapped. NoLeido() is the label CargarMovimientosRALLEVAN writes into
        /// EstadoLectura for every new row.
        /// </summary>
        public string Leido()
        {
            return "LEIDO";
        }

        public string NoEncuentro()
        {
            return "NO ENCONTRADO";
        }

        public string Faltante()
        {
            return "FALTANTE";
        }

        public string NoLeido()
        {
            return "NO LEIDO";
        }

        public string Precio()
        {
            return "PRECIO";
        }

        public string FrenteProducto()
        {
            return "FRENTE PRODUCTO";
        }

        public string Vencimiento()
        {
            return "VENCIMIENTO";
        }

        public string Lote()
        {
            return "LOTE";
        }

        public string Cuasifaltante()
        {
            return "CUASIFALTANTE";
        }

        public string Cambiocodigo()
        {
            return "CAMBIO CODIGO";
        }

        public string ProductoIlegible()
        {
            return "PRODUCTO ILEGIBLE";
        }

        /// <summary>
        /// These are pass numbers, "1" first and "2" second. CargarMovimientosRALLEVAN compares
        /// against PrimerRelevamiento() to pick the user and order fields.
        /// </summary>
        public string PrimerRelevamiento()
        {
            return "1";
        }

        public string SegundoRelevamiento()
        {
            return "2";
        }

        /// <summary>
        /// "0" and "3" sit beside the pass numbers "1" and "2" in the same one-character string
        /// space.
        /// </summary>
        public string NoseRelevo()
        {
            return "0";
        }

        public string Cuasifalta()
        {
            return "3";
        }

        /// <summary>
        /// Store formats are single letters. "F" for Farmacia is the same letter as the Finalizado
        /// states, so the meaning depends on the field being compared.
        /// </summary>
        public string Farmacia()
        {
            return "F";
        }

        public string Hipermercado()
        {
            return "H";
        }

        public string Supermercado()
        {
            return "S";
        }

        public string Minimercado()
        {
            return "M";
        }

        public string Proximercado()
        {
            return "P";
        }

        public string Retails()
        {
            return "RETAILS";
        }

        public string Farmacias()
        {
            return "FARMACIAS";
        }

        public string FuncionCambioCodigo()
        {
            return "FUNCIONCAMBIOCODIGO";
        }

        public string FuncionFaltante1Releva()
        {
            return "FUNCIONFALTANTE1RELEVA";
        }

        public string FuncionFaltante2Releva()
        {
            return "FUNCIONFALTANTE2RELEVA";
        }

        public string FuncionNoEncontrado1Releva()
        {
            return "FUNCIONNOENCONTRADO1RELEVA";
        }

        public string FuncionNoEncontrado2Releva()
        {
            return "FUNCIONNOENCONTRADO2RELEVA";
        }

        public string FiltroNoEncontrado1Releva()
        {
            return "FILTRONOENCONTRADO1RELEVA";
        }

        public string FiltroNoEncontrado2Releva()
        {
            return "FILTRONOENCONTRADO2RELEVA";
        }

        /// <summary>
        /// Positivo and QuiebreNo share no letter, but Negativo and QuiebreNo both return "N".
        /// </summary>
        public string Positivo()
        {
            return "P";
        }

        public string Negativo()
        {
            return "N";
        }

        public string QuiebreCuasifaltante()
        {
            return "C";
        }

        public string QuiebreNo()
        {
            return "N";
        }

        public string QuiebreSi()
        {
            return "S";
        }

        /// <summary>
        /// Profiles are integers (2, 3, 11, 12), unlike the other codes here. GetFunciones takes
        /// perfil as a string, so one of these values must be converted before it is passed there.
        /// </summary>
        public int PerfilCadena()
        {
            return 2;
        }

        public int PerfilProveedor()
        {
            return 3;
        }

        public int PerfilCoordinador()
        {
            return 11;
        }

        public int PerfilAuditor()
        {
            return 12;
        }
        /// <summary>
        /// TipoRendicionGasto and TipoEncuesta return the same text as MenuRendicionGasto and
        /// MenuEncuesta.
        /// </summary>
        public string TipoGtin()
        {
            return "GTIN";
        }
        public string TipoGtinFaltanteFoto()
        {
            return "GTINFALTANTEFOTO";
        }
        public string TipoBitacora()
        {
            return "BITACORA";
        }
        public string TipoRendicionGasto()
        {
            return "RENDICIONGASTO";
        }
        public string TipoiLegible()
        {
            return "ILEGIBLE";
        }
        public string TipoEncuesta()
        {
            return "ENCUESTA";
        }

        /// <summary>
        /// The Item methods return display texts with spaces and accented letters (Ó, Í, Á). A
        /// comparison against them must match the accents exactly. ItemRENDICIONGASTOS is the one
        /// Item value without spaces and equals MenuRendicionGasto.
        /// </summary>
        public string ItemEliminarImagenes()
        {
            return "ELIMINAR IMAGENES DEL MAESTRO";
        }

        public string ItemTRAERMOVIMIENTOS1RELEVA()
        {
            return "TRAER MOVIMIENTOS 1 RELEVAMIENTO";
        }

        public string ItemTRAERMOVIMIENTOS2RELEVA()
        {
            return "TRAER MOVIMIENTOS 2 RELEVAMIENTO";
        }

        public string ItemTRAERCATEGORIAS()
        {
            return "TRAER CATEGORIAS";
        }

        public string ItemRENDICIONGASTOS()
        {
            return "RENDICIONGASTO";
        }

        public string ItemTRAERENCUESTAS()
        {
            return "TRAER ENCUESTAS";
        }

        public string ItemREENVIARINFORMACIONGS1()
        {
            return "REENVIAR INFORMACIÓN A GS1";
        }

        public string ItemLeidos()
        {
            return "LEIDOS";
        }

        public string ItemSacarFoto()
        {
            return "SACAR FOTOS DE PRODUCTOS";
        }

        public string ItemFoto()
        {
            return "AGREGAR TICKET";
        }

        public string ItemObservacion()
        {
            return "AGREGAR OBSERVACIÓN";
        }
        
        public string ItemEliminarTicket()
        {
            return "ELIMINAR TICKETS";
        }

        public string ItemInformeRelevamiento()
        {
            return "AGREGAR COMENTARIO VISITA";
        }

        public string ItemFiltroSector()
        {
            return "FILTRAR POR SECTORES";
        }

        public string ItemQuitarFiltroSector()
        {
            return "RETIRAR FILTRO POR SECTORES";
        }

        public string ItemFiltroProveedor()
        {
            return "FILTRAR POR PROVEEDORES";
        }

        public string ItemQuitarFiltroProveedor()
        {
            return "RETIRAR FILTRO POR PROVEEDORES";
        }

        public string ItemFinalizarMaestro()
        {
            return "FINALIZAR MAESTRO";
        }

        public string ItemProductoIlegible()
        {
            return "PRODUCTO ILEGIBLE";
        }

        public string ItemFaltantes()
        {
            return "FALTANTES";
        }
       
        public string ItemNoEncontrados()
        {
            return "NO ENCONTRADOS";
        }

        public string ItemCambioCodigo()
        {
            return "CAMBIO CODIGO";
        }

        public string ItemFrentePorProducto()
        {
            return "FRENTE POR PRODUCTO";
        }

        public string ItemPrecio()
        {
            return "PRECIO POR PRODUCTO";
        }

        public string ItemFrentePorCategoria()
        {
            return "FRENTE POR CATEGORÍA";
        }

        public string ItemBitacora()
        {
            return "BITÁCORA";
        }

        public string ItemEncuesta()
        {
            return "ENCUESTA";
        }

        public string ItemCuasifaltante()
        {
            return "CANTIDAD POR PRODUCTO";
        }

        public string ItemPrecioFrenteCantidad()
        {
            return "PARÁMETROS";
        }

        /// <summary>
        /// These are the sort-direction words "ASC" and "DESC" in upper case.
        /// </summary>
        public string Ascendente()
        {
            return "ASC";
        }

        public string Descendente()
        {
            return "DESC";
        }

        public string ZALVITIA()
        {
            return "ZALVITIA";
        }

        public string OSA()
        {
            return "OSA";
        }

        public string OSARetail()
        {
            return "OSARETAIL";
        }


        /// <summary>
        /// Deletes every movement row for the given user and muestra one row at a time, then
        /// queries again to confirm that none remain. It returns "OK" when nothing matched or
        /// everything was removed. It returns a Spanish retry message when rows survive, and the
        /// exception's message on any failure. There is no transaction, so an exception partway
        /// through leaves the earlier deletions in place.
        /// </summary>
        public string EliminarRegistrosMovimientos(string usuario, string muestra)
        {
            try
            {
                using (var conn = contexto.CreateSyncDB())
                {
                    TableQuery<EntidadMovimientos> Query = conn.Table<EntidadMovimientos>();
                    IList<EntidadMovimientos> lstMovimientos;

                    // Both fields must match exactly. Note that the column compared to usuario is
                    // IdUSer.
                    lstMovimientos = Query.Where(z => z.IdUSer == usuario && z.IdMuestra == muestra).ToList(); 

                    if (lstMovimientos.Count > 0)
                    {
                        foreach (var movimiento in lstMovimientos)
                        {
                            // sqlite-net deletes each object by the primary key mapped on
                            // EntidadMovimientos.
                            conn.Delete(movimiento);
                        }
                        // A new query reads the table after the deletes, so the check reflects
                        // what is actually stored.
                        TableQuery<EntidadMovimientos> Query2 = conn.Table<EntidadMovimientos>();
                        lstMovimientos = Query2.Where(z => z.IdUSer == usuario && z.IdMuestra == muestra).ToList();
                        if (lstMovimientos.Count > 0)
                        {
                            return "No se pudieron eliminar los movimientos asignados para la muestra " + muestra + " intente nuevamente traer los movimientos.";
                        }
                    }
                    return "OK";
                }
            }
            catch (Exception EX)
            {
                return EX.Message.ToString();
            }
        }

        /// <summary>
        /// Copies server movements into local EntidadMovimientos rows for one audit pass. It
        /// returns "OK" on success, a user-facing message when the list is empty, and the
        /// exception's message on any exception. Rows are inserted in one transaction, so an
        /// exception partway through leaves none of them in the table.
        /// </summary>
        public string CargarMovimientosRALLEVAN(List<Movimientos> movimientos, string relevamiento)
        {
            try
            {
                // An empty list returns the message below without opening a connection. A null
                // list throws here, and the catch returns that exception's message.
                if (movimientos.Count > 0)
                {
                    using (var conn = contexto.CreateSyncDB())
                    {
                        // Creates the table when it is missing, so the first load on a fresh
                        // database can insert rows.
                        conn.CreateTable<EntidadMovimientos>();
                        // Closing the connection without the commit rolls the inserts back.
                        conn.BeginTransaction();

                        // Each movement becomes one Insert inside the open transaction. A failure
                        // on any one of them ends the loop and skips the commit.
                        foreach (var mov in movimientos)
                        {
                            // Trim() on IDCADENA, NUMLOCAL and CODIGO_EAN throws if the server
                            // sends null. That throw is caught below and the whole call reports
                            // its message.
                            var mo = new EntidadMovimientos
                            {
                                IdRenglon = mov.IDRENGLON,
                                Campania = mov.CAMPANIA,
                                IdMuestra = mov.ID_MUESTRA,
                                IdCadena = mov.IDCADENA.Trim(),
                                NumLocal = mov.NUMLOCAL.Trim(),
                                FechaRelgs1 = mov.FECHA_RELGS1,
                                CodigoEan = mov.CODIGO_EAN.Trim(),
                                Descripcion = mov.DESCRIPCION,
                                Marca = mov.MARCA,
                                IdSubmotivo = mov.ID_SUBMOTIVO,
                                IdMotCadena = mov.ID_MOT_CADENA,
                                IdMotProv = mov.ID_MOT_PROV,
                                IdValido = mov.ID_VALIDO,
                                CodEmpre = mov.CODEMPRE,
                                Estado = mov.ESTADO,
                                Quiebre = mov.QUIEBRE,
                                Lectura = mov.LECTURA,
                                LecturaHora = mov.LECTURA_HORA,
                                Cat1 = mov.CAT1,
                                Cat2 = mov.CAT2,
                                Familia = mov.FAMILIA,
                                SubFamilia = mov.SUBFAMILIA,
                                Stock = mov.STOCK,
                                StockCd = mov.STOCK_CD,
                                Pedido = mov.PEDIDO,
                                Transito = mov.TRANSITO,
                                Cat3 = mov.CAT3,
                                SubCat3 = mov.SUB_CAT3,
                                Categoria = mov.CATEGORIA,
                                Ec = mov.EC,
                                Rol = mov.ROL,
                                Entrega = mov.ENTREGA,
                                CantSugerida = mov.CANT_SUGERIDA,
                                PedidoCd = mov.PEDIDO_CD,
                                PedidoProv = mov.PEDIDO_PROV,
                                Mp = mov.MP,
                                Imagen = mov.IMAGEN,
                                IdUSer = relevamiento == PrimerRelevamiento() ? mov.ID_USER.ToString() : mov.ID_USER_2RELEV.ToString(),
                                Orden = relevamiento == PrimerRelevamiento() ? Convert.ToInt32(mov.ORDEN) : Convert.ToInt32(mov.ORDEN_2RELEV),
                                Precio = mov.PRECIO.ToString(),
                                Frente = mov.FRENTE.ToString(),
                                CuasifaltanteRelevado = mov.CUASIFALTANTE_RELEVADO.ToString(),
                                CambioCodigo = string.Empty,
                                EstadoLectura = NoLeido(),
                                Sector = mov.SECTOR,
                                Releva = relevamiento,
                                Contador = "0",
                                Vencimiento = mov.VENCIMIENTO,
                                Lote = mov.LOTE,
                                PLU = mov.PLU,
                                checkMultiMotivo = "0",
                            };
                            // Every row starts as NO LEIDO with Contador "0" and checkMultiMotivo
                            // "0", and Releva records which pass loaded it. Only relevamiento
                            // equal to PrimerRelevamiento() ("1") takes ID_USER and ORDEN. Any
                            // other value, including "2", takes the _2RELEV fields. A non-numeric
                            // order value makes Convert.ToInt32 throw, which ends up in the message.
                            conn.Insert(mo);

                        }
                        // The commit is reached only after every insert succeeds. The method only
                        // adds rows and does not clear earlier ones for the same user or muestra;
                        // EliminarRegistrosMovimientos is the helper in this file that removes
                        // them.
                        conn.Commit();
                        return "OK";
                    }
                }
                else
                {
                    // This message is what callers see for an empty list. It differs from "OK", so
                    // callers must compare the result with "OK" to detect success.
                    return "Este usuario no tiene movimientos asignados.";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Returns the assigned functions whose Perfil and Campania both equal the arguments
        /// exactly. It returns an empty list when nothing matches and null on any exception.
        /// </summary>
        public IList<EntidadFuncionesAsignadas> GetFunciones(string perfil, string campania)
        {
            try
            {
                using (var conn = contexto.CreateSyncDB())
                {
                    TableQuery<EntidadFuncionesAsignadas> Query = conn.Table<EntidadFuncionesAsignadas>();
                    // The rows are read into a list before the connection is disposed, so the
                    // result remains usable after the method returns.
                    return Query.Where(z => z.Perfil == perfil && z.Campania == campania).ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up a function by Descripcion alone, with no profile or campaign filter, and
        /// returns the first match when several rows share the description. No match returns a new
        /// empty entity instead of null, so a null result only means an exception occurred.
        /// </summary>
        public EntidadFuncionesAsignadas GetFuncionesXPerfilFuncion(string funcion)
        {
            try
            {
                using (var conn = contexto.CreateSyncDB())
                {
                    TableQuery<EntidadFuncionesAsignadas> Query = conn.Table<EntidadFuncionesAsignadas>();
                    EntidadFuncionesAsignadas funcionAsignada;

                    funcionAsignada = Query.Where(z => z.Descripcion == funcion).FirstOrDefault();
                    if (funcionAsignada == null)
                    {
                        return new EntidadFuncionesAsignadas();
                    }
                    else
                    {
                        return funcionAsignada;
                    }

                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
