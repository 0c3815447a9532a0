using System.Xml;

public static partial class GV_packs {
	public partial class STATEs {
		public int MaxSTATES = 20;
		public XmlDocument[] STATER_ARRAY;
		public int StaterCOUNT = 0;
		public int StaterPOSITION = 0;

		internal static string Ⴄ(string str0, string str1, int key1, int key2) {
			return string.Concat(str0, str1);
		}
	}
}
