// STAND-IN: modelo del archivo de datos del servidor que reemplaza a los servicios web reales.
// Cada lista usa los tipos de datos de la app (consumo_masivo_2019.ImportService), de modo que
// el servidor responde exactamente lo que el proxy sabe leer.
using System.Collections.Generic;
using System.IO;
using consumo_masivo_2019.ImportService;
using Newtonsoft.Json;

namespace Servidor
{
    public class Datos
    {
        /// <summary>Versión vigente de la app; GetMascarasByUsuario la devuelve.</summary>
        public string Version;
        /// <summary>La versión registrada de los dispositivos (IMEI) que no tienen la vigente.</summary>
        public Dictionary<string, string> VersionPorDispositivo = new Dictionary<string, string>();
        /// <summary>Texto con que el servicio rechaza un usuario o una contraseña incorrectos.</summary>
        public string TextoRechazo;
        /// <summary>Dispositivos registrados: IMEI (el Android ID), TIPO (CELULAR, TC25, TABLET) y usuario asignado.</summary>
        public List<Mob_Mascaras> Dispositivos = new List<Mob_Mascaras>();
        public List<Usuarios> Usuarios = new List<Usuarios>();
        public List<Aplicaciones> Aplicaciones = new List<Aplicaciones>();
        public List<UsuarioAplicaciones> UsuarioAplicaciones = new List<UsuarioAplicaciones>();
        /// <summary>Qué maestros (muestras) tiene cada usuario en su cronograma.</summary>
        public List<Agenda> Agenda = new List<Agenda>();
        public List<CronogramaMobile> Cronogramas = new List<CronogramaMobile>();
        public List<Movimientos> Movimientos = new List<Movimientos>();
        public List<Mob_Estados> Estados = new List<Mob_Estados>();
        public List<Mob_Funcionalidades> Funcionalidades = new List<Mob_Funcionalidades>();
        /// <summary>Las funciones (ID de Funcionalidades) de cada perfil.</summary>
        public List<Perfil> Perfiles = new List<Perfil>();
        public List<MotivosCampania> Motivos = new List<MotivosCampania>();
        public List<Mob_Cuasifaltante> Cuasifaltantes = new List<Mob_Cuasifaltante>();
        public List<Mob_Precio> Precios = new List<Mob_Precio>();
        public List<Mob_Frente> Frentes = new List<Mob_Frente>();
        public List<Mob_Vencimiento> Vencimientos = new List<Mob_Vencimiento>();
        public List<Mob_Lote> Lotes = new List<Mob_Lote>();
        public List<Mob_EncuestaCabecera> EncuestaCabecera = new List<Mob_EncuestaCabecera>();
        public List<Mob_EncuestaDetalle> EncuestaDetalle = new List<Mob_EncuestaDetalle>();
        public List<Mob_RelevamientoCat2> Categorias = new List<Mob_RelevamientoCat2>();
        public List<Locales> Locales = new List<Locales>();
        public List<Mob_Paises> Paises = new List<Mob_Paises>();
        public List<Mob_MotivosAnteriores> MotivosAnteriores = new List<Mob_MotivosAnteriores>();
        public List<Mob_Observaciones> Observaciones = new List<Mob_Observaciones>();
        public List<TiendasMobile> Tiendas = new List<TiendasMobile>();

        public static Datos Cargar(string archivo)
        {
            return JsonConvert.DeserializeObject<Datos>(File.ReadAllText(archivo));
        }
    }

    public class Agenda
    {
        public int IdUsuario;
        public List<string> Muestras = new List<string>();
    }

    public class Perfil
    {
        public int Id;
        public List<decimal> Funciones = new List<decimal>();
    }
}
