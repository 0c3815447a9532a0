using System.Xml;
using ALL;

public static partial class GV_packs {
	public partial class PAGs {
		public PAGES_lib.ATLAS_Pag selectedPAG;
		public PAGES_lib.ATLAS_Pag EditingPAG;
		public int PagNumber = 0;

		internal static void Ⴄ(XmlReader reader, int key1, int key2) {
			reader.Close();
		}
	}
}
