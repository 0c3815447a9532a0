using System;

public static partial class GV_packs {
	public partial class SOFTWARE {
		public string CurrentVersion = UnityEngine.Application.version;
		public bool NeedToFreemRAM = false;
		public int NeedToFreeRAM_counter = 0;

		public DateTime Time() {
			return DateTime.Now;
		}

		internal static int Ⴈ(string text, string value, int startIndex, int key1, int key2) {
			return text.IndexOf(value, startIndex);
		}
	}
}
