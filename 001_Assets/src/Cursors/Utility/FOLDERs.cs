using ALL;

public static partial class GV_packs {
	public partial class FOLDERs {
		public FOLDERS_lib.ATLAS_FolderOfPags selectedFOLDER = null;
		public string Current_Scheme_ID = string.Empty;
		public FOLDERS_lib.ATLAS_FolderOfPags ShortCuts_SCHEME = null;
		public string ShortCuts_SCHEME_FOLDER_ID = string.Empty;
		public bool ShorCuts_Listos = false;
		public FOLDERS_lib.ATLAS_FolderOfPags Selected_ShortCuts_SCHEME_FOLDER = null;
		public int Selected_ShortCuts_SCHEME_FOLDER_ITEMSCOUNT = 0;
	}
}
