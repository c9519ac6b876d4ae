/*
 * Loads data received from a remote service into the local SQLite database, with one method per
 * local table. Each method maps the incoming service objects onto a local entity class, creates
 * the table, inserts the rows and reports the result as a string: "OK", "Error", null or a
 * message. Three write styles appear. Some insert row by row on an async connection, some use one
 * async transaction, and some run a synchronous connection inside Task.Run, where exceptions
 * surface through the task. Nothing here deletes earlier rows, so running a load again adds its
 * rows again. The last methods walk the loaded movements, link them to their per-product data, and
 * save per-row states through UpdateMovimientoAsync.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Widget;
using consumomasivo_masivo_2019.Context;
using consumo_masivo_2019.Entidades;
using consumomasivo_masivo_2019.Entidades;
using consumo_masivo_2019.ImportService;
using Java.Util.Prefs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using ZXing;
using static Android.Icu.Text.CaseMap;
using static System.Net.Mime.MediaTypeNames;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {

		#region CargarUsuarios
		/// <summary>
		/// Stores the signed-in user as one local row marked Logueado = 1. The login is trimmed and
		/// upper-cased. The password is trimmed, upper-cased and then hashed, so a later sign-in
		/// check must trim and upper-case the typed password the same way before passing it to
		/// HashClave with the stored text.
		/// </summary>
		public async Task<string> CargarUsuariosRALLEVANAsync(Usuarios usuario)
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                await con.CreateTableAsync<EntidadUsuario>();
                EntidadUsuario e = new EntidadUsuario
                {
                    idUser = usuario.idUser,
                    Login = usuario.login.Trim().ToUpper(),
                    Pass = HashClave(usuario.pass.Trim().ToUpper()),
                    Perfil = usuario.perfil,
                    IdGrupo = usuario.IdGrupo,
                    Nombre = usuario.nombre,
                    SCORECARD = usuario.Scorcard,
                    TL = usuario.Transporte_Logistica,
                    Borrado = usuario.borrado,
                    Logueado = 1,
                    Pais = usuario.IdPais
                };

                await con.InsertAsync(e);
                return "OK";
            }
            catch (Exception)
            {
                // Any exception ends here, including a null login or password failing on Trim, and
                // the caller receives only "Error" with no detail.
                return "Error";
            }
            finally
            {
                // Sits in finally, so a full garbage collection is forced after both a successful
                // and a failed load.
                GC.Collect();
            }

        }
		#endregion

		#region HashClave
		/// <summary>
		/// No password is kept in plain text on the device: it keeps "salt$hash", the salt and the
		/// PBKDF2 hash of the password in Base64. Given the stored text, the same password gives the
		/// same text again, which is how the local sign-in compares it. No password stays null.
		/// </summary>
		public string HashClave(string clave, string guardada = null)
		{
			// A null password returns null before any salt is made, so the row's Pass becomes
			// null.
			if (clave == null) return null;
			// When stored text is given, its part before the first '$' is decoded from Base64 and
			// reused as the salt, so the same password produces identical text. Without stored
			// text, a new 16-byte array is filled with random bytes next.
			byte[] sal = guardada != null ? Convert.FromBase64String(guardada.Split('$')[0]) : new byte[16];
			if (guardada == null) using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create()) rng.GetBytes(sal);
			// Derives 32 bytes with PBKDF2 at 10000 iterations; this constructor uses HMAC-SHA1.
			// The 16-byte salt becomes 24 Base64 characters and the 32-byte hash becomes 44, so
			// the saved text is 24 + 1 + 44 = 69 characters.
			using (var kdf = new System.Security.Cryptography.Rfc2898DeriveBytes(clave, sal, 10000))
				return Convert.ToBase64String(sal) + "$" + Convert.ToBase64String(kdf.GetBytes(32));
		}
		#endregion

		#region CargarAplicaciones
		/// <summary>
		/// Inserts one row per application, each as its own insert without a transaction. If
		/// Convert.ToInt32 fails on an ID midway, the method returns "Error" but the rows inserted
		/// before that ID stay in the table.
		/// </summary>
		public async Task<string> CargarAplicacionesRALLEVANAsync(IList<Aplicaciones> lstaplicacion)
		{
			SQLiteAsyncConnection con = contexto.CreateAsyncDB();

			try
			{
				await con.CreateTableAsync<EntidadAplicacion>();
				foreach (Aplicaciones load in lstaplicacion)
				{
					EntidadAplicacion e = new EntidadAplicacion
					{
						idAplicacion = Convert.ToInt32(load.ID),
						Descripcion = load.DESCRIPCION,
						Tipo = load.TIPO

					};
					await con.InsertAsync(e);
				}

				return "OK";
			}
			catch (Exception ec)
			{
				return "Error";
			}
			finally
			{
				GC.Collect();
			}

		}
		#endregion

		#region CargarUsuarioAplicaciones
		/// <summary>
		/// Same row-by-row pattern for the user-to-application links. A failure midway keeps the
		/// links already inserted and returns "Error".
		/// </summary>
		public async Task<string> CargarUsuarioAplicacionesRALLEVANAsync(IList<UsuarioAplicaciones> lstusuaplicacion)
		{
			SQLiteAsyncConnection con = contexto.CreateAsyncDB();

			try
			{
				await con.CreateTableAsync<EntidadUsusarioAplicacion>();
				foreach (UsuarioAplicaciones load in lstusuaplicacion)
				{
					EntidadUsusarioAplicacion e = new EntidadUsusarioAplicacion
					{

						idUsuario = load.IdUsuario,
						idAplicacion = load.IdAplicacion

					};
					await con.InsertAsync(e);
				}

				return "OK";
			}
			catch (Exception ec)
			{
				return "Error";
			}
			finally
			{
				GC.Collect();
			}

		}
		#endregion

		#region CargarCronogramas
		/// <summary>
		/// Builds one schedule row per item. Every stage state starts from the matching
		/// initial-state helper of this class, and ObservacionGral starts empty. The user id is
		/// stored as text. Unlike the earlier loaders, no collection is forced afterwards.
		/// </summary>
		public async Task<string> CargarCronogramasRALLEVANAsync(List<ImportService.CronogramaMobile> cronograma, Usuarios usuario)
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                await con.CreateTableAsync<EntidadCronograma>();

                // The lambda runs synchronously on the library's connection. An exception in any
                // item rolls the whole batch back and is rethrown into the catch, so "Error" here
                // means no schedule row of this call was kept.
                await con.RunInTransactionAsync(tran =>
                {

                    foreach (var i in cronograma)
                    {
                        var entidad = new EntidadCronograma
                        {
                            Campania = i.Campania,
                            DesCadena = i.DesCadena,
                            DescLocal = i.DescLocal,
                            Muestra = i.Muestra,
                            Estado = EstadoReleva1(),
                            Fecha_Relgs1 = i.Fecha_Relgs1,
                            IdCadena = i.IdCadena,
                            IdGrupo = i.IdGrupo,
                            IdLocaL = i.IdLocaL,
                            EstadoPrimerRelevamiento = EstadoRelevaIniciado(),
                            EstadoSegundoRelevamiento = EstadoRelevaFinalizado(),
                            EstadoBitacora = EstadoBitacoraIniciado(),
                            EstadoRelevaCategoria = EstadoRelevaxCategoriaIniciado(),
                            EstadoEncuesta = EstadoEncuestaIniciado(),
                            EstadoCierreyControl = EstadoCierreyControlIniciado(),
                            EstadoInformeRelevamiento = EstadoInformeRelevamientoIniciado(),
                            EstadoAsignacionMotivosAutomaticos = EstadoAsignacionMotivosIniciado(),
                            idUser = usuario.idUser.ToString(),
                            ObservacionGral = String.Empty,
                        };

                        tran.Insert(entidad);
                    }
                });

                return "OK";

            }
            catch (Exception ec)
            {
                return "Error";
            }

        }
		#endregion

		#region CargarEstados
		public Task<string> CargarEstadosRALLEVANAsync(List<Mob_Estados> estado)
		{
			// The work and the returned string both come from GuardarEstados, declared elsewhere
			// in this partial class.
			return GuardarEstados(estado);
		}
		#endregion

		#region CargarMovimientos
		/// <summary>
		/// Loads the movements for one survey round. The relevamiento argument selects which user
		/// and order columns are copied and is also stored on each row as Releva.
		/// </summary>
		public async Task<string> CargarMovimientosRALLEVANAsync(List<Movimientos> movimientos, string relevamiento)
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                // An empty list returns a message without creating the table. A null list throws
                // here, which is caught and returned as "Error".
                if (movimientos.Count > 0)
                {
                    await con.CreateTableAsync<EntidadMovimientos>();
                    // All movement rows are inserted in one transaction. A failure on any item,
                    // such as a null IDCADENA, NUMLOCAL or CODIGO_EAN reaching Trim, rolls back
                    // every row of this call.
                    await con.RunInTransactionAsync(tran =>
                    {
                        foreach (var i in movimientos)
                        {
                            // When relevamiento equals PrimerRelevamiento(), IdUSer and Orden come
                            // from ID_USER and ORDEN; any other value takes ID_USER_2RELEV and
                            // ORDEN_2RELEV. The per-row working fields start fixed: EstadoLectura
                            // = NoLeido(), Contador and checkMultiMotivo "0", and CambioCodigo
                            // empty.
                            var movimiento = new EntidadMovimientos
                            {
                                IdRenglon = i.IDRENGLON,
                                Campania = i.CAMPANIA,
                                IdMuestra = i.ID_MUESTRA,
                                IdCadena = i.IDCADENA.Trim(),
                                NumLocal = i.NUMLOCAL.Trim(),
                                FechaRelgs1 = i.FECHA_RELGS1,
                                CodigoEan = i.CODIGO_EAN.Trim(),
                                Descripcion = i.DESCRIPCION,
                                Marca = i.MARCA,
                                IdSubmotivo = i.ID_SUBMOTIVO,
                                IdMotCadena = i.ID_MOT_CADENA,
                                IdMotProv = i.ID_MOT_PROV,
                                IdValido = i.ID_VALIDO,
                                CodEmpre = i.CODEMPRE,
                                Estado = i.ESTADO,
                                Quiebre = i.QUIEBRE,
                                Lectura = i.LECTURA,
                                LecturaHora = i.LECTURA_HORA,
                                Cat1 = i.CAT1,
                                Cat2 = i.CAT2,
                                Familia = i.FAMILIA,
                                SubFamilia = i.SUBFAMILIA,
                                Stock = i.STOCK,
                                StockCd = i.STOCK_CD,
                                Pedido = i.PEDIDO,
                                Transito = i.TRANSITO,
                                Cat3 = i.CAT3,
                                SubCat3 = i.SUB_CAT3,
                                Categoria = i.CATEGORIA,
                                Ec = i.EC,
                                Rol = i.ROL,
                                Entrega = i.ENTREGA,
                                CantSugerida = i.CANT_SUGERIDA,
                                PedidoCd = i.PEDIDO_CD,
                                PedidoProv = i.PEDIDO_PROV,
                                Mp = i.MP,
                                Imagen = i.IMAGEN,
                                IdUSer = relevamiento == PrimerRelevamiento() ? i.ID_USER.ToString() : i.ID_USER_2RELEV.ToString(),
                                Orden = relevamiento == PrimerRelevamiento() ? Convert.ToInt32(i.ORDEN) : Convert.ToInt32(i.ORDEN_2RELEV),  
                                Precio = i.PRECIO.ToString(),
                                Frente = i.FRENTE.ToString(),
                                CuasifaltanteRelevado = i.CUASIFALTANTE_RELEVADO.ToString(),
                                CambioCodigo = string.Empty,
                                EstadoLectura = NoLeido(),
                                Sector = i.SECTOR,
                                Releva = relevamiento,
                                Contador = "0",
                                Vencimiento = i.VENCIMIENTO,
                                Lote = i.LOTE,
                                PLU = i.PLU,
                                checkMultiMotivo = "0",
                            };

                            tran.Insert(movimiento);

                        }
                    });
                    return "OK";
                }

                else
                {
                    // This text is a third outcome, beside "OK" and "Error", that callers must
                    // tell apart.
                    return "Este usuario no tiene movimientos asignados.";
                }
            }
            catch (Exception e)
            {
                return "Error";
            }

        }
		#endregion

		#region CargarFuncionesAsignadas
		/// <summary>
		/// Every function row is stamped with the campania and perfil arguments rather than values
		/// from the list. All rows are inserted in one transaction, so a failed ID conversion keeps
		/// none of them.
		/// </summary>
		public async Task<string> CargarFuncionesAsignadasRALLEVANAsync(List<Mob_Funcionalidades> funcionesAsignadas,string campania,string perfil)
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                await con.CreateTableAsync<EntidadFuncionesAsignadas>();

                await con.RunInTransactionAsync(tran =>
                {

                    foreach (var i in funcionesAsignadas)
                    {
                        var entidad = new EntidadFuncionesAsignadas
                        {
                            Id = Convert.ToInt32(i.ID),
                            Descripcion = i.DESCRIPCION,
                            Campania = campania,
                            Perfil = perfil,
                        };

                        tran.Insert(entidad);
                      
                    }
                });

                return "OK";
            }
            catch (Exception ec)
            {
                return "Error";
            }
        }
		#endregion

		#region CargarMotivos
		/// <summary>
		/// Inserts the campaign reasons in one transaction and stamps every row with the IDUSER
		/// argument.
		/// </summary>
		public async Task<string> CargarMotivosRALLEVANAsync(List<MotivosCampania> motivos, string IDUSER)
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                await con.CreateTableAsync<EntidadMotivos>();

                await con.RunInTransactionAsync(tran =>
                {

                    foreach (var i in motivos)
                    {
                        var entidad = new EntidadMotivos
                        {
                            IDRENGLON = i.IDRENGLON,
                            CAMPANIA = i.CAMPANIA,
                            CANTIDAD = i.CANTIDAD,
                            ID_SUBMOTIVO = i.ID_SUBMOTIVO,
                            DETALLE = i.DETALLE,
                            ENTERO = i.ENTERO,
                            IDUSER = IDUSER,
                        };

                        tran.Insert(entidad);

                    }
                });

                return "OK";

            }
            catch (Exception ec)
            {
                return "Error";
            }

        }
		#endregion

		#region CargarCuasifaltantes
		/// <summary>
		/// Runs a synchronous connection on the thread pool. There is no catch, so a failed
		/// conversion or insert faults the returned task instead of producing "Error"; callers see
		/// the exception when they await.
		/// </summary>
		public Task<string> CargarCuasifaltantesVALNEZAAsync(List<Mob_Cuasifaltante> cuasifaltantes)
        {
            return Task.Run(() =>
            {
                SQLiteConnection con = contexto.CreateSyncDB();

                con.CreateTable<EntidadCuasifaltante>();

                foreach (var i in cuasifaltantes)
                {
                    var entidad = new EntidadCuasifaltante
                    {
                        Id = Convert.ToInt32(i.Id),
                        Descripcion = i.Descripcion,
                        Campania = i.Campania,
                        Peso = Convert.ToInt32(i.Peso),
                        Orden = Convert.ToInt32(i.Orden),
                        IdCadena = i.IdCadena,
                        IdLocal = i.IdLocal,
                        IdGrupo = i.IdGrupo
                    };

                    con.Insert(entidad);
                }

                // The connection is closed after the loop. Each insert commits on its own, so rows
                // written before a failure remain.
                con.Close();
                return "OK";
            });

        }
		#endregion

		#region CargarPrecios
		/// <summary>
		/// Same shape as the near-shortage loader, applied to price rows: Id, Peso and Orden are
		/// converted to int, and exceptions surface through the task.
		/// </summary>
		public Task<string> CargarPreciosVALNEZAAsync(List<Mob_Precio> precio)
        {
            return Task.Run(() =>
            {
                SQLiteConnection con = contexto.CreateSyncDB();

                con.CreateTable<EntidadPrecio>();

                foreach (var i in precio)
                {
                    var entidad = new EntidadPrecio
                    {
                        Id = Convert.ToInt32(i.Id),
                        Descripcion = i.Descripcion,
                        Campania = i.Campania,
                        Peso = Convert.ToInt32(i.Peso),
                        Orden = Convert.ToInt32(i.Orden),
                        IdCadena = i.IdCadena,
                        IdLocal = i.IdLocal,
                        IdGrupo = i.IdGrupo

                    };

                    con.Insert(entidad);
                }

                con.Close();
                return "OK";
            });

        }
		#endregion

		#region CargarFrentesProductos
		/// <summary>
		/// Same shape again, for product facing rows.
		/// </summary>
		public Task<string> CargarFrenteProductoVALNEZAAsync(List<Mob_Frente> frenteProducto)
        {
            return Task.Run(() =>
            {
                SQLiteConnection con = contexto.CreateSyncDB();

                con.CreateTable<EntidadFrenteProducto>();

                foreach (var i in frenteProducto)
                {
                    var entidad = new EntidadFrenteProducto
                    {
                        Id = Convert.ToInt32(i.Id),
                        Descripcion = i.Descripcion,
                        Campania = i.Campania,
                        Peso = Convert.ToInt32(i.Peso),
                        Orden = Convert.ToInt32(i.Orden),
                        IdCadena = i.IdCadena,
                        IdLocal = i.IdLocal,
                        IdGrupo = i.IdGrupo
                    };

                    con.Insert(entidad);
                }

                con.Close();
                return "OK";
            });

        }
		#endregion

		#region CargarFrenteCategoria
		/// <summary>
		/// Converts campaign, chain, store and order to int. Promedio and Prom_Exhib start at "1",
		/// Estado and CantidadControlada at "0", and each row gets the category survey's initial
		/// state.
		/// </summary>
		public Task<string> CargarFrenteCategoriaRALLEVANAsync(List<Mob_RelevamientoCat2> frenteCategoria)
        {
            return Task.Run(() =>
            {
                SQLiteConnection con = contexto.CreateSyncDB();

                con.CreateTable<EntidadRelevaCat2>();

                foreach (var i in frenteCategoria)
                {
                    var entidad = new EntidadRelevaCat2
                    {
                        IdCampaña = Convert.ToInt32(i.CAMPANIA),
                        IdCadena = Convert.ToInt32(i.IDCADENA),
                        IdLocal = Convert.ToInt32(i.IDLOCAL),
                        Orden = Convert.ToInt32(i.ORDEN),
                        EstadoRelevaCategoria = EstadoRelevaxCategoriaIniciado(),
                        Cat1 = i.CAT1,
                        Cat2 = i.CAT2,
                        Suma_De_Exhibicion = i.Suma_De_EXHIBICION,
                        Suma_De_Frente = i.Suma_De_FRENTE,
                        Promedio = "1",
                        Prom_Exhib = "1",
                        Estado = "0",
                        CantidadControlada = "0",

                    };

                    con.Insert(entidad);
                }

                con.Close();
                return "OK";
            });

        }
		#endregion

		#region CargarEncuestaCabecera
		/// <summary>
		/// Every numeric survey-header field goes through Convert.ToInt32, so a non-numeric value
		/// faults the task. APLICA is copied as received.
		/// </summary>
		public Task<string> CargarEncuestaCabeceraRALLEVANAsync(List<Mob_EncuestaCabecera> encuestaCabecera)
        {
            return Task.Run(() =>
            {
                SQLiteConnection con = contexto.CreateSyncDB();

                con.CreateTable<EntidadEncuestaCabecera>();

                foreach (var i in encuestaCabecera)
                {
                    var entidad = new EntidadEncuestaCabecera
                    {
                        Id = Convert.ToInt32(i.ID),
                        Descripcion = i.DESCRIPCION,
                        Campania = Convert.ToInt32(i.CAMPANIA),
                        Estado = Convert.ToInt32(i.ESTADO),
                        TIPO_ENCUESTA = Convert.ToInt32(i.TIPO_ENCUESTA),
                        TIPO_SECTOR = Convert.ToInt32(i.TIPO_SECTOR),
                        IDPAIS = Convert.ToInt32(i.IDPAIS),
                        Orden = Convert.ToInt32(i.ORDEN),
                        Aplica = i.APLICA

                    };

                    con.Insert(entidad);
                }

                con.Close();
                return "OK";
            });

        }
		#endregion

		#region CargarEncuestaDetalle
		/// <summary>
		/// Survey detail rows are inserted one by one on the async connection. Any failure returns
		/// "Error" and keeps the rows already written.
		/// </summary>
		public async Task<string> CargarEncuestaDetalleRALLEVANAsync(List<Mob_EncuestaDetalle> encuestaDetalle)
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {

                await con.CreateTableAsync<EntidadEncuestaDetalle>();

                foreach (var i in encuestaDetalle)
                {
                    var entidad = new EntidadEncuestaDetalle
                    {
                        Id = Convert.ToInt32(i.ID),
                        Descripcion = i.DESCRIPCION,
                        Orden = Convert.ToInt32(i.ORDEN),
                        IdEncuesta = Convert.ToInt32(i.IDENCUESTA)
                    };

                    await con.InsertAsync(entidad);
                }
                return "OK";

            }
            catch (Exception)
            {

                return "Error";
            }

        }
		#endregion

		#region CargarImagenes
		/// <summary>
		/// Writes no data and only prepares the images table. It asks ExisteTablaAsync first and
		/// creates the table only when that reports it missing, so existing images are left in
		/// place.
		/// </summary>
		public async Task<string> CargarImagenesRALLEVANAsync()
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                var tablaImagenes = await ExisteTablaAsync(con, nameof(EntidadImagenes));
                if (!tablaImagenes)
                {
                    await con.CreateTableAsync<EntidadImagenes>();
                }

                return "OK";

            }
            catch (Exception)
            {

                return "Error";
            }

        }

		#endregion

		#region CargarEncuestaResultado
		/// <summary>
		/// Same check-then-create step as the images table, for survey results.
		/// </summary>
		public async Task<string> CargarEncuestaResultadoRALLEVANAsync()
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                var tablaEncuestaResultado = await ExisteTablaAsync(con, nameof(EntidadEncuestaResultado));
                if (!tablaEncuestaResultado)
                {
                    await con.CreateTableAsync<EntidadEncuestaResultado>();
                }

                return "OK";

            }
            catch (Exception)
            {

                return "Error";
            }

        }
		#endregion

		#region CargarEncuestaResultadoObservacion
		/// <summary>
		/// Same check-then-create step, for survey result observations.
		/// </summary>
		public async Task<string> CargarEncuestaResultadoObservacionRALLEVANAsync()
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                var tablaEncuestaResultado = await ExisteTablaAsync(con, nameof(EntidadEncuestaResultadoObservacion));
                if (!tablaEncuestaResultado)
                {
                    await con.CreateTableAsync<EntidadEncuestaResultadoObservacion>();
                }

                return "OK";

            }
            catch (Exception e)
            {
                return "Error";
            }

        }
		#endregion

		#region CargarCadenaProveedor
		/// <summary>
		/// Stores the user list for the signed-in account and stamps each row with usuarioLogeado.
		/// Here the login is kept as received and the password is hashed without trimming or
		/// upper-casing, unlike the signed-in user row, so checks against these rows must pass the
		/// text unchanged.
		/// </summary>
		public async Task<string> CargarCadenaProveedorRALLEVANAsync(List<Usuarios> usuarios, string usuarioLogeado)
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                await con.CreateTableAsync<EntidadCadenaProveedor>();

                foreach (var u in usuarios)
                {
                    var entidad = new EntidadCadenaProveedor
                    {
                        idUser = u.idUser,
                        Login = u.login,
                        Pass = HashClave(u.pass),
                        Perfil = u.perfil,
                        IdGrupo = u.IdGrupo,
                        Nombre = u.nombre,
                        SCORECARD = u.Scorcard,
                        TL = u.Transporte_Logistica,
                        Borrado = u.borrado,
                        idCliente = u.idCliente,
                        usuarioLogeado = usuarioLogeado
                    };

                    await con.InsertAsync(entidad);
                }

                return "OK";

            }
            catch (Exception e)
            {
                return "Error";
            }

        }
		#endregion

		#region CargarMascaras
		public async Task<string> CargarMascaraRALLEVANAsync(Mob_Mascaras mascaras)
		{
			SQLiteAsyncConnection con = contexto.CreateAsyncDB();

			try
			{
                // A null argument skips table creation and returns null, not "OK" or "Error", so
                // callers face three outcomes.
                if(mascaras != null)
                {
					await con.CreateTableAsync<EntidadMascara>();

					var entidad = new EntidadMascara
					{
						imei = mascaras.IMEI,
						tipo = mascaras.TIPO,
						iduser = mascaras.iduser.ToString(),
					};

					await con.InsertAsync(entidad);

					return "OK";
				}

				return null;

			}
			catch (Exception ec)
			{
				return "Error";
			}

		}
		#endregion

		#region CargarVencimientos
		/// <summary>
		/// Same synchronous Task.Run shape as the other per-product lists, for expiry rows.
		/// </summary>
		public Task<string> CargarVencimientosVALNEZAAsync(List<Mob_Vencimiento> vencimiento)
		{
			return Task.Run(() =>
			{
				SQLiteConnection con = contexto.CreateSyncDB();

				con.CreateTable<EntidadVencimiento>();

				foreach (var i in vencimiento)
				{
					var entidad = new EntidadVencimiento
					{
						Id = Convert.ToInt32(i.Id),
						Descripcion = i.Descripcion,
						Campania = i.Campania,
						Peso = Convert.ToInt32(i.Peso),
						Orden = Convert.ToInt32(i.Orden),
						IdCadena = i.IdCadena,
						IdLocal = i.IdLocal,
						IdGrupo = i.IdGrupo
					};

					con.Insert(entidad);
				}

				con.Close();
				return "OK";
			});

		}
		#endregion

		#region CargarLotes
		/// <summary>
		/// Same shape, for batch rows.
		/// </summary>
		public Task<string> CargarLotesVALNEZAAsync(List<Mob_Lote> lote)
		{
			return Task.Run(() =>
			{
				SQLiteConnection con = contexto.CreateSyncDB();

				con.CreateTable<EntidadLote>();

				foreach (var i in lote)
				{
					var entidad = new EntidadLote
					{
						Id = Convert.ToInt32(i.Id),
						Descripcion = i.Descripcion,
						Campania = i.Campania,
						Peso = Convert.ToInt32(i.Peso),
						Orden = Convert.ToInt32(i.Orden),
						IdCadena = i.IdCadena,
						IdLocal = i.IdLocal,
						IdGrupo = i.IdGrupo
					};

					con.Insert(entidad);
				}

				con.Close();
				return "OK";
			});

		}
		#endregion

		#region CargarLocales
		/// <summary>
		/// Loads the stores on a synchronous connection inside Task.Run. ID, IDRENGLON, IDSECTOR
		/// and IDGRUPOCADENA are converted to int, and a failed conversion faults the task.
		/// </summary>
		public Task<string> CargarLocalesRALLEVANAsync(IList<Locales> lstLocal)
		{
			return Task.Run(() =>
			{
				SQLiteConnection con = contexto.CreateSyncDB();
				con.CreateTable<EntidadLocal>();

				foreach (Locales load in lstLocal)
				{
					EntidadLocal e = new EntidadLocal
					{
						ID = Convert.ToInt32(load.ID),
						IDRENGLON = Convert.ToInt32(load.IDRENGLON),
						NUMLOCAL = load.NUMLOCAL,
						ENCUESTAS = load.ENCUESTAS,
						IDCACDENA = load.IDCADENA,
						IDTAMANIO = load.IDTAMANIO,
						DESCRIPCION = load.DESCRIPCION,
						IDESTADO = load.IDESTADO,
						DIRECCION = load.DIRECCION,
						CODIGO_POSTAL = load.CODIGO_POSTAL,
						IDSECTOR = Convert.ToInt32(load.IDSECTOR),
						IDGRUPOCADENA = Convert.ToInt32(load.IDGRUPOCADENA),
						FECHA_INICIO = load.FECHA_INICIO
					};

					con.Insert(e);
				}

				con.Close();
				return "OK";
			});
		}

        #endregion


		#region CargarPaises
		/// <summary>
		/// Stores each country with its IDPAIS converted to text. Rows are inserted one by one, so
		/// a failure keeps the earlier ones.
		/// </summary>
		public async Task<string> CargarPaisesRALLEVANAsync(IList<Mob_Paises> lstPaises)
		{
			SQLiteAsyncConnection con = contexto.CreateAsyncDB();

			try
			{
				await con.CreateTableAsync<EntidadPais>();
				foreach (Mob_Paises load in lstPaises)
				{
					EntidadPais e = new EntidadPais
					{
						IdPais = Convert.ToString(load.IDPAIS),
						descripcion = load.DESCRIPCION,
					};
					await con.InsertAsync(e);
				}

				return "OK";
			}
			catch (Exception ec)
			{
				return "Error";
			}

		}
		#endregion

		#region CargarObservaciones
		/// <summary>
		/// ID, campaign and country of each observation are converted to int before insertion. A
		/// non-numeric value returns "Error" after earlier rows are kept.
		/// </summary>
		public async Task<string> CargarObservacionesRALLEVANAsync(IList<Mob_Observaciones> lstObservaciones)
		{
			SQLiteAsyncConnection con = contexto.CreateAsyncDB();

			try
			{
				await con.CreateTableAsync<EntidadObservacion>();
				foreach (Mob_Observaciones load in lstObservaciones)
				{
					EntidadObservacion e = new EntidadObservacion
					{
						ID = Convert.ToInt32(load.Id),
						DESCRIPCION = load.Descripcion,
						CAMPAÑA = Convert.ToInt32(load.Campaña),
						IDPAIS = Convert.ToInt32(load.idpais)
					};
					await con.InsertAsync(e);
				}

				return "OK";
			}
			catch (Exception ec)
			{
				return "Error";
			}

		}
		#endregion

		#region CargarMotivosAnteriores

		/// <summary>
		/// Every id column except GTIN goes through Convert.ToInt32, and GTIN is kept as text.
		/// </summary>
		public async Task<string> CargarMotivosAnterioresRALLEVANAsync(IList<Mob_MotivosAnteriores> lstMotivosAnteriores)
		{
			SQLiteAsyncConnection con = contexto.CreateAsyncDB();

			try
			{
				await con.CreateTableAsync<EntidadMotivosAnteriores>();

				foreach (Mob_MotivosAnteriores load in lstMotivosAnteriores)
				{
					EntidadMotivosAnteriores entidad = new EntidadMotivosAnteriores
					{
						ID = Convert.ToInt32(load.ID),
						IDCADENA = Convert.ToInt32(load.IDCADENA),
						IDCAMPAÑA = Convert.ToInt32(load.IDCAMPAÑA),
						IDLOCAL = Convert.ToInt32(load.IDLOCAL),
						GTIN = load.GTIN,
						ID_SUBMOTIVO = Convert.ToInt32(load.ID_SUBMOTIVO),
						IDPAIS = Convert.ToInt32(load.IDPAIS)
					};

					await con.InsertAsync(entidad);

				}

				return "OK";

			}
			catch (Exception)
			{
				return "Error";
			}

		}

		#endregion

		#region CargarObservacionesGralProveedor
		/// <summary>
		/// Same check-then-create step, for the supplier's general observations.
		/// </summary>
		public async Task<string> CargarObservacionesGralProveedorRALLEVANAsync()
        {
            SQLiteAsyncConnection con = contexto.CreateAsyncDB();

            try
            {
                var tabla = await ExisteTablaAsync(con, nameof(EntidadObservacionGralProveedor));
                if (!tabla)
                {
                    await con.CreateTableAsync<EntidadObservacionGralProveedor>();
                }

                return "OK";

            }
            catch (Exception e)
            {
                return "Error";
            }

        }
		#endregion

		#region CargarRelacionTiendaGrupo
		public async Task<string> CargarRelacionTiendaGrupoRALLEVANAsync(List<TiendasMobile> relaciontiendagrupo)
		{
			SQLiteAsyncConnection con = contexto.CreateAsyncDB();

			try
			{
				await con.CreateTableAsync<EntidadRelacionTiendaGrupo>();

				foreach (var u in relaciontiendagrupo)
				{
					// A KmRecorridos of exactly "0" is stored as empty text.
					// FechaAltaRecorridoTienda is converted to a date and written as
					// day/month/year, with the slashes quoted so they stay literal whatever the
					// culture's separator; for example day 5 and month 3 become "05/03/" followed
					// by the four-digit year. An unparsable date returns "Error", and the earlier
					// rows are kept.
					var entidad = new EntidadRelacionTiendaGrupo
					{
						Campania = u.Campania,
                        IdCadena = u.IdCadena,
                        IdLocaL = u.IdLocaL,
						IdGrupo = u.IdGrupo,
						IdTienda = u.IdTienda,
						DesCadena = u.DesCadena,
						DescLocal = u.DescLocal,
						KmEstablecidos = u.KmEstablecidos,
						DesTienda = u.DesTienda,
						KmRecorridos = u.KmRecorridos == "0" ? string.Empty : u.KmRecorridos,
						FechaAltaRecorrido = Convert.ToDateTime(u.FechaAltaRecorridoTienda).ToString("dd'/'MM'/'yyyy"),
						IdSessiontiendaGrupo = u.IdSessionTiendaGrupo,
						ImporteVarios = u.ImporteVarios,
						Estado = u.Estado,
						Observacion = u.Observacion
					};

					await con.InsertAsync(entidad);
				}

				return "OK";

			}
			catch (Exception e)
			{
				return "Error";
			}

		}
		#endregion

		#region CargarImagenesRendicionGastos
		/// <summary>
		/// Same check-then-create step, for expense report images.
		/// </summary>
		public async Task<string> CargarImagenesRendicionGastosRALLEVANAsync()
		{
			SQLiteAsyncConnection con = contexto.CreateAsyncDB();

			try
			{
				var tabla = await ExisteTablaAsync(con, nameof(EntidadImagenesRendicionGasto));
				if (!tabla)
				{
					await con.CreateTableAsync<EntidadImagenesRendicionGasto>();
				}

				return "OK";

			}
			catch (Exception e)
			{
				return "Error";
			}

		}
		#endregion

        #region RelacionarMovimientos-cuasifaltantes-frente-precio
        /// <summary>
        /// For each loaded movement, looks up its near-shortage, price, facing, expiry and batch
        /// entries in turn. The matching completion step runs only when an entry is found.
        /// </summary>
        public async Task RelacionarMovimientos_Cuas_Frente_PrecAsync()
        {
            try
            {
                var movimientos = await GetMovimientosAsync();

                foreach (var item in movimientos)
                {
                    //seteo del cuasifaltante
                    var entidadCuasifaltante = await cargarEntCuasifaltante(item);
                    // Only the near-shortage step receives the found entity. The other steps are
                    // passed only the movement.
                    if (entidadCuasifaltante != null) await CompletaDatosCuasifaltantes(entidadCuasifaltante, item);

                    //seteo del precio
                    var entidadPrecio = await cargarEntPrecio(item);
                    if (entidadPrecio != null) await CompletaPrecio(item);

                    //seteo de frente
                    var entidadFrenteProducto = await cargarEntFrenteProducto(item);
                    if (entidadFrenteProducto != null) await CompletaDatosFrenteProducto(item);

                    // seteo vencimiemto
                    var entidadVencimiento = await cargarEntVencimiento(item);
                    if (entidadVencimiento != null) await CompletaVencimiento(item);

                    // seteo lote
                    var entidadLote = await cargarEntLote(item);
                    if (entidadLote != null) await CompletaLote(item);
                }
            }
            catch (Exception)
            {
                // Rethrowing stops the loop at the first failing movement and passes the exception
                // to the caller. Movements already handled are not undone here.
                throw;
            }
        }
		#endregion

        #region SetEstadoLote
        /// <summary>
        /// The new batch state is written onto the caller's object before the update is attempted,
        /// so the object holds it even if saving fails.
        /// </summary>
        public async Task SetEstadoLoteAsync(EntidadMovimientos item)
        {
            try
            {
                item.EstadoLote = await ControlActualLecturaLoteAsync(true);
                await UpdateMovimientoAsync(item);
            }
            catch (Exception e)
            {
                throw;
            }
        }
        #endregion

        #region SetEstadoVencimiento
        /// <summary>
        /// Same pattern as the batch state, for the expiry state.
        /// </summary>
        public async Task SetEstadoVencimientoAsync(EntidadMovimientos item)
        {
            try
            {
                item.EstadoVencimiento = await ControlActualLecturaVencimientoAsync(true);
                await UpdateMovimientoAsync(item);
            }
            catch (Exception e)
            {
                throw;
            }
        }
        #endregion

        #region SetEstadoCuasifaltante
        /// <summary>
        /// Advances the near-shortage capture for one movement. The row is marked complete only
        /// when its captured count text equals the entity's CantidadLectura; otherwise it stays
        /// pending.
        /// </summary>
        public async Task SetEstadoCuasifaltanteAsync(EntidadMovimientos item, EntidadCuasifaltante entidadCuasifaltante)
        {
            try
            {
                // This state is fetched even when the pending branch below discards it.
                var estado = await ControlActualLecturaCuasifaltanteAsync(true);
                // max is computed before the comparison, so int.Parse throws on a null or
                // non-numeric CapturadoCuasifaltante even when the row stays pending. The ==
                // compares text, so "2" and "02" do not match.
                int max = int.Parse(item.CapturadoCuasifaltante) + 1; var pasoMaxCuasi = item.CapturadoCuasifaltante == entidadCuasifaltante.CantidadLectura;

                // If captured "2" equals CantidadLectura "2", the row takes the fetched state,
                // CheckCod(), the positive combo value and a count of "3". If captured is "1"
                // against "2", it becomes Pendiente() with CheckCodEs(), keeping its Cuasifaltante
                // and its count of "1".
                item.EstadoCuasifaltante = pasoMaxCuasi ? estado : Pendiente();
                item.CheckCuasifaltante = pasoMaxCuasi ? CheckCod() : CheckCodEs();
                item.Cuasifaltante = pasoMaxCuasi ? ComboBoxPositivoCierreControl() : item.Cuasifaltante;

                // Repeats the same equality test, so the counter moves to max only on the
                // completing branch.
                item.CapturadoCuasifaltante = item.CapturadoCuasifaltante == entidadCuasifaltante.CantidadLectura ? max.ToString() : item.CapturadoCuasifaltante;

                // Saves all four changed fields in a single update of the movement.
                await UpdateMovimientoAsync(item);
            }
            catch (Exception e)
            {
                throw;
            }
        }
		#endregion
	}
}
