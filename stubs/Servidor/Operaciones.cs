// STAND-IN: la lógica del servidor que reemplaza a los servicios web reales. Cada respuesta se
// calcula del pedido, del archivo de datos y de lo que los envíos dejaron en el almacén:
//   almacen/<muestra>/exportacion_*.json   PutExportacionMobile (lecturas del 1er y 2do relevamiento)
//   almacen/<muestra>/division.json        SetDivision2Relevamiento (reparto del 2do relevamiento)
//   almacen/<muestra>/imagenes/            PutExportacionImagenesMobile (JSON recibido e imagen)
//   almacen/rendiciones/<usuario>/         PutExportacionRendicionGastosMobile y sus imágenes
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using consumo_masivo_2019.ImportService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Servidor
{
    public class Operaciones
    {
        readonly Datos datos;
        public string Almacen { get; }

        public Operaciones(Datos datos, string almacen)
        {
            this.datos = datos;
            Almacen = almacen;
            Directory.CreateDirectory(almacen);
        }

        public object Ejecutar(string operacion, string[] a)
        {
            string A(int i) => i < a.Length ? (a[i] ?? "").Trim() : "";
            switch (operacion)
            {
                case "GetMascarasByUsuario": return GetMascarasByUsuario(A(0));
                case "GetImportacionMobile": return GetImportacionMobile(A(0), A(1), A(2), A(3));
                case "GetImportacionMobileMovimientos": return GetImportacionMobileMovimientos(A(0), A(1));
                case "GetMovimientosMobile2Relevamiento": return GetMovimientosMobile2Relevamiento(A(0), A(1));
                case "GetImportacionMobileBitacora": return GetImportacionMobileBitacora(A(0), A(1));
                case "GetImportacionMobileCategorias": return GetImportacionMobileCategorias(A(0), A(1), A(2));
                case "GetControlStock2RelevaAutomatico": return GetControlStock2RelevaAutomatico(A(1), A(2));
                case "GetInformeRelevamiento": return GetInformeRelevamiento(A(0), A(1));
                case "SetDivision2Relevamiento": return SetDivision2Relevamiento(A(0), A(1), A(2));
                case "PutExportacionMobile": return PutExportacionMobile(A(0));
                case "PutExportacionImagenesMobile": return PutExportacionImagenesMobile(A(0));
                case "PutExportacionRendicionGastosMobile": return PutExportacionRendicionGastosMobile(A(0));
                case "PutExportacionImagenRendicionGastosMobile": return PutExportacionImagenRendicionGastosMobile(A(0));
                default: throw new InvalidOperationException("Operación desconocida: " + operacion);
            }
        }

        #region Importación

        public MascaraMobile GetMascarasByUsuario(string imei)
        {
            Mob_Mascaras d = datos.Dispositivos.FirstOrDefault(x => Igual(x.IMEI, imei));
            if (d == null) return null;
            Usuarios u = d.iduser.HasValue ? datos.Usuarios.FirstOrDefault(x => x.idUser == d.iduser.Value) : null;
            return new MascaraMobile { Version = datos.VersionPorDispositivo.TryGetValue(d.IMEI, out var v) ? v : datos.Version, iduser = u == null ? "0" : u.idUser.ToString(), login = u == null ? "" : u.login };
        }

        public ListaMobileImportacion GetImportacionMobile(string login, string password, string tipo, string imei)
        {
            Usuarios u = datos.Usuarios.FirstOrDefault(x => Igual(x.login, login) && Igual(x.pass, password) && S(x.borrado) != "1");
            if (u == null) return new ListaMobileImportacion { Mobile_logueado = datos.TextoRechazo };

            var idsApp = datos.UsuarioAplicaciones.Where(x => x.IdUsuario == u.idUser).Select(x => x.IdAplicacion).ToList();
            var aplicaciones = datos.Aplicaciones.Where(x => idsApp.Contains((int)x.ID)).ToArray();
            if (!aplicaciones.Any(x => Igual(x.DESCRIPCION, tipo)))
                return new ListaMobileImportacion { Mobile_logueado = "El usuario " + u.login + " no tiene habilitada la aplicación " + tipo + "." };

            var muestras = MuestrasDe(u.idUser);
            var cronos = datos.Cronogramas.Where(c => muestras.Contains(c.Muestra)).ToArray();
            var campanias = cronos.Select(c => c.Campania).Distinct().ToList();
            bool EnLocal(object camp, object cad, object loc) => cronos.Any(c => Igual(c.Campania, camp) && Igual(c.IdCadena, cad) && Igual(c.IdLocaL, loc));
            bool EnCampania(object camp) => campanias.Any(c => Igual(c, camp));
            bool DelPais(object p) => p == null || Igual(p, u.IdPais);
            var funciones = datos.Perfiles.FirstOrDefault(p => p.Id == u.perfil)?.Funciones ?? new List<decimal>();
            var cabeceras = datos.EncuestaCabecera.Where(x => EnCampania(x.CAMPANIA) && DelPais(x.IDPAIS)).ToArray();

            return new ListaMobileImportacion
            {
                Mobile_logueado = "OK",
                Mobile_Usuarios = u,
                Mobile_Aplicacion = aplicaciones,
                Mobile_UsuarioAplicacion = datos.UsuarioAplicaciones.Where(x => x.IdUsuario == u.idUser).ToArray(),
                Mobile_Cronograma = cronos,
                Mobile_Estados = datos.Estados.ToArray(),
                Mobile_Movimientos = datos.Movimientos.Where(m => muestras.Contains(m.ID_MUESTRA) && Igual(m.ID_USER, u.idUser)).OrderBy(m => m.ORDEN).ToArray(),
                Mobile_Parametrizacion = datos.Funcionalidades.Where(f => funciones.Contains(f.ID)).ToArray(),
                Mobile_Motivos = datos.Motivos.Where(x => EnCampania(x.CAMPANIA) && DelPais(x.IDPAIS)).ToArray(),
                Mobile_Cuasifaltantes = datos.Cuasifaltantes.Where(x => EnLocal(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                Mobile_Precio = datos.Precios.Where(x => EnLocal(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                Mobile_Frente_Producto = datos.Frentes.Where(x => EnLocal(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                Mobile_Vencimientos = datos.Vencimientos.Where(x => EnLocal(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                Mobile_Lotes = datos.Lotes.Where(x => EnLocal(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                Mobile_Encuesta_Cabecera = cabeceras,
                Mobile_Encuesta_Detalle = datos.EncuestaDetalle.Where(d => cabeceras.Any(c => Igual(c.ID, d.IDENCUESTA))).ToArray(),
                Mobile_Frente_Categoria = datos.Categorias.Where(x => EnLocal(x.CAMPANIA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                Mobile_CadenaProveedor = datos.Usuarios.Where(x => Igual(x.IdGrupo, u.IdGrupo)).ToArray(),
                Mobile_Mascara = datos.Dispositivos.FirstOrDefault(x => Igual(x.IMEI, imei)) ?? datos.Dispositivos.FirstOrDefault(x => x.iduser == u.idUser),
                Mobile_Locales = datos.Locales.Where(l => cronos.Any(c => Igual(c.IdLocaL, l.IDRENGLON))).ToArray(),
                Mobile_Paises = datos.Paises.Where(p => Igual(p.IDPAIS, u.IdPais)).ToArray(),
                Mobile_MotivoAnterior = datos.MotivosAnteriores.Where(x => EnLocal(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                Mobile_Observaciones = datos.Observaciones.Where(x => EnCampania(x.Campaña) && DelPais(x.idpais)).ToArray(),
                Mobile_Tiendas = TiendasDelDia(datos.Tiendas.Where(x => EnLocal(x.Campania, x.IdCadena, x.IdLocaL)), u.idUser),
            };
        }

        /// <summary>
        /// Los recorridos de tienda: los que el archivo trae sin fecha de alta son los del día, con
        /// la fecha de hoy al momento de responder y, si no traen sesión, una por usuario, grupo,
        /// tienda y día (la comparten los recorridos de esa tienda).
        /// </summary>
        TiendasMobile[] TiendasDelDia(IEnumerable<TiendasMobile> tiendas, int idUsuario)
        {
            var hoy = DateTime.Today;
            return tiendas.Select(Copia).Select(t =>
            {
                if (S(t.FechaAltaRecorridoTienda) != "") return t;
                t.FechaAltaRecorridoTienda = hoy.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                if (S(t.IdSessionTiendaGrupo) == "")
                    t.IdSessionTiendaGrupo = idUsuario + "-" + S(t.IdGrupo) + "-" + S(t.IdTienda) + "-" + hoy.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                return t;
            }).ToArray();
        }

        /// <summary>Primer relevamiento: los movimientos del maestro que le tocan al usuario.</summary>
        public ListaMobileImportacionMovimientos GetImportacionMobileMovimientos(string idUsuario, string muestra)
        {
            string error = ValidarUsuarioMuestra(idUsuario, muestra);
            if (error != null) return new ListaMobileImportacionMovimientos { Resultado = error };
            var movs = datos.Movimientos.Where(m => m.ID_MUESTRA == muestra && Igual(m.ID_USER, idUsuario)).OrderBy(m => m.ORDEN).ToArray();
            if (movs.Length == 0) return new ListaMobileImportacionMovimientos { Resultado = "No hay movimientos del maestro " + muestra + " para el usuario " + idUsuario + "." };
            return new ListaMobileImportacionMovimientos { Resultado = "OK", Mobile_Movimientos = movs };
        }

        /// <summary>
        /// Segundo relevamiento: lo que SetDivision2Relevamiento asignó al usuario. "CLOSE" cuando
        /// ya se recibió el segundo relevamiento o cuando el control de stock no dejó nada que recontar.
        /// </summary>
        public ListaMobileImportacionMovimientos GetMovimientosMobile2Relevamiento(string idUsuario, string muestra)
        {
            string error = ValidarUsuarioMuestra(idUsuario, muestra);
            if (error != null) return new ListaMobileImportacionMovimientos { Resultado = error };
            if (Lecturas(muestra, "2").Count > 0) return new ListaMobileImportacionMovimientos { Resultado = "CLOSE" };
            var division = LeerDivision(muestra);
            if (division != null)
            {
                var movs = new List<Movimientos>();
                foreach (var d in division.Where(d => Igual(d.IdUsuario, idUsuario)).OrderBy(d => d.Orden))
                {
                    var m = Copia(datos.Movimientos.First(x => x.IDRENGLON == d.IdRenglon));
                    m.ID_USER_2RELEV = d.IdUsuario; m.ID_USER_2RELEVSpecified = true;
                    m.ORDEN_2RELEV = d.Orden; m.ORDEN_2RELEVSpecified = true;
                    movs.Add(m);
                }
                if (movs.Count == 0) return new ListaMobileImportacionMovimientos { Resultado = "El usuario " + idUsuario + " no tiene movimientos asignados en el segundo relevamiento del maestro " + muestra + "." };
                return new ListaMobileImportacionMovimientos { Resultado = "OK", Mobile_Movimientos = movs.ToArray() };
            }
            if (Lecturas(muestra, "1").Count > 0 && ParaRecontar(muestra).Count == 0)
                return new ListaMobileImportacionMovimientos { Resultado = "CLOSE" };
            return new ListaMobileImportacionMovimientos { Resultado = "El segundo relevamiento del maestro " + muestra + " todavía no fue generado." };
        }

        public ListaMobileImportacionBitacora GetImportacionMobileBitacora(string campania, string idPais)
        {
            var cab = datos.EncuestaCabecera.Where(c => Igual(c.CAMPANIA, campania) && (idPais == "" || Igual(c.IDPAIS, idPais))).ToArray();
            if (cab.Length == 0) return new ListaMobileImportacionBitacora { Resultado = "No hay encuestas para la campaña " + campania + " y el país " + idPais + "." };
            return new ListaMobileImportacionBitacora
            {
                Resultado = "OK",
                Mobile_Cabecera = cab,
                Mobile_Detalle = datos.EncuestaDetalle.Where(d => cab.Any(c => Igual(c.ID, d.IDENCUESTA))).ToArray()
            };
        }

        public ListaMobileImportacionCategorias GetImportacionMobileCategorias(string campania, string idCadena, string idLocal)
        {
            var cat = datos.Categorias.Where(c => Igual(c.CAMPANIA, campania) && Igual(c.IDCADENA, idCadena) && Igual(c.IDLOCAL, idLocal)).ToArray();
            if (cat.Length == 0) return new ListaMobileImportacionCategorias { Resultado = "No hay categorías para la campaña " + campania + ", cadena " + idCadena + " y local " + idLocal + "." };
            return new ListaMobileImportacionCategorias { Resultado = "OK", Mobile_Categorias = cat };
        }

        /// <summary>
        /// Cruce de stock: los faltantes del primer relevamiento con stock en el sistema se recuentan;
        /// los usuarios son los que tienen el maestro en su cronograma.
        /// </summary>
        public ControlStock2Relevamiento GetControlStock2RelevaAutomatico(string muestra, string cadena)
        {
            var crono = datos.Cronogramas.FirstOrDefault(c => c.Muestra == muestra);
            if (crono == null) return new ControlStock2Relevamiento { Mensaje = "No existe el maestro " + muestra + "." };
            string prefijo = (crono.DesCadena ?? "").Length >= 3 ? crono.DesCadena.Substring(0, 3).ToUpper() : (crono.DesCadena ?? "").ToUpper();
            if (prefijo != cadena.ToUpper()) return new ControlStock2Relevamiento { Mensaje = "La cadena " + cadena + " no corresponde al maestro " + muestra + "." };
            if (Lecturas(muestra, "1").Count == 0) return new ControlStock2Relevamiento { Mensaje = "No se recibió el primer relevamiento del maestro " + muestra + "." };
            return new ControlStock2Relevamiento
            {
                Mensaje = "OK",
                lstMovimientos = ParaRecontar(muestra).ToArray(),
                lstusuarios = datos.Usuarios.Where(u => MuestrasDe(u.idUser).Contains(muestra)).ToArray()
            };
        }

        /// <summary>Reparte el recuento entre los usuarios elegidos ("12-7"), en turnos, y lo guarda.</summary>
        public string SetDivision2Relevamiento(string ids, string muestra, string cantidad)
        {
            if (!datos.Cronogramas.Any(c => c.Muestra == muestra)) return "No existe el maestro " + muestra + ".";
            var usuarios = ids.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
            if (usuarios.Count == 0 || usuarios.Count.ToString() != cantidad) return "La cantidad de usuarios (" + cantidad + ") no coincide con los usuarios enviados (" + ids + ").";
            foreach (var id in usuarios)
                if (!datos.Usuarios.Any(u => u.idUser.ToString() == id && MuestrasDe(u.idUser).Contains(muestra)))
                    return "El usuario " + id + " no tiene asignado el maestro " + muestra + ".";
            var recuento = ParaRecontar(muestra);
            if (recuento.Count == 0) return "No hay movimientos para el segundo relevamiento del maestro " + muestra + ".";
            if (usuarios.Count > recuento.Count) return "Hay más usuarios que movimientos para el segundo relevamiento.";
            var division = recuento.Select((m, i) => new Asignacion
            {
                IdRenglon = m.IDRENGLON,
                IdUsuario = int.Parse(usuarios[i % usuarios.Count], CultureInfo.InvariantCulture),
                Orden = i / usuarios.Count + 1
            }).ToList();
            Directory.CreateDirectory(CarpetaMuestra(muestra));
            File.WriteAllText(Path.Combine(CarpetaMuestra(muestra), "division.json"), JsonConvert.SerializeObject(division, Formatting.Indented));
            return "OK";
        }

        /// <summary>Cifras del relevamiento, de las últimas lecturas recibidas del maestro.</summary>
        public InformeRelevamiento GetInformeRelevamiento(string muestra, string campania)
        {
            if (!datos.Cronogramas.Any(c => c.Muestra == muestra && Igual(c.Campania, campania)))
                return new InformeRelevamiento { Mensaje = "No existe el maestro " + muestra + " en la campaña " + campania + "." };
            var l1 = Lecturas(muestra, "1");
            if (l1.Count == 0) return new InformeRelevamiento { Mensaje = "No se recibió el relevamiento del maestro " + muestra + "." };
            var l2 = Lecturas(muestra, "2");
            var movs = datos.Movimientos.Where(m => m.ID_MUESTRA == muestra).ToList();
            int leidos = 0, faltantes = 0;
            foreach (var m in movs)
            {
                string lectura = l2.ContainsKey(m.IDRENGLON) ? l2[m.IDRENGLON] : l1.ContainsKey(m.IDRENGLON) ? l1[m.IDRENGLON] : "0";
                if (lectura == "0") faltantes++; else leidos++;
            }
            return new InformeRelevamiento
            {
                Mensaje = "OK",
                CantidadMediciones = movs.Count, CantidadMedicionesSpecified = true,
                CantidadLeidos = leidos, CantidadLeidosSpecified = true,
                CantidadFaltantes = faltantes, CantidadFaltantesSpecified = true,
                PorcentajeZALVITIA = movs.Count == 0 ? 0 : Math.Round(leidos * 100m / movs.Count, 2), PorcentajeZALVITIASpecified = true
            };
        }

        #endregion

        #region Exportación

        public string PutExportacionMobile(string json)
        {
            JObject j = Leer(json, out string error);
            if (j == null) return error;
            string muestra = S(j["muestra"]);
            if (!datos.Cronogramas.Any(c => c.Muestra == muestra)) return "Error: el maestro " + muestra + " no existe.";
            if (!datos.Usuarios.Any(u => Igual(u.idUser, S(j["idUsuario"])))) return "Error: el usuario " + S(j["idUsuario"]) + " no existe.";
            Guardar(CarpetaMuestra(muestra), "exportacion_" + Marca() + ".json", json);
            return "OK";
        }

        public string PutExportacionImagenesMobile(string json)
        {
            JObject j = Leer(json, out string error);
            if (j == null) return error;
            var imagen = j["Mobile_Imagen"] as JObject;
            string muestra = S(imagen?["Muestra"]);
            if (!datos.Cronogramas.Any(c => c.Muestra == muestra)) return "Error: el maestro " + muestra + " no existe.";
            string carpeta = Path.Combine(CarpetaMuestra(muestra), "imagenes");
            string nombre = Seguro(S(j["idSession"]) + "_" + S(imagen["NombreFile"]));
            Guardar(carpeta, nombre + ".json", json);
            string archivo = S(imagen["Archivo"]);
            if (archivo != "") File.WriteAllBytes(Path.Combine(carpeta, nombre), Convert.FromBase64String(archivo));
            return "OK";
        }

        public string PutExportacionRendicionGastosMobile(string json)
        {
            JObject j = Leer(json, out string error);
            if (j == null) return error;
            var r = j["Mobile_RendicionGasto"] as JObject;
            string usuario = S(r?["IDUSUARIO"]);
            if (!datos.Usuarios.Any(u => Igual(u.idUser, usuario))) return "Error: el usuario " + usuario + " no existe.";
            Guardar(Path.Combine(Almacen, "rendiciones", Seguro(usuario)), "rendicion_" + Seguro(S(r["IDSESSIONTIENDAGRUPO"])) + "_" + Marca() + ".json", json);
            return "OK";
        }

        public string PutExportacionImagenRendicionGastosMobile(string json)
        {
            JObject j = Leer(json, out string error);
            if (j == null) return error;
            var r = j["Mobile_ImagenRendicionGasto"] as JObject;
            string usuario = S(r?["idusuario"]);
            if (!datos.Usuarios.Any(u => Igual(u.idUser, usuario))) return "Error: el usuario " + usuario + " no existe.";
            string carpeta = Path.Combine(Almacen, "rendiciones", Seguro(usuario));
            string nombre = Seguro(S(r["IdSessionTiendaGrupo"]) + "_" + S(r["NombreFile"]));
            Guardar(carpeta, nombre + ".json", json);
            if (S(r["Archivo"]) != "") File.WriteAllBytes(Path.Combine(carpeta, nombre), Convert.FromBase64String(S(r["Archivo"])));
            return "OK";
        }

        #endregion

        #region Ayudas

        List<string> MuestrasDe(int idUsuario) => datos.Agenda.FirstOrDefault(x => x.IdUsuario == idUsuario)?.Muestras ?? new List<string>();

        string ValidarUsuarioMuestra(string idUsuario, string muestra)
        {
            if (!datos.Cronogramas.Any(c => c.Muestra == muestra)) return "No existe el maestro " + muestra + ".";
            if (!datos.Usuarios.Any(u => u.idUser.ToString() == idUsuario)) return "No existe el usuario " + idUsuario + ".";
            return null;
        }

        /// <summary>IDRENGLON → LECTURA de un relevamiento ("1" o "2"), según los envíos en orden (el último gana).</summary>
        Dictionary<int, string> Lecturas(string muestra, string releva)
        {
            var lecturas = new Dictionary<int, string>();
            string carpeta = CarpetaMuestra(muestra);
            if (!Directory.Exists(carpeta)) return lecturas;
            foreach (var archivo in Directory.GetFiles(carpeta, "exportacion_*.json").OrderBy(x => x, StringComparer.Ordinal))
            {
                var movs = JObject.Parse(File.ReadAllText(archivo))["Mobile_Movimientos"] as JArray;
                if (movs == null) continue;
                foreach (var m in movs.OfType<JObject>().Where(m => S(m["RELEVA"]) == releva))
                    if (int.TryParse(S(m["IDRENGLON"]), out int renglon)) lecturas[renglon] = S(m["LECTURA"]);
            }
            return lecturas;
        }

        /// <summary>Faltantes del primer relevamiento (LECTURA "0") que el sistema da con stock.</summary>
        List<Movimientos> ParaRecontar(string muestra)
        {
            var l1 = Lecturas(muestra, "1");
            return datos.Movimientos
                .Where(m => m.ID_MUESTRA == muestra && l1.TryGetValue(m.IDRENGLON, out string l) && l == "0"
                            && decimal.TryParse(m.STOCK, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal stock) && stock > 0)
                .OrderBy(m => m.IDRENGLON).ToList();
        }

        List<Asignacion> LeerDivision(string muestra)
        {
            string archivo = Path.Combine(CarpetaMuestra(muestra), "division.json");
            return File.Exists(archivo) ? JsonConvert.DeserializeObject<List<Asignacion>>(File.ReadAllText(archivo)) : null;
        }

        static JObject Leer(string json, out string error)
        {
            error = null;
            try { return JObject.Parse(json); }
            catch (Exception ex) { error = "Error: el JSON recibido no es válido (" + ex.Message + ")."; return null; }
        }

        static int contador;
        static string Marca() => DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + (++contador).ToString("D4");

        static void Guardar(string carpeta, string nombre, string contenido)
        {
            Directory.CreateDirectory(carpeta);
            File.WriteAllText(Path.Combine(carpeta, nombre), contenido);
        }

        string CarpetaMuestra(string muestra) => Path.Combine(Almacen, Seguro(muestra));

        static string Seguro(string nombre) => string.Concat((nombre ?? "").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c)).Replace("..", "_");

        static string S(object o) => o == null ? "" : (o is JValue v ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : Convert.ToString(o, CultureInfo.InvariantCulture)).Trim();

        static bool Igual(object a, object b) => string.Equals(S(a), S(b), StringComparison.OrdinalIgnoreCase);

        static T Copia<T>(T x) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(x));

        class Asignacion
        {
            public int IdRenglon;
            public int IdUsuario;
            public int Orden;
        }

        #endregion
    }
}
