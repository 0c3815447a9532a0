using ALL;

public static partial class GV_packs {
	public partial class TIMELINE {
		public TIMELINE_lib.TimeKey[] timekeys = new TIMELINE_lib.TimeKey[1];
		public int KeyCount = 0;
		public int CurrK_index = 0;
		public bool Playing = false;

		public TIMELINE_lib.TimeKey FindByMD5ID(string MD5ID) {
			for (int i = 0; i < KeyCount && i < timekeys.Length; i++) {
				if (timekeys[i] == null) {
					break;
				}
				if (timekeys[i].md5_id == MD5ID) {
					return timekeys[i];
				}
			}
			return null;
		}
	}
}
