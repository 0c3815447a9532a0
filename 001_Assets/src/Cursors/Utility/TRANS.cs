using ALL;

public static partial class GV_packs {
	public partial class TRANS {
		// Traducciones de la interfaz (LOADER_Script / TRANSLATIONS_Script crean el arreglo)
		public TRANS_lib.ATLAS_Translation[] ATArr;
		public TRANS_lib.ATLAS_Translation[] GTArr;
		public TRANS_lib.ATLAS_Translation[] TVArr;
		public int count = 0;
	}
}
