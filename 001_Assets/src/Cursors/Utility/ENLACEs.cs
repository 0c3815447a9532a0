using ALL;

public static partial class GV_packs {
	public partial class ENLACEs {
		// Direcciones de los recursos: RURL dice si un recurso ya está en el cliente
		public RESOURCE_URL RURL = new RESOURCE_URL();

		public class RESOURCE_URL {
			// Local: ya cargado en GV.RESOURCES, o guardado en la caché del disco con su hash de datos (tipo: "imgc", ...)
			public bool isLOCAL_RESOURCE(string ITEM_ID, string DataHash, string tipo) {
				ATLAS_OBJECT encontrado = GV.RESOURCES.Resources_ARRAY.Find(ITEM_ID);
				if (encontrado != null && encontrado.type != typeof(ATLAS_NOTFOUND)) {
					return true;
				}
				return CACHE_lib.IsOnCache(new ENLACER_lib.ResourceInf(ITEM_ID, DataHash, false, ENLACER_lib.SourceServer.undefiend));
			}
		}
	}
}
