using ALL;

public static partial class GV_packs {
	public partial class GO {
		// El último objeto de la escena (MouseOrbit mira si sus vértices morfológicos están en el frustrum)
		public GO_Item LAST = new GO_Item();

		public class GO_Item {
			public ObjDat objDat = null;
		}
	}
}
