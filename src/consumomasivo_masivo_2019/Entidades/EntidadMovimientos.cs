/*
 * Maps one product line of a store visit to a SQLite row: campaign, sample, chain, store and date
 * ids, product data and categories, reason codes, stock and order figures, and the values and
 * status captured for reading, price, facings, near-stockout, lot and expiry. Nearly all values,
 * numeric ones included, are strings, so numeric work on them needs parsing first.
 */
using SQLite;

namespace consumomasivo_masivo_2019.Entidades
{
    public partial class EntidadMovimientos
    {
        /// <summary>
        /// _Id is the local auto-increment key; IdRenglon is a plain int column, so the table does
        /// not keep it unique.
        /// </summary>
        [PrimaryKey, AutoIncrement, ColumnAttribute("_Id")]
        public int _Id { get; set; }
        public int IdRenglon { get; set; }
        public string Campania { get; set; }
        public string IdMuestra { get; set; }
        public string IdCadena { get; set; }
        public string NumLocal { get; set; }
        public string FechaRelgs1 { get; set; }
        public string CodigoEan { get; set; }
        public string Descripcion { get; set; }
        public string Marca { get; set; }
        public string IdSubmotivo { get; set; }
        public string IdMotCadena { get; set; }
        public string IdMotProv { get; set; }
        public string IdValido { get; set; }
        public string CodEmpre { get; set; }
        public string Estado { get; set; }
        public string Quiebre { get; set; }
        public string Lectura { get; set; }
        public string LecturaHora { get; set; }
        public string Cat1 { get; set; }
        public string Cat2 { get; set; }
        public string Familia { get; set; }
        public string SubFamilia { get; set; }
        /// <summary>
        /// Stock and order figures are text, so comparing them unparsed puts "10" before "9".
        /// </summary>
        public string Stock { get; set; }
        public string StockCd { get; set; }
        public string Pedido { get; set; }
        public string Transito { get; set; }
        public string Cat3 { get; set; }
        public string SubCat3 { get; set; }
        public string Categoria { get; set; }
        public string Ec { get; set; }
        public string Rol { get; set; }
        public string Entrega { get; set; }
        public string CantSugerida { get; set; }
        public string PedidoCd { get; set; }
        public string PedidoProv { get; set; }
        public string Mp { get; set; }
        public string Imagen { get; set; }
        public string IdUSer { get; set; }
        /// <summary>
        /// Orden and SubOrden are ints, so sorting on them is numeric, with 2 before 10.
        /// </summary>
        public int Orden { get; set; }
        public int SubOrden { get; set; }

        public string Precio { get; set; }
        public string Frente { get; set; }
        public string CuasifaltanteRelevado { get; set; }


        public string CambioCodigo { get; set; }

        /// <summary>
        /// Each captured value has a status column beside it: Lectura with EstadoLectura, Precio
        /// with EstadoPrecio, Frente with EstadoFrenteProducto, CuasifaltanteRelevado with
        /// EstadoCuasifaltante, and below, Vencimiento and Lote with their own.
        /// </summary>
        public string EstadoLectura { get; set; }

        public string EstadoPrecio { get; set; }

        public string EstadoFrenteProducto { get; set; }

        public string EstadoCuasifaltante { get; set; }

        /// <summary>
        /// CuasifaltanteSeteado is an int, so a new row starts at 0, while the string status
        /// columns start null.
        /// </summary>
        public int CuasifaltanteSeteado { get; set; }

        public string Sector { get; set; }

        public string Releva { get; set; }

        public string Contador { get; set; }

        public string EstadoVencimiento { get; set; }
        public string EstadoLote { get; set; }
        public string Vencimiento { get; set; }
        public string Lote { get; set; }

        public string PLU { get; set; }

        public string checkMultiMotivo { get; set; }
    }
}
