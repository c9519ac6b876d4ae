/*
 * Tables for a local SQLite store through sqlite-net, where each public property maps to a column
 * unless it is marked [Ignore]. The shared abstract base adds its columns to every derived table.
 * Each of the five derived partial classes adds int properties Id, IdCadena and IdLocal that only
 * forward to the uppercase members ID, IDCADENA and IDLOCAL of the same class. Those uppercase
 * members therefore hold the stored values. The last two classes declare their own keys.
 */
using System;
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    // Columnas del relevamiento por clave (SITC) que leen y escriben FuncionesGrales.RelevaClaveYDetalles y los cargadores VALNEZA.

    public abstract class EntidadParametroClave
    {
        public string Descripcion { get; set; }
        public string Campania { get; set; }
        public int Peso { get; set; }
        public int Orden { get; set; }
        public int IdGrupo { get; set; }
        public int IdClave { get; set; }
        public string Muestra { get; set; }
        public int Vuelta { get; set; }
        public int CodClave { get; set; }
        public string Duracion { get; set; }
        /// <summary>
        /// Dates and durations are kept as text, so their format is whatever the writer used, and
        /// SQL comparisons on them order by string, not by time.
        /// </summary>
        public string Fecha { get; set; }
        public string Movimiento { get; set; }
        public string Sincronizo { get; set; }
    }

    public partial class EntidadCuasifaltante : EntidadParametroClave
    {
        /// <summary>
        /// [Ignore] keeps sqlite-net from making columns for these three wrappers; they read and
        /// write ID and IDLOCAL directly, so a value set through either name is the same stored
        /// value.
        /// </summary>
        [Ignore] public int Id { get => ID; set => ID = value; }
        /// <summary>
        /// Reads IDCADENA through Convert.ToInt32, so null gives 0 and text that is not an integer
        /// throws FormatException. For example, "0042" reads as 42 and writing 42 stores "42", so
        /// leading zeros do not survive a round trip.
        /// </summary>
        [Ignore] public int IdCadena { get => Convert.ToInt32(IDCADENA); set => IDCADENA = value.ToString(); }
        [Ignore] public int IdLocal { get => IDLOCAL; set => IDLOCAL = value; }
        public string MedidaRelevada { get; set; }
        public string EstadoRelevaCuasifaltanteCategoria { get; set; }
        public string CodRelevaCuasifaltanteCategoria { get; set; }
        public string CantidadLectura { get; set; }
    }

    public partial class EntidadPrecio : EntidadParametroClave
    {
        [Ignore] public int Id { get => ID; set => ID = value; }
        [Ignore] public int IdCadena { get => Convert.ToInt32(IDCADENA); set => IDCADENA = value.ToString(); }
        [Ignore] public int IdLocal { get => IDLOCAL; set => IDLOCAL = value; }
        public string MedidaRelevada { get; set; }
        public string EstadoRelevaPrecio { get; set; }
        public string CodRelevaPrecio { get; set; }
        public int reEscaneo { get; set; }
        public int idrelevacategoria { get; set; }
        public int idClaveRelevada { get; set; }
    }

    public partial class EntidadFrenteProducto : EntidadParametroClave
    {
        [Ignore] public int Id { get => ID; set => ID = value; }
        [Ignore] public int IdCadena { get => Convert.ToInt32(IDCADENA); set => IDCADENA = value.ToString(); }
        [Ignore] public int IdLocal { get => IDLOCAL; set => IDLOCAL = value; }
        public string conteoSTock { get; set; }
        public string Estado { get; set; }
        public string encontradoenlocal { get; set; }
        public int idfrenteproducto { get; set; }
        public int reEscaneo { get; set; }
    }

    public partial class EntidadVencimiento : EntidadParametroClave
    {
        [Ignore] public int Id { get => ID; set => ID = value; }
        [Ignore] public int IdCadena { get => Convert.ToInt32(IDCADENA); set => IDCADENA = value.ToString(); }
        [Ignore] public int IdLocal { get => IDLOCAL; set => IDLOCAL = value; }
        public string EstadoRelevaVencimiento { get; set; }
        public int CantFacings { get; set; }
        public string Lote { get; set; }
        public string FechaVto { get; set; }
        public string Observaciones { get; set; }
        public string CodRelevaVencimiento { get; set; }
    }

    public partial class EntidadLote : EntidadParametroClave
    {
        [Ignore] public int Id { get => ID; set => ID = value; }
        [Ignore] public int IdCadena { get => Convert.ToInt32(IDCADENA); set => IDCADENA = value.ToString(); }
        [Ignore] public int IdLocal { get => IDLOCAL; set => IDLOCAL = value; }
        public string EstadoRelevaLote { get; set; }
        public int CantFacings { get; set; }
        public string Lote { get; set; }
        public string FechaVto { get; set; }
        public string Observaciones { get; set; }
        public string CodRelevaLote { get; set; }
    }

    public partial class EntidadMovimientos
    {
        public string CodCadena { get; set; }
        public string CodLocal { get; set; }
        public string IdClave { get; set; }
        public string Movimiento { get; set; }
        public string CantClaves { get; set; }
        public int Id { get; set; }
        public string CapturadoCuasifaltante { get; set; }
        public string CheckCuasifaltante { get; set; }
        public string Cuasifaltante { get; set; }
    }

    public class EntidadRelevaCuasifaltanteCategoria
    {
        /// <summary>
        /// On Insert, sqlite-net leaves this column to SQLite and writes the generated value back
        /// into Id, so Id only means something once the row is stored.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int IdCadena { get; set; }
        public int IdLocal { get; set; }
        public int IdClave { get; set; }
        public string Muestra { get; set; }
        public int Subcategoria { get; set; }
        public string MedidaRelevada { get; set; }
    }

    public class EntidadClave
    {
        /// <summary>
        /// The caller chooses the key; nothing generates it. Inserting a second row with an
        /// existing IdClave fails on the key unless written with InsertOrReplace, which overwrites
        /// the earlier CodClave.
        /// </summary>
        [PrimaryKey]
        public int IdClave { get; set; }
        /// <summary>
        /// Text here but an int on EntidadParametroClave, so moving a code between them must parse
        /// it.
        /// </summary>
        public string CodClave { get; set; }
    }
}
