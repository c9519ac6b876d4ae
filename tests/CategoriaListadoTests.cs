/*
 * Drives the app through a scripted Telefono, whose Ejecutar returns the screen as text, and
 * checks that text along with the database as read through FuncionesGrales. The category tests
 * open the front-per-category step of sample 1001 and cover moving between its two categories, an
 * empty quantity, the finished state, the upload payload and reloading the categories. The list
 * tests first record movements on sample 1002 by scanning and marking products. They then filter,
 * page, search and edit those movements, and check what the profile and the survey stage hide.
 */
using System.Linq;
using consumo_masivo_2019.Funciones_Genericas;
using Xunit;

namespace consumo_masivo_2019.Tests
{
    /// <summary>Front per category (RelevaCategoriaActivity) and the assortment list (ListadoSurtidoActivity).</summary>
    public class CategoriaListadoTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this is not shared between tests. It reads
        /// the data the app's actions leave behind, which is what the assertions compare against.
        /// </summary>
        readonly FuncionesGrales f = new FuncionesGrales();

        /// <summary>JPEREZ on sample 1001 (ACEITES, then LECHES), front per category open.</summary>
        static Telefono Categorias(string equipo = Telefono.Celular)
        {
            var t = new Telefono(equipo);
            t.Ingresar("1234");
            t.Ejecutar("row Cronogramas_Listado 0", "tap btnFrente_Categoria");
            // The Telefono is returned still open; each caller owns it and disposes it in a using
            // block.
            return t;
        }

        /// <summary>
        /// Runs on both devices; only the screen's name differs. Trace with two categories: back on
        /// the first one stays on ACEITES, and OK saves 5 and moves to LECHES. Back then shows
        /// ACEITES with its 5 kept. Two forwards end on LECHES, since the last one does not move
        /// further, and OK with 7 finishes the step.
        /// </summary>
        [Theory]
        [InlineData(Telefono.Celular, "RelevaCategoriaActivity")]
        [InlineData(Telefono.Tc25Jperez, "RelevaCategoriaActivity_TC25")]
        public void Categoria_ContarAvanzandoYVolviendo_Finaliza(string equipo, string pantalla)
        {
            using (var t = Categorias(equipo))
            {
                Assert.Contains("=== " + pantalla + " ", t.Pantalla);
                var p = t.Ejecutar("tap btnHaciaAtras", "type txtcantidadFrente 5", "tap btnOk");
                Assert.Contains("txtCat2 (TextView) \"LECHES\"", p);
                p = t.Ejecutar("tap btnHaciaAtras");
                Assert.Contains("txtCat2 (TextView) \"ACEITES\"", p);
                Assert.Contains("txtcantidadFrente (EditText) \"5\"", p);
                p = t.Ejecutar("tap btnHaciaAdelante", "tap btnHaciaAdelante", "type txtcantidadFrente 7", "tap btnOk");
                Assert.Contains("Se ha finalizado el frente por categoría.", p);
                p = t.Ejecutar("button Cerrar");
                // Once finished, the category button on the sample screen is disabled, and the
                // schedule row holds the finished state with both counts in category order.
                Assert.Contains("btnFrente_Categoria (ImageButton) [deshabilitado]", p);
                var crono = f.GetCronogramaPorMuestra("1001");
                Assert.Equal(f.EstadoRelevaxCategoriaFinalizado(), crono.EstadoRelevaCategoria);
                Assert.Equal(new[] { "5", "7" }, f.GetRelevaCategoria(crono).Select(c => c.CantidadRelevada));
            }
        }

        [Fact]
        public void Categoria_CantidadVacia_AvisaYNoGuarda()
        {
            using (var t = Categorias())
            {
                // OK with the field empty only shows a message. After closing it the screen is
                // still on ACEITES and both rows are still unread.
                var p = t.Ejecutar("tap btnOk");
                Assert.Contains("Mensaje: Debe ingresar una cantidad.", p);
                Assert.Contains("txtCat2 (TextView) \"ACEITES\"", t.Ejecutar("button Cerrar"));
                Assert.Equal(2, f.GetRelevaCategoriaSinLeer(f.GetCronogramaPorMuestra("1001")).Count);
            }
        }

        [Fact]
        public void Categoria_ContadasPasanElControlYSalenEnLaSubida()
        {
            using (var t = Categorias())
            {
                // Upload validation reports the category step until every row has a quantity. Zero
                // counts as entered, so 5 and 0 turn it to OK.
                Assert.Equal("Hay frentes por categoría que no tienen cantidades.", f.ValidarInformacionSubir("1001", f.PerfilProveedor()).Categoria);
                t.Ejecutar("type txtcantidadFrente 5", "tap btnOk", "type txtcantidadFrente 0", "tap btnOk");
                Assert.Equal("OK", f.ValidarInformacionSubir("1001", f.PerfilProveedor()).Categoria);
                // The upload list carries one row per CAT2 with its count as text, in category
                // order.
                var subida = f.GetListaMobileExportacion("1001", 12, "0").Mobile_Resultado_FrenteCategoria;
                Assert.Equal(new[] { "ACEITES 5", "LECHES 0" }, subida.Select(c => c.CAT2 + " " + c.CANTIDAD_RELEVADA));
            }
        }

        /// <summary>"Traer categorías" replaces the rows with fresh ones and opens the step again.</summary>
        [Fact]
        public void Categoria_TraerCategorias_ReabreElFrente()
        {
            using (var t = Categorias())
            {
                // Counts both, closes the finish dialog, goes Home and picks TRAER CATEGORIAS from
                // the row's own menu button; OK confirms the import.
                t.Ejecutar("type txtcantidadFrente 5", "tap btnOk", "type txtcantidadFrente 7", "tap btnOk", "button Cerrar", "menu Home",
                    "row Cronogramas_Listado 0 imgbtnMenu", "menu TRAER CATEGORIAS");
                Assert.Contains("Se han importado todas las categorías correctamente.", t.Ejecutar("button OK"));
                var p = t.Ejecutar("button Cerrar", "row Cronogramas_Listado 0");
                // After the import the button is enabled again and both rows come back with no
                // quantity.
                Assert.DoesNotContain("btnFrente_Categoria (ImageButton) [deshabilitado]", p);
                var filas = f.GetRelevaCategoria(f.GetCronogramaPorMuestra("1001"));
                Assert.Equal(2, filas.Count);
                Assert.All(filas, c => Assert.Null(c.CantidadRelevada));
            }
        }

        /// <summary>
        /// JPEREZ surveys sample 1002 on the survey screen: ACEITE read, FIDEOS missing (reason 1),
        /// DETERGENTE not found; then the list opens on the read movements.
        /// </summary>
        static Telefono Listado()
        {
            var t = new Telefono();
            t.Ingresar("1234");
            // The list tests expect only ACEITE on the first screen, so any extra product read
            // here changes their counters.
            t.Ejecutar("row Cronogramas_Listado 1", "tap btnReleva", "tap btnScanner", "scan 7790001000011",
                "tap btnFaltante", "button OK", "tap btnNoEncontrado", "button Cerrar", "tap btnListado");
            return t;
        }

        /// <summary>
        /// Checks the item shown, its state text and the counter. The counter follows the current
        /// list: 1 in the missing filter, and 2 in the parametros list that holds FIDEOS and
        /// DETERGENTE.
        /// </summary>
        static void Ve(string p, string gtin, string estado, string contador)
        {
            Assert.Contains($"txtProducto (TextView) \"{gtin}\"", p);
            Assert.Contains($"txtleido (TextView) \"{estado}\"", p);
            Assert.Contains($"txtContadorHasta (TextView) \"{contador}\"", p);
        }

        /// <summary>
        /// The three products of sample 1002 that the helpers scan and mark.
        /// </summary>
        const string Aceite = "7790001000011", Fideos = "7790001000059", Detergente = "7790001000066";

        [Fact]
        public void Listado_FiltrosRecorridoYBusqueda()
        {
            using (var t = Listado())
            {
                Ve(t.Pantalla, Aceite, "LEIDO", "1");
                // The missing filter adds the reason to the state text (FALTANTE 1); the
                // parametros list shows FIDEOS without it.
                Ve(t.Ejecutar("tap btnFiltroFaltantes"), Fideos, "FALTANTE 1", "1");
                Ve(t.Ejecutar("tap btnFiltroNoEncontrados"), Detergente, "NO ENCONTRADO", "1");
                // An empty filter gives a toast instead of an item.
                Assert.Contains("Toast: No hay productos en el listado CAMBIO CODIGO.", t.Ejecutar("tap btnFiltroCambioCodigo"));
                Ve(t.Ejecutar("tap btnFiltroParametros"), Fideos, "FALTANTE", "2");
                Ve(t.Ejecutar("tap btnHaciaAdelante"), Detergente, "NO ENCONTRADO", "2");
                // Forward on the last of the two items stays on DETERGENTE, and back returns to
                // FIDEOS.
                Ve(t.Ejecutar("tap btnHaciaAdelante"), Detergente, "NO ENCONTRADO", "2");
                Ve(t.Ejecutar("tap btnHaciaAtras"), Fideos, "FALTANTE", "2");
                // Searching for part of the name narrows the list to one match, so the counter
                // drops to 1.
                Ve(t.Ejecutar("type txtBusquedaListado DETER", "tap btnBuscarListado"), Detergente, "NO ENCONTRADO", "1");
                Assert.Contains("Toast: No hay productos en el listado LEIDOS.", t.Ejecutar("tap btnFiltroLeidos"));
            }
        }

        [Fact]
        public void Listado_CambiosDesdeElMenu_SeVenYSeSuben()
        {
            using (var t = Listado())
            {
                // Changing ACEITE's code takes it out of the read list, which is then empty. It
                // moves to the code-change list with the new code in its state.
                var p = t.Ejecutar("tap btnOpcionesListado", "menu Modificar código", "type txtCambioCodigo 7790001000999", "button OK");
                Assert.Contains("Toast: No hay productos en el listado LEIDOS.", p);
                Ve(t.Ejecutar("tap btnFiltroCambioCodigo"), Aceite, "CAMBIO CODIGO 7790001000999", "1");
                t.Ejecutar("tap btnOpcionesListado", "menu Modificar precio", "type txtcantidadPrecio 1500", "button OK");
                // The price change goes to ACEITE, still current in the code-change list. The
                // missing filter then brings up FIDEOS, whose menu offers Quitar faltante.
                p = t.Ejecutar("tap btnFiltroFaltantes", "tap btnOpcionesListado");
                Assert.Contains("Quitar faltante", p);
                t.Ejecutar("menu Modificar frente", "type txtcantidadFrente 4", "button OK", "tap btnOpcionesListado");
                // Setting FIDEOS's front to 4 and removing its missing mark empties the missing
                // list and moves FIDEOS to the read list.
                Assert.Contains("Toast: No hay productos en el listado FALTANTES.", t.Ejecutar("menu Quitar faltante"));
                Ve(t.Ejecutar("tap btnFiltroLeidos"), Fideos, "LEIDO", "1");
                Ve(t.Ejecutar("tap btnFiltroParametros"), Aceite, "LEIDO", "3");

                // Keyed by row id. Row 5 carries ACEITE's new code and price. Row 6 has FIDEOS as
                // read with its front, QUIEBRE N and no sub-reason left from the missing mark.
                var subida = f.GetListaMobileExportacion("1002", 12, "0").Mobile_Movimientos.ToDictionary(m => m.IDRENGLON);
                Assert.Equal(("7790001000999", "1500", "1"), (subida["5"].NUEVOCODIGO, subida["5"].PRECIO, subida["5"].LECTURA));
                Assert.Equal(("4", "1", "N", ""), (subida["6"].FRENTE, subida["6"].LECTURA, subida["6"].QUIEBRE, subida["6"].ID_SUBMOTIVO));
            }
            // A quasi-missing product (FIDEOS under its minimum) with a code change stays in that list after another change.
            using (var t = new Telefono())
            {
                t.Ingresar("1234");
                // Scanning FIDEOS with a quasi count of 1 and an expiry date makes it
                // quasi-missing. Forward from ACEITE reaches it in the list, and its code is
                // changed before the code-change filter opens.
                t.Ejecutar("row Cronogramas_Listado 1", "tap btnReleva", "tap btnScanner", "scan " + Aceite, "tap btnScanner", "scan " + Fideos,
                    "type txtcantidadCuasi 1", "tap txtcantidadVencimiento", "date 2031-03-02", "button OK", "menu Home", "tap btnListado", "tap btnHaciaAdelante",
                    "tap btnOpcionesListado", "menu Modificar código", "type txtCambioCodigo 7790009990001", "button OK", "tap btnFiltroCambioCodigo");
                Assert.Equal(f.Cuasifaltante(), f.GetMovimientoxMuestraGtin("1002", Fideos).EstadoLectura);
                // A later price change keeps FIDEOS in the code-change list with its new code.
                Ve(t.Ejecutar("tap btnOpcionesListado", "menu Modificar precio", "type txtcantidadPrecio 655.50", "button OK"), Fideos, "CAMBIO CODIGO 7790009990001", "1");
            }
        }

        /// <summary>The TC25 user's profile has none of the list functions: no code-change, missing or not-found list, no changes in the menu.</summary>
        [Fact]
        public void Listado_PerfilSinFunciones_NoOfreceCambios()
        {
            using (var t = new Telefono(Telefono.Tc25))
            {
                t.Ingresar("5678");
                // Its return value is unused. The later check that 7790001000035 shows as LEIDO
                // rests on what this call leaves in the database.
                f.GetMovimientoPorGtin("1001", "7790001000035", f.PrimerRelevamiento());
                var p = t.Ejecutar("row Cronogramas_Listado 0", "tap btnListado");
                Assert.Contains("=== ListadoSurtidoActivity_tc25", p);
                // On this screen the three filters are hidden, not disabled.
                foreach (var b in new[] { "btnFiltroCambioCodigo", "btnFiltroFaltantes", "btnFiltroNoEncontrados" })
                    Assert.Contains($"{b} (ImageButton) [oculto]", p);
                Ve(p, "7790001000035", "LEIDO", "1");
                p = t.Ejecutar("tap btnOpcionesListado");
                Assert.Contains("--- Menú:", p);
                // The options menu still opens but lists no Modificar entry.
                Assert.DoesNotContain("Modificar", p);
            }
        }

        /// <summary>In the second survey the profile lacks the second-survey missing and not-found functions.</summary>
        [Fact]
        public void Listado_SegundoRelevamiento_NoOfreceQuitarFaltanteNiNoEncontrado()
        {
            using (var t = Listado())
            {
                // The state is set straight in the database; going Home and reopening the list is
                // what shows it.
                f.SetEstadoCronograma(f.EstadoReleva2(), "1002");
                var p = t.Ejecutar("menu Home", "tap btnListado");
                Assert.Contains("btnFiltroFaltantes (ImageButton) [oculto]", p);
                Assert.Contains("btnFiltroNoEncontrados (ImageButton) [oculto]", p);
                // The parametros list still holds FIDEOS and DETERGENTE. The price change stays on
                // offer, but removing the missing or not-found mark does not.
                Ve(t.Ejecutar("tap btnFiltroParametros"), Fideos, "FALTANTE", "2");
                p = t.Ejecutar("tap btnOpcionesListado");
                Assert.Contains("Modificar precio", p);
                Assert.DoesNotContain("Quitar faltante", p);
                // Cancel closes the code dialog with no change, so forward still reaches
                // DETERGENTE.
                Ve(t.Ejecutar("menu Modificar código", "button Cancelar", "tap btnHaciaAdelante"), Detergente, "NO ENCONTRADO", "2");
                Assert.DoesNotContain("Quitar no encontrado", t.Ejecutar("tap btnOpcionesListado"));
            }
        }
    }
}
