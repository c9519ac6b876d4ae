#pragma warning disable 1591

namespace consumo_masivo_2019 {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			public const int btnBuscarListado = 2131363328;
			
			public const int btnFiltroCambioCodigo = 2131363329;
			
			public const int btnFiltroFaltantes = 2131363330;
			
			public const int btnFiltroLeidos = 2131363331;
			
			public const int btnFiltroNoEncontrados = 2131363332;
			
			public const int btnFiltroParametros = 2131363333;
			
			public const int btnOpcionesListado = 2131363334;
			
			public const int chkMultiMotivo = 2131363335;
			
			public const int txtBusquedaListado = 2131363336;
		}
		
		public partial class Layout {
			
			public const int ListadoSurtido = 2131493632;
			
			public const int ListadoSurtido_TC25 = 2131493633;
			
			public const int popupCambioCodigoListado = 2131493634;
		}
		
		public partial class Menu {
			
			public const int menuListadoSurtido = 2131624448;
		}
	}
}
#pragma warning restore 1591
