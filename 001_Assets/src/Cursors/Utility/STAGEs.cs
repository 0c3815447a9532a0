public static partial class GV_packs {
	public partial class STAGEs {
		// md5_id de una TimeKey que aún no tiene el suyo
		public static readonly string md5Or0 = "0";
		public ATLAS_Stage main = new ATLAS_Stage();
	}
}
