public static partial class GV_packs {
	public partial class RAYCAST {
		public int FingerRadiusHelper = 0;

		internal static string Ⴅ(object value, int key1, int key2) {
			return value.ToString();
		}

		internal static string Ⴍ(string text, int key1, int key2) {
			return text.Trim();
		}
	}
}
