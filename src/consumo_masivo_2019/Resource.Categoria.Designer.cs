#pragma warning disable 1591

namespace consumo_masivo_2019 {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			public const int txtCat1 = 2131363072;
			
			public const int txtCat2 = 2131363073;
			
			public const int txtSumaDeFrente = 2131363074;
		}
		
		public partial class Layout {
			
			public const int RelevaCategoria = 2131493376;
			
			public const int RelevaCategoria_TC25 = 2131493377;
		}
	}
}
#pragma warning restore 1591
