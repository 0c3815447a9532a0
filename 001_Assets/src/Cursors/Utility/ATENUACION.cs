public static partial class GV_packs {
	public partial class ATENUACION {
		public float MinimaDistancia = 0f;
		public float Calibre = 1f;
		public float Calibre2 = 1f;

		internal static bool Ⴃ(string text, string value, int key1, int key2) {
			return text.Contains(value);
		}
	}
}
