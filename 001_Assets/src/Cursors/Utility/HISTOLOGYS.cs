using ALL;

public static partial class GV_packs {
	public partial class HISTOLOGYS {
		// Lo crea HISTOLOGYS_lib.Create_GAME_HISTOLOGYS
		public HISTOLOGYS_lib.ATLAS_Histology[] GAME_HISTOLOGYS = new HISTOLOGYS_lib.ATLAS_Histology[0];
	}
}
