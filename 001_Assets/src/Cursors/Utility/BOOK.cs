using ALL;

public static partial class GV_packs {
	public partial class BOOK {
		public FOLDER_MANAGER FOLDER_Abstract_Manager = new FOLDER_MANAGER();

		public class FOLDER_MANAGER {
			// La carpeta del libro que está abierta
			public FOLDERS_lib.ATLAS_FolderOfPags Check_ACTUAL_FOLDER() {
				return GV.STAGEs.main.FOLDERs.selectedFOLDER;
			}
		}
	}
}
