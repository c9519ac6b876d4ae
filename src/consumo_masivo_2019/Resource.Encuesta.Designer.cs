#pragma warning disable 1591

namespace consumo_masivo_2019 {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			public const int btnCerrarInforme = 2131362816;
			
			public const int btnFinalizarEncuesta = 2131362817;
			
			public const int edtComentarioVisita = 2131362818;
			
			public const int idComentarioVisita = 2131362819;
			
			public const int spOpcionesEncuesta = 2131362820;
			
			public const int spProveedorInforme = 2131362821;
			
			public const int txtComentarioVisita = 2131362822;
			
			public const int txtFaltantesInforme = 2131362823;
			
			public const int txtLeidosInforme = 2131362824;
			
			public const int txtMedicionesInforme = 2131362825;
			
			public const int txtMuestraInforme = 2131362826;
			
			public const int txtNroEncuesta = 2131362827;
			
			public const int txtPorcentajeInforme = 2131362828;
			
		}
		
		public partial class Layout {
			
			public const int activity_encuesta = 2131493120;
			
			public const int activity_encuesta_tc25 = 2131493121;
			
			public const int activity_informe_relevamiento = 2131493122;
			
			public const int activity_informe_relevamiento_tc25 = 2131493123;
			
			public const int dialog_comentario_visita = 2131493124;
			
		}
		
		public partial class Menu {
			
			public const int menu_informe_relevamiento = 2131624192;
			
		}
	}
}
#pragma warning restore 1591
