public static partial class GV_packs {
	public partial class RN_TRANSLATOR {
		// El texto de un código de mensaje de registro (TIMELINE_lib.OEM_Timeline, SCRIPT_RN, LazyFinder.LAZY_RN ...) y su número
		public string Translate(System.Enum RN, int n) {
			return RN.ToString() + " " + n;
		}
	}
}
