public static partial class GV_packs {
	public partial class TXTs {
	}
}
