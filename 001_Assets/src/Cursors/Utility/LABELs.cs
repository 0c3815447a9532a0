using ALL;

public static partial class GV_packs {
	public partial class LABELs {
		public LABELS_lib.ATLAS_LabelList selectedLL = new LABELS_lib.ATLAS_LabelList();
		public LABELS_lib.ATLAS_Labels selectedLabel = new LABELS_lib.ATLAS_Labels();
		public LABELS_lib.ATLAS_Labels MouseOverLabel = null;
		public int LabelsCOUNT = 0;
		public int Max_LabelsCOUNT = 200;
		public int multiple_POINTARRAY_Length = 10;
		public float Maxi = 10f;
		public float maxAngleFresnel = 130f;
		public LABELS_lib.Labels_GUIStyle_Resources[] Labels_GUIStyle_Resources = new LABELS_lib.Labels_GUIStyle_Resources[0];
		// Traduce el texto de una etiqueta (y descarga las traducciones que falten, si FindAndDownloadAllItems)
		public string ExtractText(TASK_lib.TASK_ITEM TI, ref string text, string[] recipiente, bool FindAndDownloadAllItems, bool NotImportant) {
			return TRANS_lib.parseTRANSLATION(TI, ref text, recipiente, FindAndDownloadAllItems, NotImportant);
		}
	}
}
